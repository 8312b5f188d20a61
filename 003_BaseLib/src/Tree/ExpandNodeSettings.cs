/*
 * Abstract serializable settings for a tree's state. They keep the expanded nodes as a nested
 * ExpandNodeInfo list plus an optional selected node id. IsExpand checks one level at a time and
 * hands back the found node's children, so callers can walk down the tree. Saving is left to
 * subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace BaseLib.Tree
{
    [Serializable]
    public abstract class ExpandNodeSettings : ICommonAppSettings, IExpandNodeSettings
    {
        /// <summary>
        /// XmlIgnore keeps this postfix out of the serialized XML.
        /// </summary>
        [XmlIgnore]
        public virtual string PostfixFileName { get { return "Exp"; } }

        public List<ExpandNodeInfo> Nodes { get; set; }

        public int? SelectedNodeId { get; set; }

        public bool IsExpand(int id, out List<ExpandNodeInfo> childrenExpandInfo)
        {
            return IsExpand(Nodes, id, out childrenExpandInfo);
        }

        public bool IsExpand(int id)
        {
            List<ExpandNodeInfo> tmp;
            return IsExpand(id, out tmp);
        }

        public static bool IsExpand(List<ExpandNodeInfo> infos, int id, out List<ExpandNodeInfo> childrenExpandInfo)
        {
            if (infos != null)
            {
                // Only the given level is searched. With duplicate ids, the first match wins.
                var found = infos.FirstOrDefault(i => i.Id == id);
                childrenExpandInfo = found != null ? found.ExpandedNodes : null;
                return found != null;
            }
            else
            {
                // A missing list is treated as nothing expanded.
                childrenExpandInfo = null;
                return false;
            }
        }

        public abstract bool Save(string subfolder);
    }
}
