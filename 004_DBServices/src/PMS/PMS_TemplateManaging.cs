/*
 * Builds a selectable tree of template/list objects from a flat collection of PMS_TObject records.
 * PMS_TemplateTree finds the main template's parentless head object, and CreateNode then
 * recursively wraps each child in a PMS_TemplateNode in number-aware order. A child that refers to
 * a subtemplate is either skipped or shown as that subtemplate's head object, and the referring
 * object is kept as TObjectIsSubLink. TreeMode switches the tree between read-only and the copy
 * and move selection modes. Each node's AllowSelection reads that mode, and in MoveTo also
 * TNodeSourceMoving, to decide whether it may be checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.Services;
using BaseLib.Tree;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DBServices.PMS
{
    /// <summary>
    /// Дерево распределенного списка/шаблона
    /// </summary>
    public class PMS_TemplateTree : ITree
    {

        #region Поля и свойства

        /// <summary>
        /// Коллекция объектов шаблонов/списков для дерева
        /// </summary>
        private ObservableCollection<PMS_TObject> TmpObjects;

        /// <summary>
        /// Текущий главный шаблон/список
        /// </summary>
        public PMS_Template MainTemplate { get; set; }

        /// <summary>
        /// Учитывать ли ссылки на подшаблоны (использовать TObjectOfCurTempl вместо TObject). Правильно будет учитывать!
        /// </summary>
        public bool IncludeSubTemplates { get; set; }

        /// <summary>
        /// Режим работы с деревом
        /// </summary>
        public enum ModeAction
        {
            /// <summary>
            /// None is the read-only default; the From modes pick sources with recursive selection,
            /// the To modes pick a target without it (see the TreeMode setter).
            /// </summary>
            None, 
            CopyFrom,
            CopyTo,
            MoveFrom,
            MoveTo
        }

        /// <summary>
        /// Внутреннее поле режима
        /// </summary>
        private ModeAction _TreeMode = ModeAction.None;

        /// <summary>
        /// Режим дерева
        /// </summary>
        public ModeAction TreeMode
        {
            get
            {
                return _TreeMode;
            }
            set
            {
                _TreeMode = value;
                // Any mode other than None enables multi-select, and recursion is enabled only for
                // CopyFrom and MoveFrom, so a source pulls in its subtree while a target is picked
                // alone; for example MoveTo gives MultiSelect with NoRecursive.
                this.SelectType = value == ModeAction.None ? NodeSelectType.ReadOnly : NodeSelectType.MultiSelect;
                this.RecursiveSelectType = (value == ModeAction.None || value == ModeAction.CopyTo || value == ModeAction.MoveTo) ? NodeRecursiveSelectType.NoRecursive : NodeRecursiveSelectType.AllRecursive;

                OnPropertyChanged(new PropertyChangedEventArgs("TreeMode"));
            }
        }

        /// <summary>
        /// Источник перемещения
        /// </summary>
        private PMS_TemplateNode _TNodeSourceMoving = null;

        public PMS_TemplateNode TNodeSourceMoving
        {
            get
            {
                return _TNodeSourceMoving;
            }
            set
            {
                // Set TreeMode to MoveTo before assigning a source; in any other mode even
                // assigning null throws.
                if (TreeMode != ModeAction.MoveTo) throw new Exception("Доступно только в режиме дерева 'MoveTo'!");
                _TNodeSourceMoving = value;
            }
        }
        #endregion

        #region Конструктор

        /// <summary>
        /// Иниц-м объект дерева шаблона/списка
        /// </summary>
        /// <param name="mainTemplate">выбранный шаблон</param>
        /// <param name="tmpObjects">объекты для формирования дерева</param>
        /// <param name="includeSubTemplates">учитывать обычные структурированные объекты из подшаблонов в иерархию</param>
        public PMS_TemplateTree(PMS_Template mainTemplate, ObservableCollection<PMS_TObject> tmpObjects,
            bool includeSubTemplates, IExpandNodeSettings expandedInfo)
        {
            // These fields are read by CreateTemplateTree, and RootNodes must exist before the
            // root is added, so the order of these assignments matters.
            MainTemplate = mainTemplate;
            IncludeSubTemplates = includeSubTemplates;
            TmpObjects = tmpObjects;
            this.RootNodes = new ObservableCollection<ITreeNode>();
            CreateTemplateTree(expandedInfo);
        }

        /// <summary>
        /// Конструирование дерева шаблона
        /// </summary>
        private void CreateTemplateTree(IExpandNodeSettings expandedInfo)
        {
            // The root is the main template's object with no parent, and only this one root is
            // ever added; First throws InvalidOperationException if tmpObjects holds no such
            // object.
            this.RootNodes.Add(CreateNode(TmpObjects.Where((item) => item.IdTemplate == MainTemplate.Id && item.IdParent == null).First(), null, null, GetExpandedIfoForRoot(expandedInfo)));
        }

        /// <summary>
        /// Создание узла
        /// </summary>
        /// <param name="Node">оригинальный объект</param>
        /// <param name="TObjectIsSubLink">объект - подшаблон из объекта-подшаблона</param>
        /// <param name="Parent">родительский узел</param>
        private PMS_TemplateNode CreateNode(PMS_TObject Node, PMS_TemplateNode Parent, PMS_TObject TObjectIsSubLink, List<ExpandNodeInfo> expandedNodes)
        {
            PMS_TemplateNode CurNode = new PMS_TemplateNode(this, Node, TObjectIsSubLink);

            List<PMS_TemplateNode> LTNodeTemp = new List<PMS_TemplateNode>();

            // IsExpand reports whether this node's ID is among the saved expanded nodes and,
            // through the out argument, replaces expandedNodes with the list its children are
            // checked against.
            CurNode.IsExpanded = ExpandNodeSettings.IsExpand(expandedNodes, CurNode.ID, out expandedNodes);

            PMS_TObject tObjectIsSubLink;
            PMS_TObject childObject;

            // сортируем по номерам 
            foreach (var item in TmpObjects.Where((PMS_TObject item) => item.IdParent == Node.Id).OrderBy(item => item.Name, new Services.MultipleNumberComparer()))
            {
                tObjectIsSubLink = null;
                childObject = item;
                // A child with IdSubTemplate is a link: with subtemplates included, the node shows
                // the subtemplate's parentless head object and keeps the link object as
                // TObjectIsSubLink; otherwise the link and everything under it is left out.
                if (item.IdSubTemplate != null)
                {
                    if (IncludeSubTemplates)
                    {
                        tObjectIsSubLink = item;
                        // First throws if the referenced subtemplate's head object is not in
                        // TmpObjects.
                        childObject = TmpObjects.Where(i => i.IdParent == null && i.IdTemplate == (int)item.IdSubTemplate).First();
                    }
                    else
                    {
                        continue;
                    }
                }
                // Children are built before this node's ParentNode and Nodes are set; each child's
                // parent is passed in directly instead.
                LTNodeTemp.Add(CreateNode(childObject, CurNode, tObjectIsSubLink, expandedNodes));
            }

            CurNode.ParentNode = Parent;
            CurNode.Nodes = new ObservableCollection<ITreeNode>();

            // TObjectChildren is rebuilt from scratch on every build, so it reflects only the
            // children placed in this tree.
            CurNode.TObject.TObjectChildren = new ObservableCollection<PMS_TObject>();

            foreach (PMS_TemplateNode item in LTNodeTemp.OrderBy(i => i.Title, new MultipleNumberComparer()))
            {
                CurNode.Nodes.Add(item);

                // For a node reached through a link, TObject is the subtemplate head, and its
                // TObjectChildren stays empty. For a child that is a link, the link object is
                // recorded rather than the subtemplate head it displays.
                if (TObjectIsSubLink == null)
                    CurNode.TObject.TObjectChildren.Add(
                            item.TObjectIsSubLink != null 
                            ? item.TObjectIsSubLink 
                            : item.TObject
                        );
            }

            return CurNode;
        }

        /// <summary>
        /// Получить информацию о развернутых узлах для выбранного корневого узла
        /// </summary>
        /// <param name="expandedInfo"></param>
        /// <returns></returns>
        private List<ExpandNodeInfo> GetExpandedIfoForRoot(IExpandNodeSettings expandedInfo)
        {
            return expandedInfo != null ? expandedInfo.Nodes : null;
        }
        #endregion

        #region Методы

        /// <summary>
        /// Можно ли данный шаблон включать в другие
        /// </summary>
        public bool CheckPossibilityToBeSubTemplOf(PMS_Template SourceTempl)
        {
            // Returns true only when no object in this tree's collection already references
            // SourceTempl as a subtemplate.
            return TmpObjects.Where(item => item.IdSubTemplate == SourceTempl.Id).FirstOrDefault() == null;
        }

        /// <summary>
        /// Раскрыть/закрыть все ссылки на подшаблоны
        /// </summary>
        public void ExpandSubTemplNodes(bool expand)
        {
            // Each root node is expanded, then its children are walked: with expand true, links
            // open and ordinary nodes close, and the reverse with false.
            foreach (ITreeNode Item in this.RootNodes)
            {
                Item.Expand(true, false);

                foreach (PMS_TemplateNode ItemNode in Item.Nodes) ItemNode.ExpandSubTemplNodesRecursivelyDown(expand);
            }
        }
        #endregion
    }

    public class PMS_TemplateNode : ITreeNode
    {
        #region Поля и свойства

        /// <summary>
        /// Обычный объект
        /// </summary>
        public PMS_TObject TObject { get; set; }

        /// <summary>
        /// объект - подшаблон из объекта-подшаблона
        /// </summary>
        public PMS_TObject TObjectIsSubLink { get; set; }

        /// <summary>
        /// Оригинальный объект с выбранного шаблона (TObject либо TObjectIsSubLink)
        /// </summary>
        public PMS_TObject TObjectOfCurTempl
        {
            get
            {
                // For a link node this is the link object of the current template, not the
                // subtemplate head shown in TObject.
                return IsLinkOnSubTempl ? TObjectIsSubLink : TObject;
            }
        }

        /// <summary>
        /// Идентификатор узла
        /// </summary>
        public override int ID
        {
            get
            {
                // A link yields the link object's Id, an ordinary node its object's Id, and a node
                // without an object -1.
                return IsLinkOnSubTempl ? TObjectIsSubLink.Id : TObject != null ? TObject.Id : -1;
            }
        }

        /// <summary>
        /// Название узла
        /// </summary>
        public override string Title
        {
            get
            {
                // For a link with UsePostfix true, the head name and the link name are joined, so
                // head "Engine" and link "2" give "Engine 2"; any other UsePostfix shows only the
                // link name, and an ordinary node shows its object name.
                return ((IsLinkOnSubTempl) ? (TObjectIsSubLink.UsePostfix == true) ?
                string.Format("{0} {1}", TObject.Name, TObjectIsSubLink.Name) :
                    TObjectIsSubLink.Name : TObject.Name);
            }
        }

        /// <summary>
        /// Является ли данный объект ссылкой на подшаблон
        /// </summary>
        public Boolean IsLinkOnSubTempl
        {
            get
            {
                return (TObjectIsSubLink != null);
            }
        }

        /// <summary>
        /// Не
        /// </summary>
        public Boolean IsNotLinkOnSubTempl
        {
            get
            {
                return !IsLinkOnSubTempl;
            }
        }
        
        /// <summary>
        /// Является ли основным узлом шаблона
        /// </summary>/// 
        public Boolean IsNodeOfMainTemplate
        {
            get
            {
                // A node with no tree, as made by CreateRootNode, counts as part of the main
                // template.
                if (Tree == null) return true;
                return TObject.IdTemplate == (Tree as PMS_TemplateTree).MainTemplate.Id;
            }
        }

        /// <summary>
        /// Не
        /// </summary>
        public Boolean IsNodeOfAnotherTemplate
        {
            get
            {
                return !IsNodeOfMainTemplate;
            }
        }

        /// <summary>
        /// Принадлежит ли объект основному шаблону/списку
        /// </summary>/// 
        public Boolean IsNodeObeysToMainTemplate
        {
            get
            {
                // A link placed in the main template counts as belonging to it, even though its
                // displayed object comes from the subtemplate.
                return IsNodeOfMainTemplate || (IsLinkOnSubTempl && TObjectIsSubLink.IdTemplate == (Tree as PMS_TemplateTree).MainTemplate.Id);
            }
        }

        /// <summary>
        /// Является главным (head) среди структурированных объектов
        /// </summary>
        public Boolean IsHead
        {
            get
            {
                return TObject.IdParent == null;
            }
        }

        /// <summary>
        /// Рекурсивный выбор (IsRecursiveSelection)
        /// </summary>
        public bool IsRecursiveSelection
        {
            get
            {
                // Recursion needs AllRecursive on the tree; then link nodes are always recursive
                // and other nodes follow the tree-wide flag.
                return Tree.RecursiveSelectType == NodeRecursiveSelectType.AllRecursive && (IsLinkOnSubTempl || Tree.IsRecursiveSelection);
            }
            set
            {
                // The setter writes the tree's shared flag, so it changes IsRecursiveSelection for
                // every node, not just this one.
                Tree.IsRecursiveSelection = value;
                OnPropertyChanged(new PropertyChangedEventArgs("IsRecursiveSelection"));
            }
        }
        #endregion

        #region Конструктор

        public PMS_TemplateNode(PMS_TemplateTree templateTree, PMS_TObject tObjectCurrent, PMS_TObject tObjectIsSubLink = null)
        {
            Tree = templateTree;
            TObject = tObjectCurrent;

            // The link object is given the head it displays, so the passed-in link is changed by
            // constructing the node.
            if (tObjectIsSubLink != null) tObjectIsSubLink.TObjectOfSubTemplate = tObjectCurrent;
            TObjectIsSubLink = tObjectIsSubLink;
        }
        #endregion

        #region Методы

        /// <summary>
        /// None allows every node, CopyFrom every non-root node, CopyTo only nodes of the main
        /// template, and MoveFrom non-root nodes that belong to the main template.
        /// </summary>
        protected override bool AllowSelection()
        { 
            // ловим на поведении свойства "IsChecked"
            //    IsCheckedChanged -> AllowSelection
            switch ((Tree as PMS_TemplateTree).TreeMode)
            {
                case PMS_TemplateTree.ModeAction.None:
                    return true;
                case PMS_TemplateTree.ModeAction.CopyFrom:
                    return IsNonTreeRoot;
                case PMS_TemplateTree.ModeAction.CopyTo:
                    return IsNodeOfMainTemplate;
                case PMS_TemplateTree.ModeAction.MoveFrom:
                    return IsNonTreeRoot && IsNodeObeysToMainTemplate;
                case PMS_TemplateTree.ModeAction.MoveTo:

                    // In MoveTo only main-template nodes can be targets; with no source chosen
                    // yet, all of them are allowed.
                    if (!IsNodeOfMainTemplate) return false;
                    if ((Tree as PMS_TemplateTree).TNodeSourceMoving == null) return true;

                    // только корректное перемещение:
                    // Проверка для NodeSource: 
                    // перемещаемый узел, родительский узел и все его подузлы включая вложенные должны быть недоступны для выделения

                    var NodeToCheck = new List<ITreeNode>();

                    // Example: moving node 7 under parent 3 with descendants 8 and 9 blocks nodes
                    // 3, 7, 8 and 9 as targets, since the node is already under 3 and cannot move
                    // into itself.
                    NodeToCheck.Add((Tree as PMS_TemplateTree).TNodeSourceMoving);
                    NodeToCheck.Add((Tree as PMS_TemplateTree).TNodeSourceMoving.ParentNode);

                    NodeToCheck = NodeToCheck.Concat((Tree as PMS_TemplateTree).TNodeSourceMoving.AllSubNodes).ToList();
                    // Nodes are compared by ID, so any node whose ID is in the blocked set is
                    // refused.
                    return NodeToCheck.Where(item => item.ID == this.ID).FirstOrDefault() == null;

                default:
                    return false;
            }
        }

        public override ITreeNode CreateChildNode()
        {
            // The new object takes this node's template and uses this object's Id as its parent;
            // it is only built in memory here.
            PMS_TObject tmpTObject = new PMS_TObject()
            {
                IdTemplate = this.TObject.IdTemplate,
                IdParent = this.TObject.Id,
            };

            PMS_TemplateNode tmpTNode = new PMS_TemplateNode(this.Tree as PMS_TemplateTree, tmpTObject);
            tmpTNode.ParentNode = this;

            // ParentNode is assigned first, before SetPathByParent is called.
            tmpTNode.SetPathByParent();

            return tmpTNode;
        }

        /// <summary>
        /// Создать пустой узел (для первого варианта окна "Редактирование шаблона")
        /// </summary>
        public static PMS_TemplateNode CreateRootNode()
        {
            PMS_TObject tmpTObject = new PMS_TObject()
            {
                IsCritical = false,
                IsSystem = false,
            };

            // The node has no tree, so IsNodeOfMainTemplate returns true for it.
            return new PMS_TemplateNode(null, tmpTObject);
        }

        public List<PMS_Template> GetSubTemplates()
        {
            List<PMS_Template> result = new List<PMS_Template>();

            // A link contributes the template of its displayed head object; descendants are
            // collected recursively.
            if (IsLinkOnSubTempl)
                result.Add(TObject.CurrentTemplate);

            List<ITreeNode> nodes = this.Nodes.ToList();
            foreach (var item in nodes)
            {
                PMS_TemplateNode node = (PMS_TemplateNode)item;
                foreach (PMS_Template subTemplate in node.GetSubTemplates()) result.Add(subTemplate);
            }

            // EntityComparer removes repeats when the same subtemplate is linked from several
            // places.
            return result.Distinct(new EntityComparer<PMS_Template>()).ToList();
        }

        /// <summary>
        /// Раскрыть/закрыть нодовые узлы (и вложенные включительно)
        /// </summary>
        internal void ExpandSubTemplNodesRecursivelyDown(bool expand)
        {
            // With expand true, links open and ordinary nodes close; with false, the reverse.
            if (IsLinkOnSubTempl)
                this.IsExpanded = expand;
            else
                this.IsExpanded = !expand;

            foreach (PMS_TemplateNode Item in this.Nodes) Item.ExpandSubTemplNodesRecursivelyDown(expand);
        }

        /// <summary>
        /// Удаление объекта
        /// </summary>/// 
        public void Delete()
        {
            // For a link, the link object's branch is deleted rather than the subtemplate head
            // shown in the node.
            if (IsLinkOnSubTempl) TObjectIsSubLink.DeleteTreeBranch();
            else TObject.DeleteTreeBranch();
        }

        public override string ToString()
        {
            return Title;
        }
        #endregion
    }
}
