/*
 * Serializable id and title of one tree node, with an empty constructor for XML serialization and
 * one that sets both.
 */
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
}
