/*
 * Tests check document-management rules on UI objects built directly in memory. They cover expiry
 * and confirm statuses against a check date within the title's notification window, numeric
 * sorting of titles and partitions, validation of a title's partition and notification days, and
 * list lookup and removal of SMS document revisions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DMSModule.UI.DMS;
using DMSModule.UI.SMS;
using Xunit;

namespace PMS.Tests.Modules
{
    public class DMSRulesTests
    {
        /// <summary>
        /// A fixed check date keeps the day arithmetic in the status tests stable.
        /// </summary>
        static readonly DateTime Check = new DateTime(2024, 3, 10);

        [Fact]
        public void DocumentStatuses_OverdueBeforeTheCheckDate_NotificationWithinTheTitlesDays()
        {
            var title = new UI_DocumentTitle { Notification = 14 };
            // Expiry one day before the check date is overdue; confirmation exactly 14 days ahead
            // falls inside a 14-day window.
            var document = new UI_Document { DocumentTitle = title, ExpUntilDate = Check.AddDays(-1), ConfirmUntilDate = Check.AddDays(14) };
            document.CalculateStatuses(Check);
            Assert.Equal(Status.Overdue, document.ExpStatus);
            Assert.Equal(Status.Notification, document.ConfirmStatus);

            // At 15 days the date is outside the window, so no status is set.
            document.ConfirmUntilDate = Check.AddDays(15);
            document.CalculateStatuses(Check);
            Assert.Equal(Status.None, document.ConfirmStatus);

            // With no notification count on the title, a due date on the check day still counts as
            // notification.
            title.Notification = null;
            document.ConfirmUntilDate = Check;
            document.CalculateStatuses(Check);
            Assert.Equal(Status.Notification, document.ConfirmStatus);

            // A null check date resets the expiry status to None.
            document.CalculateStatuses(null);
            Assert.Equal(Status.None, document.ExpStatus);
        }

        [Fact]
        public void TitlesSortByPartitionAndNumberAsNumbers()
        {
            UI_Partition second = new UI_Partition { Number = "2" }, tenth = new UI_Partition { Number = "10" };
            var titles = new List<UI_DocumentTitle>
            {
                new UI_DocumentTitle { Partition = tenth, Number = "1" },
                new UI_DocumentTitle { Partition = second, Number = "10" },
                new UI_DocumentTitle { Partition = second, Number = "9" },
            };
            var comparer = new DocumentTitleComparerByFullNumber { SortDirection = ListSortDirection.Ascending };
            // Numbers compare as integers, not text: 9 comes before 10 within partition 2, and
            // partition 2 before 10; the full number joins partition and title with a dot.
            Assert.Equal(new[] { "2.9", "2.10", "10.1" }, titles.OrderBy(t => t, Comparer<object>.Create(comparer.Compare)).Select(t => t.FullNumber));

            comparer.SortDirection = ListSortDirection.Descending;
            // Descending reverses the whole order.
            Assert.Equal(new[] { "10.1", "2.10", "2.9" }, titles.OrderBy(t => t, Comparer<object>.Create(comparer.Compare)).Select(t => t.FullNumber));

            var partitions = new List<UI_Partition> { tenth, second };
            var byNumber = new PartitionComparerByNumber { SortDirection = ListSortDirection.Ascending };
            Assert.Equal(new[] { "2", "10" }, partitions.OrderBy(p => p, Comparer<object>.Create(byNumber.Compare)).Select(p => p.Number));
        }

        [Fact]
        public void TitleNeedsAPartition_AndNotificationWithinAYear()
        {
            var title = new UI_DocumentTitle { Number = "1", Notification = 366 };
            // The indexer returns error text per property: a missing partition is an error, 366
            // days is allowed, 367 is not, and null is allowed.
            Assert.NotNull(title["IdPartition"]);
            Assert.Null(title["Notification"]);
            title.Notification = 367;
            Assert.NotNull(title["Notification"]);
            title.Notification = null;
            Assert.Null(title["Notification"]);
        }

        [Fact]
        public void RevisionsOfOneSmsDocument_AreFoundAndRemovedEachByItself()
        {
            var first = new UI_SmsChangeDocument { IdSmsDocument = 7, VersionNumber = "1" };
            var second = new UI_SmsChangeDocument { IdSmsDocument = 7, VersionNumber = "2" };
            // Entity ids 1 and 2 keep the two revisions of document 7 apart, so IndexOf and Remove
            // act only on the one asked for.
            first.GetEntity().Id = 1;
            second.GetEntity().Id = 2;
            var changes = new List<UI_SmsChangeDocument> { first, second };

            Assert.Equal(1, changes.IndexOf(second));
            changes.Remove(second);
            Assert.Same(first, changes.Single());
        }
    }
}
