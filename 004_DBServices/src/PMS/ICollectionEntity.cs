using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DBServices;
using DBServices.UsualEntity;
using DBServices.EDM;
using System.ComponentModel;

namespace DBServices.PMS
    {
    /// <summary>
    /// Представляет базовый класс для сортировщика
    /// </summary>
    /// <typeparam name="TEnumSortParameters">Перечислимый тип с параметрами сортировки</typeparam>
    public abstract class Sorter<TEnumSortParameters> : ISorter
        where TEnumSortParameters : struct
        {
        #region Properties

        /// <summary>
        /// Направление сортировки
        /// </summary>
        internal ListSortDirection SortDirection { get; set; }
        /// <summary>
        /// Параметр
        /// </summary>
        public TEnumSortParameters SortParameter { get; protected set; }

        #endregion


        protected Sorter() { }

        /// <summary>
        /// Инициализация новым параметром сортировки и направлением сортировки
        /// </summary>
        /// <param name="sortParameter">Параметр</param>
        /// <param name="sortDirection">Направление сортировки</param>
        protected Sorter(TEnumSortParameters sortParameter, ListSortDirection sortDirection)
            {
            SortParameter = sortParameter;
            SortDirection = sortDirection;
            }

        /// <summary>
        /// Orders the query by the key selector in the stored direction. The result is a new
        /// ordering, not a secondary one, so any earlier ordering on the collection is replaced.
        /// </summary>
        protected IQueryable<TSourceEntity> Sort<TSourceEntity, TKey>(IQueryable<TSourceEntity> collection, System.Linq.Expressions.Expression<Func<TSourceEntity, TKey>> sortExpression)
            {
            return SortDirection == ListSortDirection.Ascending
                       ? collection.OrderBy(sortExpression)
                       : collection.OrderByDescending(sortExpression);
            }

        }


    /// <summary>
    /// Представляет базовый класс для сортировки сущностей
    /// </summary>
    /// <typeparam name="TEntity">Тип сущности</typeparam>
    /// <typeparam name="TEnumSortParameters">Тип перечислимого типа с параметрами сортировки</typeparam>
    public abstract class EntitySorter<TEntity, TEnumSortParameters> : Sorter<TEnumSortParameters>
        where TEntity : dbEntity
        where TEnumSortParameters : struct
        {
        /// <summary>
        /// Представляет базовый класс для сортировки
        /// </summary>
        /// <param name="sortMemberPath">Путь до члена класса по которому идет сортировка</param>
        /// <param name="sortDirection">Направление сортировки</param>
        protected EntitySorter(string sortMemberPath, ListSortDirection? sortDirection)
            {
            // The path is checked against the entity's properties before it is mapped to the enum,
            // so a path naming a missing property fails with the property-level message rather
            // than the generic "undefined" one.
            CheckForExistenceProperty(sortMemberPath);

            SortParameter = ConvertSortMemberPathToSortParameter(sortMemberPath);
            // A null direction defaults to ascending.
            SortDirection = sortDirection ?? ListSortDirection.Ascending;
            }

        /// <summary>
        /// Преобразует путь до члена класса в перечислимый тип
        /// </summary>
        /// <param name="sortMemberPath">Путь до члена класса по которому идет сортировка</param>
        protected TEnumSortParameters ConvertSortMemberPathToSortParameter(string sortMemberPath)
            {
            // The enum member name is the path with dots replaced by underscores. For example,
            // "Ship.Name" must match an enum member named Ship_Name.
            var stringArray = sortMemberPath.Split('.');
            var memberOuterString = string.Join("_", stringArray);

            TEnumSortParameters result;
            // Enum.TryParse is case-sensitive here and also accepts numeric strings, so "3" would
            // parse to whatever value 3 is in the enum.
            if (!Enum.TryParse(memberOuterString, out result))
                throw new Exception("This sorting parameter is undefined!");

            return result;
            }

        /// <summary>
        /// Проверить существование члена класса
        /// </summary>
        /// <param name="sortMemberPath">Путь до члена класса по которому идет сортировка</param>
        protected void CheckForExistenceProperty(string sortMemberPath)
            {
            // The path is split on dots and resolved one segment at a time. An empty path gives
            // one empty segment, which is not found and throws.
            var sequenceProperties = sortMemberPath.Split('.').ToList();
            FoundNestedPropertiesInClassType(typeof(TEntity), sequenceProperties, sortMemberPath);
            }

        /// <summary>
        /// Поиск вложенного члена класса
        /// </summary>
        /// <param name="type">Тип класса, внутри которого будет идти поиск свойства</param>
        /// <param name="sequenceProperties">Свойства класса (раскладывается на последовательность)</param>
        /// <param name="sortMemberPath">Путь до члена класса по которому идет сортировка</param>
        private void FoundNestedPropertiesInClassType(Type type, List<string> sequenceProperties, string sortMemberPath)
            {
            // Each segment is looked up only among the public instance properties of the type
            // reached by the previous segment.
            var sortProperty = FindPropertyInClassType(type, sequenceProperties.First());
            if (sortProperty == null)
                    throw new Exception(String.Format("SortMemberPath '{0}' is not correct. Property '{1}' was not found in class '{2}'.",
                        sortMemberPath, sequenceProperties[0], type));

            sequenceProperties = sequenceProperties.Skip(1).ToList();
            if (sequenceProperties.Count == 0)
                return;

            // The next segment is resolved against the declared property type, so a property
            // defined only on a subclass of that type is not found.
            FoundNestedPropertiesInClassType(sortProperty.PropertyType, sequenceProperties, sortMemberPath);
            }

        /// <summary>
        /// Найти свойство класса
        /// </summary>
        /// <param name="type">Тип класса</param>
        /// <param name="propertyName">Имя свойства</param>
        private PropertyInfo FindPropertyInClassType(Type type, string propertyName)
            {
            return type.GetProperty(propertyName);
            }
        }
    }
