using System.Drawing;
using System.Windows.Forms;
using EVVAVEL.OperatorConsole;
using SurveyToGo.ClientInterface.Surveys;

namespace SurveyToGo.SMC
{
	/// <summary>
	/// Dialog showing a survey's global quota progress (each bucket's current count, target and exceed units)
	/// in the console's QuotasShower grid, with an export of the table to a spreadsheet.
	/// </summary>
	public class QuotasViewer : Form
	{
		private QuotasShower ucQuotas;
		private Button btnExport;
		private Button btnClose;

		public QuotasViewer()
		{
			ucQuotas = new QuotasShower();
			btnExport = new Button();
			btnClose = new Button();
			SuspendLayout();
			ucQuotas.Dock = DockStyle.Fill;
			Panel lButtons = new Panel();
			lButtons.Dock = DockStyle.Bottom;
			lButtons.Height = 35;
			btnExport.Text = "Export to Excel...";
			btnExport.Size = new Size(120, 23);
			btnExport.Location = new Point(6, 6);
			btnExport.Click += delegate { ucQuotas.ExportToExcel(); };
			btnClose.Text = "Close";
			btnClose.Size = new Size(75, 23);
			btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnClose.Location = new Point(lButtons.Width - 81, 6);
			btnClose.DialogResult = DialogResult.OK;
			lButtons.Controls.Add(btnExport);
			lButtons.Controls.Add(btnClose);
			Controls.Add(ucQuotas);
			Controls.Add(lButtons);
			AcceptButton = btnClose;
			CancelButton = btnClose;
			ClientSize = new Size(560, 400);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			Text = "Global Quotas";
			ResumeLayout(false);
		}

		/// <summary>Fills the grid with the survey's global quota progress.</summary>
		public void ShowGlobalQuotas(ISurvey inSurvey)
		{
			Text = "Global Quotas - " + inSurvey.Name;
			ucQuotas.ShowGlobalQuotas(inSurvey);
		}
	}
}
