/*
 * Renders the answer area of a single-choice question in one of five ways, picked from flags on
 * the logic question: a drop-down combo, a list box, an autocomplete text box with its own list, a
 * column of link labels, or, failing those, wrapping radio buttons with plain labels for answers
 * that cannot be chosen. Render calls InitRender to build the controls for the chosen mode and
 * either a numeric or a text other-specify box, adds them to AnswerPanel, then requests a
 * relayout; ReArrangeAnswerPanel and ReArrangeControls stack them top to bottom and return the
 * bottom edge. Each selection handler resets the subject answer, stores the chosen answer ID,
 * relays out, copies back the other-specify text, clears the error and may raise OnAnswered. The
 * flags are tested in the same order in every method (combo, list, autocomplete, links, radios),
 * so the first flag that is set decides the mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Logic;
using SurveyToGo.Resources;
using SurveyToGo.Pocket;

namespace SurveyToGo.PCQuestionsGUI
{
  //----------------------------------------------------------------------------
  // Pocket PC control. This class handles the following question styles:
  // RenderAsLinks
  // RenderCombo
  // RenderList
  // AutoComplete
  // and radio buttons otherwise
  //----------------------------------------------------------------------------

  public sealed class QuestionAmerican: PocketQuestion
  {
    /// <summary>
    /// The numeric-or-text choice for the other-specify box is made once here, from
    /// OnlyIntegerInput or OnlyNumericInput; every later method branches on mIsOtherAnswerNumeric,
    /// so only the matching box is ever created. With a null question the flag stays false and the
    /// text box is used.
    /// </summary>
    public QuestionAmerican(SurveyToGo.Logic.Question inBaseQues): base(inBaseQues)
    {
      if (inBaseQues != null)
      {
        mIsOtherAnswerNumeric = inBaseQues.OnlyIntegerInput || inBaseQues.OnlyNumericInput;
      }
    }

    /// <summary>
    /// Dropping mItems makes the next InitRender rebuild the autocomplete items from Answers, since
    /// they are only built while mItems is null.
    /// </summary>
    public override void ResetQuestion()
    {
      mItems = null;
    }

    public override void ClearQuestion()
    {
      base.ClearQuestion();
      mItems = null;
    }

    /// <summary>
    /// Other-specify boxes still inside a parent are not disposed here; only unparented ones are.
    /// The timer is unhooked before disposal, and every control reference is then cleared so the
    /// next Render works only with controls freshly built by InitRender.
    /// </summary>
    protected override void DetachSpecific()
    {
      base.DetachSpecific();

      if (mTextBoxOtherAnswer != null && mTextBoxOtherAnswer.Parent == null)
      {
        mTextBoxOtherAnswer.Dispose();
      }
      if (mNumBoxOtherAnswer != null && mNumBoxOtherAnswer.Parent == null)
      {
        mNumBoxOtherAnswer.Dispose();
      }
      if (mTimer != null)
      {
        mTimer.Tick -= new EventHandler(mTimer_Tick);
        mTimer.Dispose();
      }

      mRadios = null;
      mLinks = null;
      mCombo = null;
      mList = null;
      mTextBoxAutoComplete = null;
      mTextBoxOtherAnswer = null;
      mNumBoxOtherAnswer = null;
      mItems = null;
      mClickLabel = null;
    }

    public override void Render()
    {
      // Controls are rebuilt on every Render, so any state kept on the old controls is lost and
      // must be restored below from CurrSubjectAnswer.
      InitRender();

      bool lShowOtherSpecify = false;
      int lAnswerId = -1;
      try
      {
        // An empty answer maps to -1, which matches no answer ID, so nothing is preselected; if
        // reading the current answer throws, the same -1 is used.
        lAnswerId = !CurrSubjectAnswer.IsEmpty() ? CurrSubjectAnswer.IDAnswer : -1;
        mComment = CurrSubjectAnswer.AdditionalText;
        mAnswerComment = CurrSubjectAnswer.AnswerComment;
      }
      catch (Exception ex)
      {
        ex.ToString();
        lAnswerId = -1;
      }

      // In the combo, list, link and radio modes lShowOtherSpecify becomes true if any answer is
      // other-specify, whatever is selected; the box added below stays hidden until
      // ReArrangeAnswerPanel decides it should show.
      if (mLogicQuestion.RenderCombo)
      {
        // Clearing the selection first means a stored ID that matches no item leaves the combo
        // empty.
        mCombo.SelectedIndex = -1;
        for (int i = 0; i < Answers.Count; i++)
        {
          if (Answers[i].IsOtherSpecify)
          {
            lShowOtherSpecify = true;
          }
        }

        // Items are matched by answer ID because the combo holds only visible answers.
        for (int i = 0; i < mCombo.Items.Count; i++)
        {
          if (((AnswerItem)mCombo.Items[i]).AnswerId == lAnswerId)
          {
            mCombo.SelectedIndex = i;
            bool lShowOtherSpec = Answers[i].IsOtherSpecify;
          }
        }
        AnswerPanel.Controls.Add(mCombo);

      }
      else if (mLogicQuestion.RenderList)
      {
        mList.SelectedIndex = -1;
        for (int i = 0; i < Answers.Count; i++)
        {
          if (Answers[i].IsOtherSpecify)
          {
            lShowOtherSpecify = true;
          }
        }

        for (int i = 0; i < mList.Items.Count; i++)
        {
          if (((AnswerItem)mList.Items[i]).AnswerId == lAnswerId)
          {
            mList.SelectedIndex = i;
            bool lShowOtherSpec = Answers[i].IsOtherSpecify;
          }
        }
        AnswerPanel.Controls.Add(mList);
      }
      else if (mLogicQuestion.AutoComplete)
      {
        // SetSelected gets the stored ID (or -1); the autocomplete box and its list box both go
        // into the panel.
        mTextBoxAutoComplete.SetSelected(lAnswerId);
        AnswerPanel.Controls.Add(mTextBoxAutoComplete);
        AnswerPanel.Controls.Add(this.mList);
      }
      else if (LogicQuestion.RenderAsLinks)
      {
        // In link mode the subject answer is reset on every render, so no link starts out chosen;
        // every link is added, hidden ones keeping Visible false from InitRender.
        ResetSubjectAnswer();
        for (int i = 0; i < Answers.Count; i++)
        {
          Answer lAnswer = Answers[i];
          int lIndex = lAnswer.ID;

          AnswerPanel.Controls.Add((LinkLabel)mLinks[i]);
          if (lAnswer.IsOtherSpecify)
          {
            lShowOtherSpecify = true;
          }
        }
      }
      else
      {
        for (int i = 0; i < Answers.Count; i++)
        {
          Answer lAnswer = Answers[i];

          bool lChecked = lAnswer.ID == lAnswerId;
          if (lAnswer.IsOtherSpecify)
          {
            lShowOtherSpecify = true;
          }

          // mRadios holds null for each hidden answer, so those are skipped; Label entries for
          // non-selectable answers are added but never checked.
          if (mRadios[i] != null)
          {
            if (mRadios[i] is WrappingRadioButton)
            {
              ((WrappingRadioButton)(mRadios[i])).Checked = lChecked;
            }
            AnswerPanel.Controls.Add(mRadios[i]);
          }
        }

      }
      if (LogicQuestion.ShowAddComment)
      {
        AnswerPanel.Controls.Add(mClickLabel);
      }

      // The other-specify box is refilled from the stored AdditionalText so a previously typed
      // value survives re-rendering.
      if (lShowOtherSpecify)
      {
        if (mIsOtherAnswerNumeric)
        {
          mNumBoxOtherAnswer.Text = CurrSubjectAnswer.AdditionalText;
          AnswerPanel.Controls.Add(mNumBoxOtherAnswer);
        }
        else
        {
          mTextBoxOtherAnswer.Text = CurrSubjectAnswer.AdditionalText;
          AnswerPanel.Controls.Add(mTextBoxOtherAnswer);
        }
      }

      DoRelayout(null);
    }

    /// <summary>
    /// The other-specify box is shown only when a stored answer with ID 0 or above is other-specify
    /// according to CheckOtherSpec, which is never true in autocomplete mode. Showing it also
    /// focuses it, selects its text and widens it to MaxWidth.
    /// </summary>
    protected override int ReArrangeAnswerPanel(PocketQuestion.RearrangeArgs inArgs)
    {
      int lBottomLine = -1;

      bool lShowOtherSpec = false;
      if (!CurrSubjectAnswer.IsEmpty() && CurrSubjectAnswer.IDAnswer >= 0)
      {
        lShowOtherSpec = CheckOtherSpec(CurrSubjectAnswer.IDAnswer);
      }

      if (lShowOtherSpec)
      {
        if (mIsOtherAnswerNumeric)
        {
          mNumBoxOtherAnswer.Visible = true;
          mNumBoxOtherAnswer.Focus();
          mNumBoxOtherAnswer.SelectAll();
          mNumBoxOtherAnswer.Width = MaxWidth;
        }
        else
        {
          mTextBoxOtherAnswer.Visible = true;
          mTextBoxOtherAnswer.Focus();
          mTextBoxOtherAnswer.SelectAll();
          mTextBoxOtherAnswer.Width = MaxWidth;
        }
      }
      else
      {
        // The hide path checks for null, while the show path above relies on InitRender having
        // created the box of the current kind.
        if (mIsOtherAnswerNumeric)
        {
          if (mNumBoxOtherAnswer != null)
          {
            mNumBoxOtherAnswer.Visible = false;
          }
        }
        else
        {
          if (mTextBoxOtherAnswer != null)
          {
            mTextBoxOtherAnswer.Visible = false;
          }
        }
      }

      lBottomLine = ReArrangeControls(lShowOtherSpec);
      return lBottomLine;
    }

    /// <summary>
    /// Stacks the mode's controls downward from the panel's AutoScrollPosition.Y, which is zero or
    /// negative when scrolled, and returns the bottom edge of the last placed control, or -1 if
    /// nothing was placed.
    /// </summary>
    private int ReArrangeControls(bool inShowOtherSpecify)
    {
      int lBottomline = -1;
      int Y = AnswerPanel.AutoScrollPosition.Y;

      // The combo's own top stays where InitRender put it (y 12); in this mode the returned bottom
      // line includes the trailing 5-pixel gap, unlike the other modes.
      if (mLogicQuestion.RenderCombo)
      {
        mCombo.Width = MaxWidth;
        Y = mCombo.Bottom + 5;
        if (inShowOtherSpecify)
        {

          if (mIsOtherAnswerNumeric)
          {
            mNumBoxOtherAnswer.Top = mCombo.Bottom + 5;
            Y = mNumBoxOtherAnswer.Bottom + 5;
          }
          else
          {
            mTextBoxOtherAnswer.Top = mCombo.Bottom + 5;
            Y = mTextBoxOtherAnswer.Bottom + 5;
          }

        }

        lBottomline = Y;
      }
      else if (mLogicQuestion.RenderList)
      {
        // The list fills the requested height less 5 and less the comment link. Example: requested
        // 200, comment link 20, other box 22: ListHeight 175, list height 175 - 22 - 5 = 148, box
        // placed 5 below the list.
        int ListHeight = QuestionAnswerRequestedSize - 5;
        if (LogicQuestion.ShowAddComment)
        {
          ListHeight -= mClickLabel.Height;
        }
        mList.Width = MaxWidth - 5;
        if (inShowOtherSpecify)
        {

          if (mIsOtherAnswerNumeric)
          {
            mList.Height = ListHeight - mNumBoxOtherAnswer.Height - 5;
            mNumBoxOtherAnswer.Top = mList.Bottom + 5;
            Y = lBottomline = mNumBoxOtherAnswer.Bottom;
          }
          else
          {
            mList.Height = ListHeight - mTextBoxOtherAnswer.Height - 5;
            mTextBoxOtherAnswer.Top = mList.Bottom + 5;
            Y = lBottomline = mTextBoxOtherAnswer.Bottom;
          }

        }
        else
        {
          mList.Height = ListHeight;
          Y = lBottomline = mList.Bottom;
        }

      }
      else if (mLogicQuestion.AutoComplete)
      {
        // The text box goes at Y and the list 1 pixel under it, filling the rest. Example:
        // requested 200, no comment link, text box 16: ListHeight 199, list height 199 - 16 - 1 =
        // 182.
        int ListHeight = QuestionAnswerRequestedSize - 1;
        if (LogicQuestion.ShowAddComment)
        {
          ListHeight -= mClickLabel.Height;
        }
        this.mTextBoxAutoComplete.Top = Y;
        this.mTextBoxAutoComplete.Width = MaxWidth;
        this.mList.Top = mTextBoxAutoComplete.Bottom + 1;
        this.mList.Width = MaxWidth;
        this.mList.Height = ListHeight - mTextBoxAutoComplete.Height - 1;
        Y = lBottomline = mList.Bottom;
      }
      else if (mLogicQuestion.RenderAsLinks)
      {
        // Every link gets Top = Y but only visible ones advance Y, so a hidden link shares its
        // position with the next one.
        List<int> lInvisibleAnswerIndices = InvisibleAnswerIndices;

        for (int i = 0; i < Answers.Count; i++)
        {
          Answer lAnswer = Answers[i];
          bool lVisible = lInvisibleAnswerIndices.IndexOf(lAnswer.Index) == -1;

          LinkLabel lLink = (LinkLabel)mLinks[i];
          lLink.UseMnemonic = false;
          lLink.Top = Y;
          // Equal minimum and maximum widths fix the width at MaxWidth, while the 0 height leaves
          // height unconstrained so auto-size can wrap the text into extra lines.
          lLink.MinimumSize = lLink.MaximumSize = new Size(MaxWidth, 0);
          if (lVisible)
          {
            Y += lLink.Height + 5;
            lBottomline = lLink.Bottom;
          }
        }
        // In link mode the other-specify box always comes after the last link.
        if (inShowOtherSpecify)
        {
          Control lOther = mIsOtherAnswerNumeric ? (Control)mNumBoxOtherAnswer : mTextBoxOtherAnswer;
          lOther.Top = Y;
          Y += lOther.Height + 5;
          lBottomline = lOther.Bottom;
        }
      }
      else
      {
        // Radios are placed like links, but the other-specify box is inserted right below the
        // checked other-specify radio rather than at the end, and this depends on the radio's
        // Checked state, not on inShowOtherSpecify.
        List<int> lInvisibleAnswerIndices = InvisibleAnswerIndices;

        for (int i = 0; i < Answers.Count; i++)
        {
          Answer lAnswer = Answers[i];
          bool lVisible = lInvisibleAnswerIndices.IndexOf(lAnswer.Index) == -1;

          Control lControl = mRadios[i];
          if (lControl != null)
          {
            WrappingRadioButton lRadioBtn = lControl as WrappingRadioButton;
            lControl.MinimumSize = lControl.MaximumSize = new Size(MaxWidth, 0);
            lControl.Top = Y;

            if (lVisible)
            {
              Y += lControl.Height + 5;
              lBottomline = lControl.Bottom;
            }

            if ((lAnswer.IsOtherSpecify) && (lRadioBtn != null) && (lRadioBtn.Checked))
            {
              if (mIsOtherAnswerNumeric)
              {
                mNumBoxOtherAnswer.Top = Y;
                Y += mNumBoxOtherAnswer.Height + 5;
                lBottomline = mNumBoxOtherAnswer.Bottom;
              }
              else
              {
                mTextBoxOtherAnswer.Top = Y;
                Y += mTextBoxOtherAnswer.Height + 5;
                lBottomline = mTextBoxOtherAnswer.Bottom;
              }
            }
          }
        }
      }

      // The comment link always goes last, and its bottom becomes the returned bottom line.
      if (LogicQuestion.ShowAddComment)
      {
        mClickLabel.Top = Y;
        lBottomline = mClickLabel.Bottom;
      }

      if (mLogicQuestion.AutoComplete)
      {
        //Special Case for AutoComplete- we want the keyboard forced on the screen to take up the
        //full height of the View - this ensures that no scolling happens and so the state does not
        //change which ensures flicker free keyboard appearance.
        mUsesSIP = true;
      }
      else
      {
        // SetKeyBoard gets the show flag, and mUsesSIP then follows whether the current kind of
        // other-specify box has focus; the box of that kind must exist here.
        SetKeyBoard(inShowOtherSpecify);

        if (mIsOtherAnswerNumeric)
        {
          mUsesSIP = mNumBoxOtherAnswer.Focused;
        }
        else
        {
          mUsesSIP = mTextBoxOtherAnswer.Focused;
        }
      }

      return lBottomline;
    }

    /// <summary>
    /// Calls base.Render first, then builds a fresh set of controls for the chosen mode. Hidden
    /// answers are left out of combo, list and autocomplete items, kept as invisible links, and
    /// stored as null in mRadios so radio indices still line up with Answers.
    /// </summary>
    private void InitRender()
    {
      base.Render();

      List<int> lInvisibleAnswerIndices = InvisibleAnswerIndices;

      // The comment link follows the reading direction; its Tag is fixed at 0.
      if (LogicQuestion.ShowAddComment)
      {
        mClickLabel = new LinkLabel();
        mClickLabel.Text = ResMgr.GetString(eQuestionStrings.QuestionsAddComment);
        mClickLabel.TextAlign = RTL ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        mClickLabel.Click += new EventHandler(mClickLabel_Click);
        mClickLabel.Font = FontLib.PCAnswerFonts.Tahoma7BoldUnderLine;
        mClickLabel.Left = 7;
        mClickLabel.Width = MaxWidth - 2;
        mClickLabel.Tag = 0;
        mClickLabel.AutoSize = true;
      }
      // InputType is Decimal when OnlyNumericInput is set and Integer otherwise; the constructor
      // only takes this path when one of those two flags is set. Height is 1.1 times the font line
      // height, e.g. 14 gives 15 after truncating 15.4.
      if (mIsOtherAnswerNumeric)
      {
        mNumBoxOtherAnswer = Collector.Create(new SurveyToGo.ControlLib.Pocket.SPNumEdit());
        mNumBoxOtherAnswer.Left = 5;
        mNumBoxOtherAnswer.Font = AnswerFont;
        mNumBoxOtherAnswer.InputType = LogicQuestion.OnlyNumericInput ? eSPNumEditType.Decimal : eSPNumEditType.Integer;
        mNumBoxOtherAnswer.TextChanged += new EventHandler(mOtherAnswer_TextChanged);
        mNumBoxOtherAnswer.Visible = false;
        mNumBoxOtherAnswer.Height = (int)(AnswerFont.GetHeight() * 1.1);
      }
      else
      {
        mTextBoxOtherAnswer = Collector.Create(new TextBox());
        mTextBoxOtherAnswer.Font = AnswerFont;
        mTextBoxOtherAnswer.Left = 5;
        mTextBoxOtherAnswer.TextChanged += new EventHandler(mOtherAnswer_TextChanged);
        mTextBoxOtherAnswer.Visible = false;
        mTextBoxOtherAnswer.Height = (int)(AnswerFont.GetHeight() * 1.1);

        // The cast applies before the multiply, so a 14.6 line height gives 14 * 4 = 56 pixels for
        // the four-line box.
        if (LogicQuestion.MediumSizeTextBox)
        {
          mTextBoxOtherAnswer.Multiline = true;
          mTextBoxOtherAnswer.ShortcutsEnabled = true;
          mTextBoxOtherAnswer.ScrollBars = ScrollBars.Vertical;
          mTextBoxOtherAnswer.WordWrap = true;
          mTextBoxOtherAnswer.Height = (int)AnswerFont.GetHeight() * 4;
        }
      }

      // DropDownList style allows only listed items to be picked; the other-specify box is parked
      // 5 pixels under the combo.
      if (mLogicQuestion.RenderCombo)
      {
        mCombo = Collector.Create(new ComboBox());
        mCombo.Visible = true;
        mCombo.Location = new Point(5, 12);
        mCombo.Font = AnswerFont;
        if (RTL)
          mCombo.RightToLeft = RightToLeft.Yes;

        mCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        for (int i = 0; i < Answers.Count; i++)
        {
          Answer lAnswer = Answers[i];
          if (lInvisibleAnswerIndices.IndexOf(lAnswer.Index) == -1)
          {
            mCombo.Items.Add(new AnswerItem(lAnswer));
          }
        }
        mCombo.SelectedIndexChanged += new EventHandler(answerChanged_combo);

        if (mIsOtherAnswerNumeric)
        {
          mNumBoxOtherAnswer.Top = mCombo.Bottom + 5;
        }
        else
        {
          mTextBoxOtherAnswer.Top = mCombo.Bottom + 5;
        }

      }
      else if (mLogicQuestion.RenderList)
      {
        // The fixed 195 height is only a starting value; ReArrangeControls resizes the list to
        // fill the requested space.
        mList = Collector.Create(new ListBox());
        mList.Visible = true;
        mList.Location = new Point(5, 12);
        mList.Height = 195;
        mList.Font = AnswerFont;
        mList.HorizontalScrollbar = !mLogicQuestion.DoNotShowHScrollInList;
        if (RTL)
          mList.RightToLeft = RightToLeft.Yes;

        for (int i = 0; i < Answers.Count; i++)
        {
          Answer lAnswer = Answers[i];
          if (lInvisibleAnswerIndices.IndexOf(lAnswer.Index) == -1)
          {
            mList.Items.Add(new AnswerItem(lAnswer));
          }
        }
        mList.SelectedIndexChanged += new EventHandler(answerChanged_list);

        if (mIsOtherAnswerNumeric)
        {
          mNumBoxOtherAnswer.Top = mList.Bottom + 5;
        }
        else
        {
          mTextBoxOtherAnswer.Top = mList.Bottom + 5;
        }
      }
      else if (mLogicQuestion.AutoComplete)
      {
        // In autocomplete mode, right-to-left text is right-aligned and the box is made multiline.
        mTextBoxAutoComplete = Collector.Create(new AutoCompleteTextBox());
        if (mLogicQuestion.AutoCompleteNotFullList)
        {
          mTextBoxAutoComplete.PartialList = true;
          mTextBoxAutoComplete.PartialListText = ResMgr.GetString(eQuestionStrings.QuestionsAutoCompleteLong);
        }
        this.mTextBoxAutoComplete.Visible = true;
        this.mTextBoxAutoComplete.Location = new Point(5, 12);
        this.mTextBoxAutoComplete.Font = AnswerFont;
        this.mTextBoxAutoComplete.GotFocus += new EventHandler(mTextBox_GotFocus);
        this.mTextBoxAutoComplete.IndexChanged += new AutoCompleteTextBox.IndexChangedHandler(mTextBox_IndexChanged);
        if (RTL)
        {
          this.mTextBoxAutoComplete.TextAlign = HorizontalAlignment.Right;
          this.mTextBoxAutoComplete.Multiline = true;
        }

        this.mTextBoxAutoComplete.Height = (int)(AnswerFont.GetHeight() * 1.1);
        this.mList = Collector.Create(new ListBox());
        this.mList.Font = AnswerFont;
        // The 50 ms timer is created here without being started; its tick handler turns it off and
        // focuses the autocomplete box.
        this.mTimer = new Timer();
        this.mTimer.Interval = 50;
        this.mTimer.Tick += new EventHandler(mTimer_Tick);
        this.mList.Location = new Point(5, mTextBoxAutoComplete.Bottom + 1);
        this.mList.Height = 110;
        // Items are cached in mItems and reused on later renders until ResetQuestion,
        // ClearQuestion or DetachSpecific clears them; each item pairs the answer text with its
        // ID.
        if (mItems == null)
        {
          List<AutoCompleListItem> lt = new List<AutoCompleListItem>();
          foreach (Answer lAnswer in Answers)
          {
            if (lInvisibleAnswerIndices.IndexOf(lAnswer.Index) == -1)
            {
              AutoCompleListItem lItem = new AutoCompleListItem(lAnswer.FinalText, lAnswer.ID);
              lt.Add(lItem);
            }
          }
          mItems = lt.ToArray();
        }

        this.mTextBoxAutoComplete.SetItemsAndListBox(mItems, mList, false);
        mList.HorizontalScrollbar = !mLogicQuestion.DoNotShowHScrollInList;
        if (mIsOtherAnswerNumeric)
        {
          mNumBoxOtherAnswer.Top = mList.Bottom + 5;
        }
        else
        {
          mTextBoxOtherAnswer.Top = mList.Bottom + 5;
        }
      }
      else if (LogicQuestion.RenderAsLinks)
      {
        // One link per answer in Answers order, its Tag holding the answer ID that
        // answerChanged_Link reads back; the text is padded with a space on each side.
        mLinks = new ArrayList();
        mLinks.Capacity = Answers.Count;
        for (int i = 0; i < Answers.Count; i++)
        {
          Answer lAnswer = Answers[i];
          bool lVisible = lInvisibleAnswerIndices.IndexOf(lAnswer.Index) == -1;

          LinkLabel lLink = null;

          lLink = Collector.Create(new LinkLabel());
          lLink.UseMnemonic = false;
          lLink.Text = string.Format(" {0} ", lAnswer.FinalText);
          lLink.Click += new EventHandler(answerChanged_Link);
          lLink.Visible = lVisible;
          lLink.Left = 5;
          lLink.TabStop = true;
          lLink.Font = AnswerFont;
          lLink.AutoSize = true;
          lLink.Tag = lAnswer.ID;
          lLink.FlatStyle = FlatStyle.Flat;

          mLinks.Add(lLink);
        }
      }
      else
      {
        // Selectable answers get a radio button tagged with the answer ID, non-selectable ones a
        // plain label that cannot be picked, and hidden ones a null placeholder.
        mRadios = new List<Control>();
        mRadios.Capacity = Answers.Count;
        for (int i = 0; i < Answers.Count; i++)
        {
          Answer lAnswer = Answers[i];
          bool lVisible = lInvisibleAnswerIndices.IndexOf(lAnswer.Index) == -1;

          Control lControl = null;

          if (lVisible)
          {
            if (lAnswer.NotSelectable)
            {
              Label lLabel = null;
              lControl = lLabel = Collector.Create(new Label());
              lLabel.UseMnemonic = false;
              lLabel.Text = lAnswer.FinalText;
              lLabel.Left = 5;
              UIHelper.SetTextPropsPC(null, lAnswer, lLabel);
              lLabel.AutoSize = true;
              lLabel.Tag = lAnswer.ID;
              lLabel.FlatStyle = FlatStyle.Flat;
            }
            else
            {
              WrappingRadioButton lRadioBtn = null;
              lControl = lRadioBtn = Collector.Create(new WrappingRadioButton());
              lRadioBtn.UseMnemonic = false;
              lRadioBtn.Text = lAnswer.FinalText;
              lRadioBtn.Click += new EventHandler(answerChanged_Radio);
              lRadioBtn.Visible = lVisible;
              lRadioBtn.Left = 5;
              lRadioBtn.TabStop = true;
              UIHelper.SetTextPropsPC(null, lAnswer, lRadioBtn);
              lRadioBtn.AutoSize = true;
              lRadioBtn.Tag = lAnswer.ID;
              lRadioBtn.FlatStyle = FlatStyle.Flat;
            }
          }
          mRadios.Add(lControl);
        }
      }
    }

    #region For Suckers Only
    /// <summary>
    /// Always true in link mode and for questions with no answer topics; otherwise the question
    /// must be answered and, if the chosen answer is other-specify, the extra text must be
    /// non-empty. Example: other-specify chosen with AdditionalText "" gives false.
    /// </summary>
    protected override bool SpecificWasAnsweredCorrectly
    {
      get
      {
        return (LogicQuestion.RenderAsLinks || IsQuestionWithNoAnswersTopics || (WasAnswered && (!CheckOtherSpec(CurrSubjectAnswer.IDAnswer) || CurrSubjectAnswer.AdditionalText != string.Empty)));
      }
    }

    /// <summary>
    /// Returns true only when the ID names an existing other-specify answer and the question is not
    /// in autocomplete mode; an unknown ID leaves lAnswer null and gives false.
    /// </summary>
    private bool CheckOtherSpec(int inID)
    {
      SurveyToGo.Logic.Answer lAnswer;
      Answers.FindByID(inID, out lAnswer);
      return ((lAnswer != null) && lAnswer.IsOtherSpecify && (!LogicQuestion.AutoComplete));
    }

    /// <summary>
    /// Only sets the select-answer message; it never clears it, that is left to the selection
    /// handlers.
    /// </summary>
    protected override void UpdateErrorMsgNew()
    {
      if (!WasAnsweredCorrectly)
      {
        ErrorMsg = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgSelectAnswer);
      }
    }

    /// <summary>
    /// Focusing the autocomplete box asks for the keyboard as if an other-specify box were shown.
    /// </summary>
    private void mTextBox_GotFocus(object sender, EventArgs e)
    {
      SetKeyBoard(true);
    }

    /// <summary>
    /// The timer fires once per start because the tick turns it off first.
    /// </summary>
    private void mTimer_Tick(object sender, EventArgs e)
    {
      this.mTimer.Enabled = false;
      if (mLogicQuestion.AutoComplete)
      {
        this.mTextBoxAutoComplete.Focus();
      }
    }

    /// <summary>
    /// Does nothing until mRendered is set. A non-selectable item leaves the answer reset with no
    /// auto-advance, but the layout is still redone.
    /// </summary>
    private void answerChanged_list(object sender, EventArgs e)
    {
      if (mRendered)
      {
        bool lAdvance = false;
        ResetSubjectAnswer();
        CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
        if (mList.SelectedIndex != -1)
        {
          AnswerItem lCurItem = mList.SelectedItem as AnswerItem;

          if (!lCurItem.Answer.NotSelectable)
          {
            CurrSubjectAnswer.IDAnswer = lCurItem.AnswerId;
            //Potential Autoadvance
            lAdvance = true;
          }

          DoRelayout(null);
        }

        HandleOtherSpec();

        ErrorMsg = string.Empty;

        if (lAdvance)
          AutoAdvance();
      }
    }

    /// <summary>
    /// Any exception while reading the link's Tag is swallowed, leaving the answer reset.
    /// </summary>
    private void answerChanged_Link(object sender, EventArgs e)
    {
      if (mRendered)
      {
        ResetSubjectAnswer();
        CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
        try
        {
          LinkLabel lHandled = sender as LinkLabel;
          int lID = (int)lHandled.Tag;
          CurrSubjectAnswer.IDAnswer = lID;

          DoRelayout(null);
        }
        catch
        {
        }

        // As in the other modes, the shown other-specify text is copied back after the reset.
        HandleOtherSpec();

        ErrorMsg = string.Empty;

        // Unlike AutoAdvance, this raises OnAnswered with ForceAutoAdvance set, still only when
        // the other-specify box is hidden.
        if (mIsOtherAnswerNumeric)
        {
          if (!mNumBoxOtherAnswer.Visible)
          {
            IdxChangeEventArgs lArgs = IdxChangeEventArgs.CreateEmptyArgs();
            lArgs.ForceAutoAdvance = true;
            OnAnswered(lArgs);
          }
        }
        else
        {
          if (!mTextBoxOtherAnswer.Visible)
          {
            IdxChangeEventArgs lArgs = IdxChangeEventArgs.CreateEmptyArgs();
            lArgs.ForceAutoAdvance = true;
            OnAnswered(lArgs);
          }
        }
      }
    }

    /// <summary>
    /// Only the radio that raised the click and is now checked sets the answer ID; the loop stops
    /// at that radio. AutoAdvance is then always attempted.
    /// </summary>
    private void answerChanged_Radio(object sender, EventArgs e)
    {
      if (mRendered)
      {
        ResetSubjectAnswer();
        CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
        foreach (Control lControl in mRadios)
        {
          WrappingRadioButton lRadioBtn = lControl as WrappingRadioButton;

          if ((lRadioBtn != null) && (sender.Equals(lRadioBtn)) && lRadioBtn.Checked)
          {
            int lID = (int)lRadioBtn.Tag;
            CurrSubjectAnswer.IDAnswer = lID;

            DoRelayout(null);

            break;
          }
        }
        HandleOtherSpec();

        ErrorMsg = string.Empty;
        AutoAdvance();
      }
    }

    /// <summary>
    /// Works like the list handler: a non-selectable item leaves the answer reset and blocks
    /// auto-advance.
    /// </summary>
    private void answerChanged_combo(object sender, EventArgs e)
    {
      if (mRendered)
      {
        bool lAdvance = false;
        ResetSubjectAnswer();
        CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
        if (mCombo.SelectedIndex != -1)
        {
          AnswerItem lCurItem = mCombo.SelectedItem as AnswerItem;

          if (!lCurItem.Answer.NotSelectable)
          {
            CurrSubjectAnswer.IDAnswer = lCurItem.AnswerId;
            //Potential Autoadvance
            lAdvance = true;
          }

          DoRelayout(null);
        }
        HandleOtherSpec();

        ErrorMsg = string.Empty;

        if (lAdvance)
          AutoAdvance();
      }
    }

    /// <summary>
    /// NUL characters are stripped from the typed text before it is stored as AdditionalText.
    /// </summary>
    private void mOtherAnswer_TextChanged(object sender, EventArgs e)
    {
      if (mRendered)
      {
        CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
        CurrSubjectAnswer.AdditionalText = ((TextBox)sender).Text.Replace("\0", "");
        ErrorMsg = string.Empty;
      }
    }

    private void mClickLabel_Click(object inSender, EventArgs e)
    {
    }

    /// <summary>
    /// An index of -1 leaves the answer reset; other-specify text is not copied here because
    /// CheckOtherSpec is always false in autocomplete mode.
    /// </summary>
    private void mTextBox_IndexChanged(object sender, AutoCompleteTextBox.AutoCompleteEventArgs inArgs)
    {
      if (mRendered)
      {
        ResetSubjectAnswer();
        if (inArgs.Idx != -1)
        {
          int answerID = inArgs.Item.IntID;
          CurrSubjectAnswer.IDAnswer = answerID;
          DoRelayout(null);
        }
        ErrorMsg = string.Empty;

        AutoAdvance();
      }
    }

    /// <summary>
    /// OnAnswered is raised only while the other-specify box is hidden, so choosing an
    /// other-specify answer keeps the question open for typing.
    /// </summary>
    private void AutoAdvance()
    {
      if (mIsOtherAnswerNumeric)
      {
        if (!mNumBoxOtherAnswer.Visible)
        {
          OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
        }
      }
      else
      {
        if (!mTextBoxOtherAnswer.Visible)
        {
          OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
        }
      }
    }

    /// <summary>
    /// Only a box that Render added to AnswerPanel has a Parent and is read; NUL characters are
    /// removed as in mOtherAnswer_TextChanged.
    /// </summary>
    private void HandleOtherSpec()
    {
      if (mTextBoxOtherAnswer != null && mTextBoxOtherAnswer.Parent != null)
      {
        CurrSubjectAnswer.AdditionalText = mTextBoxOtherAnswer.Text.Replace("\0", "");
      }
      if (mNumBoxOtherAnswer != null && mNumBoxOtherAnswer.Parent != null)
      {
        CurrSubjectAnswer.AdditionalText = mNumBoxOtherAnswer.Text.Replace("\0", "");
      }
    }

    #endregion

    #region Suckers Live here
    /// <summary>
    /// One entry per answer in Answers order: null for hidden answers, a Label for non-selectable
    /// ones, a WrappingRadioButton otherwise.
    /// </summary>
    List<Control> mRadios;
    /// <summary>
    /// One LinkLabel per answer, in Answers order, so index i matches Answers[i].
    /// </summary>
    ArrayList mLinks;
    ComboBox mCombo;
    /// <summary>
    /// Serves both as the list in list mode and as the suggestion list of the autocomplete box.
    /// </summary>
    ListBox mList;
    AutoCompleteTextBox mTextBoxAutoComplete;

    TextBox mTextBoxOtherAnswer;
    SPNumEdit mNumBoxOtherAnswer;
    LinkLabel mClickLabel;

    /// <summary>
    /// Filled from the current subject answer at the start of Render.
    /// </summary>
    string mComment = string.Empty, mAnswerComment = string.Empty;

    /// <summary>
    /// Cached autocomplete items, rebuilt only when null.
    /// </summary>
    AutoCompleListItem[] mItems;
    Timer mTimer;

    // True is question has a Numeric other
    bool mIsOtherAnswerNumeric = false;
    #endregion
  }
}
