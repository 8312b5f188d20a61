/*
 * A view model for adding and editing SMS documents. The partition list is loaded from
 * SmsPartitionService for each add or edit session. A new document takes its partition id from
 * _currentPartition and its number from one above _number. Editing reloads the document by id.
 * Validation adds a check that the document number is unique. Add and Save pass the work to
 * SmsDocumentService. Add records the chosen partition and the entered number, so the next new
 * document in the same session defaults to that partition and the following number.
 */
using DMSModule.Properties;
using DMSModule.UI.SMS;
using DMSModule.ViewModels.Services.SMS;
using Microsoft.Practices.Prism;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Data;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.UIEntityHelper;

namespace DMSModule.ViewModels.SMS.SmsDocument
{
    class ModifySmsDocumentViewModel : ModifyTViewModel<UI_SmsDocument>
    {
        /// <summary>
        /// Список разделов
        /// </summary>
        private ICollectionView _SmsPartitionList;
        public ICollectionView SmsPartitionList
        {
            get
            {
                return _SmsPartitionList;
            }
            private set
            {
                _SmsPartitionList = value;
                // The setter raises a notification each time, so bindings follow every rebuilt
                // list, which is replaced on each initialisation.
                this.RaisePropertyChanged(() => this.SmsPartitionList);
            }
        }

        /// <summary>
        /// выбранный раздел из списка, при создании документа-по умолчанию используется он
        /// </summary>
        private UI_SmsPartition _selectPartition
        {
            get
            {
                // This is null when the list is not built yet or its current item is not a
                // UI_SmsPartition.
                return SmsPartitionList != null ? SmsPartitionList.CurrentItem as UI_SmsPartition : null;
            }
        }

        /// <summary>
        /// раздел по ктору добавляется доукумент
        /// </summary>
        private UI_SmsPartition _currentPartition { get; set; }

        /// <summary>
        /// поле ввода номера для запоминания
        /// </summary>
        private string _number { get; set; }

        /// <summary>
        /// документ для красивого перелистывания на предыдущую вью модель
        /// </summary>
        private UI_SmsDocument _docForEdit;

        /// <summary>
        /// Признак, что необходимо установить фокус на номер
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

        public ModifySmsDocumentViewModel(AfterSavingChanges OnModifyCommandExecute) : base(OnModifyCommandExecute)
        {
        }

        private void PartitionList_Initialize()
        {
            // The list is rebuilt from the service for each add or edit initialisation, so it
            // shows the partitions as they are at that moment.
            this.SmsPartitionList = new System.Windows.Data.ListCollectionView(new SmsPartitionService().GetAll());
        }

        /// <summary>
        /// установить раздел дефолтный и старый
        /// </summary>
        /// <param name="partition"></param>
        public void SetDefaultPartition(UI_SmsPartition partition)
        {
            this._currentPartition = partition;
        }

        /// <summary>
        /// ининциализировать событие добавленя
        /// </summary>
        /// <param name="partition"></param>
        public void Initialize_ActionAdd(UI_SmsPartition partition)
        {
            // _currentPartition and _number, which GetTModelForAdding reads, are set here before
            // the base initialisation runs. Clearing _number means the first document of a new add
            // session gets no preset number.
            this.PartitionList_Initialize();
            this.SetDefaultPartition(partition);
            this._number = null;
            base.Initialize_ActionAdd();
        }

        /// <summary>
        /// иницилизация события редактирования
        /// </summary>
        /// <param name="doc"></param>
        public void Initialize_ActionEdit(UI_SmsDocument doc)
        {
            PartitionList_Initialize();
            this._docForEdit = doc;
            // _docForEdit is stored before the base initialisation, because GetTModelForEditing
            // reads its Id.
            base.Initialize_ActionEdit();
        }

        /// <summary>
        /// проверка валидности и уникальности, сообщение об неуникальности
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        protected override bool IsValid(UI_SmsDocument obj, out string errorMsg)
        {
            bool objValid = base.IsValid(obj, out errorMsg);

            // Uniqueness is checked only when base validation passed. Otherwise the base result
            // and its errorMsg are returned unchanged.
            if (objValid )
                if (new SmsDocumentService().IsExistDocWithSameNumber(this.ModifyTModel))
                {
                    // The message joins the selected partition number and the document number with
                    // a dot: partition 3 and document 12 give 3.12. The flag asks the view to
                    // focus the number field.
                    errorMsg = string.Format(ResourcesMsg.mErNotUniqueDocNum, this._selectPartition.Number + "." + this.ModifyTModel.Number);
                    this.IsFocused_Number = true;
                    return false;
                }
            return objValid;
        }

        protected override UI_SmsDocument GetTModelForAdding()
        {
            var doc = new UI_SmsDocument();
            // With no default partition, IdSmsPartition is left at the value the new
            // UI_SmsDocument gives it.
            if (_currentPartition != null)
                doc.IdSmsPartition = _currentPartition.Id;

            if (!string.IsNullOrWhiteSpace(_number))
            {
                int tmp;
                // A numeric remembered number is incremented: after adding number 7, the next new
                // document starts at 8. A non-numeric or blank value leaves Number unset.
                if (int.TryParse(_number, out tmp))
                    doc.Number = (++tmp).ToString();
            }
            return doc;
        }

        protected override UI_SmsDocument GetTModelForEditing()
        {
            // The model for editing is fetched again from the service by the id of the document
            // passed to Initialize_ActionEdit.
            return new SmsDocumentService().GetById(this._docForEdit.Id);
        }

        protected override bool Add(UI_SmsDocument obj)
        {
            // The list's current partition and the entered number are remembered before inserting,
            // so the next GetTModelForAdding defaults to the same partition and the following
            // number.
            this._currentPartition = SmsPartitionList.CurrentItem as UI_SmsPartition;
            this._number = this.ModifyTModel.Number;

            return new SmsDocumentService().Add(obj);
        }

        protected override bool Save(UI_SmsDocument obj, out bool changesHaveBeenMade)
        {
            return new SmsDocumentService().Save(obj, out changesHaveBeenMade);
        }
    }
}
