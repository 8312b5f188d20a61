/*
 * Data holder for a requisition type with a name and an active flag, built on ManagedByCompany.
 * The properties store values without checks.
 */
namespace ImportExport.SerializableEntities
{
    public class SerializablePMS_RequisitionType : ManagedByCompany
    {
        #region Variables

        string _Name;
        /// <summary>
        /// Defaults to false until it is set.
        /// </summary>
        bool _IsActive;

        #endregion

        #region Properties

        public string Name
        {
            set
            {
                _Name = value;
            }
            get
            {
                return _Name;
            }
        }

        public bool IsActive
        {
            set
            {
                _IsActive = value;
            }
            get
            {
                return _IsActive;
            }
        }

        #endregion
    }
}
