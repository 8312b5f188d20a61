using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

namespace DBServices.PMS
{
    /// <summary>
    /// Ссылки владельцев на запасные части: создание ссылки нужного владельцу вида, списки ссылок и
    /// запасных частей библиотеки владельца.
    /// </summary>
    public static class PMS_RefSpareManager
    {
        /// <summary>
        /// A new link of the owner (not stored) to the library spare (a new library spare when null),
        /// given change info; a catalogue link gets the ship's spare of the library spare.
        /// </summary>
        public static PMS_IRefSpare CreateSpareForOwner(IChangingEntity owner, PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod, PMS_SpareLib spareLib)
        {
            if (spareLib == null)
            {
                spareLib = new PMS_SpareLib();
                setChangeInfoMethod(spareLib);
            }
            if (owner is PMS_TObject || owner is PMS_TJob)
            {
                PMS_TEntity_Spare tSpare = PMS_TEntity_Spare.CreateForTOwner((ITEntity)owner, spareLib.Id, 0);
                tSpare.Owner = (PMS_ChangingEntity)owner;
                tSpare.SpareLib = spareLib;
                setChangeInfoMethod(tSpare);
                return tSpare;
            }
            PMS_Entity_Spare spare;
            if (owner is PMS_Object) spare = new PMS_Object_Spare();
            else if (owner is PMS_Job) spare = new PMS_Job_Spare();
            else throw new System.ArgumentException("The owner has no spare links: " + owner.GetType().Name, "owner");
            spare.Owner = (PMS_ChangingEntity)owner;
            spare.SpareLib = spareLib;
            setChangeInfoMethod(spare);
            spare.ComplateSpareLibBeforAdding(setChangeInfoMethod);
            return spare;
        }

        /// <summary>
        /// Ссылки владельца на запасные части (with the library spares' catalogue info when asked);
        /// onlyWithConfirmStates - без ожидающих принятия.
        /// </summary>
        public static ObservableCollection<PMS_IRefSpare> GetAllForOwner(IChangingEntity owner, bool onlyWithConfirmStates, bool loadSpareWithCatalogInfo)
        {
            IEnumerable<PMS_IRefSpare> spares;
            if (owner is PMS_Object) spares = PMS_Object_Spare.GetAllForObject((PMS_Object)owner, true, false, onlyWithConfirmStates);
            else if (owner is PMS_Job) spares = PMS_Job_Spare.GetAllForJob((PMS_Job)owner, true, false, onlyWithConfirmStates);
            else if (owner is PMS_TObject) spares = PMS_TObject_Spare.GetAllForTObject((PMS_TObject)owner, loadSpareWithCatalogInfo);
            else if (owner is PMS_TJob) spares = PMS_TJob_Spare.GetAllForTJob((PMS_TJob)owner, loadSpareWithCatalogInfo);
            else throw new System.ArgumentException("The owner has no spare links: " + owner.GetType().Name, "owner");
            if (onlyWithConfirmStates) spares = spares.Where(item => item.CanBeUse);
            return new ObservableCollection<PMS_IRefSpare>(spares.OrderBy(item => item.SpareLib != null ? item.SpareLib.Name : null));
        }

        /// <summary>Запасные части библиотеки, которых ещё нет у владельца (confirmed only when asked)</summary>
        public static ObservableCollection<PMS_SpareLib> GetAllSpareLibForOwner(IChangingEntity owner, bool onlyWithConfirmStates)
        {
            HashSet<int> used = new HashSet<int>(GetAllForOwner(owner, false, false).Select(item => item.IdSpareLib));
            return new ObservableCollection<PMS_SpareLib>(PMS_SpareLib.GetAll(onlyWithConfirmStates).Where(item => !used.Contains(item.Id)));
        }

        /// <summary>Есть ли у владельца ссылка на эту запасную часть библиотеки</summary>
        public static bool IsAlreadyOwnerHasSpare(IChangingEntity owner, PMS_SpareLib spareLib)
        {
            return GetAllForOwner(owner, false, false).Any(item => item.IdSpareLib == spareLib.Id);
        }

        /// <summary>The link read again from the database</summary>
        public static PMS_IRefSpare ReloadSpareFrom(PMS_IRefSpare spare)
        {
            if (spare is PMS_Object_Spare) return new PMS_Object_Spare(spare.Id);
            if (spare is PMS_Job_Spare) return new PMS_Job_Spare(spare.Id);
            if (spare is PMS_TObject_Spare) return new PMS_TObject_Spare(spare.Id);
            return new PMS_TJob_Spare(spare.Id);
        }
    }
}
