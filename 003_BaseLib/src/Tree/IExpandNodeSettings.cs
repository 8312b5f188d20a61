using System.Collections.Generic;

namespace BaseLib.Tree
{
    public interface IExpandNodeSettings
    {
        /// <summary>
        /// The tree writes this only when a node is selected.
        /// </summary>
        int? SelectedNodeId { get; set; }
        List<ExpandNodeInfo> Nodes { get; set; }

        void Save(string projectFolderName);
    }
}
