/*
 * Wizard page where the user picks the export destination file and, for results exports,
 * attachment and child-survey options. Values are read from and written to the shared ExportInfo
 * passed to the constructor. OnBeforeShow loads the stored file name and shows or hides controls
 * by export type and provider. OnNext copies every control's value back through
 * GenerateExportObject before the wizard may advance. Validating handlers check each path field,
 * cancel the focus change on bad input and mark the field through errorProvider1, while two links
 * save ExportInfo as an XML settings file or copy a matching command line to the clipboard.
 */
namespace SurveyToGo.ExportWizard
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Lorbenix.UILib.Wizard;
	using System.IO;
	using SurveyToGo.Providers;
	using System.Xml;
    using System.Data;

	/// <summary>
	/// Summary description for WPageFileSelect.
	/// </summary>
	public class WPageFileSelect : WizPage
	{
		/// <summary>
		/// Shared export settings; this page fills ExportFile, the attachment fields and the
		/// child-survey flags from its controls.
		/// </summary>
		protected ExportInfo mExportInfo;
		private System.Windows.Forms.TextBox textBoxDestFile;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.SaveFileDialog sfdMain;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.CheckBox checkBoxIncludeResultAttachments;
		private System.Windows.Forms.TextBox textBoxResultAttachmentsDirectory;
		private System.Windows.Forms.Button buttonBrowseResultAttachmentsDirectory;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Button btnBrowseForAttachList;
		private System.Windows.Forms.TextBox txtAttachListPath;
		private System.Windows.Forms.CheckBox chkIncludeAttachList;
		private System.Windows.Forms.LinkLabel lnkSaveSettings;
		private System.Windows.Forms.SaveFileDialog sfdSetting;
		private System.Windows.Forms.CheckBox chkChildrenDefault;
		private System.Windows.Forms.CheckBox chkWithChildren;
		private System.Windows.Forms.LinkLabel lnkCreateCmd;
		private System.Windows.Forms.SaveFileDialog sfdAttachList;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Ctr'
		/// </summary>
		public WPageFileSelect(ExportInfo inExportInfo)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			mExportInfo = inExportInfo;
            // Child export can be chosen only when the survey has child surveys; the defaults
            // option also needs the child box checked, matching chkWithChildren_CheckedChanged.
            this.chkWithChildren.Enabled = this.mExportInfo.Survey.ChildSurveys.Count > 0;
            this.chkChildrenDefault.Enabled = this.chkWithChildren.Enabled && this.chkWithChildren.Checked;

			this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;


		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WPageFileSelect));
			this.textBoxDestFile = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.sfdMain = new System.Windows.Forms.SaveFileDialog();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.labelInfo = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkChildrenDefault = new System.Windows.Forms.CheckBox();
			this.chkWithChildren = new System.Windows.Forms.CheckBox();
			this.btnBrowseForAttachList = new System.Windows.Forms.Button();
			this.txtAttachListPath = new System.Windows.Forms.TextBox();
			this.chkIncludeAttachList = new System.Windows.Forms.CheckBox();
			this.buttonBrowseResultAttachmentsDirectory = new System.Windows.Forms.Button();
			this.textBoxResultAttachmentsDirectory = new System.Windows.Forms.TextBox();
			this.checkBoxIncludeResultAttachments = new System.Windows.Forms.CheckBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.lnkSaveSettings = new System.Windows.Forms.LinkLabel();
			this.sfdSetting = new System.Windows.Forms.SaveFileDialog();
			this.lnkCreateCmd = new System.Windows.Forms.LinkLabel();
			this.sfdAttachList = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// textBoxDestFile
			// 
			this.textBoxDestFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDestFile.Location = new System.Drawing.Point(24, 49);
			this.textBoxDestFile.Name = "textBoxDestFile";
			this.textBoxDestFile.Size = new System.Drawing.Size(321, 21);
			this.textBoxDestFile.TabIndex = 0;
			this.textBoxDestFile.TextChanged += new System.EventHandler(this.textBoxDestFile_TextChanged);
			this.textBoxDestFile.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxDestFile_Validating);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.buttonBrowse.CausesValidation = false;
			this.buttonBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBrowse.Location = new System.Drawing.Point(361, 51);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(72, 20);
			this.buttonBrowse.TabIndex = 1;
			this.buttonBrowse.Text = "Browse...";
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// sfdMain
			// 
			this.sfdMain.RestoreDirectory = true;
			this.sfdMain.Title = "Export";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(24, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(232, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Select a file to save the export data to:";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 239);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(24, 24);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// labelInfo
			// 
			this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelInfo.Location = new System.Drawing.Point(48, 243);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(400, 20);
			this.labelInfo.TabIndex = 3;
			this.labelInfo.Text = "Final Step. The Exported info will be saved to the file you selected";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupBox1.Controls.Add(this.chkChildrenDefault);
			this.groupBox1.Controls.Add(this.chkWithChildren);
			this.groupBox1.Controls.Add(this.btnBrowseForAttachList);
			this.groupBox1.Controls.Add(this.txtAttachListPath);
			this.groupBox1.Controls.Add(this.chkIncludeAttachList);
			this.groupBox1.Controls.Add(this.buttonBrowseResultAttachmentsDirectory);
			this.groupBox1.Controls.Add(this.textBoxResultAttachmentsDirectory);
			this.groupBox1.Controls.Add(this.checkBoxIncludeResultAttachments);
			this.groupBox1.Controls.Add(this.textBoxDestFile);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.buttonBrowse);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(473, 217);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select File";
			// 
			// chkChildrenDefault
			// 
			this.chkChildrenDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkChildrenDefault.Location = new System.Drawing.Point(198, 181);
			this.chkChildrenDefault.Name = "chkChildrenDefault";
			this.chkChildrenDefault.Size = new System.Drawing.Size(176, 24);
			this.chkChildrenDefault.TabIndex = 10;
			this.chkChildrenDefault.Text = "Use default settnigs for children (if available)";
			// 
			// chkWithChildren
			// 
			this.chkWithChildren.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkWithChildren.Location = new System.Drawing.Point(22, 181);
			this.chkWithChildren.Name = "chkWithChildren";
			this.chkWithChildren.Size = new System.Drawing.Size(176, 24);
			this.chkWithChildren.TabIndex = 9;
			this.chkWithChildren.Text = "Export Child Surveys";
			this.chkWithChildren.CheckedChanged += new System.EventHandler(this.chkWithChildren_CheckedChanged);
			// 
			// btnBrowseForAttachList
			// 
			this.btnBrowseForAttachList.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnBrowseForAttachList.CausesValidation = false;
			this.btnBrowseForAttachList.Enabled = false;
			this.btnBrowseForAttachList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBrowseForAttachList.Location = new System.Drawing.Point(359, 155);
			this.btnBrowseForAttachList.Name = "btnBrowseForAttachList";
			this.btnBrowseForAttachList.Size = new System.Drawing.Size(72, 20);
			this.btnBrowseForAttachList.TabIndex = 8;
			this.btnBrowseForAttachList.Text = "Browse...";
			this.btnBrowseForAttachList.Click += new System.EventHandler(this.btnBrowseForAttachList_Click);
			// 
			// txtAttachListPath
			// 
			this.txtAttachListPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtAttachListPath.Enabled = false;
			this.txtAttachListPath.Location = new System.Drawing.Point(38, 154);
			this.txtAttachListPath.Name = "txtAttachListPath";
			this.txtAttachListPath.Size = new System.Drawing.Size(305, 21);
			this.txtAttachListPath.TabIndex = 7;
			this.txtAttachListPath.Validating += new System.ComponentModel.CancelEventHandler(this.txtAttachListPath_Validating);
			// 
			// chkIncludeAttachList
			// 
			this.chkIncludeAttachList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIncludeAttachList.Location = new System.Drawing.Point(22, 130);
			this.chkIncludeAttachList.Name = "chkIncludeAttachList";
			this.chkIncludeAttachList.Size = new System.Drawing.Size(176, 24);
			this.chkIncludeAttachList.TabIndex = 6;
			this.chkIncludeAttachList.Text = "Include attachment list";
			this.chkIncludeAttachList.CheckedChanged += new System.EventHandler(this.chkIncludeAttachList_CheckedChanged);
			// 
			// buttonBrowseResultAttachmentsDirectory
			// 
			this.buttonBrowseResultAttachmentsDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.buttonBrowseResultAttachmentsDirectory.CausesValidation = false;
			this.buttonBrowseResultAttachmentsDirectory.Enabled = false;
			this.buttonBrowseResultAttachmentsDirectory.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBrowseResultAttachmentsDirectory.Location = new System.Drawing.Point(361, 105);
			this.buttonBrowseResultAttachmentsDirectory.Name = "buttonBrowseResultAttachmentsDirectory";
			this.buttonBrowseResultAttachmentsDirectory.Size = new System.Drawing.Size(72, 20);
			this.buttonBrowseResultAttachmentsDirectory.TabIndex = 5;
			this.buttonBrowseResultAttachmentsDirectory.Text = "Browse...";
			this.buttonBrowseResultAttachmentsDirectory.Click += new System.EventHandler(this.buttonBrowseResultAttachmentsDirectory_Click);
			// 
			// textBoxResultAttachmentsDirectory
			// 
			this.textBoxResultAttachmentsDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxResultAttachmentsDirectory.Enabled = false;
			this.textBoxResultAttachmentsDirectory.Location = new System.Drawing.Point(40, 104);
			this.textBoxResultAttachmentsDirectory.Name = "textBoxResultAttachmentsDirectory";
			this.textBoxResultAttachmentsDirectory.Size = new System.Drawing.Size(305, 21);
			this.textBoxResultAttachmentsDirectory.TabIndex = 4;
			this.textBoxResultAttachmentsDirectory.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxResultAttachmentsDirectory_Validating);
			// 
			// checkBoxIncludeResultAttachments
			// 
			this.checkBoxIncludeResultAttachments.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxIncludeResultAttachments.Location = new System.Drawing.Point(24, 80);
			this.checkBoxIncludeResultAttachments.Name = "checkBoxIncludeResultAttachments";
			this.checkBoxIncludeResultAttachments.Size = new System.Drawing.Size(176, 24);
			this.checkBoxIncludeResultAttachments.TabIndex = 3;
			this.checkBoxIncludeResultAttachments.Text = "Include result attachments";
			this.checkBoxIncludeResultAttachments.CheckedChanged += new System.EventHandler(this.checkBoxIncludeResultAttachments_CheckedChanged);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// lnkSaveSettings
			// 
			this.lnkSaveSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lnkSaveSettings.AutoSize = true;
			this.lnkSaveSettings.Location = new System.Drawing.Point(364, 263);
			this.lnkSaveSettings.Name = "lnkSaveSettings";
			this.lnkSaveSettings.Size = new System.Drawing.Size(125, 13);
			this.lnkSaveSettings.TabIndex = 6;
			this.lnkSaveSettings.TabStop = true;
			this.lnkSaveSettings.Text = "Export settings file...";
			this.lnkSaveSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSaveSettings_LinkClicked);
			// 
			// sfdSetting
			// 
			this.sfdSetting.Filter = "Xml File|*.xml";
			this.sfdSetting.RestoreDirectory = true;
			this.sfdSetting.Title = "Export";
			// 
			// lnkCreateCmd
			// 
			this.lnkCreateCmd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lnkCreateCmd.AutoSize = true;
			this.lnkCreateCmd.Location = new System.Drawing.Point(211, 263);
			this.lnkCreateCmd.Name = "lnkCreateCmd";
			this.lnkCreateCmd.Size = new System.Drawing.Size(136, 13);
			this.lnkCreateCmd.TabIndex = 7;
			this.lnkCreateCmd.TabStop = true;
			this.lnkCreateCmd.Text = "Create Command Line";
			this.lnkCreateCmd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCreateCmd_LinkClicked);
			// 
			// sfdAttachList
			// 
			this.sfdAttachList.Filter = "Excel File (*.xls)|*.xls|Excel 2007 File (*.xlsx)|*.xlsx|CSV File (*.csv)|*.csv|Al" +
				"l files|*.*";
			// 
			// WPageFileSelect
			// 
			this.Controls.Add(this.lnkCreateCmd);
			this.Controls.Add(this.lnkSaveSettings);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Header = "Select a destination file:";
			this.Name = "WPageFileSelect";
			this.Size = new System.Drawing.Size(505, 287);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Browse has CausesValidation off in the designer, so it opens even while the path box
		/// holds text that fails validation.
		/// </summary>
		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			// Try setting the filename that will be displayed in the save file dialog... 
			try
			{
                // An empty box gets a suggested name made of the survey name plus the current time
                // as year_day_month_hour_minute, with characters illegal in file names removed,
                // e.g. a slash in the survey name is dropped.
                if (this.textBoxDestFile.Text == string.Empty)
                {
                    string lFileName = string.Format("{0}_{1:yyyy_dd_MM_HH_mm}", this.mExportInfo.Survey.mName, System.DateTime.Now);

                    foreach (char lChar in System.IO.Path.GetInvalidFileNameChars())
                    {
                        lFileName = lFileName.Replace(lChar.ToString(), string.Empty);
                    }

                    this.sfdMain.FileName = lFileName;
                }
                else
                {
                    this.sfdMain.FileName = this.textBoxDestFile.Text;
                }
			}
			catch
			{
				// Any exception while building the suggestion leaves the dialog with no preset
				// name.
				this.sfdMain.FileName = string.Empty;
			}

			if (this.sfdMain.ShowDialog() == DialogResult.OK)
			{
				this.textBoxDestFile.Text = this.sfdMain.FileName;

				// Blank companion paths are derived from the chosen file: for C:\Out\data.sav the
				// attachment folder becomes C:\Out and the list path C:\Out\data_alist.xls; paths
				// the user already typed are kept.
				if (this.textBoxResultAttachmentsDirectory.Text == string.Empty)
				{
					this.textBoxResultAttachmentsDirectory.Text = Path.GetDirectoryName(this.textBoxDestFile.Text);
				}

				if (this.txtAttachListPath.Text == string.Empty)
				{
                    this.txtAttachListPath.Text = Path.Combine(Path.GetDirectoryName(this.textBoxDestFile.Text), Path.GetFileNameWithoutExtension(this.textBoxDestFile.Text) + "_alist.xls");
				}
			}

		}

		/// <summary>
		/// Runs each time the page is shown; a file already stored in ExportInfo overwrites the
		/// text box and enables Next, otherwise Next follows whether the box has text.
		/// </summary>
		public override void OnBeforeShow(NavDirection Direction)
		{
			string FileName = mExportInfo.ExportFile;
			if ( FileName != null && FileName != String.Empty )
			{
				textBoxDestFile.Text = FileName;
				Wizard.NextEnabled=true;
			}
			else
			{
				Wizard.NextEnabled = (textBoxDestFile.Text != String.Empty);
			}

			// Settings export and the command line are only offered for results exports.
			lnkSaveSettings.Visible = this.mExportInfo.ExportType == ExportTypes.eetResult;
			lnkCreateCmd.Visible = this.mExportInfo.ExportType == ExportTypes.eetResult;

			// Child-survey options appear only for results exports.
			this.chkWithChildren.Visible = chkChildrenDefault.Visible = (this.mExportInfo.ExportType == ExportTypes.eetResult);

            // Attachment folder and attachment list controls need both a results export and a
            // provider that supports attachments.
            this.chkIncludeAttachList.Visible = this.checkBoxIncludeResultAttachments.Visible = (this.mExportInfo.ExportType == ExportTypes.eetResult && mExportInfo.Provider.SupportAttachments);
            this.txtAttachListPath.Visible = this.textBoxResultAttachmentsDirectory.Visible = (this.mExportInfo.ExportType == ExportTypes.eetResult && mExportInfo.Provider.SupportAttachments);
            this.btnBrowseForAttachList.Visible = this.buttonBrowseResultAttachmentsDirectory.Visible = (this.mExportInfo.ExportType == ExportTypes.eetResult && mExportInfo.Provider.SupportAttachments);
            
			sfdMain.FileName = textBoxDestFile.Text;
			
			// Get format-specific extensions and apply to SaveFileDialog
			string fileExt, fileDesc;
			mExportInfo.Provider.GetFileSaveProps(out fileExt, out fileDesc, mExportInfo.ExportProps);
			// The filter is replaced only when the provider gives both an extension and a
			// description, e.g. ".dat" and "Data file" give "Data file|*.dat"; otherwise the
			// dialog keeps its previous filter.
			if (fileExt != null && fileDesc != null && fileExt != string.Empty && fileDesc != string.Empty)
				sfdMain.Filter = "" + fileDesc + "|*" + fileExt;

			base.OnBeforeShow (Direction);
		}

		/// <summary>
		/// Next tracks only whether the box is empty; the path itself is checked when Next is
		/// pressed.
		/// </summary>
		private void textBoxDestFile_TextChanged(object sender, System.EventArgs e)
		{
			// "break;" we have a valid path to save to...
			if (textBoxDestFile.Text != String.Empty)
			{
				Wizard.NextEnabled=true;
			}
			else
			{
				Wizard.NextEnabled=false;
			}
		}

		/// <summary>
		/// The wizard advances only if GenerateExportObject succeeds, so an empty or illegal path
		/// keeps the user on this page.
		/// </summary>
		public override void OnNext()
		{
			// Construct an UIExportInfo object and set options
			if (GenerateExportObject() == true)
				base.OnNext();
		}

		/// <summary>
		/// ExportInfo is written only on Next, so going back leaves it with the values from the
		/// last successful Next, if any.
		/// </summary>
		public override void OnBack()
		{
			base.OnBack ();
		}

		/// <summary>
		/// Copies all page values into mExportInfo and returns true; returns false with no message
		/// when the path box is empty, or with a message and error mark when a path call throws
		/// ArgumentException.
		/// </summary>
		private bool GenerateExportObject()
		{
			bool retValue = false;

			if (textBoxDestFile.Text != string.Empty)
			{
				string fileName = textBoxDestFile.Text;

				try
				{
                    // Appends the provider's extension whenever the name's extension differs, so
                    // data.txt with a provider extension of .sav becomes data.txt.sav.
                    if (Path.GetExtension(fileName) != mExportInfo.Provider.GetFileExtention(mExportInfo.ExportProps))
                        fileName += mExportInfo.Provider.GetFileExtention(mExportInfo.ExportProps);

                    // A relative path is reduced to its file name and placed in the current
                    // working directory, so out\data.sav becomes data.sav directly under that
                    // directory.
                    if (!Path.IsPathRooted(fileName))
                    {
                        string lWorkingDir = Directory.GetCurrentDirectory();
                        fileName = Path.Combine(lWorkingDir, Path.GetFileName(fileName));
                    }
					mExportInfo.ExportFile = fileName;

					mExportInfo.ExportResultAttachments = this.checkBoxIncludeResultAttachments.Checked;
					mExportInfo.ResultAttachmentsDirectory = this.textBoxResultAttachmentsDirectory.Text.Trim();

                    this.mExportInfo.ExportResultAttachmentList = this.chkIncludeAttachList.Checked;
                    this.mExportInfo.ResultAttachmentListPath = this.txtAttachListPath.Text.Trim();

					this.mExportInfo.ExportChildren = this.chkWithChildren.Checked;
					this.mExportInfo.ExportChildrenWithDefaults = this.chkChildrenDefault.Checked;

					// Clears any earlier error mark on the path box once every value was stored.
					errorProvider1.SetError(textBoxDestFile, string.Empty);
					retValue = true;

				}
				catch (System.ArgumentException ex)
				{
					ex.ToString();
					string lMessage = "Illegal file name or path.\nPlease be sure not to use the following characters as part of the file name or path:\n" + new string(Path.InvalidPathChars);
					MessageBox.Show(lMessage, "SurveyToGo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					errorProvider1.SetError(textBoxDestFile, lMessage);
				}
			}	

			return retValue;
		}

		/// <summary>
		/// Path.GetExtension is called only for its exception on illegal path characters;
		/// cancelling keeps focus in the box until the text is corrected.
		/// </summary>
		private void textBoxDestFile_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				string chk = Path.GetExtension(textBoxDestFile.Text);
				errorProvider1.SetError(textBoxDestFile, string.Empty);
			}
			catch (Exception ex)
			{
				ex.ToString();
				e.Cancel = true;
				string lMessage = "Illegal file name or path.\nPlease be sure not to use the following characters as part of the file name or path:\n" + new string(Path.InvalidPathChars);
				MessageBox.Show(lMessage, "SurveyToGo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				errorProvider1.SetError(textBoxDestFile, lMessage);
			}
		}

		/// <summary>
		/// The folder box and its Browse button are usable only while attachments are included; the
		/// attachment list pair follows chkIncludeAttachList the same way.
		/// </summary>
		private void checkBoxIncludeResultAttachments_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textBoxResultAttachmentsDirectory.Enabled = checkBoxIncludeResultAttachments.Checked;
			this.buttonBrowseResultAttachmentsDirectory.Enabled = checkBoxIncludeResultAttachments.Checked;
		}

		private void buttonBrowseResultAttachmentsDirectory_Click(object sender, System.EventArgs e)
		{
			if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				this.textBoxResultAttachmentsDirectory.Text = this.folderBrowserDialog1.SelectedPath;
			}
		}

		/// <summary>
		/// Validates the trimmed attachment folder; a missing folder can be created after the user
		/// confirms, and the field fails only if the folder still does not exist afterwards.
		/// </summary>
		private void textBoxResultAttachmentsDirectory_Validating(object sender, CancelEventArgs e)
		{
			bool exists = false;
			try
			{
				string dir = this.textBoxResultAttachmentsDirectory.Text.Trim();
			
				if ( ! System.IO.Directory.Exists(dir))
				{
					if (MessageBox.Show(this, "Directory does not exist. Create: " + dir, "SurveyToGo", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						try
						{
							System.IO.Directory.CreateDirectory(dir);
						}
						catch (Exception exp)
						{
							// A failed creation is reported here, and the existence recheck below
							// then cancels validation.
							MessageBox.Show(this, "Could not create directory:\r\n" + exp.Message);
						}	
					}
				}

				exists = System.IO.Directory.Exists(dir);
			}
			catch (Exception ex)
			{
				ex.ToString();
				exists = true;
			}

			if ( ! exists)
			{
				e.Cancel = true;
				string lMessage = "Illegal file name or path.\nPlease be sure not to use the following characters as part of the file name or path:\n" + new string(Path.InvalidPathChars);
				MessageBox.Show(lMessage, "SurveyToGo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				errorProvider1.SetError(textBoxResultAttachmentsDirectory, lMessage);
			}
			else
			{
				errorProvider1.SetError(textBoxResultAttachmentsDirectory, string.Empty);
			}
		}

		private void chkIncludeAttachList_CheckedChanged(object sender, System.EventArgs e)
		{
			this.txtAttachListPath.Enabled = this.chkIncludeAttachList.Checked;
			this.btnBrowseForAttachList.Enabled = this.chkIncludeAttachList.Checked;	
		}

		private void btnBrowseForAttachList_Click(object sender, System.EventArgs e)
		{
			if (this.sfdAttachList.ShowDialog() == DialogResult.OK)
			{
				this.txtAttachListPath.Text = this.sfdAttachList.FileName;
			}	
		}

		/// <summary>
		/// The list path passes when its folder exists or its file-name part is blank, e.g. a path
		/// ending in a backslash passes whatever its folder.
		/// </summary>
		private void txtAttachListPath_Validating(object sender, CancelEventArgs e)
		{
			bool exists = false;
			try
			{
				exists = System.IO.Directory.Exists(Path.GetDirectoryName(this.txtAttachListPath.Text));
				exists = exists || Path.GetFileName(this.txtAttachListPath.Text).Trim() == string.Empty;

			}
			catch (Exception ex)
			{
				ex.ToString();
				exists = true;
			}

			if ( ! exists)
			{
				e.Cancel = true;
				string lMessage = "Illegal file name or path.\nPlease be sure not to use the following characters as part of the file name or path:\n" + new string(Path.InvalidPathChars);
				MessageBox.Show(lMessage, "SurveyToGo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				errorProvider1.SetError(this.txtAttachListPath, lMessage);
			}
			else
			{
				errorProvider1.SetError(this.txtAttachListPath, string.Empty);
			}
		}

		/// <summary>
		/// Writes ExportInfo as an XML DataSet with its schema embedded; this page's controls are
		/// not copied in first, so the file holds only what earlier Next steps stored.
		/// </summary>
		private void lnkSaveSettings_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if (this.sfdSetting.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					DataSet ds = mExportInfo.Serialize();
                    if (ds != null)
                    {
                        ds.WriteXml(this.sfdSetting.FileName, XmlWriteMode.WriteSchema);
                    }
                    else
                    {
                        MessageBox.Show("Could not save settings", "SurveyToGo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
				}
				catch (Exception exp)
				{
					MessageBox.Show("Could not save settings: " + exp.Message, "SurveyToGo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}

			}	
		}

		private void chkWithChildren_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkChildrenDefault.Enabled = this.chkWithChildren.Checked;
		}

		/// <summary>
		/// Builds an STGCMDLine export command from the logged-in user, organization, service URL,
		/// survey ID and provider type, with the output folder set to the user's Documents folder
		/// and the password left as a placeholder, then copies it to the clipboard.
		/// </summary>
		private void lnkCreateCmd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            // Any exception is swallowed, so nothing is shown if building or copying the command
            // fails.
            try
            {
                string lCmd = "STGCMDLine.exe /action=export /user=\"{0}\" /pass=\"<CHANGEME>\" /org=\"{1}\" /url=\"{2}\" /surveyid=\"{3}\" /provider={4} /OutputDir=\"{5}\"";
                string lText = string.Format(lCmd, 
                                             SurveyToGo.WebServices.DBMain.UserInfo.UserName,
                                             SurveyToGo.WebServices.DBMain.UserInfo.Organization,
                                             SurveyToGo.WebServices.DBMain.BaseURL,
                                             this.mExportInfo.Survey.ID,
                                             this.mExportInfo.GetProviderType().ToString(),
                                             Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                Clipboard.SetText(lText);

                MessageBox.Show(this, "The following was copied to the clipboard:\r\n" + lText, "SurveyToGo", MessageBoxButtons.OK);
            }
            catch
            {
            }
		}
	}
}
