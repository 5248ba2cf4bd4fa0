/*
 * Wraps an Answer, returning its FinalText from ToString and exposing the wrapped Answer and its
 * ID.
 */
using System.Windows.Forms;
using SurveyToGo.Logic;

namespace SurveyToGo.QuestionsGUI
{
   public class AnswerItem
   {
      protected Answer mAnswer; 
      
      public AnswerItem(Answer inAnswer)
      {
         mAnswer = inAnswer; 
      }

      /// <summary>
      /// Whatever calls ToString on this item, such as a list control, receives the answer's
      /// FinalText.
      /// </summary>
      public override string ToString()
      {
         return mAnswer.FinalText;
      }

      public Answer Answer
      {
         get{ return mAnswer; }
      }

      public int AnswerId
      {
         get{ return mAnswer.ID; }
      }
   }
}
