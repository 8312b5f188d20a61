/*
 * Checks the tooltip listing ranks with no person on board: a heading that depends on whether the
 * last export date is meant, then one rank name per line, and null when the list is empty or null.
 */
using System;
using EQUIPAGEModule.UI;
using EQUIPAGEModule.ViewModels.Services;
using Xunit;
using Texts = EQUIPAGEModule.Properties.Resources;

namespace PMS.Tests.Shared
{
    public class CrewRanksTests
    {
        [Fact]
        public void TheVesselStatisticTooltipNamesTheRanksWithoutAPersonOnBoard()
        {
            var ranks = new[] { new UI_Rank { Name = "Master" }, new UI_Rank { Name = "Chief engineer" } };

            Assert.Equal(Texts.txtRanksWithoutPersonToday + Environment.NewLine + "Master" + Environment.NewLine + "Chief engineer",
                RankService.formatToolTipMissedRanks(ranks, false));
            Assert.StartsWith(Texts.txtRanksWithoutPersonOnLastExportDate, RankService.formatToolTipMissedRanks(ranks, true));
            Assert.Null(RankService.formatToolTipMissedRanks(new UI_Rank[0], false));
            Assert.Null(RankService.formatToolTipMissedRanks(null, false));
        }
    }
}
