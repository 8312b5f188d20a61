/*
 * Binding wrapper around a store item: setters write into the wrapped PMS_StoreItem and raise
 * notifications for the property and for values derived from it. The section's full path is not
 * kept up to date on its own; DefineSectionFullPath must be called to compute it by walking the
 * section's parent chain. Add, Save and Delete pass persistence straight to the entity, and Add
 * gives it PMSModuleManager.UpdateChangeInfo as a callback.
 */
#region

using System;
using System.Linq.Expressions;
using DBServices.PMS;
using Resources;
using ViewModelBaseSolutions;
using ViewModelBaseSolutions.Attributes;
using IChangeInfo = DBServices.IChangeInfo;

#endregion

namespace PMSModule.UIEntities
{
    public class UI_StoreItem: ViewModelBaseSolutions.UIEntityHelper.NotificationObjectWithDataErrorInfo, IEntity
    {
        #region Properties

        private PMS_StoreItem _entity { get; set; }

        public int Id
        {
            get { return _entity.Id; }
            set
            {
                _entity.Id = value;
                RaisePropertyChanged(() => Id);
            }
        }

        public String Note
        {
            get { return _entity.Note; }
            set
            {
                _entity.Note = value;
                RaisePropertyChanged(() => Note);
            }
        }

        public int? IdLocation
        {
            get { return _entity.IdLocation; }
            set
            {
                _entity.IdLocation = value;

                RaisePropertyChanged(() => IdLocation);
            }
        }

        public int? IdStoreSection
        {
            get { return _entity.IdStoreSection; }
            set
            {
                _entity.IdStoreSection = value;
                RaisePropertyChanged(() => IdStoreSection);
            }
        }

        public Decimal Number
        {
            get { return _entity.Number; }
            set
            {
                _entity.Number = value;
                RaisePropertyChanged(() => Number);
            }
        }

        public Decimal? NumberMinAdditionaly
        {
            get { return _entity.NumberMinAdditionaly; }
            set
            {
                // A null input is written to the entity as zero, and NumberMin is raised too
                // because it is read from the entity and may change with this value.
                _entity.NumberMinAdditionaly = value.HasValue ? value.Value : Decimal.Zero;
                RaisePropertyChanged(() => NumberMinAdditionaly);
                RaisePropertyChanged(() => NumberMin);
            }
        }

        [DependsOnProperties("NumberMinAdditionaly")]
        public decimal RequiredNumberForObjects => _entity.RequiredNumberForObjects;

        [DependsOnProperties("NumberMinAdditionaly")]
        public decimal NumberMin => _entity.NumberMin;

        public PMS_StoreSection Section
        {
            get { return _entity.Section; }
            set
            {
                _entity.Section = value;
                // Keeps the foreign key in step with the navigation property: null clears
                // IdStoreSection, and any other section sets it to that section's Id.
                _entity.IdStoreSection = value == null ? (int?)null : value.Id;
                RaisePropertyChanged(() => Section);
                RaisePropertyChanged(() => IdStoreSection);
            }
        }

        public PMS_SpareLib SpareLib
            => _entity.SpareLib;

        private string _SectionFullPath;
        /// <summary>
        /// Only DefineSectionFullPath sets this, so it stays stale after Section changes until that
        /// method runs again.
        /// </summary>
        public String SectionFullPath
        {
            get { return _SectionFullPath; }
            private set
            {
                _SectionFullPath = value;
                RaisePropertyChanged(() => SectionFullPath);
            }
        }

        public Boolean WasPropertiesValuesChanged => _entity.WasPropertiesValuesChanged;

        #endregion

        #region Methods

        #region Constructors

        /// <summary>
        /// The flag is passed unchanged to the new PMS_StoreItem.
        /// </summary>
        public UI_StoreItem(bool useNumberMinAdditionaly) =>
            _entity = new PMS_StoreItem(useNumberMinAdditionaly);

        public UI_StoreItem(PMS_StoreItem entity) => _entity = entity;
        #endregion

        public void DefineSectionFullPath()
        {
            if (Section == null)
                SectionFullPath = null;
            else
            {
                String sectionPath = null;
                GetSectionPath(Section, ref sectionPath);

                SectionFullPath = sectionPath;
            }
        }

        /// <summary>
        /// Each call puts the current section's name in front of the path built so far, then moves
        /// on to the parent, so a section "Shelf 2" under "Store A" yields "Store A\Shelf 2"; the
        /// recursion ends at a section that has no parent.
        /// </summary>
        private void GetSectionPath(PMS_StoreSection section, ref String path)
        {
            if (path == null)
                path = section.Name;
            else
                path = $"{section.Name}\\{path}";

            if (section.SectionParent != null)
                GetSectionPath(section.SectionParent, ref path);
        }

        public PMS_StoreItem GetEntity() => _entity;

        public void Add() =>
            _entity.Add(PMSModuleManager.UpdateChangeInfo);

        /// <summary>
        /// Returns whatever the entity's own Save reports.
        /// </summary>
        public Boolean Save() =>
            _entity.Save();

        public void Delete() => _entity.Delete();

        #endregion

        #region Implementation of IEntity

        /// <summary>
        /// Returning null for every column means no property of this wrapper reports a validation
        /// error.
        /// </summary>
        public override String this[String columnName] { get { return null; } }

        #endregion
    }
}
