/*
 * Wraps the company settings row of pms_CompanySettings together with two pieces kept outside that
 * entity: the UseLastExportDate flag, read and written with raw SQL against
 * pms_InnerCompanySetting, and an optional logo file record. Get loads the first settings row, the
 * flag and the logo link. The setter of UseLastExportDate only marks the flag dirty; the actual
 * write happens inside AddComplex or SaveInTransact through SaveInnerSettingInTransact. AddComplex
 * and SaveComplex run the entity, the flag, a new logo and an optional logo removal in one
 * TransactionScope, accepting every used context after Complete and disposing them in finally.
 */
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Data.Objects.SqlClient;
using System.Transactions;
using System.Collections.Generic;

using DBServices;
using DBServices.EDM;
using DBServices.UsualEntity;
using DBServices.Files;

namespace DBServices.PMS
{
    public class PMS_CompanySetting : ChangingEntity<pms_CompanySetting>
    {
        #region Поля, свойства и методы для обслуживания обязательных компонентов класса

        /// <summary>
        /// Полное имя EntitySet.
        /// </summary>
        internal static string EntitySetName
        {
            // Name of the entity set handed to every base constructor below.
            get { return "pms_CompanySettings"; }
        }

        /// <summary>
        /// Полное имя объекта Entity.
        /// </summary>
        internal static string EntityName
        {
            get { return "pms_CompanySetting"; }
        }

        #endregion
        #region Открытые свойства

        #region Строка. Количество 10

        /// <summary>
        /// Префикс
        /// [Количество 10]
        /// </summary>
        public string Prefix
        {
            get
            {
                return _entity.Prefix;
            }

            set
            {
                _entity.Prefix = value;
                RaisePropertyChanged(() => Prefix);
            }
        }

        #endregion
        #region Логическое значение

        /// <summary>
        /// Скрывать полные имена уведомлений
        /// </summary>
        public bool IsHideFullPath
        {
            get
            {
                return _entity.IsHideFullPath;
            }

            set
            {
                _entity.IsHideFullPath = value;
                RaisePropertyChanged(() => IsHideFullPath);
            }
        }


        /// <summary>
        /// Не давать судам задавать минимальное количество запаса (the company's minimum only)
        /// </summary>
        public bool DisallowMinNumberOnShip
        {
            get { return _entity.DisallowMinNumberOnShip; }
            set
            {
                _entity.DisallowMinNumberOnShip = value;
                RaisePropertyChanged(() => DisallowMinNumberOnShip);
            }
        }

        /// <summary>
        /// Backing value for UseLastExportDate; it does not live on _entity, so Get fills it from
        /// the inner table directly.
        /// </summary>
        private bool _UseLastExportDate;
        /// <summary>
        /// Dirty flag set by every assignment to UseLastExportDate, even one that repeats the
        /// current value, and cleared only after SaveInnerSettingInTransact has written it.
        /// </summary>
        private bool _WasUseLastExportDateChanged;
        /// <summary>
        /// Статистика судов по дате их последнего экспорта. Kept in pms_InnerCompanySetting (schema
        /// 25), which is not sent to ships; written only when it was set.
        /// </summary>
        public bool UseLastExportDate
        {
            get { return _UseLastExportDate; }
            set
            {
                _UseLastExportDate = value;
                _WasUseLastExportDateChanged = true;
                RaisePropertyChanged(() => UseLastExportDate);
            }
        }

        /// <summary>
        /// Does nothing unless the flag was assigned since the last write. The UPDATE has no WHERE
        /// clause and touches every row; ExecuteStoreCommand returns the affected row count, so 0
        /// means the table is empty and a row is inserted instead. Example: on an empty table the
        /// first save runs UPDATE (0 rows) then INSERT; later saves run UPDATE (1 row) and stop
        /// there.
        /// </summary>
        void SaveInnerSettingInTransact(MainContext context)
        {
            if (!_WasUseLastExportDateChanged) return;
            // The single row of the inner settings shares the change-info record of the settings.
            if (context.ExecuteStoreCommand("UPDATE [dbo].[pms_InnerCompanySetting] SET [UseLastExportDate] = {0}", UseLastExportDate) == 0)
                context.ExecuteStoreCommand("INSERT INTO [dbo].[pms_InnerCompanySetting] ([IdChangeInfo], [UseLastExportDate]) VALUES ({0}, {1})", IdChangeInfo, UseLastExportDate);
            // Cleared only after the commands succeed; if either throws, the flag stays set and
            // the next save tries again.
            _WasUseLastExportDateChanged = false;
        }

        #endregion
        #region Файл

        /// <summary>
        /// Stays null when Get finds no logo link for this setting.
        /// </summary>
        private PMS_CompanySettingLogoFileInfo _Logo;
        /// <summary>
        /// Лого
        /// </summary>
        public PMS_CompanySettingLogoFileInfo Logo
        {
            get
            {
                return _Logo;
            }
            set
            {
                _Logo = value;
                RaisePropertyChanged(() => Logo);
            }
        }

        #endregion

        #endregion
        #region Свойства для обслуживания системы кэширования

        /// <summary>
        /// Особенность для технологии отслеживания изменений. Определяет принадлежность объекта.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            // A new descriptor is built on each read: owned by the company and exported one way.
            get
            {
                return new ChangingEntitySpecificity
                (
                    ChangingEntitySpecificity.Manager.Company,
                    ChangingEntitySpecificity.ExportImportType.OneWay,
                    false
                );
            }
        }

        #endregion
        #region Свойства перегрузки Entity Framework

        public override EntityTypeVariant EntityType
        {
            get
            {
                return EntityTypeVariant.Directory;
            }
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор для создания нового объекта.
        /// </summary>
        public PMS_CompanySetting()
            : base(EntitySetName)
        {
        }

        /// <summary>
        /// Конструктор для использования в случае получения уже сохраненного объекта по его Id.
        /// </summary>
        public PMS_CompanySetting(int id)
            : base(EntitySetName, id)
        {
        }

        /// <summary>
        /// Конструктор для внутреннего использования классом ChEntityList.
        /// </summary>
        /// <param name="entity">Объект сущности, которым управляет этот класс в дальнейшем</param>
        internal PMS_CompanySetting(pms_CompanySetting entity)
            : base(EntitySetName, entity)
        {
        }

        /// <summary>
        /// Конструктор для внутреннего использования классом ChEntityList.
        /// </summary>
        /// <param name="entity">Объект сущности, которым управляет этот класс в дальнейшем</param>
        /// <param name="context">Существующий контекст, в котором получен entity</param>
        internal PMS_CompanySetting(pms_CompanySetting entity, MainContext context)
            : base(EntitySetName, entity, context)
        {
        }

        /// <summary>
        /// Фабрика для создания нового контекста и entity по id.
        /// Используется только в конструкторе по id.
        /// </summary>
        protected override void createContextAndEntity(int id)
        {
            // Includes the ChangeInfo navigation so it is loaded with the row; Single throws if no
            // row has this id.
            _context = MainEntity.CreateCurrentContext();
            _entity = _context.pms_CompanySettings
                .Include(ChangeInfoRecord.EntityName)
                .Single(item => item.Id == id);
        }

        #endregion

        #region Перегрузки Entity Framework

        internal override ChangingEntity<pms_CompanySetting> GetNewChangingIC_EntityObject()
        {
            return new PMS_CompanySetting();
        }

        #endregion
        #region Метод для сложного добавления с файлом

        /// <summary>
        /// A null logo is a no-op, so callers can pass the argument straight through.
        /// </summary>
        internal void AddLogoInTransact(PMS_CompanySettingLogoFileInfo logo
            , ref List<UsedContext> listUsedContext)
        {
            if (logo != null)
                logo.AddInTransact(ref listUsedContext);
        }

        /// <summary>
        /// Order matters: the settings are added before the inner flag is written, because the
        /// INSERT there reads IdChangeInfo, and the logo receives IdOwner from Id only after the
        /// settings have been added.
        /// </summary>
        public virtual void AddComplex(PMS_CompanySettingLogoFileInfo logo)
        {
            using (TransactionScope transaction = dbEntity.CreateTransaction())
            {
                List<UsedContext> listUsedContext = new List<UsedContext>();
                try
                {
                    AddInTransact(ref listUsedContext);
                    SaveInnerSettingInTransact(EnsureContext());
                    if (logo != null) logo.IdOwner = Id;
                    AddLogoInTransact(logo, ref listUsedContext);

                    transaction.Complete();
                    foreach (UsedContext context in listUsedContext)
                        context.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (UsedContext context in listUsedContext)
                        context.DisposeContextOnRequest();
                }
            }
        }

        #endregion
        #region Метод для сложного сохранения с файлом

        /// <summary>
        /// Prepares the logo's file data only when its properties changed, writes the inner flag,
        /// then saves the entity. The returned value comes from base.SaveInTransact alone, so a
        /// change to UseLastExportDate by itself is written but does not affect the result.
        /// </summary>
        internal override bool SaveInTransact(ref List<UsedContext> listUsedContext)
        {
            if (Logo != null && Logo.WasPropertiesValuesChanged) Logo.PrepareFileDataBeforSaving(true);
            SaveInnerSettingInTransact(EnsureContext());
            return base.SaveInTransact(ref listUsedContext);
        }

        /// <summary>
        /// Сохранить текущий объект ПОЛНОСТЬЮ с возможностью указания нового вложения для logo или удаления logoForDel. 
        /// </summary>
        public virtual bool SaveComplex(
            PMS_CompanySettingLogoFileInfo logo
            , PMS_CompanySettingLogoFileInfo logoForDel
            )
        {
            // Change info for the settings and for the current logo is updated before the
            // transaction opens.
            UpdateChangeInfo(); if (Logo != null) Logo.UpdateChangeInfo();

            bool wasChanges = false;
            using (TransactionScope transaction = dbEntity.CreateTransaction())
            {
                List<UsedContext> listUsedContext = new List<UsedContext>();
                try
                {
                    // A new logo is tied to this setting and added first; a logo to delete gets
                    // remove commands for the ships that require them before CheckForDelete runs,
                    // and the settings themselves are saved last.
                    if (logo != null) logo.IdOwner = Id;
                    AddLogoInTransact(logo, ref listUsedContext);

                    if (logoForDel != null)
                    {
                        RemoveCommandManager.AddRemovingCommandForEachShipThatRequiredInTransact(logoForDel, ref listUsedContext);
                        logoForDel.CheckForDelete(null);
                    }

                    // wasChanges starts false, so it ends up equal to the SaveInTransact result.
                    wasChanges |= SaveInTransact(ref listUsedContext);

                    transaction.Complete();
                    foreach (UsedContext context in listUsedContext)
                        context.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (UsedContext context in listUsedContext)
                        context.DisposeContextOnRequest();
                }
            }
            return wasChanges;
        }

        #endregion

        /// <summary>
        /// Returns null when pms_CompanySettings has no row. FirstOrDefault over the bool query
        /// gives false when pms_InnerCompanySetting is empty, so a missing inner row reads as an
        /// unset flag.
        /// </summary>
        public static PMS_CompanySetting Get(bool readOnly)
        {
            MainContext context = MainEntity.CreateCurrentContext();

            PMS_CompanySetting setting = null;
            pms_CompanySetting dtSetting = context.pms_CompanySettings.FirstOrDefault();

            if (dtSetting != null)
            {
                bool useLastExportDate = context.ExecuteStoreQuery<bool>("SELECT TOP 1 [UseLastExportDate] FROM [dbo].[pms_InnerCompanySetting]").FirstOrDefault();
                // With readOnly the object is built without a context; otherwise it keeps this
                // context for later saves.
                setting = readOnly ? new PMS_CompanySetting(dtSetting) : new PMS_CompanySetting(dtSetting, context);
                // Assigned to the field rather than the property so the dirty flag stays false and
                // loading does not cause a write on the next save.
                setting._UseLastExportDate = useLastExportDate;

                // The logo is found through the link table by this setting's Id; only the first
                // linked file info is used.
                pms_FileInfo dtLogoInfo = context.pms_CompanySetting_LogoFiles
                    .Where(i=>i.IdCompanySetting==setting.Id).Select(i=>i.pms_FileInfo).FirstOrDefault();

                if (dtLogoInfo != null)
                {
                    setting.Logo = new PMS_CompanySettingLogoFileInfo(dtLogoInfo, context);
                }
            }
            
            // Only the read-only path disposes the context here; an editable object keeps it open.
            if (readOnly) context.Dispose();

            return setting;
        }
    }
}
