using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// A window with one ExtendedWebBrowser filling it, for pages that a browser opens in a new window.
	/// </summary>
	public class ExtendedWebBrowserForm : Form
	{
		public ExtendedWebBrowser webBrowser1;

		public ExtendedWebBrowserForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.webBrowser1 = new ExtendedWebBrowser();
			this.SuspendLayout();
			// 
			// webBrowser1
			// 
			this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser1.Name = "webBrowser1";
			// 
			// ExtendedWebBrowserForm
			// 
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.webBrowser1);
			this.Name = "ExtendedWebBrowserForm";
			this.ResumeLayout(false);
		}
	}
}
