/*
 * Manages the files attached to one document heading in a window. It fills the hooks of the
 * generic file-list base, each through a new DocumentTitleFileService instance bound to that
 * heading. After a delete, and after an add, it writes the list's current size back to the
 * heading's FilesCount so the heading list shows the new count.
 */
using BaseLib;
using DBServices.DMS;
using DMSModule.UI.DMS;
using DMSModule.ViewModels.Services.DMS;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using UIMessager.Services;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.FlieVM;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace DMSModule.ViewModels.DMS.DocumentTitle
{
    internal class ManageCompanyDocumentFormListOnWindowViewModel : ManageTFileListOnWindowViewModel<UI_File<DMS_DocumentTitleFileInfo>>
    {
        private UI_DocumentTitle _documentTitle { get; set; }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public ManageCompanyDocumentFormListOnWindowViewModel(UI_DocumentTitle docTitle)
        {
            FormName = Properties.Resources.txtCompanyDocForms;
            _documentTitle = docTitle;

            // Called after _documentTitle is set, because loading the list goes through
            // GetFileList, which reads it.
            FileList_Initialize();
        }


        protected override List<UI_File<DMS_DocumentTitleFileInfo>> GetFileList()
        {
            return new DocumentTitleFileService().GetAllForDocumentTitle(_documentTitle);
        }

        protected override bool AddFileToList(UI_File<DMS_DocumentTitleFileInfo> file)
        {
            return new DocumentTitleFileService().AddToDocTitleFileList(file, _documentTitle);
        }

        protected override bool EditFileFromList(UI_File<DMS_DocumentTitleFileInfo> file, out bool changesHaveBeenMade)
        {
            return new DocumentTitleFileService().Save(file, out changesHaveBeenMade);
        }

        protected override bool DeleteFileFromList(UI_File<DMS_DocumentTitleFileInfo> file)
        {
            return new DocumentTitleFileService().Delete(file);
        }


        /// <summary>
        /// Editing works on the record fetched again by id, not on the list item.
        /// </summary>
        protected override UI_File<DMS_DocumentTitleFileInfo> GetFileForEditing(UI_File<DMS_DocumentTitleFileInfo> file)
        {
            return new DocumentTitleFileService().GetById(file.Id);
        }


        protected override void RefreshFileListAfterDeleting()
        {
            base.RefreshFileListAfterDeleting();
            RecountCompanyDocumentForm();
        }

        protected override void RefreshFileListAfterSavingChanges(UI_File<DMS_DocumentTitleFileInfo> selectFile = null)
        {
            base.RefreshFileListAfterSavingChanges(selectFile);

            // Only an add changes the number of files; an edit keeps the count.
            if (ModifyFileVM.Action == BaseLib.Services.ActionMode.Add) RecountCompanyDocumentForm();
        }

        private void RecountCompanyDocumentForm()
        {
            // For example, a heading with 3 files shows 4 after one is added; if the list is null,
            // the count is left unchanged.
            if (FileListVM.FileList != null) _documentTitle.FilesCount = FileListVM.FileList.Count;
        }
    }
}
