using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DBServices.UsualEntity;
using System.Data.Entity;


namespace DBServices
{
   /// <summary>
   /// Versioned PMS entity carrying ship ownership, template and export state.
   /// </summary>
   public interface PMS_IChangingEntityExpansion : IChangingEntityBase, IChangingEntity
    {
        /// <summary>
        /// Флаг принадлежности коплекту документации конкретного корабля.
        /// </summary>
        Boolean IsOwnedByParticularShip { get; }

        /// <summary>
        /// Флаг принадлежности к коллекции шаблонов или к коллекции потомков шаблона.
        /// </summary>
        Boolean IsTemplateEntity { get; }

        /// <summary>
        /// Can be true while HasBeenExported is false, since it also counts imports.
        /// </summary>
        Boolean HasBeenExportedOrImported { get; }

        Boolean HasBeenExported { get; }

        /// <summary>
        /// Свойство содержащее значение того нужно ли предлагать пользователю создание документа с идентичным номером и датой.
        /// При нажатии на кнопку "ДА" в сообщении о создании предлагаемого документа, объект документа при сохранении должен быть установлен
        /// в значение null.
        /// </summary>
        Boolean HasProposeItemOnCreate { get; }

        /// <summary>
        /// Данный метод нужно вызывать перед загрузкой состояния сущности в метод updateOriginal().
        /// Данный метод загружает во внутreнние шаблонные сущности записи лога состояний сущности:
        /// 'LogRecordWithChangeInfo'. 
        /// Может отсутствовать при создании объекта, если в момент создании он единственный.
        /// </summary>
        void LoadChangeInfo();

        /// <summary>
        /// Данный метод нужно вызывать перед загрузкой состояния сущности в метод updateOriginal().
        /// Данный метод загружает во внутreнние шаблонные сущности записи лога состояний сущности:
        /// 'LogRecordWithChangeInfo'. 
        /// Может отсутствовать при создании объекта, если в момент создании он единственный.
        /// </summary>
        void LoadFullChangeInfo(Boolean loadLastExImPackageInfo);

        /// <summary>
        /// Данный метод нужно вызывать перед загрузкой состояния сущности в метод updateOriginal().
        /// Данный метод загружает во внутreнние шаблонные сущности записи актуальных свойств с записями
        /// 'LogRecordWithChangeInfo'. 
        /// Может отсутствовать при создании объекта, если в момент создании он единственный.
        /// </summary>
        void LoadActualState();


        /// <summary>
        /// Сделать копию сущности в соответствии с заданным состоянием, которое она должна представлять.
        /// Данный метод нужно вызывать перед загрузкой состояния сущности в метод updateOriginal().
        /// </summary>
        void LoadCopy(Int32 actualPeriod_D);

        /// <summary>
        /// Проверяет необходимо ли уведомлять пользоваеля о том, что данная сущность была импортирована
        /// в текущем периоду на данном компьютере и была изменена в процессе этого импорта.
        /// Вызывается только для сущностей, которые относятся к одному из типов: IC_TemplDBSubordinate, IC_TemplDB_Owner.
        /// Перед вызовом данного метода необходимо вызвать метод SaveGraphOverrideEntity().
        /// </summary>
        Boolean IsRequiredNotifyAboutChangesMadeByImport(Int32 actualPeriod_D);

        /// <summary>
        /// Создает команду удаления объекта для указанного корабля.
        /// Если сущность имеет родительский объект и данный объект имеет команду удаления, то команда не добавляется.
        /// 
        /// Если сущность имеет дочерние объекты и в обоих случаих отсутстсвует команда удаления, то команда добавляется
        /// с автоматическим добавлением команд для дочерних сущностей.
        /// 
        /// Если сущность имеет родительску и дочернюю сущность и объект подлежит экспорту, то команда удаления позволяет
        /// сообщить другим кораблям, что данная запись может в дальнейшем приводить к возникновению ошибок, связанных
        /// с некорректностью данных на корабле. Поэтому добавление команды на удаление самого сущности или дочернего объекта, что есть
        /// и то и дургое одновременно, приводит к ошибке на корабле из-за некорректности наличия одновременно 2-х команд удаления друг за другом.
        /// </summary>
        void CreateRemovingCommand(Int32? idShip, DateTime cmdDate, Boolean isReject);

        /// <summary>
        /// Создает команду удаления объекта для каждого корабля из заданного списка.
        /// </summary>
        void CreateRemovingCommandForEachShip(List<Ship> shipList, DateTime cmdDate);
    }
}
