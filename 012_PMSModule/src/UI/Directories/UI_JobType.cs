/*
 * Wraps a job-type entity for editing in the UI. Name reads and writes the entity directly and
 * raises a change notification. The indexer validates Name, and ChangeInfo shows the entity's
 * change data after LoadChangeInfo.
 */
using DBServices;
using DBServices.PMS;
using ViewModelBaseSolutions.UIEntityHelper;
using System.Linq.Expressions;
using MVVMHelper.Validators;

namespace PMSModule.UI.Directories
{
    public class UI_JobType : UI_ChangingEntity<PMS_JobType>
    {
        #region Properties

        #region Base
        public string Name
        {
            get { return _entity.Name; }
            set
            {
                _entity.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }
        #endregion

        public IChangeInfo ChangeInfo { get { return _entity.ChangeInfoForViewing; } }

        #endregion

        #region Init
        public UI_JobType() : base()
        {
        }
        /// <summary>
        /// Builds the entity from the id, then passes it to the entity constructor.
        /// </summary>
        public UI_JobType(int id) : this(new PMS_JobType(id))
        {

        }
        public UI_JobType(PMS_JobType entity) : base(entity)
        {

        }
        #endregion

        /// <summary>
        /// Raises ChangeInfo after the entity loads, so bound views re-read the loaded data.
        /// </summary>
        public void LoadChangeInfo()
        {
            _entity.LoadChangeInfoForView();
            RaisePropertyChanged(() => ChangeInfo);
        }
        public bool WasEverExported()
        {
            return this._entity.WasEverExported();
        }

        /// <summary>
        /// Lets lists and combo boxes show the name; a null Name gives null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #region Validation
        /// <summary>
        /// Only Name is checked, with the bounds 1 and 1500. Any other column returns null, so it
        /// reports no error.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Name": return ValidatorVM.String_CheckOnEmpty(Name, 1, 1500);
                    default: return null;
                }
            }
        }
        #endregion
    }
}
