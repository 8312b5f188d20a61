/*
 * Builds display lists of entity items, optionally led by an "all" entry and a "not selected"
 * entry whose titles come from the resource strings.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Properties;

namespace UI
{
    // naming:
    // (UI_Item == entity)

    public class UI_ItemCollection<T> : List<UI_Item<T>> 
    {
        public UI_ItemCollection() : base() { }

        public UI_ItemCollection(List<T> listT, bool includeAllItem, bool includeNonSelectItem = false, string nonSelectItemName = null)
        {
            if (listT == null)
                return;

            foreach (var item in GenerateEntityItemList<T>(listT, includeAllItem, includeNonSelectItem, nonSelectItemName))
            {
                this.Add(item);
            }
        }


        /// <summary>
        /// The order is fixed: the all entry first, then the not-selected entry, then the entities
        /// in their input order; for two entities with both flags set, the result has four items.
        /// </summary>
        public static List<UI_Item<T0>> GenerateEntityItemList<T0>(List<T0> entityList, bool includeAllItem, bool includeNotSelectItem, string noneTypeName = null)
        {
            List<UI_Item<T0>> resultList = new List<UI_Item<T0>>();

            if (includeAllItem)
            {
                UI_Item<T0> allItem = new UI_Item<T0>(type: UI_TypeItem.All, specialTitle: Resources.txtAll);
                resultList.Add(allItem);
            }

            if (includeNotSelectItem)
            {
                // A null name falls back to the resource text, but an empty string is kept as
                // given.
                if (noneTypeName == null)
                    noneTypeName = Resources.txtNotSelected;

                UI_Item<T0> noSelectedItem = new UI_Item<T0>(type: UI_TypeItem.None, specialTitle: noneTypeName);
                resultList.Add(noSelectedItem);
            }

            foreach (var item in entityList)
                resultList.Add(new UI_Item<T0>(item));

            return resultList;
        }
    }
}
