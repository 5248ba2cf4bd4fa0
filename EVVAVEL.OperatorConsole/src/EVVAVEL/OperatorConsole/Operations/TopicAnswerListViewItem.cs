/*
 * Shows one topic of a grid-style question as an italic row under its question, reading that
 * topic's slot from the answer's per-topic arrays. BuildItem picks a filler by question type.
 * Multi-select topics add a response and a score. Numeric grids, decimal grids and multiple
 * open-ended answers add a single response, and only when the question is answered. Any other type
 * adds no sub-items. Answered rows are coloured when the reviewer colouring setting is on.
 */
using System;
using System.Drawing;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Windows.Forms;
using SurveyToGo.SMC.UI;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Surveys;

namespace EVVAVEL.OperatorConsole.Operations
{
  public class TopicAnswerListViewItem : GenericAnswerListViewItem
  {
    private ITopic mTopic;

    public TopicAnswerListViewItem(
      GenericAnswerListViewItem inParent,
      IQuestion inQuestion, ITopic inTopic, IResultAnswer inAnswer, int inIterationID)
      : base(inParent)
    {
      mTopic = inTopic;
      mAnswer = inAnswer;
      mQuestion = inQuestion;
      // The topic's own index selects its entry in each per-topic array below.
      mTopicIdx = inTopic.Index;
      mIterationID = inIterationID;

      mEditable = true;
      BuildItem();
    }

    protected override void  BuildItem()
    {
      SubItems.Clear();

      // Topics are numbered from 1, so topic index 0 reads "(1) ...".
      Text = String.Format("({0}) {1}",
                           mTopic.Index + 1,
                           mTopic.ReviewText);

      Font = new Font(Font, FontStyle.Italic);

      switch (mQuestion.QuestionType)
      {

        case eQuestionType.MultiSelectTopics:
          CreateMultiTopicItem();
          break;

        case eQuestionType.InterViewerNumeric:
        case eQuestionType.NumericGrid:
        case eQuestionType.SingleSelectNumericGrid:
          CreateNumericItem();
          break;

        case eQuestionType.DualNumericGrid:
          CreateDecimalItem();
          break;

        case eQuestionType.OpenEndedMultiple:
          CreateMultiStringItem();
          break;
      }

      if (mAnswer != null && mAnswer.Answered && CommonSettings.ColorQuestionsInReviewer)
      {
        UpdateBackColor();
      }
    }

    private void CreateMultiTopicItem()
    {
      string responseText = String.Empty;
      string scoreText = String.Empty;

      if (mAnswer != null && mAnswer.Answered)
      {
        SurveyToGo.ClientInterface.Surveys.IAnswer[] answers =  mAnswer.MultiResponse;
        try
        {
          // A null array leaves the response blank. An index past the end of the array is caught
          // and shows the error placeholder.
          if (answers != null && (answers[mTopicIdx] != null))
          {
            responseText = answers[mTopicIdx].ReviewText;
          }
        }
        catch
        {
          responseText = kErrorGetinAnswer;
        }

        // The score is taken for this topic's index, outside the try block.
        scoreText = GenUtils.GetScoreTextWithBonus(mAnswer, mTopicIdx);
      }

      SubItems.Add(responseText);
      SubItems.Add(scoreText);
    }

    private void CreateDecimalItem()
    {
      if (mAnswer != null && mAnswer.Answered)
      {
        decimal[] multiResponse = mAnswer.MultiDecimalResponse;
        string responseText = String.Empty;

        try
        {
          // An entry equal to -99999 is shown blank rather than as a number.
          if (multiResponse[mTopicIdx] != -99999m)
          {
            responseText = multiResponse[mTopicIdx].ToString();
          }
        }
        catch
        {
          responseText = kErrorGetinAnswer;
        }

        SubItems.Add(responseText);
      }
    }

    private void CreateNumericItem()
    {
      if (mAnswer != null && mAnswer.Answered)
      {
        int[] multiResponse = mAnswer.MultiNumericResponse;
        string responseText = String.Empty;

        try
        {
          // No null check comes before the lookup, so a null array or a short array both end in
          // the catch and show the error placeholder.
          responseText = multiResponse[mTopicIdx].ToString();
        }
        catch
        {
          responseText = kErrorGetinAnswer;
        }

        SubItems.Add(responseText);
      }
    }

    private void CreateMultiStringItem()
    {
      if (mAnswer != null && mAnswer.Answered)
      {
        string[] multiResponse = mAnswer.MultiStringResponse;
        string responseText = String.Empty;

        try
        {
          // A null entry stays blank; a missing array or an index past the end shows the error
          // placeholder.
          if (multiResponse[mTopicIdx] != null)
          {
            responseText = multiResponse[mTopicIdx];
          }
        }
        catch
        {
          responseText = kErrorGetinAnswer;
        }
        SubItems.Add(responseText);
      }
    }
  }
}
