/*
 * Adds saving and node-expansion lookup members to the partial IExpandNodeSettings interface.
 */
using System.Collections.Generic;

namespace BaseLib.Tree
{
    public partial interface IExpandNodeSettings
    {
        bool Save(string subfolder);
        bool IsExpand(int id, out List<ExpandNodeInfo> childrenExpandInfo);
        bool IsExpand(int id);
    }
}
