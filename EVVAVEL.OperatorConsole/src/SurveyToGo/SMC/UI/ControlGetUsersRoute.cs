/*
 * Lets the user pick a surveyor's user ID and a time span, and asks MapManager for the route query
 * as post data. That data is posted with a text/xml header to the map page URL, and the embedded
 * browser shows the result. An empty user ID, missing post data or a missing URL stops with a
 * message instead.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientAPI;

namespace SurveyToGo.SMC.UI
{
	/// <summary>
	/// GPS tracking: the route a surveyor went in a date range, shown on the server's map page
	/// (the query is posted to it).
	/// </summary>
	public class ControlGetUsersRoute : UserControl
	{
		private APIProvider mAPI;
		private TextBox txtUser = new TextBox();
		private DateTimePicker dpckStart = new DateTimePicker();
		private DateTimePicker dpckEnd = new DateTimePicker();
		private Button btnShow = new Button();
		private WebBrowser mBrowser = new WebBrowser();

		public ControlGetUsersRoute(APIProvider inAPI)
		{
			mAPI = inAPI;
			FlowLayoutPanel top = new FlowLayoutPanel();
			top.Dock = DockStyle.Top;
			top.Height = 32;
			// The span starts at today's midnight and ends at the current time.
			dpckStart.Value = DateTime.Today;
			dpckEnd.Value = DateTime.Now;
			btnShow.Text = "Show";
			btnShow.Click += new EventHandler(btnShow_Click);
			top.Controls.AddRange(new Control[] { new Label { Text = "User ID:", AutoSize = true }, txtUser,
				new Label { Text = "From:", AutoSize = true }, dpckStart, new Label { Text = "To:", AutoSize = true }, dpckEnd, btnShow });
			mBrowser.Dock = DockStyle.Fill;
			// The Fill browser is added before the Top panel, so docking gives the panel its strip
			// first and the browser the rest.
			Controls.Add(mBrowser);
			Controls.Add(top);
		}

		private void btnShow_Click(object sender, EventArgs e)
		{
			if (txtUser.Text.Trim().Length == 0)
			{
				MessageBox.Show("Please enter the surveyor's user ID");
				return;
			}
			string errors;
			byte[] postData = mAPI.MapManager.GetSurveyorRoute(txtUser.Text.Trim(), dpckStart.Value, dpckEnd.Value, out errors);
			string url = mAPI.MapManager.GetURL();
			if (postData == null || string.IsNullOrEmpty(url))
			{
				MessageBox.Show(string.IsNullOrEmpty(errors) ? "Error while retrieving the map information" : errors);
				return;
			}
			mBrowser.Navigate(url, string.Empty, postData, "Content-Type: text/xml\r\n");
		}
	}
}
