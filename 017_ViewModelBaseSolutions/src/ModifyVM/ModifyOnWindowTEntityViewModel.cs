using System;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;

namespace ViewModelBaseSolutions.ModifyVM
{
    /// <summary>
    /// Окно добавления/редактирования сущности представления: unless the subclass says otherwise,
    /// a new record is a new entity, the entity adds and saves itself, and it counts as changed
    /// when its property values were changed.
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

        protected override T GetTModelForAdding()
        {
            return Activator.CreateInstance<T>();
        }

        protected override bool Add(T obj)
        {
            return new TService<T>().Add(obj);
        }

        protected override bool Save(T obj, out bool changesHaveBeenMade)
        {
            return new TService<T>().Save(obj, out changesHaveBeenMade);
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
