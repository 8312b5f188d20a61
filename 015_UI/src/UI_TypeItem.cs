/*
 * Kinds of list entries: the two special entries use negative values.
 */
namespace UI
{
    public enum UI_TypeItem
    {
        None = -101,
        All = -100,
        Class = 1
    }
}
