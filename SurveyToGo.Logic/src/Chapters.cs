/*
 * Holds the child chapters of one parent chapter and tells the shared collection base which table,
 * row filter, sort order and comparer to use when loading them. Rows load from the Chapters table,
 * filtered by the parent's survey, deleted state and ID, and sorted by Idx. New members are bound
 * to the same parent.
 */
using System;
using System.Data;

namespace SurveyToGo.Logic
{
    public class Chapters :  SurveyObjectCollection
    {
        static string sTableName = "Chapters";
        protected Chapter mParent;

        public Chapters(Chapter inParent)
        {
            mParent = inParent;
        }
        
        protected override string GetTableName()
        {
            return sTableName;
        }
        
        protected override SurveyObject CreateNewObject()
        {
            return new Chapter(mParent);
        }

        /// <summary>
        /// With no parent the filter is an empty string rather than null, so LoadFromDataSet still
        /// takes the branch that applies the Idx sort.
        /// </summary>
        protected override String GetSelectStatment()
        {
            String lQry = String.Empty;

            if (mParent != null)
            {
                lQry = String.Format("SurveyID = '{0}' AND Deleted = {1} AND ParentID = {2}",
                                            mParent.SurveyID.ToString(),
                                            (mParent.Deleted ? 1 : 0).ToString(),
                                            mParent.ID.ToString());
            }
            return lQry;
        }

        protected internal override System.Collections.IComparer GetComparer()
        {
            return ChapterIdxComparer.Instance;
        }

        protected override string GetSortStatement(DataTable inTable)
        {
            return "Idx ASC";
        }

        /// <summary>
        /// Needs a non-null parent, because it reads the parent's survey. Insert below does not
        /// rebind the parent or the survey.
        /// </summary>
        public void Add(Chapter inChapter)
        {
            List.Add(inChapter);
            inChapter.mParent = this.mParent;
            inChapter.mSurvey = this.mParent.Survey;
        }

        public void Insert(Chapter inChapter, int inIdx)
        {
            List.Insert(inIdx, inChapter);
        }

        public Chapter AddNew()
        {
            Chapter lChapter = new Chapter(this.mParent);
            Add(lChapter);
            return lChapter;
        }

        public void Remove(int inIndex)
        {
            if (inIndex > Count - 1 || inIndex < 0)
            {
                throw new IndexOutOfRangeException("Chapter does not exist");
            }
            List.RemoveAt(inIndex);
        }

        public Chapter this[int index]
        {
            get
            {
                return (Chapter)List[index];
            }
        }

        /// <summary>
        /// Gets the Idx of an Abosolute Idx, concession for Page and Item Indexes
        /// </summary>
        public int GetRelativeIdx(int inAbsoluteIdx)
        {
            // Counts the chapters whose Idx is below the given value. With Idx 2, 5 and 9 and an
            // absolute index of 6, the result is 2.
            int lRelativeIdx=0;

            foreach(Chapter lChapter in List)
            {
                if(inAbsoluteIdx > lChapter.Idx)
                {
                    lRelativeIdx++;
                }
            }
            return lRelativeIdx;
        }

    }
}
