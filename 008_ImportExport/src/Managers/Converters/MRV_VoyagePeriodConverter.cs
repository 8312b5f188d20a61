/*
 * Converts MRV voyage periods between database rows and package records through the shared Package
 * lists. A period needs its voyage, and it optionally references start and end ports. The period
 * type travels as an int and is cast back to MRV_PeriodType on import. The company takes the
 * measured voyage data from the ship on every import. The ship takes back only the company
 * description and the IsMRV flag.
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
    /// Export side: fills SerializableMRV_VoyagePeriod records from MRV_VoyagePeriod rows.
    /// </summary>
    public class MRV_VoyagePeriodToSerializeConverter : ManagedByTwoEntityToSerializeConverter<MRV_VoyagePeriod, SerializableMRV_VoyagePeriod>, IToConverter
    {
        #region Properties

        protected override List<SerializableMRV_VoyagePeriod> Package_ListForAdd
        {
            get { return Package.MRV_VoyagePeriodsToAdd; }
            set { Package.MRV_VoyagePeriodsToAdd = value; }

        }

        protected override List<SerializableMRV_VoyagePeriod> Package_ListForEdit
        {
            get { return Package.MRV_VoyagePeriodsToModify; }
            set { Package.MRV_VoyagePeriodsToModify = value; }

        }

        #endregion

        #region SetFields

        protected override void SetFields(SerializableMRV_VoyagePeriod serializableEntity, MRV_VoyagePeriod dbEntity)
        {
            // Only the local voyage key is sent. No IDOuter for the voyage is exported, and the
            // import side later passes null in its place.
            serializableEntity.IdVoyageOuter = dbEntity.IdVoyage;
            serializableEntity.IdPortStartOuter = dbEntity.IdPortStart;
            // Both ports are optional and are each dereferenced only when their key is set.
            serializableEntity.IdPortStart = dbEntity.IdPortStart == null ? null : dbEntity.PortStart.IDOuter;
            serializableEntity.IdPortEndOuter = dbEntity.IdPortEnd;
            serializableEntity.IdPortEnd = dbEntity.IdPortEnd == null ? null : dbEntity.PortEnd.IDOuter;
            // The enum is sent as its int value and is reversed by the cast in ImportAtCompany.
            serializableEntity.PeriodType = (int)dbEntity.PeriodType;
            serializableEntity.IsMRV = dbEntity.IsMRV;

            serializableEntity.PortStartOther = dbEntity.PortStartOther;
            serializableEntity.PortEndOther = dbEntity.PortEndOther;
            serializableEntity.DescriptionCompany = dbEntity.Description_Company;
            serializableEntity.DescriptionShip = dbEntity.Description_Ship;
            serializableEntity.DateTimeStart = dbEntity.DateTimeStart;
            serializableEntity.DateTimeEnd = dbEntity.DateTimeEnd;
            serializableEntity.Distance = dbEntity.Distance;
            serializableEntity.AmountOfCargo = dbEntity.AmountOfCargo;
            serializableEntity.HeatFuel = dbEntity.HeatFuel;
            serializableEntity.DynamicFuel = dbEntity.DynamicFuel;
            serializableEntity.IsPortEndOtherEC = dbEntity.IsPortEndOtherEC;
            serializableEntity.IsPortStartOtherEC = dbEntity.IsPortStartOtherEC;
            serializableEntity.DurationInHours = dbEntity.DurationInHours;
            serializableEntity.CargoVolume = dbEntity.CargoVolume;
        }

        /// <summary>
        /// Both export directions, ship-owned, MRV project only, as in the voyage converter.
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
    /// Import side: resolves the voyage and port links, then copies fields by module.
    /// </summary>
    public class MRV_VoyagePeriodFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializableMRV_VoyagePeriod, MRV_VoyagePeriod>, IFromConverter
    {
        #region Constructors

        public MRV_VoyagePeriodFromSerializeConverter() : base()
        {
            UseChangeNotification = true;
        }

        #endregion

        #region Properties

        protected override List<SerializableMRV_VoyagePeriod> AddedList
        {
            get { return Package.MRV_VoyagePeriodsToAdd; }
        }

        protected override List<SerializableMRV_VoyagePeriod> ModifiedList
        {
            get { return Package.MRV_VoyagePeriodsToModify; }
        }

        #endregion

        #region CreateDbEntity

        protected override MRV_VoyagePeriod CreateDbEntity()
        {
            return new MRV_VoyagePeriod();
        }
        #endregion


        #region CheckRequiredComplexProperty

        /// <summary>
        /// Ports are resolved only on the company module or while IsRecovering is set. Because
        /// isAssigned is reassigned by the second call, the returned value reflects only the
        /// end-port check.
        /// </summary>
        protected override bool CheckAndSetOptionalComplexProperty(SerializableMRV_VoyagePeriod serializeEntity, MRV_VoyagePeriod checkedEntity)
        {
            bool isAssigned = false;

            var compFieldHelper = new ComplexFieldHelper(DbImportManager);
            if (AppManager.CommonInfo.Module_IsCompany || IsRecovering)
            {
                int? _portStartId = checkedEntity.IdPortStart;
                // Each port key is written back only when its own change flag is set, so one port
                // can change without the other.
                isAssigned = compFieldHelper.CheckComplexField<MRV_Port>(ref _portStartId, out bool isStartChanged, serializeEntity.IdPortStart, serializeEntity.IdPortStartOuter);
                if (isStartChanged)
                    checkedEntity.IdPortStart = _portStartId;

                int? _portEndId = checkedEntity.IdPortEnd;
                isAssigned = compFieldHelper.CheckComplexField<MRV_Port>(ref _portEndId, out bool isEndChanged, serializeEntity.IdPortEnd, serializeEntity.IdPortEndOuter);
                if (isEndChanged)
                    checkedEntity.IdPortEnd = _portEndId;
            }
            return isAssigned;
        }


        /// <summary>
        /// The voyage link is checked only when adding, and modifications return true. A true
        /// result from the helper makes this method return false.
        /// </summary>
        protected override bool CheckRequiredComplexProperty(SerializableMRV_VoyagePeriod serializeEntity, MRV_VoyagePeriod checkedEntity)
        {
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                var compFieldHelper = new ComplexFieldHelper(DbImportManager);

                bool isChanged;
                // A default 0 voyage key is passed as null. For example, a new period with
                // IdVoyage 0 goes to the lookup with a null id.
                int? id = checkedEntity.IdVoyage == 0 ? default(int?) : checkedEntity.IdVoyage;
                isChanged = false;
                // The inner id argument is null because export fills only IdVoyageOuter, so the
                // lookup has only the sender's voyage key.
                if (compFieldHelper.CheckComplexField<MRV_Voyage>(ref id, out isChanged, null, serializeEntity.IdVoyageOuter))
                    return false;
                if (isChanged)
                    checkedEntity.IdVoyage = id.Value;
            }
            return true;
        }
        #endregion

        #region Import

        /// <summary>
        /// All measured voyage data from the ship overwrites the company row on every import, with
        /// no adding-only branch. IdShip and IsMRV are not set here.
        /// </summary>
        protected override void ImportAtCompany(SerializableMRV_VoyagePeriod serializeEntity, MRV_VoyagePeriod entity)
        {
            entity.AmountOfCargo = serializeEntity.AmountOfCargo;
            entity.CargoVolume = serializeEntity.CargoVolume;
            entity.DateTimeEnd = serializeEntity.DateTimeEnd;
            entity.DateTimeStart = serializeEntity.DateTimeStart;
            entity.Description_Ship = serializeEntity.DescriptionShip;
            entity.Distance = serializeEntity.Distance;
            entity.DurationInHours = serializeEntity.DurationInHours;
            entity.DynamicFuel = serializeEntity.DynamicFuel;
            entity.HeatFuel = serializeEntity.HeatFuel;
            entity.IsPortEndOtherEC = serializeEntity.IsPortEndOtherEC;
            entity.IsPortStartOtherEC = serializeEntity.IsPortStartOtherEC;
            // The cast accepts any int and does not check it against the defined MRV_PeriodType
            // values.
            entity.PeriodType = (MRV_PeriodType)serializeEntity.PeriodType;
            entity.PortEndOther = serializeEntity.PortEndOther;
            entity.PortStartOther = serializeEntity.PortStartOther;
        }

        /// <summary>
        /// The ship takes only the company's description and the IsMRV flag, which the company side
        /// never imports.
        /// </summary>
        protected override void ImportAtShip(SerializableMRV_VoyagePeriod serializeEntity, MRV_VoyagePeriod entity)
        {
            entity.Description_Company = serializeEntity.DescriptionCompany;
            entity.IsMRV = serializeEntity.IsMRV;
        }

        #endregion
    }
    #endregion
}
