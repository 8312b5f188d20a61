namespace DBServices.EDM
{
    // The link rows between a file and its owner name the owner's key after the owner; IC_RefFileInfo
    // reads it as IdOwner.

    public partial class pms_JobOrderItem_File
    {
        int IC_RefFileInfo.IdOwner { get { return IdJobOrderItem; } set { IdJobOrderItem = value; } }
    }

    public partial class pms_SpareOrderItem_File
    {
        int IC_RefFileInfo.IdOwner { get { return IdSpareOrderItem; } set { IdSpareOrderItem = value; } }
    }

    public partial class pms_Requisition_File
    {
        int IC_RefFileInfo.IdOwner { get { return IdRequisition; } set { IdRequisition = value; } }
    }

    public partial class pms_CompanySetting_LogoFile
    {
        int IC_RefFileInfo.IdOwner { get { return IdCompanySetting; } set { IdCompanySetting = value; } }
    }
}
