/*
 * Represents a client's locations as a tree node whose children are one LocationNode per location.
 * The location array is fetched lazily from ALVATRAConn for the client's ID on first access and
 * kept in mLocations. RefreshNode drops that cache and notifies the tree, so the next read fetches
 * again. The single verb, AddLocation, opens a location picker, adds the chosen location to the
 * client and then refreshes the node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorbenix.CoolTabControl;
using STG.CommonControls.UI;
using SurveyToGo.SMC.UI;
using ALVATRA;
using EVVAVEL.OperatorConsole.UI;
using EVVAVEL.OperatorConsole.BaseObjects;

namespace EVVAVEL.OperatorConsole.UI
{
    /// <summary>
    /// This node represents the Locations Root of a client
    /// </summary>
    public class LocationsMainNode : SnappyNode,IComparable
    {
        #region members

        /// <summary>
        /// Filled by the Locations property; null means not loaded yet or cleared by RefreshNode.
        /// </summary>
        private SOLocation[] mLocations;
        private SOClient mClient;
        /// <summary>
        /// Only handed on to each child LocationNode.
        /// </summary>
        private ProjectsMainNode mProjectMainNode;
        
        /// <summary>
        /// Verb IDs travel as ints through GetVerbs, GetAvailableVerbs and DoVerb, which casts them
        /// back to this enum.
        /// </summary>
        private enum eVerbs
        {
	        AddLocation = 2,
        }
        
        /// <summary>
        /// Static, so every locations node returns the same verb array.
        /// </summary>
        private static SnappyNodeVerb[] sVerbCollection = 
        {
         new SnappyNodeVerb { ID = (int)eVerbs.AddLocation, Name = "Add Location List" }
        };

        #endregion

        #region properties
        /// <summary>
        /// Fetches only while mLocations is null, so after a load every read returns the cached
        /// array until RefreshNode clears it.
        /// </summary>
        SOLocation[] Locations
        {
            get
            {
                try
                {
                    if (mLocations == null)
                    {
                        string lError;
                        ALVATRAConn.GetClientLocations(Client.ClientId, out mLocations, out lError);                        
                    }
                }
                catch (Exception exept)
                {
                    String s = exept.ToString();
                }
                return mLocations;
            }
        }

        public String Name
        {
            get { return "Location"; }
        }

        /// <summary>
        /// Fixed ID taken from the enum member's name, identical for every client's locations node.
        /// </summary>
        public override string ID
        {
            get {return eConstantNodesID.LocationsNodeID.ToString(); }
        }

        public SOClient Client
        {
            get { return mClient; }
        }        
        #endregion

        #region construction/ destruction

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="inClient"></param>
        /// <param name="inProjectMainNode"></param>
        public LocationsMainNode(SOClient inClient, ProjectsMainNode inProjectMainNode)
        {
            Text = "Locations";

            ImageIndex = (int)eImageID.LocationMain;
            SelectedImageIndex = (int)eImageID.LocationMain;
            mClient = inClient;
            mProjectMainNode = inProjectMainNode;
        }

        #endregion

        #region overriden methods

        /// <summary>
        /// build subnodes list
        /// </summary>
        /// <returns></returns>
        public override SnappyNode[] CreateInitialList()
        {
            // One child per cached location, each given the client and the projects node; the list
            // is sorted by the nodes' own ordering before it is returned.
            List<SnappyNode> lNodes = new List<SnappyNode>();
            foreach (SOLocation lLocation in Locations)
            {
                lNodes.Add(new LocationNode(lLocation, Client, mProjectMainNode));
            }
            lNodes.Sort();
            return lNodes.ToArray();
        }

        /// <summary>
        /// override base
        /// </summary>
        /// <returns></returns>
        public override bool HasChildren()
        {
            // False when the locations array is null or empty; any exception is shown in a message
            // box and also yields false.
            bool lRet = false;            
            try
            {
                if (Locations != null)
                {
                    lRet = (Locations.Length > 0);
                }
            }
            catch (Exception exept)
            {
                MessageBox.Show("Exception occurred in SurveyFolderMainNode::HasChildren()\n" + exept.Message + "\n", "SurveyToGo Management Console Error");
            }

            return lRet;
        }

        /// <summary>
        /// base override
        /// </summary>
        public override eSnappyShowMode ShowMode
        {
            get { return eSnappyShowMode.eList; }
        }

        /// <summary>
        /// override
        /// </summary>
        /// <returns></returns>
        public override bool LeaveCustomGUI()
        {
            return true;
        }

        /// <summary>
        /// base override
        /// </summary>
        public override bool DisplayNodeGUI
        {
            get { return true; }
        }

        /// <summary>
        /// base override
        /// </summary>
        /// <param name="inPanel"></param>
        public override void ShowCustomGUI(Panel inPanel)
        {           
        }

        /// <summary>
        /// refresh node
        /// </summary>
        public override void RefreshNode()
        {
            // Clearing the cache before notifying the tree makes the rebuilt child list come from
            // a fresh fetch.
            mLocations = null;            
            SnappyTree.IWasRefreshed(this);
        }

        /// <summary>
        /// override base
        /// </summary>
        /// <returns></returns>
        public override SnappyNodeVerb[] GetVerbs()
        {
            return sVerbCollection;
        }

        /// <summary>
        /// override base
        /// </summary>
        /// <returns></returns>
        public override Hashtable GetAvailableVerbs()
        {
            // AddLocation is always marked available, keyed by its int ID.
            Hashtable rVerbTable = new Hashtable();
            rVerbTable[(int)eVerbs.AddLocation] = true;

            return rVerbTable;
        }

        /// <summary>
        /// override base DoVerb.
        /// </summary>
        /// <param name="inID"></param>
        public override void DoVerb(int inID)
        {
            try
            {

                // Any ID other than AddLocation falls through without action.
                eVerbs lVerb = (eVerbs)inID;
                
                if (lVerb == eVerbs.AddLocation)
                {
                    // The picker gets the same connection. The client is changed only when the
                    // dialog returns OK, after which the node refreshes to show the added
                    // location.
                    ShowOrgLocations lLocationsForm = new ShowOrgLocations(ALVATRAConn);
                    if (DialogResult.OK == lLocationsForm.ShowDialog())
                    {
                        LocationStore lCurrLocation = lLocationsForm.SelectedLocation;
                        AddLocationToClient(lCurrLocation.ID);
                        RefreshNode();
                    }
                }
            }
            catch (Exception exept)
            {
                MessageBox.Show("Exception occurred in SurveyFolderMainNode::DoVerb()\n" + exept.Message + "\n", "SurveyToGo Management Console Error");
            }
            finally
            {
                // restore cursor
                Cursor.Current = Cursors.Default;
            }
        }
        private bool AddLocationToClient(int inLocatioId)            
        {
            // Wraps the single ID in an array for AddClientLocations and returns that call's
            // result, or false if it throws after the exception text is shown. DoVerb refreshes
            // whatever the result.
            bool lRet = false;
            List<int> lClientLocations = new List<int>();
            string lError = string.Empty;
            try
            {
                lClientLocations.Add(inLocatioId);
                lRet = ALVATRAConn.AddClientLocations(Client.ClientId, lClientLocations.ToArray(), out lError);
            }
            catch (Exception exept)
            {
                MessageBox.Show(exept.ToString(), "Could not add location");
            }

            return lRet;
        }
        public int CompareTo(Object obj)
        {
            return 0;
        }
        #endregion

    }
}
