/*
 * Runs a dialog that copies one template node, optionally with its subtree, from one template tree
 * into another. The constructor pins one side to the node it is given and leaves the other side
 * free to choose; `Window_Loaded` then fills the source panel before the target panel. On the copy
 * button, `CreateCopy` refuses a paste into one of the source's own sub templates, builds the copy
 * and pastes it under the target node. Both trees are then reloaded. `CurrentTreeWasChanged`
 * reports to the caller whether the pinned tree was modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DBServices.PMS;
using PMSModule.UIEntities;
using Resources.Services;
using BaseLib.Tree;
using UIMessager.Services.Message;

namespace PMSModule.Forms.Templates
{
    public partial class TemplateCopyForm
    {
        #region Dependency Property

        /// <summary>
        /// Backing store for the recursive-copy choice, default false;
        /// `TemplListPanelFrom_TemplateSelectedChange` pushes its value onto the source tree's
        /// `IsRecursiveSelection`.
        /// </summary>
        public static DependencyProperty IsCopyRecurseveSetUserProperty
            = DependencyProperty.Register("IsCopyRecurseveSetUser", typeof(Boolean), typeof(TemplateCopyForm),
                new FrameworkPropertyMetadata(false)
                );

        public bool IsCopyRecurseveSetUser
        {
            get => (bool)GetValue(IsCopyRecurseveSetUserProperty);
            set => SetValue(IsCopyRecurseveSetUserProperty, value);
        }

        /// <summary>
        /// Backing store for copying spares and jobs along with the node, default false; its value
        /// is passed to both `CreateCopy` and `PasteCopyTo` at copy time.
        /// </summary>
        public static DependencyProperty IsCopyWithSparesAndJobsSetUserProperty
            = DependencyProperty.Register("IsCopyWithSparesAndJobsSetUser", typeof(Boolean), typeof(TemplateCopyForm),
                new FrameworkPropertyMetadata(false)
                );

        public bool IsCopyWithSparesAndJobsSetUser
        {
            get => (bool)GetValue(IsCopyWithSparesAndJobsSetUserProperty);
            set => SetValue(IsCopyWithSparesAndJobsSetUserProperty, value);
        }
        #endregion

        #region ATTRIBUTES

        public enum CopyActionType
        {
            CopyFrom,
            CopyTo
        };

        #endregion

        #region Properties

        /// <summary>
        /// Set only after a successful copy that touched the pinned side: the target in `CopyTo`
        /// mode, or the source in `CopyFrom` mode when both panels show the same main template.
        /// </summary>
        public bool CurrentTreeWasChanged { get; private set; }

        private CopyActionType CopyAction { get; set; }
        private PMS_TemplateNode TNodeSourceForCopy { get; set; }


        /// <summary>
        /// Dereferences the source panel's selected template without a null check, so callers must
        /// confirm `TemplateSelected` is not null first, as `BtnCopy_Click` and
        /// `chk_IsRecurseve_Click` do.
        /// </summary>
        private PMS_TemplateTree TreeCopyFrom
        {
            get => TemplListPanelFrom.TemplateSelected.TemplateTree;
        }

        private PMS_TemplateTree TreeCopyTo
        {
            get => TemplListPanelTo.TemplateSelected.TemplateTree;
        }

        /// <summary>
        /// The node currently selected in the source tree; it is the thing that gets copied, and
        /// its `IsRecursiveSelection` decides whether the subtree goes too.
        /// </summary>
        private PMS_TemplateNode TNodeCopyFrom
        {
            get => (PMS_TemplateNode)TreeCopyFrom.CurrentSelectNode;
        }

        private PMS_TemplateNode TNodeCopyTo
        {
            get => (PMS_TemplateNode)TreeCopyTo.CurrentSelectNode;
        }

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// `action` decides which panel is fixed. In `CopyFrom` mode `nodeForCopy` is the source
        /// and the user picks the target; in `CopyTo` mode it is the target and the user picks the
        /// source.
        /// </summary>
        public TemplateCopyForm(CopyActionType action, PMS_TemplateNode nodeForCopy)
        {
            InitializeComponent();
            CopyAction = action;
            TNodeSourceForCopy = nodeForCopy;
            TemplListPanelFrom.TemplTreeState = PMS_TemplateTree.ModeAction.CopyFrom;
            TemplListPanelTo.TemplTreeState = PMS_TemplateTree.ModeAction.CopyTo;

            // Only the source panel is watched, because only the source tree carries the
            // recursive-selection flag.
            TemplListPanelFrom.TemplateSelectedChange += TemplListPanelFrom_TemplateSelectedChange;

            //set start state
            IsCopyRecurseveSetUser = false;
            
            if (action == CopyActionType.CopyFrom)
            {
                // Chained assignment locks both the template and the node on the fixed side; the
                // prompt text for choosing is hidden there since nothing can be chosen.
                TemplListPanelFrom.TNodeIsFixed = TemplListPanelFrom.TemplIsFixed = true;
                TemplListPanelTo.TNodeIsFixed = TemplListPanelTo.TemplIsFixed = false;
                txt_SelectObjCopyFrom.Visibility = Visibility.Collapsed;
            }

            if (action == CopyActionType.CopyTo)
            {
                TemplListPanelFrom.TNodeIsFixed = TemplListPanelFrom.TemplIsFixed = false;
                TemplListPanelTo.TNodeIsFixed = TemplListPanelTo.TemplIsFixed = true;
                txt_SelectObjCopyTo.Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        #region Event handlers

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Short-circuit order matters. `LoadPanelCopyTo` reads `TNodeCopyFrom`, which needs
            // the source panel already loaded, and if the source fails the target is never loaded
            // before the window closes.
            if (!LoadPanelCopyFrom() || !LoadPanelCopyTo())
            {
                Close();
            }
        }

        private bool LoadPanelCopyFrom()
        {
            // The fixed side is loaded with the main template of the tree that owns
            // `TNodeSourceForCopy`, with that node preselected.
            if (CopyAction == CopyActionType.CopyFrom)
                return TemplListPanelFrom.LoadFixedTmpCopy(((PMS_TemplateTree)TNodeSourceForCopy.Tree).MainTemplate, TNodeSourceForCopy);

            if (CopyAction == CopyActionType.CopyTo) return TemplListPanelFrom.LoadTmpListCopy(null);

            return false;
        }

        private bool LoadPanelCopyTo()
        {
            if (CopyAction == CopyActionType.CopyFrom)
            {
                List<PMS_Template> tCopyFromRecTemplates = null;
                // With a recursive source, its sub templates are handed to the target list loader;
                // otherwise null is passed.
                if (TNodeCopyFrom.IsRecursiveSelection)
                    tCopyFromRecTemplates = TNodeCopyFrom.GetSubTemplates();
                return TemplListPanelTo.LoadTmpListCopy(tCopyFromRecTemplates);
            }

            if (CopyAction == CopyActionType.CopyTo)
                return TemplListPanelTo.LoadFixedTmpCopy(((PMS_TemplateTree)TNodeSourceForCopy.Tree).MainTemplate, TNodeSourceForCopy);

            return false;
        }

        private bool CreateCopy()
        {
            //Try copy to own sub template
            if (TNodeCopyFrom.IsRecursiveSelection)
            {
                var tCopyFromRecTemplates = TNodeCopyFrom.GetSubTemplates();
                var fCopyToIsSubTempl = tCopyFromRecTemplates.Where(t => t.Id == TreeCopyTo.MainTemplate.Id)
                                                             .FirstOrDefault();
                if (fCopyToIsSubTempl != null)
                {
                    UIMessager.Services.Message.MsgInformation.Show(
                        string.Format(PMSModule.Properties.ResourcesMsg.mErTObjCopyBecauseCycle, 
                                      TNodeCopyFrom.Title, TreeCopyTo.MainTemplate.Name));
                    return false;
                }
            }

            try
            {
                // The copy is built from the node's object in its current template, then pasted
                // under the target node's object within the target tree's main template, with the
                // same spares/jobs and recursion flags on both calls.
                var copy = TNodeCopyFrom.TObjectOfCurTempl.CreateCopy(IsCopyWithSparesAndJobsSetUser,
                                                                              TNodeCopyFrom.IsRecursiveSelection);

                copy.PasteCopyTo(((PMS_TemplateTree)TNodeCopyTo.Tree).MainTemplate, TNodeCopyTo.TObject, IsCopyWithSparesAndJobsSetUser,
                                       TNodeCopyFrom.IsRecursiveSelection);
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            { ex.Show(); }
            catch (Exception ex)
            { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.InternalError, ex, true); }

            return false;
        }

        #endregion

        #region Buttons click

        private void BtnCopy_Click(object sender, RoutedEventArgs e)
        {
            // The `TreeCopyFrom`/`TreeCopyTo` properties behind `TNodeCopyFrom`/`TNodeCopyTo`
            // dereference `TemplateSelected`, so the template checks must come first.
            if (TemplListPanelFrom.TemplateSelected == null || TemplListPanelTo.TemplateSelected == null) return;
            if (TNodeCopyFrom == null || TNodeCopyTo == null) return;
            if (CreateCopy())
            {
                // The target tree is reloaded to show the pasted node, keeping `TNodeCopyTo` as
                // the selection.
                TemplListPanelTo.LoadTmpTree(TNodeCopyTo);
                if (CopyAction == CopyActionType.CopyTo)
                    CurrentTreeWasChanged = true;

                InfoMessage.Show(global::Resources.Properties.Resources.mOkCoping, this, 2);
                // When both panels show the same main template, the source tree changed too, so it
                // is reloaded and the recursive flag is reapplied to the fresh tree.
                if (TreeCopyFrom.MainTemplate.Id == TreeCopyTo.MainTemplate.Id)
                {
                    TemplListPanelFrom.LoadTmpTree(TNodeCopyFrom);
                    TemplListPanelFrom_TemplateSelectedChange();
                    if (CopyAction == CopyActionType.CopyFrom)
                        CurrentTreeWasChanged = true;
                }
            }
        }

        

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void chk_IsRecurseve_Click(object sender, RoutedEventArgs e)
        {
            // The new choice is applied to the source tree only when a template is selected,
            // because `TreeCopyFrom` would otherwise dereference null.
            IsCopyRecurseveSetUser = chk_IsRecurseve.IsChecked.Value;
            if (TemplListPanelFrom.TemplateSelected != null)
                TemplListPanelFrom_TemplateSelectedChange();
        }
        #endregion


        #region Handlers

        private void TemplListPanelFrom_TemplateSelectedChange()
        {
            TreeCopyFrom.IsRecursiveSelection = IsCopyRecurseveSetUser;
        }
        #endregion

    }
}
