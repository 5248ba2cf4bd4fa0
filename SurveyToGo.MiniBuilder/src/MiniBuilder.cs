/*
 * Builds and edits one survey in memory and hands it to a web-service store. The static Login
 * initializes four web services. After that, Open or CreateSurvey loads or creates the survey, its
 * user logic and its UDF set. The Add and Insert methods then append chapters, questions, answers,
 * topics, scales and scores. They share the survey object, the user-logic object and two index
 * counters. Rules, jumps and expressions are registered in the user logic by question index. Save
 * compiles the user logic and writes the survey back onto its storage object.
 */
using System;
using SurveyToGo.Storing;
using SurveyToGo.Logic;
using SurveyToGo.Storing.WebService;
using SurveyToGo.WebServices;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.UserDefinedFields;
using System.Data;
using System.Collections;

namespace SurveyToGo.MiniBuilder
{
    /// <summary>
    /// Holds the survey being built and the objects tied to it. The builder methods read
    /// mCurrSurvey and mCurrUL, so one of Open, CreateSurvey or the five-argument constructor must
    /// have set them first.
    /// </summary>
    public class MiniBuilder
    {
        /// <summary>
        /// Runs once, before the class is first used, and sets the evaluator's static flag to false
        /// for the whole process.
        /// </summary>
        static MiniBuilder()
        {
            ExpressionEvaluator.sNoAppDomain = false;                 
        }

        /// <summary>
        /// Index given to the next appended question. AddQuestion with index -1 takes it and then
        /// increments it. Open sets it to the existing question count, and RemoveQuestion
        /// decrements it.
        /// </summary>
        protected int mCurQuesIdx;
        /// <summary>
        /// Idx given to the next chapter. Open sets it to the number of sub-chapters found under
        /// the root chapter, so new chapters follow the existing ones.
        /// </summary>
        protected int mCurChapterIdx;
        /// <summary>
        /// When true, AddQuestion validates a non-empty entrance rule with CheckCondition before
        /// registering it. When false, the rule is registered without that check.
        /// </summary>
        protected bool mCheckEntranceConds = true;
            
        protected UDFManager mUDFManager;
        protected WSStoreSurvey mCurrStoringSurvey;		
        /// <summary>
        /// The survey being edited. ClearSurvey, Open and CreateSurvey replace it, and Save assigns
        /// it back to mCurrStoringSurvey.
        /// </summary>
        protected Survey       mCurrSurvey;
        protected UDFObjectSet mCurrUDFs;
        protected UserLogicCreator mCurrUL;
        /// <summary>
        /// Set only by the parameterless constructor. Open and CreateSurvey read it to reach
        /// surveys and folders.
        /// </summary>
        protected WSStore mStore;
        /// <summary>
        /// Set by GenerateNewInstance. The InstanceID property reports -1 while it is null.
        /// </summary>
        protected Instance mInstance;
        protected WSStoreInstance mInstanceStore;

        /// <summary>
        /// Takes already loaded parts and does not create mStore, so Open and CreateSurvey cannot
        /// be used on an object built this way unless mStore is set elsewhere.
        /// </summary>
        public MiniBuilder(UDFManager inUDFManager, WSStoreSurvey inCurrStoringSurvey, Survey inCurrSurvey, UDFObjectSet inCurrUDFs, UserLogicCreator inCurrUL)
        {
            mUDFManager = inUDFManager;
            mCurrStoringSurvey = inCurrStoringSurvey;
            mCurrSurvey = inCurrSurvey;
            mCurrUDFs = inCurrUDFs;
            mCurrUL = inCurrUL;
        }


        #region	//------<     Methods       >-------
        //-----------------------------------------
        // Opening a survey
        //-----------------------------------------


        public void ClearSurvey()
        {               
            // Replaces the survey with a fresh Survey object. It copies over only the ID, name,
            // organization, version fields and time stamps, so all other content comes from the
            // new object.
            Survey oldSurvey = mCurrSurvey;
            mCurrSurvey = new Survey();
            mCurrSurvey.ID = oldSurvey.ID;
            mCurrSurvey.mName = oldSurvey.mName;
            mCurrSurvey.mOrganizationID = oldSurvey.mOrganizationID;
            mCurrSurvey.STGVersion = oldSurvey.STGVersion;
            mCurrSurvey.TimeModified = oldSurvey.TimeModified;
            mCurrSurvey.TimeCreated = oldSurvey.TimeCreated;
            mCurrSurvey.Version = oldSurvey.Version;
            mCurrSurvey.TimeSealed = oldSurvey.TimeSealed;
            // The user logic is recreated and UDF values are cleared. The UDF step is skipped when
            // no UDF set was loaded.
            mCurrUL.Create();
            if(mCurrUDFs != null)
                mCurrUDFs.ClearValues();
            // Both counters restart at 0, so the next question and chapter added to the emptied
            // survey get index 0.
            mCurQuesIdx = 0;
            mCurChapterIdx = 0;
        }

        /// <summary>
        /// Loads a stored survey by ID. It takes the SurveyData of the storage object as the
        /// current survey, then builds its UDF set and user logic. The cast to WSStoreSurvey throws
        /// if the store returns another type.
        /// </summary>
        public void Open(Guid inSurveyID)
        {
            // Load survey
            mCurrStoringSurvey = (WSStoreSurvey)mStore.GetSurveyByID(inSurveyID);
            mCurrSurvey = mCurrStoringSurvey.SurveyData;

            //Load UDFS
            // The UDFS are needed to find the UDF descriptors properly
            mUDFManager = new UDFManager(null);
            // The UDF set is looked up by the survey ID together with the ID of the folder that
            // holds the survey.
            mCurrUDFs = mUDFManager.GetSetForSurvey(mCurrSurvey.ID, mCurrStoringSurvey.ParentFolder.ID);

            // Load userLogic
            mCurrUL = new UserLogicCreator();
            mCurrUL.Load(mCurrSurvey.ULAssemblyData);
            // Counters start at the existing counts so new items go after the loaded ones. For
            // example, a survey with 12 questions makes the next appended question get mIdx 12.
            mCurQuesIdx = mCurrSurvey.Questions.Count;
            ArrayList tmpChapters = mCurrSurvey.RootChapter.GetAllSubChapters();
            mCurChapterIdx = tmpChapters.Count;
        }

        /// <summary>
        /// Copies a stored survey into another folder under a new name, using its own WSStore. Any
        /// exception from the lookups or the copy is swallowed: the method then returns false and
        /// outNewSurveyID stays Guid.Empty.
        /// </summary>
        public static bool Copy(int inFolderID, Guid inSurveyID, string inName, out Guid outNewSurveyID)
        {
            bool rc = false;
            outNewSurveyID = Guid.Empty;
            try
            {
                Storing.WebService.WSStore store = new Storing.WebService.WSStore(null, null);
                ISurveyStoreSurvey storing = store.GetSurveyByID(inSurveyID);
                ISurveyStoreFolder toFolder = store.GetFolderByID(inFolderID);
                ISurveyStoreSurvey newSurvey = storing.CreateCopyIn(inName, toFolder);
                outNewSurveyID = newSurvey.ID;
                rc = true;
            }
            catch (Exception)
            {
            }
            return rc;
        }

        //-----------------------------------------
        // Saving a survey
        //-----------------------------------------
        /// <summary>
        /// Save the current survey
        /// </summary>
        public void Save(bool inSeal)
        {
            // Compile runs before Save. The four user-logic fields copied onto the survey below
            // all come from the SurveyLogic object that Save returns.
            mCurrUL.Compile();
            SurveyLogic surveyLogic = mCurrUL.Save();
            mCurrSurvey.ULClassName = surveyLogic.mainClassName;
            mCurrSurvey.ULAssemblyData = surveyLogic.assemblyData;
            mCurrSurvey.ULAssembly = surveyLogic.compiledAssembly;
            mCurrSurvey.ULSource = surveyLogic.assemblySourceAndInfo;
            // UDFs are set only when a UDF set exists. CreateSurvey without UDFs can leave it
            // null.
            if(mCurrUDFs != null)
                mCurrUDFs.Set();
            // The survey is assigned to the storage object last, after its user-logic fields are
            // filled in.
            mCurrStoringSurvey.SurveyData = mCurrSurvey;
        }   
        /// <summary>
        /// Copies five version and time stamps from the first row of the first table. An empty
        /// table throws IndexOutOfRangeException. A DBNull or missing column makes the cast or
        /// lookup throw.
        /// </summary>
        protected void SyncWithSurveyStore(DataSet inSurveyDS)
        {
            mCurrSurvey.STGVersion  = (string)inSurveyDS.Tables[0].Rows[0]["STGVersion"];
            mCurrSurvey.TimeModified     = (DateTime)inSurveyDS.Tables[0].Rows[0]["TimeModified"];
            mCurrSurvey.TimeCreated      = (DateTime)inSurveyDS.Tables[0].Rows[0]["TimeCreated"];
            mCurrSurvey.Version     = (int)inSurveyDS.Tables[0].Rows[0]["Version"];
            mCurrSurvey.TimeSealed  = (DateTime)inSurveyDS.Tables[0].Rows[0]["TimeSealed"];
        }
        /// <summary>
        /// Creates a new survey in the given folder
        /// </summary>
        public void CreateSurvey(int inFolderID, string inSurveyName, bool inWithUDF, eClientTypes inClientTypes, out bool outShouldSave)
        {
            // Creates the survey record in the folder, then builds a new Survey whose ID and name
            // come from that record and whose creator is the user name held by DBMain.
            ISurveyStoreFolder folder = mStore.GetFolderByID(inFolderID);
            mCurrStoringSurvey = (WSStoreSurvey)folder.CreateNewSurvey(inSurveyName);
            new Surveys();
            mCurrSurvey = new Survey();
            mCurrSurvey.ClientTypes = inClientTypes;
            mCurrSurvey.ID = mCurrStoringSurvey.ID;
            mCurrSurvey.mName = mCurrStoringSurvey.Name;
            mCurrSurvey.mCreatorName = WebServices.DBMain.UserInfo.UserName;
            // The storage object gets the survey before GenerateNewInstance runs, because that
            // method creates the instance through mCurrStoringSurvey.
            mCurrStoringSurvey.SurveyData = mCurrSurvey;
            GenerateNewInstance();
            // Without UDFs, mCurrUDFs and mUDFManager keep whatever they held before. That is null
            // for an object built with the parameterless constructor.
            if(inWithUDF)
            {
                mUDFManager = new UDFManager(null);
                mCurrUDFs = mUDFManager.GetSetForSurvey(mCurrSurvey.ID, mCurrStoringSurvey.ParentFolder.ID);
            }
            mCurrUL = new UserLogicCreator();
            mCurrUL.Load(mCurrSurvey.ULAssemblyData);
            // The JavaScript flavor is chosen whenever the Android client flag is set, even if other
            // flags are set too. Otherwise CSharp is used.
            eFlavor flavor = ((inClientTypes & eClientTypes.Android) != 0) ? eFlavor.JavaScript : eFlavor.CSharp;
            // Flavor is read before SetFlavor changes it. For example, with the Android flag set
            // the target is JavaScript; outShouldSave is false only if the freshly loaded user
            // logic already had that flavor.
            outShouldSave = !(flavor == mCurrUL.Flavor);
            mCurrUL.SetFlavor(flavor);
            // A new survey starts both counters at 0.
            mCurQuesIdx = 0;
            mCurChapterIdx = 0;
        }

        /// <summary>
        /// Creates an instance of the current survey and a storage record named after it. The
        /// instance is stamped with the survey ID, the local creation time and the active flag, and
        /// is enabled on the PDA, Android, PC and Web client types. SaveInstance then writes it.
        /// </summary>
        protected void GenerateNewInstance()
        {
            mInstance = new Instance(mCurrSurvey);
            mInstanceStore = (WSStoreInstance)mCurrStoringSurvey.CreateNewInstance(mInstance.InstanceName);
            mInstance.SurveyID = mCurrSurvey.ID;
            mInstance.TimeCreated = DateTime.Now;
            mInstance.Active = true;
            mInstance.SetActiveOn(eClientTypes.PDA | eClientTypes.Android | eClientTypes.PC | eClientTypes.Web | eClientTypes.PDA, true);
            SaveInstance();
        }

        /// <summary>
        /// Returns -1 until GenerateNewInstance has created an instance. After that it returns the
        /// ID copied from the storage record.
        /// </summary>
        public decimal InstanceID
        {
            get
            {
                if (mInstance == null)
                    return -1;
                else
                    return mInstance.InstanceID;
            }
        }

        /// <summary>
        /// Saves the current instance to the instance store.
        /// </summary>
        protected bool SaveInstance()
        {
            // Returns false without writing anything when no instance store exists. Otherwise it
            // wraps the single instance in an Instances collection and serializes it to a new
            // DataSet. It assigns that DataSet to the store, then copies the store's ID back onto
            // the instance.
            bool rc = false;
            if ((mInstanceStore) != null)
            {
                DataSet ds = new DataSet();
                Instances instances = new Instances();
                instances.Add(mInstance);
                instances.SaveToDataSet(ref ds);
                mInstanceStore.Data = ds;
                mInstance.InstanceID = mInstanceStore.ID;
                rc = true;
            }
            return rc;
        }

        #endregion {Methods} 

        #region //------<    Properties    >-------
        //-----------------------------------------
        public Survey Survey { get { return mCurrSurvey; } }
        //-----------------------------------------
        #endregion {Properties}
        public MiniBuilder()
        {
            // Only creates the store. The survey, user logic and UDF fields stay null until Open
            // or CreateSurvey fills them.
            mStore = new WSStore(null, null);
        }

        /// <summary>
        /// Initializes the web services with the given credentials. On any exception it returns
        /// false and puts the exception's full ToString text, including the stack trace, into
        /// outErrorMessage, which is otherwise empty.
        /// </summary>
        public static bool Login(IWSSettings inSettings, string inOrg, string inUserName, string inPassword, out string outErrorMessage)
        {
            bool rc = false;
            outErrorMessage = string.Empty;
            try
            {
                InitWS(inSettings, inOrg, inUserName, inPassword);
                rc = true;
            }
            catch (Exception ex)
            {
                outErrorMessage += ex.ToString();
            }
            return rc;
        }

        /// <summary>
        /// Each of the four services gets its own new STDLocalWSKeeper with the same settings.
        /// </summary>
        private static void BaseInitWS(IWSSettings inSettings)
        {
            Assigner.BaseInit(new STDLocalWSKeeper(), inSettings);
            DBMain.BaseInit(new STDLocalWSKeeper(), inSettings);
            Security.BaseInit(new STDLocalWSKeeper(), inSettings);
            ActiveMng.BaseInit(new STDLocalWSKeeper(), inSettings);
        }
        /// <summary>
        /// Base initialization comes first, then each service is initialized with the same
        /// organization, user name and password, and an empty string for the remaining field.
        /// DBMain uses the Legacy client type and the other three use Unknown. If one Init throws,
        /// the services before it stay initialized and the later ones are not.
        /// </summary>
        private static void InitWS(IWSSettings inSettings, string inOrg, string inUserName, string inPassword)
        {
            BaseInitWS(inSettings);
            // Init DBMain
            DBMain.Init(
                new WebServices.Services.DBMain.UserInfo(inOrg, inUserName, inPassword, string.Empty),
                WebServices.Services.DBMain.eAuthClientType.Legacy
                , string.Empty, "SurveyCreator");
            Assigner.Init(
                new WebServices.Services.Assigner.UserInfo(inOrg, inUserName, inPassword, string.Empty),
                WebServices.Services.Assigner.eAuthClientType.Unknown,
                string.Empty, "SurveyCreator");

            Security.Init(
                new WebServices.Services.Security.UserInfo(inOrg, inUserName, inPassword, string.Empty),
                WebServices.Services.Security.eAuthClientType.Unknown,
                string.Empty, "SurveyCreator");

            ActiveMng.Init(new WebServices.Services.ActiveMng.UserInfo(inOrg, inUserName, inPassword, string.Empty),
                WebServices.Services.ActiveMng.eAuthClientType.Unknown,
                string.Empty, "SurveyCreator");
        }

        /// <summary>
        /// Creates a chapter under inParent. Its ID comes from the survey and its Idx comes from
        /// the chapter counter, which then moves on. For example, after Open finds 3 sub-chapters,
        /// the next chapter gets Idx 3. A null parent throws when its Chapters list is reached.
        /// </summary>
        protected Chapter AddChapter(string inText, string inName, Chapter inParent, bool inRTL)
        {
            Chapter newChapter = new Chapter(inParent);
            newChapter.ID = mCurrSurvey.GetNextChapterID();
            newChapter.Idx = mCurChapterIdx;
            mCurChapterIdx++;
            newChapter.Name = inName;
            newChapter.Text = inText;
            newChapter.Description = string.Empty;
            newChapter.RightAlign = inRTL;
            inParent.Chapters.Add(newChapter);
            return newChapter;
        }

        /// <summary>
        /// Index -1 means append at the end, using the question counter.
        /// </summary>
        protected Question AddQuestion(eQuestionType inType, string inText, Chapter inParent, bool inRTL, string inEntranceRule)
        {
            return AddQuestion(-1, inType, inText, inParent, inRTL, inEntranceRule);
        }

        /// <summary>
        /// Creates a question, places it in the chapter and in the survey's question list, and
        /// registers its entrance rule in the user logic. A null or empty rule is skipped.
        /// </summary>
        protected Question AddQuestion(int inIdx, eQuestionType inType, string inText, Chapter inParent, bool inRTL, string inEntranceRule)
        {
            string[] err = null;
            Question newQues = new Question(mCurrSurvey, inType);
            newQues.ID = mCurrSurvey.GetNextQuesID();
            newQues.mText = inText;
            // For example, with the counter at 5, index -1 gives mIdx 5 and moves the counter to
            // 6. An explicit index 2 gives mIdx 2 and leaves the counter at 5.
            if(inIdx == - 1)
            {
                newQues.mIdx = mCurQuesIdx;
                mCurQuesIdx++;
            }
            else
                newQues.mIdx = inIdx;
            newQues.VariableName = GetQuestionVariableName(inText, inParent);
            newQues.mRightAlign = inRTL;
            inParent.Questions.Add(newQues);
            newQues.Chapter = inParent;
            // An appended question goes to the end of the survey list; an explicit index is passed
            // to Insert.
            if(inIdx == -1)
                mCurrSurvey.Questions.Add(newQues);
            else
                mCurrSurvey.Questions.Insert(newQues, inIdx);
            // Rules
            if (inEntranceRule != null && inEntranceRule != string.Empty)
            {
                if (mCheckEntranceConds)
                {
                    // CheckCondition returns null when the rule is valid. Otherwise it returns
                    // error messages, which are joined with no separator into the thrown message.
                    // The question has already been added to the chapter and survey at this point.
                    err = mCurrUL.CheckCondition(inEntranceRule);
                    if (err != null)
                    {
                        string errMsg = string.Format("Invalid entrance rule. Question[{0}]\tText[{1}]\tErrors: ", mCurQuesIdx, inText);
                        foreach (string msg in err)
                            errMsg += msg;
                        throw new Exception(errMsg);
                    }
                }
                // The rule is keyed by the question's index, not its ID.
                mCurrUL.SetCondition(newQues.mIdx, inEntranceRule, true);
            }
            return newQues;
        }

        /// <summary>
        /// No answer is exclusive, since -1 matches no answer Index, and no scores are set.
        /// </summary>
        protected void AddAnswers(Question inQues, string[] inAnswers, decimal[] inCodings)
        {
            AddAnswers(inQues, inAnswers, inCodings, -1);
        }

        protected void AddAnswers(Question inQues, string[] inAnswers, decimal[] inCodings, int inExclusiveIdx)
        {
            AddAnswers(inQues, inAnswers, inCodings, null, inExclusiveIdx);
        }

        /// <summary>
        /// Appends answers in the given order. Null inAnswers leaves the question untouched. On a
        /// question without answers, IDs and Index values run 0 to n-1, and NextAnswerID becomes n.
        /// </summary>
        protected void AddAnswers(Question inQues, string[] inAnswers, decimal[] inCodings, decimal[] inScores, int inExclusiveIdx)
        {
            if (inAnswers != null)
            {
                if (inQues.Answers == null)
                    inQues.InitAnswers();
                decimal curCoding = 1;
                int i = 0;
                int aID = 0;
                foreach (string s in inAnswers)
                {
                    Answer an = inQues.Answers.AddNew();
                    an.ID = aID++;
                    an.Text = s;
                    an.Index = inQues.Answers.Count - 1;
                    // inExclusiveIdx is compared with the 0-based Index. For example, 2 marks the
                    // third answer and -1 marks none.
                    an.IsExclusive = (an.Index == inExclusiveIdx);
                    // Coding and score are set only for single-choice questions coded together,
                    // multi-select and multi-topic questions. Other types keep their defaults.
                    if ((inQues.QuestionType == eQuestionType.eqtAmerican && !inQues.CodeAnsSepartly) ||
                        inQues.QuestionType == eQuestionType.eqtMultiSelect ||
                        inQues.QuestionType == eQuestionType.eqtMultiTopics)
                    {
                        // Without codings, each answer is coded by its 1-based position, so
                        // {"Yes","No"} gives 1 and 2. Given codings and scores arrays are indexed
                        // in step with inAnswers and must be at least as long.
                        an.Coding = inCodings == null ? curCoding : inCodings[i];
                        if (inScores != null)
                            an.Score = inScores[i];
                    }
                    curCoding++;
                    i++;
                }
                inQues.NextAnswerID = aID;
            }
        }

        /// <summary>
        /// Appends topics in the given order with IDs 0 to n-1. NextTopicID is then set to n. Null
        /// inTopics changes nothing.
        /// </summary>
        protected void AddTopics(Question inQues, string[] inTopics)
        {
            if (inTopics != null)
            {
                if (inQues.Topics == null)
                    inQues.InitTopics();
                decimal curCoding = 1;
                int i = 0;
                int tID = 0;
                foreach (string s in inTopics)
                {
                    Topic topic = inQues.Topics.AddNew();
                    topic.ID = tID++;
                    topic.Text = s;
                    topic.Index = inQues.Topics.Count - 1;
                    curCoding++;
                    i++;
                }
                inQues.NextTopicID = tID;
            }
        }

        /// <summary>
        /// This forces the question onto its own page and installs two jumps on it. The first is an
        /// empty ejqrNone jump. The second is an ejqrNone jump whose only condition, "1 != 1", can
        /// never be true, so its ejqrIndex target of mIdx + 1 is never taken.
        /// </summary>
        protected void EnsureOneQuesInPage(Question inQues)
        {
            // Both jumps below are keyed by mIdx, so the question needs its final index before
            // this runs.
            inQues.QuesStartsANewPage = true;
            // The jumps are written unsorted. Then the program orders
            // the jumps according to the "rule". (ascending or descending order)
            // The end result is like a stack: The most current rule (first executed)
            // is at the bottom of the repository queue.
            mCurrUL.SetJump(inQues.mIdx, new JumpInfo(new JumpInfo.JumpCondition[] { }, eJumpQuestionResult.ejqrNone, -1), true);
            JumpInfo.JumpCondition[] jCs = new JumpInfo.JumpCondition[1];
            // For example, for question 7 the never-taken target is 8.
            jCs[0] = new JumpInfo.JumpCondition("1 != 1", eJumpQuestionResult.ejqrIndex, inQues.mIdx + 1);
            mCurrUL.SetJump(inQues.mIdx, new JumpInfo(jCs, eJumpQuestionResult.ejqrNone, -1), true);
        }

        /// <summary>
        /// Adds UDF values to a question. Each value is matched by name against the question
        /// descriptors of the current UDF set. If two descriptors share a name, the later one wins.
        /// A name with no descriptor yields null from the Hashtable, and that null is passed to
        /// AddNew. mCurrUDFs must be loaded.
        /// </summary>
        protected void SetUDFsValue(Question inQuestion, UDFValueInfo[] inValues)
        {
            // Set the Question's UDF's
            UDFValueCollection values = mCurrUDFs.GetQuestionValues(inQuestion.ID);
            UDFDescriptor[] descs = mCurrUDFs.QuestionDescriptors;
            Hashtable ht = new Hashtable();
            foreach (UDFDescriptor desc in descs)
                ht[desc.Name] = desc;
            int i;
            for (i = 0; i < inValues.Length; i++)
            {
                UDFDescriptor desc = (UDFDescriptor)ht[inValues[i].Name];
                UDFValue udfVal = values.AddNew(desc);
                udfVal.SetValue(inValues[i].Value);
            }
        }

        /// <summary>
        /// Builds one survey descriptor per entry from its nullability, field type, name and value
        /// type, all tied to inSurvey. It passes them to the UDF manager in a single SetUDF call.
        /// </summary>
        protected void CreateUDFArray(Guid inSurvey, UDFInfo[] inUdfs)
        {
            ArrayList udfs = new ArrayList();
            foreach (UDFInfo info in inUdfs)
            {
                UDFDescriptor desc = UDFDescriptor.CreateSurveyDescriptor(inSurvey);
                desc.Nullable = info.allowNull;
                desc.FieldType = info.FieldType;
                desc.Name = info.Name;
                desc.ValueType = info.ValueType;
                udfs.Add(desc);
            }
            mUDFManager.SetUDF((UDFDescriptor[])udfs.ToArray(typeof(UDFDescriptor)));
        }

        /// <summary>
        /// Input record for CreateUDFArray, one per user-defined field.
        /// </summary>
        protected struct UDFInfo
        {
            public Guid inSurvey;
            public string Name;
            public bool allowNull;
            public ServerClientEnums.eUDFFieldType FieldType;
            public ServerClientEnums.eUDFValueType ValueType;
        }

        /// <summary>
        /// Name and value pair that SetUDFsValue resolves against the question descriptors.
        /// </summary>
        protected struct UDFValueInfo
        {
            public object Value;
            public string Name;
        }

        #region	//------<  Added Methods  >-------
        //-----------------------------------------

        public bool AddConstant(string inName, object inValue, eSurveyConstantType inSurveyConstantType)
        {
            // Reads the current constant list, appends a new constant with a trimmed name, and
            // writes the whole list back. Duplicate names are not checked here. Any exception,
            // including a null inName failing at Trim, makes it return false.
            bool rc = false;
            try
            {
                SurveyConstant[] constants = mCurrUL.GetConstantList();
                ArrayList tmpList = new ArrayList();
                foreach (SurveyConstant constant in constants)
                    tmpList.Add(constant);
                SurveyConstant newConstant = new SurveyConstant();
                newConstant.mName = inName.Trim();
                newConstant.mType = inSurveyConstantType;
                newConstant.mValue = inValue;
                tmpList.Add(newConstant);
                constants = (SurveyConstant[])tmpList.ToArray(typeof(SurveyConstant));
                mCurrUL.SetConstantList(constants, false);
                rc = true;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return rc;
        }

        /// <summary>
        /// Adds a new numeric question to the parent chapter
        /// </summary>
        public Question AddNumericQues(string inQuesText, Chapter inParent, bool inRTL, decimal inMin, decimal inMax,string inEnterRule)
        {
            // Numeric question with the numeric panel shown, limited to whole numbers between
            // inMin and inMax, and answer required.
            Question newQues = AddQuestion(eQuestionType.eqtNumeric, inQuesText, inParent, inRTL,inEnterRule);
            newQues.ShowNumericPanel = true;
            newQues.mRangeMin = inMin;
            newQues.mRangeMax = inMax;
            newQues.mAllowFloat = false;
            newQues.AllowNull = false;
            return newQues;
        }

        /// <summary>
        /// Adds a new FreeText question to the parent chapter
        /// </summary>
        public Question AddFreeTextQues(string inQuesText, Chapter inParent, bool inRTL, string inEnterRule)
        {
            return AddQuestion(eQuestionType.eqtFreeText, inQuesText, inParent, inRTL,inEnterRule);
        }
        /// <summary>
        /// Adds a new DateTime question to the parent chapter
        /// </summary>
        public Question AddDateTime(string inQuesText, Chapter inParent, bool inRTL, string inEnterRule)
        {
            return AddQuestion(eQuestionType.eqtDateTime, inQuesText, inParent, inRTL, inEnterRule);
        }

        /// <summary>
        /// Places the question at inQuesIdx; the question counter is not changed.
        /// </summary>
        public Question InsertFreeTextQues(int inQuesIdx, string inQuesText, Chapter inParent, bool inRTL, string inEneterRule)
        {
            return AddQuestion(inQuesIdx, eQuestionType.eqtFreeText, inQuesText, inParent, inRTL,inEneterRule);
        }

        /// <summary>
        /// Adds a new empty question to the parent chapter
        /// </summary>
        public Question AddEmptyQues(string inQuesText, Chapter inParent, bool inRTL, string inEnterRule)
        {
            return AddQuestion(eQuestionType.eqtNoQuestion, inQuesText, inParent, inRTL, inEnterRule);
        }

        /// <summary>
        /// Inserts a new empty question to the parent chapter
        /// </summary>
        public Question InsertEmtpyQues(int inQuesIdx, string inQuesText, Chapter inParent, bool inRTL, string inEnterRule)
        {
            return AddQuestion(inQuesIdx, eQuestionType.eqtNoQuestion, inQuesText, inParent, inRTL, inEnterRule);
        }

        /// <summary>
        /// Adds a new MultiChoice question to the parent chapter
        /// </summary>
        public Question AddMultiChoiceQues(string inQuesText, Chapter inParent, bool inRTL, 
            string[] inAnswers, bool inExportAsText, string inEnterRule)
        {
            // The nulls resolve to the overload that takes scores, so answers get default codings
            // 1 to n and no scores.
            Question newQues = AddMultiChoiceQues(inQuesText, inParent, inRTL, 
                inAnswers, null, null, inEnterRule);
            if (newQues != null)
                newQues.ExportAsText = inExportAsText;
            return newQues;
        }
        /// <summary>
        /// Adds a new MultiChoice question to the parent chapter
        /// </summary>
        public Question AddMultiChoiceQues(string inQuesText, Chapter inParent, bool inRTL, 
            string[] inAnswers, decimal[] inCodings,string inEnterRule)
        {
            // Single-choice question; answer coding follows AddAnswers unless the question codes
            // answers separately.
            Question newQues = AddQuestion(eQuestionType.eqtAmerican, inQuesText, inParent, inRTL,inEnterRule);
            AddAnswers(newQues ,inAnswers ,inCodings);
            return newQues;
        }
        /// <summary>
        /// Adds a new MultiChoice question to the parent chapter
        /// </summary>
        public Question AddMultiChoiceQues(string inQuesText, Chapter inParent, bool inRTL, 
            string[] inAnswers, decimal[] inCodings, decimal[] inScores, string inEnterRule)
        {
            Question newQues = AddQuestion(eQuestionType.eqtAmerican, inQuesText, inParent, inRTL, inEnterRule);
            AddAnswers(newQues, inAnswers, inCodings, inScores, -1);
            return newQues;
        }
        /// <summary>
        /// Adds answers to the named scale, creating the scale with the next scale ID if the name
        /// is not found. Answer IDs continue from the scale's NextAnswerID, which is then advanced
        /// past them. Coding is always set here, by default the 1-based position within inAnswers.
        /// Null inAnswers throws.
        /// </summary>
        public void CreateScale(string inScaleName,
            string[] inAnswers, decimal[] inCodings, decimal[] inScores)
        {
            SurveyScale scale = FindScale(inScaleName);
            if (scale == null)
            {
                scale = mCurrSurvey.SurveyScales.AddNew();
                scale.Name = inScaleName;
                scale.ScaleID= mCurrSurvey.GetNextScaleID();                
            }
            if (scale.Answers == null)
                scale.InitAnswers();
            decimal curCoding = 1;
            int i = 0; 
            int aID = (int)scale.NextAnswerID;
            foreach (string s in inAnswers)
            {                
                Answer an = scale.Answers.AddNew();
                an.ID = aID++;
                an.Text = s;
                an.Index = scale.Answers.Count - 1;
                an.Coding = inCodings == null ? curCoding : inCodings[i];
                if (inScores != null)
                    an.Score = inScores[i];
                curCoding++;
                i++;
            }
            scale.NextAnswerID = aID;
        }
        /// <summary>
        /// The scale must exist. If FindScale returns null, reading ScaleID throws
        /// NullReferenceException.
        /// </summary>
        public void SetQuestionAnswerScale(Question ioQues, string inScaleName)
        {
            SurveyScale scale = FindScale(inScaleName);
            ioQues.SetQuestionAnswerScale(scale.ScaleID, false);            
        }
        public void SetQuestionTopicScale(Question ioQues, string inScaleName)
        {
            SurveyScale scale = FindScale(inScaleName);
            ioQues.SetQuestionTopicScale(scale.ScaleID, false);
        }
        /// <summary>
        /// Returns whatever GetScaleByName gives. CreateScale treats null as not found.
        /// </summary>
        public SurveyScale FindScale(string inScaleName)
        {
            return mCurrSurvey.SurveyScales.GetScaleByName(inScaleName);      
        }
        /// <summary>
        /// Inserts a new MultiChoice question to the parent chapter
        /// </summary>
        public Question InsertMiltiChoiceQues(int inQuesIdx, string inQuesText, Chapter inParent, bool inRTL, 
            string[] inAnswers, decimal[] inCodings, string inEnterRule)
        {
            Question newQues = AddQuestion(inQuesIdx, eQuestionType.eqtAmerican, inQuesText, inParent, inRTL, inEnterRule);
            AddAnswers(newQues ,inAnswers ,inCodings);
            return newQues;
        }

        /// <summary>
        /// Adds a new expression question to the parent chapter
        /// </summary>
        public Question AddExpressionQues(string inQuesText, Chapter inParent, bool inRTL, string inExpression, bool inShortExpression, string inEnterRule)
        {
            // The expression is registered in the user logic under the new question's index.
            Question newQues = AddQuestion(eQuestionType.eqtExpression, inQuesText, inParent, inRTL, inEnterRule);
            mCurrUL.SetExpression(newQues.mIdx, inExpression, inShortExpression, true);
            return newQues;
        }

        /// <summary>
        /// Adds a new multi topic question to the parent chapter
        /// </summary>
        public Question AddMultiTopicQues(string inQuesText, Chapter inParent, bool inRTL, string[] inAnswers, decimal[] inCodings,
            string[] inTopics, bool inRenderAnswersAsCombo, string inEnterRule)
        {
            // Answers get codings because the type is multi-topic. Topics are added after the
            // answers, and RenderCombo is set from the caller's flag.
            Question newQues = AddQuestion(eQuestionType.eqtMultiTopics, inQuesText, inParent, inRTL, inEnterRule);
            AddAnswers(newQues, inAnswers, inCodings);
            AddTopics(newQues, inTopics);
            newQues.RenderCombo = inRenderAnswersAsCombo;
            return newQues;
        }
        /// <summary>
        /// Adds a new MultiSelect question to the parent chapter
        /// </summary>
        public Question AddMultiSelectQues(string inQuesText, Chapter inParent, bool inRTL,
            string[] inAnswers, decimal[] inCodings, int inExclusiveIdx, string inEnterRule)
        {
            // Allows between 1 and all answers to be picked. For example, four answers give a
            // range of 1 to 4.
            Question newQues = AddQuestion(eQuestionType.eqtMultiSelect, inQuesText, inParent, inRTL, inEnterRule);
            AddAnswers(newQues, inAnswers, inCodings, inExclusiveIdx);
            newQues.mRangeMax = newQues.Answers.Count;
            newQues.mRangeMin = 1;
            return newQues;
        }

        #region Scores
        /// <summary>
        /// Creates a QA score with the survey's next score ID and adds it to the survey.
        /// </summary>
        public Score AddQAScore(string inScoreName)
        {
            Score score = new Score(this.Survey);
            score.IsQA = true;
            score.Name = inScoreName;
            score.ScoreID = this.Survey.GetNextScoreID();
            score.SurveyID = this.Survey.ID;
            this.Survey.Scores.Add(score);
            return score;
        }
        /// <summary>
        /// Links a question, by its ID, to the score with the given weight, as a part of type
        /// Question.
        /// </summary>
        public void AddScorePart(Score inScore, Question inQuestion, int inWeight)
        {
            ScorePart scorePart = new ScorePart(inScore);
            scorePart.SurveyID = this.Survey.ID;
            scorePart.ScoreID = inScore.ScoreID;
            scorePart.ChildID = inQuestion.ID;
            scorePart.ScorePartType = eScorePartType.Question;
            scorePart.Weight = inWeight;
            inScore.ScoreParts.Add(scorePart);
        }
        #endregion Scores
        #endregion
        #region	//------<  Virtual Methods  >-------
        //-----------------------------------------
        /// <summary>
        /// Get the name of the new question's variable: 
        /// the name of the parent chapter + "_" + the text, without line breaks.
        /// </summary>
        protected virtual string GetQuestionVariableName(string inText, Chapter inParent)
        {
            // Joins the chapter name and the text with "_" and removes "\r\n" pairs, leaving any
            // lone "\r" or "\n". For example, chapter "Intro" and text "Age\r\nyears" give
            // "Intro_Ageyears". Any exception, such as a null parent, yields an empty string.
            string varName = string.Empty;
            try
            {
                varName = (inParent.Name + "_" + inText).ToString().Replace("\r\n", "");
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return varName;
        }

        //-----------------------------------------
        #endregion {Virtual Methods}

        /// <summary>
        ///  Reads the string of the condition 
        /// </summary>
        public string GetQuestionCondition(int inQuesidx)
        {
            // Looks the condition up by question index, the same key AddQuestion uses when it
            // registers it.
            return mCurrUL.GetCondition(inQuesidx);
        }
        #region {Helpers}

        public UserLogicCreator UserLogic
        {
            get
            {
                return mCurrUL;
            }
        }

        #endregion {Helpers}

        /// <summary>
        /// Removes the question at the index and renumbers the rest. It passes the index to the
        /// user logic with default flags and decrements the counter. For example, with 10
        /// questions, the next appended question then gets mIdx 9.
        /// </summary>
        public void RemoveQuestion(int inQuesIdx)
        {
            mCurrSurvey.Questions.Remove(inQuesIdx);
            mCurrSurvey.Questions.UpdateIndices();
            mCurrUL.QuestionRemoved(inQuesIdx, UserLogicCreator.eChangeRefFlags.Default);
            mCurQuesIdx--;
        }

        /// <summary>
        /// Adds a new chapter to the parent chapter.
        /// </summary>
        public Chapter AddChapter(string inText, Chapter inParent, bool inRTL)
        {
            // The single text argument becomes the chapter's Name, which also prefixes its
            // questions' variable names; the chapter's Text is left empty.
            return AddChapter(string.Empty, inText, inParent, inRTL);
        }
    }
}
