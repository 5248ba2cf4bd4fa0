/*
 * Plain data holders for survey listings: a name with its result count, sortable by name, and a
 * child survey entry that formats itself as one display line.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.Pocket;
using SurveyToGo.Pocket.FormsV2;

namespace SurveyToGo.Pocket
{
    public class SurveyResults : IComparable<SurveyResults>
    {
        public string SurveyName;
        public int ResultCount;

        #region IComparable<SurveyResults> Members

        /// <summary>
        /// Orders instances by SurveyName using string.CompareTo, so sorting a list groups results
        /// alphabetically by survey name.
        /// </summary>
        public int CompareTo(SurveyResults other)
        {
            return this.SurveyName.CompareTo(other.SurveyName);
        }

        #endregion
    }

    public class ChildSurveResult
    {
        public Guid SurveyID;
        public string SurveyName;
        public DateTime TimeStamp;
        public string SubjectData;
        public int SubjectID;
        public bool Completed;

        public string SurveyDeviceIndex;
        public string DeviceIndex;

        /// <summary>
        /// An incomplete entry gets a "* " prefix: Completed false, SurveyName "A", SubjectID 5,
        /// SubjectData "x" gives "* A 5 x".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}{1} {2} {3}", Completed ? "" : "* ", SurveyName, SubjectID, SubjectData);
        }
    }
}
