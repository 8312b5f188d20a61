// Stand-in: the crew-hours convention in force on the current ship. The program's entity model
// holds no convention data (ch_Convention and ch_ConventionUsedRecord carry only their keys), so
// this view model keeps the ship it was last reloaded for and no convention; its only caller, the
// crew menu, creates and reloads it and shows nothing of it.
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.ViewModel;

namespace EQUIPAGEModule.ViewModels.MarineConvention
{
    public class CurrentMarineConventionViewModel : NotificationObject
    {
        /// <summary>
        /// The caller's three display options have nothing to act on while there is no convention
        /// data.
        /// </summary>
        public CurrentMarineConventionViewModel(bool option1, bool option2, bool option3)
        {
        }

        /// <summary>
        /// The ship the convention was last read for.
        /// </summary>
        public Ship Ship { get; private set; }

        public void ReloadCurrentConvention()
        {
            Ship = Shared.Module.CurrentShip;
            RaisePropertyChanged(() => Ship);
        }
    }
}
