/*
 * Holds the vessel documentation screen's panel view model, built once in the constructor for
 * TypeDocumentation.VesselDocuments.
 */
using System;
using DMSModule.UI.DMS;
using ImportExport.ViewModels;
using MVVMHelper;
using MVVMHelper.Extensions;
using DMSModule.ViewModels.Services.DMS;
using UIMessager.Services;

namespace DMSModule.ViewModels.DMS.DocumentManagement
{
  internal class VesselDocumentslViewModel
  {
    /// <summary> Режим конструктора(тело документа readonly)</summary>
    public Boolean IsConstructorMode { get; private set; }

    /// <summary>
    /// Коллекция (группа) элементов(панелей) типа Документы-Названия документов-Файлы документов.
    /// </summary>
    public DocsAndDocTitlesPanelViewModel DocsAndDocTitlesPanelVM { get; private set; }

    /// <summary>
    /// The check-date function, last-export-date flag and current-ship package view model are not
    /// kept here; they are only handed to the panel view model.
    /// </summary>
    public VesselDocumentslViewModel(Func<DateTime?> getCheckDateFunc, Boolean useLastExportDate, LastIEPackageForCurrentShipViewModel lastIEPackageForCurrentShipVM, Boolean isConstructorMode = false)
    {
      IsConstructorMode = isConstructorMode;

      // Unlike the company variant, all three vessel-specific arguments are passed through as
      // given.
      DocsAndDocTitlesPanelVM = new DocsAndDocTitlesPanelViewModel(IsConstructorMode, TypeDocumentation.VesselDocuments, getCheckDateFunc, useLastExportDate, lastIEPackageForCurrentShipVM);
    }
  }
}
