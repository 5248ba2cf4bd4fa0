/*
 * Contract for a creator that is bound to a BaseObject and builds one object from another.
 */
namespace SurveyToGo.ClientAPI
{
    internal interface IObjectCreator
    {
        void SetBase(BaseObject inBase);
        object Create(object inObject);
    }
}
