/*
 * Holds the Subject rows of the Subjects table, optionally narrowed to one survey and one
 * instance. The shorter constructors fill in Guid.Empty and -1 for the omitted keys.
 * GetSelectStatment turns only the keys that are set into a filter, and rows are sorted by
 * TimeStamp.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SurveyToGo.Logic
{
    public class Subjects : SurveyObjectCollection
    {
        public Subjects(Guid inSurveyID, Guid inSurveyorID, decimal inInstanceID)
        {
            mSurveyID = inSurveyID;
            mSurveyorID = inSurveyorID;
            mInstanceID = inInstanceID;
        }

        public Subjects(Guid inSurveyID, Guid inSurveyorID)
            : this(inSurveyID, inSurveyorID, -1)
        {
        }

        public Subjects(Guid inSurveyID)
            : this(inSurveyID, Guid.Empty, -1)
        {
        }

        public Subjects()
            : this(Guid.Empty, Guid.Empty, -1)
        {
        }

        protected override string GetTableName()
        {
            return sTableName;
        }

        protected override SurveyObject CreateNewObject()
        {
            return new Subject();
        }

        /// <summary>
        /// -1 means no instance filter.
        /// </summary>
        private decimal mInstanceID;
        private Guid mSurveyID = Guid.Empty;
        private Guid mSurveyorID = Guid.Empty;

        /// <summary>
        /// Builds the filter from the keys that are set: survey S with instance 5 gives SurveyID =
        /// 'S' and InstanceID = 5, instance 5 alone gives InstanceID = 5, and neither gives an
        /// empty string.
        /// </summary>
        protected override string GetSelectStatment()
        {
            string lStrSelect = string.Empty;
            if (mSurveyID != Guid.Empty)
            {
                lStrSelect = string.Format("SurveyID = '{0}'", mSurveyID.ToString());
            }
            if (mInstanceID != -1)
            {
                if (lStrSelect.Length != 0)
                    lStrSelect = lStrSelect + " and InstanceID = " + mInstanceID.ToString();
                else
                    lStrSelect = "InstanceID = " + mInstanceID.ToString();
            }
            return lStrSelect;
        }

        protected override string GetSortStatement(DataTable inTable)
        {
            return "TimeStamp ASC";
        }
        
        public void Add(Subject inSubj)
        {
            List.Add(inSubj);
        }

        /// <summary>
        /// Accepts only 0 to Count-1; any other index throws IndexOutOfRangeException before the
        /// list changes.
        /// </summary>
        public void Remove(int inIndex)
        {
            if ((inIndex > (Count - 1)) || (inIndex < 0))
            {
                throw (new IndexOutOfRangeException("Subject does not exist"));
            }
            else
            {
                List.RemoveAt(inIndex);
            }
        }

        public Subject this[int index]
        {
            get
            {
                return ((Subject)List[index]);
            }
            // Replaces the item at that position in place; the index is not checked here as it is
            // in Remove.
            set
            {
                List[index] = value;
            }
        }

        static string sTableName = "Subjects";
    }
}
