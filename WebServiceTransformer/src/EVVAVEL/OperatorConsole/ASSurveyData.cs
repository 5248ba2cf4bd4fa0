/*
 * Collects, for one survey in a project, the DimensionUDF and MeasurmentUDF entries described by
 * the project's stored transaction, together with the survey's SOSurvey object and score settings.
 * Loading happens only in the four-argument constructor, and only when inIsNewSurveyInProject is
 * false. It fetches the SOSurvey through ASProjectManager and reads the project transaction. It
 * then deserializes the first formatter's properties into GroupSummaryFormatInfo entries, turns
 * their marking fields into dimensions and their calculation fields into measurments, and matches
 * each one to a survey question by UDF value. Every constructor calls Init first, so the lists and
 * SOSurvey are never null, even when loading stops early.
 */
using System;
using System.Collections.Generic;
using ALVATRA;
using SOWS;
using SurveyToGo.Plugins;
using SurveyToGo.ClientInterface.Surveys;                


namespace EVVAVEL.OperatorConsole
{
    public class ASSurveyData
    {
        // private members
        private ASProjectManager mASProjectManager;

        private Guid mProjectID;
        private SOSurvey mCurrSOSurvey;

        /// <summary>
        /// LoadSurveyData adds each column name at most once, because a name already in the list is
        /// skipped.
        /// </summary>
        private List<DimensionUDF> mDimensionList;
        /// <summary>
        /// LoadSurveyData adds each field name at most once, by the same check as for dimensions.
        /// </summary>
        private List<MeasurmentUDF> mMeasurmentList;

        private Guid mCurrSurveyID;
        private string mScoreCubeName;   // cube name for score books
        private string[] mScores;           // score list 

        public ASSurveyData(ASProjectManager inASProjectManager)
        {
            mASProjectManager = inASProjectManager;
            Init();
        }

        public ASSurveyData(ASProjectManager inASProjectManager, Guid inSurveyID)
        {
            mASProjectManager = inASProjectManager;
            mCurrSurveyID = inSurveyID;
            Init();
        }

        public ASSurveyData(ASProjectManager inASProjectManager, Guid inProjectID, Guid inSurveyID, bool inIsNewSurveyInProject)
        {
            mASProjectManager = inASProjectManager;
            mProjectID = inProjectID;
            mCurrSurveyID = inSurveyID;
            Init();
            // Init has already created the empty lists, which LoadSurveyData appends to. A new
            // survey keeps them empty and keeps only the IDs.
            if (inIsNewSurveyInProject == false)
            {
                LoadSurveyData(inProjectID, inSurveyID);    // Load Dimensions & measurment list
            }
        }
        
        //Accessors
        public Guid CurrSurveyID
        {
            set { mCurrSurveyID = value; }
            get { return mCurrSurveyID; }
        }

        public SOSurvey CurrSOSurvey
        {
            get { return mCurrSOSurvey; }
            set { mCurrSOSurvey = value; }
        }

        public String ScoreCubeName
        {
            get { return mScoreCubeName; }
            set { mScoreCubeName = value; }
        }            
        
        public String[] Scores
        {
            get { return mScores; }
            set { mScores = value; }
        }

        public List<DimensionUDF> DimensionList
        {
            get { return mDimensionList; }
        }

        public List<MeasurmentUDF> MeasurmentList
        {
            get { return mMeasurmentList; }
        }
        
        // Methods
        private void Init()
        {
            mCurrSOSurvey = new SOSurvey();
            mDimensionList = new List<DimensionUDF>();
            mMeasurmentList = new List<MeasurmentUDF>();
        }
        
        public Guid ProjectID
        {
            get { return mProjectID; }
            set { mProjectID = value; }
        }

        /// <summary>
        /// Each step runs only if the one before it reported success and gave a non-null result. A
        /// failed step ends the method with the lists holding whatever was added so far.
        /// </summary>
        private void LoadSurveyData(Guid inProjectID, Guid inSurveyID)
        {
            string errMessage = string.Empty;
            TransactionHandler transHandler = null;
            GroupSummaryFormatInfoCollection formatInfos = null;
            SOTransaction TransactionInfo = null;
            string formatInfoStr = string.Empty;
            bool isAlreadyExist = false;

            try
            {
                this.mProjectID = inProjectID;
                this.mCurrSurveyID = inSurveyID;

                // The out parameter writes straight into mCurrSOSurvey, replacing the empty object
                // Init made.
                if (mASProjectManager.GetSOSurveyByID(mCurrSurveyID, out mCurrSOSurvey, out errMessage))
                {
                    if (mASProjectManager.GetProjectTransaction(mProjectID, out TransactionInfo, out errMessage) && TransactionInfo != null)
                    {
                        if (TransactionHandler.DeSerializeTransaction(TransactionInfo.Properties, out transHandler, out errMessage) && transHandler != null)
                        {

                            // Only the first formatter of the transaction is read. An empty
                            // Properties string skips everything below.
                            formatInfoStr = transHandler.Transaction.FormattersData[0].Properties;
                            if (formatInfoStr != string.Empty)
                            {
                                if (GroupSummaryFormatInfoCollection.DeSerializeDataFormatter(formatInfoStr.Trim(), out formatInfos, out errMessage) && formatInfos != null)
                                {
                                    int markUDF = -1;
                                    int countUDF = -1;

                                    DimensionUDF AddDUDF = null;
                                    MeasurmentUDF AddMUDF = null;

                                    IQuestion question;

                                    foreach (GroupSummaryFormatInfo info in formatInfos.mFormatInfos)
                                    {
                                        foreach (ListFieldDesc fieldDesc in info.mMarkingUDFs)
                                        {
                                            // A column name already in the list, whether from this
                                            // format info or an earlier one, is not added again,
                                            // so the first occurrence wins.
                                            isAlreadyExist = false;
                                            foreach (DimensionUDF dimension in mDimensionList)
                                            {
                                                if (dimension.FieldName == fieldDesc.ColumnName)
                                                {
                                                    isAlreadyExist = true;
                                                    break;
                                                }
                                            }

                                            if (isAlreadyExist == false)
                                            {
                                                // An empty MarkingUDFValue gives -1. A non-numeric
                                                // one makes int.Parse throw, which ends the whole
                                                // load in the catch below. For example, "3" looks up
                                                // the question whose mark UDF is 3.
                                                markUDF = (fieldDesc.MarkingUDFValue != string.Empty) ? int.Parse(fieldDesc.MarkingUDFValue) : -1;

                                                question = mASProjectManager.GetQuestionByUDFValue(inSurveyID, GeneralUDF.eUDFTypes.aspvNeUDFMark, markUDF);
                                                // If no question has that mark UDF, the dimension is
                                                // still added, through the constructor without a
                                                // question.
                                                if (question != null)
                                                    AddDUDF = new DimensionUDF(fieldDesc.ColumnName, markUDF, question);
                                                else
                                                    AddDUDF = new DimensionUDF(fieldDesc.ColumnName, markUDF);

                                                mDimensionList.Add(AddDUDF);
                                            }
                                        }

                                        // ExecutionCount calculations add no measurments. Other
                                        // types add one entry per new field name.
                                        if (info.mCalcInfo.Type != eCalcType.ExecutionCount)
                                        {
                                            countUDF = -1;
                                            foreach (string field in info.mCalcInfo.FieldNames)
                                            {
                                                isAlreadyExist = false;
                                                foreach (MeasurmentUDF measurment in mMeasurmentList)
                                                {
                                                    if (measurment.FieldName == field)
                                                    {
                                                        isAlreadyExist = true;
                                                        break;
                                                    }
                                                }

                                                if (isAlreadyExist == false)
                                                {
                                                    // Every field of one format info gets the same
                                                    // value, parsed from info.mCountUDFValue rather than
                                                    // from the field. There is no empty-string fallback
                                                    // here, so an empty or non-numeric value throws.
                                                    countUDF = int.Parse(info.mCountUDFValue);

                                                    question = mASProjectManager.GetQuestionByUDFValue(inSurveyID, GeneralUDF.eUDFTypes.aspvNeUDFCount, countUDF);
                                                    // The measurment is added whatever the lookup
                                                    // returns, including a null question.
                                                    AddMUDF = new MeasurmentUDF(field, countUDF, question);
                                                    mMeasurmentList.Add(AddMUDF);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Entries added before the exception stay in the lists. The text is kept only in
                // the local errMessage.
                errMessage = ex.ToString();
            }

        }
        private bool SaveSurveyData(ASSurveyData inSurveyData, out string outErrorMessage)
        {
            bool status = false;
            outErrorMessage = string.Empty;

            return status;
        }
    }
}
