/*
 * Builds a collection of survey results from one store query, filled either from XML returned by
 * the service or from a local DataSet, and lets callers look up, rescore and save those results
 * together. The constructor loads subjects and the surveyors log into mSource before calling
 * InitBase. ResultCreator makes the result objects and receives the same survey, log and instance.
 * Update gathers each result's subject info into one shared DataSet, sends them in a single call,
 * and clears dirty flags only when that call succeeds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.Logic;
using SurveyToGo.Storing;
using STGWS = SurveyToGo.WebServices;
using STGWsDBMain = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.ClientAPI
{
    class ResultsImpl : EnumBaseImpl, IResults
    {
        private SurveyImpl mSurveyImpl;
        private Surveyors mSurveyorsLog;
        private InstanceImpl mInstanceImpl;

        protected override ObjectCreatorBase CreateBaseCreator()
        {
            return new ResultCreator(mSurveyImpl, mSurveyorsLog,mInstanceImpl);
        }

        public ResultsImpl(ISurveyStoreResult inResult, SurveyImpl inSurvey, InstanceImpl inInstance) : base(inSurvey)
        {
            mSurveyImpl = inSurvey;
            mSurveyorsLog = new Surveyors();                        
            mInstanceImpl = inInstance;
            // Default subjects are scoped by survey ID, an empty Guid, and the instance ID, or -1
            // when there is no instance; the XML branch replaces this object.
            Subjects lS = new Subjects(inSurvey.ID, Guid.Empty, inInstance != null ? inInstance.ID : -1);
            // Falls back to 2 results per request when the survey or its log is null.
            int rpr = mSurveyImpl != null && mSurveyImpl.SurveyLog != null ? mSurveyImpl.SurveyLog.GetNumOfResultsPerRequest() : 2;
            string cn;
            string lXML = inResult.GetXMLData(rpr, out cn);
            // A null XML string means the data is local; an empty string leaves an empty Subjects
            // collection.
            if (lXML != null)
            {
                //we have XML from the service
                lS = new Subjects();
                if(lXML != string.Empty)
                { 
                    XmlTextReader nMain = new XmlTextReader(new StringReader(lXML));
                    // Subjects and then the surveyors log read from the same reader, so this order
                    // must be kept.
                    nMain.ReadToFollowing("Results");
                    lS.LoadFromNestedXmlReader(nMain);
                    mSurveyorsLog.LoadFromNestedXmlReader(nMain);
                }
            }
            else
            {
                //local data
                System.Data.DataSet lResultsData = inResult.HasFilteredResults ? inResult.FilteredData : inResult.Data;
                // Filtered data is used when the store result has a filter; the log and the
                // subjects both load from the same DataSet.
                mSurveyorsLog.LoadFromDataSet(lResultsData);
                lS.LoadFromDataSet(lResultsData);
            }
            // mSource must be set before InitBase runs.
            mSource = lS.ToArray();                        
            InitBase();

        }
        public ResultsImpl(ISurveyStoreResult inResult, SurveyImpl inSurvey) : this(inResult, inSurvey, null)
        {            

        }        
        protected override int InitImpl()
        {
            return base.InitImpl();
        }
        #region IResults Members

        public IResult CreateNewResult()
        {
            throw new SurveyToGo.ClientInterface.Misc.STGAPINotImplException();
        }

        public IResult CreateNewResult(SurveyToGo.ClientInterface.Subjects.ISubject subject)
        {
            throw new SurveyToGo.ClientInterface.Misc.STGAPINotImplException();
        }

        public IResult this[int idx]
        {
            get
            {
                return GetAt(idx) as IResult;
            }
        }
        /// <summary>
        /// Recalc score for all results
        /// </summary>
        public void Recalc()
        {
            foreach(IResult l in this)
            {
                l.Recalc();
            }
        }
        /// <summary>
        /// Linear scan that returns the first result with a matching ID, or null if none matches.
        /// </summary>
        public IResult GetByID(int inSubjectID)
        {
            IResult lRes = null;
            foreach(ResultImpl l in this)
            {                
                if(l.ID == inSubjectID)
                {
                    lRes = l;
                    break;
                }
            }
            return lRes;
        }
        /// <summary>
        /// Defaults to recalculating scores when answers are dirty.
        /// </summary>
        public bool Update(string inReason, out string outError)
        {
            return Update(inReason, true, out outError);
        }        
        public bool Update(string inReason, bool inRecalcScoreIfAnswersDirty, out string outError)
        {
            bool lRes = false;
            List<STGWsDBMain.SubjectInfo> lSIList = new List<STGWsDBMain.SubjectInfo>();
            STGWsDBMain.SubjectInfo lSI;
            System.Data.DataSet lSurveyData = new System.Data.DataSet();
            foreach (ResultImpl l in this)
            {                
                // Each call overwrites outError, so the error that is returned comes from
                // UpdateSubjects.
                l.Update(string.Empty, inRecalcScoreIfAnswersDirty, true, out outError);
                lSI = l.GetSubjectUpdateInfo(lSurveyData);
                // Results that return null subject info are left out of the batch.
                if (lSI != null) lSIList.Add(lSI);
            }
            // If the batch fails, every result stays dirty.
            if(mSurveyImpl.UpdateSubjects(lSIList.ToArray(), lSurveyData, inReason, out outError))
            {
                foreach (ResultImpl l in this)
                {                    
                    l.ClearDirty();
                }
                lRes = true;
            }
            return lRes;
        }
        #endregion
    }
}
