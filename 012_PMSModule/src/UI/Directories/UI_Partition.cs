/*
 * Wraps a partition entity for editing in the UI. Name and Number read and write the entity
 * directly, and each raises its own change notification. The indexer validates both fields with
 * the same bounds. ChangeInfo shows the entity's change data once LoadChangeInfo has filled it and
 * raised the notification.
 */
using DBServices;
using DBServices.PMS;
using ViewModelBaseSolutions.UIEntityHelper;
using System.Linq.Expressions;
using MVVMHelper.Validators;

namespace PMSModule.UI.Directories
{
    public class UI_Partition : UI_ChangingEntity<PMS_Partition>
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

        /// <summary>
        /// Stored as a string, so it is validated as text rather than as a number.
        /// </summary>
        public string Number
        {
            get { return _entity.Number; }
            set
            {
                _entity.Number = value;
                RaisePropertyChanged(() => Number);
            }
        }
        #endregion

        public IChangeInfo ChangeInfo { get { return _entity.ChangeInfoForViewing; } }

        #endregion

        #region Init
        public UI_Partition() : base()
        {
        }
        /// <summary>
        /// Creates the entity from the id and hands it to the entity constructor.
        /// </summary>
        public UI_Partition(int id) : this(new PMS_Partition(id))
        {

        }
        public UI_Partition(PMS_Partition entity) : base(entity)
        {

        }
        #endregion

        /// <summary>
        /// The notification comes after the load so bound views read the loaded change data.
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
        /// Display text is the name alone; Number is not part of it.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #region Validation
        /// <summary>
        /// Name and Number are each checked with the bounds 1 and 1500. Any other column returns
        /// null, which reports no error.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Name": return ValidatorVM.String_CheckOnEmpty(Name, 1, 1500);
                    case "Number": return ValidatorVM.String_CheckOnEmpty(Number, 1, 1500);
                    default: return null;
                }
            }
        }
        #endregion
    }
}
