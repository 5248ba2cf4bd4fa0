/*
 * Lists one client's users as children in the tree. It reads every user of the organisation and
 * keeps those whose external reference number equals the client's ID. Each one is wrapped as a
 * ClientUserNode, and the nodes are sorted. The list is read again each time the tree asks for
 * children, so Refresh only has to tell the tree that the node changed. The node also fetches the
 * client's location lists for child nodes that need them, and falls back to an empty array when
 * that read fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using STG.CommonControls.UI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;
using ALVATRA;

namespace EVVAVEL.OperatorConsole.UI
{
    /// <summary>
    /// A client's users (under the client's node): the organisation's users whose external reference
    /// number is the client's ID, each a ClientUserNode.
    /// </summary>
    public class ClientUsersAndGroupNode : SnappyNode
    {
        private SOClient mClient;

        private enum eVerbs
        {
            Refresh = 2,
        }

        /// <summary>
        /// Refresh is the only verb. GetAvailableVerbs always enables it, and DoVerb maps its ID
        /// back to RefreshNode.
        /// </summary>
        private static SnappyNodeVerb[] sVerbCollection =
        {
            new SnappyNodeVerb { ID = (int)eVerbs.Refresh, Name = "Refresh" }
        };

        public ClientUsersAndGroupNode(SOClient inClient)
        {
            mClient = inClient;
            Text = "Users";
            ImageIndex = (int)eImageID.UsersGroups;
            SelectedImageIndex = (int)eImageID.UsersGroups;
        }

        public override string ID
        {
            // Adding the client ID makes the node's ID differ for each client. For example, client
            // 42 gives "UsersAndGroups42".
            get { return eConstantNodesID.UsersAndGroups.ToString() + mClient.ClientId; }
        }

        /// <summary>The client's users, read from the organisation's users.</summary>
        private IUser[] ClientUsers()
        {
            string lError;
            List<IUser> lUsers = new List<IUser>();
            // A null result leaves the list empty, so the node shows no users and the error text
            // is not shown.
            IUsers lAll = STGApiConn.UserManager.GetUsers(eUserGroupType.All, out lError);
            if (lAll != null)
            {
                string lClientID = mClient.ClientId.ToString();
                foreach (IUser lUser in lAll)
                {
                    // The match ignores case but is otherwise exact. For example, an ExtRefNum of
                    // "42 " with a trailing space does not match client 42, and a null ExtRefNum
                    // never matches.
                    if (string.Equals(lUser.ExtRefNum, lClientID, StringComparison.OrdinalIgnoreCase))
                    {
                        lUsers.Add(lUser);
                    }
                }
            }
            return lUsers.ToArray();
        }

        public override SnappyNode[] CreateInitialList()
        {
            List<SnappyNode> lNodes = new List<SnappyNode>();
            foreach (IUser lUser in ClientUsers())
            {
                lNodes.Add(new ClientUserNode(this, mClient, lUser));
            }
            // Sorting relies on ClientUserNode's own comparison; without it the users would appear
            // in the order the server returned them.
            lNodes.Sort();
            return lNodes.ToArray();
        }

        /// <summary>The client's location lists, for a client user's properties.</summary>
        public SOLocation[] GetClientLocationsData(IUser inUser)
        {
            SOLocation[] lLocations;
            string lError;
            // When the read fails, the error text is dropped and an empty array is returned. A
            // failed read therefore never hands null to the caller.
            if (!ALVATRAConn.GetClientLocations(mClient.ClientId, out lLocations, out lError))
            {
                lLocations = new SOLocation[0];
            }
            return lLocations;
        }

        public override bool HasChildren()
        {
            return true;
        }

        public override eSnappyShowMode ShowMode
        {
            get { return eSnappyShowMode.eList; }
        }

        public override bool LeaveCustomGUI()
        {
            return true;
        }

        public override void RefreshNode()
        {
            SnappyTree.IWasRefreshed(this);
        }

        public override SnappyNodeVerb[] GetVerbs()
        {
            return sVerbCollection;
        }

        public override Hashtable GetAvailableVerbs()
        {
            Hashtable lVerbs = new Hashtable();
            lVerbs[(int)eVerbs.Refresh] = true;
            return lVerbs;
        }

        public override void DoVerb(int inID)
        {
            if ((eVerbs)inID == eVerbs.Refresh)
            {
                RefreshNode();
            }
        }
    }
}
