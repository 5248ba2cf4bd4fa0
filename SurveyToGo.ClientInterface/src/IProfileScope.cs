/*
 * Identifies a profile scope by its read-only scope type and string ID.
 */
namespace SurveyToGo.ClientInterface
{
    public interface IProfileScope
    {
        eProfileScopeType Scope { get; }
        string ID { get; }
    }
}
