/*
 * Holds a spare's previous required number. The value is stored in the owning PMS_Entity_Spare's
 * RequiredNumber_OldCopy field, not in this wrapper, so every wrapper made for the same spare sees
 * the same value. Set_RequiredNumber records the owner's current number only when it differs from
 * the incoming one, and Clear resets it to null. Writes go through the RequiredNumber setter, so
 * PropertyChanged is raised.
 */
namespace DBServices.PMS
{
    #region Using

    using System.ComponentModel;

    #endregion

    public class PMS_RefSpare_OldCopy : INotifyPropertyChanged, PMS_IOldCopy
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #region Propety

        public decimal? RequiredNumber
        {
            // Reads and writes go straight to the owner, and this object keeps no copy of its own.
            get { return Owner.RequiredNumber_OldCopy; }
            set
            {
                Owner.RequiredNumber_OldCopy = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("RequiredNumber"));
            }
        }

        #endregion

        #region Var

        PMS_Entity_Spare Owner { get; set; }

        #endregion

        #region Constructor

        public PMS_RefSpare_OldCopy(PMS_Entity_Spare refSpare)
        {
            Owner = refSpare;
        }

        /// <summary>
        /// Call this before the owner's RequiredNumber is overwritten. If the owner holds 5,
        /// newValue 7 stores 5 as the old copy and returns true, while newValue 5 changes nothing
        /// and returns false. If it is called after the owner is updated, the two values match and
        /// nothing is recorded.
        /// </summary>
        public bool Set_RequiredNumber(decimal newValue)
        {
            var oldValue = Owner.RequiredNumber;
            if (!OldCopyManager.IsEqual(newValue, oldValue))
            {
                // Goes through the property setter, so subscribers are notified of the new old
                // value.
                RequiredNumber = oldValue;
                return true;
            }
            return false;
        }

        public static PMS_RefSpare_OldCopy GetOldCopy(PMS_Entity_Spare refSpare)
        {
            return new PMS_RefSpare_OldCopy(refSpare);
        }

        #endregion

        #region Implementation of PMS_IOldCopy

        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        public void Clear()
        {
            // Clearing also raises PropertyChanged for RequiredNumber.
            RequiredNumber = null;
        }

        #endregion
    }
}
