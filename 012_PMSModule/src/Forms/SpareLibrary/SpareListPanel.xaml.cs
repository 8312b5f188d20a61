/*
 * Shows the spares attached to one owner in a grid and runs the commands that change them. Setting
 * SpareOwner clears the grid, reloads it through RefSpareManager and recomputes which buttons are
 * shown; CanEditing only recomputes visibility. Each command's CanExecute goes through
 * CanModifyOwner, so editing rights, user access and the owner's state are checked in one place.
 * After any successful change the list is read again and the touched spare is selected again by
 * id, because reloading replaces every item object.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BaseLib;
using DBServices;
using DBServices.PMS;
using PMSModule.Forms.FileLibrary;
using PMSModule.Services;
using Resources.Services;

namespace PMSModule.Forms.SpareLibrary
{
    /// <summary>
    /// Запасные части владельца (объекта, задания, их образцов в шаблоне): add a new one or one
    /// from the library, edit, delete, include into the owner's template, files. The list of
    /// spares is what FileListPanel is for files.
    /// </summary>
    public partial class SpareListPanel : UserControl
    {
        public SpareListPanel()
        {
            InitializeComponent();
        }

        #region Properties
        /// <summary>Saves the expanded nodes of the owning tab before the library is opened</summary>
        public Action SaveExpandedSettings;

        /// <summary>
        /// Changing the owner reloads the list (see SpareOwnerProperty_OnChanged); a null owner
        /// leaves the grid empty.
        /// </summary>
        public static readonly DependencyProperty SpareOwnerProperty = DependencyProperty.Register("SpareOwner",
            typeof(PMS_IChangingEntityExpansion), typeof(SpareListPanel), new FrameworkPropertyMetadata(null, SpareOwnerProperty_OnChanged));

        public PMS_IChangingEntityExpansion SpareOwner
        {
            get { return (PMS_IChangingEntityExpansion)GetValue(SpareOwnerProperty); }
            set { SetValue(SpareOwnerProperty, value); }
        }

        /// <summary>
        /// Controls both which buttons are visible and whether the owner may be changed; it also
        /// reaches RefSpareManager.LoadSpares as its negation.
        /// </summary>
        public static readonly DependencyProperty CanEditingProperty = DependencyProperty.Register("CanEditing",
            typeof(bool), typeof(SpareListPanel), new FrameworkPropertyMetadata(false, CanEditingProperty_OnChanged));

        public bool CanEditing
        {
            get { return (bool)GetValue(CanEditingProperty); }
            set { SetValue(CanEditingProperty, value); }
        }

        public static readonly DependencyProperty SelectedSpareProperty = DependencyProperty.Register("SelectedSpare",
            typeof(PMS_IRefSpare), typeof(SpareListPanel), new FrameworkPropertyMetadata(null));

        public PMS_IRefSpare SelectedSpare
        {
            get { return (PMS_IRefSpare)GetValue(SelectedSpareProperty); }
            set { SetValue(SelectedSpareProperty, value); }
        }

        /// <summary>The list may hold spares the library has not confirmed yet; their state is shown</summary>
        public bool NotifyOnlyAboutSparesNeedConfirmForIncludeInLib { get; set; }

        /// <summary>
        /// True only while the grid holds a list; it turns false whenever the owner changes and
        /// stays false if the next load fails.
        /// </summary>
        public bool WasLoadedSuccessful { get { return SpareList != null; } }

        private ObservableCollection<PMS_IRefSpare> SpareList
        {
            get { return (ObservableCollection<PMS_IRefSpare>)SparesGrid.ItemsSource; }
            set { SparesGrid.ItemsSource = value; }
        }

        /// <summary>
        /// The selection taken from the previous owner, used to reselect when no spare is given and
        /// nothing is selected now.
        /// </summary>
        private PMS_IRefSpare LastSelectedSpare { get; set; }

        /// <summary>
        /// The null check comes first, so a missing access object means no rights rather than an
        /// exception.
        /// </summary>
        private bool HasAccessOnModify
        {
            get { return Shared.Module.UserAccess != null && Shared.Module.UserAccess.IsShipCatalogue_create; }
        }

        /// <summary>The owner may take spares: a template entity always, a catalogue entity unless deleted</summary>
        private bool CanModifyOwner
        {
            get
            {
                // For example, a deleted catalogue entity in NormalOnlyUse state blocks every
                // change, while a template entity in the same state does not.
                return CanEditing && HasAccessOnModify && SpareOwner != null
                    && (SpareOwner.IsTemplateEntity || SpareOwner.State != DBServices.UsualEntity.EntityState.NormalOnlyUse);
            }
        }
        #endregion

        #region Loading
        /// <summary>
        /// Reselects selectSpare (by id), else the current or the last owner's selection. A failed
        /// load leaves the list as it was.
        /// </summary>
        private bool LoadSpares(PMS_IRefSpare selectSpare = null)
        {
            // Callers after add or edit pass the saved spare; delete clears SelectedSpare first,
            // so LastSelectedSpare is used instead.
            if (selectSpare == null) selectSpare = SelectedSpare ?? LastSelectedSpare;

            ObservableCollection<PMS_IRefSpare> spares = null;
            // The list is filled through the ref argument; on failure SpareList is not touched.
            if (!RefSpareManager.LoadSpares(ref spares, SpareOwner, !CanEditing, true))
                return false;
            // A new collection replaces the old one, so the earlier selected object is no longer
            // in the grid and must be found again by id.
            SpareList = spares;
            Select(selectSpare);
            return true;
        }

        public void Select(PMS_IRefSpare selectSpare)
        {
            if (selectSpare != null) Select(selectSpare.Id);
        }

        /// <summary>Selects the spare with this id; an id not in the list clears the selection</summary>
        public void Select(int idRefSpare)
        {
            // ScrollIntoView runs only when the id was found in the new list.
            SelectedSpare = SpareList != null ? SpareList.FirstOrDefault(i => i.Id == idRefSpare) : null;
            if (SelectedSpare != null) SparesGrid.ScrollIntoView(SelectedSpare);
        }

        private bool OnSelectSpareFromLibForAdding(PMS_SpareLib spare, out bool closeFormAfterSelection)
        {
            // Assigned before anything else because an out parameter must be set on every return,
            // including a failed add.
            closeFormAfterSelection = false;
            if (!RefSpareManager.AddSpareFromLib(spare, SpareOwner))
                return false;
            LoadSpares();
            // The new entry is found by the library spare's id, which replaces the reselection
            // LoadSpares just made.
            Select(SpareList.FirstOrDefault(i => i.IdSpareLib == spare.Id));
            return true;
        }

        private void SetComponentsVisibility()
        {
            BtnAdd.Visibility = BtnAddFromLib.Visibility = CanEditing ? Visibility.Visible : Visibility.Collapsed;
            BtnEdit.Visibility = BtnCM_Edit.Visibility = CanEditing ? Visibility.Visible : Visibility.Collapsed;
            BtnDel.Visibility = BtnCM_Del.Visibility = CanEditing ? Visibility.Visible : Visibility.Collapsed;
            // The template buttons and column appear only for owners that can follow a template.
            BtnIncludeInTempl.Visibility = BtnCM_IncludeInTempl.Visibility = col_TemplImg.Visibility =
                CanEditing && SpareOwner is IPMS_EntityObeyTemplate ? Visibility.Visible : Visibility.Collapsed;
            col_NeedConfirmForIncludeInLib.Visibility = NotifyOnlyAboutSparesNeedConfirmForIncludeInLib ? Visibility.Visible : Visibility.Collapsed;
        }
        #endregion

        #region Commands
        private void spareListPanel_Loaded(object sender, RoutedEventArgs e)
        {
            SetComponentsVisibility();
            // The same binding objects serve both the menu and the context menu; Unloaded clears
            // both, so a panel loaded again gets no duplicate bindings.
            foreach (var binding in new[]
            {
                new CommandBinding(MenuCommands.Add, cmdAdd_Executed, cmdAdd_CanExecute),
                new CommandBinding(PMSMenuCommands.AddFromLibrary, cmdAddFromLib_Executed, cmdAdd_CanExecute),
                new CommandBinding(MenuCommands.Edit, cmdEdit_Executed, cmdEdit_CanExecute),
                new CommandBinding(MenuCommands.Delete, cmdDel_Executed, cmdDel_CanExecute),
                new CommandBinding(PMSMenuCommands.IncludeInTempl, cmdIncludeInTempl_Executed, cmdIncludeInTempl_CanExecute),
                new CommandBinding(MenuCommands.Files, cmdFiles_Executed, cmdFiles_CanExecute),
            })
            {
                SpareListMenu.CommandBindings.Add(binding);
                SpareListContextMenu.CommandBindings.Add(binding);
            }
        }

        private void spareListPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            SpareListMenu.CommandBindings.Clear();
            SpareListContextMenu.CommandBindings.Clear();
        }

        private void cmdAdd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanModifyOwner;
        }

        private void cmdAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The form returns the saved spare, which LoadSpares then selects.
            new SpareForm(SpareOwner, refSpare => LoadSpares(refSpare)).ShowDialog();
        }

        private void cmdAddFromLib_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The owning tab's expanded nodes are kept before the library dialog opens.
            if (SaveExpandedSettings != null)
                SaveExpandedSettings();
            new SpareLibraryForm(SpareLibraryForm.SpareLibPanelMode.Selecting, false,
                SpareLibTabsType.MaterialCatalogs, OnSelectSpareFromLibForAdding).ShowDialog();
        }

        private void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanModifyOwner && SelectedSpare != null && SelectedSpare.CanBeUse;
        }

        private void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            new SpareForm(SelectedSpare, refSpare => LoadSpares(refSpare)).ShowDialog();
        }

        /// <summary>A spare taken from the template is removed with the template, not here</summary>
        private void cmdDel_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanModifyOwner && SelectedSpare != null
                && (SelectedSpare is PMS_IRefTemplEntitySpare || !SelectedSpare.IsUseTemplate);
        }

        private void cmdDel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (RefSpareManager.DeleteRefSpare(SelectedSpare))
            {
                SelectedSpare = null;
                LoadSpares();
            }
        }

        private void cmdIncludeInTempl_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // UserAccess is not null here because CanModifyOwner already required it and && stops
            // at the first false.
            e.CanExecute = CanModifyOwner && SelectedSpare != null && SelectedSpare.CanBeUse
                && Shared.Module.UserAccess.IsTemplateEditor_manage
                && SelectedSpare is PMS_IRefEntitySpare && !SelectedSpare.IsUseTemplate
                && SpareOwner is IPMS_EntityObeyTemplate && ((IPMS_EntityObeyTemplate)SpareOwner).IsUseTemplate;
        }

        private void cmdIncludeInTempl_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The casts rest on the type checks in cmdIncludeInTempl_CanExecute.
            if (RefSpareManager.IncludeInTempl((PMS_IRefEntitySpare)SelectedSpare, ((IPMS_EntityObeyTemplate)SpareOwner).TEntity))
                LoadSpares();
        }

        private void cmdFiles_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedSpare != null;
        }

        private void cmdFiles_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The files shown belong to the selected spare's library entry, not to the reference
            // itself.
            new FileListForm(SelectedSpare.SpareLib, CanEditing, NotifyOnlyAboutSparesNeedConfirmForIncludeInLib, SaveExpandedSettings).ShowDialog();
        }

        private void BtnView_Click(object sender, RoutedEventArgs e)
        {
            // The popup opens only when the data panel reports a successful load.
            refSpareDataPanel.CurrentRefSpare = ((FrameworkElement)sender).DataContext as PMS_IRefSpare;
            popupForView.IsOpen = refSpareDataPanel.LoadData();
        }
        #endregion

        #region DependencyProperty handlers
        /// <summary>
        /// The previous owner's selection is kept to be chosen again in the new list (a saved new
        /// object keeps its ids).
        /// </summary>
        private static void SpareOwnerProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var panel = (SpareListPanel)obj;
            // On the first assignment there is no previous owner, so LastSelectedSpare keeps its
            // value.
            if (e.OldValue != null) panel.LastSelectedSpare = panel.SelectedSpare;
            // Clearing first keeps the old owner's spares from showing when the new owner is null
            // or its load fails.
            panel.SpareList = null;
            if (panel.SpareOwner != null) panel.LoadSpares();
            panel.SetComponentsVisibility();
        }

        private static void CanEditingProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((SpareListPanel)obj).SetComponentsVisibility();
        }
        #endregion
    }
}
