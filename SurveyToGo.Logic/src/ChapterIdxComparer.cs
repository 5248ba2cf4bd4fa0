/*
 * Orders chapters by ascending Idx through both the non-generic and the generic comparer
 * interfaces. Collections share one instance, created on first use, for sorting.
 */
using System.Collections.Generic;
using System.Collections;

namespace SurveyToGo.Logic
{
    public class ChapterIdxComparer : IComparer, IComparer<Chapter>
    {

        static ChapterIdxComparer sThis;
        public static ChapterIdxComparer Instance
        {
            get
            {
                if (sThis==null)
                {
                    sThis = new ChapterIdxComparer();
                }
                return sThis;
            }
        }

        private ChapterIdxComparer()
        {

        }

        #region IComparer Members

        public int Compare(object x, object y) {
            // Subtracting gives a negative, zero or positive result. Idx 3 against Idx 5 yields
            // -2, so 3 sorts first.
            return ((Chapter)x).Idx - ((Chapter)y).Idx;
        }

        #endregion

        #region IComparer<Chapter> Members

        public int Compare(Chapter x, Chapter y) {
            return x.Idx - y.Idx;
        }

        #endregion
    }
}
