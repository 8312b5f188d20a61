using System;

namespace DBSettings.Updating.Migration
{
    /// <summary>
    /// One schema step: the statements that Up hands to SQL(...) take the database to DBVersion.
    /// The Analyzer runs the steps whose DBVersion is above the database's, lowest first.
    /// </summary>
    public abstract class DBVersionMigration
    {
        private Action<string> _ExecuteSQL;

        public abstract int DBVersion { get; }

        protected abstract void Up();

        /// <summary>
        /// Runs Up; each SQL(...) statement goes to executeSQL at once, as its own batch, so the
        /// code between the statements sees the schema that the statements before it left.
        /// </summary>
        internal void Run(Action<string> executeSQL)
        {
            _ExecuteSQL = executeSQL;
            try
            {
                Up();
            }
            finally
            {
                _ExecuteSQL = null;
            }
        }

        protected void SQL(string sql)
        {
            _ExecuteSQL(sql);
        }
    }
}
