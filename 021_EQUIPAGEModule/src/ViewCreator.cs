using System;
using DBServices.UsualEntity;
using EQUIPAGEModule.UI;
using EQUIPAGEModule.ViewModels;
using EQUIPAGEModule.Views;

namespace EQUIPAGEModule
{
    /// <summary>
    /// Opens the crew module's forms: the ranks of the crew and of the office, the office's
    /// persons and the crew of the current ship. A form whose data cannot be read is not shown.
    /// </summary>
    public class ViewCreator
    {
        public static void RankResponsibleShipForm_Show()
        {
            ShowRanks(Rank.Type.Responsible);
        }

        public static void RankOfficeForm_Show()
        {
            ShowRanks(Rank.Type.Officer);
        }

        public static void OfficePersonalForm_Show()
        {
            CrewForm_Show(PersonMode.Office, DateTime.Today, false);
        }

        /// <summary>
        /// checkDate: the day whose crew on board is marked; useLastExportDate: that day is the
        /// date of the last export rather than today.
        /// </summary>
        public static void CrewForm_Show(PersonMode mode, DateTime? checkDate, bool useLastExportDate)
        {
            var viewModel = new PersonsViewModel(mode, checkDate, useLastExportDate);
            if (viewModel.WasLoadedSuccessfully)
                new PersonsView { DataContext = viewModel }.ShowDialog();
        }

        private static void ShowRanks(Rank.Type type)
        {
            var viewModel = new RanksViewModel(type);
            if (viewModel.WasLoadedSuccessfully)
                new RanksView { DataContext = viewModel }.ShowDialog();
        }
    }
}
