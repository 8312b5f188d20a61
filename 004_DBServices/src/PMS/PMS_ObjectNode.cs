using System;
using BaseLib.Tree;
using DBServices.UsualEntity;
using DBServices.PMS;

namespace DBServices.PMS
{
    /// <summary>
    /// Ветка дерева объектов учета
    /// </summary>
    public class PMS_ObjectNode : ITreeNode
    {
        #region Prop
        public PMS_Object Object { get; set; }
        public PMS_Partition Partition { get; set; }

        #region Overridable
        /// <summary>
        /// Objects use their own id, partitions the negated id, so the two kinds do not collide in
        /// expansion state; e.g. partition 3 gives -3, and the placeholder with Id 0 gives 0.
        /// </summary>
        public override int ID { get { return IsObject ? Object.Id : (IsPartition ? -Partition.Id : 0); } }
        public override string Title { get { return IsPartition ? Partition.Name : IsObject ? Object.Name : null; } }
        #endregion

        /// <summary>признак какого-либо подразделения</summary>
        public bool IsPartition { get { return Partition != null; } }
        /// <summary>признак объекта учета</summary>
        public bool IsObject { get { return Object != null; } }
        /// <summary>признак головного объекта учета в дереве подразделений</summary>
        public bool IsHeadOfPartition { get { return !Object.IdParent.HasValue; } }

        /// <summary>признак критического объекта учета</summary>
        public bool IsCritical { get { return IsObject && Object.IsCritical.Value; } }
        /// <summary>признак использования</summary>
        public bool IsUseTempl { get { return IsObject && Object.IsUseTemplate; } }
        /// <summary>признак использования указателем на другой объект учета</summary>
        public bool IsUseTemplLink { get { return IsObject && Object.IsUseTemplateLink; } }
        /// <summary>признак полностью РАЗворачиваемого объекта учета</summary>
        public bool IsUseTemplRoot { get { return IsObject && Object.IsUseTemplateRoot; } }
        /// <summary>признак отсутствия использования</summary>
        public bool IsNotUsed { get { return IsObject && Object.IsNotUsed; } }
        /// <summary>признак наличия пункта предложения на добавление пункта в объект учета</summary>
        public bool HasProposeItemOnCreate { get { return IsObject && Object.HasProposeItemOnCreate; } }
        /// <summary>признак наличия пункта предложения на корректировку пункта в объекте учета</summary>
        public bool HasProposeItemOnModify { get { return IsObject && Object.HasProposeItemOnModify; } }
        /// <summary>признак объекта, находящегося на этапе подготовки</summary>
        public bool IsUnderPreparation { get { return IsObject && Object.State == EntityState.NormalOnlyEdit; } }


        /// <summary>Признак рекурсивного выделения</summary>
        public bool IsRecursiveSelection
        {
            // The tree-wide recursive selection flag is reported only in InOneChildSequence mode;
            // in every other mode this reads false.
            get { return Tree.RecursiveSelectType == NodeRecursiveSelectType.InOneChildSequence ? Tree.IsRecursiveSelection : false; }
            set
            {
                // The flag lives on the tree, so setting it on one node affects every node.
                this.Tree.IsRecursiveSelection = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("IsRecursiveSelection"));
            }
        }

        /// <summary>Признак отмеченного узла</summary>
        public bool IsChecked { get; set; }
        #endregion

        #region Create

        /// <summary>создание экземпляра в дереве объектов на основе объекта учета</summary>
        public PMS_ObjectNode(PMS_ObjectTree objTree, PMS_Object objectCurrent) { Tree = objTree; Object = objectCurrent; }

        /// <summary>создание экземпляра в дереве объектов на основе подразделения</summary>
        public PMS_ObjectNode(PMS_ObjectTree objTree, PMS_Partition partitionCurrent) { Tree = objTree; Partition = partitionCurrent; }
        #endregion

        protected override bool AllowSelection()
        {
            // Selection is allowed only in None mode; any copy or move mode blocks it here.
            PMS_ObjectTree.ModeAction mode = ((PMS_ObjectTree)this.Tree).TreeMode;
            switch (mode)
            {
                case PMS_ObjectTree.ModeAction.None: return true;
            }
            return false;
        }

        /// <summary>
        /// Создает дочерний узел
        /// </summary>
        public override ITreeNode CreateChildNode()
        {
            // The new child inherits ship and partition from this object, so this must be an
            // object node, not a partition node.
            PMS_Object obj = new PMS_Object() { IdShip = Object.IdShip, IdParent = Object.Id, IdPartition = Object.IdPartition };
            PMS_ObjectNode node = new PMS_ObjectNode((PMS_ObjectTree)this.Tree, obj);
            node.ParentNode = this;
            node.SetPathByParent();
            return node;
        }
        internal void ExpandSubTemplNodesRecursivelyDown(bool expand)
        {
            // The node's expansion is set to the argument: true expands it.
            this.IsExpanded = expand;
            // Children are object nodes and are processed the same way.
            foreach (PMS_ObjectNode node in this.Nodes)
                node.ExpandSubTemplNodesRecursivelyDown(expand);
        }
        public override string ToString()
        {
            return Title;
        }
    }
}
