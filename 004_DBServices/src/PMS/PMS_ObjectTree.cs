/*
 * Builds the tree of accounting objects shown for one ship from flat lists of objects and
 * partitions. The constructor stores the lists and calls CreateTree, which makes a root node for
 * each partition and, outside managable mode, for objects with no partition and no parent. Below
 * those roots, CreateNode recurses through IdParent links. Saved expansion state is matched
 * against node IDs as the tree is built; partition nodes use the negated partition Id and object
 * nodes the object Id. TreeMode sets the selection rules, LoadObjectTree fetches the data and
 * builds the tree, and GetCheckedObjects reads back the checked nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using BaseLib.Tree;
using DBServices.UsualEntity;
using System.ComponentModel;
using DBServices.Services;
using DBServices.PMS;

namespace DBServices.PMS
{
    /// <summary>
    /// Дерево объектов учета
    /// </summary>
    public class PMS_ObjectTree : ITree
    {
        #region Prop
        public Ship OwnerShip { get; set; }
        public Nullable<int> IdShip { get { return OwnerShip.ID; } }
        /// <summary>
        /// Flat source lists that CreateTree groups into nodes; no links are kept between these
        /// lists and the finished nodes.
        /// </summary>
        ObservableCollection<PMS_Object> Objects;
        ObservableCollection<PMS_Partition> Partitions;

        /// <summary>Режим управления объектами (редактирование записей в БД)</summary>
        public bool IsManagableMode { get; set; }
        /// <summary>Показывать иконку</summary>
        public bool IsShowImg { get; set; }
        /// <summary>Возможность отмечать объекты</summary>
        public bool CanCheck { get; set; }

        /// <summary>Режим взаимодействия с деревом</summary>
        public enum ModeAction
        {
            /// <summary>текущий режим</summary>
            None,
            /// <summary>скопировать из</summary>
            CopyFrom,
            /// <summary>скопировать в</summary>
            CopyTo,
            /// <summary>переместить из</summary>
            MoveFrom,
            /// <summary>переместить в</summary>
            MoveTo
        }
        private ModeAction _TreeMode;
        public ModeAction TreeMode
        {
            get { return _TreeMode; }
            set
            {
                _TreeMode = value;
                // Only the None mode keeps single selection; every copy or move mode allows
                // several selected nodes.
                SelectType = value == ModeAction.None ? NodeSelectType.Single : NodeSelectType.Multi;
                // Recursive selection is Always for None, CopyTo and MoveTo, and
                // InOneChildSequence for CopyFrom and MoveFrom, which is the only case where a
                // node's IsRecursiveSelection reads the tree flag.
                RecursiveSelectType = (value == ModeAction.None || value == ModeAction.CopyTo || value == ModeAction.MoveTo) ? NodeRecursiveSelectType.Always : NodeRecursiveSelectType.InOneChildSequence;
                OnPropertyChanged(new PropertyChangedEventArgs("TreeMode"));
            }
        }

        private PMS_ObjectNode _NodeSourceMoving = null;
        public PMS_ObjectNode NodeSourceMoving
        {
            get { return _NodeSourceMoving; }
            set
            {
                // Set TreeMode to MoveTo before assigning this, or the setter throws; the getter
                // has no such check.
                if (TreeMode != ModeAction.MoveTo)
                    throw new Exception("Доступно только в режиме дерева 'MoveTo'!");
                _NodeSourceMoving = value;
            }
        }
        #endregion

        #region Creator
        /// <summary>
        /// Конструктор
        /// </summary>
        public PMS_ObjectTree(Ship ownerShip, 
            bool isManagableMode, bool isShowImg, bool canCheck, 
            ObservableCollection<PMS_Object> objects, 
            ObservableCollection<PMS_Partition> partitions,
            ExpandNodeSettings expandedInfo)
        {
            this.OwnerShip = ownerShip;
            this.IsManagableMode = isManagableMode;
            this.IsShowImg = isShowImg;
            this.CanCheck = canCheck;
            this.Objects = objects;
            this.Partitions = partitions;
            // The extra entry has only a Name and is inserted into the collection the caller
            // passed in. CreateTree puts objects with no IdPartition under any partition whose Id
            // is 0.
            if (IsManagableMode)
                this.Partitions.Insert(0, new PMS_Partition() { Name = "Without partition" });
            RootNodes = new ObservableCollection<ITreeNode>();
            // RootNodes must exist before CreateTree, because CreateTree only adds to it.
            CreateTree(expandedInfo);            
        }
        private void CreateTree(ExpandNodeSettings expandedInfo)
        {
            //если управляем объектами, то подразделений нет
            if (!IsManagableMode)
            {
                //добавить объекты, не пренадлежащие ни одному подразделению
                foreach (var item in Objects.Where(o => !o.IdPartition.HasValue && !o.IdParent.HasValue).OrderBy(o => o.Name, new MultipleNumberComparer()))
                    RootNodes.Add(CreateNode(item, null, GetExpandedInfoForObjectWithoutPartition(expandedInfo)));
            }
            //добавить объекты, привязанные к тем или иным подразделениям
            foreach (PMS_Partition item in Partitions)
            {
                PMS_ObjectNode PartitionNode = new PMS_ObjectNode(this, item);
                List<PMS_ObjectNode> nodes = new List<PMS_ObjectNode>();

                List<ExpandNodeInfo> childrenExpandedNodes;
                // The saved settings decide whether this partition is expanded, and they also
                // supply the expansion list that its object nodes are checked against.
                PartitionNode.IsExpanded = GetExpandedInfoForPartition(expandedInfo, item, PartitionNode, out childrenExpandedNodes);
                // Only top-level objects (IdParent null) attach directly to a partition; deeper
                // objects are reached through CreateNode's recursion.
                foreach (PMS_Object p in Objects.Where(o => o.IdPartition == item.Id || (item.Id == 0 && !o.IdPartition.HasValue)).Where(o => !o.IdParent.HasValue).OrderBy(o => o.Name))
                {
                    nodes.Add(CreateNode(p, PartitionNode, childrenExpandedNodes));
                }
                PartitionNode.Nodes = new ObservableCollection<ITreeNode>();
                //необходимо, чтобы вложенные дочерние узлы были отсортированы по названию в сторону возрастания
                foreach (var node in nodes.OrderBy(i => i.Title, new MultipleNumberComparer()))
                {
                    PartitionNode.Nodes.Add(node);
                }
                RootNodes.Add(PartitionNode);
            }
        }

        //    /// <summary>если выбранное подразделение является первым в дереве, ему назначается идентификатор 0, чтобы старался найти и раскрыть в дереве объекты без подразделения (с Id == null)</summary>
        private static bool GetExpandedInfoForPartition(ExpandNodeSettings expandedInfo, PMS_Partition item, PMS_ObjectNode PartitionNode, out List<ExpandNodeInfo> childrenExpandedNodes)
        {
            // Both outputs stay at their defaults (not expanded, no child list) when no settings
            // or no saved nodes are given.
            childrenExpandedNodes = null;
            bool res = false;
            if (expandedInfo != null && expandedInfo.Nodes != null)
            {
                // PartitionNode.ID is the negated partition Id, so the saved entry must carry the
                // negative value; for Id 0 it is 0.
                res = expandedInfo.IsExpand(PartitionNode.ID, out childrenExpandedNodes);
                if( !res && item.Id == 0)
                {
                    // As a fallback for the partition with Id 0, every saved object entry
                    // (positive Id) counts. For example, saved IDs [-3, 12, 15] expand this
                    // partition and pass [12, 15] down to its objects.
                    List<ExpandNodeInfo> itemsAfterWithoutPartition = expandedInfo.Nodes.Where(i => i.Id > 0).ToList();
                    if (itemsAfterWithoutPartition.Count > 0)
                    {
                        res = true;
                        childrenExpandedNodes = itemsAfterWithoutPartition;
                    }
                }
            }
            return res;
        }
        //    /// <summary>берет иерархию развернутых узлов, связанных с объектами, не привязанными к подразделению</summary>
        private static List<ExpandNodeInfo> GetExpandedInfoForObjectWithoutPartition(ExpandNodeSettings expandedInfo)
        {
            List<ExpandNodeInfo> res = null;
            if (expandedInfo != null && expandedInfo.Nodes != null)
            {
                // A saved entry with Id 0 groups the nested state for objects without a partition.
                // When it exists, its children are used; otherwise the top-level list is searched
                // directly.
                ExpandNodeInfo itemObjWithoutPartition = expandedInfo.Nodes.Where(i => i.Id == 0).FirstOrDefault();
                res = itemObjWithoutPartition != null ? itemObjWithoutPartition.ExpandedNodes : expandedInfo.Nodes;
            }
            return res;
        }


        /// <summary>
        /// Recursive: it creates the node, decides expansion from expandedNodes (which may be
        /// null), builds the children from objects whose IdParent equals obj.Id, and passes them
        /// the nested expansion list.
        /// </summary>
        private PMS_ObjectNode CreateNode(PMS_Object obj, PMS_ObjectNode Parent, List<ExpandNodeInfo> expandedNodes)
        {
            PMS_ObjectNode node = new PMS_ObjectNode(this, obj);
            List<PMS_ObjectNode> nodes = new List<PMS_ObjectNode>();

            List<ExpandNodeInfo> childrenExpandedNodes;
            node.IsExpanded = ExpandNodeSettings.IsExpand(expandedNodes, node.ID, out childrenExpandedNodes);
            // The whole Objects list is scanned at every level, so the cost grows with the number
            // of objects times the number of nodes.
            foreach (PMS_Object item in Objects.Where(item => item.IdParent == obj.Id).OrderBy(item => item.Name, new MultipleNumberComparer()))
            {
                nodes.Add(CreateNode(item, node, childrenExpandedNodes));
            }
            node.ParentNode = Parent;
            node.Nodes = new ObservableCollection<ITreeNode>();
            // The object's ObjectChildren is replaced here with the child objects, in the same
            // sorted order as the child nodes.
            node.Object.ObjectChildren = new ObservableCollection<PMS_Object>();
            //необходимо, чтобы вложенные дочерние узлы были отсортированы по названию в сторону возрастания
            foreach (var item in nodes.OrderBy(i => i.Title, new MultipleNumberComparer()))
            {
                node.Nodes.Add(item);
                node.Object.ObjectChildren.Add(item.Object);
            }
            return node;
        }
        #endregion

        public void ExpandSubTemplNodes(bool expand)
        {
            foreach (var item in RootNodes)
            {
                // Each root is expanded one level whatever the argument is; only the levels below
                // it follow expand.
                item.Expand(expand: true, Recursively: false);
                foreach (PMS_ObjectNode node in item.Nodes)
                    node.ExpandSubTemplNodesRecursivelyDown(expand);
            }
        }
        public static PMS_ObjectTree LoadObjectTree(Ship ship, 
            List<int> partitions, bool isLoadObjInState_NormalOnlyEdit, bool isLoadObjInState_Waiting,
            bool isManagableMode, bool isShowImg, bool canCheck, ExpandNodeSettings expandedNodes)
        {
            ObservableCollection<PMS_Object> objs = PMS_Object.GetAllForShip(ship.ID, partitions, isLoadObjInState_NormalOnlyEdit, isLoadObjInState_Waiting);
            ObservableCollection<PMS_Partition> parts = new ObservableCollection<PMS_Partition>();
            //если не указан фильтр на подразделения, либо в списке есть подразделения, то берем множество подразделений из справочника или тех, которые присутствуют в каталоге для указанного судна
            if (partitions == null || partitions.Count > 0)
                parts = new ObservableCollection<PMS_Partition>(isManagableMode ? PMS_Partition.GetAll(partitions) : PMS_Partition.GetUsedInCatalogForShip(ship.ID, partitions));
            return new PMS_ObjectTree(ship, isManagableMode, isShowImg, canCheck, objs, parts, expandedNodes);
        }

        /// <summary>возвращает список отмеченных объектов, вложенные отмеченные узлы не учитываются</summary>
        public List<PMS_Object> GetCheckedObjects()
        {
            return GetCheckedObjects(this.RootNodes);
        }
        /// <summary>
        /// Depth-first pre-order walk that adds the Object of each checked node. It also descends
        /// into checked nodes, so checked descendants are returned after their checked ancestor.
        /// </summary>
        private List<PMS_Object> GetCheckedObjects(ObservableCollection<ITreeNode> nodes)
        {
            List<PMS_Object> res = new List<PMS_Object>();
            foreach (ITreeNode rootNode in nodes)
            {
                PMS_ObjectNode curNode = (PMS_ObjectNode)rootNode;
                if (curNode.IsChecked)
                    res.Add(curNode.Object);
                List<PMS_Object> checkedSubObjects = GetCheckedObjects(curNode.Nodes);
                if (checkedSubObjects.Count > 0)
                    res.AddRange(checkedSubObjects);
            }
            return res;
        }
    }
}
