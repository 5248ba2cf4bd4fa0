/*
 * Answer statuses, numbered from NotSet at zero to ExternalSource at eight.
 */
namespace ALVATRA
{
    public enum eAnswerStatus
    {
        NotSet,
        Answered,
        Comment,
        Suggestion,
        Ok,
        Good,
        Bad,
        Profile,
        ExternalSource,
    }
}
