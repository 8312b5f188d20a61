using System;
using ViewModelBaseSolutions.UIEntityHelper;

namespace ViewModelBaseSolutions.ModifyVM
{
    /// <summary>
    /// Окно добавления/редактирования сущности представления: the record counts as changed when
    /// the entity's property values were changed.
    /// </summary>
    public abstract class ModifyOnWindowTEntityViewModel<T> : ModifyOnWindowTViewModel<T>
        where T : NotificationObjectWithDataErrorInfo, IEntity
    {
        protected ModifyOnWindowTEntityViewModel()
            : base()
        {
        }

        protected ModifyOnWindowTEntityViewModel(AfterSavingChanges onModifyCommandExecute, Action onCancel)
            : base(onModifyCommandExecute, onCancel)
        {
        }

        protected override bool WasAddingTModelChanged()
        {
            return ModifyTModel != null && ModifyTModel.WasPropertiesValuesChanged;
        }

        protected override bool WasEdittingTModelChanged()
        {
            return ModifyTModel != null && ModifyTModel.WasPropertiesValuesChanged;
        }
    }
}
