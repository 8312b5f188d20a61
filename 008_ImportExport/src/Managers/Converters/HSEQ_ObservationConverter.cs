/*
 * Maps HSEQ observations between database rows and package records, following the same export,
 * import and key-resolution path as the inspection converter. Each observation carries a required
 * link to its inspection and an optional ship rank. The responsible company person travels as a
 * name, not as a key. Company-side imports mostly accept ship data only when the record is
 * created. Ship-side imports refresh nearly every field from the company each time.
 */
using BaseLib;
using static BaseLib.CommonProgrammInfo;
using DBServices.EDM;
using DBServices.HSEQ;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;
using System.Collections.Generic;

namespace ImportExport.Managers.Converters
{
    #region To SerializableEntity

    /// <summary>
    /// Export side: binds add and modify lists to the Package's observation lists and fills records
    /// from HSEQ_Observation rows.
    /// </summary>
    public class HSEQ_ObservationToSerializeConverter : ManagedByTwoEntityToSerializeConverter<HSEQ_Observation, SerializableHSEQ_Observation>, IToConverter
    {
        #region Properties

        protected override List<SerializableHSEQ_Observation> Package_ListForAdd
        {
            get { return Package.HSEQ_ObservationsToAdd; }
            set { Package.HSEQ_ObservationsToAdd = value; }

        }

        protected override List<SerializableHSEQ_Observation> Package_ListForEdit
        {
            get { return Package.HSEQ_ObservationsToModify; }
            set { Package.HSEQ_ObservationsToModify = value; }

        }

        #endregion

        #region SetFields

        /// <summary>
        /// References use the same pair scheme: the local key goes into ...Outer, and the related
        /// row's IDOuter goes into the plain field.
        /// </summary>
        protected override void SetFields(SerializableHSEQ_Observation serializableEntity, HSEQ_Observation dbEntity)
        {
            serializableEntity.IdInspectionOuter = dbEntity.IdInspection;
            // Inspection is dereferenced without a null check, so exported observations must have
            // their inspection loaded.
            serializableEntity.IdInspection = dbEntity.Inspection.IDOuter;

            serializableEntity.IdRankInShipOuter = dbEntity.IdRankInShip;
            serializableEntity.IdRankInShip = dbEntity.IdRankInShip == null ? null : dbEntity.ResponsibleShipRank.IDOuter;
            // The company person is sent by Name, read through ResponsibleCompanyPerson, and only
            // when IdPersonInCompany is set; otherwise it is null.
            serializableEntity.PersonInCompany = dbEntity.IdPersonInCompany == null ? null : dbEntity.ResponsibleCompanyPerson.Name;

            serializableEntity.ClosedDate = dbEntity.ClosedDate;
            serializableEntity.CommentByCompany = dbEntity.CommentByCompany;
            serializableEntity.CorrectAction = dbEntity.CorrectAction;
            serializableEntity.IsAgreedInCompany = dbEntity.IsAgreedInCompany;
            
            serializableEntity.IsRequiredCompanyAttention = dbEntity.IsRequiredCompanyAttention;
            serializableEntity.Notification = dbEntity.Notification;
            serializableEntity.Observation = dbEntity.Observation;
            serializableEntity.PerformToDate = dbEntity.PerformToDate;
            serializableEntity.Reason = dbEntity.Reason;
            serializableEntity.Type = dbEntity.Type;
            serializableEntity.WarningAction = dbEntity.WarningAction;
        }

        /// <summary>
        /// Export to ship and company, owned by the ship, and limited to the MRV project, matching
        /// the inspection converter.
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
    /// Import side: resolves the inspection and rank links, then copies fields depending on the
    /// importing module.
    /// </summary>
    public class HSEQ_ObservationFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializableHSEQ_Observation, HSEQ_Observation>, IFromConverter
    {
        #region Constructors

        public HSEQ_ObservationFromSerializeConverter() : base()
        {
            UseChangeNotification = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// This list and ModifiedList below read the same Package properties the export converter
        /// writes.
        /// </summary>
        protected override List<SerializableHSEQ_Observation> AddedList
        {
            get { return Package.HSEQ_ObservationsToAdd; }
        }

        protected override List<SerializableHSEQ_Observation> ModifiedList
        {
            get { return Package.HSEQ_ObservationsToModify; }
        }

        #endregion

        #region CreateDbEntity

        protected override HSEQ_Observation CreateDbEntity()
        {
            return new HSEQ_Observation();
        }
        #endregion

        #region CheckRequiredComplexProperty

        /// <summary>
        /// The rank is resolved for new records, or for any record when running as the company
        /// module; otherwise false is returned and IdRankInShip is left as it is.
        /// </summary>
        protected override bool CheckAndSetOptionalComplexProperty(SerializableHSEQ_Observation serializeEntity, HSEQ_Observation checkedEntity)
        {
            bool isAssigned = false;
            // The helper is built before the condition, so it is created even when no lookup
            // follows.
            var compFieldHelper = new ComplexFieldHelper(DbImportManager);

            if (serializeEntity.ChangeInfo.IsAdding || AppManager.CommonInfo.Module_IsCompany)
            {
                int? _rankInShipId = checkedEntity.IdRankInShip;
                // The helper gets the rank's IDOuter from the package and the sender's own key,
                // and may rewrite _rankInShipId in place.
                isAssigned = compFieldHelper.CheckComplexField<Rank>(ref _rankInShipId, out bool isRankInShipChanged, serializeEntity.IdRankInShip, serializeEntity.IdRankInShipOuter);
                if (isRankInShipChanged)
                    checkedEntity.IdRankInShip = _rankInShipId;
            }

            return isAssigned;
        }


        /// <summary>
        /// Checks the inspection link only while adding. A true result from the helper makes the
        /// method return false, while every modification returns true.
        /// </summary>
        protected override bool CheckRequiredComplexProperty(SerializableHSEQ_Observation serializeEntity, HSEQ_Observation checkedEntity)
        {
            var compFieldHelper = new ComplexFieldHelper(DbImportManager);
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                bool isChanged;
                // A 0 key, which is the default for a new entity, is passed as null. For example,
                // IdInspection 0 becomes a null id before lookup.
                int? id = checkedEntity.IdInspection == 0 ? default(int?) : checkedEntity.IdInspection;
                isChanged = false;
                if (compFieldHelper.CheckComplexField<HSEQ_Inspection>(ref id, out isChanged, serializeEntity.IdInspection, serializeEntity.IdInspectionOuter))
                    return false;
                if (isChanged)
                    checkedEntity.IdInspection = id.Value;
            } 
            return true;
        }
        #endregion

        #region Import

        /// <summary>
        /// The company copies the ship's descriptive fields only when the observation is first
        /// added. ClosedDate is refreshed on every import, so closing on the ship always reaches
        /// the company.
        /// </summary>
        protected override void ImportAtCompany(SerializableHSEQ_Observation serializeEntity, HSEQ_Observation entity)
        {
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                entity.CorrectAction = serializeEntity.CorrectAction;
                entity.Reason = serializeEntity.Reason;
                entity.WarningAction = serializeEntity.WarningAction;
                entity.IsRequiredCompanyAttention = serializeEntity.IsRequiredCompanyAttention;
                entity.Notification = serializeEntity.Notification;
                entity.Observation = serializeEntity.Observation;
                entity.PerformToDate = serializeEntity.PerformToDate;
                entity.Type = serializeEntity.Type;
            }
            entity.ClosedDate = serializeEntity.ClosedDate;
        }

        /// <summary>
        /// Every ship import overwrites all these fields from the company, including
        /// IsAgreedInCompany and the person name. ClosedDate is not taken here.
        /// </summary>
        protected override void ImportAtShip(SerializableHSEQ_Observation serializeEntity, HSEQ_Observation entity)
        {
            entity.CommentByCompany = serializeEntity.CommentByCompany;
            entity.CorrectAction = serializeEntity.CorrectAction;
            entity.Reason = serializeEntity.Reason;
            entity.WarningAction = serializeEntity.WarningAction;
            entity.IsAgreedInCompany = serializeEntity.IsAgreedInCompany;
            entity.IsRequiredCompanyAttention = serializeEntity.IsRequiredCompanyAttention;
            entity.Notification = serializeEntity.Notification;
            entity.Observation = serializeEntity.Observation;
            entity.PerformToDate = serializeEntity.PerformToDate;
            entity.Type = serializeEntity.Type;
            // The name string is assigned straight to PersonInCompany; no key lookup is done for
            // the company person.
            entity.PersonInCompany = serializeEntity.PersonInCompany;
        }



        #endregion
    }
    #endregion
}
