/*
 * Three inspection enums; only UI_InspectionState sets explicit numbers, with None at -1 and the
 * other states at 0 through 5.
 */
namespace HSEQModule.UI
{ 
    public enum State
    {
        Empty,
        Agreed,
        Closed
    }

    public enum Status
    {
        None, 
        Overdue, 
        Notification
    }

    public enum UI_InspectionState
    {
        None = -1,
        Edit = 0,
        ReadyForExport = 1,
        WaitingForApprove = 2, 
        ObservationClosing = 3,
        ObservationsClosed = 4,
        InspectionClosed = 5
    }
}
