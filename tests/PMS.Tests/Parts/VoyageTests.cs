/*
 * Checks what a voyage shows: while open, its start from the first period and its own planned end
 * port with no end time; once closed, the last period's end port and end time. It also checks that
 * an emission source row joins the texts of its chosen methods in a fixed order.
 */
using System;
using System.Collections.Generic;
using DBServices.MRV;
using MRVModule.UI.Directories;
using MRVModule.UI.VoyageManagement;
using Texts = MRVModule.Properties.Resources;
using Xunit;

namespace PMS.Tests.Parts
{
    public class VoyageTests
    {
        [Fact]
        public void AnOpenVoyageShowsItsPlannedPort_AClosedOneTheLastPeriodsPortAndEnd()
        {
            var first = new UI_VoyagePeriod { PeriodType = MRV_PeriodType.Ballast, PortStartOther = "Riga", DateTimeStart = new DateTime(2024, 3, 1), PortEndOther = "Kiel" };
            var last = new UI_VoyagePeriod { PeriodType = MRV_PeriodType.AtSeaCargo, PortStartOther = "Kiel", DateTimeStart = new DateTime(2024, 3, 4), DateTimeEnd = new DateTime(2024, 3, 9), PortEndOther = "Gdansk" };
            var voyage = new UI_Voyage { PortEndOther = "Rotterdam", Periods = new List<UI_VoyagePeriod> { first, last }, PeriodStart = first, PeriodEnd = last };

            Assert.Equal("Riga", voyage.PortStartForViewing);
            Assert.Equal(new DateTime(2024, 3, 1), voyage.DateTimeStart);
            Assert.Equal("Rotterdam", voyage.PortEndForViewing);
            Assert.Null(voyage.DateTimeEnd);

            // Closing switches the shown end port from the voyage's own to the last period's.
            voyage.IsClose = true;
            Assert.Equal("Gdansk", voyage.PortEndForViewing);
            Assert.Equal(new DateTime(2024, 3, 9), voyage.DateTimeEnd);
        }

        [Fact]
        public void AnEmissionSourceRowNamesItsMonitoringMethodsInTheirOrder()
        {
            var source = new UI_Report_EmissionSource { D = true, B = true };
            // D is set before B yet B's text comes first, so the order is fixed rather than
            // following the set order.
            Assert.Equal(Texts.txtRepB + Texts.txtRepD, source.Methods);
            source.B = false;
            source.D = false;
            // With no methods chosen the text is empty, not null.
            Assert.Equal("", source.Methods);
        }
    }
}
