namespace DBServices.EDM
{
    // The template links to library files and spares keep a change record like the other changing
    // rows, so they are read through IC_LogRecordWithChangeInfo.

    public partial class pms_SpareLib_File : IC_LogRecordWithChangeInfo { }

    public partial class pms_TJob_File : IC_LogRecordWithChangeInfo { }

    public partial class pms_TObject_File : IC_LogRecordWithChangeInfo { }

    public partial class pms_TJob_Spare : IC_LogRecordWithChangeInfo { }

    public partial class pms_TObject_Spare : IC_LogRecordWithChangeInfo { }
}
