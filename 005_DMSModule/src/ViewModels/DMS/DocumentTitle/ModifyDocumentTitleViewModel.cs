/*
 * Edit form for document headings on top of ModifyTViewModel, whose hooks supply the model for
 * adding or editing, validate it and write it through DocumentTitleService. The section list is
 * rebuilt on each add or edit initialisation. Add remembers the section chosen and the number
 * typed, so a later model for adding can default to that section and the next number. Validation
 * also rejects a number already used by another heading, reported as section number and heading
 * number.
 */
using BaseLib;
using DMSModule.UI.DMS;
using DMSModule.ViewModels.DMS.DocumentManagement;
using DMSModule.ViewModels.Services.DMS;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.ComponentModel;
using System.Windows.Data;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.UIEntityHelper;

namespace DMSModule.ViewModels.DMS.DocumentTitle
{
    internal class ModifyDocumentTitleViewModel : ModifyTViewModel<UI_DocumentTitle>
    {
        private TypeDocumentation _docType { get; set; }
        private ICollectionView _PartitionList;
        public ICollectionView PartitionList
        {
            get { return _PartitionList; }
            private set
            {
                _PartitionList = value;
                RaisePropertyChanged(() => PartitionList);
            }
        }
        /// <summary>
        /// Section currently chosen in the form's list; null when there is no list or no current
        /// item.
        /// </summary>
        private UI_Partition _selectPartition { get { return PartitionList != null ? PartitionList.CurrentItem as UI_Partition : null; } }
        /// <summary>
        /// Default section for new headings, set by the heading list through SetDefaultPartition
        /// and overwritten by Add with the section just used.
        /// </summary>
        private UI_Partition _currentPartition { get; set; }

        /// <summary>
        /// Number of the last added heading, used to propose the next one.
        /// </summary>
        private string _number { get; set; }
        private UI_DocumentTitle _titleForEdit;

        private bool _IsFocused_Number;
        public bool IsFocused_Number
        {
            get { return _IsFocused_Number; }
            set
            {
                _IsFocused_Number = value;
                RaisePropertyChanged(() => IsFocused_Number);
            }
        }



        // Constructor.
        public ModifyDocumentTitleViewModel(TypeDocumentation docType, AfterSavingChanges OnModifyCommandExecute)
            : base(OnModifyCommandExecute, null)
        {
            _docType = docType;
        }


        /// <summary>
        /// Инициализация списка разделов с признаком "Для подшивки в документацию".
        /// </summary>
        private void PartitionList_Initialize()
        {
            // Rebuilt on each initialisation, so the form offers the sections as they stand now.
            PartitionList = new ListCollectionView(new PartitionService().GetByDocumentType(_docType));
        }


        /// <summary>
        /// The heading list calls this with null after it moves the panel to All, so later new
        /// headings get no default section.
        /// </summary>
        public void SetDefaultPartition(UI_Partition partition)
        {
            _currentPartition = partition;
        }


        /// <summary>
        /// Инициализация модели для "Добавления"
        /// </summary>
        /// <param name="partition">Раздел. По умолчанию - null</param>
        public void Initialize_ActionAdd(UI_Partition partition)
        {
            PartitionList_Initialize();

            // Clearing _number means an add started here proposes no number; only a later
            // GetTModelForAdding that does not pass through this method uses the number that Add
            // kept.
            SetDefaultPartition(partition);
            _number = null;

            base.Initialize_ActionAdd();
        }

        /// <summary>
        /// Инициализация модели для "Редактирования"
        /// </summary>
        /// <param name="title">Документ с признаком "Заголовок".</param>
        public void Initialize_ActionEdit(UI_DocumentTitle title)
        {
            PartitionList_Initialize();
            // Only the id of this item is used later, to fetch the heading for editing.
            _titleForEdit = title;
            base.Initialize_ActionEdit();
        }


        /// <summary>
        /// Проверка корректности данных
        /// </summary>
        /// <param name="docTitle">Провеояемый объект модели</param>
        /// <param name="errorMsg">Текст сообщения с ошибкой</param>
        /// <returns>BOOL</returns>
        protected override bool IsValid(UI_DocumentTitle docTitle, out string errorMsg)
        {
            bool res = base.IsValid(docTitle, out errorMsg);

            // The uniqueness lookup runs only when the base validation passed; a duplicate sets
            // the message and moves focus to the number field.
            if (res)
                if (new DocumentTitleService().IsExistDocTitleWithSameNumber(ModifyTModel))
                {
                    // The message shows the number as section and heading joined by a dot; for
                    // example, section 3 and heading 7 give 3.7.
                    errorMsg = String.Format(Properties.ResourcesMsg.mErNotUniqueDocNum, String.Format("{0}.{1}", _selectPartition.Number, ModifyTModel.Number));
                    IsFocused_Number = true;
                    return false;
                }

            return res;
        }

        /// <summary>
        /// Подготовка модели для заполнения данных
        /// </summary>
        /// <returns>MODEL</returns>
        protected override UI_DocumentTitle GetTModelForAdding()
        {
            var model = new UI_DocumentTitle();
            // The default section is applied to the new model, so the form opens with it chosen.
            if (_currentPartition != null) model.IdPartition = _currentPartition.Id;

            if (!String.IsNullOrWhiteSpace(_number))
            {
                int num;
                // For example, a last number of 7 proposes 8; a number that does not parse as an
                // integer leaves Number unset.
                if (int.TryParse(_number, out num)) model.Number = (num + 1).ToString();
            }

            return model;
        }

        /// <summary>
        /// Подготовка модели для редактирования данных
        /// </summary>
        /// <returns>MODEL</returns>
        protected override UI_DocumentTitle GetTModelForEditing()
        {
            // Editing works on a copy fetched by id rather than on the list item.
            return new DocumentTitleService().GetById(_titleForEdit.Id);
        }


        /// <summary>
        /// Добавление объекта в БД
        /// </summary>
        /// <param name="obj">Добавляемый объект модели</param>
        /// <returns>BOOL</returns>
        protected override bool Add(UI_DocumentTitle obj)
        {
            // Section and number are kept before the service call, so they are remembered even
            // when the add fails.
            _currentPartition = PartitionList.CurrentItem as UI_Partition;
            _number = ModifyTModel.Number;
            return new DocumentTitleService().Add(obj);
        }

        /// <summary>
        /// Сохранение объекта в БД
        /// </summary>
        /// <param name="obj">Сохраняемый объект модели</param>
        /// <param name="changesHaveBeenMade">Были ли внесены изменения в запись при сохранении</param>
        /// <returns>BOOL</returns>
        protected override bool Save(UI_DocumentTitle obj, out bool changesHaveBeenMade)
        {
            return new DocumentTitleService().Save(obj, out changesHaveBeenMade);
        }
    }
}
