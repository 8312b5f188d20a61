/*
 * Passes each lookup by Id or IDOuter to the loader that LoadersFactory gives for the entity type.
 * Only the IDOuter lookups take the package arguments held here.
 */
namespace DBServices.EI
{
    /// <summary>
    /// Находит сущности любого типа по Id или по IDOuter в рамках параметров пакета (судно пакета),
    /// через Loader этого типа.
    /// </summary>
    internal class LoaderByIdOrIDOuter
    {
        /// <summary>
        /// Package arguments, handed to every IDOuter lookup.
        /// </summary>
        readonly EIArgs _Args;

        internal LoaderByIdOrIDOuter(EIArgs args)
        {
            _Args = args;
        }

        internal ChEntity GetEntityById<ChEntity>(int id, bool loadWithReferences) where ChEntity : IChangingEntity
        {
            return LoadersFactory<ChEntity>.GetEntityLoader().GetEntityById(id, loadWithReferences);
        }

        internal ChEntity GetEntityByIDOuter<ChEntity>(int idOuter, bool loadWithReferences) where ChEntity : IChangingEntity
        {
            // Passes _Args along with the IDOuter; GetEntityById passes none.
            return LoadersFactory<ChEntity>.GetEntityLoader().GetEntityByIDOuter(idOuter, _Args, loadWithReferences);
        }

        internal int? GetIdByIDOuter<ChEntity>(int idOuter) where ChEntity : IChangingEntity
        {
            // The same lookup as GetEntityByIDOuter, but it yields only the Id as an int?.
            return LoadersFactory<ChEntity>.GetEntityLoader().GetEntityIdByIDOuter(idOuter, _Args);
        }

        internal bool IsEntityWithIdExisted<ChEntity>(int id) where ChEntity : IChangingEntity
        {
            // Checks by Id alone, with no package arguments.
            return LoadersFactory<ChEntity>.GetEntityLoader().IsEntityWithIdExisted(id);
        }
    }
}
