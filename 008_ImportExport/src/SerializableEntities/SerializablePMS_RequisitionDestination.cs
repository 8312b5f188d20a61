/*
 * Carries a requisition destination's name and active flag; everything else comes from its
 * ManagedByCompany base.
 */
using BaseLib;
using DBServices.UsualEntity;
using System;

namespace ImportExport.SerializableEntities
{
    public class SerializablePMS_RequisitionDestination : ManagedByCompany
    {
        #region Preporties

        public String Name { get; set; }

        public Boolean IsActive { get; set; }

        #endregion
    }
}
