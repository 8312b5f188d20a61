/*
 * Gives the UI access to spare manufacturer catalogs. It reads active records from the PMS data
 * layer and converts them to UI objects, wraps them as items, loads single records and their
 * change info, and chooses between deleting and deactivating a catalog. The guarded methods show a
 * UserMsgException's own message, or a generic cant_show error for any other exception, and then
 * return null or false instead of throwing.
 */
using DBServices.PMS;
using ImportExport.Properties;
using PMSModule.Properties;
using PMSModule.UI.Directories;
using PMSModule.UI.Directories;
using ViewModelBaseSolutions.UIEntityHelper;
using System;
using System.Collections.Generic;
using System.Windows;
using UI;
using UIMessager.Services.Message;
using static UIMessager.Services.Message.MsgError;
using UIMessager.Services.UserMsgManager;
using ViewModelBaseSolutions.Services;

namespace PMSModule.ViewModels.Services.Directories
{
    class SpareManufacturerCatalogService : TService<UI_SpareManufacturerCatalog>
    {
        /// <summary>
        /// A new catalog starts active; no other field is set here.
        /// </summary>
        public UI_SpareManufacturerCatalog CreateNew()
        {
            UI_SpareManufacturerCatalog cat = new UI_SpareManufacturerCatalog();
            cat.IsActive = true;
            return cat;
        }

        public List<UI_SpareManufacturerCatalog> GetAll()
        {
            try
            {
                var pmsCols = PMS_SpareManufacturerCatalog.GetAllActive();
                // The active records are copied into a List so they can be handed to the
                // converter.
                var pmsLists = new List<PMS_SpareManufacturerCatalog>();

                foreach (var pms in pmsCols)
                {
                    pmsLists.Add(pms);
                }

                return UIEntityListConvertor.Convert<
                PMS_SpareManufacturerCatalog,
                UI_SpareManufacturerCatalog>(pmsLists);
            }
            catch (UserMsgException ue)
            {
                ue.Show();
                // A null return means the load failed and the error was already shown, so callers
                // must check for it.
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.cant_show, ex, true);
                return null;
            }
        }

        public List<UI_Item<UI_SpareManufacturerCatalog>> GetAll_Items()
        {
            List<UI_SpareManufacturerCatalog> cats = GetAll();

            // A failed load becomes an empty list, so the item collection is still built.
            if (cats == null)
            {
                cats = new List<UI_SpareManufacturerCatalog>();
            }

            return new UI_ItemCollection<
                UI_SpareManufacturerCatalog>(cats, true, false, null);
        }

        public UI_SpareManufacturerCatalog GetById(int id)
        {
            try
            {
                // Any exception from building the catalog by its id is shown and turned into null.
                return new UI_SpareManufacturerCatalog(id);
            }
            catch (UserMsgException ue)
            {
                ue.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.cant_show, ex, true);
                return null;
            }
        }


        public bool LoadChangeInfo(UI_SpareManufacturerCatalog cat)
        {
            try
            {
                // Returns true only if loading the change info threw nothing.
                cat.LoadChangeInfo();
                return true;
            }
            catch (UserMsgException ue)
            {
                ue.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.cant_show, ex, true);
                return false;
            }
        }

        public bool DeleteOrSetUnactive(UI_SpareManufacturerCatalog cat)
        {
            // A null result means the export check failed and was already reported, so nothing is
            // changed.
            bool? wasEv = WasEverExported(cat);

            if (wasEv == null) return false;
            else if (wasEv.Value)
            {
                // An exported catalog is never deleted. Any answer other than No deactivates it.
                // This check runs first, so a catalog that is both exported and used gets the
                // export message.
                if (MsgConfirm.Show(
                    ImportExport.Properties.Resources.mNotDelBecauseWasExported)
                    == MessageBoxResult.No) return false;

                return cat.SetUnActive();
            }
            else if (cat.IsUsedInSpareLib())
            {
                // A catalog used in the spare library is handled the same way, so only a catalog
                // that is neither exported nor used reaches Delete.
                if (MsgConfirm.Show(
                    ResourcesMsg.mNotDelCatalogBecauseHasSpare)
                    == MessageBoxResult.No) return false;

                return cat.SetUnActive();
            }
            else return Delete(cat);
        }

        public bool? WasEverExported(UI_SpareManufacturerCatalog cat)
        {
            try
            {
                // Returns true or false from the catalog, or null after showing an error.
                return cat.WasEverExported();
            }
            catch (UserMsgException ue)
            {
                ue.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.cant_show, ex, true);
                return null;
            }
        }

    }
}
