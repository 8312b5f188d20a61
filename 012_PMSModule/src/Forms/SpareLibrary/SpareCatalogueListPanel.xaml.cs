using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BaseLib.Tree;
using DBServices.PMS;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace PMSModule.Forms.SpareLibrary
{
    /// <summary>
    /// Материальные каталоги: the chosen catalogue's tree of sections; the chosen section is the
    /// one whose spares (or files of spares) the owning panel shows.
    /// </summary>
    public partial class SpareCatalogueListPanel : UserControl
    {
        public static readonly DependencyProperty CatalogSelectedProperty = DependencyProperty.Register("CatalogSelected",
            typeof(PMS_MaterialCatalogue), typeof(SpareCatalogueListPanel), new FrameworkPropertyMetadata(null, CatalogSelectedProperty_OnChanged));

        public PMS_MaterialCatalogue CatalogSelected
        {
            get { return (PMS_MaterialCatalogue)GetValue(CatalogSelectedProperty); }
            set { SetValue(CatalogSelectedProperty, value); }
        }

        public static readonly DependencyProperty SectionSelectedProperty = DependencyProperty.Register("SectionSelected",
            typeof(PMS_MaterialCatalogueSection), typeof(SpareCatalogueListPanel), new FrameworkPropertyMetadata(null));

        /// <summary>Section chosen in the tree; null for the catalogue itself or nothing</summary>
        public PMS_MaterialCatalogueSection SectionSelected
        {
            get { return (PMS_MaterialCatalogueSection)GetValue(SectionSelectedProperty); }
            private set { SetValue(SectionSelectedProperty, value); }
        }

        /// <summary>Mode of the catalogue trees: viewing the catalogue or choosing a section to move to</summary>
        public PMS_CatalogueTree.ModeAction CatalogTreeState { get; set; }

        public SpareCatalogueListPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the material catalogues and chooses select (by id), else the first one. Returns
        /// false after showing the error when they could not be loaded.
        /// </summary>
        public bool LoadCatalogueList(PMS_MaterialCatalogue select = null)
        {
            ObservableCollection<PMS_MaterialCatalogue> catalogs;
            try
            {
                catalogs = PMS_MaterialCatalogue.GetAll();
            }
            catch (UserMsgException ex) { ex.Show(); return false; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); return false; }

            cmb_Catalogs.ItemsSource = catalogs;
            CatalogSelected = (select != null ? catalogs.FirstOrDefault(i => i.Id == select.Id) : null) ?? catalogs.FirstOrDefault();
            return true;
        }

        private static void CatalogSelectedProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((SpareCatalogueListPanel)obj).ShowTree();
        }

        void ShowTree()
        {
            SectionSelected = null;
            if (CatalogSelected == null)
            {
                CatalogTree.ItemsSource = null;
                return;
            }
            try
            {
                PMS_CatalogueTree tree = CatalogSelected.CatalogueTree;
                tree.TreeMode = CatalogTreeState;
                ((ITree)tree).IsEnableSelection = true;
                tree.OnCurrentSelectNodeChanged = () =>
                {
                    var node = ((ITree)tree).CurrentSelectNode as PMS_CatalogueNode;
                    SectionSelected = node != null ? node.Section : null;
                };
                CatalogTree.ItemsSource = tree.RootNodes;
                foreach (var root in tree.RootNodes) root.IsExpanded = true;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); }
        }
    }
}
