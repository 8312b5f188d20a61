/*
 * Restricted form that can only edit an existing finding. It sets IsLimited and builds the file
 * manager with different flags from the full form, while adding is refused.
 */
using System;
using DBServices.HSEQ;
using HSEQModule.UI;
using ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection;

namespace HSEQModule.ViewModels.Inspections
{
    internal class ObservationLimitModifyViewModel : ObservationBaseModifyViewModel
    {
        #region Constructor
        public ObservationLimitModifyViewModel(bool isForFleet, UI_Observation observation,
            UI_Inspection inspection, Action<UI_Observation> onCommitChanges)
            :base(isForFleet, observation, inspection, onCommitChanges)
        {
            IsLimited = true;
        }
        #endregion
        /// <summary>
        /// Adding is not offered here; only the edit constructor exists.
        /// </summary>
        protected override bool Add(UI_Observation obj)
        {
            throw new NotSupportedException();
        }

        protected override UI_Observation GetTModelForAdding()
        {
            throw new NotSupportedException();
        }

        protected override UI_Observation GetTModelForEditing()
        {
            var tModel = base.GetTModelForEditing();
            // Same file collection as the full form, but the last two flags are false, whereas the
            // full form passes true for all three.
            FileListManagedVM = new ManageCheckedTFileItemCollectionViewModel
                    <HSEQ_ObservationFileInfo>(ObservationFiles, true, false, false);

            return tModel;
        }
    }
}
