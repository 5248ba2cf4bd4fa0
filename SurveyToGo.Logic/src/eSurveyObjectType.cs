/*
 * Object kind codes, each explicitly numbered from esotAnswer at 0 to esotSurvey at 5.
 */
namespace SurveyToGo.Logic
{
    public enum eSurveyObjectType : int
    {
        esotAnswer = 0,
        esotOrganization = 1,
        esotSubjectAnswer=2,
        esotQuestion = 3,
        esotSubject = 4,
        esotSurvey = 5,
    }
}
