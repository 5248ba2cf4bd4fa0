/*
 * Edits one project rule: its name, description, active flag, default severity, default action and
 * rule code. SetItem loads an ALVATRA.SOProjectRule into the fields and keeps an EventRuleUnit
 * that carries the code. GetItem writes the fields back and stores the code, serialized through
 * that unit as Base64, in RuleData. Both the editor's code check and ValidateRuleCode go through
 * RulesCreatorTestBed.RulesTester.TestRule.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using EVVAVEL.RuleLogic.Interfaces;
using Lorbenix.GenericLib;
using EVVAVEL.RuleLogic.Creator;

namespace EVVAVEL.OperatorConsole.Rules
{
    public class RuleEdit : UserControl
    {

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox txtName;
        private GroupBox groupBox1;
        private CheckBox chkIsActive;
        private SurveyToGo.CodeEditing.CodeEditor ceRule;
        private TextBox txtDescription;
        private Label lblDescription;
        private Label lblSeverity;
        private ComboBox ddlAction;
        private Label lblAction;
        private NumericUpDown numSeverity;
        /// <summary>
        /// Holds the rule's unit from SetItem until GetItem serializes it; before any SetItem it is
        /// a unit made with an empty Guid.
        /// </summary>
        private EventRuleUnit mUnit;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ddlAction = new System.Windows.Forms.ComboBox();
            this.lblAction = new System.Windows.Forms.Label();
            this.numSeverity = new System.Windows.Forms.NumericUpDown();
            this.lblSeverity = new System.Windows.Forms.Label();
            this.ceRule = new SurveyToGo.CodeEditing.CodeEditor();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.chkIsActive = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSeverity)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(74, 16);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(168, 20);
            this.txtName.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.ddlAction);
            this.groupBox1.Controls.Add(this.lblAction);
            this.groupBox1.Controls.Add(this.numSeverity);
            this.groupBox1.Controls.Add(this.lblSeverity);
            this.groupBox1.Controls.Add(this.ceRule);
            this.groupBox1.Controls.Add(this.txtDescription);
            this.groupBox1.Controls.Add(this.lblDescription);
            this.groupBox1.Controls.Add(this.chkIsActive);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(2, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(461, 551);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // ddlAction
            // 
            this.ddlAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlAction.FormattingEnabled = true;
            this.ddlAction.Location = new System.Drawing.Point(302, 66);
            this.ddlAction.Name = "ddlAction";
            this.ddlAction.Size = new System.Drawing.Size(121, 21);
            this.ddlAction.TabIndex = 4;
            // 
            // lblAction
            // 
            this.lblAction.AutoSize = true;
            this.lblAction.Location = new System.Drawing.Point(248, 69);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(40, 13);
            this.lblAction.TabIndex = 10;
            this.lblAction.Text = "Action:";
            // 
            // numSeverity
            // 
            this.numSeverity.Location = new System.Drawing.Point(302, 40);
            this.numSeverity.Name = "numSeverity";
            this.numSeverity.Size = new System.Drawing.Size(43, 20);
            this.numSeverity.TabIndex = 3;
            // 
            // lblSeverity
            // 
            this.lblSeverity.AutoSize = true;
            this.lblSeverity.Location = new System.Drawing.Point(248, 43);
            this.lblSeverity.Name = "lblSeverity";
            this.lblSeverity.Size = new System.Drawing.Size(48, 13);
            this.lblSeverity.TabIndex = 8;
            this.lblSeverity.Text = "Severity:";
            // 
            // ceRule
            // 
            this.ceRule.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ceRule.Code = null;
            this.ceRule.CodeType = SurveyToGo.CodeEditing.CodeEditor.eCodeType.CSharp;
            this.ceRule.Header = "Rule";
            this.ceRule.Location = new System.Drawing.Point(4, 98);
            this.ceRule.Name = "ceRule";
            this.ceRule.ScriptName = "";
            this.ceRule.ShowHelpLink = true;
            this.ceRule.ShowValidateLink = true;
            this.ceRule.Size = new System.Drawing.Size(454, 447);
            this.ceRule.TabIndex = 5;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(74, 42);
            this.txtDescription.MaxLength = 512;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(168, 40);
            this.txtDescription.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(6, 45);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 6;
            this.lblDescription.Text = "Description:";
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.Location = new System.Drawing.Point(248, 17);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(56, 17);
            this.chkIsActive.TabIndex = 2;
            this.chkIsActive.Text = "Active";
            this.chkIsActive.UseVisualStyleBackColor = true;
            // 
            // RuleEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "RuleEdit";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.Size = new System.Drawing.Size(465, 553);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSeverity)).EndInit();
            this.ResumeLayout(false);

        }



        public RuleEdit()
        {
            InitializeComponent();
            mUnit = new EventRuleUnit(Guid.Empty);
            ceRule.CheckCode += new EventHandler<SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs>(ceRule_CheckCode);
            // The action list must be filled before SetItem selects an item from it.
            SetActions();
        }

        private void SetActions()
        {
            ddlAction.Items.Clear();
            foreach (var lAction in Enum.GetValues(typeof(eRuleResult)))
            {
                // Each eRuleResult value is wrapped in ObjectString, which GetItem casts back to
                // read the chosen value.
                ddlAction.Items.Add(new ObjectString<eRuleResult>((eRuleResult)lAction));
            }
        }

        public void ceRule_CheckCode(object inSender, SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs args)
        {
            string[] lErrors = null;
            try
            {
                // An exception from TestRule is swallowed, and the editor receives whatever
                // lErrors holds afterwards, null if TestRule never assigned it.
                RulesCreatorTestBed.RulesTester.TestRule(args.Code, out lErrors);
            }
            catch (Exception)
            {
                // The validation is doing its job! Not a real exception. (indicated by a ccompilation error)
            }
            args.OutErrors = lErrors;
        }

        public bool ValidateRuleCode()
        {
            string[] lErrors;
            // Returns TestRule's result and discards its error list.
            return RulesCreatorTestBed.RulesTester.TestRule(ceRule.Code, out lErrors);
        }

        internal void ClearValues()
        {
            // The editor stays disabled until SetItem loads a rule.
            this.Enabled = false;
            txtName.Text = string.Empty;
            txtDescription.Text = string.Empty;
            ceRule.Code = string.Empty;
            numSeverity.Value = 0;
            // An index of -1 leaves no action selected.
            ddlAction.SelectedIndex = -1;
        }

        internal void SetItem(ALVATRA.SOProjectRule inItem)
        {
            this.Enabled = true;
            txtName.Text = inItem.RuleName;
            txtDescription.Text = inItem.RuleDescription;
            chkIsActive.Checked = inItem.IsActive;
            // Stored rule data rebuilds the unit and its code. An empty string instead creates a
            // new unit keyed by RuleID and fills the editor with a commented template that lists
            // what a rule may set.
            if (inItem.RuleData != string.Empty)
            {
                mUnit = EventRuleUnit.CreateUnit(inItem.RuleData);
                ceRule.Code = mUnit.RuleCode;
            }
            else
            {
                mUnit = new EventRuleUnit(inItem.RuleID);
                ceRule.Code =
@"/*
a rule can change the following:eRuleResult ioRuleResult
int ioSeverity 
string ioName 
string ioDescription
eRuleResult possible values are:
eRuleResult.Error
eRuleResult.NoAction
eRuleResult.Alert
eRuleResult.SendMessageAndStop
eRuleResult.Stop

you can use RuleAPI.XXX (below) functions or CurrentData[fieldName]

	int GetHitCount(string fieldName, DVar fieldValue, int daysBack);	

you can use NotificationAPI.XXX (below) functions 
        INotifyGroups GetLocationNotifyGroup();
        INotifyGroups GetLocationNotifyGroup(int levelsUp, bool includeSiblings);
        INotifyGroups GetLocationNotifyGroup(int levelsUp, bool includeSiblings, string notifyGroupName);
        INotifyGroups GetNotifyGroup(string notifyGroupName);

        void MailNotifyGroup(INotifyGroups group, string subject, string message, bool embedInReport, bool isHtml);
        void MailNotifyGroup(INotifyGroups group, string subject, string message, bool embedInReport, bool isHtml, string inBCC);
        void SMSNotifyGroup(INotifyGroups group, string message);
*/


ioRuleResult = eRuleResult.NoAction;";
            }
            numSeverity.Value = inItem.DefaultSeverity;
            // A negative DefaultAction leaves the action selection as it was.
            if (inItem.DefaultAction >= 0)
            {
                ddlAction.SelectedItem = new ObjectString<eRuleResult>((eRuleResult)inItem.DefaultAction);
            }
        }

        internal void GetItem(ALVATRA.SOProjectRule ioItem)
        {
            ioItem.RuleName = txtName.Text;
            // Only the description is trimmed; the name is stored as typed.
            ioItem.RuleDescription = txtDescription.Text.Trim();
            ioItem.IsActive = chkIsActive.Checked;
            mUnit.RuleCode = ceRule.Code;
            ioItem.RuleData = mUnit.SerializeToBase64(true);
            ioItem.DefaultSeverity = (int)numSeverity.Value;
            // Stores 0 unless an action is selected in the list.
            ioItem.DefaultAction = 0;
            if (ddlAction.SelectedIndex >= 0)
            {
                var lActionObj = (ObjectString<eRuleResult>)ddlAction.SelectedItem;
                ioItem.DefaultAction = (int)lActionObj.Value;
            }
        }
    }
}
