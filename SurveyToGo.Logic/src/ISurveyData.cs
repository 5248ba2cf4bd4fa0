/*
 * Loads a Survey, with an overload taking a full-load flag.
 */
namespace SurveyToGo.Logic
{
    public interface ISurveyData
    {
        Survey Load(bool inFullLoad);
        Survey Load();
    }
}
