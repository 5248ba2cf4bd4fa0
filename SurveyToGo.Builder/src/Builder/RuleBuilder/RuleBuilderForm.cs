/*
 * Wraps RuleBuilderControl in a dialog. Init hands the control the question, and the control
 * raises RuleReadyChanged as the rule becomes complete or incomplete. The handler mirrors that
 * flag into the OK button's Enabled state. After ShowDialog returns OK the caller reads Rule,
 * which comes straight from the control.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.Logic;

namespace SurveyToGo.Builder.RuleBuilder
{
    /// <summary>
    /// Builds an entrance rule on another question's answer (RuleBuilderControl); OK is offered
    /// once the rule is complete, and Rule then holds its text.
    /// </summary>
    public class RuleBuilderForm : Form
    {
        private RuleBuilderControl ruleBuilderControl1;
        private Button btnOK;
        private Button btnCancel;

        public RuleBuilderForm()
        {
            // the size comes first: anchored controls keep their distance to the edges from it
            ClientSize = new System.Drawing.Size(416, 268);
            ruleBuilderControl1 = new RuleBuilderControl();
            btnOK = new Button();
            btnCancel = new Button();
            ruleBuilderControl1.Location = new System.Drawing.Point(8, 8);
            ruleBuilderControl1.Size = new System.Drawing.Size(400, 220);
            ruleBuilderControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Subscribed before the form is shown, so every readiness change from the control
            // reaches the OK button.
            ruleBuilderControl1.RuleReadyChanged += new RuleBuilderControl.RuleReadyEventHandle(ruleBuilderControl1_RuleReadyChanged);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            // Starts disabled: OK is not offered until the control first reports a ready rule.
            btnOK.Enabled = false;
            btnOK.Location = new System.Drawing.Point(252, 236);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(333, 236);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { ruleBuilderControl1, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Rule Builder";
        }

        /// <summary>
        /// Only forwards to the control; the form keeps no copy of the question.
        /// </summary>
        public void Init(Question inQuestion)
        {
            ruleBuilderControl1.Init(inQuestion);
        }

        public string Rule
        {
            get { return ruleBuilderControl1.Rule; }
        }

        private void ruleBuilderControl1_RuleReadyChanged(bool inReady)
        {
            // The handler only follows the flag, so a rule that becomes incomplete again turns OK
            // back off.
            btnOK.Enabled = inReady;
        }
    }
}
