/*
 * A dialog that moves one template node under another node in the same main template. The
 * constructor puts one panel in MoveFrom mode and the other in MoveTo mode and stores the node
 * being moved. On Loaded, the form binds the Move command and loads both panels from that node's
 * main template, closing if either load fails. Running Move re-parents the node's object to the
 * object of the node selected in the MoveTo panel, saves it, sets WasMovingDone and closes the
 * form.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using DBServices;
using PMSModule.Properties;
using DBServices.PMS;

namespace PMSModule.Forms.Templates
{
    /// <summary>
    /// Interaction logic for TemplateMoveObjectForm.xaml
    /// </summary>
    public partial class TemplateMoveObjectForm : Window
    {
        #region constructors

        /// <summary>
        /// The panel modes are set here, before Loaded, because the panels are loaded in
        /// Window_Loaded.
        /// </summary>
        public TemplateMoveObjectForm(PMS_TemplateNode nodeForMove)
        {
            InitializeComponent();
            TemplListPanelMoveFrom.TemplTreeState = PMS_TemplateTree.ModeAction.MoveFrom;
            TemplListPanelMoveTo.TemplTreeState = PMS_TemplateTree.ModeAction.MoveTo;
            TNodeSourceForMove = nodeForMove;
        }
        #endregion constructors
 


        #region properties

        /// <summary>
        /// Becomes true only after a successful save in cmdMove_Executed, so the caller can read it
        /// once the dialog has closed.
        /// </summary>
        public bool WasMovingDone
        {
            get;
            private set;
        }

        PMS_TemplateNode TNodeSourceForMove
        {
            get;
            set;
        }
        /// <summary>
        /// This is read again on every CanExecute query, so the Move command follows the current
        /// selection in the destination panel.
        /// </summary>
        PMS_TemplateNode TNodeMoveTo
        {
            get { return (PMS_TemplateNode)TemplListPanelMoveTo.TemplateSelected.TemplateTree.CurrentSelectNode; }
        }

        #endregion properties



        #region methods (private)

        void InitializeCommands()
        {
            var mCmd = new CommandBinding(global::Resources.Services.MenuCommands.Move);
            mCmd.Executed += new ExecutedRoutedEventHandler(cmdMove_Executed);
            mCmd.CanExecute += new CanExecuteRoutedEventHandler(cmdMove_CanExecute);
            // The binding goes on the window itself, so the Move command works only while this
            // form is open; Window_Unloaded removes it again.
            CommandBindings.Add(mCmd);
        }
        void ClearCommands()
        {
            CommandBindings.Clear();
        }

        bool LoadPanelMoveFrom()
        {
            // The source node is passed as the second argument so that the panel is fixed on the
            // node being moved; the MoveTo panel receives null here.
            if (TemplListPanelMoveFrom.LoadFixedTmpCopy(((PMS_TemplateTree)TNodeSourceForMove.Tree).MainTemplate, TNodeSourceForMove))
            {
                TemplListPanelMoveFrom.TemplateSelected.TemplateTree.IsRecursiveSelection = true;
                return true;
            }
            return false;
        }
        bool LoadPanelMoveTo()
        {
            if (TemplListPanelMoveTo.LoadFixedTmpCopy(((PMS_TemplateTree)TNodeSourceForMove.Tree).MainTemplate, null))
            {
                // Tells the destination tree which node is being moved, then expands the tree to
                // the node's current position.
                TemplListPanelMoveTo.TemplateSelected.TemplateTree.TNodeSourceMoving = TNodeSourceForMove;
                TemplListPanelMoveTo.TemplateSelected.TemplateTree.ExpandNodeByID(TNodeSourceForMove.ID, false, false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the object's parent Id changes: change info is loaded first and then updated, so
        /// the save keeps the move's change data. On any exception the user is shown a message,
        /// false is returned and the form stays open.
        /// </summary>
        bool Move()
        {
            try
            {
                TNodeSourceForMove.TObjectOfCurTempl.LoadChangeInfo();
                TNodeSourceForMove.TObjectOfCurTempl.IdParent = TNodeMoveTo.TObjectOfCurTempl.Id;
                PMSModuleManager.UpdateChangeInfo(TNodeSourceForMove.TObjectOfCurTempl, true);

                TNodeSourceForMove.TObjectOfCurTempl.Save();
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Save, ex, true); }
            return false;
        }

        #endregion methods (private)



        #region handlers

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
            // Because of the short-circuit ||, the MoveTo panel is not loaded when the MoveFrom
            // panel fails.
            if (!LoadPanelMoveFrom() || !LoadPanelMoveTo())
                Close();
        }
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }


        private void cmdMove_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (TNodeSourceForMove == null || TNodeMoveTo == null) return;

            if (Move())
            {
                WasMovingDone = true;
                InfoMessage.Show(global::Resources.Properties.Resources.mOkMoving);
                Close();
            }
        }
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        void cmdMove_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = TNodeSourceForMove != null && TNodeMoveTo != null;
        }

        #endregion handlers
    }
}
