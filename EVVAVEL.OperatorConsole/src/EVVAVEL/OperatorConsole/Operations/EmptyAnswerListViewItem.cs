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
  /// <summary>
  /// Normally the EmptyAnswerListViewItem represents questions that haven't been answered.
  /// However if the question list is opened in Edit mode the EmptyAnswerListViewItem also represents questions
  /// that haven't been answered and are _editable_. 
  /// </summary>
  public class EmptyAnswerListViewItem : GenericAnswerListViewItem
  {

    public EmptyAnswerListViewItem(GenericAnswerListViewItem inParent, IQuestion inQuestion, bool inIsEditable)
      : base(inParent)
    {
      mQuestion = inQuestion;

      // Welcome, finish and comment screens never take an answer, so they are never editable even
      // in edit mode.
      if (inIsEditable &&
      mQuestion.QuestionType != eQuestionType.WelcomeScreen &&
      mQuestion.QuestionType != eQuestionType.FinishScreen &&
      mQuestion.QuestionType != eQuestionType.Comment)
      {
        mEditable = true;
      }
      else
      {
        mEditable = false;
      }
      BuildItem();
    }

    /// <summary>
    /// Only the text is set; no sub-items are added because there is no answer to show.
    /// </summary>
    protected override void BuildItem()
    {
      string ReviewText = mQuestion.GetQuestionText(eSTGTextType.Review, mIterationID);
      if (CommonSettings.ShowShortIDInReviewer && string.Compare(mQuestion.ShortID, ReviewText) != 0)
        Text = String.Format("({0}) [{1}] {2}", mQuestion.Index + 1, mQuestion.ShortID, ReviewText);
      else
        Text = String.Format("({0}) {1}", mQuestion.Index + 1, ReviewText);


    }

  }
}
