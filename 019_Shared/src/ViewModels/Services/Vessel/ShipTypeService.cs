using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.UsualEntity;
using Shared.UI.Vessel;
using UI;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace Shared.ViewModels.Services.Vessel
{
    /// <summary>
    /// The types of ships for lists and filters. A load error is shown and gives null.
    /// </summary>
    public class ShipTypeService
    {
        public List<UI_ShipType> GetAll()
        {
            try
            {
                return ShipType.GetAll().Select(item => new UI_ShipType(item)).ToList();
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
            return null;
        }

        /// <summary>
        /// "All" first, then every type; only "All" when the types cannot be read.
        /// </summary>
        public List<UI_Item<UI_ShipType>> GetAll_Items_WithAllItem()
        {
            return new UI_ItemCollection<UI_ShipType>(GetAll() ?? new List<UI_ShipType>(), true, false);
        }
    }
}
