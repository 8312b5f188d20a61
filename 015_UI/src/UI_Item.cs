/*
 * Wraps either an entity or a special placeholder entry, such as "all" or "not selected", for
 * display in lists. Entity items show the object's ToString, special items show a supplied title,
 * and two special items of the same type count as equal.
 */
namespace UI
{
    /// <summary>
    /// Пункт
    /// (для использования в UI)
    /// </summary>
    public class UI_Item<T>
    {
        public T ItemObject { get; private set; }

        public string Title
        {
            // An entity item whose object is null falls back to the special title, which is null
            // for items built from an object.
            get { return (Type == UI_TypeItem.Class && ItemObject != null) ? ItemObject.ToString() : _specialTitle; }
        }

        private string _specialTitle { get; set; }

        public UI_TypeItem Type { get; private set; }

        public UI_Item(T obj)
        {
            ItemObject = obj;
            Type = UI_TypeItem.Class;
        }

        public UI_Item(UI_TypeItem type, string specialTitle)
        {
            _specialTitle = specialTitle;
            Type = type;
        }

        public override string ToString()
        {
            return Title;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is UI_Item<T>))
                return false;

            UI_Item<T> i_obj = obj as UI_Item<T>;

            if (this.Type == UI_TypeItem.Class)
                return this.ItemObject.Equals(i_obj.ItemObject);
            else
                return this.Type == i_obj.Type;
        }

        /// <summary>
        /// Hashes the ItemObject for entity entries and the Type for special entries,
        /// matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.Type == UI_TypeItem.Class)
                return ItemObject == null ? 0 : ItemObject.GetHashCode();
            return this.Type.GetHashCode();
        }
    }
}
