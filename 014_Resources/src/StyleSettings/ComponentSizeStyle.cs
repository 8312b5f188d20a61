namespace Resources.StyleSettings
{
    /// <summary>
    /// The size of the controls; the stored setting is its number, Small first.
    /// </summary>
    public enum ComponentSizeStyle
    {
        Small,
        Medium,
        Big
    }
}
