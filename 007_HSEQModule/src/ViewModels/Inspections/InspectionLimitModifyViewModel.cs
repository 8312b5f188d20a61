using BaseLib;
using BaseLib.Services;
using DBServices.HSEQ;
using DBServices.UsualEntity;
using Shared;
using System;
using HSEQModule.UI;
using HSEQModule.ViewModels.Services;
using HSEQModule.UI.Directories;
using ViewModelBaseSolutions.ModifyVM;

namespace HSEQModule.ViewModels.Inspections
{
    // Формирует классы и методы привязки (свойства и команды) для представлений UserControl_InspectionLimitModify.
    // Определяется для редактирования существующего обобщения.
    internal class InspectionLimitModifyViewModel : InspectionModifyViewModel
    {
        #region Инициализация

        /// <summary>
        /// Если inspection == null, то создаётся новое обобщение.
        /// Если inspection != null, то осуществляется изменения свойств обобщения
        /// </summary>
        public InspectionLimitModifyViewModel(UI_Inspection inspection, int observationCount, int closedObservationCount, bool isForFleet, Action onCancelEdit, AfterSavingChanges OnModifyCommandExecute) : base(inspection, observationCount, closedObservationCount, isForFleet, onCancelEdit, OnModifyCommandExecute)
        {

        }
        #endregion

        /// <summary>
        /// Были ли значения для значения при создании изменены. Свойство переопределяется.
        /// </summary>
        /// <returns></returns>
        public override bool WasAddingInspectionValuesChanged()
        {
            // Always false, so in creation mode closing never triggers the save prompt for this
            // view model.
            return false;
        }
    }
}
