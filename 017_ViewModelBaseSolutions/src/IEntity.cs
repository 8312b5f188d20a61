namespace ViewModelBaseSolutions
{
    /// <summary>
    /// Сущность представления, которую можно добавить, сохранить и удалить: то, что сервисы
    /// (TService) и окна редактирования (ModifyOnWindowTEntityViewModel) делают с моделью.
    /// </summary>
    public interface IEntity
    {
        int Id { get; }

        /// <summary>
        /// Были ли изменены значения свойств после загрузки (или последнего сохранения)
        /// </summary>
        bool WasPropertiesValuesChanged { get; }

        void Add();

        /// <summary>
        /// Returns whether changes were written.
        /// </summary>
        bool Save();

        void Delete();
    }
}
