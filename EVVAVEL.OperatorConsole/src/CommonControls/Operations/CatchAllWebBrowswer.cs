using System;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole.Operations
{
	/// <summary>
	/// The floating help's browser: it opens no other window (a link asking for a new window is not followed),
	/// asks its form to close on Escape (CloseMe), and knows the project the help was asked from. Under Mono a
	/// WebBrowser that navigates while hidden takes the process down, so a page asked for while the browser is not
	/// shown is opened when it is shown.
	/// </summary>
	public class CatchAllWebBrowswer : WebBrowser
	{
		private Guid mProjectID = Guid.Empty;
		private string mPendingUrl;

		public event EventHandler CloseMe;

		public Guid ProjectID
		{
			get { return mProjectID; }
			set { mProjectID = value; }
		}

		public new void Navigate(string inUrl)
		{
			if (this.Visible && this.IsHandleCreated && (this.FindForm() == null || this.FindForm().Visible))
			{
				mPendingUrl = null;
				base.Navigate(inUrl);
			}
			else
			{
				mPendingUrl = inUrl;
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (this.Visible && mPendingUrl != null && this.IsHandleCreated)
			{
				string url = mPendingUrl;
				mPendingUrl = null;
				base.Navigate(url);
			}
		}

		protected override void OnNewWindow(System.ComponentModel.CancelEventArgs e)
		{
			base.OnNewWindow(e);
			e.Cancel = true;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Escape && CloseMe != null)
			{
				CloseMe(this, EventArgs.Empty);
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
