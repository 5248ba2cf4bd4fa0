/*
 * Modal read-only grid listing a subject's properties as name and value rows. Init fills it
 * through the properties' count, GetPropName and indexer. ShowSubjectProps creates the form, fills
 * it, shows it and disposes it.
 */
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Subjects;

namespace SurveyToGo.SMC.Execution
{
	/// <summary>A store subject's properties, one name and value a row.</summary>
	public class ShowSubjectInfo : Form
	{
		private DataGridView dgvProps;
		private Button btnClose;

		public ShowSubjectInfo()
		{
			dgvProps = new DataGridView();
			dgvProps.Dock = DockStyle.Fill;
			dgvProps.ReadOnly = true;
			dgvProps.AllowUserToAddRows = false;
			dgvProps.AllowUserToDeleteRows = false;
			dgvProps.RowHeadersVisible = false;
			dgvProps.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dgvProps.Columns.Add("Property", "Property");
			dgvProps.Columns.Add("Value", "Value");
			btnClose = new Button();
			btnClose.Text = "Close";
			btnClose.Dock = DockStyle.Bottom;
			btnClose.DialogResult = DialogResult.OK;
			// The Fill grid is added before the Bottom button, so the button docks first and the
			// grid takes the remaining space.
			Controls.Add(dgvProps);
			Controls.Add(btnClose);
			AcceptButton = btnClose;
			CancelButton = btnClose;
			Text = "Subject Information";
			ClientSize = new System.Drawing.Size(400, 360);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
		}

		/// <summary>
		/// Clears first, so repeated calls replace the rows. Row i holds GetPropName(i) and
		/// inProps[i], and a count of 0 leaves the grid empty.
		/// </summary>
		public void Init(ISubjectProps inProps)
		{
			dgvProps.Rows.Clear();
			for (int i = 0; i < inProps.Count; i++)
			{
				dgvProps.Rows.Add(inProps.GetPropName(i), inProps[i]);
			}
		}

		public static void ShowSubjectProps(IWin32Window inOwner, ISubjectProps inProps)
		{
			using (ShowSubjectInfo lForm = new ShowSubjectInfo())
			{
				lForm.Init(inProps);
				lForm.ShowDialog(inOwner);
			}
		}
	}
}
