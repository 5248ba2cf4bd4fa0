/*
 * Shows one survey as a leaf node and offers five verbs on it: editing its rights, importing
 * results, attaching or creating a payment scheme, and opening a payments report. The verb table
 * is static and shared by every SurveyNode. DoVerb maps the chosen ID back to eVerbs and opens the
 * matching dialog or tab for the wrapped survey. Payment views are shown modally through
 * ShowPaymentDialog, which closes when the view raises its Close event.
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
	/// One survey of a project.
	/// </summary>
	public class SurveyNode : SnappyNode
	{
		/// <summary>
		/// The node ID is read from this survey on every call, while the node text is copied from
		/// its Name only once, in the constructor.
		/// </summary>
		private ISurvey mSurvey;

		public SurveyNode(ISurvey inSurvey)
		{
			mSurvey = inSurvey;
			this.Text = inSurvey.Name;
			this.ImageIndex = (int)eImageID.Survey;
			this.SelectedImageIndex = (int)eImageID.Survey;
		}

		public ISurvey Survey
		{
			get { return mSurvey; }
		}

		public override string ID
		{
			get { return mSurvey.ID.ToString(); }
		}

		public override SnappyNode[] CreateInitialList()
		{
			List<SnappyNode> nodes = new List<SnappyNode>();

			return nodes.ToArray();
		}

		public override bool HasChildren()
		{
			return false;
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

		/// <summary>
		/// These values are the IDs stored in sVerbCollection and the ones DoVerb receives back.
		/// For example, 3 opens the payment scheme attacher.
		/// </summary>
		private enum eVerbs
		{
			Rights = 1,
			ImportResults = 2,
			PaymentScheme = 3,
			NewPaymentScheme = 4,
			PaymentsReport = 5
		}

		/// <summary>
		/// Filled once by the static constructor, in the order the verbs are listed. GetVerbs
		/// returns this same array, and GetAvailableVerbs marks every entry enabled.
		/// </summary>
		private static SnappyNodeVerb[] sVerbCollection = new SnappyNodeVerb[5];

		static SurveyNode()
		{
			sVerbCollection[0].ID = (int)eVerbs.Rights;
			sVerbCollection[0].Name = "Survey Rights...";
			sVerbCollection[1].ID = (int)eVerbs.ImportResults;
			sVerbCollection[1].Name = "Import Results...";
			sVerbCollection[2].ID = (int)eVerbs.PaymentScheme;
			sVerbCollection[2].Name = "Payment Scheme...";
			sVerbCollection[3].ID = (int)eVerbs.NewPaymentScheme;
			sVerbCollection[3].Name = "New Payment Scheme...";
			sVerbCollection[4].ID = (int)eVerbs.PaymentsReport;
			sVerbCollection[4].Name = "Payments Report...";
		}

		public override SnappyNodeVerb[] GetVerbs()
		{
			return sVerbCollection;
		}

		public override Hashtable GetAvailableVerbs()
		{
			Hashtable verbs = new Hashtable();
			foreach (SnappyNodeVerb verb in sVerbCollection)
			{
				verbs.Add(verb.ID, true);
			}
			return verbs;
		}

		/// <summary>A survey's payment view in a dialog, closed when the view raises its Close event (through inOnClose).</summary>
		private void ShowPaymentDialog(string inTitle, Control inControl, Action<EventHandler> inOnClose)
		{
			using (Form dlg = new Form())
			{
				dlg.Text = inTitle;
				// The dialog takes the view's own size before the view is docked to fill it.
				dlg.ClientSize = inControl.Size;
				inControl.Dock = DockStyle.Fill;
				dlg.Controls.Add(inControl);
				dlg.StartPosition = FormStartPosition.CenterParent;
				// The handler sets DialogResult, which ends ShowDialog. The using block then
				// disposes the form together with the view it holds.
				inOnClose(delegate { dlg.DialogResult = DialogResult.OK; });
				// The dialog is owned by the tree view's form when the node is in a tree, and is
				// shown without an owner otherwise.
				dlg.ShowDialog(TreeView == null ? null : TreeView.FindForm());
			}
		}

		public override void DoVerb(int inID)
		{
			try
			{
				if ((eVerbs)inID == eVerbs.Rights)
				{
					Projects.ManageProjectRightsDlg.EditSurveyRights(TreeView, mSurvey);
				}
				else if ((eVerbs)inID == eVerbs.ImportResults)
				{
					ImportResults.DoImport(TreeView, mSurvey);
				}
				else if ((eVerbs)inID == eVerbs.PaymentScheme)
				{
					PaymentInfoToSurveyAttacher attacher = new PaymentInfoToSurveyAttacher();
					attacher.MyInit(mSurvey.ID);
					ShowPaymentDialog("Payment Scheme - " + mSurvey.Name, attacher, handler => attacher.Close += handler);
				}
				else if ((eVerbs)inID == eVerbs.NewPaymentScheme)
				{
					PaymentInfoCreator creator = new PaymentInfoCreator();
					creator.Survey = mSurvey;
					ShowPaymentDialog("New Payment Scheme - " + mSurvey.Name, creator, handler => creator.Close += handler);
				}
				else if ((eVerbs)inID == eVerbs.PaymentsReport)
				{
					// The delegate builds the report control only when OpenPaymentTab calls it.
					GlobalTabCreatorCommon.Instance.OpenPaymentTab(TabManager.eTabType.SurveyPayments, "Payments - " + mSurvey.Name, delegate
					{
						PaymentsUI.PaymentsForSurveyPerUserReportControl report = new PaymentsUI.PaymentsForSurveyPerUserReportControl();
						report.MyInit(mSurvey.ID);
						return report;
					}, mSurvey.ID);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Exception occurred in SurveyNode::DoVerb()\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
			}
		}
	}
}
