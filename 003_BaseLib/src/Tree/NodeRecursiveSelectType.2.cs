namespace BaseLib.Tree
{
    /// <summary>
    /// Whether a selection applies to the node alone or also to its children.
    /// </summary>
    public enum NodeRecursiveSelectType
    {
        Normal,
        Recursive
    }
}
