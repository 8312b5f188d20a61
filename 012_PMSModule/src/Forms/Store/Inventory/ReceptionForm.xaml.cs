/*
 * A WPF dialog that records the receipt of a spare into a store item. The constructor stores the
 * item, creates an inventory record for it (passing false to CreateStoreInventoryRecord, where
 * consumption passes true) and focuses the number field. Save validates EditPanel and hands the
 * record to DoReseption. WasStoreInventoryRecordAdded holds the last save result, and the window
 * closes only when it is true.
 */
using System.Windows;
using DBServices;
using DBServices.PMS;
using Resources.Validators;
using Message = UIMessager.Services.Message;

namespace PMSModule.Forms.Store.Inventory
{
	public partial class ReceptionForm : Window
	{
		#region Поля и свойства зависимостей

		public static DependencyProperty CurrentStoreItemProperty = DependencyProperty.Register("CurrentStoreItem", typeof(PMS_StoreItem), typeof(ReceptionForm), new FrameworkPropertyMetadata(null));

		public PMS_StoreItem CurrentStoreItem
		{
			get { return (PMS_StoreItem)GetValue(CurrentStoreItemProperty); }
			set { SetValue(CurrentStoreItemProperty, value); }
		}



		public static DependencyProperty StoreInventoryRecordProperty = DependencyProperty.Register("StoreInventoryRecord", typeof(PMS_StoreInventoryRecord), typeof(ReceptionForm), new FrameworkPropertyMetadata(null));

		public PMS_StoreInventoryRecord StoreInventoryRecord
		{
			get { return (PMS_StoreInventoryRecord)GetValue(StoreInventoryRecordProperty); }
			set { SetValue(StoreInventoryRecordProperty, value); }
		}



		public bool WasStoreInventoryRecordAdded { get; private set; }

		#endregion



		public ReceptionForm(PMS_StoreItem storeItem)
		{
			InitializeComponent();

			CurrentStoreItem = storeItem;

			CreateStoreInventoryRecord();

			txtNumber.Focus();
		}



		private void CreateStoreInventoryRecord()
		{
			// This must run after CurrentStoreItem is assigned, because the record is built from
			// it.
			StoreInventoryRecord = StoreInventoryManager.CreateStoreInventoryRecord(CurrentStoreItem, false);
		}

		private bool AddingStoreInventoryRecord()
		{
			// An invalid entry shows an error and keeps the form open with nothing saved.
			if (ValidateHelper.HasErrors(EditPanel))
			{
				Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
				return false;
			}

			return StoreInventoryManager.DoReseption(StoreInventoryRecord);
		}

		private void BtnSave_Click(object sender, RoutedEventArgs e)
		{
			// The outcome of each attempt is stored for the caller, and the window closes only on
			// success.
			if (WasStoreInventoryRecordAdded = AddingStoreInventoryRecord()) Close();
		}

		private void BtnCancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
	}
}
