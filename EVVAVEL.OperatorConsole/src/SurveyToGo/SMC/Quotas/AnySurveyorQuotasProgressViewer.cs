/*
 * Read-only grid of a survey's any-surveyor quota progress, with a Close button in a bottom panel.
 * ShowQoutas sets the title and asks the survey's default instance for the progress table, with or
 * without the QA responsibles. It binds that table to the grid and then hides the identifier
 * columns.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.SMC
{
	/// <summary>
	/// Read-only dialog of the quota progress counted over all surveyors (the "any surveyor" buckets) of a
	/// survey's default instance, optionally counting only the interviews of the QA responsibles.
	/// </summary>
	public class AnySurveyorQuotasProgressViewer : Form
	{
		private DataGridView dgQuotas;
		private Button btnClose;

		public AnySurveyorQuotasProgressViewer()
		{
			dgQuotas = new DataGridView();
			btnClose = new Button();
			SuspendLayout();
			dgQuotas.Name = "dgQuotas";
			dgQuotas.Dock = DockStyle.Fill;
			dgQuotas.ReadOnly = true;
			dgQuotas.AllowUserToAddRows = false;
			dgQuotas.AllowUserToDeleteRows = false;
			dgQuotas.RowHeadersVisible = false;
			dgQuotas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			Panel lButtons = new Panel();
			lButtons.Dock = DockStyle.Bottom;
			lButtons.Height = 35;
			btnClose.Text = "Close";
			btnClose.Size = new Size(75, 23);
			btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			// The panel still has its default width of 200 here, so the button starts at 119, 6
			// pixels from the right edge. The right anchor keeps that gap once the panel is docked
			// to the form's width.
			btnClose.Location = new Point(lButtons.Width - 81, 6);
			btnClose.DialogResult = DialogResult.OK;
			lButtons.Controls.Add(btnClose);
			Controls.Add(dgQuotas);
			Controls.Add(lButtons);
			AcceptButton = btnClose;
			CancelButton = btnClose;
			ClientSize = new Size(640, 400);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			Text = "Any Surveyor Quotas Progress";
			ResumeLayout(false);
		}

		/// <summary>Fills the grid with the any-surveyor progress of the survey's default instance.</summary>
		public void ShowQoutas(ISurvey inSurvey, bool inUseQAResp)
		{
			Text = "Any Surveyor Quotas Progress - " + inSurvey.Name;
			IInstance lInstance = inSurvey.GetDefaultInstance();
			// Without a default instance the grid is bound to null, which empties it, and the
			// method returns before touching any column.
			DataTable lData = lInstance == null ? null : lInstance.GetAnySurveyorQuotaProgress(inUseQAResp);
			dgQuotas.DataSource = lData;
			if (lData == null)
			{
				return;
			}
			// Hides the ID columns whose names match these enum names. A name missing from the
			// bound table is skipped, because Columns[name] would give no column to hide.
			foreach (eQuotasProgressColumnNames lHidden in new eQuotasProgressColumnNames[] { eQuotasProgressColumnNames.InstanceID,
				eQuotasProgressColumnNames.SurveyID, eQuotasProgressColumnNames.UserID, eQuotasProgressColumnNames.BucketID })
			{
				if (dgQuotas.Columns.Contains(lHidden.ToString()))
				{
					dgQuotas.Columns[lHidden.ToString()].Visible = false;
				}
			}
		}
	}
}
