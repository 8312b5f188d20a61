/*
 * A WPF window that lists the inventory history of one store item within a selectable period. The
 * constructor subscribes to period changes, sets an initial period from
 * ModuleSettings.HistoryPeriodMounth, and hides the ship column for ship stores. Load runs when
 * the window loads and on every period change, replacing StoreInventoryRecords with the manager's
 * result. A failed first load closes the window; later failures just leave the list null.
 */
using System;
using DBServices.PMS;
using BaseLib.AdditionalTypes;
using PMSModule.UIEntities;
using System.Windows;
using System.Collections.ObjectModel;

namespace PMSModule.Forms.Store.Inventory
{
	public partial class SpareHistoryForm : Window
	{
		#region Поля и свойства зависимостей

		public static DependencyProperty CurrentStoreItemProperty = DependencyProperty.Register("CurrentStoreItem", typeof(PMS_StoreItem), typeof(SpareHistoryForm), new FrameworkPropertyMetadata(null));

		public PMS_StoreItem CurrentStoreItem
		{
			get { return (PMS_StoreItem)GetValue(CurrentStoreItemProperty); }
			set { SetValue(CurrentStoreItemProperty, value); }
		}



		public static DependencyProperty StoreInventoryRecordsProperty = DependencyProperty.Register("StoreInventoryRecords", typeof(ObservableCollection<UI_StoreInventoryRecord>), typeof(SpareHistoryForm), new FrameworkPropertyMetadata(null));

		public ObservableCollection<UI_StoreInventoryRecord> StoreInventoryRecords
		{
			get { return (ObservableCollection<UI_StoreInventoryRecord>)GetValue(StoreInventoryRecordsProperty); }
			set { SetValue(StoreInventoryRecordsProperty, value); }
		}



		/// <summary>
		/// The registered name is SelectedStoreInventoryRecord, which is what bindings use, even
		/// though the field is named StoreInventoryRecordProperty.
		/// </summary>
		public static DependencyProperty StoreInventoryRecordProperty = DependencyProperty.Register("SelectedStoreInventoryRecord", typeof(UI_StoreInventoryRecord), typeof(SpareHistoryForm), new FrameworkPropertyMetadata(null));

		public UI_StoreInventoryRecord SelectedStoreInventoryRecord
		{
			get { return (UI_StoreInventoryRecord)GetValue(StoreInventoryRecordProperty); }
			set { SetValue(StoreInventoryRecordProperty, value); }
		}



		private Period CurrentPeriod
		{
			get { return periodPanel.Period; }
		}



		private bool IsShipStore { get; set; }
		#endregion



		public SpareHistoryForm(PMS_StoreItem storeItem, bool isShipStore)
		{
			InitializeComponent();

			// If SetPeriod raises PeriodChanged, Load runs while CurrentStoreItem is still null
			// and returns false without querying, because the handler is attached first.
			periodPanel.Period.PeriodChanged += Period_PeriodChanged;
			periodPanel.Period.SetPeriod(-ModuleSettings.HistoryPeriodMounth);

			CurrentStoreItem = storeItem;
			IsShipStore = isShipStore;

			SetControlsVisible();
		}



		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			if (!Load()) Close();
		}



		private void SetControlsVisible()
		{
			// The ship column is shown only when the store is not a ship store.
			col_Ship.Visibility = !IsShipStore ? Visibility.Visible : Visibility.Collapsed;
		}



		private bool Load()
		{
			// A missing item or period counts as a failed load.
			if (CurrentStoreItem == null || CurrentPeriod == null) return false;

			StoreInventoryRecords = StoreInventoryManager.GetUIHistoryForStoreItemByPeriod(CurrentStoreItem, CurrentPeriod);
			return StoreInventoryRecords != null;
		}

		private void Period_PeriodChanged(DateTime? startDate, DateTime? endDate)
		{
			Load();
		}

		private void BtnInfoAboutDataEntry_Click(object sender, RoutedEventArgs e)
		{
			// The popup opens only when a row is selected and its change information loads
			// successfully.
			if (SelectedStoreInventoryRecord != null && SelectedStoreInventoryRecord.LoadChangeInfo()) popupForViewDataEntry.IsOpen = true;
		}
	}
}
