using UI;
using HSEQModule.UI.Directories;
using HSEQModule.ViewModels.Services;

namespace HSEQModule.ViewModels.Directories
{
    /// <summary>
    /// ViewModel для добавления/изменения записи типа формы осмотра для ИМ
    /// </summary>
    class FleetInspectionNameModifyViewModel : InspectionNameModifyViewModel
    {
        /// <summary>
        /// Конструктор класса
        /// </summary>     
        public FleetInspectionNameModifyViewModel(AfterSavingChanges onTypeChanged)
            : base(onTypeChanged)
        { }


        /// <summary>
        /// New fleet forms are created by the fleet-specific service call; the rest of the editing
        /// comes from the base class.
        /// </summary>
        protected override UI_InspectionName GetTModelForAdding()
        {
            return new InspectionNameService().CreateNewForFleet();
        }

    }
}
