using System.Data.Objects;

namespace DBServices.UsualEntity
{
    /// <summary>
    /// A context that took part in a transaction: its changes are accepted once the transaction has
    /// completed, and it is disposed afterwards when it was opened only for that transaction.
    /// </summary>
    public class UsedContext
    {
        public ObjectContext Context { get; private set; }

        /// <summary>True when the context belongs to no entity and goes with the transaction.</summary>
        public bool DisposeOnRequest { get; private set; }

        public UsedContext(ObjectContext context)
            : this(context, false)
        {
        }

        public UsedContext(ObjectContext context, bool disposeOnRequest)
        {
            Context = context;
            DisposeOnRequest = disposeOnRequest;
        }

        public void DisposeContextOnRequest()
        {
            if (DisposeOnRequest && Context != null)
                Context.Dispose();
        }
    }
}
