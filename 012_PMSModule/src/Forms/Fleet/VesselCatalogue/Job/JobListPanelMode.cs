/*
 * Two display modes for a job list panel, with no explicit numeric values.
 */
namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    public enum JobListPanelMode
    {
        JobsOfObject,
        JobsForQuickPlanning
    }
}
