/*
 * Shows a numeric answer question in one of two modes, chosen by ShowAsCalc. In the simple mode,
 * one NumericTextBox owns its drop-down input panel, and the answer is that box's value. In
 * calculator mode, a NumericInputPanel with Store, Switch and Clear keys feeds two boxes and a
 * memory label. The answer is then the memory plus the integer part of box1 × box2. The panel
 * moves between the boxes on Switch. The answer is valid when it lies within RangeMin..RangeMax,
 * or is empty and AllowNull is set.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.Resources;

namespace SurveyToGo.QuestionsGUI
{
  public sealed class QuestionNumeric : PocketQuestion
  {
    private NumericTextBox mNumBox;
    private NumericTextBox mNumBox2;
    private NumericInputPanel mPanel;
    private Label mLblMemory;

    /// <summary>
    /// The memory value M: the integer part of the stored answer, reloaded by ResetView(true) and
    /// added to every calculator result.
    /// </summary>
    private int mOrigVal;
    /// <summary>
    /// True while mNumBox holds the input panel; Switch flips it.
    /// </summary>
    private bool mFirstIsActive;

    public QuestionNumeric(Question inBaseQues) : base(inBaseQues){}

    public decimal Minimum { get { return mLogicQuestion.RangeMin; } }
    public decimal Maximum { get { return mLogicQuestion.RangeMax; } }

    protected override void DetachSpecific()
    {
      mNumBox = null;
      mNumBox2 = null;
      mPanel = null;
      mLblMemory = null;
    }

    private void InitRender()  
    {
      //Asking the Question
      base.Render();

      mNumBox = Collector.Create(new NumericTextBox(true));
      mNumBox.Bounds = Scaler.CreateRectangle(5, 2, 85, 16);
      mNumBox.AllowDecimal = mLogicQuestion.mAllowFloat;
      mNumBox.ValueChanged += new EventHandler(answerChanged);
      mNumBox.Font = this.AnswerFont;
      //Check if this Question needs a Numeric InputPanel

      var r = new Rectangle();
      // The input panel sits 5 scaled units below the box; it is 130 tall in simple mode and 150
      // tall as a calculator.
      r.Location = new Point(Scaler.GetFactorX(5), mNumBox.Bottom + Scaler.GetFactorY(5));
      r.Height = Scaler.GetFactorY(130);

      // The early return leaves mPanel, mNumBox2 and mLblMemory null in simple mode, so any code
      // that touches them must check ShowAsCalc first.
      if (!LogicQuestion.ShowAsCalc)  //Simple Numeric Box
      {
        mNumBox.OwnNumeric = true;
        mNumBox.InputPanelBounds = r;
        return;
      }

      //Now this is calculator
      mPanel = Collector.Create(new NumericInputPanel(true));
      r.Height = Scaler.GetFactorY(150);
      mPanel.Bounds = r;
      mPanel.ShowFLine = true;
      mPanel.F1Text = UILogic.GetSurveyText(this.ObneVan, eUIPartsSubType.QuestionNumericStore);
      mPanel.F2Text = UILogic.GetSurveyText(this.ObneVan, eUIPartsSubType.QuestionNumericSwitch);
      mPanel.F3Text = UILogic.GetSurveyText(this.ObneVan, eUIPartsSubType.QuestionNumericClear);
      mPanel.ClearText = UILogic.GetSurveyText(this.ObneVan, eUIPartsSubType.QuestionNumericResetButtonText);
      mPanel.Func += new NumericInputPanel.FuncHanlder(mPanel_Func);

      mNumBox.NumericPanel = mPanel;
      // The width shrinks to 75 so all three fit on one row, in unscaled units: box 5..80, second
      // box 83..158, memory label 161..225.
      mNumBox.Width = Scaler.GetFactorX(75);

      mNumBox2 = Collector.Create(new NumericTextBox(true));
      mNumBox2.Location = new Point(mNumBox.Right + Scaler.GetFactorX(3), Scaler.GetFactorY(2));
      mNumBox2.Size = Scaler.CreateSize(75, 16);
      mNumBox2.AllowDecimal = mLogicQuestion.mAllowFloat;
      mNumBox2.ValueChanged += new EventHandler(answerChanged);
      mNumBox2.Font = this.AnswerFont;

      mLblMemory = Collector.Create(new Label());
      mLblMemory.Text = "M = 0";
      mLblMemory.TextAlign = ContentAlignment.TopLeft;
      mLblMemory.Font = this.AnswerFont;
      mLblMemory.Location = new Point(mNumBox2.Right + Scaler.GetFactorX(3), Scaler.GetFactorY(2));
      mLblMemory.Size = Scaler.CreateSize(64, 16);

      mFirstIsActive = true;
    }

    protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
    { 
      return ReArrangeControls();
    }

    public int ReArrangeControls()
    {
      int ret = -1;

      // Calculator mode only widens the fixed panel. Simple mode widens the drop-down bounds and
      // flips DroppedDown twice, which leaves it in its previous state.
      if (LogicQuestion.ShowAsCalc)
      {
        mPanel.Width = this.MaxWidth - Scaler.GetFactorX(5);
        ret = mPanel.Bottom;
      }
      else
      {
        Rectangle r = mNumBox.InputPanelBounds;
        r.Width = this.MaxWidth - Scaler.GetFactorX(5);
        mNumBox.InputPanelBounds = r;

        mNumBox.DroppedDown = !mNumBox.DroppedDown;
        mNumBox.DroppedDown = !mNumBox.DroppedDown; //Force a recalc

        ret = mNumBox.InputPanelBounds.Bottom;
      }
      return ret;
    }

    //sub-class methods
    public override void Render()
    {
      InitRender();
      this.AnswerPanel.Controls.Add(this.mNumBox);

      if (LogicQuestion.ShowAsCalc)
      {
        this.AnswerPanel.Controls.Add(this.mPanel);
        this.AnswerPanel.Controls.Add(this.mNumBox2);
        this.AnswerPanel.Controls.Add(this.mLblMemory);
        // In calculator mode the boxes are not loaded from the answer; ResetView moves the stored
        // answer into memory instead.
        this.ResetView();
      }
      else
      {
        if (!this.CurrSubjectAnswer.IsEmpty())
          mNumBox.Value = this.CurrSubjectAnswer.DecAnswer;
        else
          mNumBox.Text = string.Empty;
      }
      base.DoRelayout(null);
    }

    private void ResetView() 
    {
      ResetView(true);
    }

    /// <summary>
    /// true does a full reset: it reloads M from the stored answer and sets the boxes to "0" and
    /// "1". false only arms clearing on the first box and returns the panel to it, keeping M.
    /// Example: a stored answer of 12.7 gives M = 12 and the label "M = 12".
    /// </summary>
    private void ResetView(bool inAllGood)
    {
      if (inAllGood)
      {
        try
        {
          mOrigVal = 0;
          // An empty answer keeps M at 0; a failing conversion is swallowed, which also leaves 0.
          if (this.CurrSubjectAnswer.TextAnswer != string.Empty)
            mOrigVal = (int)this.CurrSubjectAnswer.DecAnswer;
        }
        catch { }
        mNumBox.Text = "0";
        mNumBox.ClearOnNextInput = true;
        if (this.LogicQuestion.ShowAsCalc)
        {
          mLblMemory.Text = "M = " + mOrigVal;
          mNumBox2.Text = "1";
          mNumBox2.ClearOnNextInput = true;
          // Switching back from the second box always proceeds, because Switch only refuses while
          // the first box is active.
          if (!mFirstIsActive) Switch();
        }
      }
      else
      {
        mNumBox.ClearOnNextInput = true;
        if (!mFirstIsActive)
          Switch();
      }
    }

    public override void UpdateRender()
    {
      // Minimum and Maximum are read live from the question's RangeMin and RangeMax.
      mNumBox.Minimum = Minimum;
      mNumBox.Maximum = Maximum;
      mNumBox.AllowDecimal = this.mLogicQuestion.mAllowFloat;
    }

    /// <summary>
    /// Runs only after rendering. In calculator mode, unparsable or empty text counts as 0.
    /// Example: M = 12, "3" and "4" give 12 + 12 = 24, while "2.5" and "1" give 12 + 2 = 14. In
    /// simple mode, empty text leaves the answer reset.
    /// </summary>
    private void answerChanged(object sender, System.EventArgs e)
    {
      if (mRendered)
      {
        this.ResetSubjectAnswer();
        if (LogicQuestion.ShowAsCalc)
        {
          decimal val = 0;
          decimal memor = 0;
          if (mNumBox.Text != string.Empty)
          {
            try { val = decimal.Parse(mNumBox.Text); } catch { }
          }
          if (mNumBox2.Text != string.Empty)
          {
            try { memor= decimal.Parse(mNumBox2.Text); } catch { }
          }
          int res = mOrigVal;
          // Converting decimal to int truncates toward zero; an overflowing product throws, is
          // caught, and leaves the result equal to M.
          try { res += (int)(val * memor); }catch{}
          this.CurrSubjectAnswer.DecAnswer = res;
        }
        else
        {
          if (mNumBox.Text != string.Empty)
            this.CurrSubjectAnswer.DecAnswer = mNumBox.Value;
        }
        // Every edit clears the error message until the next validation.
        this.ErrorMsg = string.Empty;
      }
    }

    protected override void UpdateErrorMsgNew()
    {
      if (!this.WasAnsweredCorrectly)
      {
        // In calculator mode a failed check resets only partially, so M is kept and the next entry
        // replaces the first box.
        if (LogicQuestion.ShowAsCalc) ResetView(false);
        String txt = UILogic.GetSurveyText(this.ObneVan, eUIPartsSubType.QuestionsErrMsgValueBetween);
        // If the survey text cannot be formatted with the two bounds, the resource string is used
        // instead.
        try
        {
          this.ErrorMsg = string.Format(txt, mLogicQuestion.RangeMin, mLogicQuestion.RangeMax);
        }
        catch
        {
          this.ErrorMsg = string.Format(ResMgr.GetString(eQuestionStrings.QuestionsErrMsgValueBetween), 
              mLogicQuestion.RangeMin, this.mLogicQuestion.RangeMax);
        }
      }
    }

    protected override bool SpecificWasAnsweredCorrectly
    {
      get
      {
        bool ret = true;
        try
        {
          ret = IsInRange();
        }
        catch
        {
          ret = false;
        }
        return ret;
      }
    }

    /// <summary>
    /// With a range of 1..10, an answer of 10 passes and 11 fails; an empty answer passes only when
    /// AllowNull is set.
    /// </summary>
    private bool IsInRange()
    {
      bool ret = false;
      if (!this.CurrSubjectAnswer.IsEmpty())
      {
        try
        {
          ret = (this.CurrSubjectAnswer.DecAnswer >= mLogicQuestion.RangeMin &&
            this.CurrSubjectAnswer.DecAnswer <= mLogicQuestion.RangeMax);
        }
        catch
        {
          ret = false;
        }
      }
      else if (this.LogicQuestion.AllowNull)
      {
        ret = true;
      }
      return ret;
    }

    protected override bool HasHardValidations { get { return true; } }

    public override void Enter(bool inFromRender)
    {
      base.Enter(inFromRender);
      if (mRendered)
      {
        // Opens the input panel each time the question is entered after rendering.
        mNumBox.DroppedDown = true;
      }
    }

    /// <summary>
    /// Function keys 0, 1 and 2 match the F1 to F3 texts set in InitRender; other values are
    /// ignored.
    /// </summary>
    private void mPanel_Func(object inSender, int inFunc)
    {
      switch (inFunc)
      {
        case 0: //store
          MemStore();
          break;
        case 1: //switch
          Switch();
          break;
        case 2: //clear
          MemClear();
          break;
      }
    }
    /// <summary>
    /// The current answer already holds M plus the product, so the full reset makes that sum the
    /// new M. Example: a result of 24 shows "M = 24", with the boxes back at "0" and "1".
    /// </summary>
    private void MemStore()
    {
      this.ResetView();
    }

    private void Switch()
    {
      // While the first box is active and its value is 0, switching is refused with a beep and
      // nothing changes.
      if (mFirstIsActive && mNumBox.Value == 0)
      { //can not switch to second box if it has no value in it
        MessageBeep(300);
        return;
      }
      NumericTextBox firstOne = mFirstIsActive ? mNumBox : mNumBox2;
      NumericTextBox secondOne = mFirstIsActive ? mNumBox2 : mNumBox;
      mFirstIsActive = !mFirstIsActive;
      // Only the active box keeps the panel, so key presses go to exactly one box.
      firstOne.NumericPanel = null;
      secondOne.NumericPanel = mPanel;
    }

    private void MemClear()
    {
      string escape = UILogic.GetSurveyText(this.ObneVan, eUIPartsSubType.QuestionNumericResetCaption);
      string escapeQuest = UILogic.GetSurveyText(this.ObneVan, eUIPartsSubType.QuestionNumericResetText);
      // The default button is No. On Yes, the answer text is emptied, so the following reset sets
      // M to 0.
      if (MsgBox.Show(null, escapeQuest, escape, MessageBoxButtons.YesNo,
        MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
      {
        this.CurrSubjectAnswer.TextAnswer = string.Empty;
        this.ResetView();
      }
    }

  }
}
