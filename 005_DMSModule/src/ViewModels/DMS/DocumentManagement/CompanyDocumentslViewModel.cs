/*
 * Holds the company documentation screen's panel view model, created once in the constructor from
 * the constructor mode flag and TypeDocumentation.CompanyDocuments.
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
  internal class CompanyDocumentslViewModel
  {

    /// <summary> Режим конструктора(тело документа readonly)</summary>
    public Boolean IsConstructorMode { get; private set; }

    /// <summary>
    /// Коллекция (группа) элементов(панелей) типа Документы-Названия документов-Файлы документов.
    /// </summary>
    public DocsAndDocTitlesPanelViewModel DocsAndDocTitlesPanelVM { get; private set; }

    public CompanyDocumentslViewModel(Boolean isConstructorMode = false)
    {
      IsConstructorMode = isConstructorMode;

      // No check-date function, a false last-export-date flag and no last package view model are
      // passed here, unlike the vessel variant.
      DocsAndDocTitlesPanelVM = new DocsAndDocTitlesPanelViewModel(IsConstructorMode, TypeDocumentation.CompanyDocuments, null, false, null);
    }
  }
}
