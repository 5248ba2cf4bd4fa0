/*
 * A tree node for one user under a client's users-and-groups node. It has no children and shows a
 * custom right-hand pane. It offers a fixed set of context verbs and carries them out through
 * DoVerb, and it exposes the user's rights and assigned instances to that pane. Most members catch
 * exceptions, report them in a message box and return a default value instead of throwing.
 * Refreshing drops the held user and hands the work to the parent node, which is expected to
 * rebuild this node.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using SurveyToGo.ClientInterface;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Instances;
using STG.CommonControls.UI;
using EVVAVEL.OperatorConsole;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// Represents the user node in the Snappy Tree
	/// </summary>
	public class ClientUserNode : SnappyNode, System.IComparable
	{
		private IUser mIUser;
		private ALVATRA.SOClient mClient;
		private ClientUsersAndGroupNode mParent;

        //Action verbs
        private enum eVerbs
        {
            /// <summary>
            /// Numbering starts at 2, so the rest follow as 3 to 6. GetAvailableVerbs keys its
            /// table by these int values and DoVerb casts the id back, so the two must stay in
            /// step.
            /// </summary>
            Remove = 2,
            Properties,
            Refresh,
            CustomFieldsPermissions,
            WebReportsSettings
        }

        /// <summary>
        /// Built once in the static constructor and shared by every user node. GetVerbs returns
        /// this same array, and its order is the order the verbs are listed in.
        /// </summary>
        private static SnappyNodeVerb[] sVerbCollection;
        static ClientUserNode()
        {
            sVerbCollection = new System.Collections.Generic.List<SnappyNodeVerb>()
            {
                SnappyNodeVerb.Create<eVerbs>("Remove user", eVerbs.Remove),
                SnappyNodeVerb.Create<eVerbs>("User Properties", eVerbs.Properties),
                SnappyNodeVerb.Create<eVerbs>("Manage Custom Fields Permissions", eVerbs.CustomFieldsPermissions),
                SnappyNodeVerb.Create<eVerbs>("Set Web Reports Profile", eVerbs.WebReportsSettings),
                SnappyNodeVerb.Create<eVerbs>("Refresh User", eVerbs.Refresh)
            }.ToArray();
        }

        private string mNodeID = string.Empty;

		public ClientUserNode(ClientUsersAndGroupNode inParent, ALVATRA.SOClient inClient, IUser inIUser)
		{
			mIUser = inIUser;
			mClient = inClient;
			mParent = inParent;
	        // The ID is captured at construction so the ID property keeps working after
	        // RefreshNode clears mIUser.
	        mNodeID = mIUser.ID.ToString();
			this.Text = mIUser.Name;
			// The same image index is used whether or not the node is selected.
			this.ImageIndex = 34;
			this.SelectedImageIndex = 34;
		}

		public string NodeName
		{
			get
			{
				return mIUser.Name;
			}
		}

		public eStdUserRights UserRights
		{
			get
			{
				// If GetOwnRights throws, the error is shown and esurNone is returned, so a
				// failure reads the same as having no own rights.
				eStdUserRights lRights = eStdUserRights.esurNone;

				try
				{
					lRights = mIUser.GetOwnRights();
				}
				catch (System.Exception e)
				{
					MessageBox.Show("Exception occurred in ClientUserNode::UserRights(get)\n" + e.Message + "\n", "SurveyToGo Management Console Error");
				}

				return lRights;
			}
		}
 
        public eStdUserRights GroupRights
        {
            get
            {
                eStdUserRights lRights = eStdUserRights.esurNone;

                try
                {
                    lRights = mIUser.GetRights(false);
                }
                catch (Exception e)
                {
                    MessageBox.Show("Exception occurred in ClientUserNode::UserAggregateRights\n" + e.Message + "\n", "SurveyToGo Management Console Error");
                }

                return lRights;
            }
        }

		public IInstances AssignedSurveys
		{
			get
			{
				// Any exception here is swallowed without a message, and the caller gets null.
				IInstances AssInst = null;

				try
				{
					AssInst = mIUser.Assignments.GetAssginedInstances();
				}
				catch {}

				return AssInst;
			}
		}

		public IUser GetIUser
		{
			get
			{
				return mIUser;
			}
		}

        public override string ID
        {
            get
            {
                return mNodeID;
            }
        }

		public override SnappyNode[] CreateInitialList()
		{
			return null;
		}

		public override bool HasChildren()
		{
			return false;
		}

		public override eSnappyShowMode ShowMode
		{
			get
			{
				return eSnappyShowMode.eCustom;
			}
		}

		public override bool LeaveCustomGUI()
		{
			return true;
		}

		public override void ShowCustomGUI(System.Windows.Forms.Panel inPanel)
		{
			try
			{
				// The pane gets this node as its source and fills the whole panel.
				ClientUserRightPaneControl lRightPane = new ClientUserRightPaneControl(this);

				lRightPane.Dock = System.Windows.Forms.DockStyle.Fill;
				inPanel.Controls.Add(lRightPane);
			}
			catch (System.Exception e)
			{
				MessageBox.Show("Exception occurred in UserNode::ShowCustomGUI()\n" + e.Message + "\n", "SurveyToGo Management Console Error");
			}
		}

		public override void RefreshNode()
		{					
			// The user reference is dropped before the parent refreshes. Any later member that
			// reads mIUser would then throw a NullReferenceException, so this node should not be
			// used after refreshing.
			mIUser = null;				
			Parent.RefreshNode();			
		}

		public bool SetOwnRights(eStdUserRights inStdUserRights)
		{
			bool lRetVal = false;

			try
			{
				// Returns whatever the user object reports, and returns false when an exception
				// was caught and shown.
				lRetVal = mIUser.SetOwnRights(inStdUserRights);
			}
			catch (System.Exception e)
			{
				MessageBox.Show("Exception occurred in UserNode::SetOwnRights()\n" + e.Message + "\n", "SurveyToGo Management Console Error");
			}

			return lRetVal;
		}

		public override bool DisplayNodeGUI
		{
            get { return true; }
		}	
	
		public override STG.CommonControls.UI.SnappyNodeVerb[] GetVerbs()
		{
            return sVerbCollection;
		}

		public override Hashtable GetAvailableVerbs()
		{
            // Remove, Properties and Refresh are always enabled. The custom field and web reports
            // verbs are enabled only when the local user is an admin. A new table is built on each
            // call, so admin status is read each time.
            return new Hashtable()
			{
				{(int)eVerbs.Remove, true},
				{(int)eVerbs.Properties, true},
				{(int)eVerbs.Refresh, true},
                {(int)eVerbs.CustomFieldsPermissions, ALVATRAConn.LocalUser.IsAdmin},
                {(int)eVerbs.WebReportsSettings, ALVATRAConn.LocalUser.IsAdmin},
			};
		}

		public override void DoVerb(int inID)
		{
			try
			{
                switch ((eVerbs)inID)
				{
                    case eVerbs.Remove:						
						// RefreshNode runs after VerbRemove whether or not the user confirmed and
						// whether or not the delete succeeded.
						VerbRemove();
						RefreshNode();
						break;

                    case eVerbs.Properties:                        
                        // The node refreshes only when the properties dialog returns true.
                        if (UserPropsDlg.EditCustomerUser(Form.ActiveForm, mIUser, mClient, mParent.GetClientLocationsData(mIUser)))
						{													
							this.RefreshNode();
						}
						break;

                    case eVerbs.Refresh:
						this.RefreshNode();
						break;
                    case eVerbs.CustomFieldsPermissions:
                        SetCustomFieldPermissions();
                        break;
                    case eVerbs.WebReportsSettings:
                        EditProjectProfile.ShowUserProfile(Form.ActiveForm, mIUser, eSTGProfileType.WebReports);
                        break;
				}
			}
			catch (System.Exception e)
			{
				MessageBox.Show("Exception occurred in UserNode::DoVerb()\n" + e.Message + "\n", "SurveyToGo Management Console Error");
			}
		}

        private void SetCustomFieldPermissions()
        {
            ALVATRA.SOProject[] lProjects;
            var lUserProjects = new System.Collections.Generic.List<ALVATRA.SOProject>();
            string lError;
            // The client's projects are fetched first. On failure the returned error text is shown
            // and no dialog opens.
            if (ALVATRAConn.GetClientProjects(mClient.ClientId, out lProjects, out lError))
            {
                //Check projects this user has permissions to access
                foreach (var proj in lProjects)
                {
                    // Only projects this user can read are passed to the dialog.
                    if (ALVATRAConn.CheckUserHasProjectRead(proj.ID, mIUser))
                        lUserProjects.Add(proj);
                }
                var lCFDlg = new OperatorConsole.Custom_Fields.ManageCustomFieldPermissions(ALVATRAConn, lUserProjects.ToArray(), mIUser);
                // The dialog is modal and owned by the tree's parent form.
                lCFDlg.ShowDialog(this.SnappyTree.ParentForm);
            }
            else
                MessageBox.Show(lError);
        }
		
		private void VerbRemove()
		{			
			bool lDeletedSuccessfully = false;
			string lErrorMessage = string.Empty;
			try
			{                
                if (MessageBox.Show("Are you sure you want to remove the user " + mIUser.Name + "?", "User Remove", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Deletion goes through the tree's user manager. The user is removed from
                    // project surveyor lists only after the delete succeeds.
                    lDeletedSuccessfully = SnappyTree.TreeApiConn.UserManager.DeleteUser(mIUser.ID,
                                                                           mIUser.ExtRefNum,
                                                                           out lErrorMessage);
                    if (lDeletedSuccessfully)
                    {
                        string lSurvErrMsg;
                        if (!ALVATRAConn.DelProjectSurveyorFull(mIUser.ID, out lSurvErrMsg))
                        {
                            // This assignment replaces any message the delete produced, so the
                            // warning is what gets shown.
                            lErrorMessage = "Warning! could not remove this user from surveyor lists. Please try to delete him from project surveyors folders manually";
                        }
                    }
		        }
			}
			catch (Exception e)
			{
				// The text is appended rather than assigned, so any message set before the
				// exception is kept.
				lErrorMessage += "Error connection to server.\n" + e.Message;
			}

			// A message box appears only when some step left text here; declining the prompt
			// leaves it empty.
			if (lErrorMessage != string.Empty)
			{
				MessageBox.Show(lErrorMessage, "SurveyToGo Management Console Error");
			}
		}

		public int CompareTo(object obj)
		{
			int lCompareValue = 0;
			try
			{
				if (obj is ClientUserNode)
				{
					ClientUserNode lSiblingUserNode = (ClientUserNode)obj;

					// Sorts by user name using culture-aware string comparison. An object that is
					// not a user node compares as equal (0).
					lCompareValue = mIUser.Name.CompareTo(lSiblingUserNode.NodeName);
				}
			}
			catch (System.Exception e)
			{
				MessageBox.Show("Exception occurred in UserNode::CompareTo()\n" + e.Message + "\n", "SurveyToGo Management Console Error");
			}

			return lCompareValue;
		}		
	}
}
