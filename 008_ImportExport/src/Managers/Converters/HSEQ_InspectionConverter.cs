/*
 * Maps HSEQ inspection rows to and from their serializable form for exchange packages between the
 * ship and company modules. The to-serialize converter fills a SerializableHSEQ_Inspection from
 * the database row, and its add and modify lists are the Package's inspection lists. The
 * from-serialize converter reads those same two Package lists back. It resolves the
 * inspection-name and inspector keys through ComplexFieldHelper and creates new rows through
 * CreateDbEntity. ImportAtCompany and ImportAtShip copy a different set of fields, depending on
 * which module is importing and whether the record is being added.
 */
using BaseLib;
using static BaseLib.CommonProgrammInfo;
using DBServices.EDM;
using DBServices.HSEQ;
using ImportExport.SerializableEntities;
using System.Collections.Generic;

namespace ImportExport.Managers.Converters
{
    #region To SerializableEntity

    /// <summary>
    /// Export side: binds the add and modify lists to the Package's inspection lists and fills each
    /// serializable record from a database row.
    /// </summary>
    public class HSEQ_InspectionToSerializeConverter : ManagedByTwoEntityToSerializeConverter<HSEQ_Inspection, SerializableHSEQ_Inspection>, IToConverter
    {
        #region Properties

        /// <summary>
        /// The setter lets the base class replace the Package list itself, not only read it.
        /// </summary>
        protected override List<SerializableHSEQ_Inspection> Package_ListForAdd
        {
            get { return Package.HSEQ_InspectionsToAdd; }
            set { Package.HSEQ_InspectionsToAdd = value; }

        }

        protected override List<SerializableHSEQ_Inspection> Package_ListForEdit
        {
            get { return Package.HSEQ_InspectionsToModify; }
            set { Package.HSEQ_InspectionsToModify = value; }

        }

        #endregion

        #region SetFields

        /// <summary>
        /// Each reference is sent as a pair. The ...Outer field gets this database's own key, and
        /// the plain field gets the IDOuter stored on the related row.
        /// </summary>
        protected override void SetFields(SerializableHSEQ_Inspection serializableEntity, HSEQ_Inspection dbEntity)
        {
            serializableEntity.IdInspectionNameOuter = dbEntity.IdInspectionName;
            // InspectionName is read with no null check, unlike Inspector below, so every exported
            // inspection is expected to have a loaded inspection name.
            serializableEntity.IdInspectionName = dbEntity.InspectionName.IDOuter;

            serializableEntity.IdInspectorOuter = dbEntity.IdInspector;
            // The inspector is optional: a null IdInspector yields a null IdInspector in the
            // package without touching the Inspector navigation.
            serializableEntity.IdInspector = dbEntity.IdInspector == null ? null : dbEntity.Inspector.IDOuter;

            serializableEntity.CommentByCompany = dbEntity.CommentByCompany;
            serializableEntity.CommentByShip = dbEntity.CommentByShip;
            serializableEntity.State = dbEntity.InspState;
            serializableEntity.Date = dbEntity.Date;
            serializableEntity.PerformToDate = dbEntity.PerformToDate;
            serializableEntity.InspectorOther = dbEntity.InspectorOther;
            serializableEntity.IsCreatedByCompany = dbEntity.IsCreatedByCompany;
            serializableEntity.Notification = dbEntity.Notification;
            serializableEntity.Port = dbEntity.Port;
        }

        /// <summary>
        /// Arguments map to export-to-ship true, export-to-company true, owned-by-ship true, and
        /// only the MRV project. A new instance and list are built on every read.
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
    /// Import side: reads the same Package lists the export side writes, then resolves keys and
    /// copies fields into HSEQ_Inspection rows.
    /// </summary>
    public class HSEQ_InspectionFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializableHSEQ_Inspection, HSEQ_Inspection>, IFromConverter
    {
        #region Constructors

        public HSEQ_InspectionFromSerializeConverter() : base()
        {
            // Turns on the base class's change-notification behaviour for this entity type.
            UseChangeNotification = true;
        }

        #endregion

        #region Properties

        protected override List<SerializableHSEQ_Inspection> AddedList
        {
            get { return Package.HSEQ_InspectionsToAdd; }
        }

        protected override List<SerializableHSEQ_Inspection> ModifiedList
        {
            get { return Package.HSEQ_InspectionsToModify; }
        }

        #endregion

        #region CreateDbEntity

        protected override HSEQ_Inspection CreateDbEntity()
        {
            return new HSEQ_Inspection();
        }
        #endregion

        #region CheckRequiredComplexProperty

        /// <summary>
        /// The inspector is resolved only for a new record or when running as the ship module. On a
        /// company-side modify the existing IdInspector is kept and false is returned.
        /// </summary>
        protected override bool CheckAndSetOptionalComplexProperty(SerializableHSEQ_Inspection serializeEntity, HSEQ_Inspection checkedEntity)
        {
            bool isAssigned = false;

            if (serializeEntity.ChangeInfo.IsAdding || AppManager.CommonInfo.Module_IsShip)
            {
                var compFieldHelper = new ComplexFieldHelper(DbImportManager);

                int? id = checkedEntity.IdInspector;
                // IdInspector is written back only when the helper reports a change, so an
                // unchanged key is never overwritten.
                isAssigned = compFieldHelper.CheckComplexField<HSEQ_Inspector>(ref id, out bool isChanged, serializeEntity.IdInspector, serializeEntity.IdInspectorOuter);
                if (isChanged)
                    checkedEntity.IdInspector = id;
            }

            return isAssigned;
        }

        /// <summary>
        /// Checks the required inspection-name link, and only while adding; modifications skip it
        /// and return true. If the helper returns true, this method returns false.
        /// </summary>
        protected override bool CheckRequiredComplexProperty(SerializableHSEQ_Inspection serializeEntity, HSEQ_Inspection checkedEntity)
        {
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                var compFieldHelper = new ComplexFieldHelper(DbImportManager);

                bool isChanged;
                // The non-nullable key 0 of a fresh entity is passed as null. For example, a new
                // row with IdInspectionName 0 goes to the helper as null, not as key 0.
                int? id = checkedEntity.IdInspectionName == 0 ? default(int?) : checkedEntity.IdInspectionName;
                isChanged = false;
                if (compFieldHelper.CheckComplexField<HSEQ_InspectionName>(ref id, out isChanged, serializeEntity.IdInspectionName, serializeEntity.IdInspectionNameOuter))
                    return false;
                if (isChanged)
                    checkedEntity.IdInspectionName = id.Value;
            }
            return true;
        }
        #endregion

        #region Import

        /// <summary>
        /// When a record is added, the company takes all the ship-filled fields and stamps IdShip
        /// from the import arguments. On later modifications only CommentByShip is taken, so
        /// company-side edits to the other fields are kept.
        /// </summary>
        protected override void ImportAtCompany(SerializableHSEQ_Inspection serializeEntity, HSEQ_Inspection entity)
        {
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                entity.Date = serializeEntity.Date;
                entity.PerformToDate = serializeEntity.PerformToDate;
                entity.InspectorOther = serializeEntity.InspectorOther;
                entity.IsCreatedByCompany = serializeEntity.IsCreatedByCompany;
                entity.Port = serializeEntity.Port;
                entity.Notification = serializeEntity.Notification;
                entity.InspState = serializeEntity.State;
                entity.IdShip = ImportArgs.ShipId;
            }
            entity.CommentByShip = serializeEntity.CommentByShip;
        }

        /// <summary>
        /// The ship overwrites the dates, state, port, notification and other-inspector text on
        /// every import, along with CommentByCompany. IsCreatedByCompany is set only when adding,
        /// and CommentByShip is never taken from the package.
        /// </summary>
        protected override void ImportAtShip(SerializableHSEQ_Inspection serializeEntity, HSEQ_Inspection entity)
        {
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                entity.IsCreatedByCompany = serializeEntity.IsCreatedByCompany;
            }
            entity.CommentByCompany = serializeEntity.CommentByCompany;
            entity.Date = serializeEntity.Date;
            entity.PerformToDate = serializeEntity.PerformToDate;
            entity.InspectorOther = serializeEntity.InspectorOther;
            entity.Port = serializeEntity.Port;
            entity.Notification = serializeEntity.Notification;
            entity.InspState = serializeEntity.State;
         

        }



        #endregion
    }
    #endregion
}
