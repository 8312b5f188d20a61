/*
 * Copies the current job onto the objects the user has ticked, which it reads through a supplied
 * callback when the copy command runs. The constructor runs the load callback before CopyCommand
 * exists. On success it calls the refresh callback only when the job's own object was a target,
 * then closes the window.
 */
using DBServices.PMS;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using PMSModule.UIEntities;
using UIMessager.Forms;
using UIMessager.Services.Message;
using ViewModelBaseSolutions;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job
{
    public class JobCopyViewModel : WindowViewModel
    {
        Action _onExecuted;
        Func<List<PMS_Object>> _GetCheckedObjects;
        Action _Load;

        public PMSModule.UIEntities.UI_Job CurrentJob
        {
            get;
            private set;
        }

        public DelegateCommand CopyCommand
        {
            get;
            private set;
        }

        public JobCopyViewModel(PMSModule.UIEntities.UI_Job job, Action onExecuted, Action load, Func<List<PMS_Object>> getCheckedObjects)
        {
            _onExecuted = onExecuted;
            _Load = load;
            _GetCheckedObjects = getCheckedObjects;
            CurrentJob = job;
            if (_Load != null)
                _Load();

            CopyCommand = new DelegateCommand(OnCopyCommand_Executed);
        }


        public void OnCopyCommand_Executed()
        {
            // With no source of checked objects, the command silently does nothing.
            if (_GetCheckedObjects == null)
                return;

            List<PMS_Object> checkedObjects = _GetCheckedObjects();

            // An empty selection shows a prompt and returns before any progress form opens.
            if (checkedObjects.Count == 0)
            {
                UIMessager.Services.Message.MsgInformation.Show(PMSModule.Properties.Resources.txtChooseObjectsForJobCopy);
                return;
            }
            // The progress form is closed at the end whether or not the copy succeeds.
            ProgressForm form = new ProgressForm();
            form.Show();
            //Копирование задания
            if (JobManager.Copy(CurrentJob, checkedObjects))
            {
                //Если среди объектов для копии был текущий объект, то выполняется обновление списка заданий для него
                //Иначе данный список не затронут и обновлять его не нужно
                if (checkedObjects.Any(i => i.Id == CurrentJob.IdObject))
                    if (_onExecuted != null)
                        _onExecuted();
                // The window closes only after a successful copy, so a failed copy leaves it open
                // for another attempt.
                CloseView();
            }
            form.Close();
        }


    }

}
