/*
 * Displays one question, answered or not, with its response, score and optional weight as
 * sub-items. Through SetAnswerCount it lets the chapter above it keep its answered count.
 */
using System;
using SurveyToGo.SMC.UI;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Results;

namespace EVVAVEL.OperatorConsole.Operations
{
  public class ResultAnswserListViewItem : GenericAnswerListViewItem
  {
    public ResultAnswserListViewItem(GenericAnswerListViewItem inParent,
                                     IQuestion inQuestion, IResultAnswer inResultAnswer,
                                     int inIterationID, int? inQWeight)
        : base(inParent)
    {
      mQuestionWeight = inQWeight;
      mAnswer = inResultAnswer;
      mQuestion = inQuestion;

      mIterationID = inIterationID;

      mEditable = true;
      BuildItem();
    }

    protected override void BuildItem()
    {
      string responseText = String.Empty;
      string scoreText = String.Empty;
      SubItems.Clear();

      string ReviewText = mQuestion.GetQuestionText(eSTGTextType.Review, mIterationID);
      // The short ID is added only when the setting is on and the ID differs from the review text.
      // For example, a question at index 2 with short ID "Q3" and text "Age" shows "(3) [Q3] Age".
      if (CommonSettings.ShowShortIDInReviewer && string.Compare(mQuestion.ShortID, ReviewText) != 0)
        Text = String.Format("({0}) [{1}] {2}", mQuestion.Index + 1, mQuestion.ShortID, ReviewText);
      else
        Text = String.Format("({0}) {1}", mQuestion.Index + 1, ReviewText);

      if (mAnswer != null && mAnswer.Answered)
      {
        // If the answer cannot be rendered, the row shows the error placeholder instead.
        try
        {
          responseText = mAnswer.GetAnswerAsReviewText();
        }
        catch
        {
          responseText = kErrorGetinAnswer;
        }
        scoreText = GenUtils.GetScoreTextWithBonus(mAnswer, -1);

        if (CommonSettings.ColorQuestionsInReviewer)
        {
          UpdateBackColor();
        }
      }

      // Response and score are added even when empty, so a weight, when given, always falls in the
      // third sub-item.
      SubItems.Add(responseText);
      SubItems.Add(scoreText);

      if (mQuestionWeight != null && mQuestionWeight.HasValue)
      {
        SubItems.Add(mQuestionWeight.Value.ToString());
      }
    }

    public override void SetAnswerCount(bool AddToCount)
    {
      if (mParent != null && mParent is ChapterListViewItem)
      {
        ((ChapterListViewItem)mParent).AnsweredCount = ((ChapterListViewItem)mParent).AnsweredCount + (AddToCount ? 1 : -1);
      }
    }
  }
}
