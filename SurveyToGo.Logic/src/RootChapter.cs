/*
 * Loads the top-level chapter of a survey from the Chapters table. It selects rows with ParentID
 * -1 for the survey's ID and deleted state, and hands back that chapter or a new empty one.
 */
using System;

namespace SurveyToGo.Logic
{
    class RootChapter :  SurveyObjectCollection
    {
        static string sTableName = "Chapters";
        private Survey mSurvey;

        public RootChapter(Survey inSurvey)
        {
            mSurvey = inSurvey;
        }

        /// <summary>
        /// Wraps an existing root chapter as the only member and takes the survey from it.
        /// </summary>
        public RootChapter(Chapter inRoot)
        {
            mSurvey = inRoot.mSurvey;
            List.Add(inRoot);
        }
        
        protected override string GetTableName()
        {
            return sTableName;
        }
        
        protected override SurveyObject CreateNewObject()
        {
            return new Chapter(mSurvey);
        }

        protected override String GetSelectStatment()
        {
            String lQry = null;
            lQry = String.Format("SurveyID = '{0}' AND Deleted = {1} AND ParentID = -1",
                                        mSurvey.ID.ToString(), 
                                        (mSurvey.Deleted ? 1 : 0).ToString());
            return lQry;
        }

        public Chapter GetRoot()
        {
            // When nothing was loaded, the new chapter is returned without being added, so
            // repeated calls each get a different object.
            Chapter lRoot = null;
            if (Count > 0)
            {
                lRoot = (Chapter)List[0];
            }
            else
            {
                lRoot = new Chapter(mSurvey);
            }
            return lRoot;
        }

    }
}
