using System;
using System.Windows.Forms;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// The main window's "Survey Tools" menu: the dialogs that work on the active survey.
	/// </summary>
	public partial class MainForm
	{
		private ToolStripMenuItem mnuSurveyTools;
		private ToolStripMenuItem mnuToolsRecover;
		private ToolStripMenuItem mnuToolsOptions;
		private ToolStripMenuItem mnuToolsNotifyTemplates;

		private void InitSurveyToolsMenu()
		{
			mnuSurveyTools = new ToolStripMenuItem("Survey &Tools");
			mnuSurveyTools.DropDownItems.Add(new ToolStripMenuItem("&Search...", null, new EventHandler(this.mnuToolsSearch_Click)));
			mnuSurveyTools.DropDownItems.Add(new ToolStripMenuItem("&Fast Entry...", null, new EventHandler(this.mnuToolsFastEntry_Click)));
			mnuSurveyTools.DropDownItems.Add(new ToolStripMenuItem("Flow &Diagram...", null, new EventHandler(this.mnuToolsDiagram_Click)));
			mnuSurveyTools.DropDownItems.Add(new ToolStripMenuItem("Scores &Weight...", null, new EventHandler(this.mnuToolsScoresWeight_Click)));
			mnuSurveyTools.DropDownItems.Add(new ToolStripMenuItem("&Notify Subjects...", null, new EventHandler(this.mnuToolsNotify_Click)));
			mnuToolsNotifyTemplates = new ToolStripMenuItem("Notification &Templates...", null, new EventHandler(this.mnuToolsNotifyTemplates_Click));
			mnuSurveyTools.DropDownItems.Add(mnuToolsNotifyTemplates);
			mnuSurveyTools.DropDownOpening += new EventHandler(this.mnuTools_DropDownOpening);
			mnuMain.Items.Add(mnuSurveyTools);
			mnuToolsRecover = new ToolStripMenuItem("&Recover Auto-Backups...", null, new EventHandler(this.mnuToolsRecover_Click));
			mnuSurveyTools.DropDownItems.Add(mnuToolsRecover);
			mnuToolsOptions = new ToolStripMenuItem("&Options...", null, new EventHandler(this.mnuToolsOptions_Click));
			mnuSurveyTools.DropDownItems.Add(mnuToolsOptions);
		}

		/// <summary>
		/// The tools work on the active survey: without one they are off (recovering and the options need none).
		/// </summary>
		private void mnuTools_DropDownOpening(object sender, EventArgs e)
		{
			foreach (ToolStripItem lItem in mnuSurveyTools.DropDownItems)
				lItem.Enabled = (null != ActiveSurveyControl) || (lItem == mnuToolsRecover) || (lItem == mnuToolsOptions) || (lItem == mnuToolsNotifyTemplates);
		}

		private SurveyEngine ActiveEngine_
		{
			get { return (null != ActiveSurveyControl) ? ActiveSurveyControl.SurveyEngine : null; }
		}

		/// <summary>
		/// Each recovered survey opens in a tab of its own.
		/// </summary>
		private void mnuToolsRecover_Click(object sender, EventArgs e)
		{
			using (Restore.RecoverForm lDlg = new Restore.RecoverForm())
			{
				if (lDlg.ShowDialog(this) == DialogResult.OK)
					foreach (System.Data.DataSet lData in lDlg.Recovered)
						AddSurveyTab().SurveyEngine.Recover(null, lData);
				UpdateToolBarAndMenu();
			}
		}

		/// <summary>
		/// The search window stays open beside the survey; a survey setting found shows the
		/// survey's properties.
		/// </summary>
		private void mnuToolsSearch_Click(object sender, EventArgs e)
		{
			if (null == ActiveEngine_)
				return;
			SurveyEngine lEngine = ActiveEngine_;
			SearchForm lForm = new SearchForm(lEngine, ActiveSurveyControl.TreeViewSurvey.ImageList);
			lForm.FocusInitCode += delegate { lEngine.GotoSurvey(); };
			lForm.FocusOnText += delegate { lEngine.GotoSurvey(); };
			lForm.Show(this);
		}

		/// <summary>
		/// What is entered goes into the survey's current chapter.
		/// </summary>
		private void mnuToolsFastEntry_Click(object sender, EventArgs e)
		{
			if (null == ActiveEngine_)
				return;
			using (FastEnter.FastEnterForm lDlg = new FastEnter.FastEnterForm(ActiveEngine_))
				lDlg.ShowDialog(this);
		}

		private void mnuToolsDiagram_Click(object sender, EventArgs e)
		{
			if (null == ActiveEngine_)
				return;
			using (Diagram.DiagramForm lDlg = new Diagram.DiagramForm(ActiveEngine_))
				lDlg.ShowDialog(this);
		}

		private void mnuToolsOptions_Click(object sender, EventArgs e)
		{
			using (Options.OptionsForm lDlg = new Options.OptionsForm())
				lDlg.ShowDialog(this);
		}

		private void mnuToolsScoresWeight_Click(object sender, EventArgs e)
		{
			if (null == ActiveEngine_)
				return;
			using (ScoresWeightDialog lDlg = new ScoresWeightDialog(ActiveEngine_, ActiveEngine_.Survey.Scores.GetNonQAScores()))
				lDlg.ShowDialog(this);
		}

		/// <summary>
		/// Notifying works on the survey's instance on the server: a survey not yet saved there has none.
		/// </summary>
		private void mnuToolsNotify_Click(object sender, EventArgs e)
		{
			if (null == ActiveEngine_)
				return;
			if (null == ActiveEngine_.InstanceStore || ActiveEngine_.InstanceID == -1)
			{
				MessageBox.Show(this, "Save the survey to the server first: the subjects are notified through its instance there.", Program.cProgramName);
				return;
			}
			using (Notify.NotifyForm lDlg = new Notify.NotifyForm(ActiveEngine_, ActiveSurveyControl.Title, ActiveEngine_.Instance.InstanceName, true))
				lDlg.ShowDialog(this);
		}

		private void mnuToolsNotifyTemplates_Click(object sender, EventArgs e)
		{
			using (Notify.NotifyForm lDlg = new Notify.NotifyForm(true))
				lDlg.ShowDialog(this);
		}
	}
}
