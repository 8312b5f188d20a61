/*
 * Drives the yearly inspection plan screen. InspectionPlanViewModel holds a year panel, the
 * inspection names offered for that year, and a grid with one PlanForShip row per ship. Each row
 * splits that ship's plans into twelve MonthPlan cells of Plan items, whose edit command calls
 * back into OnEdit. Add and edit open a ModifyInspectionPlanViewModel in an overlay, and
 * AfterModifyPlan serves as its after-save and delete callback: it reloads the grid and hides the
 * overlay. The modify view model limits the date picker to one year and validates PlanDate through
 * IDataErrorInfo.
 */
using DBServices.HSEQ;
using DBServices.UsualEntity;
using HSEQModule.Properties;
using HSEQModule.UI;
using HSEQModule.UI.Directories;
using HSEQModule.ViewModels.Services;
using MVVMHelper.Validators;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Resources.Validators;
using Shared;
using System.Collections.Generic;
using System.Linq;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewSolutions.Selection;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Controls;
using System;

namespace HSEQModule.ViewModels.Plan
{
    class InspectionPlanViewModel : NotificationObject
    {
        #region Свойства
        private System.Windows.Data.ListCollectionView _PlanList;
        /// <summary>
        /// Для грида.
        /// </summary>;
        public DelegateCommand ReportCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }
        public System.Windows.Data.ListCollectionView PlanList
        {
            get
            {
                return _PlanList;
            }
            private set
            {
                _PlanList = value;
                RaisePropertyChanged(() => PlanList);
            }
        }
        /// <summary>
        /// Selected grid row, or null when no grid is loaded or the current item is not a
        /// PlanForShip; OnAdd uses it to pick the ship.
        /// </summary>
        private PlanForShip CurrentPlanForShip
        {
            get
            {
                return PlanList == null ? null : PlanList.CurrentItem as PlanForShip;
            }
        }

        private System.Windows.Data.ListCollectionView _InspectionNameList;
        /// <summary>
        /// Для выпадающего в панели у шапки списка.
        /// </summary>
        public System.Windows.Data.ListCollectionView InspectionNameList
        {
            get
            {
                return _InspectionNameList;
            }
            private set
            {
                _InspectionNameList = value;
                RaisePropertyChanged(() => InspectionNameList);
            }
        }

        /// <summary>
        /// Selected entry of the header drop-down; LoadPlanList, GridTitle, OnAdd, OnEdit and
        /// OnReport all read it.
        /// </summary>
        private UI_InspectionName CurrentInspectionName
        {
            get
            {
                return InspectionNameList == null ? null : InspectionNameList.CurrentItem as UI_InspectionName;
            }
        }
        /// <summary>
        /// Computed from CurrentInspectionName, so the code raises GridTitle changes by hand
        /// wherever the name list or its current item changes.
        /// </summary>
        public string GridTitle
        {
            get
            {
                return CurrentInspectionName == null ? null : string.Format(Properties.Resources.txtPlanFor, CurrentInspectionName.Name);
            }
        }

        /// <summary>
        /// Shows the modify panel: OnAdd and OnEdit set it to true, while OnCancel and
        /// AfterModifyPlan set it to false.
        /// </summary>
        private bool _IsShowOverlayPanel;
        public bool IsShowOverlayPanel
        {
            get
            {
                return _IsShowOverlayPanel;
            }
            private set
            {
                _IsShowOverlayPanel = value;
                RaisePropertyChanged(() => IsShowOverlayPanel);
            }
        }

        private bool _IsInspectionNameListEmpty;
        public bool IsInspectionNameListEmpty
        {
            get
            {
                return _IsInspectionNameListEmpty;
            }
            private set
            {
                _IsInspectionNameListEmpty = value;
                RaisePropertyChanged(() => IsInspectionNameListEmpty);
            }
        }

        /// <summary>
        /// A new instance replaces this one for every add or edit.
        /// </summary>
        private ModifyInspectionPlanViewModel _ModifyInspectionPlanV;
        public ModifyInspectionPlanViewModel ModifyInspectionPlanVM
        {
            get
            {
                return _ModifyInspectionPlanV;
            }
            private set
            {
                _ModifyInspectionPlanV = value;
                RaisePropertyChanged(() => ModifyInspectionPlanVM);
            }
        }

        public YearPanelViewModel YearVM { get; private set; }
        #endregion

        #region Методы

        /// <summary>
        /// Задает начальные параметры свойствам.
        /// </summary>
        public InspectionPlanViewModel()
        {
            ReportCommand = new DelegateCommand(OnReport);
            AddCommand = new DelegateCommand(OnAdd);
            CancelCommand = new DelegateCommand(OnCancel);
            InitializeViewModel();
        }

        private void InitializeViewModel()
        {
            // The panel starts at the current year and receives ReloadInspectionNameList as its
            // callback.
            YearVM = new YearPanelViewModel(System.DateTime.Today.Year, ReloadInspectionNameList);
            // The name list must exist first, because LoadPlanList returns early without a current
            // inspection name.
            InitialazeInspectionNameList();
            LoadPlanList();
        }

        /// <summary>
        /// Задает начальные значения для <see cref="InspectionNameList"/>.
        /// </summary>
        private void InitialazeInspectionNameList()
        {
            // Kept before the list is rebuilt; re-selection is attempted below only if the new
            // list holds a name with the same Id.
            UI_InspectionName selectInspectionName = CurrentInspectionName;
            List<UI_InspectionName> forPlanList = new InspectionNameService().GetForPlan(YearVM.Year);
            // A null result leaves the previous list, grid and flags as they were.
            if (forPlanList == null)
                return;

            // With no names for the year, the drop-down and grid are cleared and the empty flag is
            // raised for the view.
            if (forPlanList.Count == 0)
            {
                IsInspectionNameListEmpty = true;
                InspectionNameList = null;
                PlanList = null;
                RaisePropertyChanged(() => GridTitle);
            }
            else
            {
                IsInspectionNameListEmpty = false;
                // A fresh view takes its first element as current unless it is moved below.
                InspectionNameList = new System.Windows.Data.ListCollectionView(forPlanList);

                if (selectInspectionName != null && forPlanList.Any(i => i.Id == selectInspectionName.Id))
                    InspectionNameList.MoveCurrentTo(selectInspectionName);

                // Subscribed after positioning, so the MoveCurrentTo above does not trigger an
                // extra LoadPlanList.
                InspectionNameList.CurrentChanged += InspectionNameList_CurrentChanged;
                RaisePropertyChanged(() => GridTitle);
            }
        }
        private void InspectionNameList_CurrentChanged(object sender, System.EventArgs e)
        {
            LoadPlanList();
            RaisePropertyChanged(() => GridTitle);
        }
        /// <summary>
        /// Обновляет список проверок.
        /// </summary>
        private void ReloadInspectionNameList()
        {
            // The new view raises no CurrentChanged of its own, so the grid is reloaded
            // explicitly.
            InitialazeInspectionNameList();
            LoadPlanList();
        }

        private void LoadPlanList()
        {
            // Without a selected name the grid is left as it is, which after an empty year is
            // null.
            if (CurrentInspectionName == null)
                return;

            // Every ship gets a row, even one without plans, and the service is queried once per
            // ship for the current name and year; for example, five ships make five service calls.
            List<Ship> shipList = ShipManager.GetShipList().ToList();
            List<PlanForShip> planList = new List<PlanForShip>();
            foreach (Ship ship in shipList)
            {
                List<UI_InspectionPlan> plan = new InspectionPlanService().GetAllForShip(CurrentInspectionName.Id, ship.Id, YearVM.Year);
                planList.Add(new PlanForShip(ship, plan, OnEdit));
            }
            PlanList = new System.Windows.Data.ListCollectionView(planList);
        }

        /// <summary>
        /// Both saving and deleting call this; the argument is ignored, and delete passes null.
        /// </summary>
        private void AfterModifyPlan(UI_InspectionPlan plan)
        {
            LoadPlanList();
            IsShowOverlayPanel = false;
        }
        #endregion

        #region Команды

        private void OnEdit(UI_InspectionPlan plan)
        {
            if (ModifyInspectionPlanVM != null) // Очищаем колекции предыдущего
                ModifyInspectionPlanVM.ClearPlanDate_BlackOutDates();

            // Edit mode: the plan object comes from the clicked grid cell, and AfterModifyPlan
            // serves as both callbacks.
            ModifyInspectionPlanVM = new ModifyInspectionPlanViewModel(AfterModifyPlan, AfterModifyPlan, CurrentInspectionName, plan);
            IsShowOverlayPanel = true;
        }

        private void OnAdd()
        {
            // Adding needs a selected ship row; otherwise the command does nothing.
            if (CurrentPlanForShip == null)
                return;

            if (ModifyInspectionPlanVM != null) // Очищаем колекции предыдущего
                ModifyInspectionPlanVM.ClearPlanDate_BlackOutDates();

            // Add mode: the new plan targets the selected row's ship in the year currently shown.
            ModifyInspectionPlanVM = new ModifyInspectionPlanViewModel(AfterModifyPlan, AfterModifyPlan, CurrentInspectionName, CurrentPlanForShip.Ship, YearVM.Year);
            IsShowOverlayPanel = true;
        }
        private void OnCancel()
        {
            IsShowOverlayPanel = false;
        }

        private void OnReport()
        {
            // The grid view is passed as is, so the report receives the rows already loaded for
            // the current name and year.
            ViewCreator.ReportInspectionPlanView_Show(YearVM.Year, CurrentInspectionName, PlanList);
        }
        #endregion
    }

    class PlanForShip : NotificationObject
    {
        public Ship Ship { get; private set; }
        public List<MonthPlan> MonthPlanList { get; private set; }

        /// <summary>
        /// Builds cells for months 1 through 12 and fills only the months that have plans; other
        /// cells keep a null PlanList.
        /// </summary>
        public PlanForShip(Ship ship, List<UI_InspectionPlan> plan, System.Action<UI_InspectionPlan> onEdit)
        {
            this.Ship = ship;
            this.MonthPlanList = new List<MonthPlan>();
            for (int i = 1; i <= 12; i++)
            {
                MonthPlanList.Add(new MonthPlan(i));
            }

            if (plan != null && plan.Count > 0)
            {
                // Month numbers 1–12 map to index Month−1; a plan dated in March has Month 3 and
                // goes to MonthPlanList[2].
                var plansGroupedByMonth = plan.GroupBy(i => i.PlanDate.Month);
                foreach (var monthPlan in plansGroupedByMonth)
                {
                    MonthPlanList[monthPlan.Key - 1].SetPlanList(monthPlan.ToList(), onEdit);
                }
            }
        }
    }

    class MonthPlan : NotificationObject
    {
        public int MonthNumber { get; private set; }
        public string MonthName
        {
            get
            {
                // Converts the month number with a value converter, passing null for target type,
                // parameter and culture.
                return new MonthNumberToMonthNominativeConverter().Convert(this.MonthNumber, null, null, null).ToString();
            }
        }
        /// <summary>
        /// Stays null until SetPlanList is called, which happens only for months that have plans.
        /// </summary>
        public List<Plan> PlanList { get; private set; }

        public MonthPlan(int monthNumber)
        {
            this.MonthNumber = monthNumber;
        }

        public void SetPlanList(List<UI_InspectionPlan> planList, System.Action<UI_InspectionPlan> onEdit)
        {
            this.PlanList = new List<Plan>();
            // Within a month, plans are listed in date order.
            foreach (UI_InspectionPlan plan in planList.OrderBy(i => i.PlanDate))
                this.PlanList.Add(new Plan(plan, onEdit));
        }
    }

    /// <summary>
    /// Модель представления для элемента списка HSEQModule/Resources/DataTemplates/HSEQ/Plan/List_Row.xaml
    /// </summary>
    class Plan : NotificationObject
    {
        public DelegateCommand EditPlanCommand { get; private set; }

        public UI_InspectionPlan InspectionPlan { get; private set; }
        private System.Action<UI_InspectionPlan> _OnEdit;

        /// <summary>
        /// Wraps one plan for a grid cell; EditPlanCommand forwards the plan to the onEdit
        /// callback.
        /// </summary>
        public Plan(UI_InspectionPlan plan, System.Action<UI_InspectionPlan> onEdit)
        {
            this.InspectionPlan = plan;
            this._OnEdit = onEdit;

            EditPlanCommand = new DelegateCommand(OnEdit);
        }

        private void OnEdit()
        {
            // With a null callback the command does nothing.
            if (this._OnEdit != null)
                _OnEdit(InspectionPlan);
        }
    }

    /// <summary>
    /// Form for adding or editing one plan; the constructor chosen sets the mode.
    /// </summary>
    class ModifyInspectionPlanViewModel : ModifyTViewModel<UI_InspectionPlan>, IDataErrorInfo
    {
        #region Свойства
        /// <summary>
        /// Lets PlanDate read as null after the user clears the picker, even though the model's
        /// PlanDate is a plain DateTime.
        /// </summary>
        private bool _IsPlanDateNull;
        public DelegateCommand DeleteCommand { get; private set; }
        /// <summary>
        /// Public field, invoked with null after a successful delete.
        /// </summary>
        public System.Action<UI_InspectionPlan> UpdatePlan;

        public System.DateTime? PlanDate
        {
            get
            {
                // Once cleared, this returns null, so the indexer's null check reports an error
                // even though the model still holds a date.
                return _IsPlanDateNull ? default(System.DateTime?) : ModifyTModel.PlanDate;
            }
            set
            {
                // A cleared value is not written, so the model keeps its last date.
                if (value != null)
                    ModifyTModel.PlanDate = (System.DateTime)value;

                _IsPlanDateNull = (value == null);
                RaisePropertyChanged(() => PlanDate);
            }
        }
        /// <summary>
        /// Ranges the calendar blocks: everything before and after the allowed year.
        /// </summary>
        public List<CalendarDateRange> PlanDate_BlackOutDates { get; private set; }
        #endregion

        #region Методы
        public ModifyInspectionPlanViewModel(AfterSavingChanges OnModifyCommandExecute, System.Action<UI_InspectionPlan> update, UI_InspectionName inspName, Ship ship, int year)
            : base(OnModifyCommandExecute)
        {
            this.UpdatePlan = update;
            DeleteCommand = new DelegateCommand(OnDelete);

            // Assigned before Initialize_ActionAdd, since GetTModelForAdding builds the new plan
            // from these fields.
            _inspName = inspName;
            _ship = ship;
            _year = year;
            Initialize_ActionAdd();
            SetPlanDate_BlackOutDates(year);
        }

        public ModifyInspectionPlanViewModel(AfterSavingChanges OnModifyCommandExecute, System.Action<UI_InspectionPlan> update, UI_InspectionName inspName, UI_InspectionPlan plan)
            : base(OnModifyCommandExecute)
        {
            this.UpdatePlan = update;
            DeleteCommand = new DelegateCommand(OnDelete);

            _planForEdit = plan;
            _inspName = inspName;
            Initialize_ActionEdit();
            // In edit mode _ship and _year stay unset, and the allowed year comes from the plan's
            // own date.
            SetPlanDate_BlackOutDates(plan.PlanDate.Year);
        }

        private void SetPlanDate_BlackOutDates(int year)
        {
            PlanDate_BlackOutDates = new List<CalendarDateRange>();
            // The parameterless CalendarDateRange spans DateTime.MinValue to MaxValue, so setting
            // only Start blocks from 1 January of year+1 onward.
            PlanDate_BlackOutDates.Add(new CalendarDateRange()
            {
                Start = new DateTime(year + 1, 1, 1)
            });
            // Setting only End blocks everything up to 31 December of year−1; together the two
            // ranges leave just the given year selectable.
            PlanDate_BlackOutDates.Add(new CalendarDateRange()
            {
                End = new DateTime(year - 1, 12, 31)
            });
            RaisePropertyChanged(() => this.PlanDate_BlackOutDates);
        }

        public void ClearPlanDate_BlackOutDates()
        {
            PlanDate_BlackOutDates = new List<CalendarDateRange>();
            RaisePropertyChanged(() => this.PlanDate_BlackOutDates);
        }

        #region chang
        private UI_InspectionPlan _planForEdit;
        private UI_InspectionName _inspName;
        private Ship _ship;
        private int _year;

        protected override UI_InspectionPlan GetTModelForAdding()
        {
            UI_InspectionPlan obj = new UI_InspectionPlan();
            // A new plan starts on 1 January of the target year, inside the allowed range.
            obj.PlanDate = new DateTime(_year, 1, 1);
            obj.Ship = _ship;
            obj.IdShip = _ship.Id;
            obj.InspectionName = _inspName;
            return obj;
        }

        protected override UI_InspectionPlan GetTModelForEditing()
        {
            // Edits a copy re-read from the service by Id, then attaches the inspection name from
            // the screen.
            UI_InspectionPlan obj = new InspectionPlanService().GetById(this._planForEdit.Id);
            obj.InspectionName = _inspName;
            return obj;
        }

        protected override bool Add(UI_InspectionPlan obj)
        {
            return new InspectionPlanService().Add(obj);
        }

        protected override bool Save(UI_InspectionPlan obj, out bool changesHaveBeenMade)
        {
            return new InspectionPlanService().Save(obj, out changesHaveBeenMade);
        }

        private void OnDelete()
        {
            // Answering No to the confirmation cancels the delete.
            if (UIMessager.Services.Message.MsgConfirm.Show(ResourcesMsg.mConfirmDelInspectionPlan) == System.Windows.MessageBoxResult.No)
                return;

            // Deletes the plan given to the edit constructor; UpdatePlan runs only when the
            // service reports success.
            if (new InspectionPlanService().Delete(_planForEdit))
                if (UpdatePlan != null)
                    UpdatePlan(null);
        }
        #endregion
        #endregion

        #region Реализация IDataErrorInfo.

        protected override bool IsValid(UI_InspectionPlan obj, out string errorMsg)
        {
            // Any IDataErrorInfo error first produces the generic incorrect-date message; base
            // validation runs only when none is found.
            if (!isValidThisProperties())
            {
                errorMsg = UIMessager.Properties.Resources.mErIncorrectInputDate;
                return false;
            }

            return base.IsValid(obj, out errorMsg);
        }

        public string this[string columnName]
        {
            get
            {
                // Only PlanDate is checked; every other name yields no error.
                switch (columnName)
                {
                    case "PlanDate":
                        return ValidatorVM.CheckOnNull(PlanDate);

                    default:
                        return null;
                }
            }
        }

        private bool isValidThisProperties()
        {
            // Asks the indexer about every public property by name; only PlanDate can return a
            // message, so in effect this checks PlanDate for null.
            PropertyInfo[] properties = this.GetType().GetProperties();
            // Проверяем, возвращает ли this IDataErrorInfo ошибки для всех полей.
            foreach (PropertyInfo p in properties)
            {
                if (this[p.Name] != null)
                {
                    return false;
                }
            }

            return true;
        }

        public string Error
        {
            // No object-level error is reported; errors come only per property through the
            // indexer.
            get { return null; }
        }
        #endregion
    }
}
