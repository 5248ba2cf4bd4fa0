/*
 * Exposes a read-only SurveyClipBoard from the object that holds it.
 */
namespace SurveyToGo.SurveyModel
{
    public interface ISurveyClipboardHolder
    {
         SurveyClipBoard SurveyClipBoard
         {
             get;
         }
    }
}
