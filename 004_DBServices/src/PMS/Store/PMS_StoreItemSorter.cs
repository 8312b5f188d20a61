using System;
using System.ComponentModel;
using System.Linq;
using DBServices.EDM;

namespace DBServices.PMS
{
    /// <summary>
    /// Сортировка позиций склада. A grid column names its sort parameter in SortMemberPath (dots
    /// are written as underscores: "SpareLib.Name" -> SpareLib_Name).
    /// </summary>
    public class PMS_StoreItemSorter : Sorter<PMS_StoreItemSorter.StoreItemSortParameters>
    {
        public enum StoreItemSortParameters
        {
            /// <summary>По порядку регистрации на складе</summary>
            RegistrationNumber,
            /// <summary>По номеру по каталогу запасной части</summary>
            Code,
            /// <summary>По наименованию запасной части</summary>
            SpareLib_Name,
            /// <summary>По количеству на складе</summary>
            Number
        }

        public PMS_StoreItemSorter(StoreItemSortParameters sortParameter, ListSortDirection? sortDirection = null)
            : base(sortParameter, sortDirection ?? ListSortDirection.Ascending) { }

        /// <summary>By the sort member path of a grid column; an unknown one throws</summary>
        public PMS_StoreItemSorter(string sortMemberPath, ListSortDirection? sortDirection)
            : this(ParseSortMemberPath(sortMemberPath), sortDirection) { }

        static StoreItemSortParameters ParseSortMemberPath(string sortMemberPath)
        {
            StoreItemSortParameters result;
            if (sortMemberPath == null || !Enum.TryParse(sortMemberPath.Replace('.', '_'), out result) || !Enum.IsDefined(typeof(StoreItemSortParameters), result))
                throw new Exception("This sorting parameter is undefined!");
            return result;
        }

        /// <summary>Orders the store items by the parameter; equal ones stay in registration order</summary>
        internal IQueryable<pms_StoreItem> Sort(IQueryable<pms_StoreItem> query)
        {
            IOrderedQueryable<pms_StoreItem> sorted;
            switch (SortParameter)
            {
                case StoreItemSortParameters.Code:
                    sorted = (IOrderedQueryable<pms_StoreItem>)Sort(query, item => item.pms_SpareLib.CatalogueNumber);
                    break;
                case StoreItemSortParameters.SpareLib_Name:
                    sorted = (IOrderedQueryable<pms_StoreItem>)Sort(query, item => item.pms_SpareLib.Name);
                    break;
                case StoreItemSortParameters.Number:
                    sorted = (IOrderedQueryable<pms_StoreItem>)Sort(query, item => item.Number);
                    break;
                default:
                    return Sort(query, item => item.Id);
            }
            return sorted.ThenBy(item => item.Id);
        }
    }
}
