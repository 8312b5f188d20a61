namespace DBServices.EDM 
{ 
    public partial class pms_MaterialCatalogue : IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo { }
}
