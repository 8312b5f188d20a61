namespace DBSettings.Updating.Migration
{
    /// <summary>
    /// One data correction, run once per database after the schema steps, in CorrectionVersion
    /// order. Up works through the program's own classes; an exception stops the update.
    /// </summary>
    public abstract class CorrectionVersionMigration
    {
        public abstract int CorrectionVersion { get; }

        protected abstract void Up();

        internal void Run()
        {
            Up();
        }
    }
}
