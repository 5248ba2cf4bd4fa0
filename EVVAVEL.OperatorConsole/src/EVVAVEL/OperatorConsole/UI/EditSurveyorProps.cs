/*
 * Shows the organisation's surveyor property definitions in a read-only dialog. ShowForm fetches
 * them through the shared API provider, and the private constructor fills one list row per
 * property.
 */
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// Shows the organization's surveyor properties (name, code name, type, active, known type).
	/// </summary>
	public class EditSurveyorProps : Form
	{
		private ListView	mList;

		/// <summary>
		/// The constructor is private, so the form is only created through ShowForm. A null array
		/// gives an empty list that shows only the five column headers.
		/// </summary>
		private EditSurveyorProps(ISurveyorPropInfo[] inProps)
		{
			Text = "Surveyor Properties";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(560, 360);
			mList = new ListView();
			mList.View = View.Details;
			mList.FullRowSelect = true;
			mList.Dock = DockStyle.Fill;
			mList.Columns.Add("Name", 150);
			mList.Columns.Add("Code Name", 120);
			mList.Columns.Add("Type", 100);
			mList.Columns.Add("Active", 60);
			mList.Columns.Add("Known Type", 100);
			if (inProps != null)
			{
				foreach (ISurveyorPropInfo prop in inProps)
				{
					mList.Items.Add(new SurveyorPropsListViewItem(prop));
				}
			}
			Controls.Add(mList);
		}

		public static void ShowForm(Form inOwner)
		{
			APIProvider api = StaticUtils.STGAPI;
			// The using block disposes the form once the modal dialog closes. The dialog is
			// centred on inOwner.
			using (EditSurveyorProps form = new EditSurveyorProps(api.SurveyorPropsManager.GetSurveyorProps()))
			{
				form.ShowDialog(inOwner);
			}
		}
	}
}
