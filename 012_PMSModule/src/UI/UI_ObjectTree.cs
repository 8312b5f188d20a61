/*
 * Builds and holds the object tree for one ship, limited to a list of partitions, and looks up
 * objects in it by id. The constructor only stores the ship and the partition list; nothing is
 * loaded until a public LoadObjectTree overload runs. Both overloads delegate to the private one,
 * which queries objects, partitions and node expansion settings. They differ in error handling:
 * one shows the error to the user, and the other returns it through an out parameter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using DBServices.PMS;
using DBServices;
using DBServices.UsualEntity;
using UIMessager;
using PMSModule.Managers;
using BaseLib.Tree;

namespace PMSModule.UI
{
    public class UI_ObjectTree
    {
        Ship _ship { get; set; }
        List<int> _partiotions { get; set; }

        PMS_ObjectTree _objTree { get; set; }
        public UI_ObjectTree(Ship ship, List<int> partiotions)
        {
            _ship = ship;
            _partiotions = partiotions;
        }

        public Boolean LoadObjectTree()
        {
            try
            {
                _objTree = this.LoadObjectTree(_ship, _partiotions);
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Critical, ex, true);
            }

            // If the load throws, _objTree keeps whatever the last successful load left, so the
            // result also reflects any earlier tree.
            return _objTree != null;
        }
        public Boolean LoadObjectTree(out Exception resultEx)
        {
            try
            {
                _objTree = this.LoadObjectTree(_ship, _partiotions);
                resultEx = null;
            }
            catch (Exception ex)
            {
                resultEx = ex;
            }            

            return _objTree != null;
        }
        
        /// <summary>
        /// Returns null until a tree is loaded, when no node has this id, or when the node is not a
        /// PMS_ObjectNode; otherwise it pairs the object with its title path.
        /// </summary>
        public KeyValuePair<PMS_Object, string>? GetObjectWithFullPathById(int objId)
        {
            if (_objTree == null)
                return null;

            var node = _objTree.GetNodeByID(objId) as PMS_ObjectNode;
            if (node == null)
                return null;

            var objWithPath = new KeyValuePair<PMS_Object, string>(node.Object, node.TitleWithPath);
            return objWithPath;
        }

        PMS_ObjectTree LoadObjectTree(Ship ship, List<int> partiotions)
        {
            ObservableCollection<PMS_Object> c_obj = PMS_Object.GetAllForShip(ship.ID, partiotions);

            ObservableCollection<PMS_Partition> c_Parts = new ObservableCollection<PMS_Partition>();
            // A null list and a non-empty list both load partitions, but an empty list leaves the
            // partition collection empty. For example, null or {3} calls GetAll, while an empty
            // list skips the call.
            if (_partiotions == null || _partiotions.Count > 0)
            {
                List<PMS_Partition> parts = PMS_Partition.GetAll(_partiotions);
                // A null result from GetAll is replaced with an empty collection, so the tree
                // always receives a non-null partition collection.
                c_Parts = parts == null ? new ObservableCollection<PMS_Partition>() : new ObservableCollection<PMS_Partition>(parts);
            }

            var expandSettings = VesselCatalogueExpandNodeSettings.Get(ship.Name);
            var temp = new PMS_ObjectTree(ship, false, false, false, c_obj, c_Parts, expandSettings);

            return temp;
        }
    }
}
