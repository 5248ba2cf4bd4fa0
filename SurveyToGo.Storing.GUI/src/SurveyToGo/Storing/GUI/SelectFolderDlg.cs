using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SurveyToGo.Storing.GUI
{
	/// <summary>
	/// Dialog for choosing a folder of the store, e.g. the target of a move. OK with no item
	/// selected chooses the folder on view; OK on a folder enters it.
	/// </summary>
	public class SelectFolderDlg : System.Windows.Forms.Form
	{
		private ISurveyStoreFolder mFolder = null;

		private StoringControl storingControl1;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SelectFolderDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.AcceptButton = storingControl1.ButtonOk;
		}

		/// <summary>
		/// The folder chosen with OK; null before OK.
		/// </summary>
		public ISurveyStoreFolder SelectedFolder
		{
			get
			{
				return mFolder;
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
			this.storingControl1 = new SurveyToGo.Storing.GUI.StoringControl();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// storingControl1
			// 
			this.storingControl1.BackColor = System.Drawing.SystemColors.Control;
			this.storingControl1.buttonOkText = "OK";
			this.storingControl1.DlgMode = SurveyToGo.Storing.GUI.eDlgMode.SelectFolder;
			this.storingControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.storingControl1.Location = new System.Drawing.Point(0, 0);
			this.storingControl1.Name = "storingControl1";
			this.storingControl1.OpenSaveButtons = true;
			this.storingControl1.SelectFolder = true;
			this.storingControl1.ShowSurveyCombo = false;
			this.storingControl1.Size = new System.Drawing.Size(416, 310);
			this.storingControl1.TabIndex = 0;
			this.storingControl1.ToolBarType = SurveyToGo.Storing.GUI.eToolBarType.etbtOnlyLvlUp;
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
			// SelectFolderDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(416, 310);
			this.Controls.Add(this.storingControl1);
			this.Controls.Add(this.buttonCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectFolderDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Folder";
			this.ResumeLayout(false);

		}
		#endregion

		private void storingControl1_OK(object sender, System.EventArgs e)
		{
			mFolder = storingControl1.SelectedFolder;
			DialogResult = DialogResult.OK;
		}

		private void storingControl1_Cancel(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
	}
}
