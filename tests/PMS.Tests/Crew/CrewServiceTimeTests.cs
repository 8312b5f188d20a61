/*
 * Checks two rules for crew service periods. In the exchange, the step that edits service periods
 * comes right after the step that adds persons, and it has matching to- and from-serialize
 * converters. A period with an end before its start is invalid, while an equal or missing end is
 * valid.
 */
using System;
using System.Linq;
using DBServices;
using EQUIPAGEModule.UI;
using ImportExport.Managers;
using ImportExport.Managers.Converters;
using ImportExport.Managers.Initialization;
using Xunit;

namespace PMS.Tests.Crew
{
    public class CrewServiceTimeTests
    {
        [Fact]
        public void ServicePeriodsAreExchangedRightAfterThePersonsTheyBelongTo()
        {
            var converters = Initializer.GetConverters();
            // If no converter adds persons, FindIndex gives -1 and the next line reads the first
            // converter. The assertions then fail on that converter.
            int persons = converters.FindIndex(i => i.ImportStepEnum_Add == ImportStepEnum.Person_Add);
            var periods = converters[persons + 1];

            Assert.Equal(ImportStepEnum.PersonServiceTime_Edit, periods.ImportStepEnum_Edit);
            Assert.IsType<PersonServiceTimeToSerializeConverter>(periods.ToConverter);
            Assert.IsType<PersonServiceTimeFromSerializeConverter>(new ConverterManager().GetFromConverter(EntityTypeVariant.PersonServiceTime));
        }

        [Fact]
        public void APeriodCannotEndBeforeItBegins()
        {
            var period = new UI_PersonServiceTime { DateFrom = new DateTime(2024, 3, 10), DateTo = new DateTime(2024, 3, 9) };
            Assert.False(period.IsValid());
            // The error text comes from the indexer, keyed by the property name.
            Assert.Equal(global::Resources.Properties.Resources.mErIncorrectInputDatePeriod, period["DateTo"]);

            // An end on the same day as the start is valid, and a null end, which leaves the
            // period open, is valid too.
            period.DateTo = new DateTime(2024, 3, 10);
            Assert.True(period.IsValid());
            period.DateTo = null;
            Assert.True(period.IsValid());
        }
    }
}
