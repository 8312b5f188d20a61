/*
 * Builds a new instance of E by calling its public parameterless constructor through reflection.
 */
namespace DBServices
{
    using System;
    using System.Linq.Expressions;

    internal static class EntityManager
    {
        public static E GetNewEntityObjectEType<E>(E obj) where E : MainEntity, new() { return typeof(E).GetConstructor(new Type[] { }).Invoke(new object[] { }) as E; }
    }
}
