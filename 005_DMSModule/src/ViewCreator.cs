/*
 * Opens each window of the document module as a modal dialog. Every static method creates a view,
 * gives it a new view model as its DataContext, and calls ShowDialog, which blocks the caller
 * until the window closes. Some methods first read data through a service and pass it to the view
 * model, and one also calls a loading method before the window is shown. The methods share no
 * state, so each call builds a new view and view model.
 */
using DBServices.DMS;
using ImportExport.ViewModels;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using ViewModelBaseSolutions.FlieVM;
using ViewSolutions.File;
using DMSModule.UI.DMS;
using DMSModule.ViewModels.DMS.Document;
using DMSModule.ViewModels.DMS.DocumentManagement;
using DMSModule.ViewModels.DMS.DocumentTitle;
using DMSModule.ViewModels.DMS.Partition;
using DMSModule.ViewModels.Services.DMS;
using DMSModule.ViewModels.SMS.Document;
using DMSModule.ViewModels.SMS.SmsDocument;
using DMSModule.ViewModels.SMS.SmsPartition;
using DMSModule.Views.DMS.Document;
using DMSModule.Views.DMS.DocumentManagement;
using DMSModule.Views.DMS.DocumentTitle;
using DMSModule.Views.DMS.Partition;
using DMSModule.Views.SMS.SmsChangeDocument;
using DMSModule.Views.SMS.SmsDocument;
using DMSModule.Views.SMS.SmsPartition;
using System;


namespace DMSModule
{
    public class ViewCreator
    {
        /// <summary>
        /// The date function, export flag and package view model go to the view model unchanged,
        /// and the constructor-mode argument is fixed to false.
        /// </summary>
        public static void VesselDocumentsView_Show(Func<DateTime?> getCheckDateFunc, bool useLastExportDate, 
            LastIEPackageForCurrentShipViewModel lastIEPackageForCurrentShipVM)
        {
            var view = new VesselDocuments();
            view.DataContext = new VesselDocumentslViewModel(getCheckDateFunc, useLastExportDate, lastIEPackageForCurrentShipVM, isConstructorMode: false);
            view.ShowDialog();
        }

        /// <summary>
        /// Follows the vessel window pattern but takes no caller inputs; the view model gets only
        /// the constructor-mode argument, set to false.
        /// </summary>
        public static void CompanyDocumentsView_Show()
        {
            var view = new CompanyDocuments();
            view.DataContext = new CompanyDocumentslViewModel(isConstructorMode: false);
            view.ShowDialog();
        }

        /// <summary>
        /// The document, its documentation type and the reload callback all go to the view model,
        /// and ShowDialog returns only after the window closes.
        /// </summary>
        public static void EnterDataForDocumentView_Show(DMSModule.UI.DMS.UI_Document doc, TypeDocumentation docType, 
            Action<UI_Document> reloadDocumentListAfterFinishDataEnter)
        {
            var view = new EnterDataForDocumentView();
            var vm = new EnterDataForDocumentViewModel(doc, docType, reloadDocumentListAfterFinishDataEnter);
            view.DataContext = vm;
            view.ShowDialog();
        }

        /// <summary>
        /// The vessel and company partition windows use the same view and view model classes and
        /// differ only in the TypeDocumentation value passed.
        /// </summary>
        public static void PartitionsView_ForVesselDocuments_Show()
        {
            var view = new PartitionsView();
            view.DataContext = new PartitionsViewModel(TypeDocumentation.VesselDocuments);
            view.ShowDialog();
        }

        public static void PartitionsView_ForCompanyDocuments_Show()
        {
            var view = new PartitionsView();
            view.DataContext = new PartitionsViewModel(TypeDocumentation.CompanyDocuments);
            view.ShowDialog();
        }

        /// <summary>
        /// The file list is read from DocumentService before ShowDialog, so an exception from that
        /// read propagates before any dialog appears.
        /// </summary>
        public static void ViewDocumentFileListView_Show(DMSModule.UI.DMS.UI_Document doc)
        {
            var view = new ViewFileListView();
            var fileItems = new DocumentService().GetFileList(doc);
            view.DataContext = new ViewTFileListOnWindowViewModel<UI_FileItem<DMS_DocumentFileInfo>>(fileItems);
            view.ShowDialog();
        }

        public static void ManageCompanyDocumentFormListView_Show(DMSModule.UI.DMS.UI_DocumentTitle docTitle)
        {
            var view = new ManageFileListView();
            view.DataContext = new ManageCompanyDocumentFormListOnWindowViewModel(docTitle);
            view.ShowDialog();
        }

        /// <summary>
        /// Unlike the other file list windows, this one passes a resource string to the view model
        /// as a second argument, next to the files read for the title.
        /// </summary>
        public static void ViewCompanyDocumentFormListView_Show(DMSModule.UI.DMS.UI_DocumentTitle docTitle)
        {
            var view = new ViewFileListView();
            var fileItems = new DocumentTitleFileService().GetAllForDocumentTitle(docTitle);
            view.DataContext = new ViewTFileListOnWindowViewModel<UI_File<DMS_DocumentTitleFileInfo>>(fileItems, DMSModule.Properties.Resources.txtCompanyDocForms);
            view.ShowDialog();
        }

        public static void SmsView_Show()
        {
            var view = new SmsView();
            view.DataContext = new SmsViewModel(isConstructorMode: false);
            view.ShowDialog();
        }

        /// <summary>
        /// This reload callback takes no arguments, unlike the Action&lt;UI_Document&gt; used for
        /// general documents.
        /// </summary>
        public static void EnterChangeForSmsDocumentView_Show(DMSModule.UI.SMS.UI_SmsDocument doc, Action reloadDocumentListAfterFinishDataEnter)
        {
            var view = new EnterChangeForSmsDocumentView();
            var vm = new EnterChangeForSmsDocumentViewModel(doc, reloadDocumentListAfterFinishDataEnter);
            view.DataContext = vm;
            view.ShowDialog();
        }


        public static void SmsVisibleDocView_Show(DMSModule.UI.SMS.UI_SmsDocument doc)
        {
            var view = new SmsVisibleDocView();
            var vm = new SmsVisibleDocViewModel(doc);
            view.DataContext = vm;
            // Runs after the view model is attached and before ShowDialog, so the vessel list is
            // loaded before the modal window opens; placed after ShowDialog, it would run only
            // once the window had closed.
            vm.LoadAllVesselList();
            view.ShowDialog();
        }

        public static void SmsPartitionsView_Show()
        {
            var view = new SmsPartitionsView();
            view.DataContext = new SmsPartitionsViewModel();
            view.ShowDialog();
        }

        public static void ViewSmsDocumentFileListView_Show(DMSModule.UI.SMS.UI_SmsDocument doc)
        {
            var view = new ViewFileListView();
            // Files are looked up by doc.Id alone, so a null doc throws here before the window is
            // shown.
            var fileItems = new ViewModels.Services.SMS.SmsDocumentService().GetFilesById(doc.Id);
            view.DataContext = new ViewTFileListOnWindowViewModel<UI_FileItem<DMS_SmsDocumentFileInfo>>(fileItems);
            view.ShowDialog();
        }
    }
}
