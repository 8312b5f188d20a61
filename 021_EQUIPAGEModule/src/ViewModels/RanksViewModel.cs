/*
 * Lists the ranks of one kind and adds, saves and deletes the selected one. A null list from the
 * service means a load error; WasLoadedSuccessfully then stays false, and ViewCreator shows no
 * form. A new rank is active and gets IsResponsible from the kind. Delete first asks the user,
 * then checks whether any person holds the rank. A held rank is made inactive and saved instead,
 * and it stays in the list.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using DBServices.UsualEntity;
using EQUIPAGEModule.UI;
using EQUIPAGEModule.ViewModels.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using UIMessager.Services.Message;

namespace EQUIPAGEModule.ViewModels
{
    /// <summary>
    /// The ranks of one kind (a ship's crew, or the office): the list, and the adding, saving and
    /// deleting of the selected rank. A rank that persons hold is made inactive instead of deleted.
    /// </summary>
    public class RanksViewModel : NotificationObject
    {
        private readonly RankService _service = new RankService();
        private readonly Rank.Type _type;
        private UI_Rank _SelectedRank;

        public ObservableCollection<UI_Rank> Ranks { get; private set; }

        public UI_Rank SelectedRank
        {
            get { return _SelectedRank; }
            set
            {
                _SelectedRank = value;
                RaisePropertyChanged(() => SelectedRank);
                // The setter uses SaveCommand and DeleteCommand, so the constructor must create
                // them before the first selection.
                SaveCommand.RaiseCanExecuteChanged();
                DeleteCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }

        public bool WasLoadedSuccessfully { get; private set; }

        public RanksViewModel(Rank.Type type)
        {
            _type = type;
            // Adding needs no selection, so it is always available.
            AddCommand = new DelegateCommand(OnAdd);
            SaveCommand = new DelegateCommand(OnSave, () => SelectedRank != null);
            // Only a saved rank (Id > 0) can be deleted.
            DeleteCommand = new DelegateCommand(OnDelete, () => SelectedRank != null && SelectedRank.Id > 0);
            var ranks = _service.GetAll(type);
            WasLoadedSuccessfully = ranks != null;
            Ranks = new ObservableCollection<UI_Rank>(ranks ?? Enumerable.Empty<UI_Rank>());
            SelectedRank = Ranks.FirstOrDefault();
        }

        private void OnAdd()
        {
            // IsResponsible follows the form's kind: a crew-rank form makes crew ranks, an office
            // form makes office ranks.
            var rank = new UI_Rank { IsActive = true, IsResponsible = _type == Rank.Type.Responsible };
            Ranks.Add(rank);
            SelectedRank = rank;
        }

        private void OnSave()
        {
            if (!SelectedRank.IsValid())
            {
                MsgInformation.Show(SelectedRank.Error);
                return;
            }
            bool wasChanged;
            if (SelectedRank.Id > 0)
                _service.Save(SelectedRank, out wasChanged);
            else
                _service.Add(SelectedRank);
            // Delete availability depends on the Id, which a newly added rank gets only by being
            // saved.
            DeleteCommand.RaiseCanExecuteChanged();
        }

        private void OnDelete()
        {
            if (MsgConfirm.Show() != MessageBoxResult.Yes)
                return;
            bool isHeld;
            try
            {
                // If this check fails, the error is shown as a delete error and the rank is left
                // unchanged.
                isHeld = Person.HasRank(SelectedRank.Id);
            }
            catch (System.Exception ex)
            {
                new UIMessager.Services.UserMsgManager.UserMsg().Show(MsgError.BaseType.Delete, ex);
                return;
            }
            if (isHeld)
            {
                bool wasChanged;
                // A held rank is only made inactive and saved; it stays in the list and stays
                // selected.
                SelectedRank.IsActive = false;
                _service.Save(SelectedRank, out wasChanged);
                return;
            }
            // A rank nobody holds is deleted, and it leaves the list only when the delete
            // succeeded.
            if (_service.Delete(SelectedRank))
            {
                Ranks.Remove(SelectedRank);
                SelectedRank = Ranks.FirstOrDefault();
            }
        }
    }
}
