namespace DBServices.EDM
{
    using System.Data.Objects;

    public partial class MainContext
    {
        private ObjectSet<C_PersonServiceTime> _C_PersonServiceTimes;

        internal ObjectSet<C_PersonServiceTime> C_PersonServiceTimes
        {
            get { return _C_PersonServiceTimes ?? (_C_PersonServiceTimes = CreateObjectSet<C_PersonServiceTime>("C_PersonServiceTimes")); }
        }

        /// <summary>
        /// A new context over the connection of the main entity model; the caller owns it.
        /// </summary>
        public static MainContext CreateCurrentContext()
        {
            return new MainContext(Module.Settings.GetConnectionEDM(EDMType.MainEDM));
        }
    }
}
