/*
 * Journal window with import and export panels that tracks how many items are waiting, using a
 * count supplied by the caller through CalculateWaitingEntitiesStatistic. When the export panel
 * loads, the form subscribes to both panels' events. It recounts after any import, and after an
 * export only on the Ship module. It also forwards the caller's after-import and after-export
 * actions to the panels. The count drives HasProposedItems and the ProposedItemsStatisticInfo
 * label through dependency properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BaseLib;
using ImportExport.Properties;
using ImportExport.PMS.Panels;
using ImportExport.Managers;

namespace ImportExport.PMS.Forms
{
	/// <summary>
	/// Interaction logic for EIJournalForm.xaml
	/// </summary>
	public partial class EIJournalForm : Window
	{
        public static DependencyProperty ActiveTabProperty = DependencyProperty.Register("ActiveTab", 
           typeof(PackageType), typeof(EIJournalForm), new FrameworkPropertyMetadata(PackageType.Export));
        public static DependencyProperty HasProposedItemsProperty = DependencyProperty.Register("HasProposedItems", 
           typeof(bool), typeof(EIJournalForm), new FrameworkPropertyMetadata(false));
        public static DependencyProperty ProposedItemsStatisticInfoProperty = DependencyProperty.Register("ProposedItemsStatisticInfo",
            typeof(string), typeof(EIJournalForm), new FrameworkPropertyMetadata(null));

        public Func<int> CalculateWaitingEntitiesStatistic { set; get; }
        public Action AfterImportExecuted { get; set; }
        public Action AfterExportExecuted { get; set; }

        public PackageType ActiveTab 
        {
            set
            {
                this.SetValue(ActiveTabProperty, value);
            }
            get
            {
                return (PackageType)this.GetValue(ActiveTabProperty);
            }
        }

        public bool HasProposedItems
        {
            set
            {
                this.SetValue(HasProposedItemsProperty, value);
            }
            get
            {
                return (bool)this.GetValue(HasProposedItemsProperty);
            }
        }

        public string ProposedItemsStatisticInfo
        {
            set
            {
                this.SetValue(ProposedItemsStatisticInfoProperty, value);
            }
            get
            {
                return (string)this.GetValue(ProposedItemsStatisticInfoProperty);
            }
        }

        private int WaitingEntitiesCount = 0;

		public EIJournalForm()
		{
			this.InitializeComponent();
		}

        #region EventHandling

        /// <summary>
        /// AfterImportExecuted and AfterExportExecuted are read here while subscribing, so they
        /// must be set before this panel loads; later assignments are not picked up.
        /// </summary>
        private void exportJournalPanel_Loaded(object sender, RoutedEventArgs e)
        {
            this.importJournalPanel.ExportImportExecute += new Action(() => CalculateWaitingEntities());
            this.importJournalPanel.AfterImportExecuted += AfterImportExecuted;

            this.exportJournalPanel.ExportImportExecute += new Action(() =>
            {
                if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
                    CalculateWaitingEntities();
            });
            
            this.exportJournalPanel.AfterExportExecuted += AfterExportExecuted;
            
            CalculateWaitingEntities();
        }

        private void BtnProposeListShow_Click(object sender, RoutedEventArgs e)
        {
            // Hides the journal while the propositions form runs, then reopens it modally if that
            // form returns true and closes it otherwise.
            this.Hide();

            if (Module.PropositionsFormShow())
                this.ShowDialog();
            else
                this.Close();
        }

        #endregion

        private void CalculateWaitingEntities()
        {
            // With no callback set, the count and both bound properties keep their previous
            // values.
            if (CalculateWaitingEntitiesStatistic == null)
                return;

            WaitingEntitiesCount = CalculateWaitingEntitiesStatistic();

            HasProposedItems = WaitingEntitiesCount > 0;
            // For a count of 3 the label becomes the resource text followed by " (3)"; a count of
            // 0 clears HasProposedItems.
            ProposedItemsStatisticInfo = String.Format("{0} ({1})", Properties.Resources.txtProposedItemList, WaitingEntitiesCount);
        }
	}
}
