namespace BaseLib.Tree
{
    /// <summary>
    /// Whether a selection applies to the node alone or also to its children.
    /// </summary>
    public enum NodeRecursiveSelectType
    {
        /// <summary>
        /// None makes IsRecursiveSelection read false. Normal ignores writes to it.
        /// </summary>
        None,
        Normal,
        Hidden,
        Recursive,
        // The kinds the template and vessel catalogue trees choose by their mode.
        Exclude,
        Always,
        InOneChildSequence,
        NoRecursive,
        AllRecursive
    }
}
