/*
 * A WPF dialog that returns a store section picked from a tree. The Select command is bound on
 * load and cleared on unload, and if the tree fails to load the window closes. Selecting a store
 * node links each section on its path to its parent's section, then exposes the chosen one in
 * SelectSection. SelectSection stays null if the window is closed any other way.
 */
using DBServices.PMS;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Resources.Services;
using DBServices;
using DBServices.EDM;

namespace PMSModule.Forms.Store.StoreItems
{
	public partial class SelectStoreSectionForm : Window
	{
		public PMS_StoreSection SelectSection { get; private set; }

		public SelectStoreSectionForm()
		{
			InitializeComponent();
			storeSectionP.StoreTreeState = PMS_StoreTree.ModeAction.Select;
		}



		private void InitializeCommands()
		{
			CommandBinding cmbSelect = new CommandBinding(MenuCommands.Select);
			cmbSelect.Executed += cmdSelect_Executed;
			cmbSelect.CanExecute += cmdSelect_CanExecute;
			CommandBindings.Add(cmbSelect);
		}

		private void ClearCommands()
		{
			CommandBindings.Clear();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			InitializeCommands();

			if (!storeSectionP.LoadStoreTree())
			{
				Close();
				return;
			}
		}

		private void Window_Unloaded(object sender, RoutedEventArgs e)
		{
			ClearCommands();
		}



		private void cmdSelect_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			// A selected node that is not a PMS_StoreNode still enables the command (CanExecute
			// only checks for null), but here nothing happens and the form stays open.
			if (!(storeSectionP.StoreTree.CurrentSelectNode is PMS_StoreNode selectedNode)) return;
			definePathOfParents(selectedNode);
			SelectSection = selectedNode.Section;
			Close();
		}

		/// <summary>
		/// Walks upward, setting each section's SectionParent to its parent node's section. It
		/// stops at the first ancestor that is not a PMS_StoreNode, so a node three levels deep
		/// gets two links.
		/// </summary>
		private void definePathOfParents(PMS_StoreNode node)
		{
			if (!(node.ParentNode is PMS_StoreNode parentNode)) return;
			node.Section.SectionParent = parentNode.Section;
			definePathOfParents(parentNode);
		}

		private void BtnClose_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void cmdSelect_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = storeSectionP.StoreTree.CurrentSelectNode != null;
		}
	}
}
