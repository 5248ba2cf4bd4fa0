/*
 * Holds one project's state for the operator console and keeps it in step with the ALVATRA
 * provider reached through Globals: the project record, its hierarchies, its custom fields, the
 * current transaction and the survey data collected for it. A project gets here in one of two
 * ways: LoadProjectData fetches it by ID, or CreateNewProject adds it under the STGAPI root
 * folder. Both leave mProject set, and the other calls work on that object. After the project's
 * fields are edited, SaveProjectData writes the project, then its hierarchy IDs, then its custom
 * fields, stopping after the first step that fails. Methods that call the provider catch
 * exceptions and pass the text back in outErrorMessage, together with a false result.
 */
using System;
using System.Collections.Generic;

using ALVATRA;
using WebServiceTransformer;

namespace EVVAVEL.OperatorConsole
{
    public class ASProjectData
    {
        #region "class vars and constructors"

        //******************************************
        private List<ALVATRA.SOHierarchy> mHierarchies;
        /// <summary>
        /// Kept lazily by CustomFields and replaced outright by CreateNewProject; SaveProjectData
        /// reads this field directly, not through the property.
        /// </summary>
        private List<ALVATRA.SOProjectCustomFields> mCustomFields;
        private ASProjectManager mASProjectManager;
        /// <summary>
        /// The master list of survey data, kept by CurrSurveyID; mSurveysDatasArr is an array
        /// snapshot of it that Add rebuilds after every change.
        /// </summary>
        private List<ASSurveyData> mSurveysDatas;
        /// <summary>
        /// Stays null until Add or a successful LoadProjectData sets it, so SurveysDatas and
        /// GetLastSurveysData can see null.
        /// </summary>
        private ASSurveyData[] mSurveysDatasArr;

        //******************************************
        private ALVATRA.SOTransaction mCurrSOTransaction;
        /// <summary>
        /// Builds an empty holder: no project is loaded, so ProjectID is Guid.Empty until
        /// LoadProjectData or CreateNewProject runs.
        /// </summary>
        public ASProjectData(ASProjectManager inASProjectManager)
        {
            mASProjectManager = inASProjectManager;
            Init();
        }

        //******************************************
        public ASProjectData(Guid inProjectID,
                             ASProjectManager inASProjectManager)
        {
            mASProjectManager = inASProjectManager;
            Init();
            string errorMessage;
            // The error message is thrown away here, so a failed load only shows as a missing
            // Project or empty lists; use the parameterless constructor and call LoadProjectData
            // yourself to get the message.
            LoadProjectData(inProjectID, 
                            out errorMessage);
        }

        #endregion

        #region "properties"

        //******************************************
        public List<SOProjectCustomFields> CustomFields
        {
            get
            {
                // Created on first use so callers can Clear and AddRange without a null check.
                if (mCustomFields == null)
                {
                    mCustomFields = new List<SOProjectCustomFields>();
                }
                return mCustomFields;
            }
        }

        //******************************************
        public List<SOHierarchy> Hierarchies
        {
            get
            {
                if (mHierarchies == null)
                {
                    mHierarchies = new List<SOHierarchy>();
                }
                return mHierarchies;
            }
        }

        //******************************************
        public ALVATRA.SOTransaction CurrSOTransaction
        {
            get { return mCurrSOTransaction; }
            set { mCurrSOTransaction = value; }
        }

        //******************************************
        public ALVATRA.SOProject Project
        {
            get { return mProject; }
        }

        //******************************************
        private ALVATRA.SOProject mProject;
        /// <summary>
        /// Gives Guid.Empty instead of throwing when no project has been loaded or created.
        /// </summary>
        public Guid ProjectID
        {
            get
            {
                if ( mProject != null)
                {
                    return mProject.ID;
                }
                return Guid.Empty;
            }
        }

        //******************************************
        public string ProjectName
        {
            get
            {
                if (mProject != null)
                {
                    return mProject.ProjectName;
                }
                return String.Empty;
            }
        }

        //******************************************
        public ASSurveyData GetLastSurveysData()
        {
            ASSurveyData data = null;
            if ((mSurveysDatasArr != null) &&
                (mSurveysDatasArr.Length > 0))
            {
                // Takes the entry added or replaced most recently at the end of the list; a
                // replaced entry keeps its old position, so it is not returned here unless it was
                // already last.
                data = mSurveysDatasArr[mSurveysDatasArr.Length - 1];
            }
            return data;
        }

        //******************************************
        public ASSurveyData[] SurveysDatas
        {
            get
            {
                return mSurveysDatasArr;   
            }
        }

        //******************************************
        public void Add(ASSurveyData inData)
        {
            // look for the correct index
            int idxExist = -1;
            // Stops at the first survey with the same CurrSurveyID, so each survey ID appears at
            // most once in the list.
            for (int iSurvey = 0; (idxExist == -1) && (iSurvey < mSurveysDatas.Count); iSurvey++)
            {
                if (mSurveysDatas[iSurvey].CurrSurveyID == inData.CurrSurveyID)
                {
                    idxExist = iSurvey;
                }
            }

            if(  idxExist != -1)
            {
                // Replaces the entry in place. For example, with surveys A and B stored, adding a
                // new B puts it at index 1 and the count stays 2.
                mSurveysDatas[idxExist] = inData;
            }
            else
            {
                // no exist => new survey data => add it!
                mSurveysDatas.Add(inData);
            }

            // Rebuilds the array after every change, so any array handed out earlier by
            // SurveysDatas is not updated.
            mSurveysDatasArr = mSurveysDatas.ToArray();

        }

        #endregion

        #region "private functions"

        //******************************************
        private void Init()
        {
            mSurveysDatas = new List<ASSurveyData>();
            mCurrSOTransaction = new SOTransaction();
            // Gives the default transaction a fixed DaysToRun; a successful LoadProjectData
            // replaces this object with the one the project manager returns.
            mCurrSOTransaction.DaysToRun = 1111111;
        }

        //******************************************
        private bool LoadProjectCustomFields(out string outErrorMessage)
        {
            bool res = false;
            try
            {
                ALVATRA.SOProjectCustomFields[] soProjectCF;
                // Needs mProject to be set already; a null result array makes AddRange throw, and
                // the catch turns that into the error message.
                res = Globals.ALVATRA.GetProjectCustomFields(mProject.ID,
                                                           out soProjectCF,
                                                           out outErrorMessage);
                CustomFields.Clear();
                CustomFields.AddRange(soProjectCF);
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }
            return res;
        }

        //******************************************
        private bool LoadProjectHierarchies(out string outErrorMessage)
        {
            bool res = false;
            try
            {
                ALVATRA.SOHierarchy[] soHier;
                // The true flag is passed on to the provider unchanged; the returned hierarchies
                // replace the whole list rather than being merged into it.
                res = Globals.ALVATRA.GetProjectHierarchies(mProject.ID,
                                                          true,
                                                          out soHier,
                                                          out outErrorMessage);
                Hierarchies.Clear();
                Hierarchies.AddRange(soHier);
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }
            return res;
        }

        //******************************************
        private int[] GetHieararchies()
        {
            List<int> hIds = new List<int>();
            // Reads the field, not the Hierarchies property, so the list must already exist from a
            // load, from CreateNewProject or from an earlier use of the property.
            foreach (SOHierarchy h in mHierarchies)
            {
                hIds.Add(h.ID);
            }
            return hIds.ToArray();
        }

        #endregion

        #region "interface functions"

        //******************************************
        public bool LoadHierarchiesData(out string outErrorMessage)
        {
            // Refreshes the current hierarchies by asking the provider for them again by their
            // IDs, and swaps the list for what comes back.
            bool res = false;
            outErrorMessage = String.Empty;
            try
            {
                ALVATRA.SOHierarchy[] soHiers;
                int[] hIds = GetHieararchies();
                if (hIds.Length > 0)
                {
                    res = Globals.ALVATRA.GetHierarchies(hIds,
                                                       true,
                                                       out soHiers,
                                                       out outErrorMessage);
                    Hierarchies.Clear();
                    Hierarchies.AddRange(soHiers);
                }
                else
                {
                    // With no hierarchies there is nothing to fetch, and this counts as success.
                    res = true;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }
            return res;
        }


        //******************************************
        public void LoadProjectData(Guid inProjectID,
                                    out string outErrorMessage)
        {
            outErrorMessage = String.Empty;
            ALVATRA.SOSurvey[] surveys = null;
            try
            {
                
                // Each step in the condition below runs only if every step before it succeeded, so
                // outErrorMessage holds the message of the last call made, normally the one that
                // failed.
                if (Globals.GetProjectByID(inProjectID, 
                                           out mProject, 
                                           out outErrorMessage))
                {
                    // load hierarchies
                    if ((mProject != null) &&
                        (LoadProjectHierarchies(out outErrorMessage)) &&
                        (LoadProjectCustomFields(out outErrorMessage)) &&
                        (mASProjectManager.GetProjectTransaction(mProject.ID, 
                                                                 out mCurrSOTransaction, 
                                                                 out outErrorMessage))&&
                        (mCurrSOTransaction != null) && 
                        (mASProjectManager.GetProjectSOSurveys(inProjectID,
                                                               out surveys,
                                                               out outErrorMessage))&&
                        (surveys != null))
                    {
                        // The fetched surveys array is not turned into survey data here; the list
                        // and its snapshot start empty, and Add fills them later.
                        mSurveysDatas = new List<ASSurveyData>();
                        mSurveysDatasArr = mSurveysDatas.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }
            
        }

        //******************************************
        public bool SaveProjectData(string inProjectName, 
                                    string inProjectDesc, 
                                    int inLocationID, 
                                    out string outErrorMessage)
        {
            // mProject must already be set by a load or a create, because these assignments run
            // outside any try block.
            mProject.ProjectName = inProjectName;
            mProject.Description = inProjectDesc;
            mProject.LocationID = inLocationID;
            return SaveProjectData(out outErrorMessage);
        }

        //******************************************
        public bool SaveProjectData(out string outErrorMessage)
        {
            bool res = false;
            outErrorMessage = String.Empty;
            try
            {
                // The assignment records whether UpdateProject succeeded; hierarchy IDs and custom
                // fields are only written after the project itself has been saved.
                if(res = Globals.ALVATRA.UpdateProject(mProject, 
                                                    out outErrorMessage))
                {
                    int[] hIds = GetHieararchies();
                    if (hIds.Length > 0)
                    {
                        // Skipped when there are no hierarchies, and in that case res keeps the
                        // result of UpdateProject.
                        res = Globals.ALVATRA.SetProjectHierarchies(mProject.ID,
                                                                    hIds,
                                                                    out outErrorMessage);
                    }
                    ALVATRA.SOProjectCustomFields[] customFields = mCustomFields.ToArray();
                    // The && skips the custom fields call if setting the hierarchies failed, so
                    // the result is true only when every step that ran succeeded.
                    res = res && Globals.ALVATRA.SetProjectCustomFields(mProject.ID,
                                                                     customFields,
                                                                     out outErrorMessage);
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return res;

        }

        //******************************************
        public bool DeleteProject(out string outErrorMessage)
        {
            bool res = false;
            outErrorMessage = String.Empty;
            try
            {
                if ((mProject != null) &&
                    (mProject.ID != Guid.Empty))
                {
                    // Deleting needs both the owning client ID and the project ID taken from the
                    // loaded project.
                    res = Globals.ALVATRA.DeleteProject(mProject.ClientID,
                                                            mProject.ID,
                                                            out outErrorMessage);
                }
                else
                {
                    // With no project, or one that has no ID, there is nothing to delete, and this
                    // is reported as success.
                    res = true;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }
            return res;
        }

        //******************************************
        public bool CreateNewProject(Guid inClientID,
                                     string inProjectName,
                                     out string outErrorMessage)
        {
            // Calls the full overload with an empty description, location 0 and flags 0.
            return CreateNewProject(inClientID,
                                    inProjectName,
                                    String.Empty,
                                    0,
                                    0,
                                    out outErrorMessage);
        }

        //******************************************
        public bool CreateNewProject(Guid inClientID,
                                     string inProjectName,
                                     string inProjectDesc,
                                     int inLocationID,
                                     int inProjectFlags,
                                     out string outErrorMessage)
        {
            bool res = false;
            outErrorMessage = String.Empty;
            try
            {
                // Creates the project under the STGAPI root folder and passes an empty array and
                // two empty strings for the settings this overload does not expose. Because
                // mProject is an out argument, it is overwritten even when the call returns false.
                if (Globals.ALVATRA.AddProject(inClientID,
                                     Globals.STGAPI.RootFolder,
                                     inProjectName,
                                     new string[0],
                                     String.Empty,
                                     String.Empty,
                                     inLocationID,
                                     inProjectDesc,
                                     inProjectFlags,
                                     out mProject,
                                     out outErrorMessage))
                {
                    // create hierarchies list
                    mHierarchies = new List<SOHierarchy>();
                    // create custom fields list
                    mCustomFields = new List<SOProjectCustomFields>();
                    // A new project has no hierarchies or custom fields yet, so the lists above
                    // start empty, and a later SaveProjectData writes no hierarchy IDs.
                    res = true;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }
            
            return res;
        }

        #endregion

    }
}
