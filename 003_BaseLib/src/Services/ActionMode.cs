namespace BaseLib.Services
{
    /// <summary>
    /// The mode a form or editor is opened in.
    /// </summary>
    public enum ActionMode
    {
        /// <summary>
        /// режим не установлен
        /// </summary>
        None,
        /// <summary>
        /// режим добавления
        /// </summary>
        Adding,
        /// <summary>
        /// режим правки
        /// </summary>
        Editing,
        /// <summary>
        /// режим просмотра
        /// </summary>
        Viewing,
        /// <summary>
        /// режим модификации (повторное добавление)
        /// </summary>
        Modification,
        /// <summary>
        /// режим создания пустого списка
        /// </summary>
        Empty,
        // The names most callers use for the same modes.
        Add = Adding,
        Edit = Editing,
        View = Viewing
    }
}
