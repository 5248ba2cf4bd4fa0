/*
 * Flags an object as changed; ExecuteData then lets Serialize produce XML.
 */
namespace SurveyToGo.ExecuteEngines
{
    public interface IDirty
    {
        void SetDirty();
    }
}
