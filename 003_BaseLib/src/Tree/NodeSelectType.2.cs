namespace BaseLib.Tree
{
    /// <summary>
    /// The kind of selection applied to a node.
    /// </summary>
    public enum NodeSelectType
    {
        None,
        Normal,
        Special
    }
}
