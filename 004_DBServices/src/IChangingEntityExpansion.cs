using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DBServices.UsualEntity;
using System.Data.Entity;
using DBServices.EDM;


namespace DBServices
{/// <summary>
 /// Интерфейс расширяющий базовый интерфейс информации о изменяемых сущностях (ChangingEntity).
 /// Основное назначение интерфейса - дополнительная информация о сохраняемом объекте: время сохранения объекта, 
 /// составитель и т.д.
 /// </summary>
    public interface IChangingEntityExpansion : IChangingEntityBase, IChangingEntity
    {
        /// <summary>
        /// Флаг показывающий принадлежность данной сущности к определенному типу.
        /// </summary>
        ChangingEntitySpecificity Specificity { get; }

        /// <summary>
        /// Преобразователь для формирования подробной информации о изменениях для данного типа сущности.
        /// Подробная информация о записи формируется после завершения создания записи изменения для корабля,
        /// который экспортирует данную сущность, т.е. при примерении пакета.
        /// 
        /// По умолчанию преобразователь является пустым. Его необходимо задавать перед каждым вызовом применения
        /// пакета.
        /// </summary>
        TransformerChangeInfo ChangeInfoTransformer { get; set; }


        /// <summary>
        /// Флаг, указывающий, была ли данная сущность экспортирована хотя бы 1 раз.
        /// 
        /// </summary>
        Boolean WasEverExported();



        /// <summary>
        /// Флаг, указывающий, была ли данная сущность импортирована хотя бы 1 раз.
        /// 
        /// </summary>
        Boolean WasEverImported();

        /// <summary>
        /// Флаг, указывающий, была ли данная сущность экспортирована хотя бы 1 раз на заданный корабль.
        /// 
        /// </summary>
        Boolean WasEverExportedToShip(Ship ship);

        /// <summary>
        /// Получить все запросы для получения сущностей-записей лога ('LogRecord', 'LogRecordWithChangeInfo'), относящихся к текущей сущности
        /// и необходимых для формирования транформером полей: 'FullChangeInfo', 'AddsChangesDeletes', 'LastExportImportState'
        /// </summary>
        List<IQueryable<IC_LogRecordWithChangeInfo>> GetQueriesForEntitiesForCreatingViewTransformerChangeInfo(MainContext context);
    }
}
