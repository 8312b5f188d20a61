using System.Linq;
using DBServices.EDM;
using Microsoft.Practices.Prism.ViewModel;

namespace DBServices.PMS
{
    /// <summary>
    /// Условие поиска позиций склада. IdLocation: TypeItem.None (-101) - the main store (no
    /// location), TypeItem.All (-100) - any location, else the location's id. Texts match a part of
    /// the spare's name and catalogue number and of the item's note; empty ones are not applied.
    /// </summary>
    public class PMS_StoreItemFilterCondition : NotificationObject
    {
        private int _IdLocation = (int)TypeItem.All;
        private string _Name;
        private string _CatalogueNumber;
        private string _Note;
        private bool _IsNotSufficient;

        public int IdLocation
        {
            get { return _IdLocation; }
            set { _IdLocation = value; RaisePropertyChanged(() => IdLocation); }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; RaisePropertyChanged(() => Name); }
        }

        public string CatalogueNumber
        {
            get { return _CatalogueNumber; }
            set { _CatalogueNumber = value; RaisePropertyChanged(() => CatalogueNumber); }
        }

        public string Note
        {
            get { return _Note; }
            set { _Note = value; RaisePropertyChanged(() => Note); }
        }

        /// <summary>Только позиции, которых меньше минимального остатка</summary>
        public bool IsNotSufficient
        {
            get { return _IsNotSufficient; }
            set { _IsNotSufficient = value; RaisePropertyChanged(() => IsNotSufficient); }
        }

        public PMS_StoreItemFilterCondition() { }

        public PMS_StoreItemFilterCondition(PMS_StoreItemFilterCondition copyFrom)
        {
            if (copyFrom == null) return;
            IdLocation = copyFrom.IdLocation;
            Name = copyFrom.Name;
            CatalogueNumber = copyFrom.CatalogueNumber;
            Note = copyFrom.Note;
            IsNotSufficient = copyFrom.IsNotSufficient;
        }

        /// <summary>Applies the conditions held in the query (IsNotSufficient needs the counted minimum and is not)</summary>
        internal IQueryable<pms_StoreItem> Apply(IQueryable<pms_StoreItem> query)
        {
            if (IdLocation == (int)TypeItem.None)
                query = query.Where(item => item.IdStoreLocation == null);
            else if (IdLocation != (int)TypeItem.All)
            {
                int idLocation = IdLocation;
                query = query.Where(item => item.IdStoreLocation == idLocation);
            }
            if (!string.IsNullOrWhiteSpace(Name))
            {
                string name = Name.Trim();
                query = query.Where(item => item.pms_SpareLib.Name.Contains(name));
            }
            if (!string.IsNullOrWhiteSpace(CatalogueNumber))
            {
                string number = CatalogueNumber.Trim();
                query = query.Where(item => item.pms_SpareLib.CatalogueNumber.Contains(number));
            }
            if (!string.IsNullOrWhiteSpace(Note))
            {
                string note = Note.Trim();
                query = query.Where(item => item.Note.Contains(note));
            }
            return query;
        }
    }
}
