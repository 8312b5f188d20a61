/*
 * Checks the HSEQ rules held by the observation and inspection UI entities and by
 * InspectionService: the state and deadline status of observations and inspections, when an
 * inspection requires a ship, how the SIRE flag changes an inspection name's type, and how the
 * displayed inspection state follows from the stored state and the observation counts. Each test
 * sets properties on one object and reads the derived value back, so the derived values are
 * expected to follow later changes on the same object.
 */
using System;
using DBServices.UsualEntity;
using DBServices.HSEQ;
using HSEQModule.UI;
using HSEQModule.UI.Directories;
using HSEQModule.ViewModels.Services;
using Xunit;

namespace PMS.Tests.Modules
{
    public class HSEQRulesTests
    {
        [Fact]
        public void ObservationState_ClosedBeforeAgreed()
        {
            // Agreement alone gives Agreed; a closed date set afterwards takes precedence, and an
            // entity with neither is Empty.
            var observation = new UI_Observation { IsAgreedInCompany = true };
            Assert.Equal(State.Agreed, observation.ObservationState);
            observation.ClosedDate = DateTime.Today;
            Assert.Equal(State.Closed, observation.ObservationState);
            Assert.Equal(State.Empty, new UI_Observation().ObservationState);
        }

        [Fact]
        public void ObservationStatus_FromDeadlineAndNotificationDays_NoneOnceClosed()
        {
            // A deadline five days ahead with five notification days gives Notification; with four
            // days the deadline lies outside the window and the status is None.
            var observation = new UI_Observation { PerformToDate = DateTime.Today.AddDays(5), Notification = 5 };
            Assert.Equal(Status.Notification, observation.ObservationStatus);
            observation.Notification = 4;
            Assert.Equal(Status.None, observation.ObservationStatus);
            // A past deadline is Overdue until a closed date is set, which clears the status even
            // though the deadline stays past.
            observation.PerformToDate = DateTime.Today.AddDays(-1);
            Assert.Equal(Status.Overdue, observation.ObservationStatus);
            observation.ClosedDate = DateTime.Today;
            Assert.Equal(Status.None, observation.ObservationStatus);
        }

        [Fact]
        public void InspectionStatus_AtTheCheckDate_NoneWhenClosed()
        {
            // Unlike the observation, the inspection status is computed against the date passed
            // in: 15 May is five days before the 20th, inside the window, and 21 May is past the
            // deadline.
            var inspection = new UI_Inspection { PerformToDate = new DateTime(2024, 5, 20), Notification = 5 };
            inspection.CalculateStatus(new DateTime(2024, 5, 15));
            Assert.Equal(Status.Notification, inspection.InspStatus);
            inspection.CalculateStatus(new DateTime(2024, 5, 21));
            Assert.Equal(Status.Overdue, inspection.InspStatus);
            // The closed state is written on the underlying entity, and the next CalculateStatus
            // call then gives None despite the passed deadline.
            inspection.GetEntity().InspState = (int)InspectionState.Closed;
            inspection.CalculateStatus(new DateTime(2024, 5, 21));
            Assert.Equal(Status.None, inspection.InspStatus);
        }

        [Fact]
        public void InspectionNeedsAShipOnlyWhenTheCompanyEntersAFleetInspection()
        {
            // The indexer returns the validation message for a property, null meaning valid: a
            // company inspection needs a ship only once marked for the fleet, and setting a ship
            // clears the message.
            var inspection = new UI_Inspection { IsCreatedByCompany = true };
            Assert.Null(inspection["IdShip"]);
            inspection.IsForFleet_UI = true;
            Assert.NotNull(inspection["IdShip"]);
            inspection.IdShip = 3;
            Assert.Null(inspection["IdShip"]);
        }

        [Fact]
        public void SireFleetInspectionNameBecomesExternal()
        {
            // For a fleet inspection name, turning SIRE on switches the type to External; a
            // company name keeps its Internal type.
            var name = new UI_InspectionName { IsFlotInspection = true, Type = InspectionType.Internal };
            name.IsSIRE = true;
            Assert.Equal(InspectionType.External, name.Type);

            var companyName = new UI_InspectionName { IsFlotInspection = false, Type = InspectionType.Internal };
            companyName.IsSIRE = true;
            Assert.Equal(InspectionType.Internal, companyName.Type);
        }
        /// <summary>
        /// Builds an inspection whose name is or is not a fleet inspection, with the given stored
        /// state and a last export date of today or none.
        /// </summary>
        static UI_Inspection Inspection(InspectionState stored, bool fleetName, bool exported)
        {
            var inspection = new UI_Inspection { InspectionName = new UI_InspectionName { IsFlotInspection = fleetName } };
            inspection.GetEntity().InspState = (int)stored;
            inspection.GetEntity().ChangeInfo = new ChangeInfoRecord { LastExportDate = exported ? DateTime.Today : (DateTime?)null };
            return inspection;
        }

        [Fact]
        public void InspectionStateShown_FromTheStoredStateAndTheObservationCounts()
        {
            var fleet = Inspection(InspectionState.Editing, true, false);
            // A fleet inspection still being edited and never exported shows Edit, here with
            // counts 2 and 0.
            InspectionService.DefineInspectionState(fleet, 2, 0, false);
            Assert.Equal(UI_InspectionState.Edit, fleet.InspectionState);

            // A company inspection in editing moves on by its counts: 2 and 1 show
            // ObservationClosing, 2 and 2 show ObservationsClosed.
            var audit = Inspection(InspectionState.Editing, false, false);
            InspectionService.DefineInspectionState(audit, 2, 1, false);
            Assert.Equal(UI_InspectionState.ObservationClosing, audit.InspectionState);
            InspectionService.DefineInspectionState(audit, 2, 2, false);
            Assert.Equal(UI_InspectionState.ObservationsClosed, audit.InspectionState);

            // An exported fleet inspection stored as ObservationClosing shows WaitingForApprove
            // while the last argument is false, and ObservationClosing when it is true.
            var exported = Inspection(InspectionState.ObservationClosing, true, true);
            InspectionService.DefineInspectionState(exported, 3, 1, false);
            Assert.Equal(UI_InspectionState.WaitingForApprove, exported.InspectionState);
            InspectionService.DefineInspectionState(exported, 3, 1, true);
            Assert.Equal(UI_InspectionState.ObservationClosing, exported.InspectionState);

            var closed = Inspection(InspectionState.Closed, true, true);
            // With a stored Closed state the inspection shows InspectionClosed, here with counts 3
            // and 1 and the flag true.
            InspectionService.DefineInspectionState(closed, 3, 1, true);
            Assert.Equal(UI_InspectionState.InspectionClosed, closed.InspectionState);
        }
    }
}
