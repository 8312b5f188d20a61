/*
 * Exposes read-only display values of a Lexcise for binding: company, vessel, user and computer
 * names, restriction dates and a remaining-days message. A null entity is replaced by a new
 * Lexcise, and the properties read through to the entity on each access, so they reflect its
 * current data.
 */
using System;

using BaseLib;
using BaseLib.Project_features.Lexcises;

using BaseApplicationClasses.Services;

namespace BaseApplicationClasses.ViewModels
{
    public class LexciseViewModel
    {
        #region fields

        Lexcise _entity { get; set; }

        #endregion

        #region constructor

        public LexciseViewModel(Lexcise entity)
        {
            if (entity == null)
                this._entity = new Lexcise();
            else
                this._entity = entity;
        }

        #endregion

        #region info properties

        public String CompanyName { get { return this._entity.PublicData.CompanyName; } }
        /// <summary>
        /// Formats as name followed by number in brackets, e.g. Alpha (1234567).
        /// </summary>
        public String VesselNameWithIMO { get { return String.Format("{0} ({1})", this._entity.PublicData.VesselName, this._entity.PublicData.VesselNumber); } }
        public String VesselFlag { get { return this._entity.PublicData.VesselFlag; } }
        public String UserName { get { return this._entity.PublicData.UserName; } }

        public String ComputerName { get { return this._entity.RestrictionData.ComputerName; } }
        public Nullable<DateTime> EndDate { get { return this._entity.RestrictionData.EndDate; } }
        public Nullable<Int32> UseDurationPeriodM { get { return this._entity.RestrictionData.UseDurationPeriodM; } }

        public String RemainDaysInfo
        {
            get
            {
                // Counts from today at midnight and the cast drops fractions: an EndDate later
                // today gives 0 days, one five and a half days ahead gives 5, and one at today's
                // midnight or earlier gives null.
                if (!EndDate.HasValue) return null;
                DateTime now = DateTime.Now.Date;
                if (EndDate > now)
                {
                    TimeSpan remainDays = EndDate.Value - now;
                    return String.Format(Properties.Resources.txtRemainDays, (Int32)remainDays.TotalDays);
                }
                return null;
            }
        }

        /// <summary>
        /// True when either an end date or a duration period is set.
        /// </summary>
        public Boolean HasDateRestriction { get { return EndDate.HasValue || UseDurationPeriodM.HasValue; } }
        public Boolean HasHardwareBinding { get { return this._entity.RestrictionData.CheckHardwareBinding; } }

        #endregion
    }
}
