/*
 * Lists the subjects that NotifyByEMail.GetSubjects returns for the given filters, with their
 * name, store and notify count. Clicking a column header sorts by that column. With inApprove, a
 * Send button returns OK; otherwise only a Close button is shown.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.SurveyModel;
using SurveyToGo.WebServices.Services.Assigner;

namespace SurveyToGo.Builder.Notify
{
	/// <summary>
	/// The subjects of the instance that a notification with these filters reaches; to approve
	/// a sending (OK / Cancel) or only to look (Close).
	/// </summary>
	public class NotifiedSubjectsForm : Form
	{
		private ListView listSubjects;
		/// <summary>
		/// Its ColIdx picks the column to sort by; it is set on each header click before Sort is
		/// called.
		/// </summary>
		private ListViewItemComparer mComparer = new ListViewItemComparer();

		public NotifiedSubjectsForm(SurveyEngine inEngine, bool inNotStarted, bool inPartial, bool inNotNotified, bool inApprove)
		{
			Text = inApprove ? "Subjects to notify: send?" : "Subjects to notify";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(520, 320);
			listSubjects = new ListView();
			listSubjects.View = View.Details;
			listSubjects.FullRowSelect = true;
			listSubjects.SetBounds(8, 8, 504, 270);
			listSubjects.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			listSubjects.Columns.Add("Subject", 160);
			listSubjects.Columns.Add("Name", 140);
			listSubjects.Columns.Add("Store", 90);
			listSubjects.Columns.Add("Notified", 70);
			listSubjects.ListViewItemSorter = mComparer;
			listSubjects.ColumnClick += delegate(object sender, ColumnClickEventArgs e) { mComparer.ColIdx = e.Column; listSubjects.Sort(); };
			Controls.Add(listSubjects);
			// The three filter flags are passed through unchanged; the list is filled once, here.
			foreach (ExecuteInfo lExecute in NotifyByEMail.GetSubjects(inEngine, inNotStarted, inPartial, inNotNotified))
				listSubjects.Items.Add(new ListViewItem(new string[] { lExecute.UserUnique, lExecute.UserName, lExecute.SubjStoreID, lExecute.NotifyCount.ToString() }));

			Button lClose = new Button();
			lClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			// Close and Cancel both return Cancel, so only Send gives the caller OK.
			lClose.DialogResult = DialogResult.Cancel;
			lClose.Text = inApprove ? "Cancel" : "Close";
			lClose.SetBounds(437, 287, 75, 25);
			Controls.Add(lClose);
			CancelButton = lClose;
			if (inApprove)
			{
				Button lOK = new Button();
				lOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				lOK.DialogResult = DialogResult.OK;
				lOK.Text = "Send";
				lOK.SetBounds(354, 287, 75, 25);
				// With no subjects to notify, Send is disabled and the dialog can only be
				// cancelled.
				lOK.Enabled = listSubjects.Items.Count > 0;
				Controls.Add(lOK);
				AcceptButton = lOK;
			}
		}
	}
}
