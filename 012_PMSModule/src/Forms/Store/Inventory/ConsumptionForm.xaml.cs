/*
 * A WPF dialog that records the consumption of a spare from a store, taken either from a store
 * item's free stock or from a reserve. Each public constructor reloads its source through
 * StoreManager, builds an inventory record with StoreInventoryManager and, for company-type
 * modules, loads the vessel list. The result is stored in WasStoreInventoryRecordAdded, so a
 * caller can check it before showing the form. Saving validates the edit panel, checks the
 * requested number against what can be consumed and passes the record to StoreInventoryManager.
 * The window closes only when that succeeds.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;
using Resources.Validators;
using Shared;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using Converters.ToStringFormat;
using Message = UIMessager.Services.Message;
using AppManager = BaseLib.AppManager;
using EntityItem = DBServices.EntityItem<DBServices.UsualEntity.Ship>;
using PMSModule.UIEntities;

namespace PMSModule.Forms.Store.Inventory
{
	public partial class ConsumptionForm : Window
	{
		#region Поля и свойства зависимостей

		public static DependencyProperty StoreInventoryRecordProperty = DependencyProperty.Register("StoreInventoryRecord", typeof(PMS_StoreInventoryRecord), typeof(ConsumptionForm), new FrameworkPropertyMetadata(null));

		public PMS_StoreInventoryRecord StoreInventoryRecord
		{
			get { return (PMS_StoreInventoryRecord)GetValue(StoreInventoryRecordProperty); }
			set { SetValue(StoreInventoryRecordProperty, value); }
		}



        public static DependencyProperty IsShipStoreProperty = DependencyProperty.Register("IsShipStore", typeof(bool), typeof(ConsumptionForm), new FrameworkPropertyMetadata(false));

		public bool IsShipStore
		{
			get { return (bool)GetValue(IsShipStoreProperty); }
			set { SetValue(IsShipStoreProperty, value); }
		}



		private ObservableCollection<EntityItem> ShipList
		{
			get { return (ObservableCollection<EntityItem>)cmb_Vessel.ItemsSource; }
			set { cmb_Vessel.ItemsSource = value; }
		}



		/// <summary>
		/// Adds the item's free reserve count to the number held by the record's reserve, if the
		/// record has one. For example, 3 free and a reserve of 2 give 5, so a request for 6 is
		/// rejected. StoreInventoryRecord must already be set before this is read.
		/// </summary>
		public decimal availableForConsumptionNumber
		{
			get { return StoreInventoryRecord.StoreItem.FreeReserveCount + (StoreInventoryRecord.StoreReserve != null ? StoreInventoryRecord.StoreReserve.Number : 0); }
		}



		/// <summary>
		/// After construction, false means the reload or the vessel list load failed. After a save
		/// attempt it holds that attempt's result.
		/// </summary>
		public bool WasStoreInventoryRecordAdded { get; private set; }



		public bool IsStoreInfoBecomeNotActual { get; private set; }

		#endregion



		/// <summary>
		/// Both public constructors chain here. IsShipStore must be set before preparation, because
		/// ReloadStoreItem receives it and PrepareCommonData uses it to pick the focus.
		/// </summary>
		private ConsumptionForm(bool isShipStore)
		{
			InitializeComponent();

            IsShipStore = isShipStore;
		}

		public ConsumptionForm(PMS_StoreItem storeItem, bool isShipStore) : this(isShipStore)
		{
			WasStoreInventoryRecordAdded = PrepareForConsumption(storeItem);
		}

		public ConsumptionForm(IStoreReserve storeReserve, bool isShipStore) : this(isShipStore)
		{
			WasStoreInventoryRecordAdded = PrepareForConsumption(storeReserve);
		}



		private bool PrepareForConsumption(PMS_StoreItem storeItem)
		{
			// A null reload means the item cannot be consumed from, so the form reports failure
			// instead of building a record.
			PMS_StoreItem skeleton = StoreManager.ReloadStoreItem(storeItem, IsShipStore, false, true);
			if (skeleton == null) return false;

			StoreInventoryRecord = StoreInventoryManager.CreateStoreInventoryRecord(skeleton, true);
			return PrepareCommonData();
		}

		private bool PrepareForConsumption(IStoreReserve storeReserve)
		{
			IStoreReserve skeleton = StoreManager.ReloadReserve(storeReserve, true);
			if (skeleton == null) return false;

			// The record is built from the reloaded reserve's own store item, so the item and the
			// reserve belong together.
			StoreInventoryRecord = StoreInventoryManager.CreateStoreInventoryRecord(skeleton.StoreItem, skeleton);
			return PrepareCommonData();
		}



		private bool PrepareCommonData()
		{
			// Only company-type modules offer a vessel choice, and a failed vessel load aborts
			// preparation.
			if (AppManager.CommonInfo.Module_IsTypeCompany)
			{
				ShipList = UsualEntityManager.GetShipItems(false);
				if (ShipList == null) return false;
			}

			// Focus goes to the date when the vessel is already determined (a ship store, or a
			// reserve bound to a ship), and otherwise to the vessel combo.
			if (IsShipStore || (StoreInventoryRecord.StoreReserve != null && StoreInventoryRecord.StoreReserve.IdShip != null)) dp_Date.Focus();
			else cmb_Vessel.Focus();

			return true;
		}



		private bool DoConsumption()
		{
			// Input errors stop the save before any availability check or database call.
			if (ValidateHelper.HasErrors(EditPanel))
			{
				Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
				return false;
			}

			if (!IsPossibleConsumption()) return false;

			bool isStoreInfoBecomeNotActual;
			// If the manager refuses, the method returns false and the form stays open; the out
			// flag decides whether the availability message is shown again.
			if (!StoreInventoryManager.DoConsumption(StoreInventoryRecord, out isStoreInfoBecomeNotActual))
			{
				if (!isStoreInfoBecomeNotActual)
				{
					IsStoreInfoBecomeNotActual = true;
					IsPossibleConsumption();
				}
				return false;
			}

			return true;
		}



		private bool IsPossibleConsumption()
		{
			// The message formats both numbers and the item's unit, then moves focus to the number
			// field for correction.
			if (StoreInventoryRecord.Number > availableForConsumptionNumber)
			{
				Message.MsgError.Show(string.Format(Properties.ResourcesMsg.mNotConsumptionBecauseLessAvailableForUse, new DecimalToStringConverter().Convert(StoreInventoryRecord.Number, null, null, null), new DecimalToStringConverter().Convert(availableForConsumptionNumber, null, null, null), new UnitConverter().Convert(StoreInventoryRecord.StoreItem.SpareLib.Unit, null, null, null)));
				txt_Number.Focus();
				return false;
			}
			return true;
		}

		private void BtnSave_Click(object sender, RoutedEventArgs e)
		{
			// The assignment inside the condition records the outcome of every save attempt. The
			// window closes only on true.
			if (WasStoreInventoryRecordAdded = DoConsumption()) Close();
		}

		private void BtnCancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
	}
}
