/*
 * Wraps the settings row of the `C_Settings` set. `createContextAndEntity` always loads the first
 * row and ignores the id, and `Id` is not supported. The nullable months value and the boolean
 * `HasObservationClosedPeriod` are two views of one field, so changing either raises notifications
 * for both.
 */
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.ComponentModel;
using System.Linq.Expressions;
using DBServices.UsualEntity;

namespace DBServices
{
    /// <summary>Стандарт на специфичный для компании проект</summary>
    public class Setting : MainEntity
    {
        internal static string EntitySetName { get { return "C_Settings"; } }

        internal static string EntityName { get { return "C_Setting"; } }

        #region Member of MainEntity class

        /// <summary>Получить объект с типом, производным от MainEntity</summary>
        internal override MainEntity GetNewMainEntityObject()
        {
            return new Setting();
        }
        #endregion  //Member of MainEntity class

        #region Keys
        private EDM.C_Setting _entity
        {
            get => (EDM.C_Setting)_entityObj;
            set => _entityObj = value;
        } //Non public as soon EntityObject is nerver shared
        public override int Id
        {
            get
            {
                // The settings row is never addressed by Id, so any read or write of `Id` throws.
                throw new Exception("Not used");
            }
            set
            {
                throw new Exception("Not used");
            }
        }
        #endregion  //Keys

        public Setting()
            : base(EntitySetName)
        {

        }

        internal Setting(EDM.C_Setting entity)
            : base(EntitySetName, entity)
        {
        }

        protected override void createContextAndEntity(int id = 0)
        {
            _context = CreateCurrentContext();
            // `First()` takes whichever row the query returns first and throws
            // InvalidOperationException when the table is empty.
            _entity = _context.C_Settings.First();
        }

        public int? ObservationClosedPeriod_Months
        {
            get { return _entity.iaa_ObservationClosedPeriod_Months; }
            set
            {
                _entity.iaa_ObservationClosedPeriod_Months = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ObservationClosedPeriod_Months"));
                // `HasObservationClosedPeriod` is derived from this value, so bindings to it must
                // be refreshed as well.
                OnPropertyChanged(new PropertyChangedEventArgs("HasObservationClosedPeriod"));
            }
        }

        /// <summary> Есть ли установленный период закрытия записей о наблюдениях (без учета прав)</summary>
        public bool HasObservationClosedPeriod
        {
            get { return ObservationClosedPeriod_Months.HasValue; }
            // Setting true changes nothing, because a month count must be given through
            // `ObservationClosedPeriod_Months`; setting false clears it to null through that
            // setter, which raises both notifications. For example, 6 becomes null and
            // `HasObservationClosedPeriod` then reads false.
            set { if (!value) ObservationClosedPeriod_Months = null; }
        }
    }
}
