namespace SurveyToGo.Logic
{
    using System;

    [Serializable]
    public class Surveys : SurveyObjectCollection
    {
        private static string sTableName = "Surveys";

        protected override String GetTableName()
        {
            return Surveys.sTableName;
        }

        protected override SurveyObject CreateNewObject()
        {
            return new Survey();
        }

        /// <summary>
        /// Add a survey to the collection.
        /// </summary>
        /// <param name="inSurv"></param>
        public void Add(Survey inSurv)
        {
            List.Add(inSurv);
        }

        /// <summary>
        /// Add a new survey.
        /// </summary>
        /// <returns></returns>
        public Survey AddNew()
        {
            Survey lSurv = new Survey();
            Add(lSurv);
            return lSurv;
        }

        /// <summary>
        /// Remove survey in location 'inIdx'.
        /// </summary>
        /// <param name="inIndex">Index to remove.</param>
        public void Remove(int inIndex)
        {
            // Valid indexes run from 0 to Count-1; an empty collection rejects every index.
            if (inIndex > this.Count - 1 || inIndex < 0)
            {
                throw new IndexOutOfRangeException("Survey does not exist");
            }
            List.RemoveAt(inIndex);
        }

        /// <summary>
        /// Return the survey at the given 'index'.
        /// </summary>
        /// <param name="index"></param>
        public Survey this[int index]
        {
            get
            {
                return (Survey)(List[index]);
            }
        }

        /// <summary>
        /// Compare structures - returns true if this survey has the same question structure as inSurveys.
        /// </summary>
        /// <param name="inSurveys">Surveys to compare to this survey.</param>        
        /// <returns>True is the same structure, false otherwise.</returns>
        public bool IsSameStructure(Surveys inSurveys)
        {
            // The result starts true and is only cleared by a count mismatch, a missing ID or a
            // survey whose structure differs.
            bool lIsSameStruct = true;
            bool lFoundSurv = false;
            // Equal counts are required first, so a collection with an extra survey never matches
            // even if every shared survey does.
            if (List.Count == inSurveys.List.Count)
            {
                foreach (Survey lSurv1 in this.List)
                {
                    lFoundSurv = false;
                    foreach (Survey lSurv2 in inSurveys.List)
                    {
                        // Surveys are paired by ID, not by position, so two collections holding
                        // the same surveys in a different order still match.
                        if (lSurv1.ID == lSurv2.ID)
                        {
                            lFoundSurv = true;
                            lIsSameStruct = lSurv1.IsSameStructure(lSurv2);
                            break;
                        }
                    }
                    // Stop at the first survey that has no partner with the same ID or whose
                    // structure differs; later surveys are not checked.
                    if (!lFoundSurv || !lIsSameStruct)
                    {
                        lIsSameStruct = false;
                        break;
                    }
                }
            }
            else
            {
                lIsSameStruct = false;
            }
            return lIsSameStruct;
        }
    }
}
