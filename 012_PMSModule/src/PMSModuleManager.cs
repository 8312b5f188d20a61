using BaseLib;
using Converters;
using DBServices;
using DBServices.EDM;
using DBServices.PMS;
using DBServices.UsualEntity;
using ImportExport;
using PMSModule.Forms.Fleet.VesselCatalogue;
using PMSModule.Forms.Templates;
using PMSModule.Properties;
using Resources.Properties;
using ReportsHelper;
using Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using UIMessager;
using UIMessager.Services;
using static UIMessager.Services.Message.MsgError;
using UIMessager.Services.UserMsgManager;

namespace PMSModule
{
    /// <summary>
    /// Central helpers for change tracking, entity exchange state and removal commands, each of
    /// which depends on the running module type.
    /// </summary>
    public static class PMSModuleManager
    {
        /// <summary>
        /// Определяет, необходимо ли создавать команду на удаление для сущности
        /// </summary>
        public static bool IsRequiredRemovingCommandForEntity<CEntity>(CEntity entity)
                                                                      where CEntity: PMS_IChangingEntityExpansion
        {
            // Removal commands exist only in the fleet and fleet-manager modules; other modules
            // never exchange entities.
            if(AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Ship &&
               AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company) return false;
            if (entity.IsOwnedByParticularShip) return WasEntityOwnedByShipEverExportedImported(entity);
            return false;//На приватные сущности должнены выполняться только вставки и обновления
                         //(например, после того как вышел релиз, на новое поле в этой сущности навесили значения по умолчанию,
                         //нужно, чтобы обновление этих данных в уже существующих записях было)
        }

        /// <summary>
        /// Создает команду на удаление сущности.
        /// </summary>
        /// <param name="entity">Сущность, для которой создается команда</param>
        public static void CreateRemovingCommandIfRequired<CEntity>(CEntity entity) where CEntity: PMS_IChangingEntityExpansion, PMS_IIsOwnedByShip
            => CreateRemovingCommandIfRequired(entity, entity.IdShip);

        /// <summary>
        /// Skips the export check and always records a removal command with the entity's own ship.
        /// </summary>
        public static void CreateRemovingCommandAnyway<CEntity>(CEntity entity) where CEntity : PMS_IChangingEntityExpansion, PMS_IIsOwnedByShip
          => entity.CreateRemovingCommand(entity.IdShip, DateTime.Now, false);

        /// <summary>
        /// Создает команду на удаление сущности.
        /// </summary>
        /// <param name="entity">Сущность, для которой создается команда</param>
        /// <param name="idShip">Id судна, которому принадлежит сущность (параметр передается отдельно, так как 
        /// в классах сущностей поле idShip часто cнаружи проставляется только в методе сохранения нового объекта)</param>
        public static void CreateRemovingCommandIfRequired<CEntity>(CEntity entity, int? idShip) where CEntity : PMS_IChangingEntityExpansion
        {
            // The command carries the current local time and the flag false, which marks an
            // ordinary deletion rather than a rejected receipt.
            if (IsRequiredRemovingCommandForEntity(entity))
            {
                entity.CreateRemovingCommand(idShip, DateTime.Now, false);
            }
        }

        /// <summary>
        /// Создает команду на удаление сущности, так как было отменено подтверждение её получения на судне
        /// </summary>
        /// <param name="entity">Сущность, для которой создается команда</param>
        public static void CreateRemovingCommandAsResultOfReject<CEntity>(CEntity entity) where CEntity: PMS_IChangingEntityExpansion, PMS_IIsOwnedByShip
            => CreateRemovingCommandAsResultOfReject(entity, entity.IdShip);

        /// <summary>
        /// Создает команду на удаление сущности, так как было отменено подтверждение её получения на судне.
        /// </summary>
        /// <param name="entity">Сущность, для которой создается команда</param>
        /// <param name="idShip">Id судна, которому принадлежит сущность (параметр передается отдельно, так как 
        /// в классах сущностей поле idShip часто cнаружи проставляется только в методе сохранения нового объекта)</param>
        public static void CreateRemovingCommandAsResultOfReject<CEntity>(CEntity entity, int? idShip) where CEntity : PMS_IChangingEntityExpansion
        {
            if (IsRequiredRemovingCommandForEntity(entity))
            {
                // idShip.Value throws when no ship is given, unlike the ordinary variant, which
                // passes a null id through.
                entity.CreateRemovingCommand(idShip.Value, DateTime.Now, true);
            }
        }

        /// <summary>
        /// Создает для указанной сущности команду на удаление на всех судах, которым
        /// экспортировалась сущность
        /// </summary>
        public static void CreateRemovingCommandsForAllShips<CEntity>(CEntity entity)
                                                                                          where CEntity : PMS_IChangingEntityExpansion
        {
            // Only the fleet-manager module sends to several ships, so other modules return
            // without a command.
            if (AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company) return;

            // ToList never returns null, so the following check does not filter anything; an empty
            // ship list yields a call with an empty list.
            var ships = Shared.ShipManager.GetShipList(false, false, true).ToList();
            if (ships == null) return;

            List<Ship> shipsForCommand = new List<Ship>();
            foreach (var s in ships)
                if(WasEntityEverExportedToShip(entity, s)) shipsForCommand.Add(s);

            // One timestamp is shared by the commands for all selected ships.
            entity.CreateRemovingCommandForEachShip(shipsForCommand, DateTime.Now);
        }

        private static EntityState getStateForNewEntity<CEntity>(CEntity entity)
                                                                          where CEntity : PMS_IChangingEntityExpansion
        {
            // On a vessel, new entities wait for acceptance unless their type needs no company
            // acceptance; a super user's entities start one step further along. Other modules
            // accept them at once.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
            {
                if (entity is PMS_INotRequiredAcceptByCompany) return EntityState.Normal;
                if (Module.UserAccess.IsSuperUser) return EntityState.Waiting;
                return EntityState.NormalOnlyEdit;
            }
            else return EntityState.Normal;
        }

        public static void SetChangeInfoForNewEntity<CEntity>(CEntity entity) where CEntity : PMS_IChangingEntityExpansion
        {
            // Creation and modification dates are taken from one reading so a new entity has equal
            // dates.
            DateTime now = DateTime.Now;

            // The creator and the last modifier start as the same current user.
            ChangeInfoRecord info = new ChangeInfoRecord { IdUser = AppManager.CurrentUser.Id, IdUserCreator = AppManager.CurrentUser.Id,
                ModifyDate = now, CreateDate = now, State = getStateForNewEntity(entity) };
            entity.ChangeInfo = info;
        }

        /// <summary>
        /// Обновляет информацию об изменении сущности entity.
        /// </summary>
        /// <param name="updateOnlyIfRequired">Если задан параметр true, обновление информации
        /// выполнится только если параметры объекта изменялись</param>
        public static void UpdateChangeInfo<CEntity>(CEntity entity, bool updateOnlyIfRequired=true) 
                                                                          where CEntity : PMS_IChangingEntityExpansion
        {
            if (entity == null) return;

            // Change info that cannot be loaded leaves the entity unchanged instead of throwing.
            if (entity.ChangeInfo == null) if (!LoadChangeInfo(entity, false)) return;

            // Changes on the entity or on its change record both count; with the flag false the
            // stamp is updated even when nothing changed.
            if (updateOnlyIfRequired && (!entity.WasPropertiesValuesChanged && !entity.ChangeInfo.WasPropertiesValuesChanged)) return;

            entity.ChangeInfo.IdUser = AppManager.CurrentUser.Id;
            entity.ChangeInfo.ModifyDate = DateTime.Now;
        }

        /// <summary>
        /// Загружает информацию об изменении сущности entity.
        /// </summary>
        /// <returns>True, если загрузка прошла успешно, иначе false</returns>
        public static bool LoadChangeInfo<CEntity>(CEntity entity, bool loadLastExImPackageInfo) where CEntity : PMS_IChangingEntityExpansion
        {
            try
            {
                // An independent module never loads the last exchange package, whatever the caller
                // asked for.
                bool needLoadLastExImPack = AppManager.CommonInfo.Module_IsIndependent ? false : loadLastExImPackageInfo;
                entity.LoadFullChangeInfo(needLoadLastExImPack);
                // A load that raises no error but leaves no change info still counts as failure.
                return entity.ChangeInfo != null;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(BaseType.Critical, ex);
            }
            return false;
        }

        /// <summary>
        /// Загружает информацию об актуальном состоянии сущности.
        /// </summary>
        /// <returns>True, если загрузка прошла успешно, иначе false</returns>
        public static bool LoadActualStateForEntity<CEntity>(CEntity entity) where CEntity : PMS_IChangingEntityExpansion
        {
            try
            {
                entity.LoadActualState();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(BaseType.Critical, ex);
            }
            return false;
        }

        public static bool LoadCopy<CEntity>(CEntity entity) where CEntity : PMS_IChangingEntityExpansion
        {
            try
            {
                entity.LoadCopy(ModuleSettings.UserSettings.PeriodNotifyAboutChanges);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(BaseType.Critical, ex);
            }
            return false;
        }

        /// <summary>
        /// Определяет, необходимо ли при импорте на сущность выводить сообщение о том, что она была изменена
        /// </summary>
        public static bool IsRequiredNotifyAboutEntityChangesMadeByImport<CEntity>(CEntity entity) where CEntity : PMS_IChangingEntityExpansion
        {
            return entity.IsRequiredNotifyAboutChangesMadeByImport(ModuleSettings.UserSettings.PeriodNotifyAboutChanges);
        }

        /// <summary>
        /// Определяет, экспортировалась ли когда-либо сущность entity, или она была импортирована хотябы один раз, при условии,
        /// что entity - это приватная сущность судна (для проверки на экспорт разных судам подходит метод WasEntityEverExportedToShip)
        /// </summary>
        public static bool WasEntityOwnedByShipEverExportedImported<CEntity>(CEntity entity) where CEntity: PMS_IChangingEntityExpansion
        {
            // Shared entities must be checked per ship with WasEntityEverExportedToShip, so
            // calling this for them throws.
            if (!entity.IsOwnedByParticularShip) //Используется только для приватных сущностей судна
                throw new Exception("Method id not used for this entity!");

            if(AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Ship &&
               AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company) return false;

            // Change info is loaded on demand because the exchange flags are read from it.
            if (entity.ChangeInfo == null) entity.LoadChangeInfo();
            return entity.HasBeenExportedOrImported;
        }

        /// <summary>
        /// Определяет, экспортировалась ли когда-либо сущность хотябы на одно из судов
        /// </summary>
        public static bool WasEntityEverExported<CEntity>(CEntity entity) where CEntity : PMS_IChangingEntityExpansion
        {
            if(AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Ship &&
               AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company) return false;

            if (entity.ChangeInfo == null) entity.LoadChangeInfo();

            // Shared entities keep no per-entity export flag, so any export after their creation
            // date counts as exported; CreateDate.Value throws when the date is missing.
            if (entity.IsOwnedByParticularShip) return entity.HasBeenExported;
            else return ExportHelper.WasExportLaterThanTheDate(entity.ChangeInfo.CreateDate.Value);
        }

        /// <summary>
        /// Определяет, экспортировалась ли когда-либо сущность entity на судно ship
        /// </summary>
        public static bool WasEntityEverExportedToShip<CEntity>(CEntity entity, Ship ship) where CEntity : PMS_IChangingEntityExpansion
        {
            if(AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company) return false;

            if (entity.ChangeInfo == null) entity.LoadChangeInfo();

            if (entity.IsOwnedByParticularShip) return entity.HasBeenExported; //экспорт, в том числе, на указанное судно, так как указанную сущность с судна можно только создать или удалить,
                                                                               //атрибуты owner-ов существующей сущности неизменны, значит в данном случае
                                                                               //WasExportedPackageReceived() или IsExportedPackageReceived сработает для определенного судна,
                                                                               //которому экспортируется сущность
            else return ExportHelper.WasExportToShipLaterThanTheDate(entity.ChangeInfo.CreateDate.Value, ship);
        }

        /// <summary>
        /// Определяет, была ли последняя загрузка сущности неполной. Если не задана ChangeInfo у сущности -
        /// автоматически вызывает для неё метод LoadChangeInfo
        /// </summary>
        /// <returns>Если последняя загрузка была неполной, возвращает true, иначе false, а также
        /// в случае, если по какой-либо причине невозможно заключить о том, полная или нет была последняя загрузка</returns>
        public static bool WasEntityNotFullImported(PMS_IChangingEntityExpansion entity)
        {
            if (entity.ChangeInfo == null) entity.LoadChangeInfo();
            // Exchange packages are loaded each call so the last import reflects the current
            // database.
            entity.ChangeInfo.LoadExImPackages();

            // With no import at all the answer is false, as the summary states.
            if (entity.ChangeInfo.PackageLastImport == null) return false;

            // WasNotFullLoaded.Value throws if the last import does not record whether it was
            // full.
            return entity.ChangeInfo.PackageLastImport.WasNotFullLoaded.Value;
        }

        /// <summary>
        /// Генерирует из полученного списка записей разновидность списка для ListView
        /// </summary>
        /// <param name="includeAllItem">Если true - добавит в начало списка элемент "Все" </param>
        public static ObservableCollection<EntityItem<T>> GenerateEntityItemList<T>(List<T> entityList, bool includeAllItem,
                                                                                    EntityItemNoneType NoneType) where T : dbEntity
        {
            // Any value outside the three cases leaves the empty text for the none item.
            String noneText = "";
            switch (NoneType)
            {
                case EntityItemNoneType.NotSelected:
                    noneText = Resources.Properties.Resources.txtNotSelected;
                    break;
                case EntityItemNoneType.NonePartition:
                    noneText = PMSModule.Properties.Resources.txtWithoutPartition;
                    break;
                case EntityItemNoneType.Common:
                    noneText = PMSModule.Properties.Resources.txtCommon;
                    break;
            }

            return EntityItemManager.GenerateEntityItemList(entityList, includeAllItem, noneText);
        }

        /// <summary>
        /// Загружает окно редактора шаблона проекта и закрывает его.
        /// </summary>
        /// <param name="selector">Интерфейсы окна</param>
        /// <param name="updateMethod">Метод, выполняемый после закрытия редактора</param>
        public static void OpenTemplateEditor(TemplateEditorForm.TemplEditorSelector selector, UpdateAfterComeBackFromTemplateEditor updateMethod)
        {
            TemplateEditorForm frm = new TemplateEditorForm(selector);
            // ShowDialog blocks until the editor closes, so the update runs only afterwards.
            frm.ShowDialog();

            // The update delegate is optional; its result is ignored.
            updateMethod?.Invoke();
        }

        /// <summary>
        /// Загружает окно каталога судна и закрывает его.
        /// </summary>
        /// <param name="selector">Интерфейсы окна</param>
        /// <param name="updateMethod">Метод, выполняемый после закрытия редактора</param>
        public static void OpenVesselCatalogue(VesselCatalogueForm.VesselCatalogSelector selector, UpdateAfterComeBackFromVesselCatalogue updateMethod)
        {
            VesselCatalogueForm frm = new VesselCatalogueForm(selector);
            frm.ShowDialog();

            updateMethod?.Invoke();
        }

        /// <summary>
        /// Загружает в источник данных списка сортированные в соответствии с эталоном sorter значения 
        /// (см. загрузку в TaskEditorViewModel)
        /// </summary>
        public delegate bool ReloadItemsInDataGrid<TSorter>(TSorter sorter);

        /// <summary>
        /// Сортировка списка, который сортирует источник данных: the sorter is made from the
        /// column's SortMemberPath and the next direction (TSorter(string, ListSortDirection?)),
        /// the items are reloaded with it, and the column shows the direction when they were.
        /// </summary>
        public static void Grid_Sorting<TSorter>(ref DataGridSortingEventArgs e, ReloadItemsInDataGrid<TSorter> reloadItems)
        {
            e.Handled = true;
            DataGridColumn column = e.Column;
            System.ComponentModel.ListSortDirection direction = column.SortDirection == System.ComponentModel.ListSortDirection.Ascending
                ? System.ComponentModel.ListSortDirection.Descending : System.ComponentModel.ListSortDirection.Ascending;
            TSorter sorter = (TSorter)Activator.CreateInstance(typeof(TSorter), column.SortMemberPath, (System.ComponentModel.ListSortDirection?)direction);
            if (reloadItems(sorter))
                column.SortDirection = direction;
        }

        /// <summary>
        /// Обновляет представления, если необходимо, после открытия и закрытия редактора шаблона
        /// </summary>
        public delegate bool UpdateAfterComeBackFromTemplateEditor();

        /// <summary>
        /// Обновляет представления, если необходимо, после открытия и закрытия каталога судна
        /// </summary>
        public delegate bool UpdateAfterComeBackFromVesselCatalogue();

        /// <summary>
        /// Chooses the caption of the list's empty item.
        /// </summary>
        public enum EntityItemNoneType
        {
            NotSelected,
            NonePartition,
            Common
        }
    }
}
