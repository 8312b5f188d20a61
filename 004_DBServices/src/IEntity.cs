using System;
using System.Linq.Expressions;

namespace DBServices
{/// <summary>
 /// Базовый интерфейс для всех сущностей.
 /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// Идентификатор.
        /// </summary>
        Int32 Id { get; set; }

        /// <summary>
        /// Выполнялась ли модификация объекта в состоянии Unchanged
        /// </summary>
        bool WasPropertiesValuesChanged { get; }

        /// <summary>
        /// Persists the entity; the returned flag reports the outcome.
        /// </summary>
        Boolean Save();

        /// <summary>
        /// Save with all subordinate entities
        /// </summary>
        Boolean SaveComplex();

        /// <summary>
        /// Add with all subordinate entities
        /// </summary>
        void AddComplex();

        /// <summary>
        /// Метод удаления сущности с помощью механизма имитаторов.
        /// </summary>
        void DeleteWithImitator();
    }
}
