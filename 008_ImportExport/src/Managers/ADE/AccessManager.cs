using BaseLib;
using static ImportExport.Services.ADESettings;
using Shared;

namespace ImportExport.Managers.ADE
{
    /// <summary>
    /// Decides which exchange functions the current user may use; every property returns false
    /// while Module.UserAccess is null.
    /// </summary>
    public static class AccessManager
    {
        /// <summary>
        /// показывать кнопки Экспорт и Импорт 
        /// </summary>
        public static bool IsAllAdeSettings_manage
        {
            // Operator precedence: && binds tighter than ||, so a system administrator passes
            // regardless of ThisComputerAllowed, while an admin needs it.
            get { return CheckModule() && Shared.Module.UserAccess != null && (Shared.Module.UserAccess.IsSysAdmin || Shared.Module.UserAccess.IsAdmin && SysAdminSettings.ThisComputerAllowed); }
        }

        /// <summary>
        /// Доступны админцентр и системный администратор
        /// </summary>
        public static bool IsAdvancedDataExchange_available
        {
            get { return CheckModule() && Shared.Module.UserAccess != null && Shared.Module.UserAccess.IsAdmin && SysAdminSettings.ThisComputerAllowed; }
        }


        /// <summary>
        /// Доступны Доступны только админцентр
        /// </summary>

        public static bool IsServerDataExchange_available
        {
            // Unlike the other admin checks, this does not require ThisComputerAllowed.
            get { return CheckModule() && Shared.Module.UserAccess != null && Shared.Module.UserAccess.IsAdmin && SysAdminSettings.UseServerDataExchange; }
        }
        /// <summary>
        /// Обмен с нескольки компьютерами доступен только в судах
        /// </summary>
        public static bool IsMultiIE_available
        {
            // Does not use CheckModule: allowed on a ship module only, never on a company one.
            get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship && Shared.Module.UserAccess != null && (Shared.Module.UserAccess.IsAdmin && SysAdminSettings.ThisComputerAllowed); }
        }

        /// <summary>
        /// Доступно при включенном PC Company, Module.UserAccess != null,
        /// "админцентру" или "системному администратору" (если на данном компьютере разрешено)
        /// </summary>
        public static bool IsExportToServer_available
        {
            get { return CheckModule() && Shared.Module.UserAccess != null && Shared.Module.UserAccess.IsAdmin && SysAdminSettings.ThisComputerAllowed && AdminSettings.UseExportToServer; }
        }

        /// <summary>
        /// Доступно  при включенном  PC Company,  SysAdmin
        /// «админцентру» или системному администратору (если на данном компьютере разрешено)
        /// </summary>
        public static bool IsImportFromServer_available
        {
            get { return CheckModule() && Shared.Module.UserAccess != null && Shared.Module.UserAccess.IsAdmin && SysAdminSettings.ThisComputerAllowed && AdminSettings.UseImportFromServer; }
        }
        /// <summary>
        /// True for company or ship modules; all other module types get no exchange functions.
        /// </summary>
        public static bool CheckModule()
        {
            return AppManager.CommonInfo.Module_IsCompany || AppManager.CommonInfo.Module_IsShip;
        }

        /// <summary>
        /// Доступно «админцентру» или системному администратору (если на данном компьютере разрешено)
        /// </summary>
        public static bool IsImportFromFolder_available
        {
            get { return CheckModule() && Shared.Module.UserAccess != null && Shared.Module.UserAccess.IsAdmin && SysAdminSettings.ThisComputerAllowed && AdminSettings.UseImportFromFolder; }
        }

        public static bool PingForCheck_available
        {
            // Pinging is needed only when some server exchange runs in a non-manual mode; with
            // both in Manual it returns false.
            get { return (IsImportFromServer_available && AdminSettings.ImportMode != UI.DataChangeMode.Manual) || (IsExportToServer_available && AdminSettings.ExportMode != UI.DataChangeMode.Manual); }
        }
    }
}
