/*
 * Holds part of the survey properties control: the argument type and action codes it uses to talk
 * to its host, and the handlers for panel-size combos, per-platform questions-per-page, quotas,
 * the embedded browser and the client platform picker. Most handlers first check mInUpdateMode, so
 * values the control sets itself while loading are not written back to mSurveyEngine.
 * PrepPanelSizeCombo has to fill the combos before SetQPanelSize or SetAPanelSize can select
 * anything, because a ComboBox selects only an item already in its list. Host requests go out
 * through DoAction with an eSurveyPropsAction value, plus a string for web commands.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorbenix.GenericLib;

using SurveyToGo.ControlLib;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;

using SurveyToGo.WebServices;

namespace SurveyToGo.SurveyProperties
{
    public partial class SurveyPropertiesControl : UserControl
    {
        /// <summary>
        /// Event for writing to and from the host
        /// </summary>
        public class SurveyPropsControlArgs : EventArgs
        {
            /// <summary>
            /// Only the two-argument constructor sets this, so it is null otherwise. wb_Navigating
            /// uses it to carry the requested URL with WebCommand.
            /// </summary>
            public string Command;
            public eSurveyPropsAction Action;

            public SurveyPropsControlArgs(eSurveyPropsAction inAction)
            {
                this.Action = inAction;
            }

            public SurveyPropsControlArgs(eSurveyPropsAction inAction, string inCommand)
            {
                this.Action = inAction;
                this.Command = inCommand;
            }
        }               

        /// <summary>
        /// Values run from 0 in declaration order. Last is 37, which equals the number of members
        /// before it.
        /// </summary>
        public enum eCheckedProperties : int
        {
            ShowTopPanel,
            Donotallowearlycompletion,
            Chapternavigatefreely,
            RuninLoop,
            ShortIDasIndex,
            Donotautogeneratereportindex,
            HideBack,
            Review,
            DescriptioninTitle,
            InvisibleinList,
            Donotallowtomodify,
            AcceptMultimedia,
            AddShortcut,
            ChapterLocator,
            ShowNumbers,
            ShowSerialIndicator,
            PrompOnSubmit,
            PromptOnCancel,
            PromptOnFilter,
            DoNotAllowSurveyorSave,
            HideYellowNote,
            HideSaveButton,
            DontAllowCancel,
            HideFast,
            HideEnd,
            PrintRules,
            DoNotPrintQuestionNumbers,
            DoNotShowCollectMultiMedia,
            DoNotShowNumOfQuestions,
            AllowFastSwitching,
            DisallowDeleteResults,
            ShowQuestionInstructions,
            HideChildSurveyMenu,
            ResultAttachmentStartAsDoNotReport,
            DoNotModifyFiltered,
            DoNotPromptAnyMsgOnCancel,
            DoNotPromptAnyMsgOnFilter,
            Last
        }

        /// <summary>
        /// Handlers in this file pass these codes to DoAction for the host to act on.
        /// </summary>
        public enum eSurveyPropsAction
        {
            EditUDFs,
            EditAttachments,
            EditQuestionUDF,
            EditDefaultQuota,
            EditQuestionVars,
            EditAdvancedRules,
            EditScores,
            EditChildSurveys,
            EditReportGroups,
            EditSurveyScales,
            EditSubjectStores,
            EditSuveyLogos,
            EditSurveyQAScore,
            EditGeneralJump,
            EditLanguages,
            HelpSetQuota,
            WebCommand,
            HelpScriptType
        }

        protected static string kStrNoDescription = "[Enter description here]";

        /// <summary>
        /// Set the selected value to the question panel size combobox
        /// </summary>
        /// <param name="inPanelSize"></param>
        private void SetQPanelSize(ePanelHeight inPanelSize)
        {
            // Any exception here is discarded, and whatever steps have not run yet are left as
            // they were.
            try
            {
                cmbQPanel.SelectedItem = new ObjectString<ePanelHeight>(inPanelSize);

                // The survey's flag decides whether the custom height box is enabled, not
                // inPanelSize. Passing Custom alone does not enable it. When the flag is off the
                // box is cleared rather than left showing a stale height.
                this.numQPanel.Enabled = Survey.INTERNALDefaultUseCustomQPanelHeight;
                if (Survey.INTERNALDefaultUseCustomQPanelHeight)
                {
                    this.numQPanel.Text = this.Survey.DefTextPanelHeight.ToString();
                }
                else
                {
                    this.numQPanel.Text = string.Empty;
                }
            }
            catch { }
        }

        /// <summary>
        /// Set the selected value to the answer panel size combobox
        /// </summary>
        /// <param name="inPanelSize"></param>
        private void SetAPanelSize(ePanelHeight inPanelSize)
        {
            try
            {
                cmbAPanel.SelectedItem = new ObjectString<ePanelHeight>(inPanelSize);

                // This mirrors the question-panel logic, using the answer-panel flag and
                // DefAnswerPanelHeight.
                this.numAPanel.Enabled = Survey.INTERNALDefaultUseCustomAPanelHeight;
                if (Survey.INTERNALDefaultUseCustomAPanelHeight)
                {
                    this.numAPanel.Text = this.Survey.DefAnswerPanelHeight.ToString();
                }
                else
                {
                    this.numAPanel.Text = string.Empty;
                }
            }
            catch { }
        }

        private void chkUseHtmlEditor_CheckedChanged(object sender, EventArgs e)
        {
            // Skipping the write during update mode keeps the load from setting ShowHTMLEditor
            // again and raising DoSurveyChanged.
            if (!mInUpdateMode)
            {
                this.Survey.ShowHTMLEditor = chkUseHtmlEditor.Checked;
                mSurveyEngine.DoSurveyChanged();
            }
        }

        /// <summary>
        /// Get value of panel size combobox
        /// </summary>
        /// <returns></returns>
        private ePanelHeight GetSelectedAnswerPanelSize()
        {
            // The result falls back to Auto when nothing is selected (SelectedIndex -1). It also
            // falls back when the selected item is not an ObjectString<ePanelHeight>, because the
            // failed cast is caught.
            ePanelHeight rValue = ePanelHeight.Auto;

            if (cmbAPanel.SelectedIndex != -1)
            {
                try
                {
                    rValue = ((ObjectString<ePanelHeight>)cmbAPanel.SelectedItem).Value;
                }
                catch { }
            }            

            return rValue;
        }

        private ePanelHeight GetSelectedQuestionPanelSize()
        {
            // This uses the same Auto fallback as the answer-panel getter, applied to the question
            // combo.
            ePanelHeight rValue = ePanelHeight.Auto;

            if (cmbQPanel.SelectedIndex != -1)
            {
                try
                {
                    rValue = ((ObjectString<ePanelHeight>)cmbQPanel.SelectedItem).Value;
                }
                catch { }
            }

            return rValue;
        }

        /// <summary>
        /// Load values to the combobox
        /// </summary>
        private void PrepPanelSizeCombo()
        {
            // The item order sets the drop-down order. The question list has no MaxPage entry and
            // the answer list does. Clearing Items before AddRange lets repeated calls avoid
            // duplicate entries.
            List<ObjectString<ePanelHeight>> button = null;
            button = new List<ObjectString<ePanelHeight>>();
            button.Clear();
            button.Add(new ObjectString<ePanelHeight>(ePanelHeight.Auto, "Auto"));
            button.Add(new ObjectString<ePanelHeight>(ePanelHeight.Small, "Small"));
            button.Add(new ObjectString<ePanelHeight>(ePanelHeight.Regular, "Regular"));
            button.Add(new ObjectString<ePanelHeight>(ePanelHeight.Big, "Big"));
            button.Add(new ObjectString<ePanelHeight>(ePanelHeight.Huge, "Huge"));
            button.Add(new ObjectString<ePanelHeight>(ePanelHeight.Custom, "Custom"));

            this.cmbQPanel.Items.Clear();    
            this.cmbQPanel.Items.AddRange(button.ToArray());

            // A new list is built for the answer combo so it can carry the extra MaxPage entry
            // between Huge and Custom.
            button = new List<ObjectString<ePanelHeight>>();
            button.Clear();
            button.Add(new ObjectString<ePanelHeight>(ePanelHeight.Auto, "Auto"));
            button.Add(new ObjectString<ePanelHeight>(ePanelHeight.Small, "Small"));
            button.Add(new ObjectString<ePanelHeight>(ePanelHeight.Regular, "Regular"));
            button.Add(new ObjectString<ePanelHeight>(ePanelHeight.Big, "Big"));
            button.Add(new ObjectString<ePanelHeight>(ePanelHeight.Huge, "Huge"));
            button.Add(new ObjectString<ePanelHeight>(ePanelHeight.MaxPage, "MaxPage"));
            button.Add(new ObjectString<ePanelHeight>(ePanelHeight.Custom, "Custom"));

            this.cmbAPanel.Items.Clear();
            this.cmbAPanel.Items.AddRange(button.ToArray());
        }

        private void chkPC_CheckedChanged(object sender, EventArgs e)
        {
            if (!mInUpdateMode)
            {
                // The count box is usable only while the box is checked. On checking, it is seeded
                // from the general max: with upDownMaxQuesInPage at 5, nudPC becomes 5 and 5 is
                // sent. Setting nudPC.Value can also fire nudPC_ValueChanged, which sends the same
                // value.
                nudPC.Enabled = chkPC.Checked;

                if (chkPC.Checked)
                {
                    nudPC.Value = upDownMaxQuesInPage.Value;
                    mSurveyEngine.SetNumQuesInPagePC((int)nudPC.Value);
                }
                else
                {
                    // Unchecking sends -1 instead of a count.
                    mSurveyEngine.SetNumQuesInPagePC(-1);
                }
            }
        }

        private void chkPDA_CheckedChanged(object sender, EventArgs e)
        {
            if (!mInUpdateMode)
            {
                // This is the PDA counterpart of chkPC_CheckedChanged, seeding nudPDA from
                // upDownMaxQuesInPage and sending -1 when unchecked.
                nudPDA.Enabled = chkPDA.Checked;

                if (chkPDA.Checked)
                {
                    nudPDA.Value = upDownMaxQuesInPage.Value;
                    mSurveyEngine.SetNumQuesInPagePDA((int)nudPDA.Value);
                }
                else
                {
                    mSurveyEngine.SetNumQuesInPagePDA(-1);
                }
            }
        }

        /// <summary>
        /// This also runs when chkPDA_CheckedChanged assigns nudPDA.Value, not only on user edits.
        /// </summary>
        private void nudPDA_ValueChanged(object sender, EventArgs e)
        {
            if (!mInUpdateMode)
            {
                mSurveyEngine.SetNumQuesInPagePDA((int)nudPDA.Value);
            }
        }

        /// <summary>
        /// This also runs when chkPC_CheckedChanged assigns nudPC.Value.
        /// </summary>
        private void nudPC_ValueChanged(object sender, EventArgs e)
        {
            if (!mInUpdateMode)
            {
                mSurveyEngine.SetNumQuesInPagePC((int)nudPC.Value);
            }
        }

        private void lnkEditLanguages_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DoAction(eSurveyPropsAction.EditLanguages);
        }

        private void chkUseGlobal_CheckedChanged(object sender, EventArgs e)
        {
            // When the user answers No, the flag is set and the box is flipped back. That flip
            // re-enters this handler, which then skips the prompt, so the engine is not called. A
            // Yes applies the new state and enables quota editing only when global quotas are on.
            if (!mIgnoreCheck)
            {
                if (MessageBox.Show(this.ParentForm, "Are you sure? this will remove all the quota settings currently set",
                    "SurveyToGo", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.mSurveyEngine.SetGlobalQuotas(this.chkUseGlobal.Checked);
                    this.btnEditDefaultQuotas.Enabled = this.chkUseGlobal.Checked;
                }
                else
                {
                    mIgnoreCheck = true;
                    this.chkUseGlobal.Checked = !this.chkUseGlobal.Checked;
                }
            }
            // The flag is reset on every path, so the next real click prompts again.
            mIgnoreCheck = false;
        }

        private void chkUseLiveQuotas_CheckedChanged(object sender, EventArgs e)
        {
            // This is guarded by mGeneralIgnoreCheck rather than mInUpdateMode.
            if (!mGeneralIgnoreCheck)
            {
                this.mSurveyEngine.SetLiveQuotas(this.chkUseLiveQuotas.Checked);
            }
        }

        private void lnkHelpQuota_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DoAction(eSurveyPropsAction.HelpSetQuota);
        }

        private void wb_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // The comparison ignores case. Navigating to the page currently loaded goes ahead. Any
            // other URL, such as a clicked link, is cancelled and passed to the host as WebCommand
            // with the full URL in Command.
            if (string.Compare(e.Url.ToString(), this.wb.Url.ToString(), true) != 0)
            {
                DoAction(eSurveyPropsAction.WebCommand, e.Url.ToString());
                e.Cancel = true;
            }
        }

        private void clientPlatform1_PlatformChanged(object sender, EventArgs e)
        {
            if (!mInUpdateMode)
            {
                // This pushes the picker's whole ClientTypes value to the engine.
                mSurveyEngine.SetClientTypes(this.clientPlatform1.ClientTypes);
            }
        }      

        private void clientPlatform1_HelpClicked(object sender, EventArgs hlpevent)
        {
            DoAction(eSurveyPropsAction.HelpScriptType);
        }
    }
}
