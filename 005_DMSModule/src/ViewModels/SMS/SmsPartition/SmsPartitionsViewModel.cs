/*
 * Manages the list of SMS partitions and an inline form for adding, editing and deleting them. The
 * view model switches between View, Add and Edit through Action. CurrentPartition resolves to the
 * list's current item in View mode and to ModifyPartition otherwise, so the commands and
 * validation always act on whatever the mode selects. A successful insert, or a save that changed
 * data, rebuilds the list from SmsPartitionService. Any change of the list cursor runs
 * finishModify, which returns to View mode.
 */
using BaseLib.Services;
using DMSModule.UI.SMS;
using DMSModule.ViewModels.Services.SMS;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Linq;
using System.Windows;
using UIMessager;
using UIMessager.Forms;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.UIEntityHelper;

namespace DMSModule.ViewModels.SMS.SmsPartition
{
    class SmsPartitionsViewModel : NotificationObject
    {
        #region public

        /// <summary>
        /// Команда Добавить
        /// </summary>
        public DelegateCommand AddNewCommand { get; private set; }

        /// <summary>
        /// Команда Редактировать
        /// </summary>
        public DelegateCommand EditCommand { get; private set; }

        /// <summary>
        /// Команда Удалить
        /// </summary>
        public DelegateCommand DeleteCommand { get; private set; }

        /// <summary>
        /// Команда Сохранить
        /// </summary>
        public DelegateCommand SaveCommand { get; private set; }

        /// <summary>
        /// Команда Применить
        /// </summary>
        public DelegateCommand AplyCommand { get; private set; }

        /// <summary>
        /// Команда Отмена
        /// </summary>
        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// Текущее действие
        /// </summary>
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

        /// <summary>
        /// список разделов
        /// </summary>
        private System.Windows.Data.ListCollectionView _PartitionList;
        public System.Windows.Data.ListCollectionView PartitionList
        {
            get { return _PartitionList; }
            private set
            {
                _PartitionList = value;
                this.RaisePropertyChanged(() => this.PartitionList);
            }
        }

        /// <summary>
        /// редактируемый документ, в добавлении и редактировании берется из модифай,
        /// в просмотре из отображаемого
        /// </summary>
        public UI_SmsPartition CurrentPartition
        {
            get
            {
                // In View mode this is the list's current item, or null if there is none. In Add
                // and Edit it is ModifyPartition, even when the list cursor points elsewhere.
                return Action == ActionMode.View ? PartitionList.CurrentItem as UI_SmsPartition : ModifyPartition;
            }
        }

        /// <summary>
        /// Признак, что необходимо установить фокус на Номер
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

        /// <summary>
        /// конструктор
        /// </summary>
        public SmsPartitionsViewModel()
        {
            this.AddNewCommand = new DelegateCommand(this.OnAddNew);
            // Edit and Delete are enabled only while CurrentPartition is non-null. Their state is
            // re-queried from PartitionList_CurrentChanged when the cursor moves.
            this.EditCommand = new DelegateCommand(this.OnEdit, () => CurrentPartition != null);
            this.DeleteCommand = new DelegateCommand(this.OnDelete, () => CurrentPartition != null);
            this.SaveCommand = new DelegateCommand(this.OnSave);
            this.AplyCommand = new DelegateCommand(this.OnAply);
            this.CancelCommand = new DelegateCommand(this.OnCancel);

            // The view model starts in View mode, so CurrentPartition reads from the list once it
            // is built.
            Action = ActionMode.View;

            PartitionList_Initialize();
        }

        #endregion public

        #region private

        /// <summary>
        /// редактируемый раздел
        /// </summary>
        private UI_SmsPartition ModifyPartition;

        /// <summary>
        /// список разделов
        /// </summary>
        private void PartitionList_Initialize(UI_SmsPartition partition = null)
        {
            this.PartitionList = new System.Windows.Data.ListCollectionView(new SmsPartitionService().GetAll());
            // The handler is attached before Refresh and MoveCurrentTo, so a cursor change they
            // cause runs finishModify. This is how the view model leaves Add or Edit after a
            // reload. With the default null argument, the move targets no partition.
            this.PartitionList.CurrentChanged += PartitionList_CurrentChanged;
            this.PartitionList.Refresh();
            this.PartitionList.MoveCurrentTo(partition);
        }

        /// <summary>
        /// курсор списка разделов сменилсяЫ
        /// </summary>
        private void PartitionList_CurrentChanged(object sender, EventArgs e)
        {
            this.EditCommand.RaiseCanExecuteChanged();
            this.DeleteCommand.RaiseCanExecuteChanged();
            // Any cursor move, including a click on another row during Add or Edit, leaves the
            // modify mode without saving. ModifyPartition is kept.
            finishModify();
        }

        /// <summary>
        /// внесение в базу добавленного
        /// </summary>
        private bool Add()
        {
            // Validation runs first. On invalid input, Add returns false and nothing is stored, so
            // OnAply stays in Add mode.
            if (!IsValid())
                return false;

            if (new SmsPartitionService().Add(this.CurrentPartition))
            {
                this.PartitionList_Initialize(this.CurrentPartition);
                return true;
            }
            return false;
        }

        /// <summary>
        /// внесение в базу отредактированного
        /// </summary>
        private bool Save()
        {
            if (!IsValid())
                return false;

            if (new SmsPartitionService().Save(this.CurrentPartition, out bool changesHaveBeenMade))
            {
                // With no changes the list is not reloaded, so View mode must be set here. With
                // changes, the reload and its cursor move handle the return to View mode.
                if (changesHaveBeenMade)
                    this.PartitionList_Initialize(this.CurrentPartition);
                else
                {
                    this.Action = ActionMode.View;
                    this.RaisePropertyChanged(() => this.CurrentPartition);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// проверка валидности при добавлении и редактировании
        /// </summary>
        private bool IsValid()
        {
            // A failed field check shows a generic message. A duplicate number shows that number
            // and asks the view to focus the number field through IsFocused_Number.
            if (!this.CurrentPartition.IsValid())
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }
            if (new SmsPartitionService().IsExistPartitionWithSameNumber(this.CurrentPartition))
            {
                UIMessager.Services.Message.MsgError.Show(String.Format(Properties.ResourcesMsg.mErNotUniquePartitionNum, this.CurrentPartition.Number));
                this.IsFocused_Number = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Выполняет основные операции и перевод вью модели в режим просмотра
        /// </summary>
        private void finishModify()
        {
            this.Action = ActionMode.View;
            this.RaisePropertyChanged(() => this.CurrentPartition);
        }

        /// <summary>
        /// Добавить новый
        /// </summary>
        private void OnAddNew()
        {
            // The next number is one above the largest partition number. Numbers that don't
            // convert to int count as 0. For example, numbers 1, 2 and x give 3. An empty or null
            // list gives 1. If the maximum is 0, as when every number is non-numeric, the new
            // number is left blank.
            int maxNumber = 0;
            if (PartitionList != null && PartitionList.SourceCollection != null)
            {
                var list = PartitionList.SourceCollection.Cast<UI_SmsPartition>().ToList();
                if (list.Count > 0)
                {
                    maxNumber = PartitionList.SourceCollection.Cast<UI_SmsPartition>().Max(i =>
                    {
                        try
                        {
                            return Convert.ToInt32(i.Number);
                        }
                        catch
                        {
                            return 0;
                        }
                    });
                    if (maxNumber == 0)
                    {
                        this.OnAddNew(null);
                        return;
                    }
                }
            }

            this.OnAddNew(maxNumber + 1);
        }

        /// <summary>
        /// добавление раздела
        /// </summary>
        /// <param name="nextNumber"></param>
        private void OnAddNew(int? nextNumber)
        {
            // Convert.ToString of a null int? returns an empty string, so OnAddNew(null) leaves
            // Number blank.
            this.ModifyPartition = new UI_SmsPartition()
            {
                Number = Convert.ToString(nextNumber)
            };
            this.Action = ActionMode.Add;
            this.IsFocused_Number = true;
            // CurrentPartition is raised after Action changes so bindings switch from the list
            // item to the new ModifyPartition.
            this.RaisePropertyChanged(() => this.CurrentPartition);
        }

        /// <summary>
        /// Редактировать
        /// </summary>
        private void OnEdit()
        {
            if (CurrentPartition == null)
                return;

            // This edits an instance fetched again by id. If the service finds none, Action stays
            // unchanged and CurrentPartition still reads the list item.
            this.ModifyPartition = new SmsPartitionService().GetById(CurrentPartition.Id);
            if (this.ModifyPartition != null)
                this.Action = ActionMode.Edit;
            this.IsFocused_Number = true;
            this.RaisePropertyChanged(() => this.CurrentPartition);
        }

        /// <summary>
        /// Удалить
        /// </summary>
        private void OnDelete()
        {
            //есть ли документы в разделе
            bool? resAnyDocsInPartition = new SmsPartitionService().CheckAnyDocumentsInPartition(CurrentPartition);
            // A null result ends the delete with no prompt. True or false chooses between the two
            // confirmation texts, and answering No aborts.
            if (!resAnyDocsInPartition.HasValue)
                return;

            if (resAnyDocsInPartition.Value)
            {
                if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelPartitionWithDocs) == System.Windows.MessageBoxResult.No)
                    return;
            }
            else
            {
                if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelPartition) == System.Windows.MessageBoxResult.No)
                    return;
            }

            // The progress form stays open across the service delete and the list reload. The
            // reload has no partition to move to.
            ProgressForm pForm = new ProgressForm();
            pForm.Show();
            if (new SmsPartitionService().Delete(CurrentPartition))
                PartitionList_Initialize();
            pForm.Close();
        }

        /// <summary>
        /// Сохранить
        /// </summary>
        private void OnSave()
        {
            // Add mode inserts. Any other mode saves through Save().
            if (Action == ActionMode.Add)
                Add();
            else
                Save();
        }

        /// <summary>
        /// Сохранить добавленного и перейти к добавлению следующего на основе текущего
        /// </summary>
        private void OnAply()
        {
            // After a successful insert, this starts another add with the number one above the
            // saved one: saved 5 gives 6. A non-numeric number gives a blank one. Without
            // ModifyPartition, the next number is computed from the list instead.
            if (Add())
            {
                if (this.ModifyPartition != null)
                {
                    try
                    {
                        this.OnAddNew(Convert.ToInt32(this.ModifyPartition.Number) + 1);
                    }
                    catch
                    { this.OnAddNew(null); }
                }
                else this.OnAddNew();
            }
        }

        /// <summary>
        /// Отменить редактирование и выйти
        /// </summary>
        private void OnCancel()
        {
            // finishModify runs first, so CurrentPartition already reads the list item when
            // ModifyPartition is cleared.
            finishModify();
            this.ModifyPartition = null;
        }

        #endregion private
    }
}
