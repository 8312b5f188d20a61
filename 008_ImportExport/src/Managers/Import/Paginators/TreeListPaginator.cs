/*
 * Splits a list of entity trees into pages. It walks each root depth-first and counts every
 * visited node, plus an optional per-node included weight, against the page size. Paging is
 * destructive: roots that fit leave _List. Children that do not fit are cut from their parent's
 * child list and parked in _TailsList. They are then put at the front of _List, so the next
 * GetPage call starts with them as roots. Construction runs the same walk in skipping mode to drop
 * leading nodes, and ChainListPaginator feeds single-child chains into it.
 */
using System.Collections.Generic;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Import.Paginators
{
    public class TreeListPaginator<SerializeEntity> where SerializeEntity : ChangedEnt
    {
        public TreeListPaginator() { }
        public TreeListPaginator(List<SerializeEntity> list, int numberInPage, int skipNumber, GetChildren getChildrenMethod)
        {
            Initialization(list, numberInPage, skipNumber, getChildrenMethod);
        }
        /// <summary>
        /// The list this delegate returns is trimmed in place when a page fills, so the entity
        /// keeps only the children that made it onto the page.
        /// </summary>
        public delegate List<SerializeEntity> GetChildren(SerializeEntity entity);
        private List<SerializeEntity> _List;
        /// <summary>
        /// Collects children cut off during one GetPage call; they are moved to the front of _List
        /// and this list is replaced before the call returns.
        /// </summary>
        private List<SerializeEntity> _TailsList;
        private int _NumberInPage;

        private GetChildren GetChildrenMethod;

        /// <summary>
        /// Gives a node's extra weight toward the page limit, counted only when paging, not when
        /// skipping.
        /// </summary>
        public delegate int GetCountOfIncludedEntities(SerializeEntity entity);


        protected GetCountOfIncludedEntities GetCountOfIncludedEntitiesMethod;
        public TreeListPaginator(List<SerializeEntity> list, int numberInPage, int skipNumber, GetChildren getChildrenMethod, GetCountOfIncludedEntities getCountOfIncludedEntitiesMethod)
        {
            GetCountOfIncludedEntitiesMethod = getCountOfIncludedEntitiesMethod;
            Initialization(list, numberInPage, skipNumber, getChildrenMethod);
        }

        protected void Initialization(List<SerializeEntity> list, int numberInPage, int skipNumber, GetChildren getChildrenMethod)
        {
            _List = list;
            _NumberInPage = numberInPage;
            GetChildrenMethod = getChildrenMethod;
            _TailsList = new List<SerializeEntity>();
            // Skipping counts nodes only and ignores included weights; the returned page is
            // discarded.
            Skip(skipNumber);
        }

        protected virtual void AdditionalRemoveActionsForTails(SerializeEntity entity) { }
        
        private void Skip(int skipNumber)
        {
            int actualNumberInPage = 0;
            if (skipNumber > 0) GetPage(skipNumber, ref actualNumberInPage, true);
        }

        /// <summary>
        /// Returns null once nothing remains. actualNumberInPage is the number of nodes visited,
        /// without included weights.
        /// </summary>
        public List<SerializeEntity> GetPage(out int actualNumberInPage)
        {
            actualNumberInPage = 0;
            return GetPage(_NumberInPage, ref actualNumberInPage, false);
        }

        private bool NodeIsInRange(int index, SerializeEntity node, int numberInPage, int indexOfIncludedEntites, bool isSkipping)
        {
            if (isSkipping) return index < numberInPage;
            else
            {
                int CountOfInnerIncludedEntities = (GetCountOfIncludedEntitiesMethod != null) ? GetCountOfIncludedEntitiesMethod(node) : 0;
                // Example: page size 10, index 4, included so far 3, node weight 2 gives 9 < 10,
                // so it fits; weight 3 gives 10, which fails. The index == 0 case always admits a
                // page's first node, so every call makes progress even if one node outweighs the
                // page.
                return index + indexOfIncludedEntites + CountOfInnerIncludedEntities < numberInPage || index == 0;
            }
        }
        
        private List<SerializeEntity> GetPage(int numberInPage, ref int actualNumberInPage, bool isSkipping)
        {
            List<SerializeEntity> page = new List<SerializeEntity>();

            int index = 0;
            int indexOfIncludedEntities = 0;

            if (_List != null)
            {
                int _listCount = _List.Count;
                for (int i = 0; i < _listCount; i++)
                {
                    // Always the front item, because each admitted root is removed right after
                    // being added.
                    if (NodeIsInRange(index, _List[0], numberInPage, indexOfIncludedEntities, isSkipping))
                    {
                        bool wholeEntityAdaptedToPage = Process(_List[0], ref index, numberInPage, ref indexOfIncludedEntities, isSkipping);
                        page.Add(_List[0]);
                        _List.Remove(_List[0]);
                        // True means the page filled inside this root; otherwise the next root
                        // continues the same page.
                        if (wholeEntityAdaptedToPage)
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            if (_TailsList.Count > 0)
            {
                // Tails go before the remaining roots, so the next page resumes exactly where this
                // one stopped.
                _List.InsertRange(0, _TailsList);
                _TailsList = new List<SerializeEntity>();
            }

            actualNumberInPage = index;
            return page.Count > 0 ? page : null;
        }


        /// <summary>
        /// Returns true when the page is full. Example: size 3, root A with children B, C, D. A
        /// takes index 1, B takes 2, C takes 3 and returns true; D moves to tails, and A keeps [B,
        /// C].
        /// </summary>
        private bool Process(SerializeEntity entity, ref int index, int numberInPage, ref int indexOfIncludedEntities, bool isSkipping)
        {
            if (NodeIsInRange(index, entity, numberInPage, indexOfIncludedEntities, isSkipping))
            {
                index++;
                if (GetCountOfIncludedEntitiesMethod != null) indexOfIncludedEntities += GetCountOfIncludedEntitiesMethod(entity);
                
                if (GetChildrenMethod != null)
                {
                    List<SerializeEntity> children = GetChildrenMethod(entity);
                    if (children != null)
                    {
                        for (int index1 = 0; index1 < children.Count; index1++)
                        {
                            if (NodeIsInRange(index, children[index1], numberInPage, indexOfIncludedEntities, isSkipping))
                            {
                                bool wholeEntityAdaptedToPage = Process(children[index1], ref index, numberInPage, ref indexOfIncludedEntities, isSkipping);
                                if (wholeEntityAdaptedToPage)
                                {
                                    // The child that filled the page stays; only later siblings
                                    // are cut.
                                    ReplaceChildren(children, index1 + 1, entity);
                                    return true;
                                }
                            }
                            else
                            {
                                // This child did not fit, so it and all later siblings are cut.
                                ReplaceChildren(children, index1, entity);
                                return true;
                            }
                        }
                        
                    }
                }
                // This check counts nodes only; included weights are enforced earlier by
                // NodeIsInRange.
                return index + 1 > numberInPage;
            }
            else
            {
                return true;
            }
        }
        private void ReplaceChildren(List<SerializeEntity> children, int startReplaseAt, SerializeEntity entity)
        {
            // Always reads at startReplaseAt because each Remove shifts the next sibling into that
            // slot.
            int itemCount = children.Count - startReplaseAt;
            for (int i = 0; i < itemCount; i++)
            {
                _TailsList.Add(children[startReplaseAt]);
                children.Remove(children[startReplaseAt]);
            }
            // Runs once per parent, and only if something was cut.
            if (itemCount > 0) AdditionalRemoveActionsForTails(entity);
        }
    }
    /// <summary>
    /// Pages chains in which each entity has at most one child, reusing the tree walk.
    /// </summary>
    public class ChainListPaginator<SerializeEntity> : TreeListPaginator<SerializeEntity> where SerializeEntity : ChangedEnt
    {
        public delegate SerializeEntity GetChild(SerializeEntity entity);
        public delegate void RemoveChild(SerializeEntity entity);

        private GetChild GetChildMethod;
        private RemoveChild RemoveChildMethod;

        public ChainListPaginator(List<SerializeEntity> list, int numberInPage, int skipNumber, GetChild getChildMethod, RemoveChild removeChildMethod, GetCountOfIncludedEntities getCountOfIncludedEntitiesMethod)
        {
            GetCountOfIncludedEntitiesMethod = getCountOfIncludedEntitiesMethod;
            RemoveChildMethod = removeChildMethod;
            GetChildMethod = getChildMethod;
            Initialization(list, numberInPage, skipNumber, GenerateChildrenList);
        }

        /// <summary>
        /// A new list is built, so trimming it does not change the entity; RemoveChildMethod does
        /// that detaching instead.
        /// </summary>
        private List<SerializeEntity> GenerateChildrenList(SerializeEntity entity)
        {
            if (GetChildMethod == null) return null;
            SerializeEntity child = GetChildMethod(entity);
            if (child == null) return null;
            return new List<SerializeEntity> { child };
        }

        protected override void AdditionalRemoveActionsForTails(SerializeEntity entity)
        {
            // Receives the parent whose child was moved to tails.
            if (RemoveChildMethod != null) RemoveChildMethod(entity);
        }
    }
}
