/*
 * A loaded profile within one scope. Its properties are read, set and cleared by integer ID,
 * either directly or together with an explicit profile type and profile ID. ClearAll, Save and
 * Refresh each return a bool result.
 */
namespace SurveyToGo.ClientInterface
{
    public interface IProfile
    {
        IProfileScope Scope { get; }

        /// <summary>
        /// Returns the value and reports outIsInScope separately, so a caller must check both.
        /// </summary>
        string GetProp(eSTGProfileType inProfileType, string inProfileID, int inPropID, out bool outIsInScope);
        string GetProp(int inPropID, out bool outIsInScope);
        bool SetProp(eSTGProfileType inProfileType, string inProfileID, int inPropID, string inValue);
        bool SetProp(int inPropID, string inValue);
        bool ClearProp(eSTGProfileType inProfileType, string inProfileID, int inPropID);
        bool ClearProp(int inPropID);
        bool ClearAll();
        bool Save();
        bool Refresh();
    }
}
