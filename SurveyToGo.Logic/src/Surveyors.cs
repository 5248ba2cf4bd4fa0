/*
 * A list of Surveyor objects stored in the "Surveyors" table, with indexed access, range-checked
 * removal and lookups by ID or user ID.
 */
using System;

namespace SurveyToGo.Logic
{
    ///
    ///
    ///Brief:
    ///A collection for the Surveyor class.
    ///
    public class Surveyors : SurveyObjectCollection
    {
        private static string sTableName = "Surveyors";

        #region Overrrides
        protected override string GetTableName()
        {
            return sTableName;
        }

        protected override SurveyObject CreateNewObject()
        {
            return new Surveyor();
        }
        #endregion
        
        #region Mutators

        ///
        ///
        ///Parameters:
        ///inSurveyor	An already intatiated object of type Surveyor.
        ///
        public void Add(Surveyor inSurveyor)
        {
            this.List.Add(inSurveyor);
        }

        /// <summary>
        /// Indexes outside 0..Count-1 raise IndexOutOfRangeException before anything is removed.
        /// </summary>
        public void Remove(int index)
        {
            // Check to see if there is a surveyor at the supplied index.
            if (index > this.Count - 1 || index < 0)
            {
                throw new IndexOutOfRangeException("Surveyor does not exist");
            }
            else
            {
                this.List.RemoveAt(index);
            }
        }
        #endregion

        #region Helper Methods

        public Surveyor this[int index]
        {
            get
            {
                return (Surveyor)this.List[index];
            }
        }

        /// <summary>
        /// Returns the first surveyor with the ID, or null.
        /// </summary>
        public Surveyor GetSurveyorByID(Guid inSurveyorID)
        {
            Surveyor lSurveyor = null;
            foreach (Surveyor lS in this.List)
            {
                if (lS.ID == inSurveyorID)
                {
                    lSurveyor = lS;
                    break;
                }
            }

            return lSurveyor;
        }

        /// <summary>
        /// Compares user IDs ignoring case; a null query matches a null mUserID. Returns the first
        /// match or null.
        /// </summary>
        public Surveyor GetSurveyorByUserID(string inUserID)
        {
            Surveyor lSurveyor = null;
            foreach (Surveyor lS in this.List)
            {
                if (String.Compare(lS.mUserID, inUserID, true) == 0)
                {
                    lSurveyor = lS;
                    break;
                }
            }

            return lSurveyor;
        }

        #endregion
    }
}
