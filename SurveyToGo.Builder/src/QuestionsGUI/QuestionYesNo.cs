/*
 * Renders a yes/no question as two radio buttons in the question's answer panel, with an optional
 * add-comment link when the logic question asks for it. Each button's Tag holds its coding, so
 * Render checks the button whose coding equals the current text answer. A click stores that
 * button's coding as the answer and raises OnAnswered. ReArrangeControls stacks the controls
 * vertically and returns the height they use, and DetachSpecific drops the control references.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.Print;
using SurveyToGo.Logic;
using SurveyToGo.Logic.Pocket;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.ExecuteEngines;

namespace SurveyToGo.QuestionsGUI
{
  public sealed class QuestionYesNo : PocketQuestion
  {
    #region members
    //radioButtons
    private WrappingRadioButton mYesButton =null;
    private WrappingRadioButton mNoButton = null;
    private LinkLabel mClickLabel = null;

    //variables to save answers of additional text & answer comment
    private string mComment = string.Empty;
    private string mAnswerComment = string.Empty;
    #endregion

    #region constructors

    public QuestionYesNo(Question inBaseQues) :base(inBaseQues)
    {
    }
    
    #endregion

    #region functions
    /// <summary>
    /// Calls the base first, then drops the references; the next Render creates new controls
    /// through InitRender.
    /// </summary>
    protected override void DetachSpecific()
    {
      base.DetachSpecific ();
      mYesButton=null;
      mNoButton = null;
      mClickLabel = null;
    }
    /////////////////////////
    ///////Init Rendering controls
    private void InitRender()
    {
      base.Render ();

      // Controls are created through Collector.Create. The Yes button gets a fixed location, while
      // the No button gets only its left edge here; its top is set in ReArrangeControls.
      mYesButton = Collector.Create (new WrappingRadioButton());
      mNoButton = Collector.Create (new WrappingRadioButton());
      mYesButton.Text = Resources.ResMgr.GetString(eQuestionStrings.QuestionYesNoYes);
      mYesButton.Location = Scaler.CreatePoint (5,2);
      mYesButton.Height=Scaler.GetFactorY (20);
      mYesButton.Click +=new EventHandler(answerChanged);
      mYesButton.Font = this.AnswerFont ;
      mYesButton.AutoSize = false ;
      // The Tag carries the coding string that answerChanged copies into the answer.
      mYesButton.Tag = this.mLogicQuestion.YesCoding ;

      mNoButton.Text = Resources.ResMgr.GetString(eQuestionStrings.QuestionYesNoNo);
      mNoButton.Left =Scaler.GetFactorX (5);
      mNoButton.Height=Scaler.GetFactorY (20);
      mNoButton.Click +=new EventHandler(answerChanged);
      mNoButton.Font = this.AnswerFont ;
      mNoButton.AutoSize = false ;
      mNoButton.Tag = this.mLogicQuestion.NoCoding ;
       
      mYesButton.FlatStyle = FlatStyle.Flat ;
      mNoButton.FlatStyle = FlatStyle.Flat ;

      if (base.LogicQuestion.ShowAddComment)
      {

        this.mClickLabel  = new LinkLabel();

        mClickLabel.Text  = Resources.ResMgr.GetString(eQuestionStrings.QuestionsAddComment );

        // In right-to-left layouts the link text is aligned to the right.
        mClickLabel.TextAlign =   RTL? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft ;

        mClickLabel.Click +=new EventHandler(mClickLabel_Click);
        mClickLabel.Font = SurveyToGo.ControlLib.Pocket.FontLib.PDAAnswerFonts.Tahoma7BoldUnderLine;
        mClickLabel.Left = Scaler.GetFactorX (7);
        mClickLabel.Height = Scaler.GetFactorY (16);
        mClickLabel.Tag = 0; 
      }

    }
    /////////////////////////
    /// public functions
    ///Render the Question and the answers
    public override void Render()
    {
      //call the init function
      InitRender();

      //now change the selection ...
      mYesButton.Checked = this.CurrSubjectAnswer.TextAnswer == this.mLogicQuestion.YesCoding;
      // Neither button is checked when the stored answer matches neither coding.
      mNoButton.Checked = this.CurrSubjectAnswer.TextAnswer == this.mLogicQuestion.NoCoding;
      mComment = this.CurrSubjectAnswer.AdditionalText ;
      mAnswerComment = this.CurrSubjectAnswer.AnswerComment;
      
      //add the controls to the answer panel in the correct fashion
      AnswerPanel.Controls.Add(this.mYesButton);
      AnswerPanel.Controls.Add(this.mNoButton);
      if (base.LogicQuestion.ShowAddComment)
      { AnswerPanel.Controls.Add(this.mClickLabel);}

      //Rearrange controls
       DoRelayout(null);
    }
    //////////////////////////////
    /// Rearraing the Answer Panel
    protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
    {
      return ReArrangeControls (); 
    }
    /// <summary>
    /// Sets both buttons to MaxWidth and returns the bottom of the last control plus a scaled gap
    /// of 5, or 0 when the buttons do not exist. For example, with a scale that leaves values
    /// unchanged, Yes at top 2 with height 20 ends at 22, No spans 27 to 47, and the result is 52.
    /// With the comment link of height 16 placed at top 52, the result becomes 73.
    /// </summary>
    public int ReArrangeControls()
    {
      int resultPoint = 0;
      // Casting to object makes the null tests plain reference comparisons.
      if ((null !=(object)mYesButton) && (null != (object)mNoButton))
      {

        mYesButton.Width = MaxWidth;
        mNoButton.Top = mYesButton.Bottom + Scaler.GetFactorY(5);
        mNoButton.Width = MaxWidth;
        resultPoint =  mNoButton.Bottom + Scaler.GetFactorY(5);
      }
      if (base.LogicQuestion.ShowAddComment)
      {
        mClickLabel.Width = MaxWidth - Scaler.GetFactorX(2);
        mClickLabel.Top = mNoButton.Bottom +Scaler.GetFactorY(5);
        resultPoint = mClickLabel.Bottom +Scaler.GetFactorY(5);
      }
      return resultPoint;
    }

    #endregion

    #region eventHandlers
    /////////////////////////
    ///Events that Happen During Answering ...
    /// RadioButtons Checked
    private void answerChanged(object sender,EventArgs e)
    {
      //check if the event Happend due to changing the answer...
      if (this.mRendered == true)
      {
        // Reached only once mRendered is true. The clicked button's Tag coding becomes the text
        // answer, and any error message is cleared before OnAnswered is raised with empty
        // index-change arguments.
        WrappingRadioButton tempRadioButton = (WrappingRadioButton)sender;
        this.CurrSubjectAnswer.TextAnswer=(string)tempRadioButton.Tag;
        this.ErrorMsg = string.Empty;
        OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
      }
    }

    private void mClickLabel_Click(object sender, EventArgs e)
    {
    }


    #endregion
  }
}
