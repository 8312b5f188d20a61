using System;
using System.Collections.Generic;
using System.Linq;

using DBServices.EDM;
using DBServices.UsualEntity;
using System.Linq.Expressions;

namespace DBServices.CrewHours
{
    /// <summary>
    /// Directory of crew work-hour modes. The company manages it and exchange is one-way.
    /// </summary>
    public class CH_Mode : ChangingEntity<ch_Mode>
    {
        #region Свойства
        // имена используемые в EDM для набора сущностей и для экземпляров
        internal static string EntitySetName
        {
            get { return "ch_Modes"; }
        }

        internal static string EntityName
        {
            get { return "ch_Mode"; }
        }

        public string Name_ru
        {
            get { return _entity.Name_ru; }
            set
            {
                _entity.Name_ru = value;
                RaisePropertyChanged(() => Name_ru);
            }
        }

        public string Name_en
        {
            get { return _entity.Name_en; }
            set
            {
                _entity.Name_en = value;
                RaisePropertyChanged(() => Name_en);
            }
        }

        public int Num
        {
            get { return _entity.Num; }
            set
            {
                _entity.Num = value;
                RaisePropertyChanged(() => Num);
            }
        }

        internal override ChangingEntitySpecificity Specificity
        {
            get 
            { 
                return new ChangingEntitySpecificity(
                    ChangingEntitySpecificity.Manager.Company, 
                    ChangingEntitySpecificity.ExportImportType.OneWay,
                    false);
            }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.Directory; }
        }
	    #endregion

        #region Конструкторы
        public CH_Mode() : base(EntitySetName) { }
        public CH_Mode(int id) : base(EntitySetName, id) { }
        public CH_Mode(ch_Mode entity) : base(EntitySetName, entity) { }
        internal CH_Mode(ch_Mode entity, MainContext context) : base(EntitySetName, entity, context) { }
        #endregion

        #region Методы базового класса, призванные заполнить _context и _entity
        /// <summary>
        /// Заполняем _context и _entity, которые являются объектами EDM,
        /// основываясь на id. Используется из метода построении этого объекта по id.
        /// В случае, если в БД объекта с таким id не существует,
        /// исключение пробрасывается наверх.
        /// </summary>
        /// <param name="id"></param>
        protected override void createContextAndEntity(int id)
        {
            // The context is kept in a field rather than disposed, so _entity stays attached to it
            // after this method returns.
            _context = MainEntity.CreateCurrentContext();
            _entity = _context
                .ch_Modes
                .Include(ChangeInfoRecord.EntityName)
                .Where(item => item.Id == id)
                .First();
        }

        internal override ChangingEntity<ch_Mode> GetNewChangingIC_EntityObject()
        {
            return new CH_Mode();
        }
        #endregion

        #region Общедоступные методы объекта
        /// <summary>
        /// Также метод выбирает сортировку объектов по Num, что является общепринятым
        /// для данных такого типа.
        /// </summary>
        /// <returns></returns>
        protected static List<ch_Mode> getAll()
        {
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                // ToList runs inside the using block, so the rows are read before the context is
                // disposed.
                var query = context
                    .ch_Modes
                    .OrderBy(item => item.Num)
                    .ThenBy(item => item.Id);//Это нужно на тот случай, если у двух элеметов совпадут веса у близкарточек - они будут отсортированы по Id,
                                             //что совсем не так часто, но возможно.

                return query.ToList();
            }
        }
       
        protected static EDM.ch_Mode getModeForShipByDay(int? shipId, DateTime day)
        {
            using (var context = MainEntity.CreateCurrentContext())
            {
                // Typed as IQueryable so the optional ship filter's result can be reassigned to
                // the same variable.
                var query = context.ch_ModeUsedInDays as IQueryable<EDM.ch_ModeUsedInDay>;

                // With no ship id only the day filters, so the mode from whichever ship's record
                // comes first for that day is returned.
                if (shipId.HasValue)
                    query = query.Where(item => item.IdShip == shipId);
                // Returns null when no mode is recorded for that day.
                return query
                    .Where(item => item.Day == day)
                    .Select(item => item.ch_Mode)
                    .FirstOrDefault();
            }
        }
        #endregion
    }
}
