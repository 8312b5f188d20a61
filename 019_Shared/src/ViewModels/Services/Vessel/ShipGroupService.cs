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
    /// The groups of ships for lists and filters. A load error is shown and gives null.
    /// </summary>
    public class ShipGroupService
    {
        public List<UI_ShipGroup> GetAll()
        {
            try
            {
                return ShipGroup.GetAll().Select(item => new UI_ShipGroup(item)).ToList();
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
            return null;
        }

        /// <summary>
        /// "All" first, then every group; only "All" when the groups cannot be read.
        /// </summary>
        public List<UI_Item<UI_ShipGroup>> GetAll_Items_WithAllItem()
        {
            return new UI_ItemCollection<UI_ShipGroup>(GetAll() ?? new List<UI_ShipGroup>(), true, false);
        }
    }
}
