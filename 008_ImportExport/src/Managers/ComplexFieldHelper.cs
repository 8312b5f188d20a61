/*
 * Resolves a reference from an imported record to another entity of type T and reports whether
 * that reference is broken. The caller passes the entity's current reference by ref. A direct id
 * is used first, then an outer id resolved through the import manager, and the reference is
 * cleared when neither is given. The out flag tells the caller to write the new value back, and a
 * true return means the referenced entity could not be found.
 */
using System.Windows.Controls;
using DBServices;
using UIMessager.Services;
using ImportExport.UI;
using ImportExport.Managers.Converters;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using Converters;
using ImportExport.Managers;
using EI = DBServices.EI;


namespace ImportExport.Managers
{
    internal class ComplexFieldHelper
    {
        private EI.Import.ImportManager _ImportManager;
        public ComplexFieldHelper(EI.Import.ImportManager importManager)
        {
            _ImportManager = importManager;
        }
        /// <summary>
        /// Example: the current reference is 5 and complexId is 7. If entity 7 exists, the ref
        /// becomes 7, the flag is true and the method returns false. If it is missing, the ref
        /// stays 5 and the method returns true.
        /// </summary>
        internal bool CheckComplexField<T>(ref int? entityComplexId, out bool setNewEntityComplexId, int? complexId = null, int? complexIdOuter = null) where T: IChangingEntity
        {
            bool constraintViolated = false;
            setNewEntityComplexId = false;
            if (complexId != null)
            {
                // When the id matches the one already stored there is nothing to change, and no
                // existence lookup is made.
                if (entityComplexId == complexId)
                    return constraintViolated;
                if (_ImportManager.IsEntityWithIdExisted<T>(complexId.Value))
                {
                    entityComplexId = complexId;
                    setNewEntityComplexId = true;
                }
                else
                {
                    constraintViolated = true;
                }
                return constraintViolated;
            }
            else if (complexIdOuter != null)
            {
                // The outer id is turned into a local id. A null result means no matching entity,
                // which counts as a violation.
                complexId = _ImportManager.GetEntityIdByIDOuter<T>(complexIdOuter.Value);
                if (complexId != null)
                {
                    if (entityComplexId != complexId)
                    {
                        entityComplexId = complexId;
                        setNewEntityComplexId = true;
                    }
                }
                else
                {
                    constraintViolated = true;
                }
                return constraintViolated;
            }
            else
            {
                if (entityComplexId != null)
                {
                    entityComplexId = null;
                    setNewEntityComplexId = true;
                }
                return constraintViolated;
            }
        }

        internal bool CheckComplexField<T>(ref int? entityComplexId, out bool setNewEntityComplexId, int? complexId, int? complexIdOuter, out T entity) where T : IChangingEntity
        {
            bool constraintViolated = CheckComplexField<T>(ref entityComplexId, out  setNewEntityComplexId, complexId, complexIdOuter);
            // The entity is fetched only while a reference remains, using both the outer id and
            // the resolved id.
            if (entityComplexId != null)
                entity = _ImportManager.GetByIdOrIDOuter<T>(complexIdOuter, entityComplexId, false);
            else
                entity = default(T);
            return constraintViolated;
        }
    }
}
