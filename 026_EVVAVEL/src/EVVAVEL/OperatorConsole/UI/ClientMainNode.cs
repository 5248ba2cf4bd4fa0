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

		public override SnappyNodeVerb[] GetVerbs()
		{
			return null;
		}

		public override Hashtable GetAvailableVerbs()
		{
			return new Hashtable();
		}

		public override void DoVerb(int inID)
		{
		}
	}
}
