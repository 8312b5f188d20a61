/*
 * Wraps each item in a pending-change state, so new additions are marked for adding and removals
 * of existing items are only marked for deleting rather than dropped. Items passed to the
 * constructor start with state None. AddChecked and Delete change the list and then invoke the
 * optional change callback, and the query methods filter the items by state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UI
{
    public class UI_CheckedItemCollection<T> : List<UI_CheckedItem<T>>
    {
        private Action _onCollectionChanged;

        public UI_CheckedItemCollection() : base() { }

        public UI_CheckedItemCollection(List<T> listT, Action onCollectionChanged = null)
        {
            if (listT == null)
                return;

            _onCollectionChanged += onCollectionChanged; 

            foreach (var item in listT)
            {
                this.Add(new UI_CheckedItem<T>(item, isChecked: true));
            }
        }


        public void AddChecked(T item)
        {
            IEnumerable<UI_CheckedItem<T>> addingItems =
                this.Where(i => i.State == UI_CheckedState.CheckForAdding);

            // Numbers pending additions in order: the new index is one above the highest
            // AddingIndexNum among items already marked for adding, so with existing indices 1 and
            // 2 the new item gets 3, and the first pending item gets 1.
            int index = addingItems.Count() > 0 ? addingItems.Max(i => i.AddingIndexNum) : 0;

            UI_CheckedItem<T> addedItem = new UI_CheckedItem<T>(item, UI_CheckedState.CheckForAdding);
            addedItem.AddingIndexNum = ++index;
                
            this.Add(addedItem);

            if (_onCollectionChanged != null)
                _onCollectionChanged();
        }

        public bool Delete(T item)
        {
            UI_CheckedItem<T> deledItem =
                this.Where(i => i.ItemObject.Equals(item)).FirstOrDefault();

            // Any match returns true, including an item already marked for deleting, which is left
            // as it is but still fires the callback.
            if (deledItem == null)
                return false;

            // deleting item from mem
            // or setting as delete
            if (deledItem.State == UI_CheckedState.None)
                deledItem.SetAsDelete();
            else if (deledItem.State == UI_CheckedState.CheckForAdding)
                this.Remove(deledItem);


            if (_onCollectionChanged != null)
                _onCollectionChanged();

            return true;
        }

        public List<T> GetItemsByState(UI_CheckedState state)
        {
            return this
                .Where(i => i.State == state)
                .Select(i => i.ItemObject)
                .ToList();
        }

        public List<T> GetItemsByStates(params UI_CheckedState[] states)
        {
            if (states == null)
                return null;

            return this.Where(i => states.Contains(i.State))
                .Select(i => i.ItemObject)
                .ToList();
        }

        public int CountItemsByStates(params UI_CheckedState[] states)
        {
            if (states == null)
                return 0;

            return this
                .Where(i => states.Contains(i.State))
                .Count();
        }
    }

    public enum UI_CheckedState
    {
        None,
        CheckForAdding,
        CheckForDeleting
    }
}
