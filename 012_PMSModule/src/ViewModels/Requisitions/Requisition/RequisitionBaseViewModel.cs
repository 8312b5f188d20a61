/*
 * Base for requisition view models that can show print forms. Derived classes supply the current
 * requisition through _CurrentRequisition, and the three print commands pass it to ViewCreator.
 * Before a print form opens, the optional PrepareRequisitionToPrintForm hook runs and can cancel
 * by returning false. The enabled flags come from the running module type and the requisition's
 * status.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.ViewModels.Requisitions.RequisitionItem.Spare;
using PMSModule.ViewModels.Requisitions.RequisitionItem.Job;
using ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection;
using PMSModule.UI.Requisition;

namespace PMSModule.ViewModels.Requisitions.Requisition
{
  internal abstract class RequisitionBaseViewModel :
    NotificationObject
  {
    #region Properties

    /// <summary>
    /// Optional hook run by each print command: null lets the form open, and false stops it.
    /// </summary>
    public Func<bool> PrepareRequisitionToPrintForm;

    public DelegateCommand ShowPrintFormByCompanyCommand { get; private set; }
    public DelegateCommand ShowPrintFormByShipCommand { get; private set; }
    public DelegateCommand ShowPrintFormForSupplierCommand { get; private set; }
    public DelegateCommand OpenRequisitionFileCommand { get; private set; }

    protected abstract UI_Requisition _CurrentRequisition { get; }
    public bool IsCompanyModule
    {
      get
      {
        // Reads the process-wide module type, so the result is the same for every instance.
        return BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company;
      }
    }

    public bool IsInfoChangeEnabled //редактирование разрешено
    {
      get
      {
        if (_CurrentRequisition == null)
          return false;
  
        // Relies on the status ordering: any status after ClosedByCompany disables editing, while
        // ClosedByCompany itself still allows it.
        if (_CurrentRequisition.Status > UIRequisitionStatus.ClosedByCompany)
          return false;

        return true;
      }
    }

    /// <summary>
    /// Company and ship print forms exclude each other by module, and both need a current
    /// requisition.
    /// </summary>
    public bool IsPrintFormByCompanyEnabled//создание печатной формы компании
    {
      get
      {
        return (IsCompanyModule && _CurrentRequisition != null);
      }
    }
    public bool IsPrintFormByShipEnabled//создание печатной формы судна
    {
      get
      {
        return (!IsCompanyModule && _CurrentRequisition != null);
      }
    }

    public DBServices.UsualEntity.Ship Ship //возвращает судно для вывода данных о заявке
    {
      get
      {
        // Reads the current requisition's ship, so callers need a non-null _CurrentRequisition.
        return _CurrentRequisition.Ship;
      }
    }
    #endregion Properties

    #region Конструкторы
    public RequisitionBaseViewModel()
    {
      ShowPrintFormByCompanyCommand = new DelegateCommand(OnShowPrintFormByCompany);
      ShowPrintFormByShipCommand = new DelegateCommand(OnShowPrintFormByShip);
      ShowPrintFormForSupplierCommand = new DelegateCommand(OnShowPrintFormForSupplier);
    }
    #endregion Конструкторы

    #region Методы
    private void OnShowPrintFormByCompany()
    {
      var res = true;
      // The hook's result decides whether the form opens; without a hook, res stays true.
      if (PrepareRequisitionToPrintForm != null)
        res=PrepareRequisitionToPrintForm();
      if (res)
        ViewCreator.RequisitionOpenPrintFormByCompany_Show(_CurrentRequisition);
    }
    private void OnShowPrintFormByShip()
    {
      var res = true;
      if (PrepareRequisitionToPrintForm != null)
        res = PrepareRequisitionToPrintForm();
      if (res)
        ViewCreator.RequisitionOpenPrintFormByShip_Show(_CurrentRequisition);
    }
    private void OnShowPrintFormForSupplier()
    {
      var res = true;
      if (PrepareRequisitionToPrintForm != null)
        res = PrepareRequisitionToPrintForm();
      if (res)
        ViewCreator.RequisitionOpenPrintFormForSupplier_Show(_CurrentRequisition);
    }    
    #endregion Методы
  }
}
