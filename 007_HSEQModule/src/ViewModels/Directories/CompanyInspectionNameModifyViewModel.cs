using UI;
using HSEQModule.UI.Directories;
using HSEQModule.ViewModels.Services;

namespace HSEQModule.ViewModels.Directories
{
    /// <summary>
    /// ViewModel для добавления/изменения записи типа формы осмотра для Компании
    /// </summary>
    class CompanyInspectionNameModifyViewModel : InspectionNameModifyViewModel
    {
        /// <summary>
        /// Конструктор класса
        /// </summary>     
        public CompanyInspectionNameModifyViewModel(AfterSavingChanges onTypeChanged)
            : base(onTypeChanged)
        { }


        /// <summary>
        /// New company forms are created by the company-specific service call; the rest of the
        /// editing comes from the base class.
        /// </summary>
        protected override UI_InspectionName GetTModelForAdding()
        {
            return new InspectionNameService().CreateNewForCompany();
        }
    }
}
