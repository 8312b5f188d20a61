/*
 * One serializable tree node, found by Id, holding its expanded children recursively.
 */
using System;
using System.Collections.Generic;

namespace BaseLib.Tree
{
    [Serializable]
    public class ExpandNodeInfo
    {
        public int Id { get; set; }

        public List<ExpandNodeInfo> ExpandedNodes { get; set; }
    }
}
