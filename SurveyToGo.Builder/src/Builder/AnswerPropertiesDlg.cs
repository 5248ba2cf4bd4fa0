/*
 * Edits one survey answer in a modal dialog. It covers the text, variable name and checked and
 * unchecked codes, plus, for concrete Answer objects, the other-specify, exclusive, random, inline
 * and input-type settings kept on the answer and its question. The constructor builds the
 * controls, and Init fills them from the answer while change events are muted. Later edits set a
 * changed flag. On OK, a changed dialog raises AnswerDataChange so listeners can reject new
 * variable names, then asks about a second other-specify answer in MultiSelect questions, and only
 * then UpdateAnswer writes the controls back; Cancel never calls UpdateAnswer.
 */
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.Builder
{
  public class AnswerPropertiesDlg : Form
  {
    /// <summary>
    /// The answer being edited. Init reads it and UpdateAnswer writes it, and whether it is a
    /// concrete Answer decides which settings the dialog handles.
    /// </summary>
    protected IAnswer mAnswer;
    /// <summary>
    /// Set by AnswerData_Changed, SetGroupOtherSpecify and the image link. The code boxes have no
    /// change handler, so editing only the codes leaves this false.
    /// </summary>
    protected bool mAnswerDataChanged;
    protected bool mIgnoreChangeEvents;
    /// <summary>
    /// Used here only to open the image properties dialog.
    /// </summary>
    protected SurveyEngine mSurveyEngine;
    private Label label1;
    private Label label2;
    private Button buttonOK;
    private Button buttonCancel;
    private Label label3;
    private TextBox textBoxAnswerText;
    private Label label5;
    private Label label6;
    private Label labelAnswerIdx;
    private Label label4;
    private TextBox textBoxVarName;
    private GroupBox groupBoxCoding;
    private Label labelQuestionText;
    private NumericUpDown upDownUnChecked;
    private NumericUpDown upDownChecked;
    private Label label7;
    private CheckBox checkOtherSpecify;
    private TextBox textBoxOtherSpecVarName;
    private IContainer components;
    private CheckBox chkDoNotRandom;
    private CheckBox chkIsExclusive;
    private CheckBox chkKeepSameLine;
    private Label lblInputType;
    private ComboBox ddlInputStyle;
    private LinkLabel lnkImageProperties;
    private GroupBox groupOtherSpecify;

    /// <summary>
    /// Raised only from buttonOK_Click. A handler rejects the edit by setting Cancel and
    /// ErrorMessage on the AnswerEventArgs it receives, and the dialog then shows that message.
    /// </summary>
    public event EventHandler AnswerDataChange;

    /// <summary>
    /// With no subscribers nothing is raised, and buttonOK_Click goes on to check Cancel on the
    /// arguments it built itself.
    /// </summary>
    protected void OnAnswerDataChange(AnswerEventArgs e)
    {
      if (this.AnswerDataChange == null)
        return;
      this.AnswerDataChange(this, e);
    }

    /// <summary>
    /// InitializeComponent must run first, because Init writes into the controls it creates.
    /// </summary>
    public AnswerPropertiesDlg(SurveyEngine inSurveyEngine, IAnswer inAnswer)
    {
      this.InitializeComponent();
      this.mSurveyEngine = inSurveyEngine;
      this.mAnswer = inAnswer;
      this.Init();
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and wires the controls. Both code boxes accept -1,000,000 to 1,000,000, and the
    /// checked code starts at 1. The other-specify checkbox and group start disabled until Init
    /// decides otherwise.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (AnswerPropertiesDlg));
      this.buttonOK = new Button();
      this.buttonCancel = new Button();
      this.label1 = new Label();
      this.label2 = new Label();
      this.label3 = new Label();
      this.textBoxAnswerText = new TextBox();
      this.label5 = new Label();
      this.label6 = new Label();
      this.labelAnswerIdx = new Label();
      this.label4 = new Label();
      this.textBoxVarName = new TextBox();
      this.groupBoxCoding = new GroupBox();
      this.upDownUnChecked = new NumericUpDown();
      this.upDownChecked = new NumericUpDown();
      this.labelQuestionText = new Label();
      this.groupOtherSpecify = new GroupBox();
      this.ddlInputStyle = new ComboBox();
      this.lblInputType = new Label();
      this.chkKeepSameLine = new CheckBox();
      this.label7 = new Label();
      this.textBoxOtherSpecVarName = new TextBox();
      this.checkOtherSpecify = new CheckBox();
      this.chkDoNotRandom = new CheckBox();
      this.chkIsExclusive = new CheckBox();
      this.lnkImageProperties = new LinkLabel();
      this.groupBoxCoding.SuspendLayout();
      this.upDownUnChecked.BeginInit();
      this.upDownChecked.BeginInit();
      this.groupOtherSpecify.SuspendLayout();
      this.SuspendLayout();
      this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonOK.FlatStyle = FlatStyle.System;
      this.buttonOK.Location = new Point(288, 286);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new Size(75, 23);
      this.buttonOK.TabIndex = 0;
      this.buttonOK.Text = "OK";
      this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
      this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonCancel.DialogResult = DialogResult.Cancel;
      this.buttonCancel.FlatStyle = FlatStyle.System;
      this.buttonCancel.Location = new Point(369, 286);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new Size(75, 23);
      this.buttonCancel.TabIndex = 1;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
      this.label1.AutoSize = true;
      this.label1.FlatStyle = FlatStyle.System;
      this.label1.Location = new Point(16, 90);
      this.label1.Name = "label1";
      this.label1.Size = new Size(79, 14);
      this.label1.TabIndex = 2;
      this.label1.Text = "Checked code:";
      this.label2.AutoSize = true;
      this.label2.FlatStyle = FlatStyle.System;
      this.label2.Location = new Point(16, 58);
      this.label2.Name = "label2";
      this.label2.Size = new Size(96, 14);
      this.label2.TabIndex = 2;
      this.label2.Text = "Un-Checked code:";
      this.label3.AutoSize = true;
      this.label3.FlatStyle = FlatStyle.System;
      this.label3.Location = new Point(16, 88);
      this.label3.Name = "label3";
      this.label3.Size = new Size(74, 14);
      this.label3.TabIndex = 5;
      this.label3.Text = "Answer Text:";
      this.textBoxAnswerText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.textBoxAnswerText.Location = new Point(104, 86);
      this.textBoxAnswerText.Name = "textBoxAnswerText";
      this.textBoxAnswerText.ReadOnly = true;
      this.textBoxAnswerText.Size = new Size(342, 21);
      this.textBoxAnswerText.TabIndex = 7;
      this.label5.AutoSize = true;
      this.label5.FlatStyle = FlatStyle.System;
      this.label5.Location = new Point(16, 8);
      this.label5.Name = "label5";
      this.label5.Size = new Size(53, 14);
      this.label5.TabIndex = 2;
      this.label5.Text = "Question:";
      this.label6.AutoSize = true;
      this.label6.FlatStyle = FlatStyle.System;
      this.label6.Location = new Point(16, 64);
      this.label6.Name = "label6";
      this.label6.Size = new Size(79, 14);
      this.label6.TabIndex = 4;
      this.label6.Text = "Answer Index:";
      this.labelAnswerIdx.AutoSize = true;
      this.labelAnswerIdx.FlatStyle = FlatStyle.System;
      this.labelAnswerIdx.Location = new Point(112, 64);
      this.labelAnswerIdx.Name = "labelAnswerIdx";
      this.labelAnswerIdx.Size = new Size(13, 14);
      this.labelAnswerIdx.TabIndex = 6;
      this.labelAnswerIdx.Text = "0";
      this.label4.AutoSize = true;
      this.label4.FlatStyle = FlatStyle.System;
      this.label4.Location = new Point(16, 26);
      this.label4.Name = "label4";
      this.label4.Size = new Size(80, 14);
      this.label4.TabIndex = 2;
      this.label4.Text = "Variable Name:";
      this.textBoxVarName.Location = new Point(136, 24);
      this.textBoxVarName.Name = "textBoxVarName";
      this.textBoxVarName.Size = new Size(80, 21);
      this.textBoxVarName.TabIndex = 0;
      this.textBoxVarName.TextChanged += new EventHandler(this.AnswerData_Changed);
      this.groupBoxCoding.Controls.Add(this.upDownUnChecked);
      this.groupBoxCoding.Controls.Add(this.label2);
      this.groupBoxCoding.Controls.Add(this.label1);
      this.groupBoxCoding.Controls.Add(this.label4);
      this.groupBoxCoding.Controls.Add(this.textBoxVarName);
      this.groupBoxCoding.Controls.Add(this.upDownChecked);
      this.groupBoxCoding.FlatStyle = FlatStyle.System;
      this.groupBoxCoding.Location = new Point(8, 112);
      this.groupBoxCoding.Name = "groupBoxCoding";
      this.groupBoxCoding.Size = new Size(232, 121);
      this.groupBoxCoding.TabIndex = 8;
      this.groupBoxCoding.TabStop = false;
      this.groupBoxCoding.Text = "Answer Codes:";
      this.upDownUnChecked.Location = new Point(136, 56);
      this.upDownUnChecked.Maximum = new Decimal(new int[4]
      {
        1000000,
        0,
        0,
        0
      });
      this.upDownUnChecked.Minimum = new Decimal(new int[4]
      {
        1000000,
        0,
        0,
        int.MinValue
      });
      this.upDownUnChecked.Name = "upDownUnChecked";
      this.upDownUnChecked.Size = new Size(80, 21);
      this.upDownUnChecked.TabIndex = 1;
      this.upDownChecked.Location = new Point(136, 88);
      this.upDownChecked.Maximum = new Decimal(new int[4]
      {
        1000000,
        0,
        0,
        0
      });
      this.upDownChecked.Minimum = new Decimal(new int[4]
      {
        1000000,
        0,
        0,
        int.MinValue
      });
      this.upDownChecked.Name = "upDownChecked";
      this.upDownChecked.Size = new Size(80, 21);
      this.upDownChecked.TabIndex = 2;
      this.upDownChecked.Value = new Decimal(new int[4]
      {
        1,
        0,
        0,
        0
      });
      this.labelQuestionText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.labelQuestionText.FlatStyle = FlatStyle.System;
      this.labelQuestionText.Font = new Font("Verdana", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 177);
      this.labelQuestionText.Location = new Point(16, 24);
      this.labelQuestionText.Name = "labelQuestionText";
      this.labelQuestionText.Size = new Size(422, 32);
      this.labelQuestionText.TabIndex = 3;
      this.labelQuestionText.Text = "[Question Text]";
      this.groupOtherSpecify.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.groupOtherSpecify.Controls.Add(this.ddlInputStyle);
      this.groupOtherSpecify.Controls.Add(this.lblInputType);
      this.groupOtherSpecify.Controls.Add(this.chkKeepSameLine);
      this.groupOtherSpecify.Controls.Add(this.label7);
      this.groupOtherSpecify.Controls.Add(this.textBoxOtherSpecVarName);
      this.groupOtherSpecify.Enabled = false;
      this.groupOtherSpecify.FlatStyle = FlatStyle.System;
      this.groupOtherSpecify.Location = new Point(248, 112);
      this.groupOtherSpecify.Name = "groupOtherSpecify";
      this.groupOtherSpecify.Size = new Size(198, 121);
      this.groupOtherSpecify.TabIndex = 10;
      this.groupOtherSpecify.TabStop = false;
      this.ddlInputStyle.DropDownStyle = ComboBoxStyle.DropDownList;
      this.ddlInputStyle.FormattingEnabled = true;
      this.ddlInputStyle.Items.AddRange(new object[4]
      {
        "Normal Textbox",
        "Big Textbox",
        "Numeric",
        "Integer"
      });
      this.ddlInputStyle.Location = new Point(71, 49);
      this.ddlInputStyle.Name = "ddlInputStyle";
      this.ddlInputStyle.Size = new Size(121, 22);
      this.ddlInputStyle.TabIndex = 6;
      this.ddlInputStyle.SelectedIndexChanged += new EventHandler(this.AnswerData_Changed);
      this.lblInputType.AutoSize = true;
      this.lblInputType.FlatStyle = FlatStyle.System;
      this.lblInputType.Location = new Point(6, 52);
      this.lblInputType.Name = "lblInputType";
      this.lblInputType.Size = new Size(60, 14);
      this.lblInputType.TabIndex = 5;
      this.lblInputType.Text = "Input Type:";
      this.chkKeepSameLine.AutoSize = true;
      this.chkKeepSameLine.Location = new Point(6, 77);
      this.chkKeepSameLine.Name = "chkKeepSameLine";
      this.chkKeepSameLine.Size = new Size(92, 18);
      this.chkKeepSameLine.TabIndex = 1;
      this.chkKeepSameLine.Text = "Textbox inline";
      this.chkKeepSameLine.UseVisualStyleBackColor = true;
      this.chkKeepSameLine.CheckedChanged += new EventHandler(this.AnswerData_Changed);
      this.label7.AutoSize = true;
      this.label7.FlatStyle = FlatStyle.System;
      this.label7.Location = new Point(6, 24);
      this.label7.Name = "label7";
      this.label7.Size = new Size(80, 14);
      this.label7.TabIndex = 4;
      this.label7.Text = "Variable Name:";
      this.textBoxOtherSpecVarName.Location = new Point(104, 22);
      this.textBoxOtherSpecVarName.Name = "textBoxOtherSpecVarName";
      this.textBoxOtherSpecVarName.Size = new Size(88, 21);
      this.textBoxOtherSpecVarName.TabIndex = 0;
      this.textBoxOtherSpecVarName.TextChanged += new EventHandler(this.AnswerData_Changed);
      this.checkOtherSpecify.Enabled = false;
      this.checkOtherSpecify.FlatStyle = FlatStyle.System;
      this.checkOtherSpecify.Location = new Point(256, 112);
      this.checkOtherSpecify.Name = "checkOtherSpecify";
      this.checkOtherSpecify.Size = new Size(108, 16);
      this.checkOtherSpecify.TabIndex = 9;
      this.checkOtherSpecify.Text = "Other (Specify)";
      this.checkOtherSpecify.CheckedChanged += new EventHandler(this.checkOtherSpecify_CheckedChanged);
      this.chkDoNotRandom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.chkDoNotRandom.AutoSize = true;
      this.chkDoNotRandom.Location = new Point(16, 288);
      this.chkDoNotRandom.Name = "chkDoNotRandom";
      this.chkDoNotRandom.Size = new Size(96, 18);
      this.chkDoNotRandom.TabIndex = 12;
      this.chkDoNotRandom.Text = "Do not random";
      this.chkDoNotRandom.UseVisualStyleBackColor = true;
      this.chkDoNotRandom.CheckedChanged += new EventHandler(this.AnswerData_Changed);
      this.chkIsExclusive.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.chkIsExclusive.AutoSize = true;
      this.chkIsExclusive.Location = new Point(16, 267);
      this.chkIsExclusive.Name = "chkIsExclusive";
      this.chkIsExclusive.Size = new Size(115, 18);
      this.chkIsExclusive.TabIndex = 11;
      this.chkIsExclusive.Text = "Exclusive Answer";
      this.chkIsExclusive.UseVisualStyleBackColor = true;
      this.chkIsExclusive.CheckedChanged += new EventHandler(this.AnswerData_Changed);
      this.lnkImageProperties.AutoSize = true;
      this.lnkImageProperties.Location = new Point(16, 240);
      this.lnkImageProperties.Name = "lnkImageProperties";
      this.lnkImageProperties.Size = new Size(102, 18);
      this.lnkImageProperties.TabIndex = 13;
      this.lnkImageProperties.TabStop = true;
      this.lnkImageProperties.Text = "Image Properties";
      this.lnkImageProperties.UseCompatibleTextRendering = true;
      this.lnkImageProperties.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkImageProperties_LinkClicked);
      this.AcceptButton = this.buttonOK;
      this.AutoScaleBaseSize = new Size(6, 14);
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new Size(456, 316);
      this.Controls.Add(this.lnkImageProperties);
      this.Controls.Add(this.chkIsExclusive);
      this.Controls.Add(this.chkDoNotRandom);
      this.Controls.Add(this.checkOtherSpecify);
      this.Controls.Add(this.groupOtherSpecify);
      this.Controls.Add(this.labelQuestionText);
      this.Controls.Add(this.groupBoxCoding);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.textBoxAnswerText);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.labelAnswerIdx);
      this.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 177);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AnswerPropertiesDlg";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = SizeGripStyle.Hide;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Answer Properties";
      this.groupBoxCoding.ResumeLayout(false);
      this.groupBoxCoding.PerformLayout();
      this.upDownUnChecked.EndInit();
      this.upDownChecked.EndInit();
      this.groupOtherSpecify.ResumeLayout(false);
      this.groupOtherSpecify.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private void Init()
    {
      // The checkbox is hidden, yet Init loads its value and UpdateAnswer saves it, so the stored
      // value passes through unchanged.
      this.chkKeepSameLine.Visible = false;
      // Every control is filled while this flag is set, so AnswerData_Changed and
      // SetGroupOtherSpecify do not mark the answer as changed. It must be cleared at the end, or
      // later edits would go unnoticed.
      this.mIgnoreChangeEvents = true;
      this.labelQuestionText.Text = this.mAnswer.Question.mText;
      // The stored index starts at 0, but the user sees it counted from 1.
      this.labelAnswerIdx.Text = (this.mAnswer.Index + 1).ToString();
      this.textBoxAnswerText.Text = this.mAnswer.Text;
      this.textBoxVarName.Text = this.mAnswer.VariableName;
      // The stored codes must lie in the range set in InitializeComponent, because NumericUpDown
      // throws for a value outside it.
      this.upDownUnChecked.Value = this.mAnswer.CodingUnChecked;
      this.upDownChecked.Value = this.mAnswer.CodingChecked;
      // Codes can be edited only when the question codes answers separately or exports both ways.
      // A question on a scale (ScaleID other than -1) also locks both code boxes.
      this.groupBoxCoding.Enabled = this.mAnswer.Question.CodeAnsSepartly || this.mAnswer.Question.ExportBothWays;
      if (this.mAnswer.Question.ScaleID != -1)
      {
        this.upDownUnChecked.Enabled = false;
        this.upDownChecked.Enabled = false;
      }
      this.lnkImageProperties.Enabled = false;
      // The other-specify, exclusive, random, input-type and image settings exist only on the
      // concrete Answer type. Any other IAnswer gets only the text, name and codes.
      Answer mAnswer = this.mAnswer as Answer;
      if (mAnswer != null)
      {
        // For numeric questions the checkbox stays disabled, but its checked state is still loaded
        // below.
        if (mAnswer.Question.QuestionType != eQuestionType.eqtNumeric)
          this.checkOtherSpecify.Enabled = true;
        this.chkDoNotRandom.Checked = mAnswer.DoNotRandom;
        this.checkOtherSpecify.Checked = mAnswer.IsOtherSpecify;
        // Called directly because setting Checked to its current value raises no CheckedChanged,
        // so the group is synced in either case.
        this.SetGroupOtherSpecify();
        // This name belongs to the question and is shared by all of its answers.
        this.textBoxOtherSpecVarName.Text = mAnswer.Question.OtherSpecVarName;
        if (mAnswer.Question.QuestionType == eQuestionType.eqtMultiSelect)
        {
          this.chkIsExclusive.Enabled = true;
          this.chkIsExclusive.Checked = mAnswer.IsExclusive;
        }
        else
          this.chkIsExclusive.Enabled = false;
        this.chkKeepSameLine.Checked = mAnswer.KeepTextBoxInSameLine;
        // Starts from "Normal Textbox" so that a question with none of the three flags shows index
        // 0.
        this.ddlInputStyle.SelectedIndex = 0;
        // The stored flags are checked in the same order that UpdateAnswer maps them: 1 is medium
        // box, 2 is numeric, 3 is integer. If more than one flag is set, the first match wins.
        if (mAnswer.Question.MediumSizeTextBox)
          this.ddlInputStyle.SelectedIndex = 1;
        else if (mAnswer.Question.OnlyNumericInput)
          this.ddlInputStyle.SelectedIndex = 2;
        else if (mAnswer.Question.OnlyIntegerInput)
          this.ddlInputStyle.SelectedIndex = 3;
        // Only FreeFormText and MultiSelect questions keep the Numeric and Integer input types.
        // Index 3 is removed before index 2 so that index 2 still points at "Numeric" when it is
        // removed. If the question has OnlyNumericInput or OnlyIntegerInput set, the index chosen
        // above no longer exists after the removal.
        if (mAnswer.Question.QuestionType != eQuestionType.eqtFreeText && mAnswer.Question.QuestionType != eQuestionType.eqtMultiSelect)
        {
          this.ddlInputStyle.Items.RemoveAt(3);
          this.ddlInputStyle.Items.RemoveAt(2);
        }
        else
          this.lnkImageProperties.Enabled = true;
      }
      this.mIgnoreChangeEvents = false;
    }

    private void UpdateAnswer()
    {
      // The answer text box is read-only, so this writes back the loaded text with spaces trimmed.
      this.mAnswer.Text = this.textBoxAnswerText.Text.Trim();
      this.mAnswer.VariableName = this.textBoxVarName.Text.Trim();
      this.mAnswer.CodingUnChecked = this.upDownUnChecked.Value;
      this.mAnswer.CodingChecked = this.upDownChecked.Value;
      Answer mAnswer = this.mAnswer as Answer;
      if (mAnswer == null)
        return;
      // Unlike the answer's variable name, this value is stored without trimming.
      mAnswer.Question.OtherSpecVarName = this.textBoxOtherSpecVarName.Text;
      // The other-specify flags are reset on the whole question before this answer's flag is set.
      // This leaves this answer as the only one marked.
      if (this.checkOtherSpecify.Checked && mAnswer.Question.QuestionType == eQuestionType.eqtMultiSelect && mAnswer.Question.HasOtherSpecify)
        mAnswer.Question.ResetAllIsOtherSpec();
      mAnswer.IsOtherSpecify = this.checkOtherSpecify.Checked;
      mAnswer.DoNotRandom = this.chkDoNotRandom.Checked;
      mAnswer.IsExclusive = this.chkIsExclusive.Checked;
      mAnswer.KeepTextBoxInSameLine = this.chkKeepSameLine.Checked;
      // All three input-type flags are cleared first, so at most one is set afterwards. Index 0,
      // "Normal Textbox", leaves all three false.
      mAnswer.Question.MediumSizeTextBox = false;
      mAnswer.Question.OnlyNumericInput = false;
      mAnswer.Question.OnlyIntegerInput = false;
      // After Init removes the Numeric and Integer entries, only 0 and 1 can be chosen for those
      // questions. For example, choosing "Big Textbox" at index 1 sets only MediumSizeTextBox.
      switch (this.ddlInputStyle.SelectedIndex)
      {
        case 1:
          mAnswer.Question.MediumSizeTextBox = true;
          break;
        case 2:
          mAnswer.Question.OnlyNumericInput = true;
          break;
        case 3:
          mAnswer.Question.OnlyIntegerInput = true;
          break;
      }
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
      // Listeners are consulted only after an edit was seen. With no edits, the values are written
      // back without any check.
      if (this.mAnswerDataChanged)
      {
        AnswerEventArgs e1 = new AnswerEventArgs();
        // The listeners identify the answer by the question's index and the answer's zero-based
        // index.
        e1.QuesIdx = this.mAnswer.Question.mIdx;
        e1.AnsIdx = this.mAnswer.Index;
        // Only names that really differ after trimming are passed to the listeners, so that they
        // check only new names. A null VarName or OtherSpecVarName means that name did not change.
        if (this.textBoxVarName.Text.Trim() != this.mAnswer.VariableName)
          e1.VarName = this.textBoxVarName.Text;
        Answer mAnswer = this.mAnswer as Answer;
        // An other-specify name is offered for checking only when the checkbox is ticked, so an
        // unticked box never blocks OK.
        if (mAnswer != null && this.checkOtherSpecify.Checked && this.textBoxOtherSpecVarName.Text.Trim() != mAnswer.Question.OtherSpecVarName)
          e1.OtherSpecVarName = this.textBoxOtherSpecVarName.Text;
        this.OnAnswerDataChange(e1);
        // A rejected edit leaves the dialog open, with DialogResult unset and nothing saved.
        if (e1.Cancel)
        {
          MessageBox.Show(this, e1.ErrorMessage, "SurveyToGo");
          // The error text chooses which box gets focus. A message containing "for Other" points
          // at the other-specify variable name, and every other message points at the answer's
          // variable name.
          if (e1.ErrorMessage.IndexOf("for Other") != -1)
          {
            this.textBoxOtherSpecVarName.Focus();
            this.textBoxOtherSpecVarName.SelectAll();
            return;
          }
          this.textBoxVarName.Focus();
          this.textBoxVarName.SelectAll();
        }
        else
        {
          // Stays true unless the user backs out of the MultiSelect other-specify prompt below.
          bool flag = true;
          // MultiSelect allows only one "Other (specify)" answer. Pressing Cancel leaves the
          // dialog open with nothing saved. Pressing OK lets UpdateAnswer clear the flag on the
          // other answers first.
          if (this.checkOtherSpecify.Checked && this.mAnswer.Question.QuestionType == eQuestionType.eqtMultiSelect && (this.mAnswer.Question.HasOtherSpecify && MessageBox.Show("This question already contain answers marked as 'Other (specify)'.\nA MultiSelect question can contain only one 'Other (specify)' answer.\nPress 'OK' to set this answer as the only one marked as 'Other (sepcify)'\nPress 'Cancel' to go back and re-set the flag", "SurveyToGo", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel))
          {
            flag = false;
            this.checkOtherSpecify.Focus();
          }
          if (!flag)
            return;
          // Reached only after the listener check and the other-specify prompt have both passed.
          this.UpdateAnswer();
          // Setting DialogResult closes the modal dialog with OK.
          this.DialogResult = DialogResult.OK;
        }
      }
      else
      {
        // With no recorded edit, the current control values are saved as they stand.
        this.UpdateAnswer();
        this.DialogResult = DialogResult.OK;
      }
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      // The form already uses this button as its CancelButton, and the button itself carries
      // DialogResult.Cancel.
      this.DialogResult = DialogResult.Cancel;
    }

    private void checkOtherSpecify_CheckedChanged(object sender, EventArgs e)
    {
      // Keeps the group's enabled state in step with the checkbox and records the toggle as an
      // edit.
      this.SetGroupOtherSpecify();
    }

    private void AnswerData_Changed(object sender, EventArgs e)
    {
      // Events raised while Init fills the controls are ignored, so loading alone never counts as
      // a change.
      if (this.mIgnoreChangeEvents)
        return;
      this.mAnswerDataChanged = true;
    }

    private void SetGroupOtherSpecify()
    {
      // The group follows the checkbox. The change counts as an edit only once Init has finished.
      this.groupOtherSpecify.Enabled = this.checkOtherSpecify.Checked;
      if (this.mIgnoreChangeEvents)
        return;
      this.mAnswerDataChanged = true;
    }

    /// <summary>
    /// Init enables the link only for a concrete Answer, so the cast to Answer holds whenever the
    /// link can be clicked.
    /// </summary>
    private void lnkImageProperties_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Closing the image dialog with anything but OK leaves the changed flag as it was.
      if (new EditAnswerImageProps(this.mSurveyEngine, (Answer) this.mAnswer).ShowDialog() != DialogResult.OK || this.mIgnoreChangeEvents)
        return;
      // Image changes are made by the other dialog, and this line only makes OK treat the answer
      // as edited.
      this.mAnswerDataChanged = true;
    }
  }
}
