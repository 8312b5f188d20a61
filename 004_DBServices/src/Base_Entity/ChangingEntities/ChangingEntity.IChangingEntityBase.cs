namespace DBServices
{
    /// <summary>
    /// A changing entity is the base versioned entity that the view entities (UI_ChangingEntity)
    /// wrap: every member of IChangingEntityBase is already implemented by the class.
    /// </summary>
    public abstract partial class ChangingEntity : IChangingEntityBase
    {
    }
}
