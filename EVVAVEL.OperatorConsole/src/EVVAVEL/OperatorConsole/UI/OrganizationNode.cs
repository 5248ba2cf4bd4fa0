/*
 * Represents an organization in the console tree. Its children are the organization's main nodes,
 * such as client, surveyors, users, GPS tracking, installations and data lists, plus optional
 * ones. Its context verbs cover logo upload and download, web report links, the operations
 * console, organization tasks and property editors. A static table lists the verbs, and
 * GetAvailableVerbs and GetVisibleVerbs use the local user's rights and the enabled features to
 * decide which verbs are enabled and shown. DoVerb sends a chosen ID to the matching dialog, tab
 * or server call and reports errors in message boxes instead of throwing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using STG.CommonControls;
using STG.CommonControls.UI;
using static EVVAVEL.OperatorConsole.TabManager;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.SMC.UI;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// Summary description for OrganizationNode.
	/// </summary>
	public class OrganizationNode: SnappyNode
	{
		/// <summary>
		/// Verb IDs used by sVerbCollection, both verb tables and DoVerb, so adding a verb needs an
		/// entry in each of them.
		/// </summary>
		private enum eVerbs
		{
			UploadLogo = 2,
			DownloadLogo = 3,
			Operation = 4,
			GetReportURL = 5,
			OrgProps = 6,
			OpenWebReport = 7,
			CreateNewOrg = 8,
			OrgTasks = 9,
			EditLocationProps = 10,
			EditSurveyorProps = 11
		}


		// Data
		static SnappyNodeVerb[]			sVerbCollection;

		/// <summary>
		/// Organization name from the constructor; it is passed on when the operations tab is
		/// opened.
		/// </summary>
		private string					mOrgName = string.Empty;

		protected ClientMainNode		mClientMainNode;
		/// <summary>
		/// Organizations for the managed-organizations node; CreateInitialList reads it through
		/// ManagedOrgs.
		/// </summary>
		protected IOrgProps[]			mManagedOrgs;

		/// <summary>
		/// The three child-node fields below are set in CreateInitialList and stay null until it
		/// has run; the public properties return them as they are.
		/// </summary>
		private SubjectStoreMainNode	mSubjectStoreMainNode;
		private UsersAndGroupMainNode	mUsersMainNode;
		private SurveyorsMainNode		mSurveyorsMainNode;


		/// <summary>
		/// Builds the shared verb list once for the type. The ten entries are filled field by
		/// field, so the array length must change whenever the number of verbs does.
		/// </summary>
		static OrganizationNode()
		{
			sVerbCollection = new SnappyNodeVerb[10];
			sVerbCollection[0].ID		= (int)eVerbs.GetReportURL;
			sVerbCollection[0].Name		= "Get Web Reports Link";
			sVerbCollection[1].ID		= (int)eVerbs.OpenWebReport;
			sVerbCollection[1].Name		= "Open Web Reports";
			sVerbCollection[2].ID		= (int)eVerbs.UploadLogo;
			sVerbCollection[2].Name		= "Upload Organization Logo";
			sVerbCollection[3].ID		= (int)eVerbs.DownloadLogo;
			sVerbCollection[3].Name		= "Download Organization Logo";
			sVerbCollection[4].ID		= (int)eVerbs.Operation;	
			sVerbCollection[4].Name		= "Operations Console...";
			sVerbCollection[5].ID		= (int)eVerbs.OrgTasks;
			sVerbCollection[5].Name		= "Organization Tasks...";
			sVerbCollection[6].ID		= (int)eVerbs.OrgProps;	
			sVerbCollection[6].Name		= "Organization Properties...";
			sVerbCollection[7].ID		= (int)eVerbs.CreateNewOrg;
			sVerbCollection[7].Name		= "Create New Organization...";
			sVerbCollection[8].ID		= (int)eVerbs.EditLocationProps;
			sVerbCollection[8].Name		= "Edit Location Props...";
			sVerbCollection[9].ID		= (int)eVerbs.EditSurveyorProps;
			sVerbCollection[9].Name		= "Edit Surveyor Props...";
		} // Ctor


		/// <summary>
		/// The organization name serves both as the node text and as mOrgName; the client main node
		/// is kept for the child list and for refreshes.
		/// </summary>
		public OrganizationNode(ClientMainNode inClientMainNode, string inOrgName)
		{
			this.Text				= inOrgName;
			this.ImageIndex			= 2;
			this.SelectedImageIndex	= 2;

			mClientMainNode			= inClientMainNode;
	
			mOrgName				= inOrgName;
		} // Ctor


		/// <summary>
		/// Gives the same value for every OrganizationNode, taken from
		/// eConstantNodesID.Organization.
		/// </summary>
		public override string ID
		{
			get
			{
				return ((int)eConstantNodesID.Organization).ToString();
			}
		} // ID


		protected IOrgProps[] ManagedOrgs
		{
			get
			{
				return mManagedOrgs;
			}
		} // ManagedOrgs


		public SubjectStoreMainNode SubjectStoreMainNode
		{
			get
			{
				return mSubjectStoreMainNode;
			}
		} // SubjectStoreMainNode


		public UsersAndGroupMainNode UsersAndGroupMainNode
		{
			get
			{
				return mUsersMainNode;
			}
		} // UsersMainNode


		public SurveyorsMainNode SurveyorsMainNode
		{
			get
			{
				return mSurveyorsMainNode;
			}
		} // SurveyorsMainNode


		/// <summary>
		/// Builds the children in the order they are added. New surveyor, user and data-list nodes
		/// are created on each call and kept in fields. If any step throws, a message is shown and
		/// the nodes added before the failure are still returned.
		/// </summary>
		public override SnappyNode[] CreateInitialList()
		{
			ArrayList		retNodesArray = new ArrayList();

			try
			{
				retNodesArray.Add(mClientMainNode);

				mSurveyorsMainNode = new SurveyorsMainNode();
				retNodesArray.Add(mSurveyorsMainNode);

				mUsersMainNode = new UsersAndGroupMainNode();
				retNodesArray.Add(mUsersMainNode);

				retNodesArray.Add(new SurveyorsLocationMainNode("GPS Tracking"));

				retNodesArray.Add(new ClientInstallationMainNode());

				mSubjectStoreMainNode = new SubjectStoreMainNode("Additional Data Lists");
				retNodesArray.Add(mSubjectStoreMainNode);

				// The billing node appears only for administrators.
				if (STGApiConn.LocalUser.IsAdmin)
				{
					retNodesArray.Add(new BillingNode());
				} // if
				
				if (STGApiConn.IsFolderViewMode)
				{
					IFolder rootFolder = SnappyTree.TreeApiConn.RootFolder;
					retNodesArray.Add(new TALTALORFoldersMainNode(rootFolder, null));
				}

				// A non-empty managed list produces a node built from that list. Without one, a
				// user who can manage organizations still gets an empty managed-organizations
				// node; any other user gets no such node.
				if (ManagedOrgs != null && ManagedOrgs.Length > 0)
				{
					retNodesArray.Add(new ManagedOrgsMainNode(ManagedOrgs));
				} // if
				else if (STGApiConn.CanManageOrg)
				{
					retNodesArray.Add(new ManagedOrgsMainNode());
				} // else

				// The payments node depends on the SurveyorPayments feature being in effect.
				if (ALVATRAConn.GetEffectiveFeature(Guid.Empty, ALVATRA.eSOFeature.SurveyorPayments))
				{
					retNodesArray.Add(new PaymentMainNode());
				}

				retNodesArray.Add(new HelpMainNode());

				retNodesArray.Add(new FavoritesNode());
			} // try
			catch(Exception excp)
			{
				MessageBox.Show("Exception occurred in OrganizationNode::CreateInitialList()\n" + excp.Message + "\n", "SurveyToGo Management Console Error");
			} // catch

			return (SnappyNode[])retNodesArray.ToArray(typeof(SnappyNode));
		} // CreateInitialList


		// Must override methods
		public override bool HasChildren()
		{
			return true;
		} // HasChildren


		public override eSnappyShowMode ShowMode
		{
			get
			{
				return eSnappyShowMode.eList;
			}
		} // ShowMode


		/// <summary>
		/// Always allows leaving; ShowCustomGUI below adds nothing to the panel, since ShowMode
		/// presents the node as a list.
		/// </summary>
		public override bool LeaveCustomGUI()
		{
			return true;
		} // LeaveCustomGUI


		public override void ShowCustomGUI(Panel inPanel)
		{
			
		} // ShowCustomGUI


		/// <summary>
		/// Refreshes the client node first, then tells the tree that this node was refreshed.
		/// </summary>
		public override void RefreshNode()
		{
			if (mClientMainNode != null)
			{
				mClientMainNode.RefreshNode();
			} // if

			SnappyTree.IWasRefreshed(this);
		} // RefreshNode


		/// <summary>
		/// Every instance returns the same static array.
		/// </summary>
		public override SnappyNodeVerb[] GetVerbs()
		{
			return sVerbCollection;
		} // GetVerbs


		/// <summary>
		/// Maps each verb ID to its enabled state. Logo, report, operations and task verbs are on
		/// for everyone, the property editors need an administrator, and creating an organization
		/// needs a super user.
		/// </summary>
		public override Hashtable GetAvailableVerbs()
		{
			Hashtable	ht = new Hashtable();

			ht.Add((int)eVerbs.UploadLogo, true);
			ht.Add((int)eVerbs.DownloadLogo, true);
			ht.Add((int)eVerbs.Operation, true);
			ht.Add((int)eVerbs.GetReportURL, true);
			ht.Add((int)eVerbs.OpenWebReport, true);
			ht.Add((int)eVerbs.OrgTasks, true);
			ht.Add((int)eVerbs.OrgProps, STGApiConn.LocalUser.IsAdmin);
			ht.Add((int)eVerbs.CreateNewOrg, STGApiConn.LocalUser.IsSuperUser);
			ht.Add((int)eVerbs.EditLocationProps, STGApiConn.LocalUser.IsAdmin);
			ht.Add((int)eVerbs.EditSurveyorProps, STGApiConn.LocalUser.IsAdmin);

			return ht;
		} // GetAvailableVerbs


		/// <summary>
		/// Maps verb IDs to visibility. Operation is never added here, and the four logo and report
		/// verbs are added, as hidden, only when full projects are not allowed. The task-related
		/// verbs need the Tasks feature in at least one project, and the two property editors also
		/// need an administrator.
		/// </summary>
		public override Hashtable GetVisibleVerbs()
		{
			bool	isInAny = StaticUtils.ALVATRA.IsEffectiveFeatureInAnyProject(ALVATRA.eSOFeature.Tasks);
			Hashtable	ht = new Hashtable();

			ht.Add((int)eVerbs.CreateNewOrg, STGApiConn.LocalUser.IsSuperUser);
			if (!STGApiConn.AllowFullProjects)
			{
				ht.Add((int)eVerbs.UploadLogo, false);
				ht.Add((int)eVerbs.DownloadLogo, false);
				ht.Add((int)eVerbs.GetReportURL, false);
				ht.Add((int)eVerbs.OpenWebReport, false);
			} // if

			ht.Add((int)eVerbs.OrgProps, STGApiConn.LocalUser.IsAdmin);
			ht.Add((int)eVerbs.OrgTasks, isInAny);
			ht.Add((int)eVerbs.EditLocationProps, (STGApiConn.LocalUser.IsAdmin && isInAny));
			ht.Add((int)eVerbs.EditSurveyorProps, (STGApiConn.LocalUser.IsAdmin && isInAny));

			return ht;
		} // GetVisibleVerbs


		/// <summary>
		/// Casts the ID to eVerbs and runs the matching action, while an ID with no case does
		/// nothing. Any exception from an action is caught and shown in a message box.
		/// </summary>
		public override void DoVerb(int inID)
		{
			string				errStr = string.Empty;

			try
			{
				eVerbs verbId = (eVerbs)inID;

				switch (verbId)
				{
					case (eVerbs.UploadLogo):
					{
						// On failure, errStr holds the text from UploadOrgLogo, which may be a
						// full exception dump.
						if (!UploadOrgLogo(out errStr))
						{
							MessageBox.Show(SnappyTree.ParentForm, errStr, "Could Not Upload Logo");
						} // if
					} // case
					break;

					case (eVerbs.DownloadLogo):
					{
						if (!GetOrgLogo(out errStr))
						{
							MessageBox.Show(SnappyTree.ParentForm, errStr, "Could not Download Logo");
						} // if
					} // case
					break;

					case (eVerbs.Operation):
					{
						// In a right pane mode other than Panels or Tabs, this verb does nothing.
						if (SnappyTree.RightPaneMode == SnappyTreeView.eRightPaneMode.Panels)
						{
							OrganizationOperations orgOps = new OrganizationOperations();
							orgOps.MyInit(ALVATRAConn);
							orgOps.ShowDialog(SnappyTree.ParentForm);
						}
						else if (SnappyTree.RightPaneMode == SnappyTreeView.eRightPaneMode.Tabs)
						{
							ShowOperationTab();
						} // else
					} // case
					break;

					case (eVerbs.GetReportURL):
					{
						// The error text returned here is not shown; the user sees a fixed message
						// instead.
						if (!this.GetOrgWebReportURL(out errStr))
						{
							MessageBox.Show("Sorry, Could not get the link", "Error");
						}
					} // case
					break;

					case (eVerbs.OrgProps):
					{
						// Edits the local user's organization, and refreshes both the client node
						// and this node only when Edit returns true.
						if (EditLocProps.Edit(SnappyTree.ParentForm, STGApiConn, STGApiConn.LocalUser.OrgID))
						{
							mClientMainNode.RefreshNode();
							RefreshNode();
						} // if
					}
					break;
					
					case (eVerbs.OpenWebReport):
					{
						this.OpenWebReportSite();
					}
					break;

					case (eVerbs.CreateNewOrg):
					{
						NewOrganizationDlg	newOrg = new NewOrganizationDlg(SnappyTree.TreeApiConn);

						newOrg.ShowDialog(SnappyTree.ParentForm);
						// Only an accepted dialog leads to disposal and a refresh of this node.
						if (newOrg.DialogResult == DialogResult.OK)
						{
							newOrg.Dispose();
							RefreshNode();
						} // if
					} // case
					break;

					case (eVerbs.OrgTasks):
					{
						GlobalTabCreator.Instance.OpenOrgTasksTab();
					}
					break;

					case (eVerbs.EditLocationProps):
					{
						EditLocationProps.ShowForm(SnappyTree.ParentForm);
					}
					break;

					case (eVerbs.EditSurveyorProps):
					{
						EditSurveyorProps.ShowForm(SnappyTree.ParentForm);
					}
					break;
				} // switch
			} // try
			catch(Exception excp)
			{
				MessageBox.Show("Exception occurred in Organization Node::DoVerb()\n" + excp.Message + "\n", "SurveyToGo Management Console Error");
			} // catch
		} // DoVerb


		/// <summary>
		/// Opens the operations tab keyed by this node's organization name.
		/// </summary>
		private void ShowOperationTab()
		{
			GlobalTabCreatorCommon.Instance.OpenOrgOperationTab(mOrgName);
		} // ShowOperationTab


		/// <summary>
		/// Only the operations tab (OperationNode) is claimed by this node.
		/// </summary>
		protected override bool KnowTab(eTabType inType, object inKey)
		{
			// inKey is not consulted, so any OperationNode tab matches.
			return (inType == eTabType.OperationNode);
		} // KnowTab


		/// <summary>
		/// Opens the organization's web report URL. Returns false when the server gives an empty
		/// URL or any step throws, and the exception is discarded.
		/// </summary>
		private bool OpenWebReportSite()
		{
			bool retVal = false;
			string strURL = "";
			string errors;

			try
			{
				strURL = ALVATRAConn.GetOrgWebReportURL(out errors);
				if (!string.IsNullOrEmpty(strURL))
				{
					Process.Start(strURL);
					retVal = true;
				}
			}
			catch (System.Exception excep)
			{
				excep.ToString();
			}

			return retVal;
		} // OpenWebReportSite



		/// <summary>
		/// Asks ClientNode.GetLogoToUpload for the logo bytes and a deletion flag, then sends both
		/// to SetOrgLogo. A null byte array counts as success with nothing sent. A failed call
		/// leaves its own error in outErrors, and an exception is returned as its full text.
		/// </summary>
		private bool UploadOrgLogo(out string outErrors)
		{
			outErrors = string.Empty;
			bool retVal = false;

			try 
			{
				byte[]		outBytes;
				bool		isDeleted = true;
				
			
				if (ClientNode.GetLogoToUpload(ALVATRAConn, out outBytes, out isDeleted, out outErrors))
				{
					if (outBytes != null) 
					{
						if (ALVATRAConn.SetOrgLogo(outBytes, isDeleted, out outErrors))
						{
							MessageBox.Show(SnappyTree.ParentForm, "Logo was successfully uploaded", "Upload Logo");
							retVal = true;
						}
					} // if
					else
					{
						retVal = true;
					}
				} // if
			} // try
			catch (Exception excp)
			{
				outErrors = excp.ToString() ;
			} // catch

			return retVal;
		} // UploadOrgLogo



		/// <summary>
		/// Asks for a save path first and downloads only after that, so cancelling the dialog
		/// counts as success. The bytes are written to the chosen file as received, and the jpg
		/// default extension is appended when the typed name has none.
		/// </summary>
		private bool GetOrgLogo(out string outErrors)
		{
			bool				retVal = false;
			SaveFileDialog		saveFileDlg = null;
			byte[]				logo =  null;
			
			outErrors = string.Empty;
			try 
			{
				saveFileDlg = new SaveFileDialog();
				saveFileDlg.AddExtension = true;
				saveFileDlg.DefaultExt = "jpg";

				if (saveFileDlg.ShowDialog(SnappyTree.ParentForm) == DialogResult.OK)
				{
					if (ALVATRAConn.GetOrgLogo(out logo, out outErrors))
					{
						File.WriteAllBytes(saveFileDlg.FileName, logo);

						MessageBox.Show(SnappyTree.ParentForm, "Logo was successfully downloaded", "Download Logo");

						retVal = true;
					}
				}
				else
				{
					retVal = true;
				}
			} // try
			catch (Exception excp)
			{
				outErrors = excp.ToString() ;
			} // catch

			return retVal;
		} // GetOrgLogo



		/// <summary>
		/// Fetches the report URL and places it on the clipboard, where the true argument keeps it
		/// after the application exits. An empty URL returns false, with outErrors left as the
		/// server call set it.
		/// </summary>
		private bool GetOrgWebReportURL(out string outErrors)
		{
			bool	retVal = false;
			string	url = string.Empty;
			
			try 
			{
				url = ALVATRAConn.GetOrgWebReportURL(out outErrors);
				if (!string.IsNullOrEmpty(url))
				{
					Clipboard.SetDataObject(url, true);
					MessageBox.Show(SnappyTree.ParentForm, string.Format("The link was copied to your clipboard.\r\n{0}", url), "Get Web Reports Link");

					retVal = true;
				} // if
			} // try
			catch (Exception excp)
			{
				outErrors = excp.ToString() ;
			} // catch

			return retVal;
		} // GetOrgWebReportURL



		public override bool DisplayNodeGUI
		{
			get
			{
				return true;
			}
		}

	}
}
