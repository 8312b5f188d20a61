namespace BaseLib.Tree
{
    /// <summary>
    /// The kind of selection applied to a node.
    /// </summary>
    public enum NodeSelectType
    {
        /// <summary>
        /// Normal is the select type a new tree starts with.
        /// </summary>
        Normal,
        Highlandish,
        None,
        Special,
        // The kinds the template and vessel catalogue trees choose by their mode.
        ExcludeSourseNode,
        SingleSelect,
        Single,
        Multi,
        ReadOnly,
        MultiSelect
    } 
}
