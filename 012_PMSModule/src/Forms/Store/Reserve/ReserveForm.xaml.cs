/*
 * A dialog that creates a reserve of a store item for a ship or for a job plan, or increases or
 * decreases an existing reserve. The constructors pick the mode. The creating paths ask
 * StoreManager for a new reserve and force increment mode. The edit path reloads the reserve and
 * works out which directions are allowed. Increment and decrement amounts live in two nullable
 * properties, and switching IsIncrementReserve nulls one and zeroes the other. Saving validates
 * the active amount against free stock or the reserved number, passes a signed amount to
 * StoreManager.DoReserve, and sets WasChanged and IsReserveInfoBecomeNotActual for the caller to
 * read after ShowDialog. Closing with a pending amount goes through FormActionsCompletion.
 */
namespace PMSModule.Forms.Store.Reserve
{
    using BaseLib;
    using BaseLib.Services;
    using DBServices.PMS;
    using DBServices.UsualEntity;
    using Resources.Validators;
    using Shared.Services;
    using System.ComponentModel;
    using System.Windows;
    using UIMessager.Services.Message;
    using PmsResources = global::PMSModule.Properties.ResourcesMsg;

    /// <summary>
    /// Логика взаимодействия для ReserveForm.xaml
    /// </summary>
    public partial class ReserveForm : Window
    {
        #region ---------------------------------------------------- DEPENDENCY & DATA PROPERTIES ------------------------------------------------

        #region --------------------------------------------------------- [CurrentReserve] --------------------------------------------------------

        /// <summary>
        /// The reserve being created or edited. Validation reads its StoreItem.FreeReserveCount,
        /// Number and unit, so it must be set before saving.
        /// </summary>
        public static DependencyProperty CurrentReserveProperty;
        /// <summary>
        /// [CurrentReserve]
        /// </summary>
        public IStoreReserve CurrentReserve
        {
            get
            {
                return (IStoreReserve)GetValue(CurrentReserveProperty);
            }
            set
            {
                SetValue(CurrentReserveProperty, value);
            }
        }

        #endregion
        #region ----------------------------------------------------- [IncrementReserveNumber] ----------------------------------------------------

        /// <summary>
        /// The amount to add in increment mode. It is null while decrement mode is active and 0
        /// right after switching to increment.
        /// </summary>
        public static DependencyProperty IncrementReserveNumberProperty;
        /// <summary>
        /// [IncrementReserveNumber]
        /// </summary>
        public decimal? IncrementReserveNumber
        {
            get { return (decimal?)GetValue(IncrementReserveNumberProperty); }
            set { SetValue(IncrementReserveNumberProperty, value); }
        }

        #endregion
        #region ----------------------------------------------------- [DecrementReserveNumber] ----------------------------------------------------

        /// <summary>
        /// The amount to remove in decrement mode, null in increment mode. It is entered as a
        /// positive number and DoReserve negates it.
        /// </summary>
        public static DependencyProperty DecrementReserveNumberProperty;
        /// <summary>
        /// [DecrementReserveNumber]
        /// </summary>
        public decimal? DecrementReserveNumber
        {
            get { return (decimal?)GetValue(DecrementReserveNumberProperty); }
            set { SetValue(DecrementReserveNumberProperty, value); }
        }

        #endregion
        #region ------------------------------------------------------------ [Action] -------------------------------------------------------------

        /// <summary>
        /// Set once by the private constructor: Add for both creating constructors, Edit for the
        /// reserve constructor. CheckFinishUserWork uses it to decide whether unsaved input exists.
        /// </summary>
        public static DependencyProperty ActionProperty;
        /// <summary>
        /// [Action]
        /// </summary>
        public ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }

        #endregion
        #region ---------------------------------------------------- [IsIncrementReserve] -------------------------------------------------------

        /// <summary>
        /// Selects the direction of the change. Its callback, OnTypeReserveChanged, resets both
        /// amounts and moves focus, but only when the value actually flips.
        /// </summary>
        public static DependencyProperty IsIncrementReserveProperty;
        /// <summary>
        /// [IsIncrementReserve]
        /// </summary>
        public bool IsIncrementReserve
        {
            get { return (bool)GetValue(IsIncrementReserveProperty); }
            set { SetValue(IsIncrementReserveProperty, value); }
        }

        #endregion
        #region -------------------------------------------------- [IsAvailableIncrementReserve] ------------------------------------------------

        /// <summary>
        /// Set from the item's free stock in AnalizTypeReserveAvailability. On the creating paths
        /// it keeps its default of true unless a failed save recomputes it.
        /// </summary>
        public static DependencyProperty IsAvailableIncrementReserveProperty;
        /// <summary>
        /// [IsAvailableIncrementReserve]
        /// </summary>
        public bool IsAvailableIncrementReserve
        {
            get { return (bool)GetValue(IsAvailableIncrementReserveProperty); }
            set { SetValue(IsAvailableIncrementReserveProperty, value); }
        }

        #endregion
        #region --------------------------------------------------- [IsAvailableDecrementReserve] -----------------------------------------------

        /// <summary>
        /// True when the reserve already holds a positive number. On the creating paths it keeps
        /// its default of true until a failed save runs AnalizTypeReserveAvailability.
        /// </summary>
        public static DependencyProperty IsAvailableDecrementReserveProperty;
        /// <summary>
        /// [IsAvailableDecrementReserve]
        /// </summary>
        public bool IsAvailableDecrementReserve
        {
            get { return (bool)GetValue(IsAvailableDecrementReserveProperty); }
            set { SetValue(IsAvailableDecrementReserveProperty, value); }
        }
        
        #endregion

        #endregion

        #region ------------------------------------------------------------- PUBLIC METHODS ------------------------------------------------------

        /// <summary>
        /// Always returns true, so the creating constructors always report a successful load.
        /// </summary>
        public bool GetReadyToCreateReserveForShip(Ship ship, PMS_StoreItem storeItem)
        {
            CurrentReserve = StoreManager.CreateNewReserve(storeItem, ship);
            readyForCreating();
            return true;
        }

        public bool GetReadyToCreateReserveForJobPlan(Ship ship, PMS_StoreItem storeItem, PMS_JobPlan plan)
        {
            CurrentReserve = StoreManager.CreateNewReserveForJobPlan(storeItem, ship, plan);
            readyForCreating();
            return true;
        }

        /// <summary>
        /// Sets IncrementReserveNumber to 0 directly because IsIncrementReserve already defaults to
        /// true, so assigning true raises no change callback to do it. A job-plan reserve gets
        /// focus on the amount field; other reserves get it on the reason field.
        /// </summary>
        private void readyForCreating()
        {
            IsIncrementReserve = true;
            IncrementReserveNumber = 0;
            if(CurrentReserve.IsReserveForJobPlan)
                txtNumberIncrement.Focus();
            else
                txtReason.Focus();
        }

        /// <summary>
        /// Returns false when the reload gives null, which lets the panel skip ShowDialog.
        /// OnTypeReserveChanged is called explicitly because AnalizTypeReserveAvailability may
        /// leave IsIncrementReserve unchanged. In that case the callback never runs and both
        /// amounts would stay null.
        /// </summary>
        public bool GetReadyToEditReserve(IStoreReserve reserve)
        {
            CurrentReserve = StoreManager.ReloadReserve(reserve, true);
            if (CurrentReserve == null)
                return false;
            AnalizTypeReserveAvailability();
            OnTypeReserveChanged();
            return true;
        }

        /// <summary>
        /// Increment mode is chosen unless only a decrease is possible. For example, free stock 0
        /// and reserved 5 makes increment unavailable and decrement available, so decrement mode is
        /// chosen. Free 0 and reserved 0 makes both unavailable and falls back to increment mode.
        /// </summary>
        private void AnalizTypeReserveAvailability()
        {
            IsAvailableIncrementReserve = CurrentReserve.StoreItem.FreeReserveCount > 0;
            IsAvailableDecrementReserve = CurrentReserve.Number > 0;
            IsIncrementReserve = IsAvailableIncrementReserve || !IsAvailableDecrementReserve;
        }

        /// <summary>
        /// Keeps exactly one amount non-null. The inactive amount is nulled so validation and
        /// CheckFinishUserWork ignore it, and the active amount starts at 0.
        /// </summary>
        private void OnTypeReserveChanged()
        {
            if (IsIncrementReserve)
            {
                DecrementReserveNumber = null;
                IncrementReserveNumber = 0;
                txtNumberIncrement.Focus();
            }
            else
            {
                IncrementReserveNumber = null;
                DecrementReserveNumber = 0;
                txtNumberDecrement.Focus();
            }
        }

        #endregion

        #region ----------------------------------------------------------- INTERFACE ASSEMBLY -----------------------------------------------------

        /// <summary>
        /// Assigned from the constructor argument, which may be null, and raised only from
        /// DoReserve after a failed reserve call.
        /// </summary>
        private event ReserveInfoBeNotActual OnReserveInfoBeNotActual;
        public delegate void ReserveInfoBeNotActual();
        
        /// <summary>
        /// Action is set before the public constructors load data. ControlVisability hides the
        /// vessel row outside the company module.
        /// </summary>
        private ReserveForm(ActionMode action)
        {
            InitializeComponent();
            Action = action;
            ControlVisability();
        }
        
        /// <summary>
        /// Creates a ship reserve in Add mode; IsLoadedSuccessful is always true on this path.
        /// </summary>
        public ReserveForm(PMS_StoreItem storeItem, Ship ship, ReserveInfoBeNotActual onReserveInfoBeNotActual) : this(ActionMode.Add)
        {
            IsLoadedSuccessful = GetReadyToCreateReserveForShip(ship, storeItem);
            OnReserveInfoBeNotActual = onReserveInfoBeNotActual;
        }

        /// <summary>
        /// Creates a reserve tied to the given job plan, so readyForCreating puts focus on the
        /// amount field.
        /// </summary>
        public ReserveForm(PMS_StoreItem storeItem, PMS_JobPlan jobPlan, Ship ship, ReserveInfoBeNotActual onReserveInfoBeNotActual = null) : this(ActionMode.Add)
        {
            IsLoadedSuccessful = GetReadyToCreateReserveForJobPlan(ship, storeItem, jobPlan);
            OnReserveInfoBeNotActual = onReserveInfoBeNotActual;
        }
        
        /// <summary>
        /// Edits an existing reserve. The passed reference goes into sourceStoreReserve, while
        /// CurrentReserve holds the object returned by StoreManager.ReloadReserve.
        /// </summary>
        public ReserveForm(IStoreReserve reserve, ReserveInfoBeNotActual onReserveInfoBeNotActual = null) : this(ActionMode.Edit)
        {
            sourceStoreReserve = reserve;
            IsLoadedSuccessful = GetReadyToEditReserve(reserve);
            OnReserveInfoBeNotActual = onReserveInfoBeNotActual;
        }

        /// <summary>
        /// Registers the properties. IsIncrementReserve defaults to true with OnTypeReserveChanged
        /// as its callback. Both availability flags default to true until
        /// AnalizTypeReserveAvailability runs.
        /// </summary>
        static ReserveForm()
        {
            FrameworkPropertyMetadata actionPropertyMetadata =
                new FrameworkPropertyMetadata(ActionMode.None);
            ActionProperty = DependencyProperty.Register(
                "Action", typeof(ActionMode), typeof(ReserveForm), actionPropertyMetadata);

            FrameworkPropertyMetadata currentReservePropertyMetadata =
                new FrameworkPropertyMetadata(null);

            CurrentReserveProperty = DependencyProperty.Register(
                "CurrentReserve", typeof(IStoreReserve), typeof(ReserveForm), currentReservePropertyMetadata);


            FrameworkPropertyMetadata isIncrementReserveProperty =
                new FrameworkPropertyMetadata(true, IsIncrementReserveProperty_OnChanged);

            IsIncrementReserveProperty = DependencyProperty.Register(
                "IsIncrementReserve", typeof(bool), typeof(ReserveForm), isIncrementReserveProperty);

            FrameworkPropertyMetadata isAvailableIncrementReserveProperty =
                new FrameworkPropertyMetadata(true);

            IsAvailableIncrementReserveProperty = DependencyProperty.Register(
                "IsAvailableIncrementReserve", typeof(bool), typeof(ReserveForm), isAvailableIncrementReserveProperty);

            FrameworkPropertyMetadata isAvailableDecrementReserveProperty =
                new FrameworkPropertyMetadata(true);

            IsAvailableDecrementReserveProperty = DependencyProperty.Register(
                "IsAvailableDecrementReserve", typeof(bool), typeof(ReserveForm), isAvailableDecrementReserveProperty);

            FrameworkPropertyMetadata incrementReserveNumberPropertyMetadata =
                new FrameworkPropertyMetadata(null);

            IncrementReserveNumberProperty = DependencyProperty.Register(
                "IncrementReserveNumber", typeof(decimal?), typeof(ReserveForm), incrementReserveNumberPropertyMetadata);

            FrameworkPropertyMetadata decrementReserveNumberPropertyMetadata =
                new FrameworkPropertyMetadata(null);

            DecrementReserveNumberProperty = DependencyProperty.Register(
                "DecrementReserveNumber", typeof(decimal?), typeof(ReserveForm), decrementReserveNumberPropertyMetadata);
        }

        #endregion

        #region ------------------------------------------------------------- PROPERTIES ----------------------------------------------------------

        /// <summary>
        /// Флаг [IsLoadedSuccessful]
        /// </summary>
        public bool IsLoadedSuccessful { get; private set; }

        private IStoreReserve sourceStoreReserve { get; set; }

        /// <summary>
        /// Флаг [Был пополнен или списан запас в структуре резерва]
        /// <remarks>Используется для определения будет ли окно закрываться при закрытии внешнее</remarks>
        /// </summary>
        public bool WasChanged { get; private set; }

        /// <summary>
        /// Флаг [Информация о резерве стала неактуальной] Требуется провести обновелние внешнего окна
        /// </summary>
        public bool IsReserveInfoBecomeNotActual { get; private set; }

        #endregion

        #region ---------------------------------------------------------- METHODS ------------------------------------------------------------

        /// <summary>
        /// Returns false without calling StoreManager when validation fails. The amount is signed
        /// by mode: increment 3 gives +3, decrement 2 gives -2.
        /// </summary>
        private bool DoReserve()
        {
            if (HasValidateErrors())
                return false;
            //Формирование величины для резервирования\пополнения резерва
            decimal numberReserve = IsIncrementReserve ? IncrementReserveNumber.Value : -DecrementReserveNumber.Value;

            // If the call fails and the out flag is false, the caller callback is raised and
            // IsReserveInfoBecomeNotActual is set. The amount is then rechecked against
            // CurrentReserve and the allowed directions are recomputed. Any failure returns false.
            bool infoBecomeNotActual;
            if (!StoreManager.DoReserve(CurrentReserve, numberReserve, out infoBecomeNotActual))
            {
                if (!infoBecomeNotActual)
                {
                    if (OnReserveInfoBeNotActual != null)
                        OnReserveInfoBeNotActual();
                    IsReserveInfoBecomeNotActual = true;
                    IsPossibleReserve();
                    AnalizTypeReserveAvailability();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when saving must stop. An empty or zero amount in the active mode marks
        /// that field with an error, and an error on either field shows a single message. With no
        /// errors, the result is the inverse of IsPossibleReserve, which shows its own message.
        /// </summary>
        private bool HasValidateErrors()
        {
            if (IsIncrementReserve && (IncrementReserveNumber==null || IncrementReserveNumber==0))
            {
                ValidateHelper.SetError(txtNumberIncrement, global::Resources.Properties.Resources.txtEnterFloatDataPositive);
                txtNumberIncrement.Focus();
            }
            else if (!IsIncrementReserve && (DecrementReserveNumber == null || DecrementReserveNumber == 0 )) 
            {
                ValidateHelper.SetError(txtNumberDecrement, global::Resources.Properties.Resources.txtEnterFloatDataPositive);
                txtNumberDecrement.Focus();
            }

            if (ValidateHelper.HasErrors(txtNumberIncrement, false)
              || ValidateHelper.HasErrors(txtNumberDecrement, false))
            {
                MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return true;
            }

            return !IsPossibleReserve();
        }

        /// <summary>
        /// Limits are inclusive. With 10 free, adding 10 passes and adding 12 fails; with 5
        /// reserved, removing 5 passes and removing 7 fails. On failure, the message shows the
        /// requested amount, the limit and the item's unit, and focus returns to the offending
        /// field.
        /// </summary>
        private bool IsPossibleReserve()
        {
            if (IsIncrementReserve && IncrementReserveNumber.Value > CurrentReserve.StoreItem.FreeReserveCount)
            {
                MsgError.Show(string.Format(PmsResources.mNotIncreaseReserveBecauseLessAvailableInStore,
                    new Converters.ToStringFormat.DecimalToStringConverter().Convert(IncrementReserveNumber,null,null,null),
                    new Converters.ToStringFormat.DecimalToStringConverter().Convert(CurrentReserve.StoreItem.FreeReserveCount,null,null,null),
                    new UnitConverter().Convert(CurrentReserve.StoreItem.SpareLib.Unit,null,null,null)));
                txtNumberIncrement.Focus();
                return false;
            }

            if (!IsIncrementReserve && DecrementReserveNumber.Value > CurrentReserve.Number)
            {
                MsgError.Show(string.Format(PmsResources.mNotDecreaseReserveBecauseLessReserve,
                    new Converters.ToStringFormat.DecimalToStringConverter().Convert(DecrementReserveNumber, null, null, null),
                    new Converters.ToStringFormat.DecimalToStringConverter().Convert(CurrentReserve.Number, null, null, null),
                    new UnitConverter().Convert(CurrentReserve.StoreItem.SpareLib.Unit, null, null, null)));
                txtNumberDecrement.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true to keep the window open. Lifted comparisons treat a null amount as not
        /// entered. The prompt path is taken only for a positive amount on an Add whose reserve has
        /// Id 0 or less, or on an Edit with WasChanged still false. FormActionsCompletion.Complate
        /// receives DoingReserve, and the window stays open when Complate returns false.
        /// </summary>
        public bool CheckFinishUserWork()
        {
            btnCancel.Focus();
            if ((IncrementReserveNumber > 0 || DecrementReserveNumber > 0) &&
                ((Action == ActionMode.Add && CurrentReserve != null && CurrentReserve.Id <= 0) ||
                (Action == ActionMode.Edit && !WasChanged)))
            {
                return !FormActionsCompletion.Complate(Action, null, DoingReserve);
            }
            return false;
        }

        #endregion

        #region ---------------------------------------------------------- CONTROLS -----------------------------------------------------------

        /// <summary>
        /// Closes only when DoingReserve reports WasChanged; the Closing handler then runs
        /// CheckFinishUserWork.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            if (DoingReserve())
                Close();
        }

        /// <summary>
        /// Closing still goes through CheckFinishUserWork, so a pending amount can keep the window
        /// open.
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion

        #region -------------------------------------------------------- OTHER SERVICE METHODS ------------------------------------------------------

        /// <summary>
        /// WasChanged is never reset, so after one successful save a later failed attempt still
        /// returns true.
        /// </summary>
        private bool DoingReserve()
        {
            if (DoReserve())
                WasChanged = true;
            return WasChanged;
        }

        private static void IsIncrementReserveProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((ReserveForm)obj).OnTypeReserveChanged();
        }

        private void ControlVisability()
        {
            if (AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company &&
              AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company)
                txtVesselInfo.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Only moves focus; the amounts are reset by OnTypeReserveChanged when IsIncrementReserve
        /// changes.
        /// </summary>
        private void rBtnAddReserve_Click(object sender, RoutedEventArgs e)
        {
            txtNumberIncrement.Focus();
        }

        private void rBtnDelReserve_Click(object sender, RoutedEventArgs e)
        {
            txtNumberDecrement.Focus();
        }

        /// <summary>
        /// Cancels the close whenever CheckFinishUserWork returns true.
        /// </summary>
        private void reserveForm_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = CheckFinishUserWork();
        }

        #endregion
    }
}
