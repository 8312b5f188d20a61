/*
 * A WPF dialog that moves a store item into a different store section chosen in a tree. The tree
 * panel is set to select mode, the Move command is bound on load and cleared on unload, and the
 * tree is loaded along with the item's section if it is missing; either failure closes the window.
 * Move is enabled only when the selected section differs from the item's current one. It saves an
 * edit copy carrying the new section id, sets WasIncludingDone and closes.
 */
using DBServices.PMS;
using System;
using System.Windows;
using System.Windows.Input;
using Resources.Services;
using DBServices;
using DBServices.EDM;
using EntityPMS = DBServices.EDM.pms_StoreItem;
using Message = UIMessager.Services.Message;


namespace PMSModule.Forms.Store.StoreItems
{
	public partial class ChoiceStoreSectionForm : Window
	{
		public bool WasIncludingDone { get; private set; }
		private PMS_StoreSection Section
		{
			// Null when no store node is selected.
			get { return storeSectionP.StoreSelectedNode != null ? storeSectionP.StoreSelectedNode.Section : null; }
		}
		private int? IdSection_Source { get; set; }
		private PMS_StoreItem CurrentStoreItem
		{
			get { return (PMS_StoreItem)InfoPanel.DataContext; }
			set { InfoPanel.DataContext = value; }
		}



		public ChoiceStoreSectionForm(PMS_StoreItem storeItem)
		{
			InitializeComponent();
			storeSectionP.StoreTreeState = PMS_StoreTree.ModeAction.Select;
			CurrentStoreItem = storeItem;
			IdSection_Source = storeItem.IdStoreSection;
		}



		private void InitializeCommands()
		{
			CommandBinding cmbMove = new CommandBinding(MenuCommands.Move);
			cmbMove.Executed += cmdMove_Executed;
			cmbMove.CanExecute += cmdMove_CanExecute;
			CommandBindings.Add(cmbMove);
		}

		private void ClearCommands()
		{
			CommandBindings.Clear();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			InitializeCommands();

			// The section is loaded only when the item has a section id but no section object yet.
			if (!storeSectionP.LoadStoreTree()) Close();
			else if (CurrentStoreItem.IdStoreSection != null && CurrentStoreItem.Section == null) if (!StoreManager.LoadSectionForStoreItem(CurrentStoreItem)) Close();
		}

		private void Window_Unloaded(object sender, RoutedEventArgs e)
		{
			ClearCommands();
		}



		private bool IncludeToSection()
		{
			try
			{
				// The change is made on the copy from CreateAndPrepareSelfImitatorForEdit, not
				// directly on CurrentStoreItem.
				PMS_StoreItem item = CurrentStoreItem.CreateAndPrepareSelfImitatorForEdit() as PMS_StoreItem;
				item.IdStoreSection = Section.Id;

				item.Save();                // Если вернули false и не было ошибки - значит ниче не меняли, но так и должно быть)))
				return true;
			}
			catch (UIMessager.Services.UserMsgManager.UserMsgException msgEx)
			{
				msgEx.Show();
			}
			catch (Exception ex)
			{
				new UserMsg().Show(Message.MsgError.BaseType.Error, ex, true);
			}
			return false;
		}



		private void cmdMove_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			// No selected section means there is nothing to move to.
			if (Section == null) return;

			if (IncludeToSection())
			{
				WasIncludingDone = true;
				Message.InfoMessage.Show(global::Resources.Properties.Resources.mOkMoving);
				Close();
			}
		}

		private void BtnClose_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void cmdMove_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// For example, an item already in section 5 with section 5 selected keeps Move
			// disabled.
			e.CanExecute = CurrentStoreItem != null && Section != null && CurrentStoreItem.IdStoreSection != Section.Id;
		}
	}
}
