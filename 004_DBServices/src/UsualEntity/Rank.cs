/*
 * Wraps a stored rank record whose IsResponsible flag splits ranks into responsible ranks and crew
 * officer ranks, surfaced as the Type enum through RankType. Setters write through to the EDM
 * object, and all but the template code and version raise change notifications. Specificity marks
 * ranks as managed by the company and exchanged one way. GetAll reads ranks, optionally narrowed
 * to one type, sorted by name, inside a short-lived context and wraps them after materializing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;

namespace DBServices.UsualEntity
{
    /// <summary>
    /// Должность (разряд). Ответственные должности - должности ответственных лиц компании за
    /// суда; остальные - должности экипажа. Ведется компанией и передается на суда.
    /// </summary>
    public class Rank : ChangingEntity<C_Rank>, ITemplDBSubordinateByCode
    {
        /// <summary>Вид должности</summary>
        public enum Type
        {
            /// <summary>
            /// Maps to IsResponsible true; Officer maps to false.
            /// </summary>
            Responsible,
            Officer
        }

        internal static string EntitySetName { get { return "C_Ranks"; } }
        internal static string EntityName { get { return "C_Rank"; } }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public bool IsResponsible
        {
            get { return _entity.IsResponsible; }
            set { _entity.IsResponsible = value; RaisePropertyChanged(() => IsResponsible); }
        }

        public bool IsActive
        {
            get { return _entity.IsActive; }
            set { _entity.IsActive = value; RaisePropertyChanged(() => IsActive); }
        }

        /// <summary>
        /// Derived from the flag and read-only; to change the type, set IsResponsible.
        /// </summary>
        public Type RankType { get { return IsResponsible ? Type.Responsible : Type.Officer; } }

        /// <summary>
        /// The template code and version setters raise no change notification, unlike Name,
        /// IsResponsible and IsActive.
        /// </summary>
        public int? templdb_Code { get { return _entity.templdb_Code; } set { _entity.templdb_Code = value; } }
        public int? templdb_Version { get { return _entity.templdb_Version; } set { _entity.templdb_Version = value; } }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.Directory; } }

        internal override ChangingEntitySpecificity Specificity
        {
            // The company manages ranks and they are exchanged one way, unlike Person, which is
            // managed by both sides and exchanged two ways.
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.OneWay, false); }
        }

        /// <summary>
        /// New ranks start as active.
        /// </summary>
        public Rank() : base(EntitySetName) { _entity.IsActive = true; }
        public Rank(int id) : base(EntitySetName, id) { }
        internal Rank(C_Rank entity) : base(EntitySetName, entity) { }
        internal Rank(C_Rank entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Only change info is included; Single throws when no rank has this id.
            _entity = _context.C_Ranks.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<C_Rank> GetNewChangingIC_EntityObject()
        {
            return new Rank();
        }

        /// <summary>Все должности вида type (все - при null), по имени</summary>
        public static List<Rank> GetAll(Type? type = null)
        {
            using (MainContext context = CreateCurrentContext())
            {
                IQueryable<C_Rank> query = context.C_Ranks.Include(ChangeInfoRecord.EntityName);
                // A null type leaves the query unfiltered, so all ranks are returned.
                if (type.HasValue)
                {
                    // Converted to a bool outside the lambda so the query compares against a plain
                    // value.
                    bool isResponsible = type.Value == Type.Responsible;
                    query = query.Where(item => item.IsResponsible == isResponsible);
                }
                // The query runs before Select, so the wrappers are built in memory while the
                // context is still open.
                return query.OrderBy(item => item.Name).ToList().Select(item => new Rank(item)).ToList();
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
