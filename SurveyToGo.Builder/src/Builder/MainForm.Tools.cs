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
			mnuSurveyTools.DropDownItems.Add(new ToolStripMenuItem("Assign Su&bjects...", null, new EventHandler(this.mnuToolsAssignSubjects_Click)));
			mnuSurveyTools.DropDownItems.Add(new ToolStripMenuItem("Assign Sur&veyors...", null, new EventHandler(this.mnuToolsAssignSurveyors_Click)));
			mnuSurveyTools.DropDownItems.Add(new ToolStripMenuItem("Sa&mples...", null, new EventHandler(this.mnuToolsSamples_Click)));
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
			SurveyEngine lEngine = ActiveEngine_;
			using (FastEnter.FastEnterForm lDlg = new FastEnter.FastEnterForm(lEngine))
				lDlg.ShowDialog(this);
			// The entered questions get their texts and answers after the editor has shown the last
			// one new: it shows it again from the survey.
			SurveyToGo.Logic.Question lLast = lEngine.CurrQuestion;
			if (null != lLast && lEngine.GotoSurvey())
				lEngine.GotoQuestion(lLast);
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

		/// <summary>
		/// Assigning works on the survey's run on the server: a survey not yet in the server store
		/// has none.
		/// </summary>
		private bool HasServerInstance_()
		{
			if ((null != ActiveEngine_) && (ActiveEngine_.InstanceID > 0))
				return true;
			MessageBox.Show(this, "Save the survey to the server first: subjects and surveyors are assigned to its run there.", Program.cProgramName);
			return false;
		}

		private void mnuToolsAssignSubjects_Click(object sender, EventArgs e)
		{
			if (!HasServerInstance_())
				return;
			using (Assigning.AssignerDlg lDlg = new Assigning.AssignerDlg(ActiveEngine_.Survey.mName, ActiveEngine_))
				lDlg.ShowDialog(this);
		}

		/// <summary>
		/// The surveyors of the organisation beside the subjects each is assigned; OK sends the
		/// changes, Modify picks the selected surveyor's subjects from the stores.
		/// </summary>
		private void mnuToolsAssignSurveyors_Click(object sender, EventArgs e)
		{
			if (!HasServerInstance_())
				return;
			SurveyEngine lEngine = ActiveEngine_;
			using (Form lDlg = new Form())
			{
				Surveyors.SurveyorsSubjectsControl lControl = new Surveyors.SurveyorsSubjectsControl();
				lControl.Dock = DockStyle.Fill;
				Panel lButtons = new Panel();
				lButtons.Dock = DockStyle.Bottom;
				lButtons.Height = 36;
				Button lModify = new Button();
				lModify.Text = "&Modify...";
				lModify.Location = new System.Drawing.Point(8, 6);
				lModify.Click += delegate { lControl.ModifySelectedAssignment(); };
				Button lOK = new Button();
				lOK.Text = "&OK";
				lOK.Location = new System.Drawing.Point(496, 6);
				lOK.Click += delegate { if (lControl.CommitChanges()) lDlg.DialogResult = DialogResult.OK; };
				Button lCancel = new Button();
				lCancel.Text = "&Cancel";
				lCancel.Location = new System.Drawing.Point(576, 6);
				lCancel.DialogResult = DialogResult.Cancel;
				lButtons.Controls.AddRange(new Control[] { lModify, lOK, lCancel });
				lDlg.Controls.Add(lControl);
				lDlg.Controls.Add(lButtons);
				lDlg.CancelButton = lCancel;
				lDlg.ClientSize = new System.Drawing.Size(660, 456);
				lDlg.StartPosition = FormStartPosition.CenterParent;
				lDlg.Text = "Assigning Surveyors - Survey: " + lEngine.Survey.mName;
				lDlg.Shown += delegate { lControl.Init(lEngine); };
				lDlg.ShowDialog(this);
			}
		}

		/// <summary>
		/// The server's samples; one assigned to the survey sets its quotas.
		/// </summary>
		private void mnuToolsSamples_Click(object sender, EventArgs e)
		{
			if (null == ActiveEngine_)
				return;
			using (Panels.SamplesForm lDlg = new Panels.SamplesForm(ActiveEngine_))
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
