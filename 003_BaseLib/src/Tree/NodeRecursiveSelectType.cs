namespace BaseLib.Tree
{
    public enum NodeRecursiveSelectType
    {
        /// <summary>
        /// None makes IsRecursiveSelection read false. Normal ignores writes to it.
        /// </summary>
        None,
        Normal,
        Hidden
    }
}
