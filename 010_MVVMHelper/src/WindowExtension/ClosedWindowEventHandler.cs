namespace MVVMHelper.WindowExtension
{
    /// <summary>
    /// Called on a view model after its window has closed.
    /// </summary>
    public delegate void ClosedWindowEventHandler();
}
