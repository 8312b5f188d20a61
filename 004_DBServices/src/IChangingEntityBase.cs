using System.Linq.Expressions;
using DBServices.UsualEntity;
using DBServices.EDM;

namespace DBServices
{/// <summary>
 /// Интерфейс предоставляющий базовый интерфейс для всех версионируемых сущностей.
 /// </summary>
    public interface IChangingEntityBase : IChangingEntity, IEntity
    {
        /// <summary>
        /// Контекст данной сущности.
        /// </summary>
        MainContext CurrentContext { get; }

        /// <summary>
        /// Состояние сущности: 'Unchanged', 'Added', 'Deleted'.
        /// Предпочтительно обновлять состояние явно вызвав соответствующий метод.
        /// Если состояние != 'Unchanged' и для сущности определен оригинал (LoadOriginal()),
        /// то состояние будет обновлено.
        /// По завершении метода updateOriginal() состояние будет переуставновлено в 'Unchanged'.
        /// </summary>
        EntityState? State { get;}
    }
}
