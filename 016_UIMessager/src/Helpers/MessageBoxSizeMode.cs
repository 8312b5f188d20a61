namespace UIMessager.Helpers
{
    /// <summary>
    /// Fixed widths of a message window; without one the window takes the width of its text.
    /// </summary>
    public enum MessageBoxSizeMode
    {
        S1 = 300
    }
}
