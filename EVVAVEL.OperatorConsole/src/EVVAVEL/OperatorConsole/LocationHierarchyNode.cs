using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ALVATRA;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Summary description for LocationHierarchyNode.
    /// </summary>
    public class LocationHierarchyNode : TreeNode, IEquatable<LocationHierarchyNode>
    {
        #region Private Members

        private SOLocationHierarchyDataItem mLocationHierarchyItem;

        #endregion

        #region cTor

        /// <summary>
        /// Construct a new LocationHierarchyNode to wrap the SOLocationHierarchyDataItem
        /// </summary>
        public LocationHierarchyNode(SOLocationHierarchyDataItem inLocationHierarchy)
        {
            mLocationHierarchyItem = inLocationHierarchy;
            Checked = inLocationHierarchy.Marked;
            // With no person name on the hierarchy level, the text shows only the location part;
            // otherwise the person part is added after a comma.
            if (string.IsNullOrEmpty(mLocationHierarchyItem.HierarchyItem.PersonName))
            {
                Text = string.Format("{0} {1} ({2})", mLocationHierarchyItem.HierarchyItem.LocationName, mLocationHierarchyItem.LocationName, mLocationHierarchyItem.LocationValueInt);
            }
            else
            {
                Text = string.Format("{0} {1} ({2}), {3} {4} ({5})", mLocationHierarchyItem.HierarchyItem.LocationName, mLocationHierarchyItem.LocationName, mLocationHierarchyItem.LocationValueInt,
                                                                     mLocationHierarchyItem.HierarchyItem.PersonName, mLocationHierarchyItem.PersonName, mLocationHierarchyItem.PersonValueInt);
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// ToString override
        /// </summary>
        public override string ToString()
        {
            // ToString always uses the location-and-person format, even for nodes whose Text
            // leaves the person part out.
            return string.Format("{0} {1} ({2}), {3} {4} ({5})", mLocationHierarchyItem.HierarchyItem.LocationName, mLocationHierarchyItem.LocationName, mLocationHierarchyItem.LocationValueInt,
                                                                 mLocationHierarchyItem.HierarchyItem.PersonName, mLocationHierarchyItem.PersonName, mLocationHierarchyItem.PersonValueInt);
        }


        #endregion

        #region Properties

        /// <summary>
        /// Gets the HierarchyItemId of the wrapped item
        /// </summary>
        public int HierarchyItemId { get { return mLocationHierarchyItem.HierarchyItemID; } }
        /// <summary>
        /// Gets the value of the person associated with this node
        /// </summary>
        public int PersonValueInt { get { return mLocationHierarchyItem.PersonValueInt; } }
        /// <summary>
        /// Gets the Hierarchy bound item associated with this node
        /// </summary>
        public SOLocationHierarchyDataItem Item { get { return mLocationHierarchyItem; } }

        /// <summary>
        /// Comes from the hierarchy level of the wrapped item, not from whether this tree node has
        /// child nodes.
        /// </summary>
        public bool IsLeaf { get { return mLocationHierarchyItem.HierarchyItem.IsLeaf; } }

        public int LocationValueInt { get { return mLocationHierarchyItem.LocationValueInt; } }

        #endregion

        #region Public methods


        /// <summary>
        /// Sets every descendant to the given state, depth first, so checking a node carries down
        /// to its whole subtree. Each child must be a LocationHierarchyNode, or the cast throws.
        /// </summary>
        public void CheckChildNodes(bool inCheckState)
        {
            LocationHierarchyNode wChild;
            foreach (TreeNode wNode in this.Nodes)
            {
                wChild = (LocationHierarchyNode)wNode;
                wChild.Checked = inCheckState;
                wChild.CheckChildNodes(inCheckState);
            }
        }

        /// <summary>
        /// Clears the check on every ancestor up to the root, so a parent never stays checked while
        /// one of its children is not.
        /// </summary>
        public void UnMarkParent()
        {
            if (Parent != null)
            {
                LocationHierarchyNode wParent = (LocationHierarchyNode)Parent;
                wParent.Checked = false;
                wParent.UnMarkParent();
            }
        }
        #endregion

        /// <summary>
        /// Given a flattened tree_view bound list of LocationHierarchyNodes, return
        /// all nodes that are on the same 'level' as this one. Level meaning direct children
        /// of the parent node of this one.
        /// </summary>
        /// <param name="inNodeList"> The flattened set of nodes to inspect</param>
        /// <param name="outBrothers">The set of nodes that are on the same level</param>
        /// <param name="outNonBrothers">The remaining set of nodes</param>
        public void FindBrothersInList(LocationHierarchyNode[] inNodeList, out LocationHierarchyNode[] outBrothers, out LocationHierarchyNode[] outNonBrothers)
        {
            List<LocationHierarchyNode> wBrothers = new List<LocationHierarchyNode>();
            List<LocationHierarchyNode> wNonBrothers = new List<LocationHierarchyNode>();

            outBrothers = null;
            outNonBrothers = null;

            // For a root node, or one whose parent has no children, both outputs stay null rather
            // than becoming empty arrays.
            if (Parent != null && Parent.Nodes.Count > 0)
            {
                foreach (LocationHierarchyNode wNode in inNodeList)
                {
                    // Brothers are matched by being the same parent instance. This node itself
                    // counts as a brother if it appears in the list.
                    if (this.Parent == wNode.Parent)
                    {
                        wBrothers.Add(wNode);
                    }
                    else
                    {
                        wNonBrothers.Add(wNode);
                    }
                }
                outBrothers = wBrothers.ToArray();
                outNonBrothers = wNonBrothers.ToArray();
            }
        }

        #region IEquatable<LocationHierarchyNode> Members

        /// <summary>
        /// Two nodes are equal when hierarchy item id, person value and location value all match,
        /// whatever the text or check state. GetHashCode is not overridden to match. A null
        /// argument throws.
        /// </summary>
        public bool Equals(LocationHierarchyNode other)
        {
            return (HierarchyItemId == other.HierarchyItemId && PersonValueInt == other.PersonValueInt && LocationValueInt == other.LocationValueInt);
        }

        #endregion

    }
}
