/*
 * Builds an options page of question defaults and copies those settings between its controls and
 * OptionsMgr. The constructor creates the controls; LoadOptions then fills each one from an
 * OptionsMgr property, and SaveOptions writes each back. On save, the numeric editors are narrowed
 * to int and the three export radio buttons are folded into one eMSExport value. Both methods read
 * the control fields, so they work only after the constructor has run InitializeComponent.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using SurveyToGo.SurveyModel;
using SurveyToGo.Logic;

namespace SurveyToGo.Builder.Options
{
/// <summary>
/// Options page for question defaults; values move between the controls and OptionsMgr only in
/// LoadOptions and SaveOptions.
/// </summary>
public class OptionPanelQuestions : OptionPanelBase
{
	#region Members

	private SurveyToGo.ControlLib.NumEdit textBoxVarNamrOffset;
	private System.Windows.Forms.Label label13;
	private System.Windows.Forms.GroupBox groupBox2;
	private System.Windows.Forms.GroupBox groupBoxAlignment;
	private System.Windows.Forms.RadioButton radioAlignLeft;
	private System.Windows.Forms.RadioButton radioAlignRight;
	private System.Windows.Forms.CheckBox checkAutoPreview;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.CheckBox checkQuesExclustion;
	private System.Windows.Forms.GroupBox groupBox4;
	private SurveyToGo.ControlLib.NumEdit numDefYes;
	private System.Windows.Forms.Label label1;
	private SurveyToGo.ControlLib.NumEdit numDefNo;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.GroupBox groupBox1;
	private System.Windows.Forms.RadioButton rdoMSBoth;
	private System.Windows.Forms.RadioButton rdoMSChecked;
	private System.Windows.Forms.RadioButton rdoMSVariable;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.TextBox txtDefMissing;
	private System.Windows.Forms.CheckBox chkShowShortID;
	private System.Windows.Forms.CheckBox chkShowReportIdx;
	private System.Windows.Forms.CheckBox chkDetailedListView;

	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	#endregion Members

	#region Constructors

	/// <summary>
	/// Until LoadOptions runs, the page shows the designer defaults: left alignment checked, the
	/// three numeric editors at "1", and no export button checked.
	/// </summary>
	public OptionPanelQuestions()
	{
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();
	}
	#endregion Constructors

	#region Methods

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// Managed components are released only on an explicit Dispose; a finalizer call passes
		// false and reaches only the base class.
		if( disposing )
		{
			if (components != null) 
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
		this.textBoxVarNamrOffset = new SurveyToGo.ControlLib.NumEdit();
		this.label13 = new System.Windows.Forms.Label();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.groupBoxAlignment = new System.Windows.Forms.GroupBox();
		this.radioAlignLeft = new System.Windows.Forms.RadioButton();
		this.radioAlignRight = new System.Windows.Forms.RadioButton();
		this.checkAutoPreview = new System.Windows.Forms.CheckBox();
		this.label7 = new System.Windows.Forms.Label();
		this.checkQuesExclustion = new System.Windows.Forms.CheckBox();
		this.groupBox4 = new System.Windows.Forms.GroupBox();
		this.numDefYes = new SurveyToGo.ControlLib.NumEdit();
		this.label1 = new System.Windows.Forms.Label();
		this.numDefNo = new SurveyToGo.ControlLib.NumEdit();
		this.label2 = new System.Windows.Forms.Label();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.rdoMSBoth = new System.Windows.Forms.RadioButton();
		this.rdoMSChecked = new System.Windows.Forms.RadioButton();
		this.rdoMSVariable = new System.Windows.Forms.RadioButton();
		this.label3 = new System.Windows.Forms.Label();
		this.txtDefMissing = new System.Windows.Forms.TextBox();
		this.chkShowShortID = new System.Windows.Forms.CheckBox();
		this.chkShowReportIdx = new System.Windows.Forms.CheckBox();
		this.chkDetailedListView = new System.Windows.Forms.CheckBox();
		this.groupBoxAlignment.SuspendLayout();
		this.groupBox1.SuspendLayout();
		this.SuspendLayout();
		this.textBoxVarNamrOffset.EmptyValue = new System.Decimal(new int[] {
																				0,
																				0,
																				0,
																				0});
		this.textBoxVarNamrOffset.InputType = SurveyToGo.ControlLib.eSPNumEditType.Integer;
		this.textBoxVarNamrOffset.Location = new System.Drawing.Point(382, 40);
		this.textBoxVarNamrOffset.Max = new System.Decimal(new int[] {
																		 -1,
																		 -1,
																		 -1,
																		 0});
		this.textBoxVarNamrOffset.Min = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 0});
		this.textBoxVarNamrOffset.Name = "textBoxVarNamrOffset";
		this.textBoxVarNamrOffset.Size = new System.Drawing.Size(40, 20);
		this.textBoxVarNamrOffset.TabIndex = 138;
		this.textBoxVarNamrOffset.Text = "1";
		// 
		// label13
		// 
		this.label13.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.label13.Location = new System.Drawing.Point(254, 32);
		this.label13.Name = "label13";
		this.label13.Size = new System.Drawing.Size(128, 32);
		this.label13.TabIndex = 139;
		this.label13.Text = "Offset for auto codes and variable names:";
		// 
		// groupBox2
		// 
		this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.groupBox2.Location = new System.Drawing.Point(64, 8);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(355, 8);
		this.groupBox2.TabIndex = 133;
		this.groupBox2.TabStop = false;
		// 
		// groupBoxAlignment
		// 
		this.groupBoxAlignment.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.radioAlignLeft,
																						this.radioAlignRight});
		this.groupBoxAlignment.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.groupBoxAlignment.Location = new System.Drawing.Point(24, 178);
		this.groupBoxAlignment.Name = "groupBoxAlignment";
		this.groupBoxAlignment.Size = new System.Drawing.Size(211, 42);
		this.groupBoxAlignment.TabIndex = 137;
		this.groupBoxAlignment.TabStop = false;
		this.groupBoxAlignment.Text = "Default question alignment";
		// 
		// radioAlignLeft
		// 
		this.radioAlignLeft.Checked = true;
		this.radioAlignLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.radioAlignLeft.Location = new System.Drawing.Point(16, 18);
		this.radioAlignLeft.Name = "radioAlignLeft";
		this.radioAlignLeft.Size = new System.Drawing.Size(48, 16);
		this.radioAlignLeft.TabIndex = 10;
		this.radioAlignLeft.TabStop = true;
		this.radioAlignLeft.Text = "&Left";
		// 
		// radioAlignRight
		// 
		this.radioAlignRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.radioAlignRight.Location = new System.Drawing.Point(82, 18);
		this.radioAlignRight.Name = "radioAlignRight";
		this.radioAlignRight.Size = new System.Drawing.Size(102, 16);
		this.radioAlignRight.TabIndex = 20;
		this.radioAlignRight.Tag = "DefAlignQuesRight";
		this.radioAlignRight.Text = "&Right (RTL)";
		// 
		// checkAutoPreview
		// 
		this.checkAutoPreview.AutoSize = true;
		this.checkAutoPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.checkAutoPreview.Location = new System.Drawing.Point(24, 32);
		this.checkAutoPreview.Name = "checkAutoPreview";
		this.checkAutoPreview.Size = new System.Drawing.Size(109, 18);
		this.checkAutoPreview.TabIndex = 135;
		this.checkAutoPreview.Tag = "AutoPreview";
		this.checkAutoPreview.Text = "Auto &Previewing";
		// 
		// label7
		// 
		this.label7.AutoSize = true;
		this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.label7.Location = new System.Drawing.Point(8, 8);
		this.label7.Name = "label7";
		this.label7.Size = new System.Drawing.Size(54, 13);
		this.label7.TabIndex = 134;
		this.label7.Text = "Questions";
		// 
		// checkQuesExclustion
		// 
		this.checkQuesExclustion.AutoSize = true;
		this.checkQuesExclustion.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.checkQuesExclustion.Location = new System.Drawing.Point(24, 57);
		this.checkQuesExclustion.Name = "checkQuesExclustion";
		this.checkQuesExclustion.Size = new System.Drawing.Size(155, 18);
		this.checkQuesExclustion.TabIndex = 136;
		this.checkQuesExclustion.Tag = "QuestionsExclution";
		this.checkQuesExclustion.Text = "Allow Questions &Exclusion";
		// 
		// groupBox4
		// 
		this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.groupBox4.Location = new System.Drawing.Point(8, 328);
		this.groupBox4.Name = "groupBox4";
		this.groupBox4.Size = new System.Drawing.Size(411, 8);
		this.groupBox4.TabIndex = 1002;
		this.groupBox4.TabStop = false;
		// 
		// numDefYes
		// 
		this.numDefYes.EmptyValue = new System.Decimal(new int[] {
																	 0,
																	 0,
																	 0,
																	 0});
		this.numDefYes.InputType = SurveyToGo.ControlLib.eSPNumEditType.Integer;
		this.numDefYes.Location = new System.Drawing.Point(382, 80);
		this.numDefYes.Max = new System.Decimal(new int[] {
															  -1,
															  -1,
															  -1,
															  0});
		this.numDefYes.Min = new System.Decimal(new int[] {
															  0,
															  0,
															  0,
															  0});
		this.numDefYes.Name = "numDefYes";
		this.numDefYes.Size = new System.Drawing.Size(40, 20);
		this.numDefYes.TabIndex = 1003;
		this.numDefYes.Text = "1";
		// 
		// label1
		// 
		this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.label1.Location = new System.Drawing.Point(254, 80);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(128, 24);
		this.label1.TabIndex = 1004;
		this.label1.Text = "Default \"Yes\" coding";
		// 
		// numDefNo
		// 
		this.numDefNo.EmptyValue = new System.Decimal(new int[] {
																	0,
																	0,
																	0,
																	0});
		this.numDefNo.InputType = SurveyToGo.ControlLib.eSPNumEditType.Integer;
		this.numDefNo.Location = new System.Drawing.Point(382, 120);
		this.numDefNo.Max = new System.Decimal(new int[] {
															 -1,
															 -1,
															 -1,
															 0});
		this.numDefNo.Min = new System.Decimal(new int[] {
															 0,
															 0,
															 0,
															 0});
		this.numDefNo.Name = "numDefNo";
		this.numDefNo.Size = new System.Drawing.Size(40, 20);
		this.numDefNo.TabIndex = 1005;
		this.numDefNo.Text = "1";
		// 
		// label2
		// 
		this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.label2.Location = new System.Drawing.Point(254, 120);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(128, 24);
		this.label2.TabIndex = 1006;
		this.label2.Text = "Default \"No\" coding";
		// 
		// groupBox1
		// 
		this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.rdoMSBoth,
																				this.rdoMSChecked,
																				this.rdoMSVariable});
		this.groupBox1.Location = new System.Drawing.Point(24, 226);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(211, 100);
		this.groupBox1.TabIndex = 1007;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Default MultiSelect Export";
		// 
		// rdoMSBoth
		// 
		this.rdoMSBoth.AutoSize = true;
		this.rdoMSBoth.Location = new System.Drawing.Point(16, 65);
		this.rdoMSBoth.Name = "rdoMSBoth";
		this.rdoMSBoth.Size = new System.Drawing.Size(106, 17);
		this.rdoMSBoth.TabIndex = 1010;
		this.rdoMSBoth.TabStop = true;
		this.rdoMSBoth.Text = "Export both ways";
		this.rdoMSBoth.UseVisualStyleBackColor = true;
		// 
		// rdoMSChecked
		// 
		this.rdoMSChecked.AutoSize = true;
		this.rdoMSChecked.Location = new System.Drawing.Point(16, 42);
		this.rdoMSChecked.Name = "rdoMSChecked";
		this.rdoMSChecked.Size = new System.Drawing.Size(159, 17);
		this.rdoMSChecked.TabIndex = 1009;
		this.rdoMSChecked.TabStop = true;
		this.rdoMSChecked.Text = "Export checked/unchecked";
		this.rdoMSChecked.UseVisualStyleBackColor = true;
		// 
		// rdoMSVariable
		// 
		this.rdoMSVariable.AutoSize = true;
		this.rdoMSVariable.Location = new System.Drawing.Point(16, 19);
		this.rdoMSVariable.Name = "rdoMSVariable";
		this.rdoMSVariable.Size = new System.Drawing.Size(182, 17);
		this.rdoMSVariable.TabIndex = 1008;
		this.rdoMSVariable.TabStop = true;
		this.rdoMSVariable.Text = "Export each answer as a variable";
		this.rdoMSVariable.UseVisualStyleBackColor = true;
		// 
		// label3
		// 
		this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.label3.Location = new System.Drawing.Point(254, 157);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(128, 24);
		this.label3.TabIndex = 1009;
		this.label3.Text = "Default missing value";
		// 
		// txtDefMissing
		// 
		this.txtDefMissing.Location = new System.Drawing.Point(382, 160);
		this.txtDefMissing.Name = "txtDefMissing";
		this.txtDefMissing.Size = new System.Drawing.Size(40, 20);
		this.txtDefMissing.TabIndex = 1010;
		// 
		// chkShowShortID
		// 
		this.chkShowShortID.AutoSize = true;
		this.chkShowShortID.Location = new System.Drawing.Point(24, 82);
		this.chkShowShortID.Name = "chkShowShortID";
		this.chkShowShortID.Size = new System.Drawing.Size(95, 17);
		this.chkShowShortID.TabIndex = 1011;
		this.chkShowShortID.Text = "Show Short ID";
		this.chkShowShortID.UseVisualStyleBackColor = true;
		// 
		// chkShowReportIdx
		// 
		this.chkShowReportIdx.AutoSize = true;
		this.chkShowReportIdx.Location = new System.Drawing.Point(24, 106);
		this.chkShowReportIdx.Name = "chkShowReportIdx";
		this.chkShowReportIdx.Size = new System.Drawing.Size(117, 17);
		this.chkShowReportIdx.TabIndex = 1012;
		this.chkShowReportIdx.Text = "Show Report Index";
		this.chkShowReportIdx.UseVisualStyleBackColor = true;
		// 
		// chkDetailedListView
		// 
		this.chkDetailedListView.AutoSize = true;
		this.chkDetailedListView.Location = new System.Drawing.Point(24, 129);
		this.chkDetailedListView.Name = "chkDetailedListView";
		this.chkDetailedListView.Size = new System.Drawing.Size(131, 17);
		this.chkDetailedListView.TabIndex = 1013;
		this.chkDetailedListView.Text = "Show Answers Details";
		this.chkDetailedListView.UseVisualStyleBackColor = true;
		// 
		// OptionPanelQuestions
		// 
		this.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.chkDetailedListView,
																	  this.chkShowReportIdx,
																	  this.chkShowShortID,
																	  this.txtDefMissing,
																	  this.label3,
																	  this.groupBox1,
																	  this.numDefNo,
																	  this.label2,
																	  this.numDefYes,
																	  this.label1,
																	  this.groupBox4,
																	  this.textBoxVarNamrOffset,
																	  this.label13,
																	  this.groupBox2,
																	  this.groupBoxAlignment,
																	  this.checkAutoPreview,
																	  this.label7,
																	  this.checkQuesExclustion});
		this.Name = "OptionPanelQuestions";
		this.Size = new System.Drawing.Size(574, 350);
		this.groupBoxAlignment.ResumeLayout(false);
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	#endregion

	/// <summary>
	/// Every control is overwritten, so calling this again discards any edits not yet saved.
	/// </summary>
	public override void LoadOptions()
	{
		checkAutoPreview.Checked = OptionsMgr.AutoPreview;
		checkQuesExclustion.Checked = OptionsMgr.AllowQuesExclution;
		// Alignment is a single flag: left is implied whenever the right button is unchecked.
		radioAlignRight.Checked = OptionsMgr.DefAlignQuesRight;
		// Numbers are pushed in as text through ToString, while SaveOptions reads them back
		// through Value, not Text.
		textBoxVarNamrOffset.Text = OptionsMgr.AutoVarNameOffset.ToString();
		numDefYes.Text = OptionsMgr.DefYesCoding.ToString();
		numDefNo.Text = OptionsMgr.DefNoCoding.ToString();
		txtDefMissing.Text = OptionsMgr.DefMissingValue;
		chkShowShortID.Checked = OptionsMgr.ShowShortID;
		chkShowReportIdx.Checked = OptionsMgr.ShowReportIndex;
		chkDetailedListView.Checked = OptionsMgr.ShowDetailAnswerListView;

		// No default branch: an unlisted value leaves the export buttons as they are, and with
		// none checked SaveOptions stores Variable.
		switch(OptionsMgr.DefMSExport)
		{
			case eMSExport.Both:
				rdoMSBoth.Checked = true;
				break;

			case eMSExport.Checked:
				rdoMSChecked.Checked = true;
				break;

			case eMSExport.Variable:
				rdoMSVariable.Checked = true;
				break;
		}
	}

	/// <summary>
	/// Every setting is written, changed or not, so a caller cannot tell from OptionsMgr which
	/// values the user touched.
	/// </summary>
	public override void SaveOptions()
	{
		OptionsMgr.AutoPreview = checkAutoPreview.Checked;
		OptionsMgr.AllowQuesExclution = checkQuesExclustion.Checked;
		// radioAlignLeft is never read here; because both buttons sit in groupBoxAlignment,
		// checking one clears the other, so this single flag is enough.
		OptionsMgr.DefAlignQuesRight = radioAlignRight.Checked;
		// Value is a decimal narrowed by (int); above int.MaxValue the cast throws
		// OverflowException. The offset editor's minimum is 1, the coding editors' 0.
		OptionsMgr.AutoVarNameOffset = (int)textBoxVarNamrOffset.Value;
		OptionsMgr.DefYesCoding = (int)numDefYes.Value;
		OptionsMgr.DefNoCoding = (int)numDefNo.Value;
		// The missing value is free text and is stored as typed, empty included.
		OptionsMgr.DefMissingValue = txtDefMissing.Text;
		// These three display toggles are plain booleans with no validation, copied straight
		// across.
		OptionsMgr.ShowShortID = chkShowShortID.Checked;
		OptionsMgr.ShowReportIndex = chkShowReportIdx.Checked;
		OptionsMgr.ShowDetailAnswerListView = chkDetailedListView.Checked;

		// Tested in this order; if no export button is checked, Variable is the fallback.
		if(rdoMSBoth.Checked)
		{
			OptionsMgr.DefMSExport = eMSExport.Both;
		}
		else if(rdoMSChecked.Checked)
		{
			OptionsMgr.DefMSExport = eMSExport.Checked;
		}
		else
		{
			OptionsMgr.DefMSExport = eMSExport.Variable;
		}
	}
	#endregion Methods

	#region Properties

	/// <summary>
	/// Overrides the base with the fixed name "Questions" for this page.
	/// </summary>
	public override string PageName
	{
		get{return "Questions";}
	}
	#endregion Properties

}
}
