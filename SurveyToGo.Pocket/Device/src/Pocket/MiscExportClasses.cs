using System;

namespace SurveyToGo.Pocket
{
    /// <summary>
    /// this class is not entirely general but works for most
    /// purposes. the clients sorts it by the name of the
    /// survey and then counts how many results per survey
    /// there are and that's what it returns
    /// </summary>
    public class SurveyResults : IComparable<SurveyResults>
    {
        #region IComparable<SurveyResult> Members

        /// <summary>
        /// Orders results by survey name with the default culture-aware string comparison; a null
        /// SurveyName on this instance throws here.
        /// </summary>
        public int CompareTo(SurveyResults other)
        {
            return this.SurveyName.CompareTo(other.SurveyName);
        }
        #endregion

        #region Fields

        public string SurveyName;
        public int ResultCount;
    
        #endregion 
    }

    public class ChildSurveResult
    {
        #region Fields

        public Guid SurveyID;
        public string SurveyName;
        public DateTime TimeStamp;
        public string SubjectData;
        public int SubjectID;
        public bool Completed;
        public string SurveyDeviceIndex;
        public string DeviceIndex;

        #endregion

        #region Method                       

        /// <summary>
        /// Incomplete results get a leading "* ", e.g. "* Health 12 John" versus "Health 12 John"
        /// once completed.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}{1} {2} {3}", (!Completed) ? "* " : "", SurveyName, SubjectID, SubjectData);
        }

        #endregion

    }
}
