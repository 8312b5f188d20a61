namespace BaseLib.Tree
{
    public enum NodeSelectType
    {
        /// <summary>
        /// Normal is the select type a new tree starts with.
        /// </summary>
        Normal,
        Highlandish
    } 
}
