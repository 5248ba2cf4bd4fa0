/*
 * Times one or more topics with a stopwatch and stores the elapsed milliseconds per topic in
 * CurrSubjectAnswer.ChoicesNums. In single-stopper mode one counter and one topic label are shown,
 * and each Start/Stop pair times the next topic in turn. In multi mode one Start begins timing for
 * all topics: each Lap stores the time since Start for the current topic, and Stop writes the
 * elapsed time into every topic not yet lapped. A 100 ms timer refreshes the counters from
 * Environment.TickCount minus mStartTickCount. Render runs InitRender, then UpdateRender, then
 * layout, and navigating away stops and saves a running stopwatch.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SurveyToGo.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Resources;
using SurveyToGo.ExecuteEngines;

namespace SurveyToGo.QuestionsGUI
{
  /// <summary>
  /// Stopwatch question that times one or more topics.
  /// </summary>
  public sealed class QuestionStopper : PocketQuestion
  {
    public QuestionStopper(Question inBaseQues) : 
      base (inBaseQues)
    {
    }

    /// <summary>
    /// Sets the topic index and start tick back to zero so the next Start begins with the first
    /// topic.
    /// </summary>
    public override void ClearQuestion()
    {
      mTopicTimed = 0;
      mStartTickCount = 0;
    }

    /// <summary>
    /// The timer is disabled and disposed so no Tick handler runs against the detached labels.
    /// </summary>
    protected override void DetachSpecific()
    {
      base.DetachSpecific();

      if (mTimer != null)
      {
        mTimer.Enabled = false;
        mTimer.Dispose();
      }
      mTopicPanels = null;
      mCounterLables = null;
      mStartButton = null;
      mLapButton = null;
      mCounterLabel = null;
      mTopicLabels = null;
    }

    public void InitRender()
    {
      Font font = FontLib.PDATopicFonts.Arial16Bold;
      Label lbl;

      base.Render ();

      mTimer = new Timer();
      mTimer.Interval = 100;
      mTimer.Tick += new EventHandler(mTimer_Tick);
    
      // Without topics no controls are created, and only the timer exists.
      if (base.Topics.Count > 0)
      {
        // Single mode builds one topic label, one counter label and a Start button; its text later
        // changes to the topic being timed.
        if (LogicQuestion.IsSigleStopper)
        {
          //create Text of question
          mTopicLabels = new Label[1];
          lbl = SurveyToGo.ControlLib.Pocket.Collector.Create(new Label());
          lbl.Text = base.Topics[0].FinalText;
          lbl.UseMnemonic = false;
          //create labels for doplaying results
          mCounterLabel = SurveyToGo.ControlLib.Pocket.Collector.Create(new Label());
          mCounterLabel.Text = "   00:00:00";
          mCounterLabel.Font = font;
          //create buttons
          mStartButton = new Button();
          mStartButton.Font = FontLib.PDATopicFonts.Tahoma925UnderLine;
          mStartButton.Text = ResMgr.GetString(eQuestionStrings.QuestionStopperStart);
          mStartButton.BackColor = Color.Green;
          mStartButton.Click += new EventHandler(startButton_Click);

          //add to CTRLS
          lbl.Font = FontLib.PDAQuestionFonts.Tahoma975Bold;
          lbl.Location = Scaler.CreatePoint(2, 5);
          lbl.AutoSize = true;
          lbl.TextAlign = RTL ? ContentAlignment.TopRight : ContentAlignment.TopLeft;
          lbl.Parent = AnswerPanel;
          mTopicLabels[0] = lbl;
          mCounterLabel.Parent = AnswerPanel;

          //palce ctrls
          mStartButton.Size = new Size(Scaler.GetFactorX(60), Scaler.GetFactorY(30));
          if (!RTL)
          {
            mCounterLabel.Bounds = Scaler.CreateRectangle(5, 0, 155, 32);
            mStartButton.Left = Scaler.GetFactorX(160);
          }
          else
          {
            mStartButton.Left = Scaler.GetFactorX(5);
            mCounterLabel.Bounds = Scaler.CreateRectangle(Scaler.GetFactorX(65), 0, 155, 32);
          }
        }
        else
        {
          // Multi mode builds Start and a hidden Lap button on top, then one panel per topic with
          // a topic label and a counter label.
          mStartButton = new Button();
          mStartButton.Bounds = Scaler.CreateRectangle(5, 2, 90, 42);
          mStartButton.Font = font;
          mStartButton.Text = ResMgr.GetString(eQuestionStrings.QuestionStopperStart);
          mStartButton.BackColor = Color.Green;
          mStartButton.Click += new EventHandler(startButton_Click);

          mLapButton = new Button();
          mLapButton.Location = new Point(mStartButton.Right + Scaler.GetFactorX(5), Scaler.GetFactorY(2));
          mLapButton.Size = Scaler.CreateSize(90, 42);
          mLapButton.Font = font;
          mLapButton.Text = ResMgr.GetString(eQuestionStrings.QuestionStopperLap) + "1";
          mLapButton.Visible = false;
          mLapButton.BackColor = Color.LightBlue;
          mLapButton.Click += new EventHandler(lapButton_Click);

          //
          mTopicPanels = new DisposablePanel[base.Topics.Count];
          mTopicLabels = new Label[base.Topics.Count];
          mCounterLables = new Label[base.Topics.Count];
          for (int i=0; i<base.Topics.Count; i++)
          {
            DisposablePanel panel = (DisposablePanel)SurveyToGo.ControlLib.Pocket.Collector.Create(new DisposablePanel());
            mTopicPanels[i] = panel;
            panel.Left = Scaler.GetFactorX(5);
            // When AltRowColors is set, odd rows are shaded.
            if (i%2 == 1 && mLogicQuestion.AltRowColors)
              panel.BackColor = Color.LightGray;

            lbl = SurveyToGo.ControlLib.Pocket.Collector.Create(new Label());
            lbl.UseMnemonic = false;
            lbl.Text = base.Topics[i].FinalText;
            SurveyToGo.Pocket.UIHelper.SetTextPropsPDA(base.Topics[i], lbl);
            lbl.AutoSize = true;
            lbl.Location = Scaler.CreatePoint(5, 5);
            lbl.Parent = panel;
            mTopicLabels[i] = lbl;

            lbl = SurveyToGo.ControlLib.Pocket.Collector.Create(new Label());
            lbl.Size = Scaler.CreateSize(160, 32);
            lbl.Text = "00:00:00.00";
            lbl.Font = font;
            lbl.Parent = panel;
            mCounterLables[i] = lbl;
            if (RTL) lbl.RightToLeft = RightToLeft.No;
          }
          mStartButton.FlatStyle = mLapButton.FlatStyle = FlatStyle.Flat;
        }
      }
    }

    public override void UpdateRender()
    {
      base.UpdateRender ();

      AnswerPanel.Controls.Add(mCounterLabel);
      AnswerPanel.Controls.Add(mStartButton);
      if (!LogicQuestion.IsSigleStopper)
      {//more topics in one stopper
        AnswerPanel.Controls.Add(mLapButton);
        // Stored times are shown only when there is exactly one value per topic; otherwise the
        // counters show zero.
        bool showHumanRes = CurrSubjectAnswer.ChoicesNums.Length == base.Topics.Count;
        for (int i=0; i<base.Topics.Count; i++)
        {
          mCounterLables[i].Text = "00:00:00.00";
          if (showHumanRes)
            mCounterLables[i].Text = GetTimeString(CurrSubjectAnswer.ChoicesNums[i]);
          AnswerPanel.Controls.Add(mTopicPanels[i]);
        }
      }
      else
      {//one question per stopper
        if (CurrSubjectAnswer.ChoicesNums.Length > 0 && mCounterLabel != null)
        {
          mCounterLabel.Text = GetTimeStringNoMSAndTopic(CurrSubjectAnswer.ChoicesNums[0]);
        }
        AnswerPanel.Controls.Add(mTopicLabels[0]);
      }
    }

    public override void Render()
    {
      InitRender();
      UpdateRender();

      this.DoRelayout(null);
      this.CurrSubjectAnswer.TopicScaleID = this.LogicQuestion.TopicScaleID;
    }

    protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
    {
      return ReArrangeControls();
    }

    /// <summary>
    /// Returns the lowest y used. In multi mode the topic panels are stacked from 44 scaled units
    /// down, below the buttons, and each panel is as tall as its taller label plus padding.
    /// </summary>
    public int ReArrangeControls()
    {
      int bottom = -1;
      int yLoc = Scaler.GetFactorY(44);
      int padding = Scaler.GetFactorY(5);

      if (LogicQuestion.IsSigleStopper)
      {
        mTopicLabels[0].MinimumSize = mTopicLabels[0].MaximumSize = new Size(MaxWidth, 0);
        mStartButton.Top = mCounterLabel.Top = mTopicLabels[0].Bottom + padding;
        bottom = Math.Max(mTopicLabels[0].Bottom, mCounterLabel.Bottom) + padding;
      }
      else
      {
        for (int i=0; i<base.Topics.Count; i++)
        {
          mTopicPanels[i].Width = MaxWidth;
          mTopicPanels[i].Top = yLoc;
          // Leaves room on the row for the counter label, which is placed 145 scaled units from
          // the right in left-to-right layout.
          mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = new Size(MaxWidth - Scaler.GetFactorX(150), 0);
          if (RTL)
          {
            mTopicLabels[i].Left = MaxWidth - Scaler.GetFactorX(5) - mTopicLabels[i].Width;
            mCounterLables[i].Left = Scaler.GetFactorX(3);
          }
          else
          {
            mCounterLables[i].Location = new Point(mTopicPanels[i].Width - Scaler.GetFactorX(145), Scaler.GetFactorY(5));
          }

          mTopicPanels[i].Height = Math.Max(mTopicLabels[i].Bottom, mCounterLables[i].Bottom) + padding;
          yLoc += mTopicPanels[i].Height;
          bottom = mTopicPanels[i].Bottom + padding;
        }
      }
      return bottom;
    }

    protected override void UpdateErrorMsgNew()
    {
      if (!WasAnsweredCorrectly)
        ErrorMsg = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgTimeTopics);
    }

    /// <summary>
    /// Valid when every topic has a time, when the question has no answer topics, or when AllowNull
    /// is set.
    /// </summary>
    protected override bool SpecificWasAnsweredCorrectly
    {
      get
      {
        bool ok =  CurrSubjectAnswer.ChoicesNums.Length == base.Topics.Count;
        return base.IsQuestionWithNoAnswersTopics || ok || LogicQuestion.AllowNull;
      }
    }

    #region event handlers
    private void startButton_Click(object sender, EventArgs e)
    {
      if (mTimer.Enabled == false) //start
      {
        // && binds tighter than ||. Start proceeds without asking when a single stopper still has
        // untimed topics, or when the answer does not hold one time per topic. Otherwise the user
        // must confirm the reset.
        if (LogicQuestion.IsSigleStopper && mTopicTimed < Topics.Count || 
            (CurrSubjectAnswer.ChoicesNums.Length != base.Topics.Count || 
              MsgBox.Show(null, "This will reset previous times. Continue?", 
                          "Reset Times", MessageBoxButtons.YesNo, 
                          MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == 
              DialogResult.Yes))
        {
          // Multi mode always clears; single mode clears only at the first topic or after all
          // topics were timed. For example, with 3 topics the first Start sets [0,0,0], and each
          // Stop fills the next slot.
          if (!LogicQuestion.IsSigleStopper || mTopicTimed >= Topics.Count || mTopicTimed == 0)
          {
            mTopicTimed = 0;
            ResetAllResults();
          }
          mStartButton.Text = ResMgr.GetString(eQuestionStrings.QuestionStopperStop);
          mStartButton.BackColor = Color.Red;
          if (mLapButton != null) mLapButton.Visible = true;
          // Elapsed time is measured from this tick value.
          mStartTickCount = Environment.TickCount;
          mTimer.Enabled = true;
        }
      }
      else //stopp
      {
        ResetStart();
        StoppStopper();  
        if (LogicQuestion.IsSigleStopper)
          DoRelayout(null);
      }

      MessageBeep(0xFFFFFFFF);
    }

    private void StoppStopper()
    {
      // The elapsed milliseconds since Start are measured the same way by lap and tick.
      int topic = Environment.TickCount - mStartTickCount;
      string tick = GetTimeString(topic);

      int[] inttmp = CurrSubjectAnswer.ChoicesNums;
      if (LogicQuestion.IsSigleStopper)
      {
        // Single mode stores this run at the current index and advances it. After the last topic
        // the label returns to the first topic's text, and the next Start then asks before
        // resetting.
        inttmp[mTopicTimed] = topic;
        mTopicTimed++;
        if (mTopicTimed >= Topics.Count || mTopicTimed == 0)
          mTopicLabels[0].Text = Topics[0].FinalText;
        else
          mTopicLabels[0].Text = Topics[mTopicTimed].FinalText;
      }	
      else	
      {
        // Topics not yet lapped all receive the stop time. For example, a lap at 5000 ms and a
        // stop at 12000 ms with 3 topics give [5000,12000,12000].
        for (int i=mTopicTimed; i<base.Topics.Count; i++)
        {
          inttmp[i] = topic;
          (mCounterLables[i]).Text = tick;
        }
      }
      CurrSubjectAnswer.ChoicesNums = inttmp;
    }

    /// <summary>
    /// Replaces the answer with one zero per topic so later code can index ChoicesNums by topic.
    /// </summary>
    private void ResetAllResults()
    {
      ResetSubjectAnswer();
      for (int i=0; i<base.Topics.Count; i++)
        CurrSubjectAnswer.AddChoiceNum(0);

      RenderCounterLables(0);
      ErrorMsg = string.Empty;
    }
    
    private void ResetStart()
    {
      mTimer.Enabled = false;
      mStartButton.Text = ResMgr.GetString(eQuestionStrings.QuestionStopperStart);
      mStartButton.BackColor = Color.Green;
      if (mLapButton != null)
      {
        mLapButton.Visible = false;
        mLapButton.Text = ResMgr.GetString(eQuestionStrings.QuestionStopperLap) + "1";
      }
    }
    
    /// <summary>
    /// Laps are cumulative from Start, not per segment. The button caption shows the next lap
    /// number, and after the last topic the stopwatch stops without calling StoppStopper.
    /// </summary>
    private void lapButton_Click(object sender, EventArgs e)
    {
      int topic = Environment.TickCount - mStartTickCount;

      int[] inttmp = CurrSubjectAnswer.ChoicesNums;
      inttmp[mTopicTimed] = topic;
      CurrSubjectAnswer.ChoicesNums = inttmp;

      mTopicTimed++;
      if (mTopicTimed < base.Topics.Count)
      {
        mLapButton.Text = Resources.ResMgr.GetString(eQuestionStrings.QuestionStopperLap) + (mTopicTimed+1);
      }
      else
        ResetStart();

      MessageBeep(0xFFFFFFFF);
    }

    private void mTimer_Tick(object sender, EventArgs e)
    {
      int topic = Environment.TickCount - mStartTickCount;
      RenderCounterLables(topic);
    }
    
    /// <summary>
    /// In multi mode the topics already lapped show their stored time and the rest show the running
    /// time; nothing changes once every topic has been lapped.
    /// </summary>
    private void RenderCounterLables(int inMSeconds)
    {
      if (LogicQuestion.IsSigleStopper)
      {
        string time = GetTimeStringNoMSAndTopic(inMSeconds);
        mCounterLabel.Text = time;
      }
      else
      {
        if (mTopicTimed < Topics.Count)
        {//all previous topics
          int i=0;
          for (; i<mTopicTimed; i++)
          {
            (mCounterLables[i]).Text = GetTimeString(CurrSubjectAnswer.ChoicesNums[i]);
          }
          //current topic
          string time = GetTimeString(inMSeconds);
          for (; i<base.Topics.Count; i++)
          {
            (mCounterLables[i]).Text = time;
          }
        }
      }
    }

    /// <summary>
    /// The topic number comes first, e.g. 65000 ms while timing the second topic gives
    /// "2-00:01:05".
    /// </summary>
    private string GetTimeStringNoMSAndTopic(int inMSeconds)
    {
      string format = "{3}-{0:D2}:{1:D2}:{2:D2}";
      int s = (inMSeconds / 1000) % 60;
      int m = (inMSeconds / 1000) / 60 % 60;
      int h = (inMSeconds / 1000) / 60 / 60 % 60;
      return string.Format(format, h, m, s, mTopicTimed+1);
    }

    /// <summary>
    /// Shows hundredths of a second, e.g. 3723450 ms gives "01:02:03.45". The hour field also wraps
    /// at 60.
    /// </summary>
    private string GetTimeString(int inMSeconds)
    {
      string format = "{0:D2}:{1:D2}:{2:D2}.{3:D2}";
      int ms = inMSeconds%1000;
      int s = (inMSeconds/1000) %60;
      int m = (inMSeconds/1000)/60 %60;
      int h = (inMSeconds/1000)/60/60 %60;
      return string.Format(format, h, m, s, ms/10);
    }
    #endregion

    public override int BeforeNavigating(IdxChangeEventArgs e)
    {
      CheckNeedStopStopper();
      return base.BeforeNavigating (e);
    }

    /// <summary>
    /// A running stopwatch is saved as if Stop were pressed, and the topic index returns to 0.
    /// </summary>
    private void CheckNeedStopStopper()
    {
      if (mTimer.Enabled == true)//if q is running then stop and save
      {
        mTimer.Enabled = false;
        StoppStopper();
        mTopicTimed = 0;
      }    
    }

    private DisposablePanel[] mTopicPanels;
    private Label[] mCounterLables;
    private Timer mTimer;
    /// <summary>
    /// The index of the next topic to time; it also serves as the count of topics already recorded
    /// in this run.
    /// </summary>
    private int mTopicTimed;
    private int mStartTickCount;

    private Button mStartButton;
    private Button mLapButton;

    private Label mCounterLabel;
    private Label[] mTopicLabels;
  }
}
