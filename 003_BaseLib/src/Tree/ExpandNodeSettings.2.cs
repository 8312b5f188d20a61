using System;
using System.Collections.Generic;
using BaseLib.Services;

namespace BaseLib.Tree
{
    [Serializable]
    public class ExpandNodeHistoryItem
    {
        public int NodeId { get; set; }
        public string NodeTitle { get; set; }     
        
        public ExpandNodeHistoryItem()
        { }

        public ExpandNodeHistoryItem(int id, string title)
        {
            NodeId = id;
            NodeTitle = title;
        }
    }

    [Serializable]
    public class ExpandNodeInfo
    {
        public int Id { get; set; }
        /// <summary>
        /// Null when none of this node's children is expanded.
        /// </summary>
        public List<ExpandNodeInfo> ExpandedNodes { get; set; }
    }      
}
