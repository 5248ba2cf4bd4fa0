/*
 * Read-only pair of an integer ID and a name; the internal constructor means only code in this
 * assembly can create one.
 */
using SurveyToGo.UserLogic.Impl;

namespace SurveyToGo.UserLogic.Interfaces
{
    [HideMe]
    public class CustomActionHeader
    {
        int mID;
        string mName;

        internal CustomActionHeader(int inID, string inName)
        {
            mID = inID;
            mName = inName;
        }

        public int ID
        {
            get { return mID; }
        }

        public string Name
        {
            get { return mName; }
        }
    }

}
