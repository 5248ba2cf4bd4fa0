/*
 * Shows a numeric question in one of two modes chosen by LogicQuestion.ShowAsCalc. In plain mode a
 * single NumericTextBox owns its own drop-down input panel, and its Value is written straight into
 * the answer. In calculator mode two boxes share one NumericInputPanel, and a label shows a stored
 * memory value (mOrigVal). Every edit then sets the answer to memory plus the product of the two
 * boxes. ResetView folds the current answer back into memory, and validation accepts only answers
 * inside RangeMin..RangeMax, or an empty answer when AllowNull is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SurveyToGo.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Resources;

namespace SurveyToGo.PCQuestionsGUI
{
	public sealed class QuestionNumeric : PocketQuestion
  {
    /// <summary>
    /// Caps the width of the plain-mode input panel at 450 in ReArrangeControls; the height of 0 is
    /// not used for clamping there. In calculator mode it is assigned as the panel's MaximumSize.
    /// </summary>
    private Size mMaxInputPanelSize = new Size(450, 0);
    
    public QuestionNumeric(SurveyToGo.Logic.Question inBaseQues) : 
		       base (inBaseQues)
		{
		}

    /// <summary>
    /// Drops the references to the child controls created by InitRender.
    /// </summary>
    protected override void DetachSpecific()
    {
      mNumBox = null;
      mNumBox2 = null;
      mPanel = null;
      mLblMemory = null;
    }

    public decimal Minimum
    {
      get  {  return mLogicQuestion.RangeMin;  }
    }

    public decimal Maximum
    {
      get  {  return mLogicQuestion.RangeMax;  }
    }

    private void InitRender()
    {
      base.Render();

      // Both modes start from this box; in calculator mode it is the first factor and initially
      // holds the shared panel.
      mNumBox = SurveyToGo.ControlLib.Pocket.Collector.Create(new NumericTextBox(false));
      mNumBox.Bounds = new Rectangle(5, 12, (int)(85 * FontLib.PCAnswerFonts.FontFactor), (int)(16 * FontLib.PCAnswerFonts.FontFactor));
      mNumBox.AllowDecimal = mLogicQuestion.mAllowFloat;
      mNumBox.ValueChanged += new EventHandler(answerChanged);
      mNumBox.Font = AnswerFont;

      Rectangle inputPanelBounds = new Rectangle(5, mNumBox.Bottom + 5, MaxWidth, 0);
      inputPanelBounds.Height = (int)(130 * FontLib.PCAnswerFonts.FontFactor);

      if (LogicQuestion.ShowAsCalc)
      {
        mPanel = SurveyToGo.ControlLib.Pocket.Collector.Create(new NumericInputPanel(false));
        mPanel.MaximumSize = mMaxInputPanelSize;
        mPanel.Bounds = inputPanelBounds;
        mPanel.ShowFLine = true;
        mPanel.F1Text = ResMgr.GetString(eQuestionStrings.QuestionNumericStore);
        mPanel.F2Text = ResMgr.GetString(eQuestionStrings.QuestionNumericSwitch);
        mPanel.F3Text = ResMgr.GetString(eQuestionStrings.QuestionNumericReset);
        mPanel.ClearText = ResMgr.GetString(eQuestionStrings.QuestionNumericClear);
        mPanel.Func += new NumericInputPanel.FuncHanlder(mPanel_Func);

        // Linking the panel to the first box makes it the active target; Switch later moves this
        // link between the two boxes.
        mNumBox.NumericPanel = mPanel;
        mNumBox.Width = 75;
        if (RTL) mNumBox.Left = mNumBox.NumericPanel.Left;

        mNumBox2 = SurveyToGo.ControlLib.Pocket.Collector.Create(new NumericTextBox(false));
        mNumBox2.Bounds = new Rectangle(mNumBox.Right + 3, 12, (int)(75 * FontLib.PCAnswerFonts.FontFactor), (int)(16 * FontLib.PCAnswerFonts.FontFactor));
        mNumBox2.AllowDecimal = mLogicQuestion.mAllowFloat;
        mNumBox2.ValueChanged += new EventHandler(answerChanged);
        mNumBox2.Font = AnswerFont;

        mLblMemory = SurveyToGo.ControlLib.Pocket.Collector.Create(new System.Windows.Forms.Label());
        mLblMemory.Text = "M = 0";
        mLblMemory.TextAlign = ContentAlignment.TopLeft;
        mLblMemory.Font = AnswerFont;
        mLblMemory.Bounds = new Rectangle(mNumBox2.Right + 3, 12, (int)(64 * FontLib.PCAnswerFonts.FontFactor), (int)(16 * FontLib.PCAnswerFonts.FontFactor));
        
        // Tracks which box currently owns mPanel; Switch and ResetView rely on it being true right
        // after creation.
        mFirstIsActive =  true;
      }
      else
      {
        if (RTL)
        {
          mNumBox.Left = this.AnswerPanel.Width - mNumBox.Width - 5 - 25;
          mNumBox.Anchor = AnchorStyles.Right | AnchorStyles.Top;
          inputPanelBounds.X = this.AnswerPanel.Width - mNumBox.Width - 5 - 25;
        }
        // Without calculator mode the box shows its own input panel at these bounds, and
        // ReArrangeControls later resizes it.
        mNumBox.OwnNumeric = true;
        mNumBox.InputPanelBounds = inputPanelBounds;
      }
    }

    public override void Render()
    {
      InitRender();
      AnswerPanel.Controls.Add(mNumBox);
      
      if (LogicQuestion.ShowAsCalc)
      {
        AnswerPanel.Controls.Add(mPanel);
        AnswerPanel.Controls.Add(mNumBox2);
        AnswerPanel.Controls.Add(mLblMemory);
        // Calculator mode always starts from ResetView, which loads the stored answer into memory
        // rather than into a box.
        this.ResetView();
      }		
      else
      {
        if (CurrSubjectAnswer.IsEmpty() == false)
            mNumBox.Value = CurrSubjectAnswer.DecAnswer;
        else
          mNumBox.Text = string.Empty;
      }
      DoRelayout(null);
    }

    protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
    {
      return ReArrangeControls();
    }

    /// <summary>
    /// Lays out the controls for the current MaxWidth and returns the lowest y used, so the caller
    /// can size the answer area.
    /// </summary>
    public int ReArrangeControls()
    {
      int bottom = -1;

      if (LogicQuestion.ShowAsCalc)
      {//keep show as calc version           
        mPanel.Width = MaxWidth - Scaler.GetFactorX(5);
        if (RTL)
        {
          mPanel.Left = this.AnswerPanel.Width - mPanel.Width - 5 - 25;
          mNumBox.Left =  mPanel.Left;
          mNumBox2.Left = mNumBox.Right + 3;
          mLblMemory.Left = mNumBox2.Right + 3;
        }
        bottom = mPanel.Bottom;
      }
      else
      {
        Rectangle bounds = mNumBox.InputPanelBounds;
        // The panel is clamped to the smaller of 450 and the available width, e.g. MaxWidth 600
        // gives 450, MaxWidth 300 gives about 295.
        bounds.Width = Math.Min(mMaxInputPanelSize.Width, (MaxWidth - Scaler.GetFactorX(5)));
        if (RTL)
        {
          bounds.X = this.AnswerPanel.Width - bounds.Width - 5 - 25;
          mNumBox.Left = bounds.X;
        }
        mNumBox.InputPanelBounds = bounds;
        // Toggling DroppedDown twice leaves it in its original state after the new
        // InputPanelBounds have been assigned.
        mNumBox.DroppedDown = !mNumBox.DroppedDown;
        mNumBox.DroppedDown = !mNumBox.DroppedDown;
        bottom = mNumBox.InputPanelBounds.Bottom;
      }
      return bottom;
    }

    private void ResetView()
    {
      ResetView(true);
    }
    
    /// <summary>
    /// With true, memory is reloaded from the answer and both boxes are reset. With false (after a
    /// failed check) the texts are kept, but the next key clears the first box and the first box is
    /// made active again.
    /// </summary>
    private void ResetView(bool inAllGood)
    {
      if (inAllGood)
      {
        try
        {
          mOrigVal = 0;
          // An empty TextAnswer means no stored value, so memory stays 0; any exception while
          // reading DecAnswer also leaves 0. The cast to int drops any fraction.
          if (CurrSubjectAnswer.TextAnswer != string.Empty)
            mOrigVal = (int)CurrSubjectAnswer.DecAnswer;
        }
        catch {}
        mNumBox.Text = "0";
        mNumBox.ClearOnNextInput = true;
        if (LogicQuestion.ShowAsCalc)
        {
          mLblMemory.Text = "M = " + mOrigVal;
          // The second factor defaults to 1, so the first box alone adds its value to memory until
          // the user switches.
          mNumBox2.Text = "1";
          mNumBox2.ClearOnNextInput = true;
          if (!mFirstIsActive) Switch();
        }
      }
      else
      {
          mNumBox.ClearOnNextInput = true;
          if (!mFirstIsActive) Switch();
      }
    }

    /// <summary>
    /// Only the first box receives the range and decimal setting.
    /// </summary>
    public override void UpdateRender()
    {
      mNumBox.Minimum = this.Minimum;
      mNumBox.Maximum = this.Maximum;
      mNumBox.AllowDecimal = mLogicQuestion.mAllowFloat;
    }

    /// <summary>
    /// Runs only after rendering, so setting box texts during setup writes no answer.
    /// </summary>
    private void answerChanged(object sender, System.EventArgs e)
    {
      if (mRendered)
      {
        ResetSubjectAnswer();

        if (LogicQuestion.ShowAsCalc)
        {
          decimal dec1 = 0;
          decimal dec2 = 0;
          // Text that fails to parse counts as 0. For example, memory 10, first box "3" and second
          // box "2.5" give 10 + (int)7.5 = 17.
          try{dec1 = decimal.Parse(mNumBox.Text);}catch{}
          try{dec2 = decimal.Parse(mNumBox2.Text);}catch{}
          int val = mOrigVal;
          try{val += (int)(dec1 * dec2);}catch{}
          CurrSubjectAnswer.DecAnswer = val;
        }		
        else if (mNumBox.Text != string.Empty)
          CurrSubjectAnswer.DecAnswer = mNumBox.Value;

        ErrorMsg = string.Empty;
      }
    }

    protected override void UpdateErrorMsgNew()
    {
      if (!WasAnsweredCorrectly)
      {
        if (LogicQuestion.ShowAsCalc)
          ResetView(false);
        string fmt = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgValueBetween);
        try
        {
          ErrorMsg = string.Format(fmt, mLogicQuestion.RangeMin, mLogicQuestion.RangeMax);
        }
        catch
        {
          ErrorMsg = string.Format(ResMgr.GetString(eQuestionStrings.QuestionsErrMsgValueBetween), mLogicQuestion.RangeMin, mLogicQuestion.RangeMax);
        }
      }
    }

    /// <summary>
    /// Returns the result of IsInRange; any exception counts as not answered correctly.
    /// </summary>
    protected override bool SpecificWasAnsweredCorrectly
    {
      get
      {
        bool isEmpty = true;
        try
        {
          isEmpty = IsInRange();
        }
        catch
        {
          isEmpty = false;
        }
        return isEmpty;
      }
    }

    /// <summary>
    /// Non-empty answers pass only if RangeMin &lt;= DecAnswer &lt;= RangeMax, bounds included.
    /// Empty answers pass only if AllowNull is set.
    /// </summary>
    private bool IsInRange()
    {
      bool ok = false;

      if (CurrSubjectAnswer.IsEmpty() == false)
      {
        try
        {
          ok =  (CurrSubjectAnswer.DecAnswer >= mLogicQuestion.RangeMin) &&
                (CurrSubjectAnswer.DecAnswer <= mLogicQuestion.RangeMax);
        }
        catch
        {
          ok = false;
        }
      }
      else if (LogicQuestion.AllowNull)
        ok = true;
      return ok;
    }

    protected override bool HasHardValidations
    {
      get { return true;}
    }
    #region event handler
    /// <summary>
    /// Opens the input drop-down when the question is entered after it has been rendered.
    /// </summary>
    public override void Enter()
    {
      base.Enter ();
      if (mRendered)
        mNumBox.DroppedDown = true;
    }
    
    /// <summary>
    /// The panel's function index selects the action: 0 stores to memory, 1 switches boxes, 2
    /// clears memory after confirmation.
    /// </summary>
    private void mPanel_Func(object inSender, int inFunc)
    {
      switch (inFunc)
      {
        case 0:
          this.MemStore();
          break;
        case 1:
          this.Switch();
          break;
        case 2:
          this.MemClear();
          break;
      }
    }
    
    /// <summary>
    /// Because answerChanged already saved memory plus product as the answer, ResetView reads that
    /// total back as the new memory. For example, 17 becomes "M = 17", and the boxes go back to 0
    /// and 1.
    /// </summary>
    private void MemStore()
    {
      this.ResetView ();
    }
    
    private void Switch()
    {
      // Switching away from a first box that holds 0 is refused with a beep.
      if (mFirstIsActive && mNumBox.Value == 0)
      {
        MessageBeep(300);
        return;
      }
      NumericTextBox first = mFirstIsActive ? mNumBox : mNumBox2;
      NumericTextBox second = !mFirstIsActive ? mNumBox : mNumBox2;
      
      mFirstIsActive = !mFirstIsActive;
      first.NumericPanel = null;
      second.NumericPanel = mPanel;
    }

    /// <summary>
    /// The dialog defaults to No; only Yes empties the answer, so ResetView then sets memory to 0.
    /// </summary>
    private void MemClear()
    {
      string caption = ResMgr.GetString(eQuestionStrings.QuestionNumericResetCaption);
      string text = ResMgr.GetString(eQuestionStrings.QuestionNumericResetText);
      if (MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
      {
        CurrSubjectAnswer.TextAnswer = string.Empty;
        ResetView();
      }
    }
    #endregion
    
		private NumericTextBox mNumBox;
    private NumericTextBox mNumBox2;
    private NumericInputPanel mPanel;
    private Label mLblMemory;
    
    private int mOrigVal;
    private bool mFirstIsActive;
  }
}
