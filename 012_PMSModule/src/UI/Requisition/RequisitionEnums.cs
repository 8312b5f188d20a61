/*
 * Requisition item kinds and UI status codes; the status values are explicit and 4 is not used.
 */
namespace PMSModule.UI.Requisition
{
    public enum ItemType
    {
        None,
        SpareLib,
        SpareOther
    }

    public enum UIRequisitionStatus
    {
        None = 0,
        Creating = 1,
        Created = 2,
        SentByShip = 3,
        PendingByCompany = 5,
        ClosedByShip = 6,
        ClosedByCompany = 7
    }
}
