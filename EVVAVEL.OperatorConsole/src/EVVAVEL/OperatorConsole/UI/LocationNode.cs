/*
 * A leaf tree node for one location list linked to a client, with a single verb that unlinks that
 * list. DoVerb asks for confirmation and asks the server to remove this location ID from the
 * client. It reports any error, then refreshes the parent so the list is read again. The node's
 * text and sort order both come from the location's string form.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using STG.CommonControls.UI;
using ALVATRA;

namespace EVVAVEL.OperatorConsole.UI
{
    /// <summary>
    /// One location list linked to a client (a child of LocationsMainNode); its verb unlinks it from the client.
    /// </summary>
    public class LocationNode : SnappyNode, IComparable
    {
        private SOLocation mLocation;
        private SOClient mClient;
        private ProjectsMainNode mProjectMainNode;

        private enum eVerbs
        {
            RemoveLocation = 2,
        }

        private static SnappyNodeVerb[] sVerbCollection =
        {
            new SnappyNodeVerb { ID = (int)eVerbs.RemoveLocation, Name = "Remove Location List" }
        };

        public LocationNode(SOLocation inLocation, SOClient inClient, ProjectsMainNode inProjectMainNode)
        {
            mLocation = inLocation;
            mClient = inClient;
            mProjectMainNode = inProjectMainNode;
            Text = inLocation.ToString();
            ImageIndex = (int)eImageID.LocationNode;
            SelectedImageIndex = (int)eImageID.LocationNode;
        }

        public override string ID
        {
            get { return mLocation.ID.ToString(); }
        }

        public override SnappyNode[] CreateInitialList()
        {
            // A leaf has no children, so it returns null instead of a list.
            return null;
        }

        public override bool HasChildren()
        {
            return false;
        }

        public override bool LeaveCustomGUI()
        {
            return true;
        }

        public override void RefreshNode()
        {
            // A leaf has no list of its own, so the refresh goes to the parent, which rebuilds its
            // children. Without a SnappyNode parent nothing happens.
            if (Parent is SnappyNode)
            {
                Parent.RefreshNode();
            }
        }

        public override SnappyNodeVerb[] GetVerbs()
        {
            return sVerbCollection;
        }

        public override Hashtable GetAvailableVerbs()
        {
            Hashtable lVerbs = new Hashtable();
            lVerbs[(int)eVerbs.RemoveLocation] = true;
            return lVerbs;
        }

        public override void DoVerb(int inID)
        {
            if ((eVerbs)inID != eVerbs.RemoveLocation)
            {
                return;
            }
            // Any answer except Yes leaves the link unchanged.
            if (MessageBox.Show("Remove the location list " + Text + " from " + mClient.ClientName + "?", "Remove Location List", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            string lError;
            // Only this one location ID is sent, so the client's other location lists stay linked.
            if (!ALVATRAConn.RemoveClientLocations(mClient.ClientId, new int[] { mLocation.ID }, out lError))
            {
                MessageBox.Show(lError, "SurveyToGo Management Console Error");
            }
            // The refresh runs after a failure too, so the tree shows whatever the server now
            // holds.
            RefreshNode();
        }

        public int CompareTo(object obj)
        {
            LocationNode lOther = obj as LocationNode;
            // Nodes are ordered by display text with case sensitivity under the current culture. A
            // node that is not a LocationNode compares as equal.
            return lOther == null ? 0 : string.Compare(Text, lOther.Text, StringComparison.CurrentCulture);
        }
    }
}
