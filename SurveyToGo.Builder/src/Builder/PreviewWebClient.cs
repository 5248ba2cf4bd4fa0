/*
 * Lists the seven addresses of a survey instance's web pages in a two-column list, in a fixed
 * order from the survey itself to the already-conducted page. Open, or a double-click on a row,
 * passes that row's address to Process.Start. Any exception from starting it is shown in an error
 * box, and the dialog stays open.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// Previews the web client of a survey: lists the survey's start page and its extra pages
	/// (finish, error, non active, cancel, filter, already conducted) with their addresses; Open
	/// shows the selected one in the web browser.
	/// </summary>
	public class PreviewWebClient : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView lvPages;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Button btnClose;

		public PreviewWebClient(string inSurveyName, string inInstanceName, string inSurveyUrl, string inFinishUrl,
			string inErrorUrl, string inNonActiveUrl, string inCancelUrl, string inFilterUrl, string inAlreadyUrl)
		{
			InitializeComponent();
			this.Text = "Web Preview - " + inSurveyName + " (" + inInstanceName + ")";
			AddPage("Survey", inSurveyUrl);
			AddPage("Finish page", inFinishUrl);
			AddPage("Error page", inErrorUrl);
			AddPage("Non active page", inNonActiveUrl);
			AddPage("Cancel page", inCancelUrl);
			AddPage("Filter page", inFilterUrl);
			AddPage("Already conducted page", inAlreadyUrl);
			// The first row (Survey) is selected so Open works at once; the constructor always
			// adds seven rows, so index 0 exists.
			lvPages.Items[0].Selected = true;
		}

		private void AddPage(string inName, string inUrl)
		{
			// Column 0 holds the page name and column 1 the address that btnOpen_Click reads back
			// as SubItems[1].
			lvPages.Items.Add(new ListViewItem(new string[] { inName, inUrl }));
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			if (lvPages.SelectedItems.Count == 0)
				return;
			string url = lvPages.SelectedItems[0].SubItems[1].Text;
			try
			{
				// A failure to start the address is caught below and shown without closing the
				// dialog.
				Process.Start(url);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The list is anchored on all sides and the buttons bottom-right, so resizing grows only
		/// the list. MultiSelect is off, so SelectedItems holds at most one row, and a double-click
		/// runs the same handler as Open.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvPages = new System.Windows.Forms.ListView();
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lvPages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lvPages.Columns.Add("Page", 160);
			this.lvPages.Columns.Add("Address", 400);
			this.lvPages.FullRowSelect = true;
			this.lvPages.HideSelection = false;
			this.lvPages.Location = new System.Drawing.Point(8, 8);
			this.lvPages.MultiSelect = false;
			this.lvPages.Size = new System.Drawing.Size(576, 200);
			this.lvPages.View = System.Windows.Forms.View.Details;
			this.lvPages.DoubleClick += new System.EventHandler(this.btnOpen_Click);
			this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOpen.Location = new System.Drawing.Point(428, 216);
			this.btnOpen.Size = new System.Drawing.Size(75, 23);
			this.btnOpen.Text = "Open";
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(509, 216);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "Close";
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(592, 247);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lvPages, this.btnOpen, this.btnClose });
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
