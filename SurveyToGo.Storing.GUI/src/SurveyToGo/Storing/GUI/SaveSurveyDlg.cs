/*
 * Runs a save dialog in which the hosted storing control lets the user pick a folder and type a
 * survey name. The control's OK handler checks the name against the chosen folder, stores the
 * folder and name, and closes the dialog with OK. Callers read the selection afterwards, and
 * SelectedSurvey creates the survey on first read.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SurveyToGo.Storing.WebService;

namespace SurveyToGo.Storing.GUI
{
	/// <summary>
	/// Dialog for choosing a folder and name under which to save a survey.
	/// </summary>
	public class SaveSurveyDlg : System.Windows.Forms.Form
	{
		protected ISurveyStoreSurvey mNewSurvey = null;

		private ISurveyStoreFolder mFolder = null;

		private StoringControl storingControl1;
		private System.Windows.Forms.Button buttonCancel;
		 
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string mName = String.Empty;

		public SaveSurveyDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Pressing Enter goes through the control's OK button, so it gets the same name check.
			this.AcceptButton = storingControl1.ButtonOk;
		}

		public ISurveyStoreSurvey SelectedSurvey
		{
			get
			{
				// Returns null until OK has stored a non-empty name and a folder; the first read
				// then creates the survey, and later reads return that same object.
				if(mNewSurvey == null && mName != String.Empty && mFolder != null)
					mNewSurvey = mFolder.CreateNewSurvey(mName);
				return mNewSurvey;
			}
		}

		public ISurveyStoreFolder SelectedFolder
		{
			get
			{
				return mFolder;
			}
		}

		public string SelectedSurveyName
		{
			get
			{
				return mName;
			}
		}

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SaveSurveyDlg));
			this.storingControl1 = new SurveyToGo.Storing.GUI.StoringControl();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// storingControl1
			// 
			this.storingControl1.BackColor = System.Drawing.SystemColors.Control;
			this.storingControl1.buttonOkText = "Open";
			this.storingControl1.DlgMode = SurveyToGo.Storing.GUI.eDlgMode.SaveSurvey;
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
			this.storingControl1.Size = new System.Drawing.Size(552, 374);
			this.storingControl1.StoringPath = null;
			this.storingControl1.TabIndex = 0;
			this.storingControl1.ToolBarType = SurveyToGo.Storing.GUI.eToolBarType.etbtAll;
			this.storingControl1.UseWebService = true;
			this.storingControl1.OK += new System.EventHandler(this.storingControl1_OK);
			this.storingControl1.Cancel += new System.EventHandler(this.storingControl1_Cancel);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(120, 136);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "cancel";
			// 
			// SaveSurveyDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(552, 374);
			this.Controls.Add(this.storingControl1);
			this.Controls.Add(this.buttonCancel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveSurveyDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Save Survey";
			this.ResumeLayout(false);

		}
		#endregion

		private void storingControl1_OK(object sender, System.EventArgs e)
		{
			// On a rejected name the dialog stays open and any previous selection is kept.
			if(!storingControl1.SelectedFolder.IsNewNameOK(storingControl1.SurveyName))
			{
				MessageBox.Show(this, "Illegal survey name. Please use a different name", "Illegal Survey Name");
				return;
			}
			// Both values are stored before DialogResult is set, so they are ready when the modal
			// dialog closes.
			mFolder = storingControl1.SelectedFolder;
			mName = storingControl1.SurveyName;
			DialogResult = DialogResult.OK;
		}

		private void storingControl1_Cancel(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
	}
}
