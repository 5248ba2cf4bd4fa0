/*
 * Shows help pages in a single shared tool window that hosts a browser control. The ShowHelp
 * overloads turn a help command or item into a URL through HelpHelper and pass it to ShowURL only
 * when the lookup reports it as anchored. ShowURL creates the window on first use, points it at
 * the URL and brings it forward. Closing the window clears the shared reference, so the next call
 * builds a new one.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;

using EVVAVEL.OperatorConsole.Operations;

namespace CommonControls{
	/// <summary>
	/// This form is used to show the help pages from the Solution according to the HelpID
	/// </summary>
	public partial class FloatingHelpForm : Form{
		/// <summary>
		/// The open help window, or null before first use and after it is closed.
		/// </summary>
		static FloatingHelpForm sFrm = null;
		
		public static bool ShowHelp(eHelpCommands inHelpCmd){
		    return ShowHelp(inHelpCmd, Guid.Empty);
		}
		public static bool ShowHelp(eHelpCommands inHelpCmd, Guid inProjectID){
			bool lSuccess = false;
			try{
				bool lAnchored;
				string lUrl = HelpHelper.GetHelp(inHelpCmd, out lAnchored);
				// An unanchored lookup shows nothing and returns false; any exception is swallowed
				// and also returns false.
				if (lAnchored){
					lSuccess = FloatingHelpForm.ShowURL(lUrl, inProjectID);
				}
			}catch{}
			return lSuccess;
		}


		public static bool ShowHelp(string inHelpItem, Guid inProjectID)
		{
			bool lSuccess = false;
			try
			{
				bool lAnchored;
				string lUrl = HelpHelper.GetHelp(inHelpItem, out lAnchored);
				if (lAnchored)
				{
					lSuccess = FloatingHelpForm.ShowURL(lUrl, inProjectID);
				}
			}
			catch { }
			return lSuccess;
		}
		
		
		public static bool ShowURL(string inUrl, Guid inProjectID){
			bool lSuccess = false;
			try{
				if (!string.IsNullOrEmpty(inUrl)) {
					if (sFrm == null){
						sFrm = new FloatingHelpForm();
					}
                    // The project ID is replaced on every call, including when an open window is
                    // reused.
                    sFrm.catchAllWebBrowswer1.ProjectID = inProjectID;
					sFrm.catchAllWebBrowswer1.Navigate(inUrl);

					if(!sFrm.Visible){
						// Shown modeless and owned by CommonSettings.Main; an already visible
						// window is only activated.
						sFrm.Show(CommonSettings.Main);
					}
					sFrm.Activate();
					lSuccess = true;
				}
			}catch{}
			return lSuccess;
		}

		protected override void OnClosed(EventArgs e) {
			base.OnClosed(e);
			if (object.ReferenceEquals(sFrm, this)){
				sFrm = null;
			}
		}

		/// <summary>
		/// Private, so ShowURL is the only place that creates the window.
		/// </summary>
		private FloatingHelpForm(){
			this.InitializeComponent();
			this.catchAllWebBrowswer1.CloseMe += new EventHandler(this.catchAllWebBrowswer1_CloseMe);
		}

		private void catchAllWebBrowswer1_CloseMe(object sender, EventArgs e){
			this.Close();
		}


	}
}
