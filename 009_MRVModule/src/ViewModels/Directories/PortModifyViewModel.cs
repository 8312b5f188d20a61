/*
 * Backs the single-record panel for ports. Selection changes put it into view mode on the chosen
 * port, editing works on the port reloaded by Id, and every operation uses a new PortService.
 * Adding a port whose name matches an existing one saves that existing record instead of inserting
 * a second. Validation rejects invalid input or a name already used by an active port.
 */
using BaseLib.Services;
using MRVModule.UI.Directories;
using MRVModule.ViewModels.Services;
using ViewModelBaseSolutions.ModifyVM;

namespace MRVModule.ViewModels.Directories
{
    /// <summary>
    /// Модель представления для окна модификации(добавление/редактирования) и просмотра порта
    /// </summary>
    class PortModifyViewModel : ViewAndModifyTViewModel<UI_Port>
    {
        #region Служебные поля

        UI_Port _SourcePort;               //если = null выюраны несколько типов или вообще ни одного, если не null, то выбран только 1 тип

        #endregion

        #region public members

        public PortModifyViewModel(AfterSavingChanges onTypeChanged): base(onTypeChanged, null)
        {}
        #endregion

        #region private members
        public void Port_CurrentChanged(UI_Port changedPort)
        {
            _SourcePort = changedPort;
            Initialize_ActionView();
        }

        public override void Deinitialize()
        {
            base.Deinitialize();
        }

        protected override UI_Port GetTModelForAdding()
        {
            return new PortService().CreateNew();
        }
        protected override UI_Port GetTModelForEditing()
        {
            // Nothing to edit without a selected port; otherwise the port is reloaded by Id.
            if (_SourcePort == null) return null;

            return new PortService().GetById(_SourcePort.Id);
        }
        protected override UI_Port GetTModelForViewing()
        {
            return _SourcePort;
        }
        protected override bool Add(UI_Port obj)
        {
            // Looked up through the static PortService method; when a match exists, obj itself is
            // not stored and the changesHaveBeenMade result of saving the match is ignored.
            UI_Port existingPort = PortService.GetExistingPortWithSameName(obj);
            if (existingPort != null)
            {
                //если такой порт уже есть (по имени), то только увеличиваем его счётчик, вместо добавления нового                
                bool changesHaveBeenMade;
                return new PortService().Save(existingPort, out changesHaveBeenMade);
            }
            else
                //если его ещё нет, то добавляем
                return new PortService().Add(obj);
        }
        protected override bool Save(UI_Port obj, out bool changesHaveBeenMade)
        {
            return new PortService().Save(obj, out changesHaveBeenMade);
        }

        /// <summary>
        /// Field validity is checked before name uniqueness among active ports, and the first
        /// failure sets errorMsg and returns false.
        /// </summary>
        protected override bool IsValid(UI_Port obj, out string errorMsg)
        {
            if (!obj.IsValid())
            {
                errorMsg = UIMessager.Properties.Resources.mErIncorrectInputDate;
                return false;
            }
            else if (PortService.IsExistActivePortWithSameName(obj))
            {
                // The rejected name is placed into the resource message through string.Format.
                errorMsg = string.Format(Properties.ResourcesMsg.mNotUniquePortName, obj.Name);
                return false;
            }
            // A passing check returns an empty message.
            errorMsg = "";
            return true;
        }
        #endregion
    }
}
