/*
 * Tree node whose children are the organisation's clients, read through ALVATRAConn with one
 * ClientNode each. When reading fails, the error is shown and the node gets no children. Its one
 * verb opens the transfer helper dialog and then refreshes the node, so changes made there appear
 * in the tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ALVATRA;
using STG.CommonControls.UI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.SMC.UI;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// The organisation's clients, one node each.
	/// </summary>
	public class ClientMainNode : SnappyNode
	{
		public ClientMainNode()
		{
			this.Text = "Clients";
			this.ImageIndex = (int)eImageID.ClientMain;
			this.SelectedImageIndex = (int)eImageID.ClientMain;
		}

		public override string ID
		{
			get { return ((int)eConstantNodesID.ClientsMain).ToString(); }
		}

		public override SnappyNode[] CreateInitialList()
		{
			List<SnappyNode> nodes = new List<SnappyNode>();
			SOClient[] clients;
			string errors;
			if (!ALVATRAConn.GetClients(true, out clients, out errors))
			{
				// On failure clients is not used, and an empty array is returned.
				MessageBox.Show("Exception occurred in ClientMainNode::CreateInitialList()\n" + errors + "\n", "SurveyToGo Management Console Error");
			}
			else
			{
				foreach (SOClient client in clients)
				{
					nodes.Add(new ClientNode(client));
				}
			}
			return nodes.ToArray();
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

		private const int kTransferHelperVerb = 2;
		/// <summary>
		/// The shared verb list has one entry; the static constructor fills it before any instance
		/// exists.
		/// </summary>
		private static SnappyNodeVerb[] sVerbCollection = new SnappyNodeVerb[1];

		static ClientMainNode()
		{
			sVerbCollection[0].ID = kTransferHelperVerb;
			sVerbCollection[0].Name = "Transfer Helper...";
		}

		public override SnappyNodeVerb[] GetVerbs()
		{
			return sVerbCollection;
		}

		public override Hashtable GetAvailableVerbs()
		{
			Hashtable verbs = new Hashtable();
			// The verb's ID is marked as available, so it is always enabled.
			verbs.Add(kTransferHelperVerb, true);
			return verbs;
		}

		/// <summary>The transfer helper: surveyors from the surveys' assignments, and simple projects made of a client's surveys.</summary>
		public override void DoVerb(int inID)
		{
			if (inID == kTransferHelperVerb)
			{
				using (TransferHelper dlg = new TransferHelper())
				{
					// Init must run before the dialog is shown; it gets this node's ALVATRAConn.
					dlg.Init(ALVATRAConn);
					dlg.ShowDialog();
				}
				// The refresh runs however the dialog was closed.
				RefreshNode();
			}
		}
	}
}
