using System;
using System.Collections.Generic;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// most recent used surveys list
    /// </summary>
    internal class MRUList
    {
        private List<MRUSurvey> mList = new List<MRUSurvey>();

        /// <summary>
        /// list was changed
        /// </summary>
        public event EventHandler ListChanged;

        /// <summary>
        /// create the MRU list from string representation (stored in the registry)
        /// </summary>
        public void Init(string inList, SurveyToGo.ClientInterface.ISTGAPI inAPI)
        {
            // Any failure, such as a null string, a malformed GUID or an API error, is swallowed.
            // In that case the list keeps whatever was added before the failure.
            try
            {
                string[] aGuids = inList.Split(';');
                List<Guid> aSurveyIDs = new List<Guid>();
                foreach (string aGuid in aGuids)
                {
                    // Empty pieces from a blank string or doubled separators are skipped, so ""
                    // yields no query at all.
                    if (!string.IsNullOrEmpty(aGuid))
                    {
                        aSurveyIDs.Add(new Guid(aGuid));
                    }
                }
                if (aSurveyIDs.Count > 0)
                {
                    // The surveys are fetched in one call filtered by ID. The resulting order
                    // follows FindSurveys, not the stored string, and IDs it does not return are
                    // silently left out.
                    SurveyToGo.ClientInterface.Surveys.ISurveyFilter aFilter = inAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftSurvey) as SurveyToGo.ClientInterface.Surveys.ISurveyFilter;
                    aFilter.SurveyIDs = aSurveyIDs.ToArray();
                    foreach (SurveyToGo.ClientInterface.Surveys.ISurvey aSurvey in inAPI.FindSurveys(aFilter))
                    {
                        if (!aSurvey.Deleted)
                        {
                            MRUSurvey aMRUSurvey = new MRUSurvey();
                            aMRUSurvey.Name = aSurvey.Name;
                            aMRUSurvey.SurveyID = aSurvey.ID;
                            mList.Add(aMRUSurvey);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// return a string representation for storing in the registry
        /// </summary>
        /// <returns>the list as string</returns>
        public string GetAsString()
        {
            string[] aGuids = new string[mList.Count];
            for (int i = 0; i < mList.Count; i++)
            {
                aGuids[i] = mList[i].SurveyID.ToString();
            }

            // IDs are joined with ';' newest first, which is the format Init splits on.
            return string.Join(";", aGuids);
        }

        /// <summary>
        /// get the list of surveys
        /// </summary>
        public MRUSurvey[] GetSurveys()
        {
            return mList.ToArray();
        }

        /// <summary>
        /// add a recently used survey to the list
        /// </summary>
        /// <param name="inID">survey ID</param>
        /// <param name="inName">survey name</param>
        public void AddSurvey(Guid inID, string inName)
        {
            //remove current instance of the survey and trim the list
            for (int i = mList.Count - 1; i >= 0; i--)
            {
                // Walking backwards keeps indices valid while removing. Every slot from index 4 on
                // is dropped, along with any earlier copy of this ID, so at most four entries
                // remain before the insert below and the list never exceeds five. Example: six
                // entries with the ID at index 1 leaves indices 0, 2 and 3.
                if (mList[i].SurveyID == inID || i >= 4)
                {
                    mList.RemoveAt(i);
                }
            }

            //add new first instance
            MRUSurvey aMRUSurvey = new MRUSurvey();
            aMRUSurvey.SurveyID = inID;
            aMRUSurvey.Name = inName;
            mList.Insert(0, aMRUSurvey);

            // The event is raised only by AddSurvey, never by Init.
            if (ListChanged != null)
            {
                ListChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// survey container
        /// </summary>
        public class MRUSurvey
        {
            /// <summary>
            /// name
            /// </summary>
            public string Name;
            /// <summary>
            /// ID
            /// </summary>
            public Guid SurveyID;

            /// <summary>
            /// compare SurveyID
            /// </summary>
            /// <param name="obj">Guid or MRUSurvey</param>
            /// <returns>True, if equal</returns>
            public override bool Equals(object obj)
            {
                // A Guid compares by ID. Anything else, including another MRUSurvey, falls back to
                // reference equality.
                if (obj is Guid) { return (Guid)obj == SurveyID; }
                return base.Equals(obj);
            }
        }
    }
}
