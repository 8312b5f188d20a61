/*
 * Manages main entities, and each CreateContext call gets its context from
 * MainEntity.CreateCurrentContext.
 */
namespace DBServices
{
    using DBServices.EDM;

    internal class MainEntityManager<E> : EntityManager<MainContext, E> where E : MainEntity
    {
        public override MainContext CreateContext()
        {
            return MainEntity.CreateCurrentContext();
        }
    }
}
