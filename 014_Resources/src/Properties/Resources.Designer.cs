namespace Resources.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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

        /// <summary>
        ///   Looks up a localized string similar to mActionNotAvailable.
        /// </summary>
        public static string mActionNotAvailable {
            get {
                return ResourceManager.GetString("mActionNotAvailable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to mCantStopWork.
        /// </summary>
        public static string mCantStopWork {
            get {
                return ResourceManager.GetString("mCantStopWork", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to mConfirmContinueWorking.
        /// </summary>
        public static string mConfirmContinueWorking {
            get {
                return ResourceManager.GetString("mConfirmContinueWorking", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to mConfirmStopWorking.
        /// </summary>
        public static string mConfirmStopWorking {
            get {
                return ResourceManager.GetString("mConfirmStopWorking", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to mErIncorrectInputDate.
        /// </summary>
        public static string mErIncorrectInputDate {
            get {
                return ResourceManager.GetString("mErIncorrectInputDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to mErIncorrectInputDatePeriod.
        /// </summary>
        public static string mErIncorrectInputDatePeriod {
            get {
                return ResourceManager.GetString("mErIncorrectInputDatePeriod", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to mFileDownloadOk.
        /// </summary>
        public static string mFileDownloadOk {
            get {
                return ResourceManager.GetString("mFileDownloadOk", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to mFileNotLoaded.
        /// </summary>
        public static string mFileNotLoaded {
            get {
                return ResourceManager.GetString("mFileNotLoaded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to mFileSizeTooLarge.
        /// </summary>
        public static string mFileSizeTooLarge {
            get {
                return ResourceManager.GetString("mFileSizeTooLarge", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to mNoResultSearch.
        /// </summary>
        public static string mNoResultSearch {
            get {
                return ResourceManager.GetString("mNoResultSearch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to mOkCoping.
        /// </summary>
        public static string mOkCoping {
            get {
                return ResourceManager.GetString("mOkCoping", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to mOkMoving.
        /// </summary>
        public static string mOkMoving {
            get {
                return ResourceManager.GetString("mOkMoving", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtAdd.
        /// </summary>
        public static string txtAdd {
            get {
                return ResourceManager.GetString("txtAdd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtAll.
        /// </summary>
        public static string txtAll {
            get {
                return ResourceManager.GetString("txtAll", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtAnswer_NA.
        /// </summary>
        public static string txtAnswer_NA {
            get {
                return ResourceManager.GetString("txtAnswer_NA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtAnswer_NS.
        /// </summary>
        public static string txtAnswer_NS {
            get {
                return ResourceManager.GetString("txtAnswer_NS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtAnswer_No.
        /// </summary>
        public static string txtAnswer_No {
            get {
                return ResourceManager.GetString("txtAnswer_No", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtAnswer_Yes.
        /// </summary>
        public static string txtAnswer_Yes {
            get {
                return ResourceManager.GetString("txtAnswer_Yes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtCopy.
        /// </summary>
        public static string txtCopy {
            get {
                return ResourceManager.GetString("txtCopy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtDelete.
        /// </summary>
        public static string txtDelete {
            get {
                return ResourceManager.GetString("txtDelete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtDirectoryNotExist.
        /// </summary>
        public static string txtDirectoryNotExist {
            get {
                return ResourceManager.GetString("txtDirectoryNotExist", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtDownloadFile.
        /// </summary>
        public static string txtDownloadFile {
            get {
                return ResourceManager.GetString("txtDownloadFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtDownloadPackage.
        /// </summary>
        public static string txtDownloadPackage {
            get {
                return ResourceManager.GetString("txtDownloadPackage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtEdit.
        /// </summary>
        public static string txtEdit {
            get {
                return ResourceManager.GetString("txtEdit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtEnterData.
        /// </summary>
        public static string txtEnterData {
            get {
                return ResourceManager.GetString("txtEnterData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtEnterFloatDataPositive.
        /// </summary>
        public static string txtEnterFloatDataPositive {
            get {
                return ResourceManager.GetString("txtEnterFloatDataPositive", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtEnterIntInRange.
        /// </summary>
        public static string txtEnterIntInRange {
            get {
                return ResourceManager.GetString("txtEnterIntInRange", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtEnterNotLessValue.
        /// </summary>
        public static string txtEnterNotLessValue {
            get {
                return ResourceManager.GetString("txtEnterNotLessValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtEnterNotMoreValue.
        /// </summary>
        public static string txtEnterNotMoreValue {
            get {
                return ResourceManager.GetString("txtEnterNotMoreValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtEnterStringLength.
        /// </summary>
        public static string txtEnterStringLength {
            get {
                return ResourceManager.GetString("txtEnterStringLength", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtFile.
        /// </summary>
        public static string txtFile {
            get {
                return ResourceManager.GetString("txtFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtFiles.
        /// </summary>
        public static string txtFiles {
            get {
                return ResourceManager.GetString("txtFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtLoadingData.
        /// </summary>
        public static string txtLoadingData {
            get {
                return ResourceManager.GetString("txtLoadingData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtMove.
        /// </summary>
        public static string txtMove {
            get {
                return ResourceManager.GetString("txtMove", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtNotSelected.
        /// </summary>
        public static string txtNotSelected {
            get {
                return ResourceManager.GetString("txtNotSelected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtNotSpecified.
        /// </summary>
        public static string txtNotSpecified {
            get {
                return ResourceManager.GetString("txtNotSpecified", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtOpenFile.
        /// </summary>
        public static string txtOpenFile {
            get {
                return ResourceManager.GetString("txtOpenFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtRankList.
        /// </summary>
        public static string txtRankList {
            get {
                return ResourceManager.GetString("txtRankList", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtRankListForFleet.
        /// </summary>
        public static string txtRankListForFleet {
            get {
                return ResourceManager.GetString("txtRankListForFleet", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtSearch.
        /// </summary>
        public static string txtSearch {
            get {
                return ResourceManager.GetString("txtSearch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtSelect.
        /// </summary>
        public static string txtSelect {
            get {
                return ResourceManager.GetString("txtSelect", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtSelectFile.
        /// </summary>
        public static string txtSelectFile {
            get {
                return ResourceManager.GetString("txtSelectFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtView.
        /// </summary>
        public static string txtView {
            get {
                return ResourceManager.GetString("txtView", resourceCulture);
            }
        }
    }
}
