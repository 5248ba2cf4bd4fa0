/*
 * Holds a read-only pair of an integer ID and a name, which only code in the same assembly can
 * create through the internal constructor.
 */
using SurveyToGo.UserLogic.Impl;

namespace SurveyToGo.UserLogic.Interfaces
{
    [HideMe]
    public class ListSourceHeader
    {
        private int mID = 0;
        private string mName = string.Empty;

        internal ListSourceHeader(int inID, string inName)
        {
            this.mID = inID;
            this.mName = inName;
        }

        public int ID { get { return this.mID; } }
        public string Name { get { return this.mName; } }
    }
}
