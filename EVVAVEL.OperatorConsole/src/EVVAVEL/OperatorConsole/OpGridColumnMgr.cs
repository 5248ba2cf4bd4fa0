using System;
using System.Collections.Generic;
using SurveyToGo.ClientAPI.Helper;
using SurveyToGo.ClientInterface;
using EVVAVEL.OperatorConsole.Operations;

namespace EVVAVEL.OperatorConsole

{  
    /// <summary>
    /// This class holds and manages the common settings columns in the op Console.
    /// The columns are hold in app settings between sessions and between runs.
    /// 
    /// It supports that the number of the columns can be changed in any time
    /// </summary>
    public class OpGridColumnMgr
    {
        #region Singleton

        /// <summary>
        /// A singleton instance. Since it uses data that can not be used in constructor time,
        /// it is initialized by the app after login
        /// </summary>
        private static OpGridColumnMgr sInstance = new OpGridColumnMgr();

        /// <summary>
        /// Returns the singleton instance
        /// </summary>
        public static OpGridColumnMgr Instance { get { return sInstance; } }

        #endregion

        #region Private Members

        /// <summary>
        /// The API to init with
        /// </summary>
        private ISTGAPI mAPI;

        /// <summary>
        /// A cached grid of the columns differentiated by type and the two modes (with children and then without).
        /// this cache is cleared when the columns are changed using the set or clear methods
        /// </summary>
        private Dictionary<string, OpGridColumn[]> mColumns = new Dictionary<string, OpGridColumn[]>();

        #endregion

        #region Ctor

        /// <summary>
        /// Only a private ctor, for singleton only
        /// </summary>
        private OpGridColumnMgr()
        {

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initialization, when api is already known
        /// </summary>
        /// <param name="inAPI">The API of the operator console</param>
        public void Init(ISTGAPI inAPI)
        {
            mAPI = inAPI;
        }

        /// <summary>
        /// Creates a key string for supporting the cache dictionary
        /// </summary>
        private string CreateKey(bool inChildren, eOpGridMode inGridMode, Guid inProjectID)
        {
            // The key joins mode, children flag and project ID, so each combination is cached
            // apart; Guid.Empty is just another key value here.
            return inGridMode.ToString() + "_" + inChildren.ToString() + "_" + inProjectID.ToString();
        }
        
        /// <summary>
        /// The main function is getting the columns for a grid.
        /// It takes into account the number of columns, their visibility and order saved in the app settings.
        /// </summary>
        /// <param name="inProjectID">The project, if any, to build the column list for</param>
        /// <param name="inChildren">Returns whether it is a grid for a child grid</param>
        /// <param name="inGridMode">The grid's mode</param>
        public OpGridColumn[] GetGridColumns(Guid inProjectID, bool inChildren, eOpGridMode inGridMode)
        {
            OpGridColumn[] res = null;

            // The cache is not thread safe: the check and the Add below assume calls come from one
            // thread only.
            string key = CreateKey(inChildren, inGridMode, inProjectID);

            // build once and cache
            if (!mColumns.ContainsKey(key))
            {
                // default columns 
                OpGridColumn[] defaultCols = GetDefaultGridColumns(inChildren, inGridMode);

                // content from profile
                res = GetProfileColumns(inProjectID, inChildren, inGridMode);

                // A null array means nothing is saved for this profile type, so the defaults are
                // returned as they are, with no visibility filter.
                if (res != null)
                {
                    // merge with default items if needed
                    res = OpGridColumn.ExpandTo(res, defaultCols);
                    // Filtering comes after expanding, so default columns missing from the saved
                    // list are appended with their own Visible flag, which is true for every
                    // default column.
                    res = OpGridColumn.FilterVisible(res);
                }
                else
                {
                    // no result -> default
                    res = defaultCols;
                }

                // The cached array is handed out by reference, so a caller that changes a column
                // object changes the cache until the next Set or Clear.
                mColumns.Add(key, res);
            }
            else
            {
                // Later calls return the same array object until SetGridColumns or
                // ClearGridColumns empties the whole cache.
                res = mColumns[key];
            }
            return res;
        }

        /// <summary>
        /// Returns the profile settings type of the grid
        /// </summary>
        /// <param name="inChildren">Whether includes child subjects</param>
        /// <param name="inGridMode">Whether it is org or project</param>
        private eTALTALORGeneralSettings GetProfileType(bool inChildren, eOpGridMode inGridMode)
        {
            // Folder mode without children is the fallback for a mode value not handled below.
            eTALTALORGeneralSettings res = eTALTALORGeneralSettings.FolderOpGridColunnsNoChild;
            switch (inGridMode)
            {
                case eOpGridMode.Organization:
                    res = inChildren ? eTALTALORGeneralSettings.OrgOpGridColumnsWithChild : eTALTALORGeneralSettings.OrgOpGridColumnsNoChild;
                    break;
                case eOpGridMode.Project:
                    res = inChildren ? eTALTALORGeneralSettings.ProjectOpGridColumnsWithChild : eTALTALORGeneralSettings.ProjectOpGridColumnsNoChild;
                    break;
                case eOpGridMode.Folder:
                    res = inChildren ? eTALTALORGeneralSettings.FolderOpGridColunnsWithChild : eTALTALORGeneralSettings.FolderOpGridColunnsNoChild;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Gets the saved columns fron profile
        /// </summary>
        /// <param name="inProjectID">The relevant project</param>
        /// <param name="inChildren">Whether in include children entities</param>
        /// <param name="inGridMode">The grid mode (org, project etc.)</param>
        private OpGridColumn[] GetProfileColumns(Guid inProjectID, bool inChildren, eOpGridMode inGridMode)
        {
            Profile<eTALTALORGeneralSettings> prf = StaticUtils.GetProfile(inProjectID);
            
            eTALTALORGeneralSettings type = GetProfileType(inChildren, inGridMode);
            // The null default is what tells GetGridColumns and GetGridColumnsForEdit that nothing
            // was saved.
            return prf.GetArray<OpGridColumn>(type, null);
        }

        /// <summary>
        /// Unlike GetGridColumns, this builds a fresh list each time without caching or filtering,
        /// and appends every column type not yet listed so the editor can offer all of them; those
        /// extra ones start hidden.
        /// </summary>
        public OpGridColumn[] GetGridColumnsForEdit(Guid inProjectID, bool inChildren, eOpGridMode inGridMode)
        {
            OpGridColumn[] res = null;

            // default columns 
            OpGridColumn[] defaultCols = GetDefaultGridColumns(inChildren, inGridMode);

            // content from profile
            res = GetProfileColumns(inProjectID, inChildren, inGridMode);

            if (res != null)
            {
                // merge with default items if needed
                res = OpGridColumn.ExpandTo(res, defaultCols);
            }
            else
            {
                // no result -> default
                res = defaultCols;
            }

            // now, expand to include all possible columns
            res = OpGridColumn.ExpandTo(res, GetFullListGridColumns());

            return res;
        }

        /// <summary>
        /// Stores the columns in the app settings
        /// </summary>
        /// <param name="inProjectID">The relevant project</param>
        /// <param name="inChildren">Whether in include children entities</param>
        /// <param name="inGridMode">The grid mode (org, project etc.)</param>
        /// <param name="inColumns">The columns to store</param>
        public void SetGridColumns(Guid inProjectID, bool inChildren, eOpGridMode inGridMode, OpGridColumn[] inColumns)
        {
            ProfileEditBase prf = StaticUtils.GetProfileForEdit(inProjectID);

            eTALTALORGeneralSettings type = GetProfileType(inChildren, inGridMode);
            // The enum is cast to int because this edit API takes the raw settings index.
            prf.SetArray<OpGridColumn>((int)type, inColumns);
            // SaveValues runs before Profile.Save, which suggests the edited values are written
            // into the profile first and then persisted; keep this order.
            prf.SaveValues();
            prf.Profile.Save();

            // The cache is cleared for every key, not only this one, which is simpler and costs
            // only a rebuild on the next read.
            mColumns.Clear(); //reset cache
        }

        /// <summary>
        /// Clears the grid columns (making sure that the defaults are applied)
        /// </summary>
        /// <param name="inProjectID">The relevant project</param>
        /// <param name="inChildren">Whether in include children entities</param>
        /// <param name="inGridMode">The grid mode (org, project etc.)</param>
        public void ClearGridColumns(Guid inProjectID, bool inChildren, eOpGridMode inGridMode)
        {
            ProfileEditBase prf = StaticUtils.GetProfileForEdit(inProjectID);

            eTALTALORGeneralSettings type = GetProfileType(inChildren, inGridMode);
            // After the reset the profile yields no saved array, so the next GetGridColumns falls
            // back to the defaults.
            prf.ResetItem((int)type);
            prf.SaveValues();
            prf.Profile.Save();

            mColumns.Clear(); //reset cache
        }

        #endregion
        
        #region Default columns lists

        /// <summary>
        /// Organization mode, no children
        /// </summary>
        private static readonly OpGridColumn[] sOrgColumns = new OpGridColumn[] {
                new OpGridColumn(eOpGridColumnType.SubjectID, "Observation ID", -1), 
                new OpGridColumn(eOpGridColumnType.SurveyName, "Survey Name", -1), 
                new OpGridColumn(eOpGridColumnType.Test, -1),
                new OpGridColumn(eOpGridColumnType.SurveyorName, "Surveyor", -1), 
                new OpGridColumn(eOpGridColumnType.StatusName, "Current Status", -1), 
                new OpGridColumn(eOpGridColumnType.SurveyDisplayDeviceIndex, "Index", -1), 
                new OpGridColumn(eOpGridColumnType.LocationIDOrNum, "Location ID", -1), 
                new OpGridColumn(eOpGridColumnType.LocationName, "Location", -1), 
                new OpGridColumn(eOpGridColumnType.SubmitTime, -1), 
                new OpGridColumn(eOpGridColumnType.UploadTime, -1), 
                new OpGridColumn(eOpGridColumnType.RoundName, -1), 
                new OpGridColumn(eOpGridColumnType.VisitStart, -1), 
                new OpGridColumn(eOpGridColumnType.VisitEnd, -1), 
                new OpGridColumn(eOpGridColumnType.ScenarioName, -1), 
                new OpGridColumn(eOpGridColumnType.ExtRefNum, -1), 
                new OpGridColumn(eOpGridColumnType.Score, -1), 
                new OpGridColumn(eOpGridColumnType.Attachments, -1), 
                new OpGridColumn(eOpGridColumnType.Version, -1), 
                new OpGridColumn(eOpGridColumnType.ChildSubejctCount, "Child Subjects", -1),
                new OpGridColumn(eOpGridColumnType.TaskID, "Task ID", -1)};

        /// <summary>
        /// Organization mode, with children
        /// </summary>
        private static readonly OpGridColumn[] sOrgChildColumns = new OpGridColumn[] 
            {new OpGridColumn(eOpGridColumnType.SubjectID, "Observation ID", -1), 
                new OpGridColumn(eOpGridColumnType.SurveyName, "Survey Name", -1), 
                new OpGridColumn(eOpGridColumnType.Test, -1),
                new OpGridColumn(eOpGridColumnType.SurveyorName, "Surveyor", -1), 
                new OpGridColumn(eOpGridColumnType.StatusName, "Current Status", -1), 
                new OpGridColumn(eOpGridColumnType.SurveyDisplayDeviceIndex, "Index", -1), 
                new OpGridColumn(eOpGridColumnType.LocationIDOrNum, "Location ID", -1), 
                new OpGridColumn(eOpGridColumnType.LocationName, "Location", -1), 
                new OpGridColumn(eOpGridColumnType.SubmitTime, -1), 
                new OpGridColumn(eOpGridColumnType.UploadTime, -1), 
                new OpGridColumn(eOpGridColumnType.StatusName, -1), 
                new OpGridColumn(eOpGridColumnType.RoundName, -1), 
                new OpGridColumn(eOpGridColumnType.VisitStart, -1), 
                new OpGridColumn(eOpGridColumnType.VisitEnd, -1), 
                new OpGridColumn(eOpGridColumnType.ExtRefNum, -1), 
                new OpGridColumn(eOpGridColumnType.Score, -1), 
                new OpGridColumn(eOpGridColumnType.Attachments, -1), 
                new OpGridColumn(eOpGridColumnType.Version, -1), new OpGridColumn(eOpGridColumnType.TaskID, "Task ID", -1)};

        /// <summary>
        /// Project mode, no children
        /// </summary>
        private static readonly OpGridColumn[] sProjectColumns = new OpGridColumn[]
            {new OpGridColumn(eOpGridColumnType.SubjectID, "Observation ID", -1), 
                new OpGridColumn(eOpGridColumnType.SurveyName, "Survey Name", -1), 
                new OpGridColumn(eOpGridColumnType.Test, -1),
                new OpGridColumn(eOpGridColumnType.SurveyorName, "Surveyor", -1), 
                new OpGridColumn(eOpGridColumnType.StatusName, "Current Status", -1), 
                new OpGridColumn(eOpGridColumnType.SurveyDisplayDeviceIndex, "Index", -1), 
                new OpGridColumn(eOpGridColumnType.LocationIDOrNum, "Location ID", -1), 
                new OpGridColumn(eOpGridColumnType.LocationName, "Location", -1), 
                new OpGridColumn(eOpGridColumnType.SubmitTime, -1), 
                new OpGridColumn(eOpGridColumnType.UploadTime, -1), 
                new OpGridColumn(eOpGridColumnType.RoundName, -1), 
                new OpGridColumn(eOpGridColumnType.VisitStart, -1), 
                new OpGridColumn(eOpGridColumnType.VisitEnd, -1), 
                new OpGridColumn(eOpGridColumnType.ScenarioName, -1), 
                new OpGridColumn(eOpGridColumnType.ExtRefNum, -1), 
                new OpGridColumn(eOpGridColumnType.Score, -1), 
                new OpGridColumn(eOpGridColumnType.Attachments, -1), 
                new OpGridColumn(eOpGridColumnType.Version, -1), new OpGridColumn(eOpGridColumnType.TaskID, "Task ID", -1)};

        /// <summary>
        /// Project mode, with children
        /// </summary>
        private static readonly OpGridColumn[] sProjectChildColumns = new OpGridColumn[]
            {new OpGridColumn(eOpGridColumnType.SubjectID, "Observation ID", -1), 
                new OpGridColumn(eOpGridColumnType.SurveyName, "Survey Name", -1), 
                new OpGridColumn(eOpGridColumnType.Test, -1),
                new OpGridColumn(eOpGridColumnType.SurveyorName, "Surveyor", -1), 
                new OpGridColumn(eOpGridColumnType.StatusName, "Current Status", -1), 
                new OpGridColumn(eOpGridColumnType.SurveyDisplayDeviceIndex, "Index", -1), 
                new OpGridColumn(eOpGridColumnType.LocationIDOrNum, "Location ID", -1), 
                new OpGridColumn(eOpGridColumnType.LocationName, "Location", -1), 
                new OpGridColumn(eOpGridColumnType.SubmitTime, -1), 
                new OpGridColumn(eOpGridColumnType.UploadTime, -1), 
                new OpGridColumn(eOpGridColumnType.StatusName, -1), 
                new OpGridColumn(eOpGridColumnType.RoundName, -1), 
                new OpGridColumn(eOpGridColumnType.VisitStart, -1), 
                new OpGridColumn(eOpGridColumnType.VisitEnd, -1), 
                new OpGridColumn(eOpGridColumnType.ExtRefNum, -1), 
                new OpGridColumn(eOpGridColumnType.Score, -1), 
                new OpGridColumn(eOpGridColumnType.Attachments, -1), 
                new OpGridColumn(eOpGridColumnType.Version, -1), 
                new OpGridColumn(eOpGridColumnType.ChildSubejctCount, "Child Subjects", -1), new OpGridColumn(eOpGridColumnType.TaskID, "Task ID", -1)};

        /// <summary>
        /// Folder mode, no children
        /// </summary>
        private static readonly OpGridColumn[] sFolderColumns = new OpGridColumn[] 
            {new OpGridColumn(eOpGridColumnType.SubjectID, "Observation ID", -1), 
                new OpGridColumn(eOpGridColumnType.SurveyName, "Survey Name", -1), 
                new OpGridColumn(eOpGridColumnType.Test, -1),
                new OpGridColumn(eOpGridColumnType.SurveyorName, "Surveyor", -1), 
                new OpGridColumn(eOpGridColumnType.StatusName, "Current Status", -1), 
                new OpGridColumn(eOpGridColumnType.SurveyDisplayDeviceIndex, "Index", -1), 
                new OpGridColumn(eOpGridColumnType.UserUnique, -1), 
                new OpGridColumn(eOpGridColumnType.Name, -1), 
                new OpGridColumn(eOpGridColumnType.SubmitTime, -1), 
                new OpGridColumn(eOpGridColumnType.UploadTime, -1), 
                new OpGridColumn(eOpGridColumnType.VisitStart, -1), 
                new OpGridColumn(eOpGridColumnType.VisitEnd, -1), 
                new OpGridColumn(eOpGridColumnType.ScenarioName, -1), 
                new OpGridColumn(eOpGridColumnType.Score, -1), 
                new OpGridColumn(eOpGridColumnType.Attachments, -1), 
                new OpGridColumn(eOpGridColumnType.Version, -1), 
                new OpGridColumn(eOpGridColumnType.ChildSubejctCount, "Child Subjects", -1), new OpGridColumn(eOpGridColumnType.TaskID, "Task ID", -1)};

        /// <summary>
        /// Folder mode, with children
        /// </summary>
        private static readonly OpGridColumn[] sFolderChildColumns = new OpGridColumn[]
            {new OpGridColumn(eOpGridColumnType.SubjectID, "Observation ID", -1), 
                new OpGridColumn(eOpGridColumnType.SurveyName, "Survey Name", -1), 
                new OpGridColumn(eOpGridColumnType.Test, -1),
                new OpGridColumn(eOpGridColumnType.SurveyorName, "Surveyor", -1), 
                new OpGridColumn(eOpGridColumnType.StatusName, "Current Status", -1), 
                new OpGridColumn(eOpGridColumnType.SurveyDisplayDeviceIndex, "Index", -1),
                new OpGridColumn(eOpGridColumnType.SubmitTime, -1), 
                new OpGridColumn(eOpGridColumnType.UploadTime, -1), 
                new OpGridColumn(eOpGridColumnType.StatusName, -1), 
                new OpGridColumn(eOpGridColumnType.RoundName, -1), 
                new OpGridColumn(eOpGridColumnType.VisitStart, -1), 
                new OpGridColumn(eOpGridColumnType.VisitEnd, -1), 
                new OpGridColumn(eOpGridColumnType.Score, -1), 
                new OpGridColumn(eOpGridColumnType.Attachments, -1), 
                new OpGridColumn(eOpGridColumnType.Version, -1), new OpGridColumn(eOpGridColumnType.TaskID, "Task ID", -1)};

        #endregion

        /// <summary>
        /// Gets the default columns of a grid. 
        /// It takes into account the grid mode and the date columns settings in
        /// the Operational UI Environment settings
        /// </summary>
        /// <param name="inChildren">Whether is it with children</param>
        /// <param name="inGridMode">The mode (org, project etc.)</param>
        private OpGridColumn[] GetDefaultGridColumns(bool inChildren, eOpGridMode inGridMode)
        {
            List<OpGridColumn> res = new List<OpGridColumn>();
            // This starting value keeps all four date columns, but every handled mode replaces it;
            // it only applies to a mode not listed below.
            eSubjectExecutionDateColumns settings = eSubjectExecutionDateColumns.SubmitTime | eSubjectExecutionDateColumns.UploadTime | eSubjectExecutionDateColumns.VisitStart | eSubjectExecutionDateColumns.VisitEnd;
            OpGridColumn[] columns = null;

            switch (inGridMode)
            {
                case eOpGridMode.Organization:
                    columns = inChildren ? sOrgChildColumns : sOrgColumns;
                    settings = CommonSettings.OrgColumnDateForGrid;
                    break;
                case eOpGridMode.Project:
                    columns = inChildren ? sProjectChildColumns : sProjectColumns;
                    settings = CommonSettings.ProjectColumnDateForGrid;
                    break;
                case eOpGridMode.Folder:
                    // Folder mode reads the project date setting, since there is no folder
                    // setting.
                    columns = inChildren ? sFolderChildColumns : sFolderColumns;
                    settings = CommonSettings.ProjectColumnDateForGrid;
                    break;
            }

            int index = 0;
            bool bAdd;
            OpGridColumn col2add;

            // The columns variable stays null for a mode not handled above, and this loop would
            // then throw.
            foreach (OpGridColumn col in columns)
            {
                bAdd = true;

                // Each date column is dropped when its flag is missing from the settings mask; the
                // other column types always pass.
                if (col.ColumnType == eOpGridColumnType.SubmitTime && (settings & eSubjectExecutionDateColumns.SubmitTime) == 0)
                {
                    bAdd = false;
                }
                if (col.ColumnType == eOpGridColumnType.UploadTime && (settings & eSubjectExecutionDateColumns.UploadTime) == 0)
                {
                    bAdd = false;
                }
                if (col.ColumnType == eOpGridColumnType.VisitEnd && (settings & eSubjectExecutionDateColumns.VisitEnd) == 0)
                {
                    bAdd = false;
                }
                if (col.ColumnType == eOpGridColumnType.VisitStart && (settings & eSubjectExecutionDateColumns.VisitStart) == 0)
                {
                    bAdd = false;
                }

                if (bAdd)
                {
                    // Copies are made so that callers never change the static default arrays.
                    col2add = new OpGridColumn(col);
                    res.Add(col2add);
                    // Order counts only the kept columns, so it stays dense: with UploadTime
                    // removed, SubmitTime keeps order 8 and the next kept column gets 9.
                    col2add.Order = index++;
                }
            }

            return res.ToArray();
        }


        /// <summary>
        /// Returns the name of the column by the deafult
        /// </summary>
        /// <param name="inCol">The column inquired about</param>
        static string GetDefaultColumnName(eOpGridColumnType inCol)
        {
            // Types without a case here fall back to the enum member name.
            string res = inCol.ToString();
            switch (inCol)
            {
                case eOpGridColumnType.SubjectID:
                    res = "Observation ID";
                    break;
                case eOpGridColumnType.SurveyName:
                    res = "Survey Name";
                    break;
                case eOpGridColumnType.SurveyorName:
                    res = "Surveyor";
                    break;
                case eOpGridColumnType.LocationName:
                    res = "Location";
                    break;
                case eOpGridColumnType.LocationIDOrNum:
                    res = "Location ID";
                    break;
                case eOpGridColumnType.ChildSubejctCount:
                    res = "Child Subjects";
                    break;
                case eOpGridColumnType.SurveyDisplayDeviceIndex:
                    res = "Index";
                    break;
                case eOpGridColumnType.StatusName:
                    res = "Current Status";
                    break;
                case eOpGridColumnType.DisplayDeviceIndex:
                    res = "Global Index";
                    break;
            }
            return res;
        }

        /// <summary>
        /// Returns the default index of a column
        /// </summary>
        /// <param name="inCol">The colmun type</param>
        static int GetDefaultColumnIndex(eOpGridColumnType inCol)
        {
            // The default index is the enum value, apart from the overrides below.
            int res = (int)inCol;
            switch (inCol)
            {
                case eOpGridColumnType.Test:
                    res = 2;
                    break;
                case eOpGridColumnType.SurveyDisplayDeviceIndex:
                    res = 1;
                    break;
                case eOpGridColumnType.LocationIDOrNum:
                    // This puts Location ID straight after Location, whatever value LocationName
                    // has.
                    res = GetDefaultColumnIndex(eOpGridColumnType.LocationName) + 1;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Gets a full list of columns and their default index
        /// </summary>
        public static OpGridColumn[] GetFullListGridColumns()
        {
            List<OpGridColumn> res = new List<OpGridColumn>();
            OpGridColumn newCol;

            foreach (eOpGridColumnType type in Enum.GetValues(typeof(eOpGridColumnType)))
            {
                // Last is a sentinel member, not a real column, so it is skipped.
                if (type != eOpGridColumnType.Last)
                {
                    newCol = new OpGridColumn(type, GetDefaultColumnName(type), GetDefaultColumnIndex(type));
                    // Added columns start hidden, so expanding an editor list never shows new
                    // columns until the user turns them on.
                    newCol.Visible = false;
                    res.Add(newCol);
                }
            }
            return res.ToArray();
        }
    }
}
