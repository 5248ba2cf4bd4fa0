/*
 * Builds a two-level branch of the console tree: a parent node that lists two fixed child nodes,
 * and leaf nodes that each show one surveyor-location view. The parent shows its children as a
 * list. Each child shows its view either as a user control inside the given panel or as a tab
 * opened by type. Refreshing a child is passed to its parent, which reports itself to SnappyTree.
 * Neither node kind offers any verbs.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using STG.CommonControls.UI;
using System.Web.Services.Protocols;

namespace SurveyToGo.SMC.UI
{
	public class SurveyorsLocationMainNode : SnappyNode
	{
		/// <summary>
		/// One shared zero-length array, so GetVerbs never returns null and never allocates.
		/// </summary>
		private static SnappyNodeVerb[] sVerbCollection = new SnappyNodeVerb[0];

        public override string ID
        {
            get
            {
                // Built from a fixed enum constant, so every instance of this parent node has the
                // same ID.
                return eConstantNodesID.SurveyorLocations.ToString();
            }
        }

		public SurveyorsLocationMainNode(string inNodeText)
		{        
			Text = inNodeText;
            ImageIndex = 35;
            SelectedImageIndex = 35;
		}

		public override SnappyNode[] CreateInitialList()
		{
			// The array is allocated before the try. If creating a child throws, the message is
			// shown and the array still comes back, with null in any slot not yet filled.
			SnappyNode[] result = new SnappyNode[2];

			try
			{                
                result[0] = new SurveyorsLocationNode(eSurveyorLocationTypes.ShowLatestLocations);
                result[1] = new SurveyorsLocationNode(eSurveyorLocationTypes.ShowRoute);
				
			}
			catch (Exception exp)
			{
				MessageBox.Show("Exception accured in SurveyorsLocationMainNode::CreateInitialList()\n" + exp.Message + "\n",
					"SurveyToGo Management Console Error");
			}

			return result;
		}

		public override bool HasChildren()
		{
			return true;
		}

		public override eSnappyShowMode ShowMode
		{
			get	{return eSnappyShowMode.eList;}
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
			return new Hashtable();
		}

		public override void DoVerb(int inID)
		{            
		}
	}

	public class SurveyorsLocationNode : SnappyNode, IComparable
	{
		private eSurveyorLocationTypes mType;

		private static SnappyNodeVerb[] sVerbCollection = new SnappyNodeVerb[0];

        public override string ID
        {
            get
            {
                // The ID is the enum name, so the two children get distinct IDs.
                return mType.ToString();
            }
        }

		public SurveyorsLocationNode(eSurveyorLocationTypes inType)
		{
			mType = inType;
            Text = GetNameByType();

            // ShowRoute gets image index 36. Every other type, ShowLatestLocations included, gets
            // 37.
            if (mType == eSurveyorLocationTypes.ShowRoute)
            {
                ImageIndex = 36;
                SelectedImageIndex = 36;
            }
            else
            {
                ImageIndex = 37;
                SelectedImageIndex = 37;
            }
		}

		private string GetNameByType()
		{
			string result = null;

			// A type with no case here leaves the node text null.
			switch (mType)
			{
                case eSurveyorLocationTypes.ShowLatestLocations:
                    result = "Show Latest Locations";
                    break;

                case eSurveyorLocationTypes.ShowRoute:
                    result = "Show Route";
                    break;
			}

			return result;
		}

		public override SnappyNode[] CreateInitialList()
		{
			// Returns null to match HasChildren returning false; a leaf has no child list.
			return null;
		}

		public override bool HasChildren()
		{
			return false;
		}

		public override eSnappyShowMode ShowMode
		{
            get { return eSnappyShowMode.eCustom; }
		}

		public override void ShowCustomGUI(Panel inPanel)
		{            
            // Removing the previous node's controls and zeroing the padding lets the new control
            // fill the whole panel.
            inPanel.Controls.Clear();
            inPanel.DockPadding.All = 0;
            UserControl control = null;
            try
            {
                switch (mType)
                {
                    case eSurveyorLocationTypes.ShowLatestLocations:
                        control = new ControlLatestLocations(SnappyTree.TreeApiConn);
                        break;

                    case eSurveyorLocationTypes.ShowRoute:
                        control = new ControlGetUsersRoute(SnappyTree.TreeApiConn);
                        break;
                }
                // Any exception from building or adding the control, including a type with no case
                // above leaving control null, is caught below and shown as a generic message.
                control.Dock = DockStyle.Fill;
                inPanel.Controls.Add(control);
                
            }
            catch
            {
                MessageBox.Show("An error occurred while loading the data");
            }
        }

        public override void ShowCustomTab()
        {
            // Opens the tab through the shared tab creator, passing this node's type.
            EVVAVEL.OperatorConsole.GlobalTabCreatorCommon.Instance.OpenSurveyorLocationTab(mType);
        }

		public override bool LeaveCustomGUI()
		{
			return true;
		}

		public override void RefreshNode()
		{
			// A refresh of a leaf becomes a refresh of its parent node.
			Parent.RefreshNode();
		}

		public override SnappyNodeVerb[] GetVerbs()
		{
            return sVerbCollection;
		}

		public override Hashtable GetAvailableVerbs()
		{
			return new Hashtable();
		}

        public override void DoVerb(int inID)
        {

        }

        public int CompareTo(object obj)
        {
            // Every node compares equal to any object, so a comparison sort imposes no order among
            // them.
            return 0;
        }
	}
}
