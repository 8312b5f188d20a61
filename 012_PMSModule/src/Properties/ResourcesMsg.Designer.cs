namespace PMSModule.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ResourcesMsg {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourcesMsg() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PMSModule.Properties.ResourcesMsg", typeof(ResourcesMsg).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string mAutoPlan_NoPlanItems {
            get {
                return ResourceManager.GetString("mAutoPlan_NoPlanItems", resourceCulture);
            }
        }
        
        public static string mAvailableInNextVersion {
            get {
                return ResourceManager.GetString("mAvailableInNextVersion", resourceCulture);
            }
        }
        
        public static string mAverageCounterValuesSaved {
            get {
                return ResourceManager.GetString("mAverageCounterValuesSaved", resourceCulture);
            }
        }
        
        public static string mCatalog1CNotEdit {
            get {
                return ResourceManager.GetString("mCatalog1CNotEdit", resourceCulture);
            }
        }
        
        public static string mCheckAverageCounterValues {
            get {
                return ResourceManager.GetString("mCheckAverageCounterValues", resourceCulture);
            }
        }
        
        public static string mConfirmAutoPlanning {
            get {
                return ResourceManager.GetString("mConfirmAutoPlanning", resourceCulture);
            }
        }
        
        public static string mConfirmCancelIncludingObjInTempl {
            get {
                return ResourceManager.GetString("mConfirmCancelIncludingObjInTempl", resourceCulture);
            }
        }
        
        public static string mConfirmClearFieldsForSystem {
            get {
                return ResourceManager.GetString("mConfirmClearFieldsForSystem", resourceCulture);
            }
        }
        
        public static string mConfirmCloseRequisition {
            get {
                return ResourceManager.GetString("mConfirmCloseRequisition", resourceCulture);
            }
        }
        
        public static string mConfirmCloseRequisitionAfterClosingItems {
            get {
                return ResourceManager.GetString("mConfirmCloseRequisitionAfterClosingItems", resourceCulture);
            }
        }
        
        public static string mConfirmCopyJob_NewCounter {
            get {
                return ResourceManager.GetString("mConfirmCopyJob_NewCounter", resourceCulture);
            }
        }
        
        public static string mConfirmCopyJob_NoCopyWaitingFile {
            get {
                return ResourceManager.GetString("mConfirmCopyJob_NoCopyWaitingFile", resourceCulture);
            }
        }
        
        public static string mConfirmCopyJob_NoCopyWaitingSpare {
            get {
                return ResourceManager.GetString("mConfirmCopyJob_NoCopyWaitingSpare", resourceCulture);
            }
        }
        
        public static string mConfirmCreateTempllBasedObj {
            get {
                return ResourceManager.GetString("mConfirmCreateTempllBasedObj", resourceCulture);
            }
        }
        
        public static string mConfirmDelCatalog {
            get {
                return ResourceManager.GetString("mConfirmDelCatalog", resourceCulture);
            }
        }
        
        public static string mConfirmDelCounter {
            get {
                return ResourceManager.GetString("mConfirmDelCounter", resourceCulture);
            }
        }
        
        public static string mConfirmDelCounterFromObjList {
            get {
                return ResourceManager.GetString("mConfirmDelCounterFromObjList", resourceCulture);
            }
        }
        
        public static string mConfirmDelCounterType {
            get {
                return ResourceManager.GetString("mConfirmDelCounterType", resourceCulture);
            }
        }
        
        public static string mConfirmDelFileFromLib {
            get {
                return ResourceManager.GetString("mConfirmDelFileFromLib", resourceCulture);
            }
        }
        
        public static string mConfirmDelFileFromList {
            get {
                return ResourceManager.GetString("mConfirmDelFileFromList", resourceCulture);
            }
        }
        
        public static string mConfirmDelItemFromRequisition {
            get {
                return ResourceManager.GetString("mConfirmDelItemFromRequisition", resourceCulture);
            }
        }
        
        public static string mConfirmDelJob {
            get {
                return ResourceManager.GetString("mConfirmDelJob", resourceCulture);
            }
        }
        
        public static string mConfirmDelJobPlanItem {
            get {
                return ResourceManager.GetString("mConfirmDelJobPlanItem", resourceCulture);
            }
        }
        
        public static string mConfirmDelJobType {
            get {
                return ResourceManager.GetString("mConfirmDelJobType", resourceCulture);
            }
        }
        
        public static string mConfirmDelJobWithHistory {
            get {
                return ResourceManager.GetString("mConfirmDelJobWithHistory", resourceCulture);
            }
        }
        
        public static string mConfirmDelObject {
            get {
                return ResourceManager.GetString("mConfirmDelObject", resourceCulture);
            }
        }
        
        public static string mConfirmDelPartition {
            get {
                return ResourceManager.GetString("mConfirmDelPartition", resourceCulture);
            }
        }
        
        public static string mConfirmDelPerson {
            get {
                return ResourceManager.GetString("mConfirmDelPerson", resourceCulture);
            }
        }
        
        public static string mConfirmDelRequisition {
            get {
                return ResourceManager.GetString("mConfirmDelRequisition", resourceCulture);
            }
        }
        
        public static string mConfirmDelRequisitionDepartment {
            get {
                return ResourceManager.GetString("mConfirmDelRequisitionDepartment", resourceCulture);
            }
        }
        
        public static string mConfirmDelRequisitionDestination {
            get {
                return ResourceManager.GetString("mConfirmDelRequisitionDestination", resourceCulture);
            }
        }
        
        public static string mConfirmDelRequisitionManCatalog {
            get {
                return ResourceManager.GetString("mConfirmDelRequisitionManCatalog", resourceCulture);
            }
        }
        
        public static string mConfirmDelRequisitionType {
            get {
                return ResourceManager.GetString("mConfirmDelRequisitionType", resourceCulture);
            }
        }
        
        public static string mConfirmDelSectionCatalog {
            get {
                return ResourceManager.GetString("mConfirmDelSectionCatalog", resourceCulture);
            }
        }
        
        public static string mConfirmDelSpareFromLib {
            get {
                return ResourceManager.GetString("mConfirmDelSpareFromLib", resourceCulture);
            }
        }
        
        public static string mConfirmDelSpareFromLibWithLinksOnIt {
            get {
                return ResourceManager.GetString("mConfirmDelSpareFromLibWithLinksOnIt", resourceCulture);
            }
        }
        
        public static string mConfirmDelSpareFromList {
            get {
                return ResourceManager.GetString("mConfirmDelSpareFromList", resourceCulture);
            }
        }
        
        public static string mConfirmDelStoreItemFromStore {
            get {
                return ResourceManager.GetString("mConfirmDelStoreItemFromStore", resourceCulture);
            }
        }
        
        public static string mConfirmDelStoreLocation {
            get {
                return ResourceManager.GetString("mConfirmDelStoreLocation", resourceCulture);
            }
        }
        
        public static string mConfirmDelStoreReserve {
            get {
                return ResourceManager.GetString("mConfirmDelStoreReserve", resourceCulture);
            }
        }
        
        public static string mConfirmDelStoreSection {
            get {
                return ResourceManager.GetString("mConfirmDelStoreSection", resourceCulture);
            }
        }
        
        public static string mConfirmDelTemplate {
            get {
                return ResourceManager.GetString("mConfirmDelTemplate", resourceCulture);
            }
        }
        
        public static string mConfirmDelTemplCreatedBasedObjNotFull {
            get {
                return ResourceManager.GetString("mConfirmDelTemplCreatedBasedObjNotFull", resourceCulture);
            }
        }
        
        public static string mConfirmDelTGroup {
            get {
                return ResourceManager.GetString("mConfirmDelTGroup", resourceCulture);
            }
        }
        
        public static string mConfirmDelTObject {
            get {
                return ResourceManager.GetString("mConfirmDelTObject", resourceCulture);
            }
        }
        
        public static string mConfirmExcludedSubTemplate {
            get {
                return ResourceManager.GetString("mConfirmExcludedSubTemplate", resourceCulture);
            }
        }
        
        public static string mConfirmExcludeStoreItemFromStoreSection {
            get {
                return ResourceManager.GetString("mConfirmExcludeStoreItemFromStoreSection", resourceCulture);
            }
        }
        
        public static string mConfirmFreeObjectFromTempl {
            get {
                return ResourceManager.GetString("mConfirmFreeObjectFromTempl", resourceCulture);
            }
        }
        
        public static string mConfirmIncludeInTemplFile {
            get {
                return ResourceManager.GetString("mConfirmIncludeInTemplFile", resourceCulture);
            }
        }
        
        public static string mConfirmIncludeInTemplJob {
            get {
                return ResourceManager.GetString("mConfirmIncludeInTemplJob", resourceCulture);
            }
        }
        
        public static string mConfirmIncludeInTemplObj {
            get {
                return ResourceManager.GetString("mConfirmIncludeInTemplObj", resourceCulture);
            }
        }
        
        public static string mConfirmIncludeInTemplSpare {
            get {
                return ResourceManager.GetString("mConfirmIncludeInTemplSpare", resourceCulture);
            }
        }
        
        public static string mConfirmMarkJobPlanAsNotExecute {
            get {
                return ResourceManager.GetString("mConfirmMarkJobPlanAsNotExecute", resourceCulture);
            }
        }
        
        public static string mConfirmPlanJobToPast {
            get {
                return ResourceManager.GetString("mConfirmPlanJobToPast", resourceCulture);
            }
        }
        
        public static string mConfirmPosponeJobWithDeletingPlan {
            get {
                return ResourceManager.GetString("mConfirmPosponeJobWithDeletingPlan", resourceCulture);
            }
        }
        
        public static string mConfirmRejectFile {
            get {
                return ResourceManager.GetString("mConfirmRejectFile", resourceCulture);
            }
        }
        
        public static string mConfirmRejectJob {
            get {
                return ResourceManager.GetString("mConfirmRejectJob", resourceCulture);
            }
        }
        
        public static string mConfirmRejectObject {
            get {
                return ResourceManager.GetString("mConfirmRejectObject", resourceCulture);
            }
        }
        
        public static string mConfirmRejectSpare {
            get {
                return ResourceManager.GetString("mConfirmRejectSpare", resourceCulture);
            }
        }
        
        public static string mConfirmReplaceCounters {
            get {
                return ResourceManager.GetString("mConfirmReplaceCounters", resourceCulture);
            }
        }
        
        public static string mConfirmReqItemCloseWithNullReceipt {
            get {
                return ResourceManager.GetString("mConfirmReqItemCloseWithNullReceipt", resourceCulture);
            }
        }
        
        public static string mConfirmResetCounter {
            get {
                return ResourceManager.GetString("mConfirmResetCounter", resourceCulture);
            }
        }
        
        public static string mConfirmRestartJobWithDeletingPlan {
            get {
                return ResourceManager.GetString("mConfirmRestartJobWithDeletingPlan", resourceCulture);
            }
        }
        
        public static string mConfirmSaveReq {
            get {
                return ResourceManager.GetString("mConfirmSaveReq", resourceCulture);
            }
        }
        
        public static string mConfirmSaveReqAsCreated {
            get {
                return ResourceManager.GetString("mConfirmSaveReqAsCreated", resourceCulture);
            }
        }
        
        public static string mConfirmSendRequisitionToHistory {
            get {
                return ResourceManager.GetString("mConfirmSendRequisitionToHistory", resourceCulture);
            }
        }
        
        public static string mConfirmSetObject {
            get {
                return ResourceManager.GetString("mConfirmSetObject", resourceCulture);
            }
        }
        
        public static string mConfirmStartJobWithDelPlan {
            get {
                return ResourceManager.GetString("mConfirmStartJobWithDelPlan", resourceCulture);
            }
        }
        
        public static string mConfirmStopJob {
            get {
                return ResourceManager.GetString("mConfirmStopJob", resourceCulture);
            }
        }
        
        public static string mConfirmStopJobWithDeletinglPlan {
            get {
                return ResourceManager.GetString("mConfirmStopJobWithDeletinglPlan", resourceCulture);
            }
        }
        
        public static string mConfirmStopOneTimeJob {
            get {
                return ResourceManager.GetString("mConfirmStopOneTimeJob", resourceCulture);
            }
        }
        
        public static string mConfirmTooLargeCounterValue {
            get {
                return ResourceManager.GetString("mConfirmTooLargeCounterValue", resourceCulture);
            }
        }
        
        public static string mConfirmUnSetSpareFromCatalog {
            get {
                return ResourceManager.GetString("mConfirmUnSetSpareFromCatalog", resourceCulture);
            }
        }
        
        public static string mCopyReqSuccess {
            get {
                return ResourceManager.GetString("mCopyReqSuccess", resourceCulture);
            }
        }
        
        public static string mErAlreadyExistFileInList {
            get {
                return ResourceManager.GetString("mErAlreadyExistFileInList", resourceCulture);
            }
        }
        
        public static string mErAlreadyExistSpareInList {
            get {
                return ResourceManager.GetString("mErAlreadyExistSpareInList", resourceCulture);
            }
        }
        
        public static string mErAlreadyExistSpareInStore {
            get {
                return ResourceManager.GetString("mErAlreadyExistSpareInStore", resourceCulture);
            }
        }
        
        public static string mErNotUniqueCatalogNum {
            get {
                return ResourceManager.GetString("mErNotUniqueCatalogNum", resourceCulture);
            }
        }
        
        public static string mErNotUniquePartitionNum {
            get {
                return ResourceManager.GetString("mErNotUniquePartitionNum", resourceCulture);
            }
        }
        
        public static string mErOrderItemSelectSpare {
            get {
                return ResourceManager.GetString("mErOrderItemSelectSpare", resourceCulture);
            }
        }
        
        public static string mErSpareMoveBecauseNotUniqueNum {
            get {
                return ResourceManager.GetString("mErSpareMoveBecauseNotUniqueNum", resourceCulture);
            }
        }
        
        public static string mErStoreItemSelectSection {
            get {
                return ResourceManager.GetString("mErStoreItemSelectSection", resourceCulture);
            }
        }
        
        public static string mErTObjCopyBecauseCycle {
            get {
                return ResourceManager.GetString("mErTObjCopyBecauseCycle", resourceCulture);
            }
        }
        
        public static string mIncludeSpareToMCatalogueWithComfirm {
            get {
                return ResourceManager.GetString("mIncludeSpareToMCatalogueWithComfirm", resourceCulture);
            }
        }
        
        public static string mNotConsumptionBecauseLessAvailableForUse {
            get {
                return ResourceManager.GetString("mNotConsumptionBecauseLessAvailableForUse", resourceCulture);
            }
        }
        
        public static string mNotDecreaseReserveBecauseLessReserve {
            get {
                return ResourceManager.GetString("mNotDecreaseReserveBecauseLessReserve", resourceCulture);
            }
        }
        
        public static string mNotDelCatalogBecauseHasSections {
            get {
                return ResourceManager.GetString("mNotDelCatalogBecauseHasSections", resourceCulture);
            }
        }
        
        public static string mNotDelCatalogBecauseHasSpare {
            get {
                return ResourceManager.GetString("mNotDelCatalogBecauseHasSpare", resourceCulture);
            }
        }
        
        public static string mNotDelCatalogSectionBecauseHasSections {
            get {
                return ResourceManager.GetString("mNotDelCatalogSectionBecauseHasSections", resourceCulture);
            }
        }
        
        public static string mNotDelCatalogSectionBecauseHasSpares {
            get {
                return ResourceManager.GetString("mNotDelCatalogSectionBecauseHasSpares", resourceCulture);
            }
        }
        
        public static string mNotDelCounterFromObjListBecauseIsUsed {
            get {
                return ResourceManager.GetString("mNotDelCounterFromObjListBecauseIsUsed", resourceCulture);
            }
        }
        
        public static string mNotDelCounterTypeBecauseIsUsed {
            get {
                return ResourceManager.GetString("mNotDelCounterTypeBecauseIsUsed", resourceCulture);
            }
        }
        
        public static string mNotDelCounterTypenBecauseWasExported {
            get {
                return ResourceManager.GetString("mNotDelCounterTypenBecauseWasExported", resourceCulture);
            }
        }
        
        public static string mNotDelDepBecauseHasReq {
            get {
                return ResourceManager.GetString("mNotDelDepBecauseHasReq", resourceCulture);
            }
        }
        
        public static string mNotDelJobTypeBecauseHasJobs {
            get {
                return ResourceManager.GetString("mNotDelJobTypeBecauseHasJobs", resourceCulture);
            }
        }
        
        public static string mNotDelJobTypenBecauseWasExported {
            get {
                return ResourceManager.GetString("mNotDelJobTypenBecauseWasExported", resourceCulture);
            }
        }
        
        public static string mNotDelPartitionBecauseHasObjects {
            get {
                return ResourceManager.GetString("mNotDelPartitionBecauseHasObjects", resourceCulture);
            }
        }
        
        public static string mNotDelPartitionBecauseWasExported {
            get {
                return ResourceManager.GetString("mNotDelPartitionBecauseWasExported", resourceCulture);
            }
        }
        
        public static string mNotDelPersonBecauseHasJobs {
            get {
                return ResourceManager.GetString("mNotDelPersonBecauseHasJobs", resourceCulture);
            }
        }
        
        public static string mNotDelStoreLocationBecauseIsUsed {
            get {
                return ResourceManager.GetString("mNotDelStoreLocationBecauseIsUsed", resourceCulture);
            }
        }
        
        public static string mNotDelStoreSectionBecauseHasSections {
            get {
                return ResourceManager.GetString("mNotDelStoreSectionBecauseHasSections", resourceCulture);
            }
        }
        
        public static string mNotDelStoreSectionBecauseHasStoreItems {
            get {
                return ResourceManager.GetString("mNotDelStoreSectionBecauseHasStoreItems", resourceCulture);
            }
        }
        
        public static string mNotDelTGroupBecauseHasTemplates {
            get {
                return ResourceManager.GetString("mNotDelTGroupBecauseHasTemplates", resourceCulture);
            }
        }
        
        public static string mNotDelTypeBecauseHasReq {
            get {
                return ResourceManager.GetString("mNotDelTypeBecauseHasReq", resourceCulture);
            }
        }
        
        public static string mNotExecuteBecauseJobRequisitionExists {
            get {
                return ResourceManager.GetString("mNotExecuteBecauseJobRequisitionExists", resourceCulture);
            }
        }
        
        public static string mNotExecutePlanBecauseItNotFirst {
            get {
                return ResourceManager.GetString("mNotExecutePlanBecauseItNotFirst", resourceCulture);
            }
        }
        
        public static string mNotIncreaseReserveBecauseLessAvailableInStore {
            get {
                return ResourceManager.GetString("mNotIncreaseReserveBecauseLessAvailableInStore", resourceCulture);
            }
        }
        
        public static string mNotRestartJobHasJobRequisition {
            get {
                return ResourceManager.GetString("mNotRestartJobHasJobRequisition", resourceCulture);
            }
        }
        
        public static string mNotStopJobHasJobRequisition {
            get {
                return ResourceManager.GetString("mNotStopJobHasJobRequisition", resourceCulture);
            }
        }
        
        public static string mOkAddFileFromLib {
            get {
                return ResourceManager.GetString("mOkAddFileFromLib", resourceCulture);
            }
        }
        
        public static string mOkAddSpareFromLib {
            get {
                return ResourceManager.GetString("mOkAddSpareFromLib", resourceCulture);
            }
        }
        
        public static string mOkResetCounter {
            get {
                return ResourceManager.GetString("mOkResetCounter", resourceCulture);
            }
        }
        
        public static string mProposeFileFirstProposetForJob {
            get {
                return ResourceManager.GetString("mProposeFileFirstProposetForJob", resourceCulture);
            }
        }
        
        public static string mProposeFileFirstProposetForObj {
            get {
                return ResourceManager.GetString("mProposeFileFirstProposetForObj", resourceCulture);
            }
        }
        
        public static string mProposeFirstFinishImport {
            get {
                return ResourceManager.GetString("mProposeFirstFinishImport", resourceCulture);
            }
        }
        
        public static string mProposeJobFirstProposetForObj {
            get {
                return ResourceManager.GetString("mProposeJobFirstProposetForObj", resourceCulture);
            }
        }
        
        public static string mProposeObjFirstProposetForParent {
            get {
                return ResourceManager.GetString("mProposeObjFirstProposetForParent", resourceCulture);
            }
        }
        
        public static string mProposeSpareFirstProposetForJob {
            get {
                return ResourceManager.GetString("mProposeSpareFirstProposetForJob", resourceCulture);
            }
        }
        
        public static string mProposeSpareFirstProposetForObj {
            get {
                return ResourceManager.GetString("mProposeSpareFirstProposetForObj", resourceCulture);
            }
        }
        
        public static string mSelectFileWithComfirm {
            get {
                return ResourceManager.GetString("mSelectFileWithComfirm", resourceCulture);
            }
        }
        
        public static string mSelectSpareWithComfirm {
            get {
                return ResourceManager.GetString("mSelectSpareWithComfirm", resourceCulture);
            }
        }
        
        public static string mVariantDelFiles {
            get {
                return ResourceManager.GetString("mVariantDelFiles", resourceCulture);
            }
        }
        
        public static string mVariantDelJobs {
            get {
                return ResourceManager.GetString("mVariantDelJobs", resourceCulture);
            }
        }
        
        public static string mVariantDelObjects {
            get {
                return ResourceManager.GetString("mVariantDelObjects", resourceCulture);
            }
        }
        
        public static string mVariantDelSpares {
            get {
                return ResourceManager.GetString("mVariantDelSpares", resourceCulture);
            }
        }
        
        public static string mVariantNotDelFiles {
            get {
                return ResourceManager.GetString("mVariantNotDelFiles", resourceCulture);
            }
        }
        
        public static string mVariantNotDelJobs {
            get {
                return ResourceManager.GetString("mVariantNotDelJobs", resourceCulture);
            }
        }
        
        public static string mVariantNotDelObjects {
            get {
                return ResourceManager.GetString("mVariantNotDelObjects", resourceCulture);
            }
        }
        
        public static string mVariantNotDelSpares {
            get {
                return ResourceManager.GetString("mVariantNotDelSpares", resourceCulture);
            }
        }
        
        public static string mWarnDoClosingItem {
            get {
                return ResourceManager.GetString("mWarnDoClosingItem", resourceCulture);
            }
        }
        
        public static string mWarnRegisterStoreItem {
            get {
                return ResourceManager.GetString("mWarnRegisterStoreItem", resourceCulture);
            }
        }
        
        public static string mWhatToDoInCataloguesUsedTempl {
            get {
                return ResourceManager.GetString("mWhatToDoInCataloguesUsedTempl", resourceCulture);
            }
        }
    }
}
