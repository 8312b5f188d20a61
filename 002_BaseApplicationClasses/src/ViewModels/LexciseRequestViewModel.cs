/*
 * Lets a form edit a licence request in place. Each editable property reads and writes the
 * request's PublicData and then raises a change notice. The indexer answers a validation query by
 * property name with the validator's result for that field.
 */
namespace BaseApplicationClasses.ViewModels
{
    using BaseLib.Project_features.Lexcises;

    using MVVMHelper.Validators;

    using ViewModelBaseSolutions.UIEntityHelper;

    /// <summary>
    /// The data a user enters into a licence request: who asks (company, user) and, for a ship
    /// module, for which vessel. The computer's name comes from the prepared request.
    /// </summary>
    public class LexciseRequestViewModel : NotificationObjectWithDataErrorInfo
    {
        /// <summary>
        /// The request given to the constructor. Every setter writes into this object, so the
        /// entered values are in it without a separate save step.
        /// </summary>
        public LexciseRequest LexciseRequest { get; private set; }

        public LexciseRequestViewModel(LexciseRequest request)
        {
            // There is no null check, so a null request fails on the first property read.
            LexciseRequest = request;
        }

        public string CompanyName
        {
            get { return LexciseRequest.PublicData.CompanyName; }
            set
            {
                LexciseRequest.PublicData.CompanyName = value;
                // The notice is raised after the write, so a bound view rereads the stored value
                // and validates it again.
                RaisePropertyChanged(() => CompanyName);
            }
        }

        public string UserName
        {
            get { return LexciseRequest.PublicData.UserName; }
            set
            {
                LexciseRequest.PublicData.UserName = value;
                RaisePropertyChanged(() => UserName);
            }
        }

        public string ComputerName
        {
            // Having no setter, it can't be changed through the form, and no change notice is
            // raised for it.
            get { return LexciseRequest.RequestData.ComputerName; }
        }

        public string VesselName
        {
            get { return LexciseRequest.PublicData.VesselName; }
            set
            {
                LexciseRequest.PublicData.VesselName = value;
                RaisePropertyChanged(() => VesselName);
            }
        }

        public string VesselNumber
        {
            get { return LexciseRequest.PublicData.VesselNumber; }
            set
            {
                LexciseRequest.PublicData.VesselNumber = value;
                RaisePropertyChanged(() => VesselNumber);
            }
        }

        public string VesselFlag
        {
            get { return LexciseRequest.PublicData.VesselFlag; }
            set
            {
                LexciseRequest.PublicData.VesselFlag = value;
                RaisePropertyChanged(() => VesselFlag);
            }
        }

        /// <summary>
        /// Every entered field is required; the view checks the vessel's fields only for a ship
        /// module.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    // Each case passes the current value of the field it names to the same
                    // empty-string check.
                    case "CompanyName": return ValidatorVM.String_CheckOnEmpty(CompanyName);
                    case "UserName": return ValidatorVM.String_CheckOnEmpty(UserName);
                    case "VesselName": return ValidatorVM.String_CheckOnEmpty(VesselName);
                    case "VesselNumber": return ValidatorVM.String_CheckOnEmpty(VesselNumber);
                    case "VesselFlag": return ValidatorVM.String_CheckOnEmpty(VesselFlag);
                }
                // Names not listed, such as ComputerName, get null, which means no error.
                return null;
            }
        }
    }
}
