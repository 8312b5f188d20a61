namespace DBServices.EDM
{
    public partial class MainContext
    {
        /// <summary>
        /// A new context over the connection of the main entity model; the caller owns it.
        /// </summary>
        public static MainContext CreateCurrentContext()
        {
            return new MainContext(Module.Settings.GetConnectionEDM(EDMType.MainEDM));
        }
    }
}
