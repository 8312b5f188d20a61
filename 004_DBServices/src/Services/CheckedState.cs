using DBServices.UsualEntity;

namespace DBServices.Services
{
    /// <summary>
    /// Статус проверки записи.
    /// </summary>
    public enum CheckedState { None, CheckForAdding, CheckForDeleting }
}
