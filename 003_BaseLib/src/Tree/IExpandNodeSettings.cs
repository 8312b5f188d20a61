/*
 * Settings contract holding the selected node id and the expanded-node hierarchy.
 */
using System.Collections.Generic;

namespace BaseLib.Tree
{
    public partial interface IExpandNodeSettings
    {
        int? SelectedNodeId { get; set; }
        List<ExpandNodeInfo> Nodes { get; set; }
    }
}
