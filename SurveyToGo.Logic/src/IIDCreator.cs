/*
 * Supplies integer IDs on request for a given survey object type.
 */
namespace SurveyToGo.Logic
{
    public interface IIDCreator
    {
        int GetID(eSurveyObjectType inSurveyObjectType);
    }
}
