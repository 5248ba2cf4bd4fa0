using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// A web browser that tells its owner before a page opens a new window (NewWindow2, which can
	/// cancel it) and whose cookie can be handed to another browser. A cookie given before a page
	/// has loaded is set on the page when it has loaded.
	/// </summary>
	public class ExtendedWebBrowser : WebBrowser
	{
		private string mCookie;

		public event EventHandler<NewWindow2EventArgs> NewWindow2;

		public string cookie
		{
			get { return (Document != null) ? Document.Cookie : mCookie; }
			set
			{
				mCookie = value;
				if (Document != null && value != null)
					Document.Cookie = value;
			}
		}

		protected override void OnNewWindow(CancelEventArgs e)
		{
			NewWindow2EventArgs args = new NewWindow2EventArgs();
			if (NewWindow2 != null)
				NewWindow2(this, args);
			e.Cancel = args.Cancel;
			base.OnNewWindow(e);
		}

		protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
		{
			if (mCookie != null && Document != null)
				Document.Cookie = mCookie;
			base.OnDocumentCompleted(e);
		}
	}
}
