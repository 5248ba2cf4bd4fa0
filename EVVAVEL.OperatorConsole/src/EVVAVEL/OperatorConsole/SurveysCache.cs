/*
 * Caches surveys, survey results, location datasets and per-survey access rights fetched through a
 * SurveyToGo API object, so repeated lookups skip the server. Init must run first: it supplies the
 * API object, an optional shared result filter and a count that decides whether result lookups
 * read ahead. GetResultByID loads its survey through GetSurveyByID, then queries results and
 * stores every returned one. RefreshResult and ClearResult drop a cached result so the next lookup
 * refetches it. Methods report failure through a false return and an error string rather than by
 * throwing, except that GetSurveyAccess falls back to NONE.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Surveys;

namespace EVVAVEL.OperatorConsole
{
    public class SurveysCache
    {
        /// <summary>
        /// Empties the survey, result and access caches before storing the new API, filter and
        /// count, so entries fetched through an earlier API object are not reused; the location
        /// cache is left as it is.
        /// </summary>
        public void Init(ISTGAPI inSTGAPI, IResultFilter inFilter, int inCount)
        {
            mSurveys.Clear();
            mResults.Clear();
            mSurveyAccess.Clear();

            mResultFilter = inFilter;
            mSTGAPI       = inSTGAPI;
            mCount        = inCount;
        }

        public bool GetSurveyByID(Guid inSurveyID, out ISurvey outSurvey, out String outErrors)
        {
            bool lRet = false;
            outSurvey = null;
            outErrors = String.Empty;
            try
            {
                // The API object is cast to the concrete APIProvider for the survey lookup, so an
                // ISTGAPI of another type throws here and the method returns false with the
                // exception text.
                APIProvider lSTG = (APIProvider)mSTGAPI;
                //Get Survey
                if (!mSurveys.ContainsKey(inSurveyID))
                {
                    //Get Survey By GUID
                    ISurvey lSurvey = lSTG.GetSurveyByID(inSurveyID);
                    //Add Cache
                    mSurveys.Add(lSurvey.ID,lSurvey);
                }
                //Return
                outSurvey = mSurveys[inSurveyID];
                lRet = true;
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return lRet;
        }
        /// <summary>
        /// A null dataset from the server is not cached, so the method still returns true with a
        /// null dataset, and the next call for that ID asks the server again.
        /// </summary>
        public bool GetLocationInfoByID(Int32 inLocationID, out System.Data.DataSet outLocationInfo, out String outErrors)
        {
            bool lRet = false;
            outLocationInfo = null;
            outErrors = String.Empty;
            try
            {
                if (mLocationInfo.ContainsKey(inLocationID) == true)
                {
                    outLocationInfo = mLocationInfo[inLocationID];
                }
                else
                {
                    System.Data.DataSet lLocationInfo = mSTGAPI.GetLocationsInfo(inLocationID);
                    if (lLocationInfo != null)
                    {
                        mLocationInfo[inLocationID] = lLocationInfo;
                        outLocationInfo = mLocationInfo[inLocationID];
                    }
                }
                lRet = true;
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return lRet;
        }
        /// <summary>
        /// Results are cached by their ID alone, which is compared with the subject ID and not
        /// paired with the survey ID. A false return means the lookup failed or the subject was not
        /// among the returned results.
        /// </summary>
        public bool GetResultByID(Guid inSurveyID, Int32 inSubjectID, out IResult outResult, out String outErrors)
        {
            bool lRet = false;
            bool lRetSubject = true;
            outResult = null;
            outErrors = String.Empty;
            try
            {
                ISurvey lSurvey;
                //Check if is cached
                if (mResults.ContainsKey(inSubjectID) == false)
                {
                    //Get Survey
                    if (GetSurveyByID(inSurveyID, out lSurvey, out outErrors))
                    {
                        //Check if have big cache
                        IResultFilter lFilter = mResultFilter;
                        // Read-ahead uses the shared filter only when the count is small and a
                        // filter exists. For example, a count of 100 with a filter queries the
                        // whole filtered set and caches every hit, while 300, or a missing filter,
                        // queries just this one subject.
                        if (mCount > kMaxReadAheadCache || lFilter == null)
                        {
                            //Xcreate a new filter
                            lFilter = (IResultFilter)mSTGAPI.CreateFilter(eFilterType.eftResults);
                            //Add only the current result
                            lFilter.SubjectIDs = new int[] { inSubjectID };
                        }
                        //Query
                        IResults lResults = lSurvey.GetResults(lFilter);
                        if (lResults != null && lResults.Count > 0)
                        {
                            //Add to cache all the ones that we can find
                            foreach (IResult lResult in lResults)
                            {
                                // A read-ahead query can return results already cached by earlier
                                // calls; skipping them avoids the duplicate-key exception that
                                // Dictionary.Add would throw.
                                if (mResults.ContainsKey(lResult.ID) == false)
                                {
                                    mResults.Add(lResult.ID, lResult);
                                }
                            }
                            //Check if we could not find it
                            if (mResults.ContainsKey(inSubjectID) == false)
                            {
                                lRetSubject = false; //Exit with falso
                                outErrors = String.Format("Can not find subject [{0}] in server", inSubjectID);
                            }
                        }
                        else
                        {
                            lRetSubject = false; //Exit with falso
                            outErrors = "Subject Not Found.";
                        }
                    }
                }
                // This stays true when the subject was already cached, so cache hits skip the
                // server entirely.
                if (lRetSubject == true)
                {
                    outResult = mResults[inSubjectID];
                    lRet = true;
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return lRet;
        }

        /// <summary>
        /// Only evicts the cached result so that the next GetResultByID refetches it; the survey ID
        /// is not used.
        /// </summary>
        public bool ClearResult(Guid inSurveyID, Int32 inSubjectID, out String outErrors)
        {
            bool lRet = false;
            outErrors = String.Empty;
            try
            {
                //Remove item
                if (mResults.ContainsKey(inSubjectID) == true)
                {
                    mResults.Remove(inSubjectID);
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return lRet;
        }

        /// <summary>
        /// Refreshes only subjects that are already cached. The old entry is removed before the
        /// query, so if the server returns anything other than exactly one result, the subject
        /// stays uncached and the method returns false.
        /// </summary>
        public bool RefreshResult(Guid inSurveyID, Int32 inSubjectID, out String outErrors)
        {
            bool lRet = false;
            outErrors = String.Empty;
            try
            {
                //Check if the result was cached
                if (mResults.ContainsKey(inSubjectID) == true)
                {
                    mResults.Remove(inSubjectID);
                    //Get Survey
                    ISurvey lSurvey;
                    if (GetSurveyByID(inSurveyID, out lSurvey, out outErrors))
                    {
                        //Xcreate a new filter
                        IResultFilter lFilter = (IResultFilter)mSTGAPI.CreateFilter(eFilterType.eftResults);
                        //Add only the current result
                        lFilter.SubjectIDs = new int[] { inSubjectID };
                        //Query
                        IResults lResults = lSurvey.GetResults(lFilter);
                        //Process Results
                        if (lResults != null && lResults.Count == 1)
                        {
                            mResults.Add(lResults[0].ID, lResults[0]);
                            lRet = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return lRet;
        }

        /// <summary>
        /// Access is looked up once per survey ID and cached. Any exception, including a null
        /// survey, yields NONE and the error is discarded.
        /// </summary>
        public eSTGAccessType GetSurveyAccess(ISurvey inSurvey)
        {
            eSTGAccessType lRet = eSTGAccessType.NONE;
            try
            {
                //Get Cached
                if (mSurveyAccess.ContainsKey(inSurvey.ID) == false)
                {
                    eSTGAccessType lItemAccess = mSTGAPI.GetItemAccessForMe(inSurvey.ID);
                    mSurveyAccess.Add(inSurvey.ID, lItemAccess);
                }

                //Get Access
                lRet = mSurveyAccess[inSurvey.ID];
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return lRet;
        }

        /// <summary>
        /// Keyed by the survey ID reported by the fetched survey object.
        /// </summary>
        Dictionary<Guid, ISurvey> mSurveys = new Dictionary<Guid, ISurvey>();
        Dictionary<Int32, IResult> mResults = new Dictionary<Int32, IResult>();
        Dictionary<Int32, System.Data.DataSet> mLocationInfo = new Dictionary<int, System.Data.DataSet>();
        Dictionary<Guid, eSTGAccessType> mSurveyAccess = new Dictionary<Guid, eSTGAccessType>();
        ISTGAPI mSTGAPI;
        /// <summary>
        /// Optional filter from Init, used for read-ahead when the count is at or below the limit.
        /// </summary>
        IResultFilter mResultFilter;
        /// <summary>
        /// Caller-supplied size compared with the read-ahead limit; when it is larger, result
        /// lookups query one subject at a time.
        /// </summary>
        private int mCount;
        /// <summary>
        /// Largest count for which GetResultByID will query the whole shared filter instead of a
        /// single subject.
        /// </summary>
        const int kMaxReadAheadCache = 250;
    }
}
