/*
 * Tree node for one client, with its client ID as its node ID. Its children are the client's
 * projects, locations and users and groups. It has no verbs. The static GetLogoToUpload asks for a
 * picture file and reads it whole, telling apart a cancel, a read failure and a file that was
 * read.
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
	/// One client: its projects.
	/// </summary>
	public class ClientNode : SnappyNode
	{
		private SOClient mClient;

		public ClientNode(SOClient inClient)
		{
			mClient = inClient;
			this.Text = inClient.ClientName;
			this.ImageIndex = (int)eImageID.ClientNode;
			this.SelectedImageIndex = (int)eImageID.ClientNode;
		}

		public SOClient Client
		{
			get { return mClient; }
		}

		/// <summary>
		/// Asks the user for a logo picture file. False (with the reason) when it could not be read;
		/// true with null bytes when the user cancelled; outIsDeleted is false for a picked file.
		/// </summary>
		public static bool GetLogoToUpload(ALVATRAProvider inProvider, out byte[] outBytes, out bool outIsDeleted, out string outErrors)
		{
			// These defaults are what a cancel returns.
			outBytes = null;
			outIsDeleted = false;
			outErrors = string.Empty;
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = "Pictures (*.jpg;*.gif;*.png;*.bmp)|*.jpg;*.gif;*.png;*.bmp";
				if (dlg.ShowDialog() != DialogResult.OK)
				{
					// A cancel counts as success, with null bytes; callers must check the bytes,
					// not only the result.
					return true;
				}
				try
				{
					// The whole file is read into memory at once.
					outBytes = System.IO.File.ReadAllBytes(dlg.FileName);
				}
				catch (Exception excp)
				{
					// The exception message goes back to the caller, and the bytes stay null.
					outErrors = excp.Message;
					return false;
				}
			}
			return true;
		}

		public override string ID
		{
			get { return mClient.ClientId.ToString(); }
		}

		public override SnappyNode[] CreateInitialList()
		{
			List<SnappyNode> nodes = new List<SnappyNode>();
			// The same projects node is handed to the locations node, so both work with this one
			// instance.
			ProjectsMainNode lProjects = new ProjectsMainNode(mClient.ClientId);
			nodes.Add(lProjects);
			nodes.Add(new LocationsMainNode(mClient, lProjects));
			nodes.Add(new ClientUsersAndGroupNode(mClient));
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
			// No verbs: null here, an empty table below, and DoVerb does nothing.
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
