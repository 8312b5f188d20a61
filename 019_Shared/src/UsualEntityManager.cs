using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DBServices;
using DBServices.UsualEntity;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace Shared
{
    /// <summary>
    /// Ranks and ships as items of a choice list, with a "not selected" item first when the
    /// choice may stay empty. A load error is shown and gives null.
    /// </summary>
    public static class UsualEntityManager
    {
        /// <summary>
        /// The ranks that may be responsible for jobs, by name or in their stored order.
        /// </summary>
        public static ObservableCollection<EntityItem<Rank>> GetRankItems(bool isNullable, bool byName)
        {
            try
            {
                IEnumerable<Rank> ranks = Rank.GetAll(Rank.Type.Responsible);
                if (byName)
                    ranks = ranks.OrderBy(item => item.Name);
                return ToItems(ranks, isNullable);
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
            return null;
        }

        /// <summary>
        /// The visible ships of the fleet.
        /// </summary>
        public static ObservableCollection<EntityItem<Ship>> GetShipItems(bool isNullable)
        {
            try
            {
                return ToItems(ShipManager.GetShipList(false), isNullable);
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
            return null;
        }

        private static ObservableCollection<EntityItem<T>> ToItems<T>(IEnumerable<T> entities, bool isNullable) where T : dbEntity
        {
            var items = new ObservableCollection<EntityItem<T>>();
            if (isNullable)
                items.Add(new EntityItem<T>(TypeItem.None, global::Resources.Properties.Resources.txtNotSelected));
            foreach (T entity in entities)
                items.Add(new EntityItem<T>(entity));
            return items;
        }
    }
}
