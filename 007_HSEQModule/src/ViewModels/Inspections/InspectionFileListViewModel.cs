/*
 * Ties a file list to one inspection. The base file-list view model's add, delete, edit,
 * fetch-for-edit and load hooks are overridden here, and each one sends its operation through
 * InspectionFileService, keyed by the inspection passed to the constructor.
 */
using System.Collections.Generic;
using HSEQModule.UI;
using HSEQModule.ViewModels.Services;
using ViewModelBaseSolutions.FlieVM;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace HSEQModule.ViewModels.Inspections
{
    class InspectionFileListViewModel : ManageTFileListViewModel<UI_File<DBServices.HSEQ.HSEQ_InspectionFileInfo>>
    {
        /// <summary>
        /// Inspection whose files are listed; each override reads its Id or IdShip.
        /// </summary>
        UI_Inspection _SourceInspection;

        public InspectionFileListViewModel(UI_Inspection inspection, bool canAdd = true, bool canEdit = true, bool canDelete = true, long? maxLengthFileToUpload = null) : base(canAdd, canEdit, canDelete, maxLengthFileToUpload)
        {
            this._SourceInspection = inspection;
        }

        protected override bool AddFileToList(UI_File<DBServices.HSEQ.HSEQ_InspectionFileInfo> file)
        {
            // Sets the inspection's Id as owner before the service adds the file, so the new file
            // belongs to this inspection.
            file.GetEntity().IdOwner = this._SourceInspection.Id;
            return new InspectionFileService().Add(file);
        }

        protected override bool DeleteFileFromList(UI_File<DBServices.HSEQ.HSEQ_InspectionFileInfo> file)
        {
            // Besides the file, deletion passes the inspection's IdShip to the service.
            return new InspectionFileService().Delete(file, this._SourceInspection.IdShip);
        }

        protected override bool EditFileFromList(UI_File<DBServices.HSEQ.HSEQ_InspectionFileInfo> file, out bool changesHaveBeenMade)
        {
            return new InspectionFileService().Save(file, out changesHaveBeenMade);
        }

        protected override UI_File<DBServices.HSEQ.HSEQ_InspectionFileInfo> GetFileForEditing(UI_File<DBServices.HSEQ.HSEQ_InspectionFileInfo> file)
        {
            // Editing works on the object the service returns for the file's Id, not on the list
            // item passed in.
            return InspectionFileService.GetById(file.Id);
        }

        protected override List<UI_File<DBServices.HSEQ.HSEQ_InspectionFileInfo>> GetFileList()
        {
            // Loads by the inspection's Id and passes false as the second argument.
            return InspectionFileService.GetFilesForInspection(_SourceInspection.Id, false);
        }
    }
}
