/*
 * A dialog that lists every eSOFeature value as a check box, checked when the server reports that
 * feature as accessible for the organisation. Save builds one FeatureItemWire per list item from
 * the check states and sends the full set in a single call. On success the dialog closes with OK.
 * On failure it shows the service's error message and stays open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ALVATRA;
using SurveyToGo.ClientAPI;
using SurveyToGo.WebServices.Services.DBMain;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// Shows and edits which console features a managed organization has (one check box per
	/// feature); Save sends them to the server.
	/// </summary>
	public class FeatureEditor : Form
	{
		private ALVATRAProvider mAPI;
		private string mOrgID;
		private CheckedListBox lstFeatures = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

		public FeatureEditor(ALVATRAProvider inAPI, string inOrgID, string inOrgName)
		{
			mAPI = inAPI;
			mOrgID = inOrgID;
			Text = "Organization Features - " + inOrgName;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(300, 320);
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
			Button btnSave = new Button { Text = "Save" };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			btnSave.Click += new EventHandler(btnSave_Click);
			buttons.Controls.AddRange(new Control[] { btnCancel, btnSave });
			Controls.Add(lstFeatures);
			Controls.Add(buttons);
			CancelButton = btnCancel;

			// The server's features are indexed by ID first, so each enum value finds its state
			// with one lookup. If a FeatureID appears twice, the last one read wins.
			Dictionary<int, bool> accessible = new Dictionary<int, bool>();
			FeatureItemWire[] features = DBMain.GetOrgFeatures(inOrgID);
			if (features != null)
			{
				foreach (FeatureItemWire feature in features)
				{
					accessible[feature.FeatureID] = feature.Accessible;
				}
			}
			foreach (eSOFeature feature in Enum.GetValues(typeof(eSOFeature)))
			{
				bool isOn;
				// A feature missing from the server's reply shows unchecked. For example, if the
				// server returns only ID 3 as accessible, only the enum value 3 is checked.
				lstFeatures.Items.Add(feature, accessible.TryGetValue((int)feature, out isOn) && isOn);
			}
		}

		private WSDBMain DBMain
		{
			get { return ((APIProvider)mAPI.STGAPI).DBMainService; }
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			List<FeatureItemWire> features = new List<FeatureItemWire>();
			for (int i = 0; i < lstFeatures.Items.Count; i++)
			{
				FeatureItemWire feature = new FeatureItemWire();
				feature.OrgID = mOrgID;
				feature.ExtRefNum = string.Empty;
				// The list items are the enum values themselves, so casting back gives the feature
				// ID. Their order is the enum's value order from Enum.GetValues.
				feature.FeatureID = (int)(eSOFeature)lstFeatures.Items[i];
				feature.Accessible = lstFeatures.GetItemChecked(i);
				features.Add(feature);
			}
			if (DBMain.UpdateOrgFeatures(features.ToArray(), mOrgID))
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				// The error text is read from the service's auth header after the failed call, and
				// the dialog stays open.
				MessageBox.Show(this, "Could not save the features.\n" + DBMain.AuthInfoHeaderValue.ErrorMessage, "SurveyToGo Management Console Error");
			}
		}
	}
}
