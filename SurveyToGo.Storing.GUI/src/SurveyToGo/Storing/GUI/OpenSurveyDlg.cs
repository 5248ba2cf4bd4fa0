/*
 * Dialog for picking a stored survey to open, built around a storing control and, in server
 * storage, a preview pane on its right. The control's events drive the dialog: OK closes it only
 * when a survey is selected, Cancel always closes it, and each selection change loads the chosen
 * survey into the preview or hides it. The public properties pass straight through to the control,
 * so callers set them after construction and before showing the dialog. The client-storage
 * constructors hide the preview and shrink the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SurveyToGo.Storing.WebService;

namespace SurveyToGo.Storing.GUI
{
	/// <summary>
	/// Dialog for selecting a stored survey to open.
	/// </summary>
	public class OpenSurveyDlg : System.Windows.Forms.Form
	{
		private StoringControl storingControl1;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Panel panelPreviewer;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.GroupBox groupBox2;
		private SurveyToGo.Storing.GUI.SurveySummaryPanelSmall surveySummaryPanelSmall1;
		 
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Each constructor overwrites this initial value from its argument.
		/// </summary>
		protected bool mClientStorage = true;

		/// <summary>
		/// Defaults to server storage, which keeps the preview pane.
		/// </summary>
		public OpenSurveyDlg():
			this(false)
		{
		}

		/// <summary>
		/// When inClientStorage is true, the preview pane is hidden and the form shrinks by its
		/// width. The 648-wide client area becomes 416, the width the storing control was laid out
		/// for. Only the level-up tool button is offered.
		/// </summary>
		public OpenSurveyDlg(bool inClientStorage)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			mClientStorage = inClientStorage;
			if(mClientStorage)
			{
				panelPreviewer.Visible = false;
				this.Width -= panelPreviewer.Width;
				storingControl1.ToolBarType = eToolBarType.etbtOnlyLvlUp;
			}
			// Enter presses the control's OK button, so it goes through the same selection check
			// as a click.
			this.AcceptButton = storingControl1.ButtonOk;
		}

		/// <summary>
		/// StoringPath is set after InitializeComponent, which sets it to null, so the caller's
		/// path wins. Unlike the one-argument constructor, this one makes Enter press OK only in
		/// client storage; in server storage the form has no accept button.
		/// </summary>
		public OpenSurveyDlg(string inStoringPath, bool inClientStorage)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			mClientStorage = inClientStorage;
			storingControl1.StoringPath = inStoringPath;
			if(mClientStorage)
			{
				panelPreviewer.Visible = false;
				this.Width -= panelPreviewer.Width;
				storingControl1.ToolBarType = eToolBarType.etbtOnlyLvlUp;
				storingControl1.UseWebService = true;
				this.AcceptButton = storingControl1.ButtonOk;
			}
		}

		/// <summary>
		/// The OK handler checks this value, so once the dialog returns OK it holds the chosen
		/// survey.
		/// </summary>
		public ISurveyStoreSurvey SelectedSurvey
		{
			get
			{
				return storingControl1.SelectedSurvey;
			}
			set
			{
				storingControl1.SelectedSurvey = value;
			}
		}

		public bool OnlyResults
		{
			get
			{
				return storingControl1.OnlyResults;
			}
			set
			{
				storingControl1.OnlyResults = value;
			}
		}

		/// <summary>
		/// Setting this after a client-storage constructor replaces the level-up-only toolbar that
		/// constructor chose.
		/// </summary>
		public eToolBarType ToolBarType
		{
			get
			{
				return storingControl1.ToolBarType;
			}
			set
			{
				storingControl1.ToolBarType = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenSurveyDlg));
			this.storingControl1 = new SurveyToGo.Storing.GUI.StoringControl();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelPreviewer = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.surveySummaryPanelSmall1 = new SurveyToGo.Storing.GUI.SurveySummaryPanelSmall();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.panelPreviewer.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// storingControl1
			// 
			this.storingControl1.BackColor = System.Drawing.SystemColors.Control;
			this.storingControl1.buttonOkText = "Open";
			this.storingControl1.DlgMode = SurveyToGo.Storing.GUI.eDlgMode.OpenSurvey;
			this.storingControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.storingControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.storingControl1.Location = new System.Drawing.Point(0, 0);
			this.storingControl1.Name = "storingControl1";
			this.storingControl1.OnlyResults = false;
			this.storingControl1.OpenSaveButtons = true;
			this.storingControl1.SelectedSurvey = null;
			this.storingControl1.SelectedSurveyID = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.storingControl1.SelectFolder = false;
			this.storingControl1.ShowDeleted = false;
			this.storingControl1.ShowSurveyCombo = true;
			this.storingControl1.Size = new System.Drawing.Size(416, 310);
			this.storingControl1.StoringPath = null;
			this.storingControl1.TabIndex = 0;
			this.storingControl1.ToolBarType = SurveyToGo.Storing.GUI.eToolBarType.etbtAll;
			this.storingControl1.UseWebService = true;
			this.storingControl1.SelectedSurveyChanged += new System.EventHandler(this.storingControl1_SelectedSurveyChanged);
			this.storingControl1.Cancel += new System.EventHandler(this.storingControl1_Cancel);
			this.storingControl1.OK += new System.EventHandler(this.storingControl1_OK);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(120, 136);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "cancel";
			// 
			// panelPreviewer
			// 
			this.panelPreviewer.Controls.Add(this.groupBox2);
			this.panelPreviewer.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelPreviewer.Location = new System.Drawing.Point(416, 0);
			this.panelPreviewer.Name = "panelPreviewer";
			this.panelPreviewer.Size = new System.Drawing.Size(232, 310);
			this.panelPreviewer.TabIndex = 2;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.surveySummaryPanelSmall1);
			this.groupBox2.Controls.Add(this.pictureBox2);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Font = new System.Drawing.Font("Tahoma", 10F);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(216, 254);
			this.groupBox2.TabIndex = 12;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Preview";
			// 
			// surveySummaryPanelSmall1
			// 
			this.surveySummaryPanelSmall1.BackColor = System.Drawing.Color.White;
			this.surveySummaryPanelSmall1.Font = new System.Drawing.Font("Microsoft Sans Serif", 4.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.surveySummaryPanelSmall1.Location = new System.Drawing.Point(37, 65);
			this.surveySummaryPanelSmall1.Name = "surveySummaryPanelSmall1";
			this.surveySummaryPanelSmall1.Size = new System.Drawing.Size(143, 159);
			this.surveySummaryPanelSmall1.SurveyName = "New Survey";
			this.surveySummaryPanelSmall1.SurveyStore = null;
			this.surveySummaryPanelSmall1.TabIndex = 0;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(16, 14);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(184, 235);
			this.pictureBox2.TabIndex = 0;
			this.pictureBox2.TabStop = false;
			// 
			// OpenSurveyDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(648, 310);
			this.Controls.Add(this.storingControl1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.panelPreviewer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpenSurveyDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Open Survey";
			this.panelPreviewer.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void storingControl1_OK(object sender, System.EventArgs e)
		{
			// OK with nothing selected leaves the dialog open.
			if(this.SelectedSurvey != null)
				DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Cancel closes the dialog whatever is selected, and SelectedSurvey keeps whatever the
		/// control holds.
		/// </summary>
		private void storingControl1_Cancel(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void storingControl1_SelectedSurveyChanged(object sender, System.EventArgs e)
		{
			// The preview shows only while a survey is selected. Clearing the selection hides it
			// instead of leaving the previous survey on view.
			if(storingControl1.SelectedSurvey != null)
			{
				surveySummaryPanelSmall1.SurveyStore = storingControl1.SelectedSurvey;
				surveySummaryPanelSmall1.Visible = true;
			}
			else
				surveySummaryPanelSmall1.Visible = false;
		}
	}
}
