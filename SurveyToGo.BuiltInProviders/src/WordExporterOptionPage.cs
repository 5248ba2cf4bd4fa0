/*
 * Edits the Word exporter's options on a wizard page, backed by a dictionary shared with the
 * caller. Each time the page is shown, WritePage fills the controls from that dictionary. On Next,
 * ReadProps writes them back under eExportOptions names. Check box handlers chain the enabled
 * states: the default-template box gates the path field and browse button, and the separate-files
 * box gates the count box, which in turn gates the count spinner. A link copies the embedded
 * default XSLT to a file the user picks, using CopyTo.
 */
#region Using directives

using System;
using System.IO;
using System.Reflection;
using System.Collections.Specialized;

using Lorbenix.UILib.Wizard;
using System.Windows.Forms;

#endregion

namespace SurveyToGo.BuiltInProviders
{
	public class WordExporterOptionPage : WizPage
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblUseXslt;
		private System.Windows.Forms.TextBox txtExternalXsltFile;
		private System.Windows.Forms.CheckBox chkUseDefaultXslt;
		private System.Windows.Forms.CheckBox chkSeparateFiles;
		private System.Windows.Forms.GroupBox grpXsltFile;
		private System.Windows.Forms.Button btnOpenFileDialog;
		private System.Windows.Forms.GroupBox grpDocumentProps;
		private System.Windows.Forms.CheckBox chkHeader;
		private System.Windows.Forms.CheckBox chkRTL;
		private System.Windows.Forms.OpenFileDialog openXslt;
		private System.Windows.Forms.CheckBox chkHideNullResults;
		private System.Windows.Forms.CheckBox chkExportFullAnswers;
		private System.Windows.Forms.CheckBox chkResultsPerFile;
		private System.Windows.Forms.NumericUpDown numResultsPerFile;
		private System.Windows.Forms.CheckBox chkExportComments;
		private System.Windows.Forms.CheckBox chkUseAttahcmnetName;
		private System.Windows.Forms.CheckBox chkAttachmentWithAnswers;
		private System.Windows.Forms.CheckBox chkEmbbedImages;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown nudHeight;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown nudWidth;
		private System.Windows.Forms.LinkLabel lnkGetDefaultXSLT;
		/// <summary>
		/// Keys are eExportOptions member names as strings. Values are the XSLT path as a string,
		/// boxed bools for flags and boxed ints for image sizes and the per-file count.
		/// </summary>
		HybridDictionary mProps;

		# region Constractor and Destractor

		/// <summary>
		/// The dictionary is held by reference, so ReadProps writes its options straight into the
		/// caller's instance.
		/// </summary>
		public WordExporterOptionPage(HybridDictionary inProps)
		{
			// Controls start with designer defaults, such as the default template and title page
			// checked, until OnBeforeShow replaces them from the dictionary.
			InitializeComponent();
			mProps = inProps;
		}

		/// <summary>
		/// The component container is released only on an explicit dispose, while the base class is
		/// always given the call.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		# endregion

		#region Component Designer generated code

		/// <summary>
		/// Initial Enabled states match what the handlers would set. The path field and browse
		/// button start disabled because the default template is checked, and the count box and
		/// spinner start disabled because separate files is unchecked. The count spinner ranges
		/// from 0 to 9999; the width and height spinners range from 1 to 99999.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblUseXslt = new System.Windows.Forms.Label();
			this.txtExternalXsltFile = new System.Windows.Forms.TextBox();
			this.chkUseDefaultXslt = new System.Windows.Forms.CheckBox();
			this.chkSeparateFiles = new System.Windows.Forms.CheckBox();
			this.grpXsltFile = new System.Windows.Forms.GroupBox();
			this.btnOpenFileDialog = new System.Windows.Forms.Button();
			this.grpDocumentProps = new System.Windows.Forms.GroupBox();
			this.chkHeader = new System.Windows.Forms.CheckBox();
			this.chkRTL = new System.Windows.Forms.CheckBox();
			this.openXslt = new System.Windows.Forms.OpenFileDialog();
			this.chkHideNullResults = new System.Windows.Forms.CheckBox();
			this.chkExportFullAnswers = new System.Windows.Forms.CheckBox();
			this.chkResultsPerFile = new System.Windows.Forms.CheckBox();
			this.numResultsPerFile = new System.Windows.Forms.NumericUpDown();
			this.chkExportComments = new System.Windows.Forms.CheckBox();
			this.chkUseAttahcmnetName = new System.Windows.Forms.CheckBox();
			this.chkAttachmentWithAnswers = new System.Windows.Forms.CheckBox();
			this.chkEmbbedImages = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.nudHeight = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.nudWidth = new System.Windows.Forms.NumericUpDown();
			this.lnkGetDefaultXSLT = new System.Windows.Forms.LinkLabel();
			this.grpXsltFile.SuspendLayout();
			this.grpDocumentProps.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numResultsPerFile)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
			this.SuspendLayout();
			// 
			// lblUseXslt
			// 
			this.lblUseXslt.AutoSize = true;
			this.lblUseXslt.Location = new System.Drawing.Point(6, 46);
			this.lblUseXslt.Name = "lblUseXslt";
			this.lblUseXslt.Size = new System.Drawing.Size(63, 13);
			this.lblUseXslt.TabIndex = 3;
			this.lblUseXslt.Text = "Use xslt file:";
			// 
			// txtExternalXsltFile
			// 
			this.txtExternalXsltFile.Enabled = false;
			this.txtExternalXsltFile.Location = new System.Drawing.Point(75, 43);
			this.txtExternalXsltFile.Name = "txtExternalXsltFile";
			this.txtExternalXsltFile.Size = new System.Drawing.Size(210, 20);
			this.txtExternalXsltFile.TabIndex = 1;
			// 
			// chkUseDefaultXslt
			// 
			this.chkUseDefaultXslt.AutoSize = true;
			this.chkUseDefaultXslt.Checked = true;
			this.chkUseDefaultXslt.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkUseDefaultXslt.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkUseDefaultXslt.Location = new System.Drawing.Point(6, 19);
			this.chkUseDefaultXslt.Name = "chkUseDefaultXslt";
			this.chkUseDefaultXslt.Size = new System.Drawing.Size(123, 18);
			this.chkUseDefaultXslt.TabIndex = 0;
			this.chkUseDefaultXslt.Text = "Use default xslt file.";
			this.chkUseDefaultXslt.CheckedChanged += new System.EventHandler(this.chkUseDefaultXslt_CheckedChanged);
			// 
			// chkSeparateFiles
			// 
			this.chkSeparateFiles.AutoSize = true;
			this.chkSeparateFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSeparateFiles.Location = new System.Drawing.Point(9, 85);
			this.chkSeparateFiles.Name = "chkSeparateFiles";
			this.chkSeparateFiles.Size = new System.Drawing.Size(159, 18);
			this.chkSeparateFiles.TabIndex = 0;
			this.chkSeparateFiles.Text = "Each result in separate file.";
			this.chkSeparateFiles.CheckedChanged += new System.EventHandler(this.chkSeparateFiles_CheckedChanged);
			// 
			// grpXsltFile
			// 
			this.grpXsltFile.Controls.Add(this.lnkGetDefaultXSLT);
			this.grpXsltFile.Controls.Add(this.btnOpenFileDialog);
			this.grpXsltFile.Controls.Add(this.chkUseDefaultXslt);
			this.grpXsltFile.Controls.Add(this.lblUseXslt);
			this.grpXsltFile.Controls.Add(this.txtExternalXsltFile);
			this.grpXsltFile.Location = new System.Drawing.Point(3, 3);
			this.grpXsltFile.Name = "grpXsltFile";
			this.grpXsltFile.Size = new System.Drawing.Size(474, 76);
			this.grpXsltFile.TabIndex = 0;
			this.grpXsltFile.TabStop = false;
			this.grpXsltFile.Text = "XML Translate File";
			// 
			// btnOpenFileDialog
			// 
			this.btnOpenFileDialog.Enabled = false;
			this.btnOpenFileDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
			this.btnOpenFileDialog.Location = new System.Drawing.Point(291, 43);
			this.btnOpenFileDialog.Name = "btnOpenFileDialog";
			this.btnOpenFileDialog.Size = new System.Drawing.Size(48, 20);
			this.btnOpenFileDialog.TabIndex = 2;
			this.btnOpenFileDialog.Text = ". . .";
			this.btnOpenFileDialog.UseVisualStyleBackColor = true;
			this.btnOpenFileDialog.Click += new System.EventHandler(this.btnOpenFileDialog_Click);
			// 
			// grpDocumentProps
			// 
			this.grpDocumentProps.Controls.Add(this.chkHeader);
			this.grpDocumentProps.Controls.Add(this.chkRTL);
			this.grpDocumentProps.Location = new System.Drawing.Point(303, 85);
			this.grpDocumentProps.Name = "grpDocumentProps";
			this.grpDocumentProps.Size = new System.Drawing.Size(174, 71);
			this.grpDocumentProps.TabIndex = 5;
			this.grpDocumentProps.TabStop = false;
			this.grpDocumentProps.Text = "Default xslt Properites";
			// 
			// chkHeader
			// 
			this.chkHeader.AutoSize = true;
			this.chkHeader.Checked = true;
			this.chkHeader.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkHeader.Location = new System.Drawing.Point(6, 43);
			this.chkHeader.Name = "chkHeader";
			this.chkHeader.Size = new System.Drawing.Size(113, 18);
			this.chkHeader.TabIndex = 1;
			this.chkHeader.Text = "Include title page";
			// 
			// chkRTL
			// 
			this.chkRTL.AutoSize = true;
			this.chkRTL.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRTL.Location = new System.Drawing.Point(6, 19);
			this.chkRTL.Name = "chkRTL";
			this.chkRTL.Size = new System.Drawing.Size(84, 18);
			this.chkRTL.TabIndex = 0;
			this.chkRTL.Text = "RTL layout";
			// 
			// openXslt
			// 
			this.openXslt.Filter = "xslt files (*.xslt) | *.xslt";
			// 
			// chkHideNullResults
			// 
			this.chkHideNullResults.AutoSize = true;
			this.chkHideNullResults.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkHideNullResults.Location = new System.Drawing.Point(9, 133);
			this.chkHideNullResults.Name = "chkHideNullResults";
			this.chkHideNullResults.Size = new System.Drawing.Size(115, 18);
			this.chkHideNullResults.TabIndex = 3;
			this.chkHideNullResults.Text = "Hide null answers";
			// 
			// chkExportFullAnswers
			// 
			this.chkExportFullAnswers.AutoSize = true;
			this.chkExportFullAnswers.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkExportFullAnswers.Location = new System.Drawing.Point(130, 133);
			this.chkExportFullAnswers.Name = "chkExportFullAnswers";
			this.chkExportFullAnswers.Size = new System.Drawing.Size(130, 18);
			this.chkExportFullAnswers.TabIndex = 4;
			this.chkExportFullAnswers.Text = "Export full answer list";
			// 
			// chkResultsPerFile
			// 
			this.chkResultsPerFile.AutoSize = true;
			this.chkResultsPerFile.Enabled = false;
			this.chkResultsPerFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkResultsPerFile.Location = new System.Drawing.Point(34, 109);
			this.chkResultsPerFile.Name = "chkResultsPerFile";
			this.chkResultsPerFile.Size = new System.Drawing.Size(104, 18);
			this.chkResultsPerFile.TabIndex = 1;
			this.chkResultsPerFile.Text = "Results per file:";
			this.chkResultsPerFile.CheckedChanged += new System.EventHandler(this.chkResultsPerFile_CheckedChanged);
			this.chkResultsPerFile.EnabledChanged += new System.EventHandler(this.chkResultsPerFile_EnabledChanged);
			// 
			// numResultsPerFile
			// 
			this.numResultsPerFile.Enabled = false;
			this.numResultsPerFile.Location = new System.Drawing.Point(139, 109);
			this.numResultsPerFile.Maximum = new decimal(new int[] {
			9999,
			0,
			0,
			0});
			this.numResultsPerFile.Name = "numResultsPerFile";
			this.numResultsPerFile.Size = new System.Drawing.Size(52, 20);
			this.numResultsPerFile.TabIndex = 6;
			// 
			// chkExportComments
			// 
			this.chkExportComments.AutoSize = true;
			this.chkExportComments.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkExportComments.Location = new System.Drawing.Point(9, 157);
			this.chkExportComments.Name = "chkExportComments";
			this.chkExportComments.Size = new System.Drawing.Size(114, 18);
			this.chkExportComments.TabIndex = 7;
			this.chkExportComments.Text = "Export Comments";
			// 
			// chkUseAttahcmnetName
			// 
			this.chkUseAttahcmnetName.AutoSize = true;
			this.chkUseAttahcmnetName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkUseAttahcmnetName.Location = new System.Drawing.Point(188, 19);
			this.chkUseAttahcmnetName.Name = "chkUseAttahcmnetName";
			this.chkUseAttahcmnetName.Size = new System.Drawing.Size(169, 18);
			this.chkUseAttahcmnetName.TabIndex = 9;
			this.chkUseAttahcmnetName.Text = "Use attachment name as link";
			// 
			// chkAttachmentWithAnswers
			// 
			this.chkAttachmentWithAnswers.AutoSize = true;
			this.chkAttachmentWithAnswers.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkAttachmentWithAnswers.Location = new System.Drawing.Point(9, 19);
			this.chkAttachmentWithAnswers.Name = "chkAttachmentWithAnswers";
			this.chkAttachmentWithAnswers.Size = new System.Drawing.Size(173, 18);
			this.chkAttachmentWithAnswers.TabIndex = 8;
			this.chkAttachmentWithAnswers.Text = "Put attachments with answers";
			// 
			// chkEmbbedImages
			// 
			this.chkEmbbedImages.AutoSize = true;
			this.chkEmbbedImages.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkEmbbedImages.Location = new System.Drawing.Point(9, 44);
			this.chkEmbbedImages.Name = "chkEmbbedImages";
			this.chkEmbbedImages.Size = new System.Drawing.Size(108, 18);
			this.chkEmbbedImages.TabIndex = 10;
			this.chkEmbbedImages.Text = "Embbed Images";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.nudHeight);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.nudWidth);
			this.groupBox1.Controls.Add(this.chkAttachmentWithAnswers);
			this.groupBox1.Controls.Add(this.chkEmbbedImages);
			this.groupBox1.Controls.Add(this.chkUseAttahcmnetName);
			this.groupBox1.Location = new System.Drawing.Point(9, 182);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(468, 68);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Attachments";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(270, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 14;
			this.label2.Text = "Height";
			// 
			// nudHeight
			// 
			this.nudHeight.Location = new System.Drawing.Point(311, 42);
			this.nudHeight.Maximum = new decimal(new int[] {
			99999,
			0,
			0,
			0});
			this.nudHeight.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.nudHeight.Name = "nudHeight";
			this.nudHeight.Size = new System.Drawing.Size(63, 20);
			this.nudHeight.TabIndex = 13;
			this.nudHeight.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(147, 44);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 12;
			this.label1.Text = "Width";
			// 
			// nudWidth
			// 
			this.nudWidth.Location = new System.Drawing.Point(188, 42);
			this.nudWidth.Maximum = new decimal(new int[] {
			99999,
			0,
			0,
			0});
			this.nudWidth.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.nudWidth.Name = "nudWidth";
			this.nudWidth.Size = new System.Drawing.Size(63, 20);
			this.nudWidth.TabIndex = 11;
			this.nudWidth.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// lnkGetDefaultXSLT
			// 
			this.lnkGetDefaultXSLT.AutoSize = true;
			this.lnkGetDefaultXSLT.Location = new System.Drawing.Point(346, 46);
			this.lnkGetDefaultXSLT.Name = "lnkGetDefaultXSLT";
			this.lnkGetDefaultXSLT.Size = new System.Drawing.Size(98, 13);
			this.lnkGetDefaultXSLT.TabIndex = 4;
			this.lnkGetDefaultXSLT.TabStop = true;
			this.lnkGetDefaultXSLT.Text = "Get default XSLT...";
			this.lnkGetDefaultXSLT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetDefaultXSLT_LinkClicked);
			// 
			// WordExporterOptionPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.chkExportComments);
			this.Controls.Add(this.numResultsPerFile);
			this.Controls.Add(this.chkResultsPerFile);
			this.Controls.Add(this.chkExportFullAnswers);
			this.Controls.Add(this.chkHideNullResults);
			this.Controls.Add(this.chkSeparateFiles);
			this.Controls.Add(this.grpDocumentProps);
			this.Controls.Add(this.grpXsltFile);
			this.Header = "Word Exporter Special Options";
			this.Name = "WordExporterOptionPage";
			this.Size = new System.Drawing.Size(483, 289);
			this.grpXsltFile.ResumeLayout(false);
			this.grpXsltFile.PerformLayout();
			this.grpDocumentProps.ResumeLayout(false);
			this.grpDocumentProps.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numResultsPerFile)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		# region Methods
		
		/// <summary>
		/// Every key is rewritten on each call, so earlier values in the dictionary are always
		/// replaced. For example, separate files checked, the count box checked and the spinner at
		/// 25 store 25 under ResultsInFile. Unchecking either box stores -1.
		/// </summary>
		private void ReadProps()
		{
			// The default template is recorded as an empty path, not as a file name.
			if (chkUseDefaultXslt.Checked)
				mProps[SurveyToGo.Providers.eExportOptions.XsltFileName.ToString()] = string.Empty;
			else
				mProps[SurveyToGo.Providers.eExportOptions.XsltFileName.ToString()] = txtExternalXsltFile.Text;

			// Flags are stored as boxed bools, the type WritePage casts back.
			mProps[SurveyToGo.Providers.eExportOptions.WordRTL.ToString()] = chkRTL.Checked;
			mProps[SurveyToGo.Providers.eExportOptions.IncludeTitlePage.ToString()] = chkHeader.Checked;
			mProps[SurveyToGo.Providers.eExportOptions.SeparateWordFiles.ToString()] = chkSeparateFiles.Checked;
			mProps[SurveyToGo.Providers.eExportOptions.HideNullAnswers.ToString()] = chkHideNullResults.Checked;
			mProps[SurveyToGo.Providers.eExportOptions.ExportFullAnswers.ToString()] = chkExportFullAnswers.Checked;
			mProps[SurveyToGo.Providers.eExportOptions.ExportComments.ToString()] = chkExportComments.Checked;
			mProps[SurveyToGo.Providers.eExportOptions.QuestionAttachmentsInAnswers.ToString()] = chkAttachmentWithAnswers.Checked;
			mProps[SurveyToGo.Providers.eExportOptions.UseAttachmentNameAsLink.ToString()] = chkUseAttahcmnetName.Checked;
			mProps[SurveyToGo.Providers.eExportOptions.EmbbedImages.ToString()] = chkEmbbedImages.Checked;
			// The spinners show no decimal places, so the cast keeps the whole value.
			mProps[SurveyToGo.Providers.eExportOptions.EmbbedImageWidth.ToString()] = (int)nudWidth.Value;
			mProps[SurveyToGo.Providers.eExportOptions.EmbbedImageHeight.ToString()] = (int)nudHeight.Value;
			
			// A page count is stored only when both boxes are checked; otherwise -1 is stored, the
			// same value WritePage reads back as "no count".
			if (chkSeparateFiles.Checked && chkResultsPerFile.Checked)
				mProps[SurveyToGo.Providers.eExportOptions.ResultsInFile.ToString()] = (int)numResultsPerFile.Value;
			else
				mProps[SurveyToGo.Providers.eExportOptions.ResultsInFile.ToString()] = -1;
		}

		/// <summary>
		/// Setting Checked raises the CheckedChanged handlers, so enabled states follow as side
		/// effects. Separate files is set before the count box. Its handler enables or disables the
		/// count box, whose EnabledChanged handler then updates the spinner.
		/// </summary>
		private void WritePage()
		{
			// An empty path means the built-in template. Each key read on this page must already
			// exist in mProps, because ToString and the casts below are applied to its value
			// directly.
			if (string.IsNullOrEmpty(mProps[SurveyToGo.Providers.eExportOptions.XsltFileName.ToString()].ToString()))
			{
				// Checking this box raises its handler, which disables the path field and the
				// browse button.
				chkUseDefaultXslt.Checked = true;
				txtExternalXsltFile.Text = string.Empty;
			}
			else
			{
				chkUseDefaultXslt.Checked = false;
				txtExternalXsltFile.Text = mProps[SurveyToGo.Providers.eExportOptions.XsltFileName.ToString()].ToString();
			}
			
			// The casts need a boxed bool under each flag key and a boxed int under each size key.
			// Any other stored type throws InvalidCastException.
			chkRTL.Checked = (bool)mProps[SurveyToGo.Providers.eExportOptions.WordRTL.ToString()];
			chkHeader.Checked = (bool)mProps[SurveyToGo.Providers.eExportOptions.IncludeTitlePage.ToString()];
			chkSeparateFiles.Checked = (bool)mProps[SurveyToGo.Providers.eExportOptions.SeparateWordFiles.ToString()];
			chkHideNullResults.Checked = (bool)mProps[SurveyToGo.Providers.eExportOptions.HideNullAnswers.ToString()];
			chkExportFullAnswers.Checked = (bool)mProps[SurveyToGo.Providers.eExportOptions.ExportFullAnswers.ToString()];
			chkExportComments.Checked = (bool)mProps[SurveyToGo.Providers.eExportOptions.ExportComments.ToString()];
			chkAttachmentWithAnswers.Checked = (bool)mProps[SurveyToGo.Providers.eExportOptions.QuestionAttachmentsInAnswers.ToString()];
			chkUseAttahcmnetName.Checked = (bool)mProps[SurveyToGo.Providers.eExportOptions.UseAttachmentNameAsLink.ToString()];
			chkEmbbedImages.Checked = (bool)mProps[SurveyToGo.Providers.eExportOptions.EmbbedImages.ToString()];

			// Width and height must lie between 1 and 99999, the spinners' range. NumericUpDown
			// throws ArgumentOutOfRangeException for values outside it.
			nudWidth.Value = (int)mProps[SurveyToGo.Providers.eExportOptions.EmbbedImageWidth.ToString()];
			nudHeight.Value = (int)mProps[SurveyToGo.Providers.eExportOptions.EmbbedImageHeight.ToString()];

			// The count is read whether or not separate files is on. Any value other than -1 must
			// lie between 0 and 9999, or the spinner assignment throws.
			int resPerFiles = (int)mProps[SurveyToGo.Providers.eExportOptions.ResultsInFile.ToString()];
			// -1 unchecks the count box and resets the spinner to 0, its lowest allowed value.
			if (resPerFiles == -1)
			{
				chkResultsPerFile.Checked = false;
				numResultsPerFile.Value = 0;
			}
			else
			{
				chkResultsPerFile.Checked = true;
				numResultsPerFile.Value = resPerFiles;
			}
		}

		/// <summary>
		/// Copies src to dest in buffer-sized chunks, starting at src's current position. A
		/// seekable stream already at its end gives a zero-length buffer. The first Read then
		/// returns 0, so nothing is written and the loop stops.
		/// </summary>
		public static void CopyTo(Stream src, Stream dest)
		{
			// The buffer is at most 0x2000 (8192) bytes, or smaller when a seekable stream has
			// less left. For example, 100 bytes remaining gives a 100-byte buffer.
			int size = (src.CanSeek) ? Math.Min((int)(src.Length - src.Position), 0x2000) : 0x2000;
			byte[] buffer = new byte[size];
			int n;
			// A read of 0 marks the end. That final pass writes zero bytes and then leaves the
			// loop.
			do
			{
				n = src.Read(buffer, 0, buffer.Length);
				dest.Write(buffer, 0, n);
			} while (n != 0);
		}

		# endregion

		# region Events
		
		private void chkUseDefaultXslt_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both stay disabled while the built-in template is in use.
			txtExternalXsltFile.Enabled = btnOpenFileDialog.Enabled = !chkUseDefaultXslt.Checked;
		}

		private void btnOpenFileDialog_Click(object sender, System.EventArgs e)
		{
			// A cancelled dialog leaves the current path untouched.
			if (openXslt.ShowDialog() == DialogResult.OK)
				txtExternalXsltFile.Text = openXslt.FileName;
		}

		public override void OnNext()
		{
			// Options are copied into mProps before the base class moves on, so later pages see
			// the current choices.
			ReadProps();
			base.OnNext ();
		}

		public override void OnBeforeShow(NavDirection Direction)
		{
			// Next is always enabled, because every option on this page has a usable value.
			Wizard.NextEnabled = true;
			// Controls are refilled from mProps on every show, so values come back when the user
			// returns to this page.
			WritePage();
			base.OnBeforeShow (Direction);
		}

		private void chkSeparateFiles_CheckedChanged(object sender, System.EventArgs e)
		{
			// Per-file counts apply only when each result goes to its own file.
			chkResultsPerFile.Enabled = chkSeparateFiles.Checked;
		}
		
		/// <summary>
		/// The spinner's enabled state follows the count box.
		/// </summary>
		private void chkResultsPerFile_CheckedChanged(object sender, System.EventArgs e)
		{
			numResultsPerFile.Enabled = chkResultsPerFile.Checked;
		}
		
		/// <summary>
		/// Recomputes the spinner's state whenever the count box is enabled or disabled by the
		/// separate-files option.
		/// </summary>
		private void chkResultsPerFile_EnabledChanged(object sender, System.EventArgs e)
		{
			numResultsPerFile.Enabled = chkResultsPerFile.Checked;
		}
		
		/// <summary>
		/// Asks for a target path, writes the embedded default XSLT there and confirms with a
		/// message box. Any exception inside the try is caught, and then no message is shown.
		/// </summary>
		private void lnkGetDefaultXSLT_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "XSLT Files (*.xslt)|*.xslt";
			saveFileDialog.Title = "Choose file";

			// Passing the parent form as owner makes the dialog modal to the wizard window.
			if (saveFileDialog.ShowDialog(this.ParentForm) == DialogResult.OK)
			{
				try
				{
					// The resource name must match the embedded file's namespace and file name. If
					// it is not found, the stream is null.
					using (Stream io = Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.BuiltInProviders.DefaultExport.xslt"))
					{
						// File.Create overwrites any file already at the chosen path.
						using (FileStream fs = File.Create(saveFileDialog.FileName))
						{
							CopyTo(io, fs);
						}
					}
					// The message appears only after both using blocks have closed their streams,
					// so the file is complete when the user is told.
					MessageBox.Show("File saved to: " + saveFileDialog.FileName);
				}
				catch
				{
				}
			}
		}
		# endregion
	}
}
