/*
 * Runs an inline editor for a ship's emission sources, loaded through ReportService for the ship
 * stored at construction. An ActionMode switches the screen between viewing the list's current
 * item and editing a separate working object. CurrentEmissionSource returns whichever one the mode
 * selects, so the commands and the save paths act on it. Add and edit fill ModifyEmissionSource,
 * and save validates and stores it, reloading the list onto it when something changed. A change of
 * the list's current item ends modification and returns to view mode.
 */
using System;
using System.Windows;
using System.Windows.Data;

using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;

using DBServices.MRV;
using MRVModule.UI.Directories;
using MRVModule.ViewModels.Services;


using BaseLib;
using BaseLib.Services;

using System.Xml.Serialization;
using Shared;
using UIMessager.Services.Message;
using UIMessager.Properties;
using MRVModule.Properties;


namespace MRVModule.ViewModels.Directories
{
    /// <summary>
    /// Модель представления Справочника DirectoryEU - Источники выбросов
    /// </summary>
    class Report_EmissionSourceViewModel: NotificationObject
    {
        #region public members

        public DelegateCommand AddNewCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand AplyCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }


        /// <summary>
        /// Текущий действие с данным видом топлива
        /// </summary>
        public ActionMode Action
        {
            get { return _Action; }
            private set { _Action = value; RaisePropertyChanged(() => Action); }
        }

        /// <summary>
        /// Список видов топлив
        /// </summary>
        public ListCollectionView Report_EmissionSourceList
        {
            get { return _Report_EmissionSourceList; }
            private set { _Report_EmissionSourceList = value; RaisePropertyChanged(() => Report_EmissionSourceList); }
        }


        /// <summary>
        /// Возвращает истоник выбросов, на котором сфокусированы инструменты для работоы с ним
        /// </summary>
        public UI_Report_EmissionSource CurrentEmissionSource
        {
            // Example: after a successful OnEdit, Action is Edit, so this returns the reloaded
            // record rather than the list row; after OnCancel it returns the list row again.
            get { return Action == ActionMode.View ? Report_EmissionSourceList.CurrentItem as UI_Report_EmissionSource : ModifyEmissionSource; }
        }
        public bool IsFocused_EmissionSource
        {
            get { return _IsFocused_EmissionSource; }
            set { _IsFocused_EmissionSource = value; RaisePropertyChanged(() => IsFocused_EmissionSource); }
        }
        #endregion

        #region private members



        ActionMode _Action;                             //текущее действие
        ListCollectionView _Report_EmissionSourceList;  //список источников выбросов
        /// <summary>
        /// Working object for Add and Edit; ignored in View mode and cleared by OnCancel.
        /// </summary>
        UI_Report_EmissionSource ModifyEmissionSource;  //модифицируемый
        bool _IsFocused_EmissionSource;                 //применять фокус на грид имени источников событий для выбора числа рабочих дней

        int? IdSelectShip;                              //сохраняем, что бы в случае переключения в журнале на другой аналогичный корабль, не пересчитывать каждый раз список видов топлив

        #endregion



        #region public mebers

        public Report_EmissionSourceViewModel()
        {
            #region Initialization
            // A ship Id of 0 is stored as null. Later reloads use this stored value, not the ship
            // that is current at that time.
            IdSelectShip = CurrentShipManager.CurrentShip.Id == 0 ? new Nullable<int>() : CurrentShipManager.CurrentShip.Id;

            AddNewCommand = new DelegateCommand(OnAddNew);
            // CanExecute reads CurrentEmissionSource, so in Add or Edit mode these follow the
            // working object, not the list row.
            EditCommand = new DelegateCommand(OnEdit, () => { return CurrentEmissionSource != null; });
            DeleteCommand = new DelegateCommand(OnDelete, () => { return CurrentEmissionSource != null; });
            SaveCommand = new DelegateCommand(OnSave);
            AplyCommand = new DelegateCommand(OnAply);
            CancelCommand = new DelegateCommand(OnCancel);

            // Set before the first load so that CurrentEmissionSource reads from the list.
            Action = ActionMode.View;

            Report_EmissionSourceList_Initialize();
            #endregion
        }
        void Report_EmissionSourceList_Initialize(UI_Report_EmissionSource em = null)
        {
            var selectShip = CurrentShipManager.CurrentShip;
            Report_EmissionSourceList = new ListCollectionView(new MRVModule.ViewModels.Services.ReportService().GetForShip(IdSelectShip, false));
            // Subscribing before Refresh and MoveCurrentTo lets any current-item change they cause
            // reach the handler, which returns the screen to View mode.
            Report_EmissionSourceList.CurrentChanged += new EventHandler(Report_EmissionSourceList_CurrentChanged);
            Report_EmissionSourceList.Refresh();
            // Positions on the given source; the reload after a delete passes null.
            Report_EmissionSourceList.MoveCurrentTo(em);
        }

        #endregion

        #region private methods

        #region Реализация модели Report_EmissionSourceList (обработка события смены выбранного вида топлива)
        /// <summary>
        /// Вызывается, когда из списка выбрали другой вид топлива
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Report_EmissionSourceList_CurrentChanged(object sender, EventArgs e)
        {
            //заствляет/запрещает доступ к команде Edit и Delete
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            // Any selection change, including one caused by a reload, leaves Add or Edit mode;
            // ModifyEmissionSource keeps the working object.
            finishModify();
        }

        #endregion
        #region Внутренняя реализация команд модели
        /// <summary>
        /// Добавление нового вида питоплива
        /// </summary>
        bool Add()
        {
            // A validation failure leaves the screen in Add mode with the entered values.
            if (!IsValid())
                return false;

            //если добавлен успешно, то заново перечитаем и переходим на добавленный
            if (new MRVModule.ViewModels.Services.ReportService().Add(CurrentEmissionSource))
            {
                // The argument is evaluated while Action is still Add, so the reloaded list tries
                // to select the working object.
                Report_EmissionSourceList_Initialize(CurrentEmissionSource);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Сохранения редактированного вида топлива
        /// </summary>
        bool Save()
        {
            bool changesHaveBeenMade;
            if (!IsValid())
                return false;

            if (new MRVModule.ViewModels.Services.ReportService().Save(CurrentEmissionSource, out changesHaveBeenMade))
            {
                // With no changes there is no reload to fire the handler, so View mode is restored
                // here directly.
                if (changesHaveBeenMade)
                    Report_EmissionSourceList_Initialize(CurrentEmissionSource);
                else
                {
                    Action = ActionMode.View;
                    RaisePropertyChanged(() => CurrentEmissionSource);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Проверка на Valid 
        /// </summary>
        /// <returns></returns>
        bool IsValid()
        {
            // On failure an error message is shown and the focus flag is raised; the caller's mode
            // is left as it was.
            if (!CurrentEmissionSource.IsValid())
            {
                MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                IsFocused_EmissionSource = true;
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// Завершение модификации
        /// </summary>
        void finishModify()
        {
            // Setting Action changes what CurrentEmissionSource returns, so its change
            // notification is raised explicitly.
            Action = ActionMode.View;
            RaisePropertyChanged(() => CurrentEmissionSource);
        }
        #endregion
        #region Реализация команд

        /// <summary>
        /// Добавление новой записи
        /// </summary>
        void OnAddNew()
        {
            //что бы не было ошибки подтверждения выбора топлива
            ModifyEmissionSource = new UI_Report_EmissionSource() { IdShip = IdSelectShip };

            // The working object carries the stored ship Id, and switching to Add makes
            // CurrentEmissionSource return it.
            Action = ActionMode.Add;
            RaisePropertyChanged(() => CurrentEmissionSource);
        }



        /// <summary>
        /// Редактирование
        /// </summary>
        void OnEdit()
        {
            if (CurrentEmissionSource == null) return;

            // Edits a record reloaded by Id; if none is found the mode stays View, and the
            // notification is raised either way.
            ModifyEmissionSource = new MRVModule.ViewModels.Services.ReportService().GetById(CurrentEmissionSource.Id);
            if (ModifyEmissionSource != null)
                Action = ActionMode.Edit;

            RaisePropertyChanged(() => CurrentEmissionSource);
        }
        void OnDelete()
        {
            // Acts on CurrentEmissionSource, which in View mode is the list's current item; a
            // successful delete reloads the list with nothing to select.
            if (MsgConfirm.Show(ResourcesMsg.mConfirmDelEmissionSource) == MessageBoxResult.No)
                return;
            if (new MRVModule.ViewModels.Services.ReportService().Delete(CurrentEmissionSource))
            {
                Report_EmissionSourceList_Initialize();
            }
        }

        void OnSave()
        {
            // Any mode other than Add, View included, goes through Save.
            if (Action == ActionMode.Add)
                Add();
            else
                Save();
        }
        void OnAply()
        {
            // Stores the new source and, only on success, starts another Add with a blank working
            // object, so several sources can be entered in a row.
            if (Add())
                OnAddNew();
        }
        void OnCancel()
        {
            // View mode is set before the working object is cleared, so CurrentEmissionSource
            // already points back to the list row when the notification goes out.
            finishModify();
            ModifyEmissionSource = null;
        }
        #endregion
        #endregion
    }
}
