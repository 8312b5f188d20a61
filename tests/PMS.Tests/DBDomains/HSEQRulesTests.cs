/*
 * Checks the rules for inspections. GetStatus, for a given day, gives 0, 1 or 2 depending on
 * state, due date and notification days. The export conditions pick which inspections go to a ship
 * and which go to the company. The nested subclass reaches the loader's protected condition lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.EI;
using DBServices.EI.EntityLoaders.HSEQ;
using DBServices.HSEQ;
using Xunit;

namespace PMS.Tests.DBDomains
{
    public class HSEQRulesTests
    {
        class InspectionLoader : HSEQ_InspectionLoader
        {
            public List<Expression<Func<hseq_Inspection, bool>>> ToShip(EIArgs args) { return GetConditionsForExportToShip(args); }
            public List<Expression<Func<hseq_Inspection, bool>>> ToCompany(EIArgs args) { return GetConditionsForExportToCompany(args); }
        }

        // 0 none, 1 overdue, 2 notification: the values of the inspections module's Status.
        [Theory]
        [InlineData(InspectionState.Closed, -1, 5, 0)]
        [InlineData(InspectionState.Editing, null, 5, 0)]
        [InlineData(InspectionState.ObservationClosing, -1, 5, 1)]
        [InlineData(InspectionState.Editing, 3, 5, 2)]
        [InlineData(InspectionState.Editing, 6, 5, 0)]
        [InlineData(InspectionState.Editing, 3, null, 0)]
        public void StatusFollowsDueDateNotificationAndState(InspectionState state, int? dueInDays, int? notification, int expected)
        {
            var today = new DateTime(2020, 6, 15);
            var inspection = new HSEQ_Inspection
            {
                InspState = (int)state,
                PerformToDate = dueInDays.HasValue ? today.AddDays(dueInDays.Value) : (DateTime?)null,
                Notification = notification
            };

            Assert.Equal(expected, inspection.GetStatus(today));
        }

        [Fact]
        public void InspectionsTravelOnceReadyForExportAndOnlyToTheirShip()
        {
            var loader = new InspectionLoader();
            // The result is true only when every condition accepts an inspection with the given
            // ship and state. A single refusing condition keeps the inspection from being sent.
            Func<List<Expression<Func<hseq_Inspection, bool>>>, int?, InspectionState, bool> sent = (conds, ship, state) =>
                conds.All(c => c.Compile()(new hseq_Inspection { IdShip = ship, InspState = (int)state }));
            var toShip = loader.ToShip(new EIArgs(1));
            var toCompany = loader.ToCompany(new EIArgs(1));

            // The args name ship 1. To the ship, an ObservationClosing inspection goes, an Editing
            // one does not, and a Closed one of ship 2 does not. To the company, Closed goes,
            // while Editing and a ship-less one do not.
            Assert.True(sent(toShip, 1, InspectionState.ObservationClosing));
            Assert.False(sent(toShip, 1, InspectionState.Editing));
            Assert.False(sent(toShip, 2, InspectionState.Closed));
            Assert.True(sent(toCompany, 1, InspectionState.Closed));
            Assert.False(sent(toCompany, 1, InspectionState.Editing));
            Assert.False(sent(toCompany, null, InspectionState.ObservationClosing));
        }
    }
}
