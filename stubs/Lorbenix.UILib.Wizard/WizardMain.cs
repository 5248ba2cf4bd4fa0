// Stand-in for the maker's wizard library (Lorbenix.UILib.Wizard), written from its callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorbenix.UILib.Wizard
{
	/// <summary>
	/// A wizard form: a header (title, sub-title, picture), the current page between two separator
	/// lines, and Help/Back/Next/Cancel buttons. Pages are shown one at a time; Next on the last
	/// page finishes the wizard.
	/// </summary>
	public class WizardMain : Form
	{
		protected Panel pnlHeaderBack;
		protected Label lblHeader;
		protected Label lblSubHeader;
		protected PictureBox picImage;
		protected GroupBox grpSep1;
		protected GroupBox grpSep2;
		protected Button btnHelp;
		protected Button btnBack;
		protected Button btnNext;
		protected Button btnCancel;
		private Panel pnlPages;

		private readonly WizPageCollection mPages;
		private WizPage mCurrent;
		private string mHeader = string.Empty;
		private WizardResult mResult = WizardResult.Cancel;

		public WizardMain()
		{
			mPages = new WizPageCollection(this);
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.pnlHeaderBack = new Panel();
			this.lblHeader = new Label();
			this.lblSubHeader = new Label();
			this.picImage = new PictureBox();
			this.grpSep1 = new GroupBox();
			this.grpSep2 = new GroupBox();
			this.pnlPages = new Panel();
			this.btnHelp = new Button();
			this.btnBack = new Button();
			this.btnNext = new Button();
			this.btnCancel = new Button();
			this.pnlHeaderBack.SuspendLayout();
			this.SuspendLayout();

			this.lblHeader.Font = new Font(this.Font, FontStyle.Bold);
			this.lblHeader.Location = new Point(10, 9);
			this.lblHeader.Size = new Size(400, 15);
			this.lblSubHeader.Location = new Point(10, 26);
			this.lblSubHeader.Size = new Size(400, 15);
			this.picImage.Location = new Point(448, 4);
			this.picImage.Size = new Size(44, 44);
			this.picImage.SizeMode = PictureBoxSizeMode.CenterImage;

			this.pnlHeaderBack.BackColor = Color.White;
			this.pnlHeaderBack.Dock = DockStyle.Top;
			this.pnlHeaderBack.Size = new Size(500, 52);
			this.pnlHeaderBack.Controls.Add(this.picImage);
			this.pnlHeaderBack.Controls.Add(this.lblSubHeader);
			this.pnlHeaderBack.Controls.Add(this.lblHeader);

			this.grpSep1.Location = new Point(0, 52);
			this.grpSep1.Size = new Size(500, 8);
			this.grpSep2.Location = new Point(0, 312);
			this.grpSep2.Size = new Size(500, 8);

			this.btnHelp.Location = new Point(8, 328);
			this.btnHelp.Size = new Size(75, 22);
			this.btnHelp.Text = "&Help";
			this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
			this.btnBack.Location = new Point(238, 328);
			this.btnBack.Size = new Size(75, 22);
			this.btnBack.Text = "< &Back";
			this.btnBack.Click += new EventHandler(this.btnBack_Click);
			this.btnNext.Location = new Point(324, 328);
			this.btnNext.Size = new Size(75, 22);
			this.btnNext.Text = "&Next >";
			this.btnNext.Click += new EventHandler(this.btnNext_Click);
			this.btnCancel.Location = new Point(410, 328);
			this.btnCancel.Size = new Size(75, 22);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

			this.ClientSize = new Size(500, 360);
			this.Controls.Add(this.pnlPages);
			this.Controls.Add(this.grpSep1);
			this.Controls.Add(this.grpSep2);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pnlHeaderBack);
			this.CancelButton = this.btnCancel;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.pnlHeaderBack.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The pages in the order they are shown.
		/// </summary>
		public WizPageCollection Pages
		{
			get { return mPages; }
		}

		public bool NextEnabled
		{
			get { return btnNext.Enabled; }
			set { btnNext.Enabled = value; }
		}

		public bool NextVisible
		{
			get { return btnNext.Visible; }
			set { btnNext.Visible = value; }
		}

		public bool BackVisible
		{
			get { return btnBack.Visible; }
			set { btnBack.Visible = value; }
		}

		public bool CancelVisible
		{
			get { return btnCancel.Visible; }
			set { btnCancel.Visible = value; }
		}

		public bool HelpVisible
		{
			get { return btnHelp.Visible; }
			set { btnHelp.Visible = value; }
		}

		public bool HelpEnabled
		{
			get { return btnHelp.Enabled; }
			set { btnHelp.Enabled = value; }
		}

		/// <summary>
		/// The header title; a page with a Header of its own shows that instead while it is shown.
		/// </summary>
		public string Header
		{
			get { return mHeader; }
			set
			{
				mHeader = value;
				if (mCurrent == null || string.IsNullOrEmpty(mCurrent.Header))
					lblHeader.Text = value;
			}
		}

		public string SubHeader
		{
			get { return lblSubHeader.Text; }
			set { lblSubHeader.Text = value; }
		}

		public Image Image
		{
			get { return picImage.Image; }
			set { picImage.Image = value; }
		}

		/// <summary>
		/// Shows the wizard modally from its first page; Finish when the user went past the last
		/// page, Cancel otherwise.
		/// </summary>
		public WizardResult ShowWizard(IWin32Window Owner)
		{
			mResult = WizardResult.Cancel;
			ShowDialog(Owner);
			return mResult;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (mCurrent == null)
				MoveTo(0, 1);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			// The page area fills the space between the two separators.
			if (pnlPages != null)
				pnlPages.SetBounds(0, grpSep1.Bottom, ClientSize.Width, Math.Max(0, grpSep2.Top - grpSep1.Bottom));
		}

		/// <summary>
		/// Moves from inPage by inStep pages (1 forward, -1 back); forward past the last page
		/// finishes the wizard.
		/// </summary>
		internal void MoveFrom(WizPage inPage, int inStep)
		{
			int lIdx = mPages.IndexOf(inPage);
			if (lIdx >= 0)
				MoveTo(lIdx + inStep, inStep);
		}

		private void MoveTo(int inIdx, int inStep)
		{
			// Empty slots are passed over in the direction of travel.
			while (inIdx >= 0 && inIdx < mPages.Count && mPages[inIdx] == null)
				inIdx += inStep;

			if (inIdx >= mPages.Count && inStep > 0)
			{
				mResult = WizardResult.Finish;
				DialogResult = DialogResult.OK;
			}
			else if (inIdx >= 0 && inIdx < mPages.Count)
			{
				ShowPage(mPages[inIdx], inStep > 0 ? NavDirection.Forward : NavDirection.Back);
			}
		}

		private void ShowPage(WizPage inPage, NavDirection inDirection)
		{
			if (mCurrent != null && mCurrent != inPage)
				pnlPages.Controls.Remove(mCurrent);
			mCurrent = inPage;
			inPage.Dock = DockStyle.Fill;
			if (!pnlPages.Controls.Contains(inPage))
				pnlPages.Controls.Add(inPage);
			lblHeader.Text = string.IsNullOrEmpty(inPage.Header) ? mHeader : inPage.Header;
			NextEnabled = true;
			UpdateButtons();

			// The page may move the wizard on from here (e.g. skip itself).
			inPage.OnBeforeShow(inDirection);
		}

		/// <summary>
		/// Back is enabled past the first page; Next reads Finish on the last one.
		/// </summary>
		internal void UpdateButtons()
		{
			if (btnNext == null)
				return;
			int lIdx = mCurrent == null ? -1 : mPages.IndexOf(mCurrent);
			btnBack.Enabled = lIdx > 0;
			btnNext.Text = (lIdx >= 0 && lIdx == mPages.Count - 1) ? "&Finish" : "&Next >";
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			if (mCurrent != null)
				mCurrent.OnNext();
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			if (mCurrent != null)
				mCurrent.OnBack();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			mResult = WizardResult.Cancel;
			DialogResult = DialogResult.Cancel;
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			OnHelpRequested(new HelpEventArgs(Control.MousePosition));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Pages not shown at the moment are not children of the form.
				foreach (WizPage lPage in mPages)
				{
					if (lPage != null)
						lPage.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
