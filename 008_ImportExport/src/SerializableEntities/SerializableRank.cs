/*
 * Company-managed serializable record with a rank name and a flag marking it as responsible.
 */
using ImportExport.Managers;
using ImportExport.Managers.Converters;

namespace ImportExport.SerializableEntities
{
    /// <summary>
    /// Соответствует PMS_Rank
    /// </summary>
    public class SerializableRank : ManagedByCompany
    {
        public string Name { get; set; }
        public bool IsResponsible { get; set; }
    }
}
