/*
 * Works like the route view, but asks MapManager for latest locations filtered by user ID, group
 * ID or both. It posts that query to the map page in the embedded browser. Neither ID is required;
 * both are trimmed, so an empty box is passed as an empty string.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientAPI;

namespace SurveyToGo.SMC.UI
{
	/// <summary>
	/// GPS tracking: the latest locations of a surveyor (or of a group's surveyors) in a date range,
	/// shown on the server's map page (the query is posted to it).
	/// </summary>
	public class ControlLatestLocations : UserControl
	{
		private APIProvider mAPI;
		private TextBox txtUser = new TextBox();
		private TextBox txtGroup = new TextBox();
		private DateTimePicker dpckStart = new DateTimePicker();
		private DateTimePicker dpckEnd = new DateTimePicker();
		private Button btnShow = new Button();
		private WebBrowser mBrowser = new WebBrowser();

		public ControlLatestLocations(APIProvider inAPI)
		{
			mAPI = inAPI;
			FlowLayoutPanel top = new FlowLayoutPanel();
			top.Dock = DockStyle.Top;
			top.Height = 32;
			// The default span runs from yesterday's midnight to now.
			dpckStart.Value = DateTime.Today.AddDays(-1);
			dpckEnd.Value = DateTime.Now;
			btnShow.Text = "Show";
			btnShow.Click += new EventHandler(btnShow_Click);
			top.Controls.AddRange(new Control[] { new Label { Text = "User ID:", AutoSize = true }, txtUser, new Label { Text = "Group ID:", AutoSize = true }, txtGroup,
				new Label { Text = "From:", AutoSize = true }, dpckStart, new Label { Text = "To:", AutoSize = true }, dpckEnd, btnShow });
			mBrowser.Dock = DockStyle.Fill;
			Controls.Add(mBrowser);
			Controls.Add(top);
		}

		private void btnShow_Click(object sender, EventArgs e)
		{
			string errors;
			byte[] postData = mAPI.MapManager.GetSurveyorLocations(dpckEnd.Value, dpckStart.Value, txtGroup.Text.Trim(), txtUser.Text.Trim(), out errors);
			string url = mAPI.MapManager.GetURL();
			// Missing post data or a missing URL stops here; the service's errors are shown, or a
			// general message when there are none.
			if (postData == null || string.IsNullOrEmpty(url))
			{
				MessageBox.Show(string.IsNullOrEmpty(errors) ? "Error while retrieving the map information" : errors);
				return;
			}
			mBrowser.Navigate(url, string.Empty, postData, "Content-Type: text/xml\r\n");
		}
	}
}
