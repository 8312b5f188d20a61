using DBServices;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PMSModule
{
    /// <summary>
    /// Builds the item lists of the module's pickers: the "all" item when asked for, the "none"
    /// item under the given caption, then one item per entity in the given order.
    /// </summary>
    internal static class EntityItemManager
    {
        public static ObservableCollection<EntityItem<T>> GenerateEntityItemList<T>(List<T> entityList, bool includeAllItem, string noneText)
            where T : dbEntity
        {
            var items = new ObservableCollection<EntityItem<T>>();
            if (includeAllItem)
                items.Add(new EntityItem<T>(TypeItem.All, global::Resources.Properties.Resources.txtAll));
            items.Add(new EntityItem<T>(TypeItem.None, noneText));
            foreach (T entity in entityList)
                items.Add(new EntityItem<T>(entity));
            return items;
        }
    }
}
