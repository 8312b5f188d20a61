/*
 * A WPF window for choosing a section in a material catalogue tree and moving a spare-part record
 * into it. The constructor makes the spare the info panel's data context and remembers its
 * starting section id. On load, the window binds the Move command and loads the catalogue list,
 * and it closes at once if loading fails. Move is enabled only when a selected section differs
 * from the spare's current one. Running it edits a fresh instance of the spare built from its Id
 * and saves it. Success sets WasIncludingDone and closes the window; failure puts the remembered
 * section id back on the spare.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using UIMessager.Services;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using UIMessager;
using System.Windows.Input;

namespace PMSModule.Forms.SpareLibrary
{
    /// <summary>
    /// Логика взаимодействия для ChoiceExpMatCatalogForm.xaml
    /// </summary>
    public partial class ChoiceExpMatCatalogForm : Window
    {
        /// <summary>
        /// Set to true only after a successful move, so the caller can check it once the window has
        /// closed.
        /// </summary>
        public bool WasIncludingDone { get; private set; }
        DBServices.PMS.PMS_MaterialCatalogue Catalog => CatalogueListPanel.CatalogSelected;

        /// <summary>
        /// Null when no catalogue is chosen or no tree node is selected; otherwise the selected
        /// node is cast to PMS_CatalogueNode to read its Section.
        /// </summary>
        DBServices.PMS.PMS_MaterialCatalogueSection CatalogSection => (Catalog != null && ((BaseLib.Tree.ITree)Catalog.CatalogueTree).CurrentSelectNode != null ? ((DBServices.PMS.PMS_CatalogueNode)(object)((BaseLib.Tree.ITree)Catalog.CatalogueTree).CurrentSelectNode).Section : null);
        /// <summary>
        /// Captured once in the constructor and written back to CurrentSpare when a move fails.
        /// </summary>
        int? IdCatalogSection_Source { get; set; }

        DBServices.PMS.PMS_SpareLib CurrentSpare { get { return (DBServices.PMS.PMS_SpareLib)InfoPanel.DataContext; } set { InfoPanel.DataContext = value; } }

        public ChoiceExpMatCatalogForm(DBServices.PMS.PMS_SpareLib spare)
        {
            InitializeComponent();
            // Puts the catalogue tree into Move mode before the spare is bound.
            CatalogueListPanel.CatalogTreeState = DBServices.PMS.PMS_CatalogueTree.ModeAction.Move;
            CurrentSpare = spare;
            IdCatalogSection_Source = spare.IdMaterialCatalogSection;
        }


        #region Actions (и интегрированных команд)

        void InitializeCommands()
        {
            var move = new CommandBinding(global::Resources.Services.MenuCommands.Move);
            move.Executed += cmdMove_Executed;
            move.CanExecute += cmdMove_CanExecute;
            CommandBindings.Add(move);
        }

        void ClearCommands() { CommandBindings.Clear(); }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
            // If the list cannot be loaded for the spare's catalogue, the window closes before the
            // user can act.
            if (!CatalogueListPanel.LoadCatalogueList(CurrentSpare.MaterialCatalogue))
            {
                Close();
                return;
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }
        #endregion
        #region Содержание

        bool IncludeToCatalog()
        {
            try
            {
                // If a spare with the same catalogue number already exists in the target
                // catalogue, the move is refused, except when that catalogue is named "1C".
                if (CurrentSpare.IsExistSpareWithSameCatalogNum(CatalogSection.Catalogue.Id))
                {
                    if (CatalogSection.Catalogue.Name.CompareTo("1C") != 0)
                    {
                        UIMessager.Services.Message.MsgError.Show(string.Format(PMSModule.Properties.ResourcesMsg.mErSpareMoveBecauseNotUniqueNum, CurrentSpare.CatalogueNumber, CatalogSection.Catalogue.Name));
                        return false;
                    }
                }
                // A new instance is built from CurrentSpare.Id and edited, rather than changing
                // the bound CurrentSpare object.
                var copy_spare = new DBServices.PMS.PMS_SpareLib(CurrentSpare.Id);
                copy_spare.IdMaterialCatalogSection = CatalogSection.Id;
                // In the Normal state the user must confirm, and a refusal returns false; in any
                // other state the change info is updated and the record is saved directly.
                if (copy_spare.State == DBServices.UsualEntity.EntityState.Normal)
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(PMSModule.Properties.ResourcesMsg.mIncludeSpareToMCatalogueWithComfirm) != MessageBoxResult.Yes) return false;
                    copy_spare.Accept(PMSModuleManager.UpdateChangeInfo<DBServices.PMS_IChangingEntityExpansion>);
                }
                else
                {
                    PMSModuleManager.UpdateChangeInfo<DBServices.PMS.PMS_SpareLib>(copy_spare, true);
                    copy_spare.Save();
                }
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception Exc)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Error, Exc, true);
            }
            return false;
        }


        private void cmdMove_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Nothing happens without a selected section.
            if (CatalogSection == null) return;
            // When the move fails, the else branch restores the section id captured at
            // construction.
            if (IncludeToCatalog())
            {
                WasIncludingDone = true;
                UIMessager.Services.Message.InfoMessage.Show(global::Resources.Properties.Resources.mOkMoving, null, 2);
                Close();
            }
            else CurrentSpare.IdMaterialCatalogSection = IdCatalogSection_Source;
        }

        #endregion

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void cmdMove_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Disabled for a null spare, when no section is selected, or when the spare is already
            // in the selected section.
            e.CanExecute = CurrentSpare != null && CatalogSection != null && (CurrentSpare.IdMaterialCatalogSection != CatalogSection.Id);
        }
    }
}
