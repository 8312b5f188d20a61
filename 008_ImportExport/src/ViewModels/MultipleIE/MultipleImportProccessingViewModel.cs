/*
 * Runs a multi-package import in the generic exchange progress view model, with the
 * MuliImportService in _Service doing the work. The constructor loads the packages and the
 * fast-import flag into the service, then starts the run. The overrides give the base class the
 * import's header, failure, end, cancel and wait texts, and the final statistic. All of these come
 * from the resources or from the service's live counters.
 */
using System;
using System.Collections.Generic;
using ImportExport.Managers.MultipleImportExport;
using ImportExport.Properties;
using ImportExport.UI;
using UIMessager.Services.Message;

namespace ImportExport.ViewModels.MultipleIE
{
    using Resources = ImportExport.Properties.Resources;
    /// <summary>
    /// Imports the given packages one after another, in their order.
    /// </summary>
    public class MultipleImportProccessingViewModel : MultipleDataExchangeProccessingViewModel<MuliImportService>
    {
        public MultipleImportProccessingViewModel(List<UI_PackageForImport> packages, bool fastImport)
            : base(fastImport)
        {
            // Initialize must come before RunStartOperation, so the service already holds the
            // package list and flag when the run begins.
            _Service.Initialize(fastImport, packages);
            RunStartOperation();
        }

        protected override string GetStatisticString()
        {
            return _Service.ImportManager.GetStatistic();
        }

        protected override string GetMsg_FailedOne
        {
            get { return Resources.erFailedPackageLoad_MultiImport; }
        }

        protected override void OnFailedExecuteSingle()
        {
            MsgError.Show(GetMsg_FailedOne);
        }

        protected override string GetMsg_EndSuccessfull()
        {
            return Resources.txtMultiImportSuccessful;
        }

        protected override string GetMsg_EndSomeFailed()
        {
            return Resources.txtMultiImportSomeFailed;
        }

        protected override string GetMsg_EndCancel()
        {
            return Resources.txtMultiImportCancel;
        }

        protected override string GetMsg_QuestionAboutCancel()
        {
            return Resources.mCancelImporting;
        }

        protected override string GetMsg_HeaderText
        {
            // With ProccessedNumber 2 of AllNumber 5 the header shows 3 of 5; once all 5 are done,
            // the 6 is capped back to 5.
            get
            {
                // The package being processed, one-based and capped at the total.
                return String.Format(Resources.txtMultiImportingText, _Service.VesselName, _Service.PackageNumber, Math.Min(_Service.ProccessedNumber + 1, _Service.AllNumber), _Service.AllNumber);
            }
        }

        protected override string GetMsg_WaitStopped()
        {
            return Resources.txtExecutingOfStopImport;
        }

        protected override string GetMsg_Wait()
        {
            return Resources.txtExecutingOfImport;
        }
    }
}
