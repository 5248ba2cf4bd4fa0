/*
 * Text owner kinds, implicitly numbered 0 for Unknown through 8 for BucketMessage.
 */
namespace SurveyToGo.Logic
{
    public enum eSurveyTextItemType : int
    {
        Unknown = 0,
        Survey,
        Chapter,
        Question,
        Answers,
        Topic,
        Scale,
        ValidationText,
        BucketMessage,
    }
}
