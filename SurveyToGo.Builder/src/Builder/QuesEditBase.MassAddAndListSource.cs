/*
 * Event handlers for a question-editing user control copy checkbox, combo and text values into the
 * current question (mQuestion) and then raise OnAnswersChange or OnVariableDataChange. Most
 * handlers write only while mSendEvents is true. Code that fills controls from the question saves
 * that flag, clears it, and restores it afterwards, so that refilling a combo does not write stale
 * values back. The bulk add/update routines read a multi-line dialog and parse each line as text,
 * value and code separated by '['. For list-based text answers, FillListSourceCombo builds the
 * type, store and list combos, SetTextAnswerProps enables the controls for the chosen type, and
 * EvalListSource writes the choice back to the question.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Web;

using Lorbenix.GenericLib;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using SurveyToGo.ControlLib;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Storing;
using SurveyToGo.Builder.Attachments;
using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.UserDefinedFields.GUI;
using static SurveyToGo.CodeEditing.CodeEditor;

namespace SurveyToGo.Builder
{
  public partial class QuesEditBase : System.Windows.Forms.UserControl
  {
    private void buttonEditLabel_Click(object sender, System.EventArgs e)
    {
      // Starts an in-place label edit on the first selected coding item.
      if (listViewCoding.SelectedItems.Count > 0)
      {
        listViewCoding.SelectedItems[0].BeginEdit();
        return;
      }

      // Reached only with an empty selection, so both buttons are disabled, matching the state
      // listViewCoding_SelectedIndexChanged sets when nothing is selected.
      buttonEditLabelCoding.Enabled = false;
      buttonAnswerProps.Enabled = false;
    }

    private void listViewCoding_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (listViewCoding.SelectedItems.Count > 0)
      {
        // When the question uses a scale (ScaleID other than -1) and the per-answer radio is not
        // checked, coding labels cannot be edited, but answer properties stay available.
        if (mQuestion.ScaleID != -1 && !radioEachAnswer.Checked) 
          buttonEditLabelCoding.Enabled = false;
        else
          buttonEditLabelCoding.Enabled = true;
        buttonAnswerProps.Enabled = true;        
      }
      else
      {
        buttonEditLabelCoding.Enabled = false;
        buttonAnswerProps.Enabled = false;
      }

    }

    private void buttonEditLabelAnswer_Click(object sender, System.EventArgs e)
    {
      // Shared by the answer and topic buttons: only buttonEditLabelAnswer maps to the answers
      // list, and any other sender maps to the topics list.
      ListView lstView = sender == buttonEditLabelAnswer ? listViewAnswers : listViewTopics;
      if (lstView.SelectedItems.Count > 0)
      {
        lstView.SelectedItems[0].BeginEdit();
        return;
      }

      buttonEditLabelAnswer.Enabled = false;
    }

    private void listViewAnswers_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Shared by both lists, so the sender decides which list is read. Delete forwards the list
      // view itself as sender to buttonAnsRemove_Click.
      ListView view = (ListView)sender;

      switch (e.KeyCode)
      {
        case Keys.Delete:
          if (view.SelectedItems.Count > 0)
            buttonAnsRemove_Click(sender, System.EventArgs.Empty);
          break;

        case Keys.F2:
          if (view.SelectedItems.Count > 0)
            view.SelectedItems[0].BeginEdit();
          break;
      }
    }

    private void listViewCoding_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.F2 && listViewCoding.SelectedItems.Count > 0)
        listViewCoding.SelectedItems[0].BeginEdit();
    }

    private void checkRestrictSPSS_CheckedChanged(object sender, System.EventArgs e)
    {
      // OnDataChange runs before the survey flag is written. Questions are re-validated only when
      // the restriction is turned on, not when it is turned off.
      OnDataChange();
      mQuestion.Survey.RestrictSPSS = checkRestrictSPSS.Checked;
      if (checkRestrictSPSS.Checked)
        mSurveyEngine.ValidateQuestions(false);
    }

    /// <summary>
    /// Per user language - Lock controls if survey is not in default language
    /// </summary>
    /// <param name="inIsDefaultLanguage">is survey in default language</param>
    private void LockLanguageUI(bool inIsDefaultLanguage)
    {
      //Single
      cmbAnswerScale.Enabled = inIsDefaultLanguage;
      comboBoxNewAnswer.Enabled = inIsDefaultLanguage;
      buttonAddMultiAnswers.Enabled = inIsDefaultLanguage;
      buttonAddAnswer.Enabled = inIsDefaultLanguage;
      buttonAnsRemove.Enabled = inIsDefaultLanguage;
      buttonAnsUp.Enabled = inIsDefaultLanguage;
      buttonAnsDown.Enabled = inIsDefaultLanguage;

      cmbTopicScale.Enabled = inIsDefaultLanguage;
      comboBoxNewTopic.Enabled = inIsDefaultLanguage;
      buttonAddMultiTopics.Enabled = inIsDefaultLanguage;
      buttonAddTopic.Enabled = inIsDefaultLanguage;
      buttonTopicRemove.Enabled = inIsDefaultLanguage;
      buttonTopicUp.Enabled = inIsDefaultLanguage;
      buttonTopicDown.Enabled = inIsDefaultLanguage;

      checkDisplayNumbers.Enabled = inIsDefaultLanguage;
      chkFlipScale.Enabled = inIsDefaultLanguage;
      checkIrrelevantColumn.Enabled = inIsDefaultLanguage;

      UpDownUpLimit.Enabled = inIsDefaultLanguage;
      UpDownLowLimit.Enabled = inIsDefaultLanguage;
      checkRightAlign.Enabled = inIsDefaultLanguage;

      comboQuesType.Enabled = inIsDefaultLanguage;

      validationConditionListView1.ShowButtons = inIsDefaultLanguage;
      pInstructionTextProps.Enabled = inIsDefaultLanguage;
      chkShowInstraction.Enabled = inIsDefaultLanguage;

    }

    public void SetEditorControl()
    {
      if (mSurveyEngine != null && mSurveyEngine.SurveyStore != null)
      {
        // With an engine and a store, the second argument is the inverse of the survey's
        // ShowHTMLEditor setting. Otherwise the single-argument overload is used.
        textBoxQuestion.SetSwitchFromRTFHTML(true, !mSurveyEngine.Survey.ShowHTMLEditor);
      }
      else
        textBoxQuestion.SetSwitchFromRTFHTML(true);
    }

    private void mSurveyEngine_SurveyLanguageChanged(object sender, EventArgs e)
    {
      // Saves the current flag and turns it off, so that control updates made while re-rendering
      // the texts in the new language are not written back into the question.
      bool wasSending = mSendEvents; mSendEvents = false;
      RenderQuestionTexts();
      foreach (AnswerItem item in listViewAnswers.Items)
        item.Update();
      foreach (AnswerItem item in listViewTopics.Items)
        item.Update();

      validationConditionListView1.SetRules(mSurveyEngine.QuesAttachedData.GetValidateInfo());

      LockLanguageUI(mSurveyEngine.IsDefaultLanguageSet());
      ToggleAlignment();

      // Pending window messages are processed while mSendEvents is still false, so change events
      // they raise are ignored as well.
      Application.DoEvents();

      // Restores the saved value rather than forcing true, so a caller that had already suppressed
      // events keeps that state.
      mSendEvents = wasSending;
    }

    private void mSurveyEngine_SelectedItemChanged(object sender, System.EventArgs e)
    {
      // FinalUpdate runs while the previous question is still current, before the Question
      // property is replaced.
      FinalUpdate();
      // The control is hidden unless the selection is a question, and Question is assigned only in
      // that case.
      this.Visible = mSurveyEngine.SelectedItemType == eSelectedItemType.Question;
      if (this.Visible)
        Question = mSurveyEngine.CurrQuestion;
    }

    private void mSurveyEngine_QuestionMoved(SurveyToGo.Logic.Question inQuestion)
    {
      Question = mSurveyEngine.CurrQuestion;
    }

    private void mSurveyEngine_SavingSurvey(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // FinalUpdate runs before the survey is saved; the cancel argument is never set here.
      FinalUpdate();
    }

    private void checkFreeTextLimit_CheckedChanged(object sender, System.EventArgs e)
    {
      // The text box follows the checkbox even while events are suppressed. The question stores
      // the limit only when checked, and -1 otherwise: checked with 200 stores 200, unchecked
      // stores -1.
      textBoxFreeTextLimit.Enabled = checkFreeTextLimit.Checked;
      if (mSendEvents)
      {
        mQuestion.FreeTextLimit = checkFreeTextLimit.Checked ? (int)textBoxFreeTextLimit.Value : -1;
        OnAnswersChange();
      }
    }


    #region Add Massive answers controller
    private void buttonAddMultiAnswers_Click(object sender, System.EventArgs e)
    {
      // Routes by sender. Any sender other than the two multi-add buttons does nothing.
      if (sender == buttonAddMultiTopics)
        AddMassive(false);
      else if (sender == buttonAddMultiAnswers)
        AddMassive(true);
    }


    private void btnMultiUpdate_Click(object sender, EventArgs e)
    {
      if (sender == btnMultiUpdateAnswers)
        UpdateMassive(true);
      else if (sender == btnMultiUpdateTopics)
        UpdateMassive(false);

    }


    /// <summary>
    /// Update answres or topics that are already in the list from the input text
    /// </summary>
    /// <param name="inAnswers">Do it for answers or topics</param>
    protected void UpdateMassive(bool inAnswers)
    {
      bool updated = false;
      bool ignored = false;
      // Used only to fill the placeholders of the warning shown when lines are ignored.
      string category = inAnswers ? "answers" : "topics";

      // The dialog is opened in update mode (false), in contrast to AddMassive.
      InitMultEdit(false);

      if (mMultiAddAnswersForm.ShowDialog(this) == DialogResult.OK)
      {
        string[] values;
        string newAnsText, newAnsValue, code;

        // idx counts every non-empty line, so the nth non-empty line updates the nth existing
        // item, even when its text part is empty and the line is skipped.
        int idx = 0;
        foreach (string strAns in mMultiAddAnswersForm.Answers)
        {
          if (strAns != string.Empty)
          {
            // Trims the line, removes every "@@_@@", and splits on '['. For example "Yes[1[Y"
            // gives text "Yes", value "1" and code "Y". "Yes" alone gives null value and code.
            // "[5" gives empty text, so the line is skipped but idx still advances.
            values = strAns.Trim().Replace("@@_@@", string.Empty).Split(new char[] { '[' });
            newAnsText = values.Length > 0 ? values[0] : null;
            newAnsValue = values.Length > 1 ? values[1] : null;
            code = values.Length > 2 ? values[2] : null;

            if (!string.IsNullOrEmpty(newAnsText))
            {
              if (inAnswers)
              {
                // Lines beyond the current item count become new answers only in the default
                // language. Otherwise they are dropped and reported afterwards.
                if (idx < listViewAnswers.Items.Count)
                  UpdateAnswer(idx, newAnsText, newAnsValue, code);
                else if (mSurveyEngine.IsDefaultLanguageSet())
                  AddAnswer(newAnsText, newAnsValue, code, false);
                else
                  ignored = true;
              }
              else
              {
                if (idx < listViewTopics.Items.Count)
                  UpdateTopic(idx, newAnsText, newAnsValue, code);
                else if (mSurveyEngine.IsDefaultLanguageSet())
                  AddTopic(newAnsText, newAnsValue, code, false);
                else
                  ignored = true;
              }
            }
            // Set for any non-empty line, even one whose text part was empty and changed nothing.
            updated = true;
            idx++;
          }
        }

        // The question is updated and a single change notification is raised after the whole
        // batch, not once per line.
        if (updated)
        {
          UpdateQuestion();
          OnAnswersChange();
        }

        if (inAnswers)
          listViewAnswers.Refresh();
        else
          listViewTopics.Refresh();

        if (ignored)
          MessageBox.Show(string.Format("Some {0} were ignored because they exceed the original number of {0}.\r\nYou can not add {0} when the language property is not set to his default value.", category), "SurveyToGo");

      }
    }

    /// <summary>
    /// Init the multi add form
    /// </summary>
    private void InitMultEdit(bool inAddMode)
    {
      // The form is created lazily, kept, and reused. Init is called on every open to set the add
      // or update mode.
      if (mMultiAddAnswersForm == null) mMultiAddAnswersForm = new MultiAddAnswersForm();
      mMultiAddAnswersForm.Init(inAddMode, false);
    }

    /// <summary>
    /// add new topic - show dialog and add each line in the text as a new topic
    /// </summary>
    protected void AddMassive(bool inAnswers)
    {
      // Unlike UpdateMassive, every non-empty line is appended without a language check.
      // LockLanguageUI disables the multi-add buttons outside the default language.
      bool added = false;

      InitMultEdit(true);

      if (mMultiAddAnswersForm.ShowDialog(this) == DialogResult.OK)
      {
        string[] values;

        foreach (string strAns in mMultiAddAnswersForm.Answers)
        {
          if (strAns != string.Empty)
          {
            // Same parsing as UpdateMassive. Here a line such as "[5" still reaches AddAnswer or
            // AddTopic, with an empty text.
            values = strAns.Trim().Replace("@@_@@", string.Empty).Split(new char[] { '[' });
            if (values.Length > 0)
            {
              if (inAnswers)
                AddAnswer(values[0], values.Length > 1 ? values[1] : null, values.Length > 2 ? values[2] : null, false);
              else
                AddTopic(values[0], values.Length > 1 ? values[1] : null, values.Length > 2 ? values[2] : null, false);
            }
            added = true;
          }
        }
        if (added)
        {
          UpdateQuestion();
          OnAnswersChange();
        }
      }
    }
    #endregion

    private void upDownTopicsInPage_ValueChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        mQuestion.NumTopicsInPage = (int)upDownTopicsInPage.Value;
        OnAnswersChange();
      }
    }


    private void buttonApplyAutoAdvanceToAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // The checkbox state is applied to every question in the survey only after the user
      // confirms.
      bool currChecked = checkAutoAdvanceAfterAnswer.Checked;
      string strTest = currChecked ? "enable" : "disable";
      if (MessageBox.Show("Are you sure you want to " + strTest + " 'Auto-Advance' feature to all the questions in the survey?", "SurveyToGo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        mSurveyEngine.SetAutoAdvance(currChecked);
      }
    }

    private void linkSetOtherSpecVarName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      OtherSpecVarNameDlg dlg = new OtherSpecVarNameDlg(this.mQuestion);
      // The dialog's AnswerDataChange is routed to the same handler used by the answer properties
      // dialog. OnVariableDataChange runs only when the dialog returns OK.
      dlg.AnswerDataChange += new EventHandler(answerPropsDlg_AnswerDataChange);
      if (dlg.ShowDialog(this) == DialogResult.OK)
      {
        OnVariableDataChange();
      }
    }

    private void checkStartPage_CheckedChanged(object sender, System.EventArgs e)
    {
      // The five "new page" labels are shown exactly when the question starts a new page. The
      // question is written without checking mSendEvents.
      lblNewPageView.Visible = this.checkStartPage.Checked;
      lblNewPageVars.Visible = this.checkStartPage.Checked;
      lblNewPageAdvncd.Visible = this.checkStartPage.Checked;
      lblNewPageRules.Visible = this.checkStartPage.Checked;
      lblNewPageScripts.Visible = this.checkStartPage.Checked;
      
      mQuestion.QuesStartsANewPage = checkStartPage.Checked;
      OnVariableDataChange();
    }

    private void checkInteger_CheckedChanged(object sender, System.EventArgs e)
    {
      // Switches the low-limit editor between integer and decimal input before the generic change
      // handler runs.
      numEditLowLimit.InputType = checkInteger.Checked ? eSPNumEditType.Integer : eSPNumEditType.Decimal;
      ControlValueChanged(this, e);
    }

    private void chkGlobalMax_CheckedChanged(object sender, System.EventArgs e)
    {
      numEditGlobalMax.Enabled = chkGlobalMax.Checked;
      mQuestion.SupportGlobalMax = chkGlobalMax.Checked;

      // Keeps the rule that "must reach" implies a global maximum. Unchecking global max clears
      // must-reach, whose handler then leaves global max alone, so the pair never loops.
      if (!chkGlobalMax.Checked) chkMustReachGlobalMax.Checked = false;
      ControlValueChanged(this, e);
    }

    private void chkShowTotalNumeric_CheckedChanged(object sender, System.EventArgs e)
    {
      mQuestion.ShowTotalNumeric = chkShowTotalNumeric.Checked;
      ControlValueChangedUserLogic(this, e);
    }

    private void chkMustReachGlobalMax_CheckedChanged(object sender, System.EventArgs e)
    {
      mQuestion.MustReachGlobalMax = chkMustReachGlobalMax.Checked;
      // The other half of the rule: checking must-reach turns global max on. Its handler then
      // enables numEditGlobalMax and leaves must-reach unchanged.
      if (chkMustReachGlobalMax.Checked) chkGlobalMax.Checked = true;
      ControlValueChangedUserLogic(this, e);
    }

    /// <summary>
    /// Fill a list of combo box items that may serve as jump target 
    /// </summary>
    private StringIntegerCombo[] GetListOfValuesForJumpRules(
      eJumpQuestionResult inAction)
    {
      // An unknown action, or no engine, returns an empty array rather than null.
      StringIntegerCombo[] result = new StringIntegerCombo[0];

      if (mSurveyEngine != null)
      {
        if (inAction == eJumpQuestionResult.ejqrIndex)
        {
          // Sized one less than the question count because the current question is skipped. For
          // example, with 5 questions the array holds the other 4 in survey order.
          result = new StringIntegerCombo[mSurveyEngine.Survey.Questions.Count - 1];
          int i = 0;
          foreach (Question ques in mSurveyEngine.Survey.Questions)
          {
            if (ques != this.Question)
            {
              result[i] = new StringIntegerCombo(ques.GetIdxAndText(1));
              i++;
            }
          }
        }
        else if (inAction == eJumpQuestionResult.ejqrChapter)
        {
          // Chapter targets list every sub-chapter returned by the root, each built from its ID
          // and text.
          ArrayList stats = mSurveyEngine.Survey.RootChapter.GetAllSubChapters();
          result = new StringIntegerCombo[stats.Count];
          int i = 0;
          foreach (Chapter ch in stats)
          {
            result[i] = new StringIntegerCombo(ch.GetIdAndText());
            i++;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// get a string for a jump target
    /// </summary>    
    private string GetTargetNameForJumpRules(
      eJumpQuestionResult inAction, int inIdx)
    {
      // Returns an empty string when there is no engine, no match, or an exception.
      string res = string.Empty;

      if (mSurveyEngine != null)
      {
        try
        {
          if (inAction == eJumpQuestionResult.ejqrIndex)
          {
            // Question targets are 1-based: inIdx 1 reads Questions[0].
            res = mSurveyEngine.Survey.Questions[inIdx - 1].ToStringWithIdx();
          }
          else if (inAction == eJumpQuestionResult.ejqrChapter)
          {
            ArrayList stats = mSurveyEngine.Survey.RootChapter.GetAllSubChapters();
            foreach (Chapter ch in stats)
            {
              // Chapter targets match on ID rather than position. If several match, the last one
              // wins. The name is shortened with a limit of 30.
              if (ch.ID == inIdx)
                res = Logic.Utils.GetShortString(ch.Name, 30);
            }
          }
        }
        catch (Exception e)
        {
          // Any exception, such as an index outside the question list, is swallowed, and the
          // result stays empty.
          e.ToString();
        }
      }
      return res;
    }

    private void linkUDFs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Opens a non-modal user-defined-fields manager for this question, passing its ID and its
      // indexed text.
      UDFMgrForm frmMgr = new UDFMgrForm(null, mSurveyEngine.SurveyStore,
        this.mQuestion.ID, mQuestion.ToStringWithIdx());
      frmMgr.Show();
    }

    private void chkAllowComments_CheckedChanged(object sender, System.EventArgs e)
    {
      mQuestion.ShowAddComment = chkAllowComments.Checked;
      OnAnswersChange();
    }

    private void chkCaclOnlyOneTime_CheckedChanged(object sender, System.EventArgs e)
    {
      mQuestion.CalcOnlyOneTime = chkCaclOnlyOneTime.Checked;
      OnAnswersChange();
    }

    private void cdeStartScript_CheckCode(object inSender, CheckScriptEventArgs args)
    {
      // Each script editor validates through the survey's user logic and returns the errors
      // through the event args.
      args.OutErrors = mSurveyEngine.UserLogic.CheckQuestionStart(args.Code);
    }
    private void cdeEndScript_CheckCode(object inSender, CheckScriptEventArgs args)
    {
      args.OutErrors = mSurveyEngine.UserLogic.CheckQuestionEnd(args.Code);
    }
    private void cdeExpression_CheckCode(object inSender, CheckScriptEventArgs args)
    {
      // The expression check also passes whether the short-expression checkbox is ticked.
      args.OutErrors = mSurveyEngine.UserLogic.CheckExpression(args.Code, checkIsShortExpression.Checked);
    }

    private void buttonEditLabelAnswerHTML_Click(object sender, System.EventArgs e)
    {
      // Picks the list by sender, as buttonEditLabelAnswer_Click does.
      ListView lstView = sender == buttonEditLabelAnswerHTML ? listViewAnswers : listViewTopics;
      if (lstView.SelectedItems.Count > 0)
      {
        string htmlText, rtfText;
        AnswerItem item = (AnswerItem)lstView.SelectedItems[0];
        IAnswer ans = item.Answer;
        // The editor is seeded with the HTML text when present, and with the plain text otherwise.
        string curTopicText = (!string.IsNullOrEmpty(ans.HTMLText)) ? ans.HTMLText : ans.Text;

        if (HTMLEditor.Edit(curTopicText, checkRightAlign.Checked, out rtfText, out htmlText))
        {
          // On accept, both the HTML and the RTF results are stored on the answer before the
          // change is raised and the list item redrawn.
          ans.HTMLText = htmlText;
          ans.Text = rtfText;

          OnAnswersChange();
          item.Update();
        }
      }
    }

    private void checkShowAsCalc_CheckStateChanged(object sender, System.EventArgs e)
    {
      if (checkShowAsCalc.Checked)
      {
        // Calculator display forces the numeric panel on. Unchecking it leaves the panel as it is.
        // This coupling applies even while events are suppressed.
        checkShowNumPanel.Checked = true;
      }
      if (mSendEvents)
      {
        mQuestion.ShowAsCalc = this.checkShowAsCalc.Checked;
        OnAnswersChange();
      }
    }

    private void checkShowAsSig_CheckedChanged(object sender, System.EventArgs e)
    {
      if (checkShowAsSig.Checked)
      {
        // Signature, list and image input are kept exclusive: checking signature clears the other
        // two.
        chkTextUseList.Checked = false;
        chkShowImage.Checked = false;
      }
      if (mSendEvents)
      {
        mQuestion.ShowAsSignature = this.checkShowAsSig.Checked;
        OnAnswersChange();
      }
    }

    private void lnkEditAnswerProperties_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Forwards to subscribers. The null check covers the case of no subscriber.
      if (this.EditAnswerProperties != null)
      {
        this.EditAnswerProperties(this, EventArgs.Empty);
      }
    }

    private void lnkEditTopicProps_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if (this.EditTopicsProperties != null)
      {
        this.EditTopicsProperties(this, EventArgs.Empty);
      }
    }

    private void chkExportable_CheckedChanged(object sender, EventArgs e)
    {
      if (mSendEvents)
      {
        mQuestion.Exportable = chkExportable.Checked;
        OnAnswersChange();
      }
    }

    private void chkNotPrintable_CheckedChanged(object sender, EventArgs e)
    {
      if (mSendEvents)
      {
        mQuestion.NotIncludeInPrint = chkNotPrintable.Checked;
        OnAnswersChange();
      }
    }

    private void chkExportAsText_CheckedChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        mQuestion.ExportAsText = chkExportAsText.Checked;
        OnAnswersChange();
      }
    }

    private void rdoMS_CheckedChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        // Shared by the radio group. For example, selecting rdoMSDich gives CodeAnsSepartly true
        // and ExportBothWays false, so the variable name is disabled and chkMSAtEnd is enabled.
        // With neither of these radios selected, the variable name is enabled and chkMSAtEnd is
        // disabled.
        mQuestion.CodeAnsSepartly = rdoMSDich.Checked;
        mQuestion.ExportBothWays = rdoMSBoth.Checked;
        textBoxVarName.Enabled = !mQuestion.CodeAnsSepartly || mQuestion.ExportBothWays;
        chkMSAtEnd.Enabled = mQuestion.CodeAnsSepartly || mQuestion.ExportBothWays;
        OnVariableDataChange();
      }
    }

    private void chkTextUseList_CheckedChanged(object sender, System.EventArgs e)
    {
      if (chkTextUseList.Checked)
      {
        // The same exclusion as checkShowAsSig_CheckedChanged, seen from the list side.
        this.checkShowAsSig.Checked = false;
        this.chkShowImage.Checked = false;
      }

      if (mSendEvents)
      {
        mQuestion.AnswerFromList = this.chkTextUseList.Checked;
        // Enabling the list mode also refills the list-source combos from the question.
        EnableTextAnswerFromList(this.chkTextUseList.Checked);
        OnAnswersChange();
      }
    }

    /// <summary>
    /// Fill the combo box's with the items
    /// </summary>
    private void FillListSourceCombo()
    {
      cmbListType.Items.Clear();
      // The five entries' positions are relied on by SetTextAnswerProps and EvalListSource: 0 user
      // defined, 1 location, 2 assigned subject store, 3 additional subject stores, 4 list source.
      ObjectString<int> os = new ObjectString<int>(-1, "<User Defined - ADVANCED>");
      cmbListType.Items.Add(os);

      os = new ObjectString<int>(-2, "<Location Store>");
      cmbListType.Items.Add(os);

      os = new ObjectString<int>(-3, "<Assigned Subject Store>");
      cmbListType.Items.Add(os);

      os = new ObjectString<int>(-4, "<Additonal Subject Stores>");
      cmbListType.Items.Add(os);

      os = new ObjectString<int>(-5, "<List Source>");
      cmbListType.Items.Add(os);

      int idx = 0;
      // ListSourceUL is checked first, so it wins if several flags are set. With no flag set, user
      // defined (0) is selected.
      if (mQuestion.ListSourceUL) idx = 4;
      else if (mQuestion.ListSourceLocation) idx = 1;
      else if (mQuestion.ListSourceSubjectStore) idx = 2;
      else if (mQuestion.ListSourceStore) idx = 3;

      // Suppressed because cmbListType_SelectedIndexChanged would run EvalListSource, which clears
      // the flags that were just read.
      bool wasSend = mSendEvents; mSendEvents = false;
      cmbListType.SelectedIndex = idx;
      mSendEvents = wasSend;

      FillStoreCombo(null);
      FillListCombo();
    }

    private void FillListCombo()
    {
      int idx = 0;
      cmbListSource.Items.Clear();

      //add <None> option
      cmbListSource.Items.Add(new ObjectString<int>(-1, "<None>"));

      ObjectString<int>[] lists = mSurveyEngine.GetListSources();
      cmbListSource.Items.AddRange(lists);

      // Starts at 1 because "<None>" occupies index 0. For example, lists with values 7 and 9 and
      // ListSourceID 9 select index 2. With no match, "<None>" is selected.
      int itemIdx = 1;
      foreach (ObjectString<int> item in lists)
      {
        if (item.Value == mQuestion.ListSourceID)
        {
          idx = itemIdx;
          break;
        }
        itemIdx++;
      }
      bool wasSend = mSendEvents; mSendEvents = false;
      cmbListSource.SelectedIndex = idx;
      mSendEvents = wasSend;
    }

    private void FillStoreCombo(int? inSelect)
    {
      int idx = 0;

      cmbStore.Items.Clear();
      // Index 0 is "<None>" (-1) and index 1 is "<New>" (-2). Selecting "<New>" triggers creation
      // in cmbStore_SelectedIndexChanged.
      cmbStore.Items.Add(new ObjectString<int>(-1, "<None>"));
      cmbStore.Items.Add(new ObjectString<int>(-2, "<New>"));
      foreach (Attachment att in mSurveyEngine.Survey.Attachments)
      {
        if (att.Type == eSurveyAttachmentType.SrvStore)
        {
          // With inSelect given, the store with that key is selected. Without it, the question's
          // own store is selected, but only when the question uses a store source. Count before
          // Add is the index of the item about to be added, so the first store gets index 2.
          if ((inSelect.HasValue && att.ExtRefKey == inSelect.Value) || (!inSelect.HasValue && mQuestion.ListSourceStore && mQuestion.ListSourceID == att.ExtRefKey))
            idx = cmbStore.Items.Count;
          cmbStore.Items.Add(new ObjectString<int>(att.ExtRefKey, att.Name));
        }
      }
      bool wasSend = mSendEvents; mSendEvents = false;
      cmbStore.SelectedIndex = idx;
      mSendEvents = wasSend;
    }

    private void EnableTextAnswerFromList(bool inEnable)
    {
      // The combos are refilled only when enabling, so they reflect the question's current source.
      if (inEnable)
        FillListSourceCombo();

      // The chained assignment enables or disables the render mode combo and auto-advance
      // together.
      this.cmbRenderMode.Enabled =
      this.checkAutoAdvanceAfterAnswer.Enabled = inEnable;
      this.cmbFreeTextExportStyle.Enabled = inEnable;

      SetTextAnswerProps(inEnable);
    }

    private void SetTextAnswerProps(bool inEnable)
    {
      cmbListType.Enabled = inEnable;
      // The three free-text fields are enabled and shown only for user-defined lists (type 0). The
      // store combo is enabled only for type 3, and the list combo only for type 4.
      txtTextListSource.Enabled = txtTextListDisplay.Enabled = txtTextListValue.Enabled = inEnable && cmbListType.SelectedIndex == 0;
      txtTextListSource.Visible = txtTextListDisplay.Visible = txtTextListValue.Visible = inEnable && cmbListType.SelectedIndex == 0;
      lblTextListSource.Visible = lblTextListDisplay.Visible = lblTextListValue.Visible = inEnable && cmbListType.SelectedIndex == 0;
      cmbStore.Enabled = inEnable && cmbListType.SelectedIndex == 3;
      cmbListSource.Enabled = inEnable && cmbListType.SelectedIndex == 4;
    }

    private void txtTextListSource_TextChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        mQuestion.ListSource = txtTextListSource.Text;
        OnAnswersChange();
      }
    }

    private void txtTextListDisplay_TextChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        mQuestion.ListDisplay = txtTextListDisplay.Text;
        OnAnswersChange();
      }
    }

    private void txtTextListValue_TextChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        mQuestion.ListValue = txtTextListValue.Text;
        OnAnswersChange();
      }
    }

    private void chkShowSmallDTPicker_CheckedChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        mQuestion.ShowSmallDTPicker = chkShowSmallDTPicker.Checked;
        OnAnswersChange();
      }
    }

    private void checkRandomedQuestion_CheckedChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        UpDownRandomGroup.Enabled = this.checkRandomedQuestion.Checked;
        UpdateQuestion();
        OnVariableDataChange();
      }
    }

    private void cmbFreeTextExportStyle_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        UpdateQuestion();
        OnAnswersChange();
      }
    }

    private void cmbMultiColumnFirstItem_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        SetMultiColumnFromCombo();
        OnAnswersChange();
      }
    }

    private void SetMultiColumnFromCombo()
    {
      // Both flags are cleared first so at most one is set: index 0 sets neither, 1 sets left, 2
      // sets top.
      this.mQuestion.RenderFirstItemTop = this.mQuestion.RenderFirstItemLeft = false;
      if (cmbMultiColumnFirstItem.SelectedIndex == 1)
        this.mQuestion.RenderFirstItemLeft = true;
      else if (cmbMultiColumnFirstItem.SelectedIndex == 2)
        this.mQuestion.RenderFirstItemTop = true;
    }

    private void SetComboFromMultiColumn()
    {
      // The inverse mapping. If both flags are set, left wins.
      if (mQuestion.RenderFirstItemLeft)
        this.cmbMultiColumnFirstItem.SelectedIndex = 1;
      else if (mQuestion.RenderFirstItemTop)
        this.cmbMultiColumnFirstItem.SelectedIndex = 2;
      else this.cmbMultiColumnFirstItem.SelectedIndex = 0;
    }

    private void SetComboCollectType()
    {
      // Picture maps to 0 and Sound to 1. Any other collect type leaves the selection unchanged.
      switch (mQuestion.CollectType)
      {
        case eCollectType.Picture:
          {
            ddlCollectType.SelectedIndex = 0;
            break;
          }
        case eCollectType.Sound:
          {
            ddlCollectType.SelectedIndex = 1;
            break;
          }
      }
    }

    private void SetComboForFreeTextExportStyle()
    {
      // Only free-text questions set this combo. Index 1 (export as text) and index 2 (both ways)
      // apply only with list answers, and ExportAsText wins over ExportBothWays.
      if (mQuestion.QuestionType == eQuestionType.eqtFreeText)
      {
        cmbFreeTextExportStyle.SelectedIndex = 0;
        if (mQuestion.AnswerFromList)
        {
          if (mQuestion.ExportAsText)
            cmbFreeTextExportStyle.SelectedIndex = 1;
          else if (mQuestion.ExportBothWays)
            cmbFreeTextExportStyle.SelectedIndex = 2;
        }
      }
    }

    private void chkUseScrollBarForAnswers_CheckedChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        mQuestion.FreezeTopicHeader = chkFreezeTopicHeaders.Checked;
        OnAnswersChange();
      }
    }

    private void numAnswerPanelHeight_TextChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        // The numeric value is truncated to int when stored.
        mQuestion.AnswerPanelHeight = (int)numAnswerPanelHeight.Value;
        OnAnswersChange();
      }
    }

    private void chkTopicInlineWithAnswer_CheckedChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        mQuestion.TopicInline = this.chkTopicInlineWithAnswer.Checked;
        OnAnswersChange();
      }
    }

    private void EvalListSource()
    {
      // All four flags are cleared first, so at most one is set afterwards. User defined (index 0)
      // leaves them all false. ListSourceID changes only for types 3 and 4 and otherwise keeps its
      // old value.
      mQuestion.ListSourceUL = mQuestion.ListSourceLocation = mQuestion.ListSourceStore = mQuestion.ListSourceSubjectStore = false;
      if (cmbListType.SelectedIndex == 4)
      {
        mQuestion.ListSourceUL = true;
        mQuestion.ListSourceID = ((ObjectString<int>)cmbListSource.SelectedItem).Value;
      }
      else if (cmbListType.SelectedIndex == 0) //User List
        return;
      else if (cmbListType.SelectedIndex == 1)
        mQuestion.ListSourceLocation = true;
      else if (cmbListType.SelectedIndex == 2)
        mQuestion.ListSourceSubjectStore = true;
      else if (cmbListType.SelectedIndex == 3)
      {
        mQuestion.ListSourceStore = true;
        mQuestion.ListSourceID = ((ObjectString<int>)cmbStore.SelectedItem).Value;
      }
    }

    private void cmbStore_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        // Index 1 is "<New>". It opens the attachment dialog, and on success adds the attachment
        // and refills the combo with the new key selected. Events are suppressed during the
        // refill, so this handler is not re-entered.
        if (cmbStore.SelectedIndex == 1)
        {
          Attachment att;
          SrvAttachHeader header;
          if (CreateSurveyAttachmentLink.Show(this.FindForm(), mSurveyEngine.Survey, null,
            eSurveyAttachmentType.SrvStore, null, null, out att, out header))
          {
            mSurveyEngine.Survey.Attachments.Add(att);
            FillStoreCombo(header.ExtRefKey);
          }
        }
        // Runs whether or not a store was created, storing whatever store item is now selected.
        EvalListSource();
        OnAnswersChange();
      }
    }

    private void cmbListSource_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        EvalListSource();
        OnAnswersChange();
      }

    }

    private void cmbListType_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (mSendEvents)
      {
        EvalListSource();
        // Passes true because the type combo is enabled only while list answers are on. The order
        // matters: the flags are written before the controls are re-enabled for the new type.
        SetTextAnswerProps(true);
        OnAnswersChange();
      }
    }
  }
}
