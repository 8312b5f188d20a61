/*
 * Cuts a list of serializable entities into pages sized by weight, not by plain count. Each entity
 * weighs one plus the number of included child entities reported by a caller-supplied delegate.
 */
using System.Collections.Generic;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Import.Paginators
{
    public static class IncludedEntitiesPaginator<SerializeEntity> where SerializeEntity : ChangedEnt
    {
        public delegate int GetCountOfIncludedEntities(SerializeEntity entity);
        /// <summary>
        /// Выдает страницу перечня записей для сериализации
        /// </summary>
        public static List<SerializeEntity> GetPage(int skipNumber, int numberInPage, out int actualNumberInPage, List<SerializeEntity> list, GetCountOfIncludedEntities GetCountMethod)
        {
            int index = 0;
            actualNumberInPage = 0;

            List<SerializeEntity> packageList = new List<SerializeEntity>();
            if (list != null)
            {
                for (int i = skipNumber; i < list.Count; i++)
                {
                    bool final = Process(list[i], ref index, numberInPage, GetCountMethod);
                    packageList.Add(list[i]);
                    if (final)
                    {
                        break;
                    }
                }
            }
            if (packageList.Count == 0)
                return null;

            actualNumberInPage = packageList.Count;
            return packageList;
        }

        static bool Process(SerializeEntity entity, ref int index, int numberInPage, GetCountOfIncludedEntities GetCountMethod)
        {
            // The +1 counts the entity itself, so an entity with no children still advances the
            // page by one.
            index += GetCountMethod(entity) + 1;
            return index >= numberInPage;
        }

    }
}
