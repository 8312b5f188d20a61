using System;
using System.Windows;
using BaseLib.Services;
using UIMessager.Services.Message;

namespace Shared.Services
{
    /// <summary>
    /// Ends the work of an editing form that is being closed with unsaved changes: asks the user
    /// whether to keep them and, if so, runs the form's adding or saving step.
    /// </summary>
    public static class FormActionsCompletion
    {
        /// <summary>
        /// True when the form may close: the user declined to keep the changes, or the step that
        /// keeps them succeeded. A form in Adding (or Modification) mode keeps them by adding,
        /// any other by saving; the other step stands in when the form gives only one.
        /// </summary>
        public static bool Complate(ActionMode action, Func<bool> adding, Func<bool> saving)
        {
            if (MsgConfirm.Show(Properties.Resources.mConfirmSaveChanges) != MessageBoxResult.Yes)
                return true;

            bool isAdding = action == ActionMode.Adding || action == ActionMode.Modification;
            Func<bool> keep = isAdding ? (adding ?? saving) : (saving ?? adding);
            return keep == null || keep();
        }
    }
}
