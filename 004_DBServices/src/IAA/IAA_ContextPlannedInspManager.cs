/*
 * Keeps one MainContext for a planned inspection. The constructor loads the full inspection into
 * that context. Later edits and deletions are saved only when FullSave calls SaveChanges on it.
 */
using DBServices.EDM;
using System.Data.Objects;
using DBServices.IAA.PlannedInspections;

namespace DBServices.IAA
{
    public class IAA_ContextPlannedInspManager
    {
        private static string connect
        {
            get { return Module.Settings.GetConnectionEDM(EDMType.MainEDM); }
        }

        private IAA_IPlannedInspection _inspection;
        public IAA_IPlannedInspection CurrentInspection
        {
            get { return _inspection; }
        }

        private MainContext _commonContext;

        public IAA_ContextPlannedInspManager(IAA_IPlannedInspection inspection)
        {
            _commonContext = new MainContext(connect);
            _inspection = IAA_InspectionManager.GetFullInspection(inspection, _commonContext);
        }

        public void FullSave()
        {
            _commonContext.SaveChanges();
        }

        public void DeleteObjFormContext(IAA_IAnswer answer)
        {
            // Only marks the answer's entity for deletion in the shared context; the row is
            // removed at the next FullSave.
            _commonContext.DeleteObject(answer.Entity);
        }
    }
}
