using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.UsualEntity;
using EQUIPAGEModule.UI;
using UI;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper.Rank;

namespace EQUIPAGEModule.ViewModels.Services
{
    /// <summary>
    /// Ranks for the rank forms and the choice lists of the modules. A load error is shown; a list
    /// then holds only its special items.
    /// </summary>
    public class RankService : TService<UI_Rank>
    {
        /// <summary>
        /// The ranks of one kind, active and inactive, by name; null after a load error.
        /// </summary>
        public List<UI_Rank> GetAll(Rank.Type type)
        {
            try
            {
                return Rank.GetAll(type).OrderBy(item => item.Name).Select(item => new UI_Rank(item)).ToList();
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
            return null;
        }

        /// <summary>
        /// The active ranks of a ship's crew, by name.
        /// </summary>
        private static List<UI_Rank> GetCrewRanks()
        {
            var ranks = new RankService().GetAll(Rank.Type.Responsible);
            return ranks == null ? new List<UI_Rank>() : ranks.Where(item => item.IsActive).ToList();
        }

        /// <summary>
        /// "Not selected" first, then the crew ranks.
        /// </summary>
        public static List<UI_NonSelectedRank> GetCrewRanks_UIItems_WithNonSelectItem()
        {
            var list = new List<UI_NonSelectedRank> { new UI_NonSelectedRank(global::Resources.Properties.Resources.txtNotSelected) };
            list.AddRange(GetCrewRanks().Select(item => new UI_NonSelectedRank(item.GetEntity())));
            return list;
        }

        public static List<UI_Item<UI_Rank>> GetCrewRanks_UIItems_WithAllItem()
        {
            return new UI_ItemCollection<UI_Rank>(GetCrewRanks(), true, false);
        }

        public static List<UI_Item<UI_Rank>> GetCrewRanks_UIItems_WithAllAndNonSelectItems()
        {
            return new UI_ItemCollection<UI_Rank>(GetCrewRanks(), true, true);
        }

        /// <summary>
        /// The active crew ranks that no active person serves in on the ship on the date (a person
        /// without service periods counts as serving); null after a load error.
        /// </summary>
        public List<UI_Rank> GetRanksWithoutPersonActiveTerm(Ship vessel, DateTime checkDate)
        {
            try
            {
                return GetCrewRanks()
                    .Where(rank => Person.GetActualResponsibleOfJobByRankForShip(vessel, checkDate, rank.Id).Count == 0)
                    .ToList();
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
            return null;
        }

        /// <summary>
        /// The tooltip that lists the ranks without a serving person, one a line under a heading
        /// that names the date the check is made for; null when there are none.
        /// </summary>
        public static string formatToolTipMissedRanks(IEnumerable<UI_Rank> ranks, bool useLastExportDate)
        {
            if (ranks == null || !ranks.Any())
                return null;
            string heading = useLastExportDate ? Properties.Resources.txtRanksWithoutPersonOnLastExportDate : Properties.Resources.txtRanksWithoutPersonToday;
            return heading + Environment.NewLine + string.Join(Environment.NewLine, ranks.Select(item => item.Name));
        }
    }
}
