/*
 * Static helpers that let the PMS screens load, create, add, save, delete and move into templates
 * both spares attached to an owner and spare library entries, by calling the DBServices PMS layer.
 * Most methods wrap their work in a try block that shows a UserMsgException as it is, or shows any
 * other exception under a message category that matches the operation (AddData, SaveData, Delete).
 * They then return false or null, so callers must check the result rather than expect an
 * exception. Before anything is persisted, PMSModuleManager.SetChangeInfoForNewEntity stamps new
 * entities and UpdateChangeInfo stamps existing ones. The delete paths ask the user first and may
 * queue removing commands for ship-owned links before they touch the database.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using UIMessager.Forms;
using UIMessager.Services.Message;
using UserMsg = UIMessager.Services.UserMsgManager.UserMsg;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ResourcesMsg = PMSModule.Properties.ResourcesMsg;

using DBServices;
using DBServices.PMS;

using PMSModule.ViewModels.Services.Requisitions;

using BaseLib;

namespace PMSModule
{
    /// <summary>
    /// Holds no state, so every call stands alone and gets all its context from its arguments.
    /// </summary>
    public static class RefSpareManager
    {
        #region Load query of spares, spareLibs ...
        /// <summary>
        /// The caller's collection is replaced only when the query returns, so on an exception
        /// SpareList keeps its previous contents and the method returns false.
        /// </summary>
        public static bool LoadSpares(
            ref ObservableCollection<PMS_IRefSpare> SpareList, 
            PMS_IChangingEntityExpansion SpareOwner, 
            bool OnlyWithConfirmStates,
            bool LoadSpareWithCatalogInfo)
        {
            try
            {
                SpareList = PMS_RefSpareManager.GetAllForOwner(SpareOwner, OnlyWithConfirmStates, LoadSpareWithCatalogInfo);
                return true;

            }
            catch (UserMsgException userExc) { userExc.Show();}
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Undefined, exc); }
            return false;
        }

        /// <summary>
        /// Works like LoadSpares, except that the owner is only an IChangingEntityBase and no
        /// catalogue info flag is passed.
        /// </summary>
        public static bool LoadSpareLibs(ref ObservableCollection<PMS_SpareLib> SpareList, IChangingEntityBase SpareOwner, bool OnlyWithConfirmStates)
        {
            try
            {
                SpareList = PMS_RefSpareManager.GetAllSpareLibForOwner(SpareOwner, OnlyWithConfirmStates); //get all spareLibs except installed in PMS_TSpares
                return true;
            }
            catch (UserMsgException userExc) { userExc.Show(); }
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Undefined, exc); }
            return false;
        }

        /// <summary>
        /// Loads the library spares that belong to one material catalogue section, with the same
        /// ref and false-on-error contract as the other loaders.
        /// </summary>
        public static bool LoadSparesByMCatalogueSection(
            ref ObservableCollection<PMS_SpareLib> SpareList, PMS_MaterialCatalogueSection section)
        {
            try
            {
                SpareList = PMS_SpareLib.GetAllForCatalogSection(section);
                return true;
            }
            catch (UserMsgException userExc) { userExc.Show(); }
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Undefined, exc); }
            return false;
        }

        /// <summary>
        /// The flag goes straight to GetSparesOfSwarm, and the caller's list is replaced only on
        /// success.
        /// </summary>
        public static bool LoadSparesOfSwarm(ref ObservableCollection<PMS_SpareLib> SpareList, bool onlyWithConfirmStates)
        {
            try
            {
                SpareList = PMS_SpareLib.GetSparesOfSwarm(onlyWithConfirmStates);
                return true;
            }
            catch (UserMsgException userExc) { userExc.Show(); }
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Undefined, exc); }
            return false;
        }

        /// <summary>
        /// Returns null on failure, so callers must null-check before they use the reloaded spare.
        /// </summary>
        public static PMS_IRefSpare ReloadRefSpare(PMS_IRefSpare spareSource)
        {
            try
            {
                return PMS_RefSpareManager.ReloadSpareFrom(spareSource);
            }
            catch (UserMsgException userExc) { userExc.Show(); }
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Undefined, exc); }
            return null;
        }

        /// <summary>
        /// Builds a fresh instance from the source Id and copies only Section and
        /// ManufacturerCatalog from the source onto it. Every other value comes from whatever the
        /// Id constructor supplies.
        /// </summary>
        public static PMS_SpareLib ReloadSpareLib(PMS_SpareLib spareSource)
        {
            try
            {
                return new PMS_SpareLib(spareSource.Id)
                {
                    Section = spareSource.Section,
                    ManufacturerCatalog = spareSource.ManufacturerCatalog
                };
            }
            catch (UserMsgException userExc) { userExc.Show(); }
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Undefined, exc); }
            return null;
        }
        #endregion

        #region Create new (empty) spares, spareLibs ...
        /// <summary>
        /// Has no try block, so exceptions reach the caller. The null argument means the new
        /// reference is not tied to an existing library spare, unlike AddSpareFromLib. The spare is
        /// only created here, and AddNewRefSpare persists it.
        /// </summary>
        public static PMS_IRefSpare CreateRefSpare(PMS_IChangingEntityExpansion spareOwner)
        {
            var newRefSpare = PMS_RefSpareManager.CreateSpareForOwner(
                spareOwner, PMSModuleManager.SetChangeInfoForNewEntity, null);

            return newRefSpare;
        }

        /// <summary>
        /// Links the section both by Id and by object, marks the entry active and stamps it as new.
        /// Nothing is written to the database until AddNewSpareLib is called.
        /// </summary>
        public static PMS_SpareLib CreateSpareLibForMCatalogueSection(PMS_MaterialCatalogueSection section)
        {
            PMS_SpareLib newSpareLib = new PMS_SpareLib()
            {
                IdMaterialCatalogSection = section.Id,
                Section = section,
                IsActive = true,
            };

            PMSModuleManager.SetChangeInfoForNewEntity(newSpareLib);
            return newSpareLib;
        }

        /// <summary>
        /// Template spares are added together with their catalogue references and take the
        /// new-entity stamping callback. Every other spare is treated as a PMS_IRefEntitySpare and
        /// added with its spare.
        /// </summary>
        public static bool AddNewRefSpare(PMS_IRefSpare newRefSpare)
        {
            try
            {
                if (newRefSpare is PMS_IRefTemplEntitySpare)
                {
                    (newRefSpare as PMS_IRefTemplEntitySpare).AddWithSpareWithCatalogRefs(
                        PMSModuleManager.SetChangeInfoForNewEntity);
                }
                else // PMS_IRefEntitySpare : technics, Certificates ..
                { (newRefSpare as PMS_IRefEntitySpare).AddWithSpare(); }

                return true;
            }
            catch (UserMsgException userExc) { userExc.Show(); }
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.AddData, exc); }
            return false;
        }

        public static bool AddSpareFromLib(PMS_SpareLib spareLib, PMS_IChangingEntityExpansion Owner)
        {
            try
            {
                // A duplicate is reported as an information message rather than an error, and the
                // method returns before any entity is created.
                if (PMS_RefSpareManager.IsAlreadyOwnerHasSpare(Owner, spareLib))
                {
                    MsgInformation.Show(ResourcesMsg.mErAlreadyExistSpareInList);
                    return false;
                }

                // Passing spareLib ties the new reference to the existing library entry. This is
                // why the add calls below need UpdateChangeInfo for the existing library data as
                // well as SetChangeInfoForNewEntity.
                var newRefSpare = PMS_RefSpareManager.CreateSpareForOwner(
                    Owner, PMSModuleManager.SetChangeInfoForNewEntity, spareLib);

                if (newRefSpare is PMS_IRefTemplEntitySpare)
                {
                    (newRefSpare as PMS_IRefTemplEntitySpare).AddWithExistedSpareFromLibWithCatalogRefs(
                        PMSModuleManager.UpdateChangeInfo, PMSModuleManager.SetChangeInfoForNewEntity);
                }
                else // PMS_IRefEntitySpare: technics, Certificates ..
                { (newRefSpare as PMS_IRefEntitySpare).AddWithExistedSpareFromLib(PMSModuleManager.UpdateChangeInfo); }

                return true;
            }
            catch (UserMsgException userExc) { userExc.Show(); }
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.AddData, exc); }
            return false;
        }

        /// <summary>
        /// Persists a library spare built by CreateSpareLibForMCatalogueSection through AddComplex
        /// and returns false if that throws.
        /// </summary>
        public static bool AddNewSpareLib(PMS_SpareLib newSpareLib)
        {
            try
            {
                newSpareLib.AddComplex();
                return true;
            }
            catch (UserMsgException userExc) { userExc.Show(); }
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.AddData, exc); }
            return false;
        }
        #endregion

        #region Save changes for spares, spareLibs ...
        /// <summary>
        /// The return value only says that no exception occurred, while WasSaved carries the result
        /// of Save. WasSaved is set before the try block so that it is assigned on the error path
        /// too.
        /// </summary>
        public static bool SaveRefSpare(PMS_IRefSpare refSpare, out bool WasSaved)
        {
            WasSaved = false;
            try
            {
                // Both the reference and its library spare are stamped before Save. The cast
                // assumes refSpare also implements PMS_IChangingEntityExpansion, and if it does
                // not, the cast exception is caught and shown like any other.
                PMSModuleManager.UpdateChangeInfo((PMS_IChangingEntityExpansion)refSpare, true);
                PMSModuleManager.UpdateChangeInfo(refSpare.SpareLib, true);

                WasSaved = refSpare.Save();
                return true;
            }
            catch (UserMsgException userExc) { userExc.Show(); }
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.SaveData, exc); }
            return false;
        }

        /// <summary>
        /// Follows the same contract as SaveRefSpare, but only the library entry itself is stamped.
        /// </summary>
        public static bool SaveSparelib(PMS_SpareLib spareLib, out bool WasSaved)
        {
            WasSaved = false;
            try
            {
                //set current from others catalogues
                PMSModuleManager.UpdateChangeInfo(spareLib, true);
                WasSaved = spareLib.Save();
                return true;
            }
            catch (UserMsgException userExc) { userExc.Show(); }
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.SaveData, exc); }
            return false;
        }
        #endregion

        #region  Delete spares, spareLibs ...
        /// <summary>
        /// Template spares that other references still use get a two-option dialog. Every other
        /// spare gets a plain yes/no confirmation.
        /// </summary>
        public static bool DeleteRefSpare(PMS_IRefSpare refSpare)
        {
            try
            {
                if (refSpare is PMS_IRefTemplEntitySpare &&
                    (refSpare as PMS_IRefTemplEntitySpare).IsExistRefSparesUsedThisTRefSpare())
                {
                    // The position in this list matters: index 0 deletes the dependent spares and
                    // index 1 keeps them, as the checks below read it.
                    var mVariants = new List<MsgSpecialConfirm.ConfirmVariantType>
                    {
                        new MsgSpecialConfirm.ConfirmVariantType(ResourcesMsg.mVariantDelSpares),
                        new MsgSpecialConfirm.ConfirmVariantType(ResourcesMsg.mVariantNotDelSpares)
                    };

                    // Only an explicit No cancels. Any other dialog result goes on to check which
                    // variant was selected.
                    if (MsgSpecialConfirm.Show(ResourcesMsg.mConfirmDelSpareFromList,
                        ResourcesMsg.mWhatToDoInCataloguesUsedTempl, ref mVariants) == MessageBoxResult.No)
                    {
                        return false;
                    }

                    // If neither variant is selected, nothing is deleted but the method still
                    // returns true.
                    if (mVariants[0].IsSelected)
                    {
                        //get spares that will be deleted
                        var SpareRefListForDelete = (refSpare as PMS_IRefTemplEntitySpare).GetRefSparesUsedThisTRefSpare(true); 

                        //create changing commands for updating states
                        foreach (PMS_IRefEntitySpare sparerefInDel in SpareRefListForDelete) //create command for backging incoming
                            PMSModuleManager.CreateRemovingCommandIfRequired(sparerefInDel, (sparerefInDel.Owner as PMS_IIsOwnedByShip).IdShip);

                        //perform the operation in db
                        (refSpare as PMS_IRefTemplEntitySpare).DeleteWithRefSpare(SpareRefListForDelete); 
                    }
                    else if (mVariants[1].IsSelected) //delete
                    { (refSpare as PMS_IRefTemplEntitySpare).DeleteAndFreeRefSparesFromTempl(PMSModuleManager.UpdateChangeInfo); }
                }
                else  //confirm deleting
                {
                    // For a ship-owned owner a removing command is queued before Delete. Owners of
                    // any other kind are deleted without one.
                    if (MsgConfirm.Show(ResourcesMsg.mConfirmDelSpareFromList) == MessageBoxResult.No)
                    { return false; }
                    
                    //for returning incoming update command
                    if(refSpare.Owner is PMS_IIsOwnedByShip)
                        PMSModuleManager.CreateRemovingCommandIfRequired(refSpare as PMS_IRefEntitySpare, (refSpare.Owner as PMS_IIsOwnedByShip).IdShip);
                    refSpare.Delete();
                }

                return true;
            }
            catch (UserMsgException userExc) { userExc.Show(); }
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Delete, exc); }
            return false;
        }

        /// <summary>
        /// flagExchange1C skips every prompt. The entry is deleted outright only when no ship link
        /// has been exported or imported, no store item uses it and, in the company module, no
        /// order item uses it. In every other case it is deactivated through SetUnActive.
        /// </summary>
        public static bool DeleteSpareFromLib(PMS_SpareLib spare, bool requiresCheckingForLinks, bool flagExchange1C = false)
        {
            try
            {
                // isUsed is read once before the prompts. It picks the warning text and later
                // decides between the two hard-delete calls.
                bool isUsed = spare.IsUsedBySomeOne();
                if (!flagExchange1C)
                {
                    // When requiresCheckingForLinks is false, the plain confirmation is shown even
                    // if the spare is in use.
                    if (requiresCheckingForLinks && isUsed)
                    {
                        if (MsgConfirm.Show(ResourcesMsg.mConfirmDelSpareFromLibWithLinksOnIt) == MessageBoxResult.No)
                        { return false; }
                    }
                    else if (MsgConfirm.Show(ResourcesMsg.mConfirmDelSpareFromLib) == MessageBoxResult.No)
                    { return false; }
                }

                spare.LoadSpare_Ship(); //just for checking
                //actually Spare_Ship is not linked with any technics, certificate.. that is in another module
                if (!spare.Spare_ShipList.Any(i => i.HasBeenExportedOrImported))
                    if (!PMS_StoreItem.IsAlreadyExistedStoreItemForSpareLib(spare)) // there aren't thw StoreItems too - so feee spare from catalogue
                    {
                        // Outside the company module the order check is skipped and treated as
                        // false, so the hard delete goes ahead.
                        var _resultTest = (BaseLib.AppManager.CommonInfo.Module_IsCompany)?
                            new SpareOrderItemService().IsAlreadyExistedItemsForSpareLib(spare) : false;

                        // A null result from the order check aborts with false, and nothing has
                        // been changed at that point.
                        if (_resultTest == null)
                            return false;

                        if(_resultTest == false)
                        {
                            // A spare that is in use needs its related entities removed with it.
                            // An unused one is deleted alone.
                            if (isUsed) { spare.DeleteWithRelatedEntities(); }
                            else        { spare.Delete(); }
                            return true;
                        }                        
                    }
                                        
                // This point is reached when a link was exported or imported, when a store item
                // exists, or when order items exist.
                foreach (var i in spare.Spare_ShipList.Where(i => i.HasBeenExportedOrImported))
                    PMSModuleManager.CreateRemovingCommandIfRequired(i); // for returning incoming in other ships it's obligotory otherwise changes aren't donw

                // Collects the ship links that have no order items and passes them to SetUnActive.
                // Outside the company module it stays empty.
                var unChangeableLinksShipSpares = new List<PMS_Spare_Ship>();
                if (BaseLib.AppManager.CommonInfo.Module_IsCompany)
                {
                    foreach (var i in spare.Spare_ShipList.Where(i => i.HasBeenExportedOrImported == false))
                    {
                        // A null result returns false here. By then the removing commands from the
                        // loop above have already been created.
                        var _resultTest = new SpareOrderItemService().IsAlreadyExistedItemsForSpare_Ship(i);
                        if (_resultTest == null)
                            return false;

                        // Links without order items go into the list. Links that have them get a
                        // removing command unconditionally.
                        if (_resultTest == false) unChangeableLinksShipSpares.Add(i);
                        else PMSModuleManager.CreateRemovingCommandAnyway(i);
                    }

                }
                spare.SetUnActive(unChangeableLinksShipSpares);
                return true;               
            }
            catch (UserMsgException userExc) { userExc.Show(); }
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Delete, exc); }
            return false; 
        }

        /// <summary>
        /// Clears the catalogue section on a new instance loaded by Id rather than on the argument,
        /// so the caller's spareLib object still shows the old section after a successful save.
        /// </summary>
        public static bool UnSetFromCatalog(PMS_SpareLib spareLib)
        {
            try
            {
                // The catalogue name from the passed object is shown in the question. Answering No
                // leaves the database untouched.
                if (MsgConfirm.Show(string.Format(ResourcesMsg.mConfirmUnSetSpareFromCatalog, spareLib.Catalogue)) == MessageBoxResult.No)
                { return false; }

                // think about what is going right (because getting from DB new lib by it Id => it hasn't got Changeable Entity parameters)
                var lib = new PMS_SpareLib(spareLib.Id)
                {
                    IdMaterialCatalogSection = null //IMPORTANT 
                };

                PMSModuleManager.UpdateChangeInfo(lib, true);
                lib.Save();

                return true;
            }
            catch (UserMsgException userExc) { userExc.Show(); }
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.SaveData, exc); }
            return false;
        }
        #endregion

        /// <summary>
        /// The confirmation runs outside the try block. The progress window is closed on both the
        /// success path and the error path.
        /// </summary>
        public static bool IncludeInTempl(PMS_IRefEntitySpare SpareRef, ITEntity Owner)
        {
            if (MsgConfirm.Show(ResourcesMsg.mConfirmIncludeInTemplSpare) == MessageBoxResult.No)
            { return false; }

            var wnd = new ProgressForm();
            try
            {
                wnd.Show();
                // @IncludeToTemplate(..)  IMPORTANT IEntity has nothing.
                var Spare =  PMS_RefSpareManager.ReloadSpareFrom(SpareRef) as PMS_IRefEntitySpare;
            
                // The spare is reloaded from the database and cast to PMS_IRefEntitySpare before
                // it is included in the owner's template. Existing entities are stamped with
                // UpdateChangeInfo and new ones with SetChangeInfoForNewEntity.
                Spare.IncludeToTemplate(Owner, PMSModuleManager.UpdateChangeInfo, PMSModuleManager.SetChangeInfoForNewEntity); 
                wnd.Close();
                return true;
            }
            catch (UserMsgException userExc) { userExc.Show(); }
            catch (Exception exc) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.SaveData, exc); }
            // Reached only after an exception was shown, so the window opened above has to be
            // closed here as well.
            wnd.Close();
            return false; 
        }
    }
}
