/*
 * Maps MRV voyage rows to and from package records, using the same pair of converters and shared
 * Package lists as the other converters. The only link resolved is the optional end port. Company
 * imports take the ship's voyage data on every import, with no separate adding branch. Ship
 * imports take only the company's description.
 */
using BaseLib;
using static BaseLib.CommonProgrammInfo;
using DBServices.EDM;
using DBServices.MRV;
using ImportExport.SerializableEntities;
using System.Collections.Generic;

namespace ImportExport.Managers.Converters
{
    #region To SerializableEntity

    /// <summary>
    /// Export side: fills SerializableMRV_Voyage records from MRV_Voyage rows through the Package's
    /// voyage lists.
    /// </summary>
    public class MRV_VoyageToSerializeConverter : ManagedByTwoEntityToSerializeConverter<MRV_Voyage, SerializableMRV_Voyage>, IToConverter
    {
        #region Properties

        protected override List<SerializableMRV_Voyage> Package_ListForAdd
        {
            get { return Package.MRV_VoyagesToAdd; }
            set { Package.MRV_VoyagesToAdd = value; }

        }

        protected override List<SerializableMRV_Voyage> Package_ListForEdit
        {
            get { return Package.MRV_VoyagesToModify; }
            set { Package.MRV_VoyagesToModify = value; }

        }

        #endregion

        #region SetFields

        protected override void SetFields(SerializableMRV_Voyage serializableEntity, MRV_Voyage dbEntity)
        {
            serializableEntity.IdPortEndOuter = dbEntity.IdPortEnd;
            // The end port is optional, and its IDOuter is read only when IdPortEnd is set.
            serializableEntity.IdPortEnd = dbEntity.IdPortEnd == null ? null : dbEntity.PortEnd.IDOuter;
            serializableEntity.DescriptionCompany = dbEntity.Description_Company;
            serializableEntity.DescriptionShip = dbEntity.Description_Ship;
            serializableEntity.Number = dbEntity.Number;
            serializableEntity.IsClose = dbEntity.IsClose;
            serializableEntity.PortEndOther = dbEntity.PortEndOther;
        }

        /// <summary>
        /// Same flags as the HSEQ converters: both export directions, owned by the ship, MRV
        /// project only.
        /// </summary>
        protected override ConverterSpecificity ConverterSpecificity
        {
            get
            {
                return new ConverterSpecificity(true, true, true, new List<ProjectName> { ProjectName.MRV });
            }
        }

        #endregion
    }
    #endregion

    #region From Serialize Entity

    /// <summary>
    /// Import side for voyages, resolving the end port and copying side-specific fields.
    /// </summary>
    public class MRV_VoyageFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializableMRV_Voyage, MRV_Voyage>, IFromConverter
    {
        #region Constructors

        public MRV_VoyageFromSerializeConverter() : base()
        {
            UseChangeNotification = true;
        }

        #endregion

        #region Properties

        protected override List<SerializableMRV_Voyage> AddedList
        {
            get { return Package.MRV_VoyagesToAdd; }
        }

        protected override List<SerializableMRV_Voyage> ModifiedList
        {
            get { return Package.MRV_VoyagesToModify; }
        }

        #endregion

        #region CreateDbEntity

        protected override MRV_Voyage CreateDbEntity()
        {
            return new MRV_Voyage();
        }
        #endregion

        #region CheckRequiredComplexProperty

        /// <summary>
        /// The end port is resolved only on the company module or while IsRecovering is set. A ship
        /// import that is not recovering returns false and keeps the current IdPortEnd.
        /// </summary>
        protected override bool CheckAndSetOptionalComplexProperty(SerializableMRV_Voyage serializeEntity, MRV_Voyage checkedEntity)
        {
            bool isAssigned = false;

            if (AppManager.CommonInfo.Module_IsCompany || IsRecovering)
            {
                var compFieldHelper = new ComplexFieldHelper(DbImportManager);

                int? portEndId = checkedEntity.IdPortEnd;
                // The helper gets the port's IDOuter and the sender's local key, and rewrites
                // portEndId only when it reports a change.
                isAssigned = compFieldHelper.CheckComplexField<MRV_Port>(ref portEndId, out bool isChanged, serializeEntity.IdPortEnd, serializeEntity.IdPortEndOuter);
                if (isChanged)
                    checkedEntity.IdPortEnd = portEndId;
            }

            return isAssigned;
        }
        #endregion

        #region Import

        /// <summary>
        /// Unlike the HSEQ converters, these fields, including IdShip from the import arguments,
        /// are overwritten on every company import, not only when adding.
        /// </summary>
        protected override void ImportAtCompany(SerializableMRV_Voyage serializeEntity, MRV_Voyage entity)
        {
            entity.IdShip = ImportArgs.ShipId;
            entity.Description_Ship = serializeEntity.DescriptionShip;
            entity.IsClose = serializeEntity.IsClose;
            entity.Number = serializeEntity.Number;
            entity.PortEndOther = serializeEntity.PortEndOther;

        }

        /// <summary>
        /// The ship accepts only the company's description.
        /// </summary>
        protected override void ImportAtShip(SerializableMRV_Voyage serializeEntity, MRV_Voyage entity)
        {
            entity.Description_Company = serializeEntity.DescriptionCompany;
        }



        #endregion
    }
    #endregion
}
