using System.Collections.Generic;

namespace DBServices
{
    /// <summary>
    /// Сравнивает сущности по Id: two objects of the same row are equal even when loaded apart.
    /// </summary>
    public class EntityComparer<TEntity> : IEqualityComparer<TEntity> where TEntity : dbEntity
    {
        public bool Equals(TEntity x, TEntity y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return x.Id == y.Id;
        }

        public int GetHashCode(TEntity obj)
        {
            return obj == null ? 0 : obj.Id.GetHashCode();
        }
    }
}
