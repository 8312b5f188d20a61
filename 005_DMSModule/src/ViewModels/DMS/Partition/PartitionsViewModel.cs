/*
 * Maintains the partitions of one documentation type as a list with in-place adding, editing and
 * deleting. While Action is None, the list's current item is shown; OnAddNew and OnEdit instead
 * expose a separate working copy and switch Action to Add or Edit, and OnSave, OnAply and OnCancel
 * finish or abandon that work. Add and Save validate through IsValid, store through
 * PartitionService and rebuild the list. Any change of the list's current item returns to
 * ActionMode.None through finishModify.
 */
using BaseLib.Services;
using DBServices.DMS;
using DMSModule.Properties;
using DMSModule.UI.DMS;
using DMSModule.ViewModels.Services.DMS;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using UIMessager.Forms;
using Message = UIMessager.Services.Message;
using ViewModelBaseSolutions.UIEntityHelper;

namespace DMSModule.ViewModels.DMS.Partition
{
    internal class PartitionsViewModel : NotificationObject
    {
        public DelegateCommand AddNewCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand AplyCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        #region Properties
        private ActionMode _Action;
        public ActionMode Action
        {
            get { return _Action; }
            private set
            {
                _Action = value;
                this.RaisePropertyChanged(() => this.Action);
            }
        }
        private ListCollectionView _PartitionList;
        public ListCollectionView PartitionList
        {
            get { return _PartitionList; }
            private set
            {
                _PartitionList = value;
                this.RaisePropertyChanged(() => this.PartitionList);
            }
        }

        /// <summary>
        /// Working copy for adding or editing; CurrentPartition returns it whenever Action is not
        /// None.
        /// </summary>
        private UI_Partition ModifyPartition;

        public UI_Partition CurrentPartition
        {
            get
            {
                return Action == ActionMode.None ? PartitionList.CurrentItem as UI_Partition : this.ModifyPartition;
            }
        }

        /// <summary>
        /// Set to true to ask the view to focus the number field, both when add or edit starts and
        /// after a duplicate number.
        /// </summary>
        private bool _IsFocused_Number;
        public bool IsFocused_Number
        {
            get { return _IsFocused_Number; }
            set
            {
                _IsFocused_Number = value;
                this.RaisePropertyChanged(() => this.IsFocused_Number);
            }
        }

        private TypeDocumentation _docType;
        #endregion Properties

        public PartitionsViewModel(TypeDocumentation docType)
        {
            this._docType = docType;

            this.AddNewCommand = new DelegateCommand(this.OnAddNew);
            // Both test CurrentPartition, which in add or edit mode is the working copy rather
            // than the list selection.
            this.EditCommand = new DelegateCommand(this.OnEdit, () => this.CurrentPartition != null);
            this.DeleteCommand = new DelegateCommand(this.OnDelete, () => this.CurrentPartition != null);
            this.SaveCommand = new DelegateCommand(this.OnSave);
            this.AplyCommand = new DelegateCommand(this.OnAply);
            this.CancelCommand = new DelegateCommand(this.OnCancel);

            this.Action = ActionMode.None;

            PartitionList_Initialize();
        }
        private void PartitionList_Initialize(UI_Partition partition = null)
        {
            PartitionService service = new PartitionService();
            this.PartitionList = new ListCollectionView(service.GetByDocumentType(this._docType));

            this.PartitionList.CurrentChanged += PartitionList_CurrentChanged;

            this.PartitionList.Refresh();
            // Selects the given partition in the rebuilt list, or nothing when it is null or not
            // found; a resulting change of current item ends add or edit through
            // PartitionList_CurrentChanged.
            this.PartitionList.MoveCurrentTo(partition);
        }

        private void PartitionList_CurrentChanged(object sender, EventArgs e)
        {
            this.EditCommand.RaiseCanExecuteChanged();
            this.DeleteCommand.RaiseCanExecuteChanged();

            // Moving the selection abandons any add or edit in progress.
            finishModify();
        }

        private bool Add()
        {
            if (!IsValid())
                return false;

            PartitionService service = new PartitionService();

            if (service.Add(this.CurrentPartition))
            {
                PartitionList_Initialize(this.CurrentPartition);
                return true;
            }
            else
                return false;
        }
        private bool Save()
        {
            if (!IsValid())
                return false;

            PartitionService service = new PartitionService();
            if (service.Save(this.CurrentPartition, out bool changesHaveBeenMade))
            {
                // Only real changes trigger a rebuild; otherwise edit mode is left directly, and
                // CurrentPartition is re-announced so the view shows the list item again.
                if (changesHaveBeenMade)
                    PartitionList_Initialize(this.CurrentPartition);
                else
                {
                    this.Action = ActionMode.None;
                    this.RaisePropertyChanged(() => this.CurrentPartition);
                }
                return true;
            }
            else return false;
        }

        private bool IsValid()
        {
            // Field validation comes first, and the uniqueness query runs only for a valid
            // partition. For example, entering "3" when another partition already has "3" shows
            // the not-unique message with "3" and focuses the field.
            if (!CurrentPartition.IsValid())
            {
                Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }
            else if (new PartitionService().IsExistPartitionWithSameNumber(CurrentPartition))
            {
                Message.MsgError.Show(string.Format(ResourcesMsg.mErNotUniquePartitionNum, CurrentPartition.Number));
                IsFocused_Number = true;
                return false;
            }
            else return true;
        }

        private void finishModify()
        {
            this.Action = ActionMode.None;
            this.RaisePropertyChanged(() => this.CurrentPartition);
        }

        private void OnAddNew()
        {
            // Suggests the highest numeric Number plus one, and numbers that Convert.ToInt32
            // rejects count as 0. For example, "1", "2" and "A" give 3, an empty list gives 1, and
            // a list whose numbers are all non-numeric or zero gives no suggestion.
            int number = 0;
            if (this.PartitionList != null && this.PartitionList.SourceCollection != null)
            {
                List<UI_Partition> partitions = this.PartitionList.SourceCollection.Cast<UI_Partition>().ToList();
                if (partitions.Count > 0)
                {
                    number = this.PartitionList.SourceCollection.Cast<UI_Partition>()
                                .Max(i => { try { return Convert.ToInt32(i.Number); } catch { return 0; } });
                    if (number == 0)
                    {
                        OnAddNew(null);
                        return;
                    }

                }
            }
            OnAddNew(number + 1);
        }
        private void OnAddNew(int? nextNumber)
        {
            this.ModifyPartition = new UI_Partition()
            {
                IsForVesselDocumentation = _docType == TypeDocumentation.VesselDocuments,
                Number = Convert.ToString(nextNumber),
            };

            this.Action = ActionMode.Add;
            this.IsFocused_Number = true;
            this.RaisePropertyChanged(() => this.CurrentPartition);
        }
        private void OnEdit()
        {
            if (this.CurrentPartition == null)
                return;

            // A freshly loaded copy is edited, so the list item stays untouched until saving; if
            // the service returns null, Action is not switched to Edit.
            this.ModifyPartition = new PartitionService().GetById(this.CurrentPartition.Id);
            if (this.ModifyPartition != null)
                this.Action = ActionMode.Edit;

            this.IsFocused_Number = true;

            this.RaisePropertyChanged(() => this.CurrentPartition);
        }
        private void OnDelete()
        {
            // A null result aborts the delete; otherwise the confirmation text depends on whether
            // the partition still holds documents.
            bool? isAnyDocs_InPartition = new PartitionService().CheckAnyDocumentsInPartition(this.CurrentPartition);
            if (isAnyDocs_InPartition == null) return;
            if (isAnyDocs_InPartition == true)
            {
                if (Message.MsgConfirm.Show(ResourcesMsg.mConfirmDelPartitionWithDocs) == System.Windows.MessageBoxResult.No) return;
            }
            else
            {
                if (Message.MsgConfirm.Show(ResourcesMsg.mConfirmDelPartition) == System.Windows.MessageBoxResult.No) return;
            }

            // The progress form is shown only around the delete call; after a successful delete
            // the list is rebuilt with nothing selected.
            ProgressForm progressForm = new ProgressForm();
            progressForm.Show();

            if (new PartitionService().Delete(this.CurrentPartition))
                PartitionList_Initialize(null);

            progressForm.Close();
        }
        private void OnSave()
        {
            // Every mode other than Add, None included, goes through Save.
            if (this.Action == ActionMode.Add)
                Add();
            else
                Save();
        }
        private void OnAply()
        {
            // After a successful add, a new partition starts at once, numbered one above the
            // partition just added. A non-numeric number gives no suggestion, and without a
            // working copy the number is computed from the list.
            if (Add())
                if (this.ModifyPartition != null)
                {
                    try
                    {
                        OnAddNew(Convert.ToInt32(this.ModifyPartition.Number) + 1);
                    }
                    catch
                    {
                        OnAddNew(null);
                    }
                }
                else
                    OnAddNew();
        }

        private void OnCancel()
        {
            // Leaving edit mode first makes CurrentPartition show the list item again before the
            // working copy is dropped.
            finishModify();

            ModifyPartition = null;
        }
    }
}
