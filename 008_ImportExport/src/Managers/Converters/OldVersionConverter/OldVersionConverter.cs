using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters.OldVersionConverter
{
    /// <summary>
    /// Brings what older program versions recorded about a package into the current form.
    /// </summary>
    public static class OldVersionConverter
    {
        /// <summary>
        /// Versions before step statistics kept an import's progress only as its executed percent.
        /// Once the steps of such a package are generated, the steps are taken as processed in
        /// their import order up to that percent: an export or a fully loaded import has every
        /// step processed; with 50 percent of steps of 4 and 6 records, the first is processed
        /// and the second has 1 of 6.
        /// </summary>
        public static void ConvertImportStep(ExportImportPackage eiPackage)
        {
            var statistics = eiPackage.Statistics;
            if (statistics == null || statistics.Count == 0)
                return;

            int allNumber = statistics.Sum(i => i.NumberInPackage);
            int processed = eiPackage.IsExport || eiPackage.ExecutedPercent >= 100
                ? allNumber
                : (int)((long)allNumber * Math.Max(eiPackage.ExecutedPercent, 0) / 100);

            foreach (var step in statistics)
            {
                int number = Math.Min(step.NumberInPackage, processed);
                step.NumberProcessed = number;
                processed -= number;
            }
        }
    }

    /// <summary>
    /// Tree entities (objects, store sections, catalogue sections) travel as added branches and a
    /// flat modified list.
    /// </summary>
    public static class OldVersionConverter<T> where T : DualChanged
    {
        public delegate List<T> GetChildren(T entity);

        /// <summary>
        /// In the current form an entity stands once in a package. Older versions also sent, in
        /// the added branches, entities already known to the other side (the branch above an added
        /// child), and such an entity is in the modified list too. It is taken out of the added
        /// branches and stays in the modified list; its added children become roots of the added
        /// list, where import finds their parent by its id. Roots keep their order, lifted
        /// children follow them.
        /// </summary>
        public static void ReplaceModified(List<T> added, List<T> modified, GetChildren getChildren)
        {
            if (added == null || modified == null || modified.Count == 0)
                return;

            var modifiedIds = new HashSet<int>(modified.Select(i => i.IdOuter));
            var lifted = new List<T>();
            var kept = Lift(added, modifiedIds, getChildren, lifted);

            added.Clear();
            added.AddRange(kept);
            added.AddRange(lifted);
        }

        /// <summary>
        /// Returns the items that stay; the children that stay under a removed item go to lifted.
        /// </summary>
        private static List<T> Lift(List<T> items, HashSet<int> modifiedIds, GetChildren getChildren, List<T> lifted)
        {
            var kept = new List<T>();
            foreach (var item in items)
            {
                var children = getChildren(item);
                var keptChildren = children == null ? null : Lift(children, modifiedIds, getChildren, lifted);

                if (modifiedIds.Contains(item.IdOuter))
                {
                    if (keptChildren != null)
                        lifted.AddRange(keptChildren);
                    continue;
                }

                if (children != null && keptChildren.Count != children.Count)
                {
                    children.Clear();
                    children.AddRange(keptChildren);
                }
                kept.Add(item);
            }
            return kept;
        }
    }
}
