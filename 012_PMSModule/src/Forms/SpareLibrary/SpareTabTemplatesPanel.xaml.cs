/*
 * Hosts the template list on the library's Templates tab; SpareTabLibraryPanel.Load calls its Load
 * when that tab becomes active.
 */
using System.Windows;
using System.Windows.Controls;
using DBServices.EDM;
using DBServices.PMS;
using PMSModule.Forms.Templates;

namespace PMSModule.Forms.SpareLibrary
{
    public partial class SpareTabTemplatesPanel
    {
        #region Зависимые свойства

        #region IsConstructorModeProperty
        /// <summary>
        /// Registered with a default of false, but this code-behind never reads it.
        /// </summary>
        public static       DependencyProperty IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(SpareTabTemplatesPanel), new FrameworkPropertyMetadata(false));
        public bool IsConstructorMode
        { get { return (bool)GetValue(IsConstructorModeProperty); } set { SetValue(IsConstructorModeProperty, value); } }
        #endregion

        #endregion

        #region Конструкторы

        public SpareTabTemplatesPanel()
        {
            InitializeComponent();
        }
        #endregion

        #region Методы

        #region Load - Загрузка данных в активную панель
        public bool Load()
        {
            // Passes null to LoadTmpList and returns its result to SpareTabLibraryPanel.Load.
            return TemplListPanel.LoadTmpList(null);
        }
        #endregion

        #endregion
    }
}
