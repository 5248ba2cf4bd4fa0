/*
 * Serves as a tree node for one location hierarchy data item. Its check box starts from the item's
 * Marked flag. Its text combines the level name, location name and value, and adds person details
 * when the level has a person title. Helper methods push a check state down to all descendants,
 * clear the check on every ancestor, and split a node list by whether each node shares this node's
 * parent. Equality compares the hierarchy item ID and the person and location values rather than
 * node references.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole.ViewItems
{
    public class LocationHierarchyNode : TreeNode, IEquatable<LocationHierarchyNode>
    {
        private ALVATRA.SOLocationHierarchyDataItem mLocationHierarchyItem;
        public LocationHierarchyNode(ALVATRA.SOLocationHierarchyDataItem inLocationHierarchy)
        {
            mLocationHierarchyItem = inLocationHierarchy;
            this.Checked = inLocationHierarchy.Marked;
            // For level "Region", location "North" and value 12, the text is "Region North (12)".
            // With person title "Agent", person name "Team A" and value 5, it becomes "Region
            // North (12), Agent Team A (5)".
            if (String.IsNullOrEmpty(mLocationHierarchyItem.HierarchyItem.PersonName))
            {
                this.Text = String.Format("{0} {1} ({2})", mLocationHierarchyItem.HierarchyItem.LocationName, mLocationHierarchyItem.LocationName, mLocationHierarchyItem.LocationValueInt);
            }
            else
            {
                this.Text = String.Format("{0} {1} ({2}), {3} {4} ({5})",
                    mLocationHierarchyItem.HierarchyItem.LocationName, 
                    mLocationHierarchyItem.LocationName, 
                    mLocationHierarchyItem.LocationValueInt,
                    mLocationHierarchyItem.HierarchyItem.PersonName, 
                    mLocationHierarchyItem.PersonName, 
                    mLocationHierarchyItem.PersonValueInt);                    
            }
        }
        /// <summary>
        /// Always uses the long form with the person parts, even when Text uses the short one.
        /// Without a person title, the trailing part therefore has empty names.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0} {1} ({2}), {3} {4} ({5})", mLocationHierarchyItem.HierarchyItem.LocationName, mLocationHierarchyItem.LocationName, mLocationHierarchyItem.LocationValueInt,
                    mLocationHierarchyItem.HierarchyItem.PersonName, mLocationHierarchyItem.PersonName, mLocationHierarchyItem.PersonValueInt);
        }
        public int HierarchyItemId
        {
            get
            {
                return mLocationHierarchyItem.HierarchyItemID;
            }
        }
        public int PersonValueInt
        {
            get
            {
                return mLocationHierarchyItem.PersonValueInt;
            }
        }
        public ALVATRA.SOLocationHierarchyDataItem Item
        {
            get
            {
                return mLocationHierarchyItem;
            }
        }
        public int LocationValueInt
        {
            get
            {
                return mLocationHierarchyItem.LocationValueInt;
            }
        }
        /// <summary>
        /// Recurses depth first, so every descendant gets the state, not only the direct children.
        /// Every child must be a LocationHierarchyNode, or the cast throws InvalidCastException.
        /// </summary>
        public void CheckChildNodes(bool inCheckState)
        {
            foreach (TreeNode tn in this.Nodes)
            {
                LocationHierarchyNode locationNode = (LocationHierarchyNode)tn;
                locationNode.Checked = inCheckState;
                locationNode.CheckChildNodes(inCheckState);
            }
        }
        /// <summary>
        /// Clears Checked on the parent and then, recursively, on each ancestor up to the root. On
        /// a root node it does nothing.
        /// </summary>
        public void UnMarkParent()
        {
            if (this.Parent != null)
            {
                LocationHierarchyNode parent = (LocationHierarchyNode)Parent;
                parent.Checked = false;
                parent.UnMarkParent();
            }
        }
        /// <summary>
        /// Splits inNodeList into nodes that share this node's parent, including this node itself
        /// if it is in the list, and all other nodes. For a first-level node both outputs stay null
        /// rather than becoming empty arrays, so callers must check for null.
        /// </summary>
        public void FindBrothersInList(LocationHierarchyNode[] inNodeList, out LocationHierarchyNode[] outBrothers, out LocationHierarchyNode[] outNonBrothers)
        {
            List<LocationHierarchyNode> brothers = new List<LocationHierarchyNode>();
            List<LocationHierarchyNode> nonBrothers = new List<LocationHierarchyNode>();
            outBrothers = null;
            outNonBrothers = null;
            if (this.Parent != null)//this is not first level
            {
                if (this.Parent.Nodes.Count > 0)//it has brothers
                {
                    foreach (LocationHierarchyNode node in inNodeList)
                    {
                        if (this.Parent == node.Parent)
                        {
                            brothers.Add(node);
                        }
                        else
                        {
                            nonBrothers.Add(node);
                        }
                    }
                    outBrothers = brothers.ToArray();
                    outNonBrothers = nonBrothers.ToArray();
                }
            }
        }
        #region IEquatable<LocationHierarchyNode> Members

        /// <summary>
        /// Two nodes match when hierarchy item ID, person value and location value are all equal.
        /// Distinct nodes built for the same data therefore count as equal.
        /// </summary>
        public bool Equals(LocationHierarchyNode other)
        {
            return HierarchyItemId == other.HierarchyItemId && PersonValueInt == other.PersonValueInt && LocationValueInt == other.LocationValueInt;
        }

        #endregion
    }
}
