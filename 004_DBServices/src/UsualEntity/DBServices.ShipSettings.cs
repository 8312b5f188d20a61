/*
 * Wraps the settings record of one ship as a ChangingEntity, with change info and a
 * company-managed, one-way export/import specificity. Prefix is stored as null when it is empty.
 * GetForShip either hands its query context to the returned wrapper for editing or disposes it
 * first. Lookups go through getForShip, which also loads the related change-info record.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using DBServices;
using BaseLib;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Metadata.Edm;
using System.Data.EntityClient;

namespace DBServices.UsualEntity
{
    public partial class ShipSetting : ChangingEntity<DBServices.EDM.C_ShipSetting>
    {
        #region (+) Static

        internal static string EntitySetName
        {
            get { return "C_ShipSettings"; }
        }

        internal static string EntityName
        {
            get { return "C_ShipSetting"; }
        }
        
        #endregion (+)

        #region (+) Properties

        public override int Id
        {
            get { return _entity.Id; }
            set { _entity.Id = value; }
        }

        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; RaisePropertyChanged(() => this.IdShip); }
        }

        public string Prefix
        {
            get { return _entity.Prefix; }
            // An empty string is stored as null, so "" and null read back the same, and
            // GetPrefixForShip returns null for both.
            set { _entity.Prefix = !String.IsNullOrEmpty(value) ? value : null; RaisePropertyChanged(() => Prefix); }
        }
        
        /// <summary>
        /// Builds a new value on each read: the company manages the record, export/import is
        /// one-way, and it is not owned by a ship.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                var manager = ChangingEntitySpecificity.Manager.Company;
                var exportImportType = ChangingEntitySpecificity.ExportImportType.OneWay;
                bool isOwnedByShip = false;
                return new ChangingEntitySpecificity(manager, exportImportType, isOwnedByShip);
            }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.ShipSetting; }
        }

        #endregion (+) 

        #region (+) Ctors

        public ShipSetting()
            : base(EntitySetName)
        {
            _entity = new DBServices.EDM.C_ShipSetting();
        }

        public ShipSetting(int id)
            : base(EntitySetName, id)
        {
        }

        internal ShipSetting(DBServices.EDM.C_ShipSetting entity)
            : base(EntitySetName, entity)
        {
        }

        /// <summary>
        /// The given context is kept on the wrapper, so the entity stays tracked by the context it
        /// was read from.
        /// </summary>
        internal ShipSetting(DBServices.EDM.C_ShipSetting entity, DBServices.EDM.MainContext context)
            : base(EntitySetName, entity)
        {
            _context = context;
        }

        #endregion (+) Ctors

        #region (+) Methods

        /// <summary>
        /// Single throws InvalidOperationException when no setting, or more than one setting, has
        /// this id.
        /// </summary>
        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.C_ShipSettings
                .Where(item => item.Id == id).Single();
        }

        internal override ChangingEntity<DBServices.EDM.C_ShipSetting> GetNewChangingIC_EntityObject()
        {
            return new ShipSetting();
        }

        #endregion (+) Methods

        #region (+) Static methods

        /// <summary>
        /// With forEdit true, the open context is passed to the wrapper and is not disposed here.
        /// In every other case it is disposed before returning, including when no setting exists
        /// and null is returned.
        /// </summary>
        public static ShipSetting GetForShip(int? shipId, bool forEdit)
        {
            var context = CreateCurrentContext();
            var se = getForShip(shipId, context);
            if (se == null)
            {
                context.Dispose();
                return null;
            }
            else if (forEdit)
                return new ShipSetting(se, context);
            else
            {
                context.Dispose();
                return new ShipSetting(se);
            }
        }

        public static string GetPrefixForShip(int shipId)
        {
            DBServices.EDM.C_ShipSetting se;
            using (var context = CreateCurrentContext())
            {
                se = getForShip(shipId, context);
            }

            return se == null ? null : se.Prefix;
        }

        /// <summary>
        /// A null shipId applies no filter, so the first setting of any ship is returned; there is
        /// no ordering, so which one is not fixed.
        /// </summary>
        private static DBServices.EDM.C_ShipSetting getForShip(int? shipId, DBServices.EDM.MainContext context)
        {
            IQueryable<DBServices.EDM.C_ShipSetting> list = context.C_ShipSettings.Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName);
            if (shipId != null)
                list = list.Where(item => item.IdShip == shipId);
            return list.FirstOrDefault();
        }     
        #endregion (+) Static methods
    }
}
