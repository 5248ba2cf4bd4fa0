/*
 * Heads a grid question whose topic rows follow it in the list. It shows the question text, its
 * score and an optional weight, but no response of its own. Refresh rebuilds the following topic
 * rows before rebuilding itself.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Windows.Forms;
using SurveyToGo.SMC.UI;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Results;

namespace EVVAVEL.OperatorConsole.Operations
{
  public class TopicQuestionListViewItem : GenericAnswerListViewItem
  {

    public TopicQuestionListViewItem(GenericAnswerListViewItem inParent, IQuestion inQuestion, IResultAnswer inResultAnswer, int? inQWeight)
      : base (inParent)
    {
      mQuestionWeight = inQWeight;
      mAnswer = inResultAnswer;
      mQuestion = inQuestion;
      mEditable = true;
      BuildItem();
    }

    protected override void BuildItem()
    {
      string scoreText = String.Empty;
      SubItems.Clear();

      // The iteration is never set in this class, so the text is requested with the default of -1.
      string ReviewText = mQuestion.GetQuestionText(eSTGTextType.Review, mIterationID);
      if (CommonSettings.ShowShortIDInReviewer && string.Compare(mQuestion.ShortID, ReviewText) != 0)
        Text = String.Format("({0}) [{1}] {2}", mQuestion.Index + 1, mQuestion.ShortID, ReviewText);
      else
        Text = String.Format("({0}) {1}", mQuestion.Index + 1, ReviewText);

      // An empty first sub-item puts the score in the same column that answer rows use for it.
      SubItems.Add(scoreText);

      SubItems.Add(GenUtils.GetScoreTextWithBonus(mAnswer, -1));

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

    public override void Refresh()
    {
      bool shouldStop = false;
      // Walks forward from the next row and stops at the first row that is not a topic row, so
      // only this question's run of topic rows is refreshed. The item must already be in a
      // ListView.
      for (int indx = Index + 1; !shouldStop && indx < ListView.Items.Count; indx++)
      {
        if (ListView.Items[indx] is TopicAnswerListViewItem)
        {
          ((GenericAnswerListViewItem)(ListView.Items[indx])).Refresh();
        }
        else
        {
          shouldStop = true;
        }
      }

      base.Refresh();
    }


  }
}
