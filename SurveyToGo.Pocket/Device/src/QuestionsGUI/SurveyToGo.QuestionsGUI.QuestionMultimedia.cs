/*
 * Shows a multimedia answer question. It has back and next image buttons, a counter label and a
 * white panel that hosts a MultimediaCollector configured from the question. Render calls
 * InitRender to build the controls, adds them to AnswerPanel and sets the navigation state from
 * mCurrIdx and mAttachQuestions, then lays them out. ReArrangeControls positions the buttons by
 * reading direction and gives the panel the remaining height. InitPicCollector subscribes to the
 * MultiMedia Added, Removed and Changed events. DetachSpecific stops the collector, disposes the
 * images and unsubscribes. The question always counts as answered and correct.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket;
using SurveyToGo.Pocket.Controls;
using static SurveyToGo.Pocket.MuMeHolder;

namespace SurveyToGo.QuestionsGUI
{
  public sealed class QuestionMultimedia : PocketQuestion
  {
    private ImageButton mBtnBack;
    private ImageButton mBtnNext;
    private Panel mMainPanel;
    private ImageList mImgList;
    private Label mLabel;
    private MultimediaCollector mColl;
    /// <summary>
    /// Starts at -1; the counter label shows mCurrIdx + 1.
    /// </summary>
    private int mCurrIdx = -1;

    private List<CollectionItem> mAttachQuestions = new List<CollectionItem>();

    public QuestionMultimedia(Question inBaseQues) : base(inBaseQues){}

    /// <summary>
    /// Lazily creates and initializes the collector with ObneVan and the question ID.
    /// DetachSpecific sets mColl to null, so the next access builds a fresh one.
    /// </summary>
    private MultimediaCollector MultimediaCollecotr
    {
      get
      {
        if (mColl == null)
        {
          mColl = new MultimediaCollector();
          mColl.Init(ObneVan, LogicQuestion.ID);
        }
        return mColl;
      }  
    }

    protected override void DetachSpecific()
    {
      base.DetachSpecific();
      mBtnBack = null;
      mBtnNext = null;
      mMainPanel = null;
      if (mImgList != null)
      {
        mImgList.Dispose();
        mImgList = null;
      }
      mLabel = null;
      // The collector is stopped before the reference is dropped.
      if (mColl != null)
        mColl.Stop();
      mColl = null;
      // Removing handlers created with new delegates still matches the ones added in
      // InitPicCollector, because delegate equality compares target and method; any exception here
      // is swallowed.
      try
      {
        MultiMedia.Added -= new CollectionModifiedHandler(MultiMedia_FileCreated);
        MultiMedia.Removed -= new CollectionModifiedHandler(MultiMedia_FileRemoved);
        MultiMedia.Changed -= new CollectionModifiedChangedHandler(MultiMedia_Changed);
      }
      catch
      { }
    }

    private void InitRender()
    {
      //Asking the Question
      base.Render();

      // Image order matters: 0 back, 1 back disabled, 2 forward, 3 forward disabled; the indexes
      // below rely on it.
      mImgList = new ImageList();
      mImgList.Images.Add(new Bitmap(
        Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.icoBack02White.bmp")));
      mImgList.Images.Add(new Bitmap(
        Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.icoBack02GrayWhite.bmp")));
      mImgList.Images.Add(new Bitmap(
        Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.icoFwdWhite.bmp")));
      mImgList.Images.Add(new Bitmap(
        Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.icoFwdGrayWhite.bmp")));

      mBtnNext = Collector.Create(new ImageButton());
      mBtnNext.Size = Scaler.SmallIconSize;
      mBtnNext.Top = Scaler.GetFactorY(2);
      mBtnNext.Image = mBtnNext.PressedImage = mImgList.Images[2];
      mBtnNext.DisabledImage = mImgList.Images[3];
      mBtnNext.Click += new EventHandler(mBtnNext_Click);

      mBtnBack = Collector.Create(new ImageButton());
      mBtnBack.Size = Scaler.SmallIconSize;
      mBtnBack.Top = Scaler.GetFactorY(2);
      mBtnBack.Image = mBtnBack.PressedImage = mImgList.Images[0];
      mBtnBack.DisabledImage = mImgList.Images[1];
      mBtnBack.Click += new EventHandler(mBtnBack_Click);

      mLabel = Collector.Create(new Label());
      mLabel.Font = this.AnswerFont;
      mLabel.Top = Scaler.GetFactorY(2);

      mMainPanel = Collector.Create(new Panel());
      mMainPanel.Left = Scaler.GetFactorX(5);
      // This Top is only provisional; InitPicCollector and ReArrangeControls move the panel below
      // whichever is lower, the label or the buttons.
      mMainPanel.Top = mBtnBack.Bottom + Scaler.GetFactorY(2);
      mMainPanel.BackColor = Color.White;

      InitPicCollector();
    }

    private void InitPicCollector()
    {
      // Clearing first keeps the collector as the panel's only child when this runs again.
      this.mMainPanel.Controls.Clear();
      try
      {
        MultimediaCollecotr.ShowActionButton = !LogicQuestion.HideMMAction;
        // Only the Picture type sets ActionText; other collect types keep the collector's own
        // action text.
        switch (LogicQuestion.CollectType)
        {
          case eCollectType.Picture:
            MultimediaCollecotr.ActionText = UILogic.GetSurveyText(this.ObneVan, eUIPartsSubType.QuestionMultimediiaTakePic);
            break;
        }
        MultimediaCollecotr.ClearText = UILogic.GetSurveyText(this.ObneVan, eUIPartsSubType.QuestionMultimediaClear);
        MultimediaCollecotr.CollectType = LogicQuestion.CollectType;
        MultimediaCollecotr.Dock = DockStyle.Fill;
        mMainPanel.Controls.Add(MultimediaCollecotr);

        // The label is at least 16 scaled units tall, so the panel never starts above a one-line
        // counter.
        mLabel.Height = Math.Max(mLabel.Height, Scaler.GetFactorY(16));
        mMainPanel.Top = Math.Max(mLabel.Bottom, mBtnBack.Bottom) + Scaler.GetFactorY(2);

        // The subscriptions sit at the end of the try, so they are skipped if configuring the
        // collector throws; such exceptions are swallowed.
        MultiMedia.Added += new CollectionModifiedHandler(MultiMedia_FileCreated);
        MultiMedia.Removed += new CollectionModifiedHandler(MultiMedia_FileRemoved);
        MultiMedia.Changed += new CollectionModifiedChangedHandler(MultiMedia_Changed);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Changed and Removed ask RefreshMe to keep the current index, while FileCreated passes false.
    /// </summary>
    private void MultiMedia_Changed(string inPath, string inOldPath)
    {
      RefreshMe(true);
    }

    private void MultiMedia_FileRemoved(string inPath)
    {
      RefreshMe(true);
    }

    private void MultiMedia_FileCreated(string inPath)
    {
      RefreshMe(false);
    }

    private void RefreshMe(bool inRememberIndex)
    {

    }

    //sub-class methods
    public override void Render()
    {
      // InitRender must run first because it creates the controls added on the next lines.
      InitRender();
      this.AnswerPanel.Controls.Add(mBtnBack);
      this.AnswerPanel.Controls.Add(mBtnNext);
      this.AnswerPanel.Controls.Add(mMainPanel);
      this.AnswerPanel.Controls.Add(mLabel);

      BuildQuestAttach();
      ShowMultimediaItemFromList();
      RefreshNavButtons();
      DoRelayout(null);
    }

    protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
    { 
      return ReArrangeControls();
    }

    /// <summary>
    /// With factors of 1, MaxWidth 240 and 16-wide buttons, the left-to-right layout gives next at
    /// 240-16-5 = 219, back at 219-16-5 = 198 and the label at 5. RTL mirrors this with back at 5
    /// and next at 26.
    /// </summary>
    private int ReArrangeControls()
    {

      if (RTL)
      {
        mBtnBack.Left = Scaler.GetFactorX(5);
        mBtnNext.Left = mBtnBack.Right + Scaler.GetFactorX(5);
        mLabel.Left = MaxWidth - mLabel.Width - Scaler.GetFactorX(5);
      }
      else
      {
        mBtnNext.Left = MaxWidth - mBtnNext.Width - Scaler.GetFactorX(5);
        mBtnBack.Left = mBtnNext.Left - mBtnBack.Width - Scaler.GetFactorX(5);   
        mLabel.Left = Scaler.GetFactorX(5);
      }      
      mLabel.Height = Math.Max(mLabel.Height, Scaler.GetFactorY(16));
      mMainPanel.Top = Math.Max(mLabel.Bottom, mBtnBack.Bottom) + Scaler.GetFactorY(2);
      mMainPanel.Width = MaxWidth - Scaler.GetFactorX(5);
      // The panel stretches down to QuestionAnswerRequestedSize; its Bottom is returned as the
      // height the answer area uses.
      mMainPanel.Height = QuestionAnswerRequestedSize - mMainPanel.Top;
      return mMainPanel.Bottom;
    }

    public override bool WasAnswered
    {
      get { return true; }
    }

    protected override bool SpecificWasAnsweredCorrectly
    {
      get
      {
        return true;
      }
    }

    private void ShowMultimediaItemFromList()
    {
      string path = string.Empty;
    }

    /// <summary>
    /// Back is enabled when 0 &lt; mCurrIdx &lt; Count, and next when Count &gt; 1 and mCurrIdx
    /// &lt; Count - 1. With Count 3 and index 0, back is off, next is on and the label reads "1 of
    /// 3". At index 2 it reads "3 of 3" with next off. With Count 0, both buttons are off and the
    /// label is empty.
    /// </summary>
    private void RefreshNavButtons()
    {
      mBtnBack.Enabled = false;
      mBtnNext.Enabled = false;
      if (mCurrIdx < mAttachQuestions.Count && mCurrIdx > 0)
        mBtnBack.Enabled = true;
      if (mAttachQuestions.Count > 1 && mCurrIdx < mAttachQuestions.Count - 1)
        mBtnNext.Enabled = true;
      if (mAttachQuestions.Count > 0)
        mLabel.Text = string.Format("{0} of {1}", mCurrIdx + 1, mAttachQuestions.Count);
      else
        mLabel.Text = string.Empty;
      string tmp = string.Empty;
      tmp = mLabel.Text;
      mLabel.Text = string.Empty;
      mLabel.Text = tmp;

    }

    private void BuildQuestAttach()
    {
    }

    private void mBtnNext_Click(object sender, EventArgs e)
    {
      // There is no bounds check here; the index stays in range only because RefreshNavButtons
      // disables the button at either end.
      mCurrIdx++;
      RefreshNavButtons();
      ShowMultimediaItemFromList();
    }

    private void mBtnBack_Click(object sender, EventArgs e)
    {
      mCurrIdx--;
      RefreshNavButtons();
      ShowMultimediaItemFromList();
    }
  }
}
