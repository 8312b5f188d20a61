using System.ComponentModel;
using System.Linq;
using DBServices.EDM;
using Microsoft.Practices.Prism.ViewModel;

namespace DBServices.PMS
{
    /// <summary>
    /// Условие поиска запасных частей библиотеки. IdMaterialCatalog: TypeItem.None (-101) - no
    /// catalogue chosen (every spare), TypeItem.All (-100) - spares of any material catalogue, else
    /// the catalogue's id. Texts match a part of the name and of the catalogue number; empty ones
    /// are not applied.
    /// </summary>
    public class PMS_SpareFilterCondition : NotificationObject
    {
        private int _IdMaterialCatalog = (int)TypeItem.None;
        private string _Name;
        private string _CatalogueNumber;

        public int IdMaterialCatalog
        {
            get { return _IdMaterialCatalog; }
            set { _IdMaterialCatalog = value; RaisePropertyChanged(() => IdMaterialCatalog); }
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

        public PMS_SpareFilterCondition() { }

        /// <summary>A copy of copyFrom; onChanged (when given) is told of each later change of the copy</summary>
        public PMS_SpareFilterCondition(PMS_SpareFilterCondition copyFrom, PropertyChangedEventHandler onChanged)
        {
            if (copyFrom != null)
            {
                IdMaterialCatalog = copyFrom.IdMaterialCatalog;
                Name = copyFrom.Name;
                CatalogueNumber = copyFrom.CatalogueNumber;
            }
            if (onChanged != null) PropertyChanged += onChanged;
        }

        internal IQueryable<pms_SpareLib> Apply(IQueryable<pms_SpareLib> query)
        {
            if (IdMaterialCatalog == (int)TypeItem.All)
                query = query.Where(item => item.IdMCatalogSection != null);
            else if (IdMaterialCatalog != (int)TypeItem.None)
            {
                int idCatalog = IdMaterialCatalog;
                query = query.Where(item => item.pms_MaterialCatalogueSection.IdMaterialCatalogue == idCatalog);
            }
            if (!string.IsNullOrWhiteSpace(Name))
            {
                string name = Name.Trim();
                query = query.Where(item => item.Name.Contains(name));
            }
            if (!string.IsNullOrWhiteSpace(CatalogueNumber))
            {
                string number = CatalogueNumber.Trim();
                query = query.Where(item => item.CatalogueNumber.Contains(number));
            }
            return query;
        }
    }
}
