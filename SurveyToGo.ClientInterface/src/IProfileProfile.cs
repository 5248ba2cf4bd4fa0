/*
 * Identifies a profile by its read-only type and string ID.
 */
namespace SurveyToGo.ClientInterface
{
    public interface IProfileProfile
    {
        eSTGProfileType Profile { get; }
        string ID { get; }
    }
}
