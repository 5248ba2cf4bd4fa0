/*
 * A tree node for one project, with two fixed children (the project's surveys and its tabulation
 * data) and nine verbs. DoVerb maps each verb to a tab, dialog or helper and turns any exception
 * into a message box. Copy, tasks and rights need the owning client, which is found by walking up
 * the tree to the nearest ClientNode. Settings and rules are edited in a temporary OK/Cancel
 * dialog built by ShowWithOKCancel. Its OK handler saves to the server and decides whether the
 * dialog closes.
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
	/// One project: its surveys and its collected data (tabulation); its verbs copy it, edit its
	/// settings and add dummy data.
	/// </summary>
	public class ProjectNode : SnappyNode
	{
		private SOProject mProject;

		public ProjectNode(SOProject inProject)
		{
			mProject = inProject;
			this.Text = inProject.ProjectName;
			this.ImageIndex = (int)eImageID.ProjectNode;
			this.SelectedImageIndex = (int)eImageID.ProjectNode;
		}

		public SOProject Project
		{
			get { return mProject; }
		}

		public override string ID
		{
			// The node ID is the project ID as text.
			get { return mProject.ID.ToString(); }
		}

		public override SnappyNode[] CreateInitialList()
		{
			List<SnappyNode> nodes = new List<SnappyNode>();
			// The children are created new on each call. The surveys node gets only the project
			// ID, while the tabulation node gets the project and this node.
			nodes.Add(new ProjectSurveysMainNode(mProject.ID));
			nodes.Add(new TabulationDataNode(mProject, this));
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

		private enum eVerbs
		{
			Operation = 1,
			CopyProject = 2,
			ProjectSettings = 3,
			AddDummyData = 4,
			Samples = 5,
			EditQuotas = 6,
			Tasks = 7,
			Rights = 8,
			Rules = 9
		}

		/// <summary>
		/// The array order differs from the enum order: Operation sits at index 3 even though its
		/// ID is 1.
		/// </summary>
		private static SnappyNodeVerb[] sVerbCollection = new SnappyNodeVerb[9];

		static ProjectNode()
		{
			sVerbCollection[0].ID = (int)eVerbs.CopyProject;
			sVerbCollection[0].Name = "Copy Project...";
			sVerbCollection[1].ID = (int)eVerbs.ProjectSettings;
			sVerbCollection[1].Name = "Project Settings...";
			sVerbCollection[2].ID = (int)eVerbs.AddDummyData;
			sVerbCollection[2].Name = "Add Dummy Data...";
			sVerbCollection[3].ID = (int)eVerbs.Operation;
			sVerbCollection[3].Name = "Operations Console...";
			sVerbCollection[4].ID = (int)eVerbs.Samples;
			sVerbCollection[4].Name = "Project Samples...";
			sVerbCollection[5].ID = (int)eVerbs.EditQuotas;
			sVerbCollection[5].Name = "Edit Quotas...";
			sVerbCollection[6].ID = (int)eVerbs.Tasks;
			sVerbCollection[6].Name = "Project Tasks...";
			sVerbCollection[7].ID = (int)eVerbs.Rights;
			sVerbCollection[7].Name = "Project Rights...";
			sVerbCollection[8].ID = (int)eVerbs.Rules;
			sVerbCollection[8].Name = "Project Rules...";
		}

		public override SnappyNodeVerb[] GetVerbs()
		{
			return sVerbCollection;
		}

		public override Hashtable GetAvailableVerbs()
		{
			Hashtable verbs = new Hashtable();
			// Every verb is always available. Hashtable.Add throws on a repeated ID, so the IDs in
			// sVerbCollection must stay unique.
			foreach (SnappyNodeVerb verb in sVerbCollection)
			{
				verbs.Add(verb.ID, true);
			}
			return verbs;
		}

		public override void DoVerb(int inID)
		{
			// Exceptions from any verb stop here, so a failing tab or dialog never reaches the
			// tree.
			try
			{
				switch ((eVerbs)inID)
				{
					case eVerbs.Operation:
						// The project's collected data: the filter panel above the results grid.
						GlobalTabCreatorCommon.Instance.OpenProjectOperationTab(mProject);
						break;
					case eVerbs.CopyProject:
						VerbCopyProject();
						break;
					case eVerbs.ProjectSettings:
						VerbProjectSettings();
						break;
					case eVerbs.AddDummyData:
						// The dummy-data dialog is shown modally with no owner and receives only
						// the project ID.
						new AddDummyData(ALVATRAConn, mProject.ID).ShowDialog();
						break;
					case eVerbs.Samples:
						GlobalTabCreator.Instance.OpenProjectSampleTab(mProject);
						break;
					case eVerbs.EditQuotas:
						GlobalTabCreatorCommon.Instance.OpenEditQuotasTab(mProject.ID, mProject.ProjectName);
						break;
					case eVerbs.Tasks:
						ClientNode client = FindClientNode();
						// When there is no ClientNode above this node, the tab gets a null client
						// instead of failing.
						GlobalTabCreator.Instance.OpenProjectTasksTab(mProject, client == null ? null : client.Client);
						break;
					case eVerbs.Rights:
						ClientNode owner = FindClientNode();
						Projects.ManageProjectRightsDlg.EditProjectRights(TreeView, mProject, owner == null ? null : owner.Client);
						break;
					case eVerbs.Rules:
						VerbProjectRules();
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Exception occurred in ProjectNode::DoVerb()\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
			}
		}

		/// <summary>Copies the project (to its client or another) and shows the copy under its client's projects.</summary>
		private void VerbCopyProject()
		{
			// Copying needs the client, so without a ClientNode above this node the verb does
			// nothing.
			ClientNode client = FindClientNode();
			if (client == null)
			{
				return;
			}
			using (Projects.CopyProject dlg = new Projects.CopyProject())
			{
				dlg.Init(ALVATRAConn, mProject, client.Client);
				// Only a confirmed copy refreshes the parent list, so the new project appears
				// among its siblings.
				if (dlg.ShowDialog() == DialogResult.OK && Parent is SnappyNode)
				{
					Parent.RefreshNode();
				}
			}
		}

		private ClientNode FindClientNode()
		{
			TreeNode node = Parent;
			// The walk climbs from the parent until it reaches a ClientNode or the root. A project
			// under a projects node under a client returns that client; a node with no client
			// above it returns null.
			while (node != null && !(node is ClientNode))
			{
				node = node.Parent;
			}
			// The cast of a null node gives null, so callers must check for it.
			return (ClientNode)node;
		}

		/// <summary>The project's settings (its data transaction's schedule and test options), saved on OK.</summary>
		private void VerbProjectSettings()
		{
			ASProjectManager manager = new ASProjectManager(ALVATRAConn);
			ASProjectData data = new ASProjectData(mProject.ID, manager);
			// The project and its current transaction must both load before the settings control
			// can be built.
			if (data.Project == null || data.CurrSOTransaction == null)
			{
				MessageBox.Show("Could not read the project's settings.", "SurveyToGo Management Console Error");
				return;
			}
			ProjectSettings settings = new ProjectSettings();
			settings.Init(data.CurrSOTransaction, manager, data.Project);
			ShowWithOKCancel(settings, "Project Settings - " + mProject.ProjectName, delegate
			{
				// UpdateSettings copies the control's values into the transaction before it is
				// saved.
				settings.UpdateSettings();
				string error;
				// The transaction is saved first, and the project data only if that succeeds.
				// error holds the text of whichever step failed.
				if (!manager.UpdateTransaction(data.CurrSOTransaction, out error) || !data.SaveProjectData(out error))
				{
					MessageBox.Show("Could not save the project's settings.\n" + error, "SurveyToGo Management Console Error");
				}
				// This returns true even after a failed save, so the dialog closes after the
				// message either way.
				return true;
			});
		}

		/// <summary>The project's rules (RulesEditor), read from the server and saved back on OK.</summary>
		private void VerbProjectRules()
		{
			SOProjectRule[] rules;
			string error;
			// When the rules cannot be read, the editor is never opened.
			if (!ALVATRAConn.GetProjectRules(mProject.ID, out rules, out error))
			{
				MessageBox.Show("Could not read the project's rules.\n" + error, "SurveyToGo Management Console Error");
				return;
			}
			Rules.RulesEditor editor = new Rules.RulesEditor();
			// This size also sets the dialog's size, because ShowWithOKCancel sizes the form from
			// the control.
			editor.Size = new System.Drawing.Size(800, 600);
			editor.Init(ALVATRAConn, mProject, rules);
			ShowWithOKCancel(editor, "Project Rules - " + mProject.ProjectName, delegate
			{
				SOProjectRule[] edited = editor.GetRules();
				if (edited == null)
				{
					// A null rule set returns false, which keeps the dialog open with the editor
					// as it was.
					return false;
				}
				if (!ALVATRAConn.SetProjectRules(mProject.ID, edited, out error))
				{
					MessageBox.Show("Could not save the project's rules.\n" + error, "SurveyToGo Management Console Error");
				}
				// A failed save still closes the dialog after its message.
				return true;
			});
		}

		/// <summary>Shows the control in a plain dialog with OK and Cancel; OK runs inOnOK, which closes the dialog unless it returns false.</summary>
		private static void ShowWithOKCancel(Control inControl, string inTitle, Func<bool> inOnOK)
		{
			using (Form dlg = new Form())
			{
				// The control fills the form above the button strip docked at the bottom.
				inControl.Dock = DockStyle.Fill;
				Button ok = new Button();
				ok.Text = "OK";
				ok.Click += delegate
				{
					if (inOnOK())
					{
						// Only a true result from inOnOK sets OK and closes the dialog; false
						// leaves it open.
						dlg.DialogResult = DialogResult.OK;
					}
				};
				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				FlowLayoutPanel buttons = new FlowLayoutPanel();
				buttons.FlowDirection = FlowDirection.RightToLeft;
				buttons.Dock = DockStyle.Bottom;
				buttons.Height = 34;
				buttons.Controls.Add(cancel);
				buttons.Controls.Add(ok);
				dlg.Text = inTitle;
				// The form is sized from the control's own size plus the 34-pixel strip. For
				// example, the 800x600 rules editor gives an 800x634 client area.
				dlg.ClientSize = new System.Drawing.Size(inControl.Width, inControl.Height + buttons.Height);
				dlg.Controls.Add(inControl);
				dlg.Controls.Add(buttons);
				dlg.AcceptButton = ok;
				dlg.CancelButton = cancel;
				dlg.StartPosition = FormStartPosition.CenterParent;
				// The dialog is modal with no owner. The using block disposes the form, and with
				// it the control placed inside.
				dlg.ShowDialog();
			}
		}
	}
}
