/*
 * Creates, upgrades, rebuilds and copies analysis projects on an ALVATRA provider, builds their
 * cubes and the serialized transaction that feeds them, attaches SurveyToGo surveys, and fills
 * Windows Forms trees for picking surveys and questions. The constructor puts the provider and its
 * STGAPI into the static WebServiceTransformer.Globals, which nearly every method then uses, so a
 * newer manager replaces them for all instances. Project flows share one pipeline: cube IDs go to
 * GenerateGSFXML, whose XML becomes the only formatter in GenerateTransactionXML, and the result
 * is inserted or updated and sometimes run. UDF and translation-table steps read the survey loaded
 * by SurveySelected, which must come first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;


using SurveyToGo.Logic;
using SurveyToGo.Storing;
using SurveyToGo.Storing.WebService;
using SurveyToGo.SubjectStore.SubjStoreInterface;
using SurveyToGo.UserDefinedFields;
using SurveyToGo.WebServices;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.FileSystem;
using MiniBuilder = SurveyToGo.MiniBuilder;

namespace EVVAVEL.OperatorConsole
{
    public partial class ASProjectManager
    {
        #region Private Memebers

        private const string k2Strings = "{0}{1}";
        /// <summary>
        /// Built with a null argument in the constructor; SetProjectUDFs reads each survey's UDF
        /// set through it and CreateGeneralUDFDescriptors writes descriptors back through it.
        /// </summary>
        UDFManager mUDFManager = null;
        WSStore mStore = null;

        /// <summary>
        /// Set only by SurveySelected; SetProjectUDFs reads its ParentFolder, so without a prior
        /// selection that step throws and its catch reports failure.
        /// </summary>
        WSStoreSurvey mCurrStoringSurvey = null;
        int mFolderID = 0;
        /// <summary>
        /// Reset to None at the start of each project flow and passed unchanged to every CubeHelper
        /// generator call, so all cubes of one flow share the same date handling.
        /// </summary>
        SurveyToGo.Plugins.eDateType mDateType;
        #endregion Private Memebers

        #region Public Members
        /// <summary>
        /// Survey content of the selected survey; HandleTranslationTables looks up dimension
        /// questions in it, and the parameterless tree and score-name methods read it.
        /// </summary>
        public Survey mSurvey = null;
        #endregion Public Members

        #region Public Methods

        #region Constractor
        /// <summary>
        /// Registers the provider globally before anything else, because the store and every later
        /// call go through WebServiceTransformer.Globals. A non-empty survey ID is loaded at once;
        /// Guid.Empty leaves mSurvey and mCurrStoringSurvey null until SurveySelected runs.
        /// </summary>
        public ASProjectManager(ALVATRA.ALVATRAProvider inALVATRA, Guid inSurveyID)
        {
            WebServiceTransformer.Globals.ALVATRA = inALVATRA;
            WebServiceTransformer.Globals.STGAPI = inALVATRA.STGAPI;
            mUDFManager = new UDFManager(null);
            // The store is created with both arguments null; within this class only SurveySelected
            // reads from it.
            mStore = new WSStore(null, null);
            if (inSurveyID != Guid.Empty)
            {
                SurveySelected(inSurveyID);
            }
        }

        /// <summary>
        /// Same as the two-argument constructor with no survey selected.
        /// </summary>
        public ASProjectManager(ALVATRA.ALVATRAProvider inALVATRA)
            : this(inALVATRA, Guid.Empty)
        {
        }
        #endregion Constractor

        protected void GenerateDefaultWebProps(MiniBuilder.MiniBuilder inBuilder)
        {
            bool hasInstance = inBuilder.InstanceID != -1;
        }

        #region Public members
  
        /// <summary>
        /// Upgrade an existing project
        /// </summary>
        public bool UpgradeProject(ASProjectData inASProjectData, out string outErrors)
        {
            // Any project type other than Default is refused before anything changes.
            if (inASProjectData.Project.ProjectType != ALVATRA.eProjectType.Default)
            {
                outErrors = "cannot upgrdate this kind of project";
                return false;
            }
            bool ret = false;
            bool ok = true;
            ALVATRA.SOCube[] currentProjectCubes = null;
            string newGSFXML = string.Empty;
            string replacedXML = string.Empty;
            int[] regularCubes = null;
            bool[] defaultCubeIsVirt = null;
            int[] defaultCubdeIds = null;
            ALVATRA.SOTransaction trans = null;

            mDateType = SurveyToGo.Plugins.eDateType.None;
            outErrors = string.Empty;
            try
            {

                // GetCubeDefinitions fills regularCubes with the User-type cube IDs and
                // defaultCubdeIds with all other cube IDs, whose Properties and Name it has
                // already regenerated on the fetched objects; the loop below sends those
                // regenerated definitions back to the server.
                if (ok && GetCubeDefinitions(inASProjectData, out currentProjectCubes, out regularCubes, out defaultCubdeIds, out defaultCubeIsVirt, out outErrors))
                {

                    // The loop stops at the first failed cube call; cubes already sent stay
                    // changed, since nothing here undoes them.
                    for (int i = 0; ok && i < currentProjectCubes.Length; i++)
                    {
                        // The virtual flags line up with the default cubes only; a Normal cube has none.
                        int d = Array.IndexOf(defaultCubdeIds, currentProjectCubes[i].ID);
                        // Example: if defaultCubdeIds is [12, 15] with flags [false, true], cube
                        // 15 goes through UpdateCube with the extra true, while cube 12 and every
                        // User cube go through UpgradeCube.
                        if (d >= 0 && defaultCubeIsVirt[d])
                        {
                            ok = WebServiceTransformer.Globals.ALVATRA.UpdateCube(
                                currentProjectCubes[i].ID,
                                currentProjectCubes[i].Name,
                                currentProjectCubes[i].Properties,
                                currentProjectCubes[i].ProjectID,
                                currentProjectCubes[i].Type,
                                currentProjectCubes[i].Flags,
                                true,out outErrors);

                        }
                        else
                        {
                            ok = WebServiceTransformer.Globals.ALVATRA.UpgradeCube(
                               currentProjectCubes[i].ID,
                               currentProjectCubes[i].Name,
                               currentProjectCubes[i].Properties,
                               currentProjectCubes[i].ProjectID,
                               currentProjectCubes[i].Type,
                               currentProjectCubes[i].Flags,
                                out outErrors);

                        }
                    }
                    // Only the first transaction of the project is rewritten; when the project has
                    // none, GetProjectTransaction returns false and so does this method, with its
                    // message.
                    if (ok && GetProjectTransaction(inASProjectData.ProjectID, out trans, out outErrors))
                    {
                        if (trans != null)
                        {
                            SOWS.Transaction transaction = null;
                            string temp = null;

                            // An empty Properties string leaves transaction null, so the rebuilt
                            // GSF and transaction XML carry no UTC offset from the old one.
                            if (!string.IsNullOrEmpty(trans.Properties))
                            {
                                SOWS.TransactionHandler.DeSerializeTransaction(trans.Properties, out transaction, out temp);
                            }
                            // The new transaction XML is built from scratch; only UseUTCDiff and
                            // UTCDiff are carried over from the old transaction, so any other
                            // settings stored in the old XML are replaced.
                            if (GenerateGSFXML(inASProjectData, transaction, regularCubes, defaultCubdeIds, out newGSFXML, out outErrors) &&
                             GenerateTransactionXML(inASProjectData, transaction, regularCubes, defaultCubdeIds, defaultCubeIsVirt, newGSFXML, out replacedXML, out outErrors))
                            {
                                trans.Properties = replacedXML;
                                if (UpdateTransaction(trans, out outErrors))
                                {
                                    // Returns true only if running all project transactions
                                    // succeeds; an earlier failure leaves ret false with outErrors
                                    // from the failing step.
                                    ret = RunProjectTransaction(inASProjectData.ProjectID, out outErrors);

                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the cube loop, replaces outErrors with its
                // full text and returns false, even if some server calls already succeeded.
                outErrors = ex.ToString();
            }

            return ret;

        }

        
        /// <summary>
        /// Rewrites only the stored transaction XML of a Default project, with the same steps as
        /// UpgradeProject but leaving the cubes on the server unchanged and starting no transaction
        /// run. GetCubeDefinitions still regenerates cube XML, but here it serves only to produce
        /// the ID lists and virtual flags; the changed cube objects are not sent anywhere.
        /// </summary>
        public bool FixTransactionInfo(ASProjectData inASProjectData, out string outErrors)
        {
            if (inASProjectData.Project.ProjectType != ALVATRA.eProjectType.Default)
            {
                outErrors = "cannot upgrdate this kind of project";
                return false;
            }
            bool ret = false;
            bool ok = true;
            ALVATRA.SOCube[] currentProjectCubes = null;
            string newGSFXML = string.Empty;
            string replacedXML = string.Empty;
            int[] regularCubes = null;
            bool[] defaultCubeIsVirt = null;
            int[] defaultCubdeIds = null;
            ALVATRA.SOTransaction trans = null;

            mDateType = SurveyToGo.Plugins.eDateType.None;
            outErrors = string.Empty;
            try
            {

                if (ok && GetCubeDefinitions(inASProjectData, out currentProjectCubes, out regularCubes, out defaultCubdeIds, out defaultCubeIsVirt, out outErrors))
                {
                    if (ok && GetProjectTransaction(inASProjectData.ProjectID, out trans, out outErrors))
                    {
                        if (trans != null)
                        {
                            SOWS.Transaction transaction = null;
                            string temp = null;

                            if (!string.IsNullOrEmpty(trans.Properties))
                            {
                                SOWS.TransactionHandler.DeSerializeTransaction(trans.Properties, out transaction, out temp);
                            }
                            if (GenerateGSFXML(inASProjectData, transaction, regularCubes, defaultCubdeIds, out newGSFXML, out outErrors) &&
                             GenerateTransactionXML(inASProjectData, transaction, regularCubes, defaultCubdeIds, defaultCubeIsVirt, newGSFXML, out replacedXML, out outErrors))
                            {
                                trans.Properties = replacedXML;
                                if (UpdateTransaction(trans, out outErrors))
                                {
                                    // Success here means the transaction row was updated; no run
                                    // is started.
                                    ret = true;

                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }

            return ret;

        }


        /// <summary>
        /// ReSetup an existing project
        /// </summary>
        public bool RecreateProject(ASProjectData inASProjectData, out string outErrors)
        {
            if (inASProjectData.Project.ProjectType != ALVATRA.eProjectType.Default)
            {
                outErrors = "cannot upgrdate this kind of project";
                return false;
            }

            // Unlike UpgradeProject, subjects found for the project are first unmerged, and every
            // cube is then sent through UpdateCube with true regardless of its type or virtual
            // flag.
            bool ret = false;
            bool ok = true;
            ALVATRA.SOCube[] currentProjectCubes = null;
            int[] projectSubjectInReports = null;
            string newGSFXML = string.Empty;
            string replacedXML = string.Empty;
            int[] regularCubes = null;
            bool[] defaultCubeIsVirt = null;
            int[] defaultCubdeIds = null;
            ALVATRA.SOTransaction trans = null;

            mDateType = SurveyToGo.Plugins.eDateType.None;
            outErrors = string.Empty;
            try
            {
                //GetProjectSubjectsInReports
                if (GetProjectSubjectsInReports(inASProjectData.ProjectID, out projectSubjectInReports, out outErrors))
                {
                    // Subjects are unmerged only when the query returned at least one ID; a null
                    // or empty list goes straight to the cube step. A failed unmerge sets ok
                    // false, which skips every later step and returns false.
                    if (projectSubjectInReports != null && projectSubjectInReports.Length > 0)
                    {
                        ok = WebServiceTransformer.Globals.ALVATRA.UnMergeSubjects(inASProjectData.ProjectID,
                                                           projectSubjectInReports,
                                                           1, "Recreate Project", out outErrors);
                    }
                    if (ok && GetCubeDefinitions(inASProjectData, out currentProjectCubes, out regularCubes, out defaultCubdeIds, out defaultCubeIsVirt, out outErrors))
                    {
                        // Each fetched cube, carrying the Properties and Name that
                        // GetCubeDefinitions regenerated for non-User cubes, is written back
                        // whole; the loop stops at the first failure.
                        for (int i = 0; ok && i < currentProjectCubes.Length; i++)
                        {
                            ok = WebServiceTransformer.Globals.ALVATRA.UpdateCube(
                                currentProjectCubes[i],true,out outErrors
                            );
                        }
                        if (ok && GetProjectTransaction(inASProjectData.ProjectID, out trans, out outErrors))
                        {
                            if (trans != null)
                            {
                                SOWS.Transaction transaction = null;
                                string temp = null;

                                if (!string.IsNullOrEmpty(trans.Properties))
                                {
                                    SOWS.TransactionHandler.DeSerializeTransaction(trans.Properties, out transaction, out temp);
                                }
                                if (GenerateGSFXML(inASProjectData, transaction, regularCubes, defaultCubdeIds, out newGSFXML, out outErrors) &&
                                 GenerateTransactionXML(inASProjectData, transaction, regularCubes, defaultCubdeIds, defaultCubeIsVirt, newGSFXML, out replacedXML, out outErrors))
                                {
                                    trans.Properties = replacedXML;
                                    if (UpdateTransaction(trans, out outErrors))
                                    {
                                        // After the cubes and the transaction are rewritten, all
                                        // project transactions are run, and the result of that run
                                        // is the method's result.
                                        ret = RunProjectTransaction(inASProjectData.ProjectID, out outErrors);
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }

            return ret;


        }


       
        /// <summary>
        /// Reads the SubjectID column of the server query for the project into an int array. A null
        /// table still returns true with outSubjectIDs left null; three rows holding 4, 9 and 9
        /// give [4, 9, 9], duplicates kept. The cast needs the column to hold boxed ints; another
        /// type throws and the method returns false with the exception text.
        /// </summary>
        protected bool GetProjectSubjectsInReports(System.Guid inProjectID, out int[] outSubjectIDs, out string outErrors)
        {
            bool ret = false;
            DataTable subjTable = null;
            List<int> subjs = new List<int>();
            outSubjectIDs = null;
            outErrors = string.Empty;


            try
            {

                // The query's own error text lands in outErrors and stays there even when ret
                // becomes true.
                subjTable = WebServiceTransformer.Globals.ALVATRA.Queries.GetSubjectIDs(inProjectID, out outErrors);
                if (subjTable != null)
                {
                    int index = subjTable.Columns["SubjectID"].Ordinal;

                    foreach (DataRow dr in subjTable.Rows)
                    {
                        subjs.Add((int)dr[index]);
                    }
                    outSubjectIDs = subjs.ToArray();
                }
                ret = true;
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }
            return ret;
        }

        /// <summary>
        /// Create a new project without associating a survey with it, givven ASProject data
        /// </summary>
        public bool CreateNewProject(ASProjectData inASProjectData, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            int[] regularCubes = null;
            int[] defaultCubdeIds = null;
            bool[] defaultCubeIsVirt = null;
            string transactionXML = string.Empty;
            string GSFXML = string.Empty;

            // The project data's current transaction object is the one filled in and inserted
            // below.
            ALVATRA.SOTransaction trans = inASProjectData.CurrSOTransaction;

            mDateType = SurveyToGo.Plugins.eDateType.None;


            int newTransactiondId = 0;

            try
            {
                // An empty ASSurveyData is added first, so SurveysDatas has an entry when
                // HandleMultipleCubes reads the last one's measurement list.
                inASProjectData.Add(new ASSurveyData(this));

                if (inASProjectData.SaveProjectData(out outErrorMessage) &&
                    inASProjectData.LoadHierarchiesData(out outErrorMessage) &&
                    HandleMultipleCubes(inASProjectData, out regularCubes, out defaultCubdeIds, out defaultCubeIsVirt, out outErrorMessage))
                {
                    SOWS.Transaction transaction = null;
                    string temp = null;

                    // If CurrSOTransaction already holds serialized properties, its UTC settings
                    // are reused; otherwise a fresh transaction is made below.
                    if (!string.IsNullOrEmpty(trans.Properties))
                    {
                        SOWS.TransactionHandler.DeSerializeTransaction(trans.Properties, out transaction, out temp);

                    }
                    if (transaction == null)
                    {
                        // A fresh transaction records the machine's local UTC offset in minutes:
                        // local now minus UTC now, cast to int, which drops any fraction. For a
                        // zone two hours ahead this comes out close to 120.
                        transaction = new SOWS.Transaction();
                        transaction.UseUTCDiff = true;
                        TimeSpan diff = DateTime.Now - DateTime.UtcNow;
                        transaction.UTCDiff = (int)diff.TotalMinutes;
                    }

                    if (GenerateGSFXML(inASProjectData, transaction, regularCubes, defaultCubdeIds, out GSFXML, out outErrorMessage) &&
                        GenerateTransactionXML(inASProjectData, transaction, regularCubes, defaultCubdeIds, defaultCubeIsVirt, GSFXML, out transactionXML, out outErrorMessage))
                    {

                        trans.Properties = transactionXML;
                        // Success needs the server to return the inserted row; a reported success
                        // with no row still counts as failure.
                        if (InsertTransaction(trans, out newTransactiondId, out outErrorMessage))
                        {
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return ret;
        }


        /// <summary>
        /// Create a new project and attach the project's first survey to it
        /// </summary>
        public bool CreateNewProjectWithSurvey(ASProjectData inASProjectData, out string outErrorMessage)
        {
            // Uses only the first survey data; its survey ID is the single survey attached at the
            // end.
            bool ret = false;
            outErrorMessage = string.Empty;
            ASSurveyData asSurveyData = inASProjectData.SurveysDatas[0];

            string attachmentsRoot = string.Empty;
            string transactionXML = string.Empty;
            string GSFXML = string.Empty;
            // Sized from the measurement list, but HandleMultipleCubes replaces this array with
            // its own.
            int[] regularCubes = new int[asSurveyData.MeasurmentList.Count];
            ALVATRA.SOTransaction trans = inASProjectData.CurrSOTransaction;
            string projectName = inASProjectData.ProjectName;

            int newTransactiondId = 0;
            mDateType = SurveyToGo.Plugins.eDateType.None;
            Guid[] surveyIDs = new Guid[1];
            surveyIDs[0] = asSurveyData.CurrSurveyID;

            try
            {
                int[] defaultCubdeIds;
                bool[] defaultCubeIsVirt;
                // Order matters: project data is saved before cubes are created under its ID, the
                // UDF and translation-table steps need the survey loaded by SurveySelected, and
                // translation tables set the dimension types before the project data is handed to
                // the cube generators. The chain stops at the first false, and nothing done before
                // it is undone.
                if (inASProjectData.SaveProjectData(out outErrorMessage) &&
                    inASProjectData.LoadHierarchiesData(out outErrorMessage) &&
                    SetProjectUDFs(inASProjectData, out outErrorMessage) &&
                    HandleTranslationTables(inASProjectData,out outErrorMessage) &&
                    HandleMultipleCubes(inASProjectData, out regularCubes, out defaultCubdeIds, out defaultCubeIsVirt, out outErrorMessage) &&
                     GenerateGSFXML(inASProjectData, null, regularCubes, defaultCubdeIds, out GSFXML, out outErrorMessage) &&
                     GenerateTransactionXML(inASProjectData, null, regularCubes, defaultCubdeIds, defaultCubeIsVirt, GSFXML, out transactionXML, out outErrorMessage))
                {

                    trans.Properties = transactionXML;
                    // The transaction is inserted before the survey is attached; if attaching
                    // fails, the project, cubes and transaction stay in place and false is
                    // returned.
                    if (InsertTransaction(trans, out newTransactiondId, out outErrorMessage) &&
                        AttachSurveysToProject(inASProjectData.Project.ID, null, null, surveyIDs, out outErrorMessage))
                    {
                        ret = true;
                    }

                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Copies a project into the target client, then copies each selected kind of related data
        /// in a fixed order: rights, location and hierarchies, surveyors, active surveys, rules,
        /// rounds; it then saves the new project data and, for Default projects, rebuilds it
        /// through RecreateProject. Each step runs only while ok is true, and nothing is rolled
        /// back when a later step fails.
        /// </summary>
        public bool CreateCopyOfProject(ALVATRA.SOProject inProject, string inNewProjectName, ALVATRA.SOClient inTargetClient, 
            bool inCopyRights, bool inUseLocation, bool inCopyLocation, bool inUseHierarchies, bool inCopyhierarchies,
            bool inCopyActiveSurveys, bool inCopyNotifications, bool inCopyRules, bool inCopySurveyors,bool inCopyCustomFields,bool inCopyRounds, out string outErrors)
        {
            bool ret = false;
            bool ok = true;
            ASProjectData newProject = null;
            // The cast requires the global STGAPI to be a SurveyToGo.ClientAPI.APIProvider;
            // anything else throws here, before the try, straight to the caller.
            SurveyToGo.ClientAPI.APIProvider api = (SurveyToGo.ClientAPI.APIProvider)WebServiceTransformer.Globals.STGAPI;
            outErrors = string.Empty;
            try
            {
                newProject = new ASProjectData(this);
                //SET NEW PROJECT
                bool crossClient = inTargetClient.ClientId != inProject.ClientID;

                // The source location is shared only when both projects belong to one client, a
                // location is used but not copied, and the source has one; otherwise locOId starts
                // at -1. Example: same client, inUseLocation true, inCopyLocation false, source
                // location 40 gives 40.
                int locOId = (!crossClient && inUseLocation && !inCopyLocation && inProject.HasLocation)? inProject.LocationID :-1;
                ok = newProject.CreateNewProject(inTargetClient.ClientId, inNewProjectName, inProject.Description, locOId, inProject.Flags, out outErrors);

                if (ok && inProject.ProjectType == ALVATRA.eProjectType.Default)
                {
                    // For a Default source, the new project's transaction is configured here
                    // before CreateNewProject builds its cubes and serializes it.
                    newProject.Project.AllCubesContainSubjectIDs = true;
                    newProject.CurrSOTransaction.ProjectID = newProject.ProjectID;
                    newProject.CurrSOTransaction.Name = newProject.ProjectName;
                    // LastRun is set a day back with a one-hour interval; DaysToRun 1111111 is the
                    // seven-digit form that GetDaysToRunCharArray splits into seven '1'
                    // characters.
                    newProject.CurrSOTransaction.LastRun = DateTime.Now.AddDays(-1);
                    newProject.CurrSOTransaction.IntervalType = ALVATRA.SOTransaction.eIntervalType.EveryXHours;
                    newProject.CurrSOTransaction.HoursToRun = 1;
                    newProject.CurrSOTransaction.TimeOfDay = DateTime.Now;
                    newProject.CurrSOTransaction.DaysToRun = 1111111;
                    bool deleteOldTransaction = false;
                    bool writeDataTable = true;
                    bool doNotMergeData = false; 
                    bool doNotUnifyTransplendance = false;
                    string minDimension = "1";
                    string minDimension2 = "1";
                    newProject.CurrSOTransaction.TransactionParams = new ALVATRA.SOTransaction.SOTransactionParams(deleteOldTransaction,
                                                                        writeDataTable, doNotMergeData, doNotUnifyTransplendance, minDimension, minDimension2);
                     // Calls this manager's own CreateNewProject, which adds an empty survey data
                     // entry, creates cubes and inserts the transaction; non-Default sources skip
                     // it and get only the project record.
                     ok = CreateNewProject(newProject, out outErrors);
                }
                //COPY RIGHTS

                if (ok)
                {
                    if (inCopyRights)
                    {
                        // Access entries are copied from the source item; when the new item can't
                        // be found no copy happens and ok keeps its value.
                        SurveyToGo.ClientInterface.FileSystem.IExternalItem fromItem = api.GetExternalItemByID(inProject.ID);
                        SurveyToGo.ClientInterface.FileSystem.IExternalItem toItem = api.GetExternalItemByID(newProject.Project.ID);
                        if (toItem != null)
                        {
                            ok = toItem.CopyAccessFrom(fromItem);
                        }
                        // For a copy into another client, every entry that belongs to a user or
                        // group of the source client is then deleted from the copied access list,
                        // so only entries for other principals remain.
                        if (crossClient)
                        {

                            List<string> userNames = new List<string>();
                            List<string> groupNames = new List<string>();

                            // Both lookups overwrite outErrors; a null result just skips its loop.
                            SurveyToGo.ClientInterface.Security.IUsers allUsers = WebServiceTransformer.Globals.STGAPI.UserManager.GetUsers(
                                SurveyToGo.ClientInterface.eUserGroupType.Customer, inProject.ClientID.ToString(), out outErrors);
                            SurveyToGo.ClientInterface.Security.IGroups allGroups = WebServiceTransformer.Globals.STGAPI.UserManager.GetGroups(
                                SurveyToGo.ClientInterface.eUserGroupType.Customer, inProject.ClientID.ToString(), out outErrors);

                            SurveyToGo.ClientInterface.Security.IAccessList l = toItem.GetAccessList();
                            SurveyToGo.ClientInterface.Security.IAccessEntry ae;
                            if (allUsers != null)
                            {
                                foreach (SurveyToGo.ClientInterface.Security.IUser u in allUsers)
                                {
                                    ae = l[u];
                                    if (ae != null)
                                    {
                                        ae.DeleteEntry();
                                    }
                                }
                            }
                            if (allGroups != null)
                            {
                                foreach (SurveyToGo.ClientInterface.Security.IGroup g in allGroups)
                                {
                                    ae = l[g];
                                    if (ae != null)
                                    {
                                        ae.DeleteEntry();
                                    }
                                }
                            }

                        }
                    }
                }
                if (ok)
                {
                    if (inUseLocation)
                    {
                        // The location is copied whenever clients differ, even if inCopyLocation
                        // is false; a source without a location copies nothing and locOId keeps
                        // its value.
                        if (crossClient || inCopyLocation)
                        {
                            if (inProject.HasLocation)
                            {
                                // On success locOId becomes the copied location's ID, replacing
                                // the shared ID or -1.
                                ok = WebServiceTransformer.Globals.ALVATRA.CopyLocationAndHierarchies(
                                       inProject.LocationID,
                                       inNewProjectName,
                                       inTargetClient.ClientId,
                                       inProject.ClientID,
                                       newProject.ProjectID,
                                       inProject.ID,
                                       inUseHierarchies,
                                       inCopyhierarchies,
                                       inCopyNotifications,
                                       out locOId,
                                       out outErrors
                                    );

                            }

                        }

                    }
                }

                if (ok)
                {
                    if (inUseLocation)
                    {
                        // With inUseLocation the project takes locOId, which can be -1 when
                        // nothing was shared or copied. With inUseHierarchies its hierarchy list
                        // is then replaced by those of that location in the target client; a
                        // failed fetch stops the copy.
                        newProject.Project.LocationID = locOId;
                        if (inUseHierarchies)
                        {
                            newProject.Hierarchies.Clear();
                            ALVATRA.SOHierarchy[] hierarchies;
                            if (WebServiceTransformer.Globals.ALVATRA.GetHierarchies(locOId,inTargetClient.ClientId, false, out hierarchies, out outErrors))
                            {
                                newProject.Hierarchies.AddRange(hierarchies);
                            }
                            else
                            {
                                ok = false;
                            }

                        }
                    }
                }
                if (ok)
                {
                    if (inCopySurveyors)
                    {
                        ALVATRA.SOProjectSurveyor[] projectSurveyors;
                        ok = WebServiceTransformer.Globals.ALVATRA.GetProjectSurveyors(inProject.ID, out projectSurveyors, out outErrors);
                        if (ok)
                        {
                            // The fetched surveyor records are changed in place to point at the
                            // new project and inserted as new rows without their assignments.
                            foreach (ALVATRA.SOProjectSurveyor ps in projectSurveyors)
                            {
                                ps.ProjectID = newProject.ProjectID;
                            }
                            ok = WebServiceTransformer.Globals.ALVATRA.InsProjectSurveyorsWithNoAssignings(projectSurveyors, out outErrors);
                        }

                    }
                }
                if (ok)
                {
                    if (inCopyActiveSurveys)
                    {
                        // Active surveys are copied as new surveys that take locOId as their
                        // location and are attached to the new project.
                        ok = CopyActiveSurveys(api, newProject.ProjectID, inProject.ID, locOId, inTargetClient, inNewProjectName, out outErrors);

                    }
                }
                if (ok)
                {
                    if (inCopyRules)
                    {
                        ALVATRA.SOProjectRule[] origprojectRules;
                        ok = WebServiceTransformer.Globals.ALVATRA.GetProjectRules(inProject.ID, out origprojectRules,out outErrors);
                        if (ok)
                        {
                            // Each rule is cloned under the new project ID with the local user's
                            // name, and the full set is written in one call.
                            ALVATRA.SOProjectRule[] rules = new ALVATRA.SOProjectRule[origprojectRules.Length];
                            for (int i = 0; i < origprojectRules.Length; i++)
                            {
                                rules[i] = origprojectRules[i].Clone(newProject.ProjectID, WebServiceTransformer.Globals.ALVATRA.LocalUser.Name);
                            }
                            ok = WebServiceTransformer.Globals.ALVATRA.SetProjectRules(newProject.ProjectID, rules, out outErrors);
                        }
                    }
                }
                if (ok)
                {
                    if (inCopyCustomFields)
                    {
                        ok = true;

                    }
                }

                if (ok)
                {
                    if (inCopyRounds)
                    {
                        // A null rounds result copies nothing without failing. Each round is
                        // recreated with its name, description, dates and flags, and reopened if
                        // the source round is open; AddRound results do not change ok.
                        SurveyToGo.ClientInterface.IRounds rounds = WebServiceTransformer.Globals.ALVATRA.GetProjectRounds(inProject.ID);
                        if (rounds != null)
                        {
                            foreach (SurveyToGo.ClientInterface.IRound r in rounds)
                            {
                                
                                SurveyToGo.ClientInterface.IRound newR = WebServiceTransformer.Globals.ALVATRA.AddRound(r.Name, r.Description, r.Start, r.End, r.Flags, newProject.ProjectID, out outErrors);
                                if (r.IsOpen)
                                {
                                    newR.OpenRound();
                                }
                            }
                        }
                    }
                }
                if (ok)
                {
                    // The project data, with any location and hierarchy changes made above, is
                    // saved before the rebuild.
                    ok = newProject.SaveProjectData(out outErrors);
                }
                if (ok)
                {
                    if (inProject.ProjectType == ALVATRA.eProjectType.Default)
                    {
                        // RecreateProject runs on a separate manager with project data constructed
                        // from the new project ID, after surveys were attached, so cubes and
                        // transaction are rebuilt over them; that manager's constructor sets the
                        // same provider into the globals again.
                        ASProjectManager pm = new ASProjectManager(WebServiceTransformer.Globals.ALVATRA);
                        ASProjectData pjData = new ASProjectData(newProject.ProjectID,pm);
                        ok = pm.RecreateProject(pjData, out outErrors);
                       
                    }
                }
                ret = ok;
            }
            catch (Exception ex)
            {
                // An exception leaves ret false; whatever was created before it stays on the
                // server.
                outErrors = ex.ToString();
            }
            return ret;
        }


        /// <summary>
        /// Copies the source project's active surveys (those in production) into the new project,
        /// each as a copy named after the new project; true when there are none.
        /// </summary>
        private bool CopyActiveSurveys(SurveyToGo.ClientAPI.APIProvider inAPI, Guid inNewProjectID, Guid inOrigProjectID, int inLocationID, ALVATRA.SOClient inTargetClient, string inNewProjectName, out string outErrors)
        {
            ALVATRA.SOSurvey[] soSurveys;
            if (!GetProjectSOSurveys(inOrigProjectID, out soSurveys, out outErrors))
            {
                return false;
            }
            List<SurveyToGo.ClientInterface.Surveys.ISurvey> active = new List<SurveyToGo.ClientInterface.Surveys.ISurvey>();
            foreach (ALVATRA.SOSurvey soSurvey in soSurveys)
            {
                SurveyToGo.ClientInterface.Surveys.ISurvey survey = inAPI.GetSurveyByID(soSurvey.STGSurveyID);
                // Surveys for which GetSurveyByID returns null are skipped without an error.
                if (survey != null && survey.Mode == SurveyToGo.ClientInterface.eSrvMode.Production)
                {
                    active.Add(survey);
                }
            }
            if (active.Count == 0)
            {
                return true;
            }
            Guid[] newIDs;
            // The copies' new IDs are discarded; success follows AddSaveAsToProject, which also
            // attaches the copies to the new project.
            return AddSaveAsToProject(active.ToArray(), inNewProjectID, inTargetClient, inNewProjectName, inLocationID, out newIDs, out outErrors);
        }

        /// <summary>
        /// Looks up the project's location and forwards the single survey with prompts enabled.
        /// </summary>
        public bool AddExistingSurveyToProject(Guid inProjectID, ALVATRA.SOClient inClient, Guid inSurveyID, out string outErrorMessage)
        {
            ASProjectData pjData = new ASProjectData(inProjectID,this);
            return AddExistingSurveyToProject(inProjectID,new System.Guid[]{inSurveyID}, pjData.Project.LocationID,false, out outErrorMessage);
        }
        
        public bool AddExistingSurveyToProject(Guid inProjectID, System.Guid[] inSurveyIDs, int inLocationID, bool inSilentMode, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            MiniBuilder.MiniBuilder builder = null;
            try
            {
                // A location of -1 skips the builder login and location checks and attaches the
                // surveys directly; any other value makes every survey's location match it first.
                bool crossLocation = inLocationID != -1;
                

                bool cancel = false;
                if (!crossLocation ||
                    MiniBuilder.MiniBuilder.Login(WebServiceTransformer.Globals.ALVATRA.WSSettings,
                    WebServiceTransformer.Globals.ALVATRA.STGAPI.Organization,
                    WebServiceTransformer.Globals.ALVATRA.STGAPI.UserName, WebServiceTransformer.Globals.ALVATRA.STGAPI.Password,
                    out outErrorMessage))
                {
                    if (crossLocation)
                    {
                        builder = new MiniBuilder.MiniBuilder();
                        // Surveys are opened one at a time; the loop stops at the first refused
                        // prompt.
                        for (int i = 0; !cancel && i < inSurveyIDs.Length; i++)
                        {
                            builder.Open(inSurveyIDs[i]);
                            if (builder.Survey.LocationStoreID != inLocationID)
                            {
                                // A prompt appears only outside silent mode and only when the
                                // survey already has a location; a survey at -1 is updated without
                                // asking. Answering No stops the whole batch.
                                if (!inSilentMode && builder.Survey.LocationStoreID != -1 &&
                                    MessageBox.Show("Your survey is currently using a different location, Should the survey be updated? (if you press NO the survey will not be added to the project)"
                                    , "TALTALOR", MessageBoxButtons.YesNo) != DialogResult.Yes)
                                {
                                    cancel = true;
                                }
                                if (!cancel)
                                {
                                    builder.Survey.LocationStoreID = inLocationID;
                                    builder.Save(true);
                                }
                            }
                        }

                    }
                    // A refusal returns true without attaching any survey, even those whose
                    // location was already updated and saved earlier in the loop.
                    if (cancel)
                    {
                        ret = true;
                    }
                    else if (AttachSurveysToProject(inProjectID, null, null, inSurveyIDs, out outErrorMessage))
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return ret;
        }
        
        /// <summary>
        /// Copies each survey into the client's folder for the project, sets each copy's location
        /// and attaches all copies in one call. A survey named Intake copied for project Spring
        /// becomes Intake_Spring. Copies that fail are skipped without an error; outNewIDs lists
        /// the copies made even when attaching fails, but stays null if login fails or an exception
        /// occurs.
        /// </summary>
        public bool AddSaveAsToProject(SurveyToGo.ClientInterface.Surveys.ISurvey[] inOrigSurveys,Guid inProjectID, ALVATRA.SOClient inClient, string inProjectName, int inLocationID, out Guid[] outNewIDs, out string outErrorMessage)
        {
            bool ret = false;
            List<Guid> newIds = new List<Guid>();
            outErrorMessage = string.Empty;
            outNewIDs = null;
            try
            {
                if (MiniBuilder.MiniBuilder.Login(WebServiceTransformer.Globals.ALVATRA.WSSettings,
                    WebServiceTransformer.Globals.ALVATRA.STGAPI.Organization,
                    WebServiceTransformer.Globals.ALVATRA.STGAPI.UserName, WebServiceTransformer.Globals.ALVATRA.STGAPI.Password,
                    out outErrorMessage))
                {
                    SurveyToGo.ClientInterface.FileSystem.IFolder folder = WebServiceTransformer.Globals.ALVATRA.GetNewSurveyFolderID(inClient, inProjectName,false);
                    Guid newSurveyId;
                    MiniBuilder.MiniBuilder builder = new MiniBuilder.MiniBuilder();
                    {
                        string newSurveyName;
                        for (int i = 0; i < inOrigSurveys.Length; i++)
                        {
                            newSurveyName = inOrigSurveys[i].Name + "_" + inProjectName;
                            if (MiniBuilder.MiniBuilder.Copy(folder.ID, inOrigSurveys[i].ID, newSurveyName, out newSurveyId))
                            {
                                newIds.Add(newSurveyId);
                            }
                        }
                    }
                    foreach (Guid id in newIds)
                    {
                        builder.Open(id);
                        builder.Survey.LocationStoreID = inLocationID;
                        builder.Save(false);
                    }

                    if (AttachSurveysToProject(inProjectID, null, null, newIds.ToArray(), out outErrorMessage))
                    {
                        ret = true;
                    }
                    outNewIDs = newIds.ToArray();
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }
            return ret;
        }

        /// <summary>
        /// Copies one survey into the project folder under inSurveyName, or Name_ProjectName when
        /// that is null or empty, sets its location, and attaches it passing the original survey
        /// and record along. When an SO survey record is given, quota assignments are also copied
        /// to the new survey's default instance; that call's result does not affect the return
        /// value, though its message can end up in outErrorMessage.
        /// </summary>
        public bool AddSaveAsToProject(SurveyToGo.ClientInterface.Surveys.ISurvey inOrigSurvey, ALVATRA.SOSurvey inOrgiSOSurvey, Guid inProjectID, string inSurveyName,ALVATRA.SOClient inClient, string inProjectName, int inLocationID, out Guid outNewID, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            outNewID = Guid.Empty;
            try
            {
                if (MiniBuilder.MiniBuilder.Login(WebServiceTransformer.Globals.ALVATRA.WSSettings,
                    WebServiceTransformer.Globals.ALVATRA.STGAPI.Organization,
                    WebServiceTransformer.Globals.ALVATRA.STGAPI.UserName, WebServiceTransformer.Globals.ALVATRA.STGAPI.Password,
                    out outErrorMessage))
                {
                    SurveyToGo.ClientInterface.FileSystem.IFolder folder = WebServiceTransformer.Globals.ALVATRA.GetNewSurveyFolderID(inClient, inProjectName,false);
                    Guid newSurveyId;
                    MiniBuilder.MiniBuilder builder = new MiniBuilder.MiniBuilder();
                    string newSurveyName = string.IsNullOrEmpty(inSurveyName)? inOrigSurvey.Name + "_" + inProjectName: inSurveyName;
                    if (MiniBuilder.MiniBuilder.Copy(folder.ID, inOrigSurvey.ID, newSurveyName, out newSurveyId))
                    {
                        builder.Open(newSurveyId);
                        builder.Survey.LocationStoreID = inLocationID;
                        builder.Save(false);
                        if (AttachSurveysToProject(inProjectID, inOrigSurvey, inOrgiSOSurvey, new Guid[] { newSurveyId }, out outErrorMessage))
                        {
                            if (inOrgiSOSurvey != null)
                            {
                                SurveyToGo.ClientInterface.Surveys.ISurvey newSTGSurvey = WebServiceTransformer.Globals.STGAPI.GetSurveyByID(newSurveyId);
                                WebServiceTransformer.Globals.STGAPI.CopySurveyQuotaAssignments(inOrigSurvey.ID,newSurveyId, (int)newSTGSurvey.GetDefaultInstance().ID, out outErrorMessage);
                            }
                            ret = true;
                            outNewID = newSurveyId;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }
            return ret;
        }


        /// <summary>
        /// Same as the full overload, with the folder ID dropped.
        /// </summary>
        public bool AddNewSurveyToProject(bool inDoNotUseMeidaStyle, bool inCreateTemplate, HeaderItem[] inLocationHeaders, Guid inProjectID, string inSurveyName, ALVATRA.SOClient inClient, eClientTypes inClientTypes, out Guid outNewSurveyID, out string outErrorMessage)
        {
            int abc;
            return this.AddNewSurveyToProject(inDoNotUseMeidaStyle, inCreateTemplate, inLocationHeaders, inProjectID, inSurveyName, inClient, inClientTypes, out outNewSurveyID, out abc, out outErrorMessage);
        }
        /// <summary>
        /// Creates an empty survey in the project's folder, gives it the project's location,
        /// optionally fills it from a template, saves when needed and attaches it. outNewSurveyID
        /// and outFolderID are set only after attaching succeeds; otherwise they stay Guid.Empty
        /// and -1.
        /// </summary>
        public bool AddNewSurveyToProject(bool inDoNotUseMeidaStyle, bool inCreateTemplate, HeaderItem[] inLocationHeaders, Guid inProjectID, string inSurveyName, ALVATRA.SOClient inClient, eClientTypes inClientTypes, out Guid outNewSurveyID,out int outFolderID, out string outErrorMessage)
        {
            bool ret = false;
            bool ok = true;
            MiniBuilder.MiniBuilder builder = null;
            outErrorMessage = string.Empty;
            outNewSurveyID = Guid.Empty;
            outFolderID = -1;
            try
            {
                ASProjectData pjData = new ASProjectData(inProjectID, this);
                if (MiniBuilder.MiniBuilder.Login(WebServiceTransformer.Globals.ALVATRA.WSSettings,
                    WebServiceTransformer.Globals.ALVATRA.STGAPI.Organization,
                    WebServiceTransformer.Globals.ALVATRA.STGAPI.UserName, WebServiceTransformer.Globals.ALVATRA.STGAPI.Password, 
                    out outErrorMessage))
                {
                    builder = new MiniBuilder.MiniBuilder();
                    SurveyToGo.ClientInterface.FileSystem.IFolder folder = WebServiceTransformer.Globals.ALVATRA.GetNewSurveyFolderID(inClient, pjData.ProjectName,false);
                    bool saveIt = false;
                    
                    // CreateSurvey reports through saveIt whether the new survey must be saved; a
                    // successful template below forces a save.
                    builder.CreateSurvey(folder.ID, inSurveyName, false, inClientTypes, out saveIt);
                    GenerateDefaultWebProps(builder);
                    builder.Survey.LocationStoreID = pjData.Project.LocationID;

                    if (inCreateTemplate)
                    {
                        if (SurveyTempGen.SetTemplate(inLocationHeaders, builder, inDoNotUseMeidaStyle, out outErrorMessage))
                        {
                            saveIt = true;
                        }
                        else
                        {
                            // A failed template skips saving and attaching, and false is returned
                            // with the template's message.
                            ok = false;
                        }

                    }
                    if (ok)
                    {
                        if (saveIt)
                        {
                            builder.Save(false);
                        }
                        if (AttachSurveysToProject(pjData.ProjectID, null, null, new Guid[] { builder.Survey.ID }, out outErrorMessage))
                        {
                            outNewSurveyID = builder.Survey.ID;
                            outFolderID = folder.ID;
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }
            return ret;
        }

        /// <summary>
        /// Copies the project's location onto the survey when both are non-null; the result is
        /// always true and the survey is not saved here.
        /// </summary>
        public bool SetProjectSurveyProperties(SurveyToGo.Logic.Survey ioSurvey, ALVATRA.SOProject inProject)
        {
            bool ret = false;
            if (ioSurvey != null && inProject != null)
            {
                ioSurvey.LocationStoreID = inProject.LocationID;
            }
            ret = true;
            return ret;
        }        


        /// <summary>
        /// Moves a survey between projects: takes over its access, deletes its SO survey record
        /// from the original project, moves it into the destination client's project folder and
        /// then attaches it. Each step runs only if the previous ones succeeded, and none is undone
        /// on a later failure.
        /// </summary>
        public bool MoveExistingSurveyToNewProject(SurveyToGo.ClientInterface.Surveys.ISurvey inSurvey, ALVATRA.SOProject inOrigProject, ALVATRA.SOProject inDestProject, ALVATRA.SOClient inDestClient, out string outErrors)
        {
            bool ret = false;
            bool ok = true;
            outErrors = string.Empty;
            try
            {
                if (MiniBuilder.MiniBuilder.Login(WebServiceTransformer.Globals.ALVATRA.WSSettings,
                    WebServiceTransformer.Globals.ALVATRA.STGAPI.Organization,
                    WebServiceTransformer.Globals.ALVATRA.STGAPI.UserName, WebServiceTransformer.Globals.ALVATRA.STGAPI.Password, out outErrors))
                {
                    //take over the survey
                    SurveyToGo.ClientInterface.FileSystem.IExternalItem survRes = WebServiceTransformer.Globals.ALVATRA.STGAPI.GetExternalItemByID(inSurvey.ID);
                    if (!survRes.TakeOverAccess())
                    {
                        ok = false;
                        outErrors = "Fail to take over survey access.";
                    }

                    if (ok)
                    {
                        ok = WebServiceTransformer.Globals.ALVATRA.DeleteSOSurvey(inSurvey.ID, true, inOrigProject.ID, out outErrors);
                    }

                    if (ok)
                    {
                        SurveyToGo.ClientInterface.FileSystem.IFolder folder = WebServiceTransformer.Globals.ALVATRA.GetNewSurveyFolderID(inDestClient, inDestProject.ProjectName,false);

                        if (folder != null)
                        {
                            inSurvey.MoveTo(folder);
                        }
                        else
                        {
                            outErrors = "Could not find destination folder.";
                            ok = false;
                        }

                    }
                    if (ok)
                    {
                        // For another project the same survey is attached with its location
                        // checked, which can prompt the user; for the same project a copy keeping
                        // the original name is made and attached instead, with quota assignments
                        // copied when an SO survey record is found for it.
                        if (inOrigProject.ID != inDestProject.ID)
                        {
                            ok = this.AddExistingSurveyToProject(inDestProject.ID, new System.Guid[] { inSurvey.ID }, inDestProject.LocationID,false, out outErrors);
                           
                        }
                        else
                        {
                            Guid outNewID = Guid.Empty;
                            ALVATRA.SOSurvey soSurv = null;
                            string tmp = string.Empty;
                            GetSOSurveyByID(inSurvey.ID, out soSurv, out tmp);
                            ok = AddSaveAsToProject(inSurvey, soSurv, inDestProject.ID, inSurvey.Name, inDestClient, inDestProject.ProjectName, inDestProject.LocationID, out outNewID, out outErrors);
                             
                        }
                    }
                    // If login fails ret stays false and outErrors holds the login message.
                    ret = ok;
                }
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }

            return ret;
        }

        /// <summary>
        /// indicate application which survey was selected
        /// </summary>
        /// <param name="inSurveyID"></param>
        public void SurveySelected(System.Guid inSurveyID)
        {
            // Both fields are replaced together, so the folder used by SetProjectUDFs and the
            // content used by HandleTranslationTables come from the same survey; the cast requires
            // the store to return a WSStoreSurvey.
            mCurrStoringSurvey = (WSStoreSurvey)mStore.GetSurveyByID(inSurveyID);
            mSurvey = mCurrStoringSurvey.SurveyData;
        }

        /// <summary>
        /// Returns the provider's SO survey records for the project, unchanged.
        /// </summary>
        public bool GetProjectSOSurveys(System.Guid inProjectID, out ALVATRA.SOSurvey[] outSurveys, out string outErrorMessage)
        {
            return WebServiceTransformer.Globals.ALVATRA.GetSOSurveysByProjectID(inProjectID, out outSurveys, out outErrorMessage);
        }

        public string GetSurveyNameByID(System.Guid inSurveyID)
        {
            string ret = string.Empty;

            SurveyToGo.ClientInterface.Surveys.ISurvey surv = WebServiceTransformer.Globals.STGAPI.GetSurveyByID(inSurveyID);
            ret = surv.Name;


            return ret;
        }

        /// <summary>
        /// Scans questions in API order and returns the first whose UDF named after inUDFType holds
        /// inValue, or null when none does. The value must be a boxed int; a question whose
        /// aspvNeUDFMark value is 3 matches inValue 3 when inUDFType is aspvNeUDFMark.
        /// </summary>
        public SurveyToGo.ClientInterface.Surveys.IQuestion GetQuestionByUDFValue(Guid inSurveyID, GeneralUDF.eUDFTypes inUDFType, int inValue)
        {
            SurveyToGo.ClientInterface.Surveys.IQuestion ret = null;
            string typeName = inUDFType.ToString();
            SurveyToGo.ClientInterface.Surveys.ISurvey surv = WebServiceTransformer.Globals.STGAPI.GetSurveyByID(inSurveyID);
            SurveyToGo.ClientInterface.Surveys.IQuestions qs = surv.Questions;
            SurveyToGo.ClientInterface.Surveys.IUDFValue v;
            foreach (SurveyToGo.ClientInterface.Surveys.IQuestion q in qs)
            {
                v = q.GetUDFValue(typeName);
                if (v != null && (int)v.Value == inValue)
                {
                    ret = q;
                    break;

                }
            }
            return ret;

        }

        /// <summary>
        /// Returns the first record of a one-ID lookup; a null or empty result gives false with
        /// whatever message the provider set.
        /// </summary>
        public bool GetSOSurveyByID(System.Guid inSurveyID, out ALVATRA.SOSurvey outSurvey, out string outErrorMessage)
        {
            bool ret = false;
            outSurvey = null;
            outErrorMessage = string.Empty;
            try
            {
                Guid[] ids = new Guid[1] { inSurveyID };
                ALVATRA.SOSurvey[] soSurvs;
                if (WebServiceTransformer.Globals.ALVATRA.GetSOSurveysByIDs(ids, out soSurvs, out outErrorMessage) &&
                    soSurvs != null && soSurvs.Length > 0)
                {
                    outSurvey = soSurvs[0];
                    ret = true;
                }
            }
            catch(Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return ret;
        }
        #endregion Public methods
        #region private methods
        /// <summary>
        /// For a project with exactly one survey, gives each dimension a column type from its
        /// question: American questions get a new translation table with one row per answer, type
        /// int and EntityType set to the table ID; free-text questions get nvarchar(128); other
        /// types stay unchanged. A failing step sets ok false but the loop goes on with the next
        /// dimension. With more than one survey data nothing changes and true is returned.
        /// </summary>
        private bool HandleTranslationTables(ASProjectData inASProjectData, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            int tableId = 0;
            Question markQuestion = null;
            System.Data.DataSet translationTable = new System.Data.DataSet();
            bool ok = true;

            Guid projId = inASProjectData.ProjectID;
            // Read before the try and before the count check, so an empty SurveysDatas throws to
            // the caller.
            ASSurveyData aspSurv = inASProjectData.SurveysDatas[0];
            try
            {
                if (inASProjectData.SurveysDatas.Length == 1)
                {
                    foreach (DimensionUDF dim in aspSurv.DimensionList)
                    {
                        // Dimensions are looked up in mSurvey, the survey chosen by
                        // SurveySelected, not in the ASSurveyData itself.
                        markQuestion = mSurvey.Questions.GetQuestionByID(dim.QuestionID);

                        if (markQuestion.QuestionType == eQuestionType.eqtAmerican)
                        {

                            if (WebServiceTransformer.Globals.ALVATRA.AddNewTranslationTable(dim.FieldName, projId, out tableId, out outErrorMessage))
                            {
                                dim.EntityType = tableId.ToString();
                                dim.Type = "int";
                                if (WebServiceTransformer.Globals.ALVATRA.GetTranslationTable(tableId, out translationTable, out outErrorMessage) &&
                                    translationTable != null)
                                {
                                    for (int i = 0; i < markQuestion.Answers.Count; i++)
                                    {
                                        // Example: answers coded 1 and 2 with texts Yes and No
                                        // give two rows, (1, Yes) and (2, No), both with order 0,
                                        // EntityType the table ID, and the project ID.
                                        DataRow newRow = translationTable.Tables[0].NewRow();
                                        newRow[ALVATRA.eSOTranslationColumns.EntityID.ToString()] = markQuestion.Answers[i].Coding;
                                        newRow[ALVATRA.eSOTranslationColumns.EntityType.ToString()] = tableId;
                                        newRow[ALVATRA.eSOTranslationColumns.EntityName.ToString()] = markQuestion.Answers[i].Text;
                                        newRow[ALVATRA.eSOTranslationColumns.Order.ToString()] = 0;
                                        newRow[ALVATRA.eSOTranslationColumns.ProjectID.ToString()] = projId;
                                        translationTable.Tables[0].Rows.Add(newRow);
                                    }
                                    // All rows of one dimension's table are written back in a
                                    // single update.
                                    if (!WebServiceTransformer.Globals.ALVATRA.UpdateTranslationTable(translationTable, out outErrorMessage))
                                    {
                                        ok = false;
                                    }
                                }
                                else
                                {
                                    ok = false;
                                }

                            }
                            else
                            {
                                ok = false;
                            }
                        }
                        else if(markQuestion.QuestionType == eQuestionType.eqtFreeText)
                        {
                            dim.Type = "nvarchar(128)";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
                ok = false;
            }
            if (ok)
            {
                ret = true;
            }
            return ret;
        }


        private bool GenerateGSFXMLForExistingProject(ASProjectData inASProjectData, ALVATRA.SOTransaction inTransaction, int[] inCubeIDs, int inScoreCubeID, out int[] outAllCubeIDs, out string outXML, out string outErrorMessage)
        {
            bool ret = false;
            bool ok = true;
            outErrorMessage = string.Empty;
            outXML = string.Empty;
            string formattersData = string.Empty;
            int cubeId = 0;
            SOWS.TransactionHandler transactionHandler = new SOWS.TransactionHandler();
            SurveyToGo.Plugins.GroupSummaryFormatInfoCollection gsfXML = null;
            List<SurveyToGo.Plugins.GroupSummaryFormatInfo> gsfInfos = new List<SurveyToGo.Plugins.GroupSummaryFormatInfo>();
            SurveyToGo.Plugins.GroupSummaryFormatInfo gsfInfo = null;
            outAllCubeIDs = null;
            List<int> allCubeIds = new List<int>();

            ASSurveyData aspSurveyData = inASProjectData.GetLastSurveysData();

            try
            {
                if (SOWS.TransactionHandler.DeSerializeTransaction(inTransaction.Properties, out transactionHandler, out outErrorMessage) && transactionHandler != null)
                {
                    foreach (SOWS.TransactionCube trCube in transactionHandler.Transaction.Cubes)
                    {
                        // Cube IDs are stored as strings and must parse as int, or the exception
                        // text is returned.
                        allCubeIds.Add(int.Parse(trCube.ID));
                    }
                    formattersData = transactionHandler.Transaction.FormattersData[0].Properties;
                    if (formattersData != string.Empty)
                    {
                        if (SurveyToGo.Plugins.GroupSummaryFormatInfoCollection.DeSerializeDataFormatter(formattersData.Trim(), out gsfXML, out outErrorMessage) && gsfXML != null)
                        {
                            foreach (SurveyToGo.Plugins.GroupSummaryFormatInfo info in gsfXML.mFormatInfos)
                            {
                                if (info != null)
                                {
                                    gsfInfos.Add(info);
                                }
                            }
                            for (int i = 0; i < inCubeIDs.Length; i++)
                            {
                                // Example: inCubeIDs [7, -1, 9] adds cubes 7 and 9 with positions
                                // 0 and 2 passed to CubeHelper, and skips the -1.
                                if (inCubeIDs[i] != -1)
                                {
                                    cubeId = inCubeIDs[i];

                                    allCubeIds.Add(cubeId);
                                    if (CubeHelper.CreateGSFInfoFromCube(inASProjectData, aspSurveyData, mDateType, cubeId, i, out gsfInfo, out outErrorMessage))
                                    {
                                        if (gsfInfo != null)
                                        {
                                            gsfInfos.Add(gsfInfo);
                                        }
                                        else
                                        {
                                            ok = false;
                                        }
                                    }
                                    else
                                    {
                                        ok = false;
                                    }
                                }
                            }

                            // If any cube failed, nothing is serialized and outAllCubeIDs stays
                            // null.
                            if (ok)
                            {
                                gsfXML.mFormatInfos = new SurveyToGo.Plugins.GroupSummaryFormatInfo[gsfInfos.Count];
                                gsfXML.mFormatInfos = gsfInfos.ToArray();
                                if (SurveyToGo.Plugins.GroupSummaryFormatInfoCollection.SerializeDataFormatter(gsfXML, out outXML, out outErrorMessage))
                                {
                                    outAllCubeIDs = allCubeIds.ToArray();
                                    ret = true;
                                }
                            }
                        }
                    }

                }


            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }
            return ret;

        }

        /// <summary>
        /// Builds the serialized summary-formatter XML for a project: one format info per regular
        /// cube, then one per default cube slot. UTC settings come from inCurrent when it is given;
        /// otherwise the collection keeps its own defaults. Both loops stop at the first failure,
        /// and the method then returns false without serializing.
        /// </summary>
        private bool GenerateGSFXML(ASProjectData inASProjectData, SOWS.Transaction inCurrent, int[] inCubeIDs, int[] inDefaultCubeIDs, out string outXML, out string outErrorMessage)
        {
            bool ret = false;
            bool ok = true;
            outErrorMessage = string.Empty;
            outXML = string.Empty;
            SurveyToGo.Plugins.GroupSummaryFormatInfoCollection gsfXML = new SurveyToGo.Plugins.GroupSummaryFormatInfoCollection();
            SurveyToGo.Plugins.GroupSummaryFormatInfo gsfInfo = null;
            int cubeId = 0;
            ASSurveyData aspSurveyData = inASProjectData.GetLastSurveysData();
            if (inCurrent != null)
            {
                gsfXML.mUseProjectUTCOffset = inCurrent.UseUTCDiff;
                gsfXML.mProjectUTCOffset = inCurrent.UTCDiff;
            }

            try
            {
                List<SurveyToGo.Plugins.GroupSummaryFormatInfo> gsfInfos = new List<SurveyToGo.Plugins.GroupSummaryFormatInfo>();
                // Mark and count UDF names start empty and are set inside the cube loop, so they
                // stay empty when inCubeIDs has no entries.
                gsfXML.mMarkUDF = string.Empty;
                gsfXML.mCountUDF = string.Empty;

                //GSF3 xml
                for (int i = 0; ok && i < inCubeIDs.Length; i++)
                {
                    cubeId = inCubeIDs[i];
                    // The loop index goes to CubeHelper as the cube's position; for projects built
                    // by HandleMultipleCubes, position i is the cube made from measurement i.
                    if (CubeHelper.CreateGSFInfoFromCube(inASProjectData, aspSurveyData, mDateType, cubeId, i, out gsfInfo, out outErrorMessage))
                    {
                        if (gsfInfo != null)
                        {
                            gsfInfos.Add(gsfInfo);
                        }
                        else
                        {
                            ok = false;
                        }
                    }
                    else
                    {
                        ok = false;
                    }
                    gsfXML.mMarkUDF = GeneralUDF.eUDFTypes.aspvNeUDFMark.ToString();
                    gsfXML.mCountUDF = GeneralUDF.eUDFTypes.aspvNeUDFCount.ToString();
                }

                // Slot i maps to cube type (eSOCubeType)i for i from 1 to 6, so inDefaultCubeIDs
                // needs at least six entries; fewer make the index throw and the catch returns
                // false with the exception text. A slot holding -1 is skipped.
                for (int i = 1; ok && i <= 6; i++)
                {
                    if(inDefaultCubeIDs[i-1] != -1)
                    {
                        bool isvirtual = false;
                        
                        if (CubeHelper.CreateDefaultGSFInfoFromCube(((ALVATRA.eSOCubeType)i), mDateType, inASProjectData, aspSurveyData, inDefaultCubeIDs[i - 1],
                            out isvirtual,
                            out gsfInfo,
                            out outErrorMessage))
                        {
                            // A virtual default cube may yield no format info and still counts as
                            // success; a non-virtual one must yield one.
                            if (gsfInfo != null || isvirtual)
                            {
                                if (gsfInfo != null)
                                {
                                    gsfInfos.Add(gsfInfo);
                                }
                            }
                            else
                            {
                                ok = false;
                            }
                        }
                        else
                        {
                            ok = false;
                        }
                    }
                }
                if(ok)
                {
                    gsfXML.mFormatInfos = gsfInfos.ToArray();
                    if (SurveyToGo.Plugins.GroupSummaryFormatInfoCollection.SerializeDataFormatter(gsfXML, out outXML, out outErrorMessage))
                    {
                        ret = true;
                    }
                }

            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Runs the all the project transaction s
        /// </summary>
        /// <param name="inProjectID"></param>
        /// <param name="outErrorMessage"></param>
        /// <returns></returns>
        public bool RunProjectTransaction(System.Guid inProjectID, out string outErrorMessage)
        {

            bool ret = false;
            outErrorMessage = string.Empty;
            ALVATRA.SOTransaction[] trans = null;
            ALVATRA.SOTransaction[] trans2 = null;
            
            try
            {
                // A project with no transactions returns false. Success needs one result per
                // transaction sent: three sent and three returned gives true, three sent and two
                // returned gives false.
                if (WebServiceTransformer.Globals.ALVATRA.GetProjectTransactions(inProjectID, out trans, out outErrorMessage) && trans != null && trans.Length>0)
                {
                    if (WebServiceTransformer.Globals.ALVATRA.DoTransactions(trans, out trans2, out outErrorMessage) && trans2 != null && trans2.Length == trans.Length)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return ret;
        }


        
        /// <summary>
        /// Adds the transaction on the server and returns the new row's ID; a null returned row
        /// counts as failure even if the call reported success.
        /// </summary>
        private bool InsertTransaction(ALVATRA.SOTransaction inTransaction, out int outTransactionID, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            ALVATRA.SOTransaction trans = new ALVATRA.SOTransaction();
            outTransactionID = 0;
            try
            {
                if (WebServiceTransformer.Globals.ALVATRA.AddTransaction(inTransaction, out trans, out outErrorMessage))
                {
                    if (trans != null)
                    {
                        outTransactionID = trans.ID;
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Only the first project transaction is used. On failure, outTransaction is null (the
        /// callers check for it), and exceptions are not caught here.
        /// </summary>
        public bool GetProjectTransaction(Guid inProjectID, out ALVATRA.SOTransaction outTransaction, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            outTransaction = null;
            ALVATRA.SOTransaction[] trans = null;
            if (WebServiceTransformer.Globals.ALVATRA.GetProjectTransactions(inProjectID, out trans, out outErrorMessage))
            {
                if (trans != null && trans.Length > 0)
                {
                    outTransaction = trans[0];
                    ret = true;
                }
                else
                {
                    // Separates a project without transactions from a failed lookup, whose message
                    // comes from the provider.
                    outErrorMessage = "Transaction doesn't exist.";
                }

            }
            return ret;
        }

        /// <summary>
        /// Writes the transaction row, including the Properties XML set by the callers, back to the
        /// server.
        /// </summary>
        public bool UpdateTransaction(ALVATRA.SOTransaction inTransaction, out string outErrorMessage)
        {
            return WebServiceTransformer.Globals.ALVATRA.UpdateTransaction(inTransaction, out outErrorMessage);
        }


        /// <summary>
        /// Forwards to the provider with three fixed -1 arguments; the copy-from survey and record
        /// are null for every caller except the single-survey AddSaveAsToProject.
        /// </summary>
        private bool AttachSurveysToProject(Guid inProjectID, SurveyToGo.ClientInterface.Surveys.ISurvey inSurveyToCopyFrom, ALVATRA.SOSurvey inSOSurveyToCopyFrom, Guid[] inSurveyIDs, out string outErrorMessage)
        {
            return WebServiceTransformer.Globals.ALVATRA.AttachSurveysToProject(inProjectID,
                inSurveyToCopyFrom, inSOSurveyToCopyFrom,
                -1,
                        -1,
                        -1, 
                        inSurveyIDs, out outErrorMessage);
        }

        /// <summary>
        /// Appends to an existing transaction: new cube IDs go after the existing ones, and a new
        /// summary formatter holding inGSFXML goes after the existing formatters. IDs already
        /// present are not checked, so repeating one lists it twice, and existing cube entries are
        /// recreated holding only their ID. Example: existing cubes 3 and 4 plus new [8] give 3, 4,
        /// 8 and one more formatter than before.
        /// </summary>
        private bool UpdateTransactionXML(ALVATRA.SOTransaction inTransaction, ASProjectData inASProjectData, int[] inNewCubeIDs, string inGSFXML, out string outXML, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            outXML = string.Empty;
            SOWS.TransactionHandler transactionHandler = null;
            SOWS.Transaction existingTransaction = null;
            SOWS.FormatterData[] newFormatters = null;

            List<int> newCubesList = new List<int>();


            try
            {
                if (SOWS.TransactionHandler.DeSerializeTransaction(inTransaction.Properties, out transactionHandler, out outErrorMessage) && transactionHandler != null)
                {
                    existingTransaction = transactionHandler.Transaction;

                    foreach (SOWS.TransactionCube existingCube in existingTransaction.Cubes)
                    {
                        newCubesList.Add(int.Parse(existingCube.ID));
                    }

                    foreach (int i in inNewCubeIDs)
                    {
                        newCubesList.Add(i);
                    }

                    newFormatters = new SOWS.FormatterData[existingTransaction.FormattersData.Length + 1];
                    {
                        int i;
                        for (i = 0; i < existingTransaction.FormattersData.Length; i++)
                        {
                            newFormatters[i] = existingTransaction.FormattersData[i];
                        }

                        newFormatters[newFormatters.Length - 1] = GetFormatterData(inGSFXML);

                        SOWS.TransactionCube[] newCubes = new SOWS.TransactionCube[newCubesList.Count];
                        {
                            int j = 0;
                            foreach (int newId in newCubesList)
                            {
                                newCubes[j] = new SOWS.TransactionCube();
                                newCubes[j].ID = newId.ToString();
                                j++;
                            }
                            existingTransaction.Cubes = newCubes;
                            transactionHandler.Transaction = existingTransaction;

                            if (SOWS.TransactionHandler.SerializeTransaction(transactionHandler, out outXML, out outErrorMessage))
                            {
                                ret = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return ret;
        }


        /// <summary>
        /// Builds a fresh serialized transaction named after the project: merge on, tail, file and
        /// picture transfers off, no delay days, empty FTP, prefix and suffix data, the provider's
        /// credentials, and one summary formatter holding inGSFXML. Only UseUTCDiff and UTCDiff are
        /// taken from inCurrent.
        /// </summary>
        private bool GenerateTransactionXML(ASProjectData inASProjectData, SOWS.Transaction inCurrent, int[] inCubeIDs, int[] inDefaultCubeIDs, bool[] inDefaultCubeIsVirtual, string inGSFXML,
            out string outXML, out string outErrorMessage)
        {
            bool ret = false;
            outXML = string.Empty;
            outErrorMessage = string.Empty;
            SOWS.TransactionHandler tr = new SOWS.TransactionHandler();
            SOWS.Transaction trr = new SOWS.Transaction();
            try
            {
                trr.Name = Utils.FixString(inASProjectData.ProjectName);
                trr.DoTail = false;
                trr.DoMerge = true;
                trr.DoTransferFiles = false;
                trr.DoTransferPictures = false;
                trr.DoRotatePictures = false;
                trr.User = new SOWS.UserData(WebServiceTransformer.Globals.ALVATRA.UserName,
                                             WebServiceTransformer.Globals.ALVATRA.Password,
                                             WebServiceTransformer.Globals.ALVATRA.Organization);

                SOWS.FTPData ftp = new SOWS.FTPData();
                trr.FTP = ftp;

                if (inCurrent != null)
                {
                    trr.UseUTCDiff = inCurrent.UseUTCDiff;
                    trr.UTCDiff = inCurrent.UTCDiff;
                }

                trr.NumberOfDelayDays = 0;

                SOWS.FilePrefixes filePrefixes = new SOWS.FilePrefixes();
                trr.FilePrefixes = filePrefixes;

                SOWS.FileSuffixes fileSufixes = new SOWS.FileSuffixes();
                trr.FileSuffixes = fileSufixes;

                SOWS.FormatterData[] fd = new SOWS.FormatterData[1];
                fd[0] = GetFormatterData(inGSFXML);

                trr.FormattersData = fd;

                List<SOWS.TransactionCube> tcL = new List<SOWS.TransactionCube>();
                SOWS.TransactionCube tc;
                // Cube order is every regular cube first, then the default cubes that are not
                // virtual, in slot order. Example: regular [21, 22] and defaults 30 to 35 with the
                // second slot virtual give 21, 22, 30, 32, 33, 34, 35.
                for (int i = 0; i < inCubeIDs.Length; i++)
                {
                    tc = new SOWS.TransactionCube();
                    tcL.Add(tc);
                    tc.ID = inCubeIDs[i].ToString();
                }
                // inDefaultCubeIsVirtual and inDefaultCubeIDs need six entries each; fewer throw
                // and the catch returns false with the exception text.
                for (int i = 0; i < 6; i++)
                {
                    if (!inDefaultCubeIsVirtual[i])
                    {
                        tc = new SOWS.TransactionCube();
                        tcL.Add(tc);
                        tc.ID = inDefaultCubeIDs[i].ToString();
                    }
                }

                trr.Cubes = tcL.ToArray();

                tr.Transaction = trr;

                if (SOWS.TransactionHandler.SerializeTransaction(tr, out outXML, out outErrorMessage))
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Wraps GSF XML as a version 1 Summary formatter; every formatter built here carries the
        /// same fixed ID.
        /// </summary>
        private SOWS.FormatterData GetFormatterData(string inGSFXML)
        {
            SOWS.FormatterData ret = new SOWS.FormatterData();
            ret = new SOWS.FormatterData();
            ret.ID = new Guid("A878B013-829B-42b1-AF5B-43E03816778D");
            ret.Version = 1;
            ret.Type = SOWS.eFormatterType.Summary;
            ret.Properties = inGSFXML;

            return ret;
        }

        /// <summary>
        /// Left-pads the decimal digits of inDaysToRun with '0' to seven characters: 101 gives
        /// 0000101 and 1111111 is returned as is. More than seven digits make numOfNecessaryZero
        /// negative, so the second loop indexes out of range and throws; a negative number keeps
        /// its minus sign as a character.
        /// </summary>
        public char[] GetDaysToRunCharArray(int inDaysToRun)
        {
            char[] ret = new char[7];
            char[] runDays = null;
            char[] zeroTemplate = new char[1];
            int numOfNecessaryZero = 0;

            string zeroStr = "0";
            zeroTemplate = zeroStr.ToCharArray();
            runDays = inDaysToRun.ToString().ToCharArray();


            numOfNecessaryZero = 7 - runDays.Length;

            for (int i = 0; i < numOfNecessaryZero; i++)
            {
                ret[i] = zeroTemplate[0];
            }

            for (int i = numOfNecessaryZero; i < 7; i++)
            {
                ret[i] = runDays[i - numOfNecessaryZero];
            }
            return ret;
        }

        /// <summary>
        /// Fetches the project's cubes and splits their IDs by type. User-type IDs go out through
        /// outCubeIDs; all other IDs go out through outDefaultCubeIDs in fetch order, and for each
        /// of those the default cube XML is regenerated for its type and stored trimmed in the
        /// fetched cube's Properties with the regenerated name, its virtual flag added to
        /// outDefaultIsVirt at the same position. The loop stops at the first failed regeneration.
        /// </summary>
        private bool GetCubeDefinitions(ASProjectData inASProjectData, out ALVATRA.SOCube[] outCubes, out int[] outCubeIDs, out int[] outDefaultCubeIDs, out bool[] outDefaultIsVirt, out string outErrorMessage)
        {
            bool ret = true;
            bool ok = true;
            string GSFXML = string.Empty;
            string retName = string.Empty;
            outCubeIDs = outDefaultCubeIDs = null;
            outDefaultIsVirt = null;
            List<int> regulaCubeIds = new List<int>();
            List<int> defaultCubeIds = new List<int>();
            List<bool> defaultCubeVirt = new List<bool>();

            outCubes = null;
            try
            {
                if (WebServiceTransformer.Globals.ALVATRA.GetProjectCubes(inASProjectData.ProjectID, out outCubes, out outErrorMessage))
                {
                    for (int i = 0; ok && i < outCubes.Length; i++)
                    {
                        if (outCubes[i].Type == ALVATRA.eSOCubeType.User)
                        {
                            defaultCubeIds.Add(outCubes[i].ID);
                        }
                        else
                        {
                            regulaCubeIds.Add(outCubes[i].ID);
                            bool IsVirtual = false;
                            if (CubeHelper.GenerateDefaultCubeXML(outCubes[i].Type, mDateType,inASProjectData, out retName, out GSFXML, out IsVirtual, out outErrorMessage))
                            {
                                outCubes[i].Properties = GSFXML.Trim();
                                outCubes[i].Name = retName;
                                defaultCubeVirt.Add(IsVirtual);
                            }
                            else
                            {
                                ok = false;
                            }
                        }

                    }
                }
                // The lists become arrays even when the fetch failed, so callers get empty arrays
                // rather than null.
                outDefaultCubeIDs = regulaCubeIds.ToArray();
                outCubeIDs = defaultCubeIds.ToArray();
                outDefaultIsVirt = defaultCubeVirt.ToArray();

                ret = ok;
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Creates the cubes for a new project: one User cube per measurement of the last survey
        /// data, then one default cube for each type 1 to 6. Example: three measurements give
        /// outRegularCubeIDs of length 3, with outDefaultCubeIDs and outDefaultCubeIsVirtual of
        /// length 6, slot i - 1 holding type i. A failed regular cube sets ret false but later
        /// regular cubes are still tried; the default loop runs only while ret is true.
        /// </summary>
        private bool HandleMultipleCubes(ASProjectData inASProjectData, out int[] outRegularCubeIDs, out int[] outDefaultCubeIDs, out bool[] outDefaultCubeIsVirtual, out string outErrorMessage)
        {
            bool ret = true;
            int NestedCubeNumber = inASProjectData.SurveysDatas[inASProjectData.SurveysDatas.Length-1].MeasurmentList.Count;
            outDefaultCubeIDs = new int[6];
            outDefaultCubeIsVirtual = new bool[6];
            string GSFXML = string.Empty;
            // Slots of regular cubes that fail keep 0.
            outRegularCubeIDs = new int[NestedCubeNumber];
            outErrorMessage = string.Empty;
            string retName = string.Empty;
            int cubeId = -1;

            try
            {
                for (int i = 0; i < NestedCubeNumber; i++)
                {
                    retName = string.Empty;
                    cubeId = -1;
                    if (CubeHelper.GenerateCubeXML(inASProjectData, mDateType, i, out GSFXML, out retName, out outErrorMessage))
                    {
                        if (CreateCube(inASProjectData.ProjectID, retName, GSFXML, ALVATRA.eSOCubeType.User, out cubeId, out outErrorMessage))
                        {
                            outRegularCubeIDs[i] = cubeId;
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                }

                for (int i = 1; ret  && i <= 6; i++)
                {
                    // Each default slot starts at -1, which GenerateGSFXML skips as no cube.
                    outDefaultCubeIDs[i - 1] = -1;
                    bool IsVirt = false;
                    if (CubeHelper.GenerateDefaultCubeXML((ALVATRA.eSOCubeType)i, mDateType,inASProjectData,out GSFXML, out retName,out IsVirt, out outErrorMessage))
                    {
                        if (CreateCube(inASProjectData.ProjectID, retName, GSFXML, (ALVATRA.eSOCubeType)i, out cubeId, out outErrorMessage))
                        {
                            outDefaultCubeIDs[i - 1] = cubeId;
                            outDefaultCubeIsVirtual[i - 1] = IsVirt;
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Adds a cube unless the project already has one whose Name equals inCubeName. A match
        /// returns true with outCubeID -1; otherwise the cube is added with trimmed properties and
        /// the server's new ID is returned. If fetching the existing cubes fails, no match is found
        /// and the add is attempted.
        /// </summary>
        private bool CreateCube(System.Guid inProjectID, string inCubeXML, string inCubeName, ALVATRA.eSOCubeType inType, out int outCubeID, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            outCubeID = -1;
            bool createCube = false;
            ALVATRA.SOCube[] projectCubes = null;
            try
            {
                if (WebServiceTransformer.Globals.ALVATRA.GetProjectCubes(inProjectID, out projectCubes, out outErrorMessage))
                {
                    foreach (ALVATRA.SOCube soCube in projectCubes)
                    {
                        if (soCube.Name == inCubeName)
                        {
                            createCube = true;
                            break;
                        }
                    }
                }
                {
                    ALVATRA.SOCube cube;
                    ALVATRA.SOCube newCube;
                    if (!createCube)
                    {
                        cube = new ALVATRA.SOCube();
                        cube.Name = inCubeName;
                        cube.Properties = inCubeXML.Trim();
                        cube.ProjectID = inProjectID;
                        cube.Type = inType;
                        newCube = new ALVATRA.SOCube();
                        if (WebServiceTransformer.Globals.ALVATRA.AddCube(cube, out newCube, out outErrorMessage))
                        {
                            outCubeID = newCube.ID;
                            ret = true;
                        }
                    }
                    else
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return ret;
        }



        /// <summary>
        /// Clears the data tables of every cube in the project; a project with no cubes, or a
        /// failed fetch, returns false without clearing anything.
        /// </summary>
        public bool ClearProjectCubesTableData(Guid inProjectID, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            ALVATRA.SOCube[] cubes = null;
            int[] cubesIDs = null;
            try
            {
                if (WebServiceTransformer.Globals.ALVATRA.GetProjectCubes(inProjectID, out cubes, out outErrorMessage) && cubes != null && cubes.Length > 0)
                {
                    cubesIDs = new int[cubes.Length];
                    for (int i = 0; i < cubes.Length; i++)
                    {
                        cubesIDs[i] = cubes[i].ID;
                    }
                    ret = ClearCubeTablesData(cubesIDs, out outErrorMessage);
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }
            return ret;
        }

        public bool ClearCubeTablesData(int[] inCubeIDs, out string outErrorMessage)
        {
            return WebServiceTransformer.Globals.ALVATRA.ClearCubeTablesData(inCubeIDs, out outErrorMessage);
        }

        /// <summary>
        /// Same clearing by project ID, but without a catch, so exceptions reach the caller, and a
        /// project with no cubes passes an empty ID array to the provider.
        /// </summary>
        public bool ClearCubeTablesData(Guid inProjectID, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            ALVATRA.SOCube[] cubes = null;
            int[] cubesIDs = null;
            if (WebServiceTransformer.Globals.ALVATRA.GetProjectCubes(inProjectID, out cubes, out outErrorMessage))
            {
                cubesIDs = new int[cubes.Length];
                for (int i = 0; i < cubes.Length; i++)
                {
                    cubesIDs[i] = cubes[i].ID;
                }
                ret = ClearCubeTablesData(cubesIDs, out outErrorMessage);
            }

            return ret;
        }


        /// <summary>
        /// Fills cube tables with generated rows: it first clears every cube of the project, then
        /// builds a DataTable per selected cube and inserts them all in one call. With
        /// inAllMeasurments false only the cube named inUniqueMeasurmentCubeName gets rows,
        /// although all cubes were cleared.
        /// </summary>
        public bool GenerateCubeTableData(Guid inProjectID, string inUniqeDimensionName, int inRecordCount, bool inAllMeasurments, string inUniqueMeasurmentCubeName, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            System.Data.DataSet cubeTables = new System.Data.DataSet();

            System.Data.DataTable cubeTable = null;
            System.Data.DataRow row = null;
            ALVATRA.SOCube[] cubes = null;
            ALVATRA.SOCube cube = null;
            SOWS.Data.CubeSettings csettings = new SOWS.Data.CubeSettings();
            System.Random rnd = new Random();
            string date = System.DateTime.Now.ToString("yyyyMMdd");
            string tableName = string.Empty;
            string columnName = string.Empty;
            bool createThis = true;

            try
            {

                if (ClearProjectCubesTableData(inProjectID, out outErrorMessage))
                {
                    if (WebServiceTransformer.Globals.ALVATRA.GetProjectCubes(inProjectID, out cubes, out outErrorMessage))
                    {
                        for (int i = 0; i < cubes.Length; i++)
                        {
                            createThis = true;
                            cube = cubes[i];
                            if (!inAllMeasurments && cube.Name != inUniqueMeasurmentCubeName)
                            {
                                createThis = false;
                            }
                            // Cubes whose settings fail to deserialize are skipped; their error
                            // text is overwritten by later calls.
                            if (createThis && SOWS.Data.CubeSettings.DeSerializeCubeSettings(cube.Properties, out csettings, out outErrorMessage))
                            {
                                // Table and column names go through Utils.FixString; columns are
                                // added without a type, which makes them string columns, so the
                                // numbers below are stored as text.
                                tableName = Utils.FixString(string.Format("cube_{0}", cube.Name));
                                cubeTable = new DataTable(tableName);

                                for (int j = 0; j < csettings.Facts.Length; j++)
                                {
                                    columnName = Utils.FixString(csettings.Facts[j].Name);
                                    cubeTable.Columns.Add(columnName);
                                }
                                for (int j = 0; j < csettings.Dimensions.Length; j++)
                                {
                                    columnName = Utils.FixString(csettings.Dimensions[j].Name);
                                    cubeTable.Columns.Add(columnName);
                                }
                                for (int j = 0; j < csettings.Measurments.Length; j++)
                                {
                                    columnName = Utils.FixString(csettings.Measurments[j].Name);
                                    cubeTable.Columns.Add(columnName);
                                }

                                // Example: inRecordCount 3 gives three rows; every fact column
                                // holds today's date as yyyyMMdd, the dimension matching
                                // inUniqeDimensionName holds 1, 2 and 3, other dimensions hold
                                // random values 1 to 4, and measurements random values 0 to 99.
                                for (int j = 0; j < inRecordCount; j++)
                                {
                                    row = cubeTable.NewRow();

                                    for (int n = 0; n < csettings.Facts.Length; n++)
                                    {
                                        columnName = Utils.FixString(csettings.Facts[n].Name);
                                        row[columnName] = date;
                                    }

                                    for (int n = 0; n < csettings.Dimensions.Length; n++)
                                    {
                                        columnName = Utils.FixString(csettings.Dimensions[n].Name);
                                        // The comparison uses the fixed column name, so
                                        // inUniqeDimensionName must be passed in its fixed form to
                                        // match.
                                        if (columnName == inUniqeDimensionName)
                                        {
                                            row[columnName] = j + 1;
                                        }
                                        else
                                        {
                                            row[columnName] = rnd.Next(1, 5);
                                        }

                                    }
                                    for (int n = 0; n < csettings.Measurments.Length; n++)
                                    {
                                        columnName = Utils.FixString(csettings.Measurments[n].Name);
                                        row[columnName] = rnd.Next(100);
                                    }

                                    cubeTable.Rows.Add(row);
                                }
                                cubeTables.Tables.Add(cubeTable);
                            }
                        }
                        if (WebServiceTransformer.Globals.ALVATRA.InsertDummyDataToCubeTables(cubeTables, out outErrorMessage))
                        {
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return ret;

        }
        /// <summary>
        /// For each survey data, gets that survey's UDF set under the folder of the selected
        /// survey, makes sure the general descriptors exist, then writes the mark, count and group
        /// values. Descriptors are set and the set refreshed before any value is added.
        /// </summary>
        private bool SetProjectUDFs(ASProjectData inASProjectData, out string outErrorMessage)
        {
            bool ret = true;
            outErrorMessage = string.Empty;
            UDFObjectSet allUDFs = null;
            try
            {

                foreach (ASSurveyData surv in inASProjectData.SurveysDatas)
                {
                    // mCurrStoringSurvey must already be set by SurveySelected; every survey data
                    // uses that one folder ID.
                    allUDFs = mUDFManager.GetSetForSurvey(surv.CurrSurveyID, mCurrStoringSurvey.ParentFolder.ID);
                    CreateGeneralUDFDescriptors(surv, allUDFs);
                    SetUDFValues(surv, allUDFs);
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
                ret = false;
            }


            return ret;
        }

        /// <summary>
        /// Adds a mark value to each dimension's question and count and group values to each
        /// measurement's question, then commits the whole set with Set. A question in both lists
        /// gets all three values.
        /// </summary>
        private void SetUDFValues(ASSurveyData inASSurveyData, UDFObjectSet inUDFs)
        {
            UDFValueCollection uvc;
            UDFValue uv;
            foreach (DimensionUDF dimUdf in inASSurveyData.DimensionList)
            {
                uvc = inUDFs.GetQuestionValues(dimUdf.QuestionID);
                uv = uvc.AddNew(GeneralUDF.eUDFTypes.aspvNeUDFMark.ToString());
                uv.SetValue(dimUdf.MarkingValue);
            }
            foreach (MeasurmentUDF measureUdf in inASSurveyData.MeasurmentList)
            {
                uvc = inUDFs.GetQuestionValues(measureUdf.QuestionID);
                uv = uvc.AddNew(GeneralUDF.eUDFTypes.aspvNeUDFCount.ToString());
                uv.SetValue(measureUdf.CountValue);
                uv = uvc.AddNew(GeneralUDF.eUDFTypes.aspvNeUDFGroup.ToString());
                uv.SetValue(measureUdf.GroupingValue);
            }
            inUDFs.Set();
        }

        /// <summary>
        /// Gathers existing question descriptors whose names match eUDFTypes, placing each at the
        /// index of its name in the enum's declared names, and creates survey-scoped integer
        /// descriptors for the slots still empty. Example: if only the first enum name already has
        /// a descriptor, the second and third slots get new ones named after those enum names. All
        /// three are set through mUDFManager and the passed set is refreshed.
        /// </summary>
        private void CreateGeneralUDFDescriptors(ASSurveyData inASSurveyData, UDFObjectSet inUDFs)
        {
            UDFDescriptor[] allDescriptors = new UDFDescriptor[3];
            string[] names = Enum.GetNames(typeof(GeneralUDF.eUDFTypes));
            int index;

            foreach (UDFDescriptor desc in inUDFs.QuestionDescriptors)
            {
                index = Array.IndexOf(names, desc.Name);
                if (index != -1)
                {
                    allDescriptors[index] = desc;
                }

            }
            for (int i = 0; i < allDescriptors.Length; i++)
            {
                if (allDescriptors[i] == null)
                {
                    allDescriptors[i] = CreateGeneralDescriptor(inASSurveyData, names[i]);
                }
            }

            mUDFManager.SetUDF(allDescriptors);
            inUDFs.Refresh();
        }

        /// <summary>
        /// A survey-scoped, non-nullable integer question field.
        /// </summary>
        private UDFDescriptor CreateGeneralDescriptor(ASSurveyData inASSurveyData, string inName)
        {
            UDFDescriptor ret = UDFDescriptor.CreateSurveyDescriptor(inASSurveyData.CurrSurveyID);

            ret.Name = inName;
            ret.Nullable = false;
            ret.FieldType = SurveyToGo.ServerClientEnums.eUDFFieldType.Question;
            ret.ValueType = SurveyToGo.ServerClientEnums.eUDFValueType.Integer;

            return ret;
        }
        #endregion private methods

        #region Handle TreeView
        /// <summary>
        /// Parses the selected node's Name as a Guid. Folder and chapter nodes have no Name, and no
        /// selection leaves curr null; both throw inside the inner try and give Guid.Empty, as does
        /// any other parse failure.
        /// </summary>
        public Guid GetSelectedSurvey(System.Windows.Forms.TreeView inTreeView)
        {
            Guid ret = Guid.Empty;
            try
            {
                TreeNode curr = inTreeView.SelectedNode;
                try
                {
                    ret = new Guid(curr.Name);
                }
                catch
                {
                }

            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return ret;

        }

        /// <summary>
        /// Rebuilds the tree with the organization's folders and surveys, leaving out surveys
        /// already in the project, then sorts every level by text and expands the root. When the
        /// fetch returns no project surveys, every survey is listed.
        /// </summary>
        public void PopulateSurveysTree(TreeView inTreeView, Guid inProjectID)
        {
            string errorMessage = string.Empty;
            ALVATRA.SOSurvey[] soSurveys = null;

            try
            {
                SurveyToGo.ClientInterface.FileSystem.IFolder rootFolder = WebServiceTransformer.Globals.GetOrganizationRootFolder();

                GetProjectSOSurveys(inProjectID, out soSurveys, out errorMessage);

                inTreeView.BeginUpdate();
                inTreeView.Nodes.Clear();

                AddFolderToSurveysTree(inTreeView, null, rootFolder, soSurveys);
                // The comparer orders nodes by Text only, so folders and surveys are mixed
                // alphabetically at each level.
                inTreeView.TreeViewNodeSorter = new SurveyFolderNodeComparer();
                inTreeView.Sort();

                inTreeView.EndUpdate();
                inTreeView.Nodes[0].Expand();
            }
            catch (Exception)
            {
                MessageBox.Show("Exception occurred in NewProjectWizard::PopulateSurveysTree()\n" + errorMessage + "\n",
                   "SurveyToGo Management Console Error");
            }
        }

        /// <summary>
        /// Adds a node for the folder, labelled Surveys at the root, with a child per non-deleted
        /// survey not in inSOSurveys, then recurses into subfolders. Survey nodes carry the survey
        /// ID as Name; folder nodes have none, which makes GetSelectedSurvey return Guid.Empty for
        /// them.
        /// </summary>
        private void AddFolderToSurveysTree(TreeView inTreeView, TreeNode inParent, SurveyToGo.ClientInterface.FileSystem.IFolder inFolder, 
            ALVATRA.SOSurvey[] inSOSurveys)
        {
            TreeNode myNode = new TreeNode();
            TreeNode myNode2 = new TreeNode();
            SurveyToGo.ClientInterface.Surveys.ISurveys surveys = null;
            bool toAdd = false;
            if (inParent == null)
            {
                myNode.Text = "Surveys";
                inTreeView.Nodes.Add(myNode);
            }
            else
            {
                myNode.Text = inFolder.Name;
                inParent.Nodes.Add(myNode);
            }
            SurveyToGo.ClientInterface.Surveys.ISurveyFilter filer = (SurveyToGo.ClientInterface.Surveys.ISurveyFilter)WebServiceTransformer.Globals.STGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftSurvey);
            filer.Deleted = SurveyToGo.ClientInterface.eFilter.No;
            surveys = inFolder.GetSurveys(filer);
            foreach (SurveyToGo.ClientInterface.Surveys.ISurvey survey in surveys)
            {
                toAdd = false;
                // toAdd becomes true when the survey is already in the project, and those are the
                // surveys left out.
                if(inSOSurveys != null && inSOSurveys.Length > 0)
                {
                    toAdd = false;
                    foreach (ALVATRA.SOSurvey surv in inSOSurveys)
                    {
                        if (survey.ID == surv.STGSurveyID)
                        {
                            toAdd = true;
                            break;
                        }
                    }
                }
                if (!toAdd)
                {
                    myNode2 = new TreeNode();
                    myNode2.Name = survey.ID.ToString();
                    myNode2.Text = survey.Name;
                    myNode.Nodes.Add(myNode2);
                }
            }

            SurveyToGo.ClientInterface.FileSystem.IFolders folders = inFolder.GetFolders();
            foreach (SurveyToGo.ClientInterface.FileSystem.IFolder folder in folders)
            {
                AddFolderToSurveysTree(inTreeView, myNode, folder, inSOSurveys);
            }

        }

        /// <summary>
        /// Loads the survey through its own store without changing the selected survey, then shows
        /// its chapters and questions.
        /// </summary>
        public void PopulateSurveyTreeView(TreeView inTree,Guid inSurveyID)
        {
            Survey surv = GetSTGSurveyByID(inSurveyID);
            PopulateSurveyTreeView(inTree, surv);
        }

        public void PopulateSurveyTreeView(TreeView inTree)
        {
            PopulateSurveyTreeView(inTree, this.mSurvey);
        }

        /// <summary>
        /// Clears and fills the tree between BeginUpdate and EndUpdate; nothing is sorted, so
        /// chapter and question order is kept.
        /// </summary>
        private void PopulateSurveyTreeView(TreeView inTree, Survey inSurvey)
        {
            inTree.BeginUpdate();
            inTree.Nodes.Clear();

            AddChapterToSurveyTree(inTree, null,  inSurvey.RootChapter);

            inTree.EndUpdate();
        }
        /// <summary>
        /// Uses a new store for each call; the cast needs the store to return a WSStoreSurvey.
        /// </summary>
        private static Survey GetSTGSurveyByID(System.Guid inSurveyID)
        {
            WSStore store = new WSStore(null, null);
            WSStoreSurvey currStoringSurvey = null;
            currStoringSurvey = (WSStoreSurvey)store.GetSurveyByID(inSurveyID);
            return currStoringSurvey.SurveyData;

        }

        public string[] GetSurveyScoreNames()
        {
            return GetSurveyScoreNames(this.mSurvey);
        }

        /// <summary>
        /// Collects non-blank trimmed score names depth first: a chapter's own, then its
        /// questions', then its subchapters'. Duplicates are kept; a root scored A with a question
        /// scored B and a subchapter scored A gives A, B, A.
        /// </summary>
        private string[] GetSurveyScoreNames(Survey inSurvey)
        {
            List<string> ret = new List<string>();
            GetScoreNames(inSurvey.RootChapter, ret);
            return ret.ToArray();
        }

        private void GetScoreNames(Chapter inChapter, List<string> ioList)
        {
            string scoreName = inChapter.ScoreName.Trim();
            if (scoreName != string.Empty)
            {
                ioList.Add(scoreName);
            }
            foreach (Question q in inChapter.Questions)
            {
                scoreName = q.ScoreName.Trim();
                if (scoreName != string.Empty)
                {
                    ioList.Add(scoreName);
                }
            }
            foreach (Chapter ch in inChapter.Chapters)
            {
                GetScoreNames(ch, ioList);
            }
        }

        /// <summary>
        /// Question nodes get the question ID as Name and its text; chapter nodes get only a Text.
        /// Subchapters are added after the chapter's questions.
        /// </summary>
        private void AddChapterToSurveyTree(TreeView inTree, TreeNode inParent, Chapter inChapter)
        {
            TreeNode myNode = new TreeNode();
            TreeNode myNode2 = new TreeNode();
            if (inParent == null)
            {
                inTree.Nodes.Add(myNode);
            }
            else
            {
                inParent.Nodes.Add(myNode);
            }
            myNode.Text = inChapter.Name;
            foreach (Question q in inChapter.Questions)
            {
                myNode2 = new TreeNode();
                myNode2.Name = q.ID.ToString();
                myNode2.Text = q.mText;
                myNode.Nodes.Add(myNode2);

            }
            foreach (Chapter ch in inChapter.Chapters)
            {
                AddChapterToSurveyTree(inTree, myNode, ch);
            }
        }
        #endregion Handle TreeView
        #endregion Public Methods

        /// <summary>
        /// Compares nodes by Text with string.Compare, which uses the current culture; every item
        /// must be a TreeNode or the cast throws.
        /// </summary>
        private class SurveyFolderNodeComparer : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                TreeNode xNode = (TreeNode)x;
                TreeNode yNode = (TreeNode)y;

                return string.Compare(xNode.Text, yNode.Text);
            }
        }
    }
}
