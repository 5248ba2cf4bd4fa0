/*
 * Edits a survey's scores. The left list holds the scores, and the grid shows the parts of the
 * selected score (questions or other scores) with editable integer weights and computed percentage
 * shares. MyInit must run first: it loads the scores into lstScores and mScores, then builds one
 * DataTable per score in mScorePartsTables, keyed by ScoreID. Selecting a score binds its table to
 * the grid; adding or removing parts changes both Score.ScoreParts and that table, and RefreshGrid
 * then recomputes the percentages. Weight edits are copied back into the ScorePart objects. The
 * mHandle flags mute event handlers while the code itself changes the list or the text boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using SurveyToGo.ControlLib;

using SPSGWrap;

namespace SurveyToGo.Builder.Scores
{
    /// <summary>
    /// Wraps a Score as a list entry. ToString gives the text that lstScores shows. The two ID
    /// getters split the score's parts by type, so the add-part dialogs can be told which children
    /// the score already holds.
    /// </summary>
    internal class ScoreItem
    {
        public Score Score;

        public ScoreItem(Score inScore) 
        {
            Score = inScore;
        }

        /// <summary>
        /// An empty name is shown as "No name". Name is read without a null check.
        /// </summary>
        public override string ToString()
        {
            return Score.Name.Length > 0 ? Score.Name : "No name";
        }

        /// <summary>
        /// Returns the ChildID of each Question-type part, in ScoreParts order. Duplicates are kept
        /// as they appear.
        /// </summary>
        public List<int> GetQuestionIDs()
        {
            List<int> outIDs = new List<int>();
            foreach (ScorePart sc in Score.ScoreParts)
            {
                if (sc.ScorePartType == eScorePartType.Question)
                {
                    outIDs.Add(sc.ChildID);
                }
            }
            return outIDs;
        }

        /// <summary>
        /// Same as GetQuestionIDs but for Score-type parts, whose ChildID is another score's
        /// ScoreID.
        /// </summary>
        public List<int> GetScoreIDs()
        {
            List<int> outIDs = new List<int>();
            foreach (ScorePart sc in Score.ScoreParts)
            {
                if (sc.ScorePartType == eScorePartType.Score)
                {
                    outIDs.Add(sc.ChildID);
                }
            }
            return outIDs;
        }
    }

    public partial class ScoresControl : UserControl
    {
        #region Types
        /// <summary>
        /// Column layout of every score-parts table. Each member's value is the column index used
        /// to build the table, read rows and find grid columns, so the order must match sTexts,
        /// sTypets and sExpressions. Last is the column count (18), not a column.
        /// </summary>
        private enum eScorePartsCol
        {
            ParentId = 0,
            QuestionIdx,
            QuestionID,
            QuestionText,
            ChapterText,
            ScoreID,
            ScoreName,
            Weight,
            WeightPerctg,
            WeightPerctgInCat,
            ScoreCatWeight,
            ScoreCatWeightPerctg,
            ScoreCatName,
            ScoreCatID,
            ScoreCatIdx,
            CatGroupName,
            IsCatGroup,
            IsHiddenInReports,
            Last
        }
        #endregion

        #region Const
        protected const float kPercentageDerltaAllow = 1.0f; //1 percentage
        /// <summary>
        /// Two decimals and a percent sign; for example, 45 is formatted as "45.00%".
        /// </summary>
        private const string kPerctFmt = "{0:F2}%";
        #endregion

        #region Private members
        /// <summary>
        /// Column captions shown as grid headers, indexed by eScorePartsCol.
        /// </summary>
        private static string[] sTexts;
        /// <summary>
        /// Column data types, indexed by eScorePartsCol. Weight is int, so typed weights must parse
        /// as integers.
        /// </summary>
        private static Type[] sTypets;
        /// <summary>
        /// Optional DataColumn expressions per column. A null entry means a plain stored column.
        /// </summary>
        private static string[] sExpressions;
        #endregion

        #region Protected members
        /// <summary>
        /// The Score objects behind lstScores. GetScoreByID searches only this list, so a score
        /// missing here cannot be resolved as a part or as a parent.
        /// </summary>
        protected List<Score> mScores = new List<Score>();
        protected Survey mSurvey;
        protected SurveyEngine mEngine;
        /// <summary>
        /// One parts table per ScoreID. The grid binds directly to the selected score's table, so
        /// grid edits land in that table.
        /// </summary>
        protected Dictionary<int, DataTable> mScorePartsTables = new Dictionary<int, DataTable>();
        /// <summary>
        /// When false, the Leave handler of the name boxes does nothing. InitScores clears it while
        /// loading.
        /// </summary>
        protected bool mHandleScorePropertyChangeEvents = true;
        /// <summary>
        /// When false, list selection changes do not rebind the grid. It is cleared while code
        /// moves or reinserts list items itself.
        /// </summary>
        protected bool mHandleLstScoreIdxChange = true;
        /// <summary>
        /// Set by every user action handler and only read through IsDirty; nothing in this control
        /// resets it.
        /// </summary>
        protected bool mDirty = false;
        #endregion

        #region Initialization
        /// <summary>
        /// Builds the column metadata once, shared by all instances. Each array length is
        /// (int)eScorePartsCol.Last.
        /// </summary>
        static ScoresControl()
        {
            sTexts = new string[(int)eScorePartsCol.Last] {
                "ParentID",
                "QuestionIdx",
                "QuestionID",
                "QuestionText", 
                "ChapterText",
                "ScoreID",
                "ScoreName",
                "Weight",
                "Weight%",
                "Weight% in Category",
                "ScoreCatWeight",
                "Cateogry Weight%",
                "ScoreCatName",
                "ScoreCatID",
                "ScoreCatIdx",
                "Category",
                "IsCatGroup",
                "Hidden In Reports"};

            sTypets = new Type[(int)eScorePartsCol.Last] {
                typeof(int),
                typeof(int),
                typeof(int),
                typeof(string),
                typeof(string),
                typeof(int),
                typeof(string),
                typeof(int),
                typeof(string),
                typeof(string),
                typeof(int),
                typeof(string),
                typeof(string),
                typeof(int),
                typeof(int),
                typeof(string),
                typeof(bool),
                typeof(bool)};

            sExpressions = new string[(int)eScorePartsCol.Last];
            // CatGroupName is computed as ScoreCatName + ' (' + ScoreCatWeightPerctg + ')', for
            // example "Service (60.00%)". The expression refers to columns by their enum names,
            // which match because GetScorePartsTable names each column with the enum's ToString.
            sExpressions[(int)eScorePartsCol.CatGroupName] = 
                string.Format("{0} + ' ('+{1}+')'", eScorePartsCol.ScoreCatName, eScorePartsCol.ScoreCatWeightPerctg);
        }

        /// <summary>
        /// Hands the grid the two callbacks that identify category header rows and supply their
        /// text.
        /// </summary>
        public ScoresControl()
        {
            InitializeComponent();
            dgScoreItems.Init(IsGroupHeader, GetGroupText);
        }

        private bool mShowQAScore = false;
        /// <summary>
        /// Must be set before MyInit. InitScores passes it to GetScores and uses it to decide
        /// whether to create a QA score.
        /// </summary>
        public bool ShowQAScore
        {
            get
            {
                return mShowQAScore;
            }
            set
            {
                mShowQAScore = value;
            }
        }

        /// <summary>
        /// Shows or hides the button that adds another score as a part.
        /// </summary>
        public bool ShowAddScoreScorePart
        {
            get
            {
                return btnAddScoreToParts.Visible;
            }
            set
            {
                btnAddScoreToParts.Visible = value;
            }
        }

        /// <summary>
        /// Collapses the left panel that holds the score list and its add and remove buttons.
        /// </summary>
        public bool ShowSelectScore
        {
            get
            {
                return !splcMain.Panel1Collapsed;
            }
            set
            {
                splcMain.Panel1Collapsed = !value;
            }
        }



        /// <summary>
        /// Collapses the bottom panel that holds the score and report name boxes.
        /// </summary>
        public bool ShowScoreProps
        {
            get
            {
                return !splcScore.Panel2Collapsed;
            }
            set
            {
                splcScore.Panel2Collapsed = !value;
            }
        }

        public bool ShowExportButton
        {
            get
            {
                return btnExport.Visible;
            }
            set
            {
                btnExport.Visible = value;
            }
        }

        /// <summary>
        /// Walks lstScores in display order and, as a side effect, rewrites each Score.ItemOrder to
        /// its position (0, 1, 2 and so on). Reading this property therefore stores any up or down
        /// reordering into the scores.
        /// </summary>
        public Score[] Scores
        {
            get
            {
                List<Score> outScores = new List<Score>();
                int order = 0;
                foreach (ScoreItem it in lstScores.Items)
                {
                    it.Score.ItemOrder = order++;
                    outScores.Add(it.Score);
                }
                return outScores.ToArray();
            }
        }
        #endregion

        /// <summary>
        /// The order matters. InitScores must fill lstScores first, because SetScorePartTables
        /// iterates the Scores property, which reads lstScores.
        /// </summary>
        public void MyInit(SurveyEngine inEngine)
        {
            mEngine = inEngine;
            mSurvey = mEngine.Survey;

            InitScores();
            SetScorePartTables();

            // In QA mode, selecting index 0 fires SelectedIndexChanged, which binds the first
            // score's names and parts.
            if (mShowQAScore)
            {
                lstScores.SelectedIndex = 0;
            }
            
        }

        #region Private functions

        #region Init
        /// <summary>
        /// Loads the scores into the list and mScores. It returns false if anything throws; the
        /// exception is discarded and items added before the failure stay.
        /// </summary>
        private bool InitScores()
        {
            bool start = false;

            // Muted so that loading does not trigger property-change handling.
            mHandleScorePropertyChangeEvents = false;

            mScores.Clear();
            try
            {
                // Called before the survey's scores are read.
                mEngine.MakeRootScore();
                Score[] scores = mSurvey.Scores.GetScores(mShowQAScore);
                foreach (Score s in scores)
                {
                    lstScores.Items.Add(new ScoreItem(s));
                    mScores.Add(s);
                }
                {
                    // In QA mode with no scores found, a QA score is created in memory with the
                    // survey's next score ID and listed like a loaded one.
                    if (scores.Length == 0 && mShowQAScore)
                    {
                        Score s = new Score(mSurvey);
                        s.IsRoot = false;
                        s.Name = "_QA Score";
                        s.ScoreID = mSurvey.GetNextScoreID();
                        s.SurveyID = mSurvey.ID;
                        s.IsQA = true;
                        lstScores.Items.Add(new ScoreItem(s));
                        mScores.Add(s);
                    }
                    start = true;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            mHandleScorePropertyChangeEvents = true;

            return start;
        }

        /// <summary>
        /// Rebuilds every score's parts table from the Score objects. A repeated ScoreID makes
        /// Dictionary.Add throw; the error is shown and the tables built so far stay. Returns true
        /// only when all tables were built.
        /// </summary>
        private bool SetScorePartTables()
        {
            bool outItem = false;
            try
            {
                mScorePartsTables.Clear();
                DataTable dt = null;
                foreach (Score sc in Scores)
                {
                    dt = GetScorePartsTable(sc);
                    dt.TableName = sc.Name;
                    mScorePartsTables.Add(sc.ScoreID, dt);
                }
                outItem = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Could not get the score parts.\r\nError:[{0}]", ex.ToString()), "Error");
            }

            return outItem;
        }

        /// <summary>
        /// Linear search of mScores. Returns the first score with the ID, or null if none has it.
        /// </summary>
        private Score GetScoreByID(int inScoreID)
        {
            return mScores.Find(delegate(Score s)
            {
                return (s.ScoreID == inScoreID);
            });
        }

        /// <summary>
        /// Builds the parts table for one score. All columns are read-only except Weight, so only
        /// weights can be edited in the grid.
        /// </summary>
        private DataTable GetScorePartsTable(Score inScore)
        {
            DataTable dt = new DataTable();
            
            //Add columns
            for (int i = 0; i < (int)eScorePartsCol.Last; i++)
            {
                if (sExpressions[i] == null)
                {
                    dt.Columns.Add(((eScorePartsCol)i).ToString(), sTypets[i]).Caption = sTexts[i];
                }
                else
                {
                    dt.Columns.Add(((eScorePartsCol)i).ToString(), sTypets[i], sExpressions[i]).Caption = sTexts[i];
                }
                
                dt.Columns[i].ReadOnly = true;
            }

            dt.Columns[(int)eScorePartsCol.Weight].ReadOnly = false;
            // The key (QuestionID, ScoreID, IsCatGroup, ScoreCatID) allows one row per child.
            // Question rows carry ScoreID -1, score rows carry QuestionID -1, and headers carry
            // both as -1 with IsCatGroup true. Adding the same question or score twice therefore
            // raises the ConstraintException that the add methods catch.
            dt.PrimaryKey = new DataColumn[]{
                dt.Columns[(int)eScorePartsCol.QuestionID],
                dt.Columns[(int)eScorePartsCol.ScoreID],
                dt.Columns[(int)eScorePartsCol.IsCatGroup],
                dt.Columns[(int)eScorePartsCol.ScoreCatID]};

            DataRow dr;
            // Header rows are built only when at least one part comes from a weighted category. In
            // that case, uncategorized parts (category -1) get a "None" header made with a null
            // chapter.
            bool hasCats = HasScoreCats(inScore);
            // Starts at -2 so the first part's category, even -1, always counts as new.
            int lastCat = -2;
            int cat;
            Chapter scoringChapter;
            DataRow catDr;
            foreach (ScorePart scPart in inScore.ScoreParts)
            {
                dr = dt.NewRow();
                GetScorePartRow(dr, scPart, out cat, out scoringChapter);

                // The cat != lastCat test skips the table scan for consecutive parts of one
                // category. HasScoreCat still catches a category seen earlier but not just before.
                // Each header goes in before its first part; the display order comes from the
                // sort, not from insertion.
                if (hasCats && cat != lastCat && !HasScoreCat(dt, cat))
                {
                    lastCat = cat;

                    catDr = dt.NewRow();
                    CreateNewScoreCatRow(catDr, scoringChapter);

                    dt.Rows.Add(catDr);
                }

                dt.Rows.Add(dr);
            }

            // Marks every row as unchanged, so a later RejectChanges (Undo) goes back to this
            // state at the earliest.
            dt.AcceptChanges();

            // Sorts by category index, puts each header before its parts (IsCatGroup true sorts
            // first under DESC), then orders by one-based question number. The "None" category has
            // index -1, so it comes before chapter categories.
            dt.DefaultView.Sort = string.Format("{0}, {1} DESC, {2}", 
                eScorePartsCol.ScoreCatIdx.ToString(),
                eScorePartsCol.IsCatGroup,
                eScorePartsCol.QuestionIdx);
            return dt;
        }

        /// <summary>
        /// Fills a category header row. With a chapter, the row's Weight shows the chapter's
        /// CatWeight. With null, it becomes the "None" header: category -1, ScoreCatWeight -1 and
        /// Weight 1.
        /// </summary>
        private void CreateNewScoreCatRow(DataRow ioRow, Chapter inScoringChapter)
        {
            ioRow[(int)eScorePartsCol.ParentId] = -1;
            // An empty string rather than null, so CatGroupName has text before any percentages
            // are computed.
            ioRow[(int)eScorePartsCol.ScoreCatWeightPerctg] = string.Empty;

            if (inScoringChapter != null)
            {
                ioRow[(int)eScorePartsCol.Weight] = inScoringChapter.CatWeight;
                ioRow[(int)eScorePartsCol.ScoreCatIdx] = inScoringChapter.Idx;
                ioRow[(int)eScorePartsCol.ScoreCatID] = inScoringChapter.ID;
                ioRow[(int)eScorePartsCol.ScoreCatName] = inScoringChapter.Name;
                ioRow[(int)eScorePartsCol.ScoreCatWeight] = inScoringChapter.CatWeight;
            }
            else
            {
                ioRow[(int)eScorePartsCol.ScoreCatIdx] = -1;
                ioRow[(int)eScorePartsCol.ScoreCatID] = -1;
                ioRow[(int)eScorePartsCol.ScoreCatName] = "None";
                ioRow[(int)eScorePartsCol.ScoreCatWeight] = -1;
                ioRow[(int)eScorePartsCol.Weight] = 1;
            }
            
            // Both child IDs are -1 so headers of different categories differ in the key only by
            // ScoreCatID.
            ioRow[(int)eScorePartsCol.ScoreID] = -1;
            ioRow[(int)eScorePartsCol.QuestionID] = -1;
            ioRow[(int)eScorePartsCol.IsCatGroup] = true;
        }

        private bool HasScoreCat(DataTable inTable, int inID)
        {
            // True when the table has a header row for category inID.
            return (null != GetScoreCat(inTable, inID, true));
        }

        private bool HasScoreCatRows(DataTable inTable, int inID)
        {
            // True when the table still has at least one part row in category inID.
            return (null != GetScoreCat(inTable, inID, false));
        }

        /// <summary>
        /// Scans the rows in table order for ScoreCatID equal to inID. inHead picks a header row,
        /// otherwise a part row. Returns the first match, or null.
        /// </summary>
        private DataRow GetScoreCat(DataTable inTable, int inID, bool inHead)
        {
            DataRow outRow = null;

            foreach (DataRow row in inTable.Rows)
            {
                if ((int)row[(int)eScorePartsCol.ScoreCatID] == inID)
                {
                    if ((inHead && (bool)row[(int)eScorePartsCol.IsCatGroup])
                        || (!inHead && !(bool)row[(int)eScorePartsCol.IsCatGroup]))
                    {
                        outRow = row;
                        break;
                    }
                }
            }

            return outRow;
        }

        /// <summary>
        /// True if any header belongs to a real category. A lone "None" header (ID -1) does not
        /// count.
        /// </summary>
        private bool HasScoreCats(DataTable inTable)
        {
            bool outHave = false;

            foreach (DataRow row in inTable.Rows)
            {
                if ((bool)row[(int)eScorePartsCol.IsCatGroup] && (int)row[(int)eScorePartsCol.ScoreCatID] != -1)
                {
                    outHave = true;
                    break;
                }
            }

            return outHave;
        }

        /// <summary>
        /// True if any question part of the score lies in a scoring chapter with a category weight.
        /// </summary>
        private bool HasScoreCats(Score inScore)
        {
            bool outHave = false;

            foreach (ScorePart part in inScore.ScoreParts)
            {
                if (PartIsFromCat(part))
                {
                    outHave = true;
                    break;
                }
            }

            return outHave;
        }

        /// <summary>
        /// Score parts, and question parts whose question no longer exists, are never from a
        /// category.
        /// </summary>
        private bool PartIsFromCat(ScorePart inPart)
        {
            bool outIs = false;

            if (inPart.ScorePartType == eScorePartType.Question)
            {
                Question question = mSurvey.Questions.GetQuestionByID(inPart.ChildID);
                if (question != null)
                {
                    outIs = (question.ScoringChapter != null && question.ScoringChapter.ScoreCatHasWeight);
                }
            }

            return outIs;
        }

        /// <summary>
        /// Fills a part row from a ScorePart and returns true only if the referenced question or
        /// score was found. The out values carry the question's scoring chapter and its ID only
        /// when that chapter has a category weight; otherwise they are null and -1.
        /// </summary>
        private bool GetScorePartRow(DataRow ioRow, ScorePart inScorePart, out int outScoringChapterID, out Chapter outScoringChapter)
        {
            bool outRead = false;

            ioRow[(int)eScorePartsCol.ParentId] = inScorePart.ScoreID;
            ioRow[(int)eScorePartsCol.Weight] = inScorePart.Weight;

            outScoringChapterID = -1;
            outScoringChapter = null;
            ioRow[(int)eScorePartsCol.IsHiddenInReports] = false;

            if (inScorePart.ScorePartType == eScorePartType.Question)
            {
                int id = inScorePart.ChildID;
                Question question = mSurvey.Questions.GetQuestionByID(id);
                if (question != null)
                {
                    Chapter ch = question.ScoringChapter;

                    if (ch != null && ch.ScoreCatHasWeight)
                    {
                        outScoringChapter = ch;
                        outScoringChapterID = ch.ID;
                        ioRow[(int)eScorePartsCol.ScoreCatIdx] = ch.Idx;
                        ioRow[(int)eScorePartsCol.ScoreCatID] = ch.ID;
                        ioRow[(int)eScorePartsCol.ScoreCatName] = ch.Name;
                        ioRow[(int)eScorePartsCol.ScoreCatWeight] = ch.CatWeight;
                    }
                    else
                    {
                        ioRow[(int)eScorePartsCol.ScoreCatIdx] = -1;
                        ioRow[(int)eScorePartsCol.ScoreCatID] = -1;
                        ioRow[(int)eScorePartsCol.ScoreCatName] = "None";
                        ioRow[(int)eScorePartsCol.ScoreCatWeight] = -1;
                    }

                    // Stored one-based: mIdx 0 is shown as 1. The duplicate message in
                    // AddQuestionPart uses the same +1.
                    ioRow[(int)eScorePartsCol.QuestionIdx] = question.mIdx + 1;
                    ioRow[(int)eScorePartsCol.QuestionID] = question.ID;
                    ioRow[(int)eScorePartsCol.QuestionText] = question.ReportText;
                    ioRow[(int)eScorePartsCol.ChapterText] = question.Chapter != null ?
                        question.Chapter.FullPathExcludingRoot : string.Empty;

                    // Feeds outHasInvisible in CalculateWeightPercentageColumn, which shows
                    // lblHiddenQuestions.
                    ioRow[(int)eScorePartsCol.IsHiddenInReports] = question.DoNotReportAll || question.DoNotIncludeAsVisit;

                    outRead = true;
                }
                else
                {
                    // For a missing question, ScoreCatName and ScoreCatWeight stay null.
                    // QuestionIdx is -1, not null, so GetScorePartFromRow still treats the row as
                    // a question part, and its weight goes down the raw-weight branch of the
                    // percentage calculation. QuestionID keeps the child ID so the row still
                    // matches its part.
                    ioRow[(int)eScorePartsCol.ScoreCatIdx] = -1;
                    ioRow[(int)eScorePartsCol.ScoreCatID] = -1;
                    ioRow[(int)eScorePartsCol.QuestionIdx] = -1;
                    ioRow[(int)eScorePartsCol.QuestionID] = id;
                    ioRow[(int)eScorePartsCol.QuestionText] = "Question does not exist!";
                    ioRow[(int)eScorePartsCol.ChapterText] = string.Empty;
                }

                ioRow[(int)eScorePartsCol.ScoreID] = -1;
            }
            else
            {
                // Score parts always get category -1 with ScoreCatWeight 1. QuestionIdx stays
                // null, which is how GetScorePartFromRow and SyncScorePartsWithTable tell a score
                // part from a question part.
                int id = inScorePart.ChildID;
                Score score = GetScoreByID(id);

                ioRow[(int)eScorePartsCol.ScoreCatID] = -1;
                ioRow[(int)eScorePartsCol.ScoreCatIdx] = -1;
                ioRow[(int)eScorePartsCol.ScoreCatName] = "None";
                ioRow[(int)eScorePartsCol.ScoreCatWeight] = 1;
                if(score != null)
                {
                    ioRow[(int)eScorePartsCol.ScoreID] = score.ScoreID;
                    ioRow[(int)eScorePartsCol.ScoreName] = score.Name;
                    outRead = true;
                }
                else
                {
                    // The missing score's ID is kept so the row still keys and matches its
                    // ScorePart.
                    ioRow[(int)eScorePartsCol.ScoreID] = id;
                    ioRow[(int)eScorePartsCol.ScoreName] = "Score does not exist!";
                }

                ioRow[(int)eScorePartsCol.QuestionID] = -1;
            }

            ioRow[(int)eScorePartsCol.IsCatGroup] = false;

            return outRead;
        }

        /// <summary>
        /// Recalculates the percentages. Only when that succeeds does it update the hidden-question
        /// warning and show the "in category" column. The grid columns are found by index, so the
        /// table must already be bound to dgScoreItems.
        /// </summary>
        private bool RefreshGrid(DataTable ioDtScoreParts)
        {
            bool outRefresh = false;
            bool hasGroups, hasInvisibles;

            if (CalculateWeightPercentageColumn(ioDtScoreParts, out hasGroups, out hasInvisibles))
            {
                outRefresh = true;
                lblHiddenQuestions.Visible = hasInvisibles;

                // hasGroups counts distinct category keys among weighted part rows, including -1
                // for score parts. One weighted category plus one score part makes two keys and
                // shows the column; a single category hides it.
                if (hasGroups)
                {
                    dgScoreItems.Columns[(int)eScorePartsCol.WeightPerctgInCat].Visible = true;
                }
                else
                {
                    dgScoreItems.Columns[(int)eScorePartsCol.WeightPerctgInCat].Visible = false;
                }
            }

            return outRefresh;
        }

        /// <summary>
        /// Computes each row's displayed share of the score. Part rows with ScoreCatWeight &gt;= 0
        /// are grouped by ScoreCatID, and each category's CatWeight goes into the total once, the
        /// first time it is seen. Rows with ScoreCatWeight -1, and score parts (category -1), add
        /// their raw Weight to the same total instead. Example: category A has CatWeight 60 and
        /// parts weighted 1 and 3; category B has CatWeight 40 and one part weighted 2. The total
        /// is 100, so the part weighted 3 gets 3/4 * 60/100 = 45.00%, with 75.00% in its category,
        /// and A shows 60.00%. Returns false on any exception, leaving the cells only partly
        /// updated.
        /// </summary>
        private bool CalculateWeightPercentageColumn(DataTable ioDtScoreParts, out bool outHasGroups, out bool outHasInvisible)
        {
            bool outCalc = false; 
            decimal columnTotal = 0;

            int weight;
            decimal perc;

            outHasGroups = false;
            outHasInvisible = false;
            try
            {
                Dictionary<int, decimal> mapOfHeaderWeigts = new Dictionary<int, decimal>();
                
                // These computed columns are read-only in the table, so they are unlocked here;
                // the finally block locks them again even after an exception.
                ioDtScoreParts.Columns[(int)eScorePartsCol.WeightPerctg].ReadOnly = false;
                ioDtScoreParts.Columns[(int)eScorePartsCol.ScoreCatWeightPerctg].ReadOnly = false;
                ioDtScoreParts.Columns[(int)eScorePartsCol.WeightPerctgInCat].ReadOnly = false;

                foreach (DataRow row in ioDtScoreParts.Rows)
                {
                    // Header rows never set IsHiddenInReports, so the null check is needed before
                    // the cast.
                    if (!row.IsNull((int)eScorePartsCol.IsHiddenInReports) && (bool)row[(int)eScorePartsCol.IsHiddenInReports])
                    {
                        outHasInvisible = true;
                    }

                    // Only part rows build the totals; header rows are skipped in this pass.
                    if (!((bool)row[(int)eScorePartsCol.IsCatGroup]))
                    {
                        weight = (int)row[(int)eScorePartsCol.Weight];

                        // ScoreCatWeight is null for missing questions and -1 for questions
                        // outside weighted categories; both add their raw weight in the else
                        // branch.
                        if (!row.IsNull((int)eScorePartsCol.ScoreCatWeight)
                            && (int)row[(int)eScorePartsCol.ScoreCatWeight] >= 0)
                        {
                            int catID = (int)row[(int)eScorePartsCol.ScoreCatID];

                            if (mapOfHeaderWeigts.ContainsKey(catID))
                            {
                                mapOfHeaderWeigts[catID] = mapOfHeaderWeigts[catID] + weight;
                            }
                            else
                            {
                                mapOfHeaderWeigts.Add(catID, weight);
                                if (catID != -1)
                                {
                                    columnTotal += (int)row[(int)eScorePartsCol.ScoreCatWeight];
                                }
                            }
                            if (catID == -1)
                            {
                                // Score parts arrive here with ScoreCatWeight 1 and category -1;
                                // each adds its own Weight to the total, as the score
                                // calculation weighs it.
                                columnTotal += weight;
                            }
                        }
                        else
                        {
                            columnTotal += weight;
                        }
                    }
                }

                // Uses the number of category keys, not the number of header rows.
                bool hasGroups = (mapOfHeaderWeigts.Count > 1);

                // A total of 0 (no parts, or all weights 0) leaves every percentage cell
                // unchanged, so nothing is divided by zero.
                if (columnTotal > 0)
                {
                    decimal catPerc;
                    // This pass also visits header rows. A weighted header gets its category share
                    // in ScoreCatWeightPerctg, which feeds CatGroupName. The "None" header has
                    // ScoreCatWeight -1, so it goes to the else branch and its
                    // ScoreCatWeightPerctg stays empty.
                    foreach (DataRow row in ioDtScoreParts.Rows)
                    {
                        if (!row.IsNull((int)eScorePartsCol.ScoreCatWeight)
                            && (int)row[(int)eScorePartsCol.ScoreCatWeight] >= 0)
                        {
                            int catID = (int)row[(int)eScorePartsCol.ScoreCatID];
                            decimal groupWeightTotal = mapOfHeaderWeigts[catID];
                            // Category -1 (the score parts) weighs the sum of its parts, so
                            // each score part gets its Weight over the total.
                            decimal catWeight = (catID == -1) ? groupWeightTotal : (int)row[(int)eScorePartsCol.ScoreCatWeight];

                            weight = (int)row[(int)eScorePartsCol.Weight];
                            perc = (catWeight / columnTotal) * 100;
                            catPerc = ((catWeight / columnTotal) * 100);


                            row[(int)eScorePartsCol.ScoreCatWeightPerctg] = string.Format(kPerctFmt, catPerc);

                            // A category whose parts all weigh 0 shows 0.00% for each of them.
                            if (groupWeightTotal != 0)
                            {
                                // weight is an int but groupWeightTotal is decimal, so the
                                // division is decimal: weight 1 out of 3 gives 33.33%, not 0.
                                perc = (weight / groupWeightTotal * (catWeight / columnTotal)) * 100;

                                row[(int)eScorePartsCol.WeightPerctg] = string.Format(kPerctFmt, perc);

                                perc = (weight / groupWeightTotal) * 100;

                                row[(int)eScorePartsCol.WeightPerctgInCat] = string.Format(kPerctFmt, perc);
                            }
                            else
                            {
                                row[(int)eScorePartsCol.WeightPerctg] = string.Format(kPerctFmt, 0);

                                row[(int)eScorePartsCol.WeightPerctgInCat] = string.Format(kPerctFmt, 0);
                            }
                        }
                        else
                        {
                            weight = (int)row[(int)eScorePartsCol.Weight];
                            // Raw-weight rows get their weight over the whole total; for example,
                            // weight 2 with total 8 gives 25.00%.
                            perc = (weight / columnTotal) * 100;

                            row[(int)eScorePartsCol.WeightPerctg] = string.Format(kPerctFmt, perc);
                        }
                    }
                }

                outHasGroups = hasGroups;

                outCalc = true;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            finally
            {
                ioDtScoreParts.Columns[(int)eScorePartsCol.WeightPerctg].ReadOnly = true;
                ioDtScoreParts.Columns[(int)eScorePartsCol.ScoreCatWeightPerctg].ReadOnly = true;
                ioDtScoreParts.Columns[(int)eScorePartsCol.WeightPerctgInCat].ReadOnly = true;
            }


            return outCalc;
        } 

        /// <summary>
        /// Grid callback. A row is a header when its IsCatGroup value is true.
        /// </summary>
        private bool IsGroupHeader(DataRowView inRowView)
        {
            bool outIs = false;
            if (inRowView.Row != null)
            {
                outIs = (bool)inRowView.Row[(int)eScorePartsCol.IsCatGroup];
            }
            return outIs;
        }

        /// <summary>
        /// Grid callback. Returns the computed CatGroupName text for a header row.
        /// </summary>
        private string GetGroupText(DataRowView inRowView)
        {
            string outText = string.Empty;
            if (inRowView.Row != null)
            {
                outText = (string)inRowView.Row[(int)eScorePartsCol.CatGroupName];
            }
            return outText;
        }
        #endregion

        #region Save
        /// <summary>
        /// Copies Weight from every score's table, not only the selected one, into the matching
        /// ScorePart objects. Errors are shown in a message box.
        /// </summary>
        private bool SaveScorePartsFromTables()
        {
            bool outSaved = false;
            try
            {
                if (mScorePartsTables != null)
                {
                    foreach (KeyValuePair<int, DataTable> ent in mScorePartsTables)
                    {
                        SetScorePartsWeight(ent.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }

            return outSaved;
        }

        /// <summary>
        /// Skips header rows and rows whose part cannot be found. Returns true if at least one
        /// weight was written.
        /// </summary>
        private bool SetScorePartsWeight(DataTable inTable)
        {
            bool outSet = false;
            ScorePart part = null;
            foreach (DataRow row in inTable.Rows)
            {
                if (!(bool)row[(int)eScorePartsCol.IsCatGroup])
                {
                    part = GetScorePartFromRow(row);
                    if (part != null)
                    {
                        part.Weight = (int)row[(int)eScorePartsCol.Weight];
                        outSet = true;
                    }
                }
            }

            return outSet;
        }
        #endregion

        /// <summary>
        /// Creates a "New Score" with the survey's next ID and selects it. Index handling is muted
        /// because the selection change would try to bind before the score's table exists in
        /// mScorePartsTables; the table is built and bound explicitly afterwards.
        /// </summary>
        private bool AddScore(out ScoreItem outScoreItem)
        {
            bool outAdded = false;
            outScoreItem = null;
            mHandleLstScoreIdxChange = false;
            try
            {
                Score score = new Score(mSurvey);
                score.Name = "New Score";
                score.ScoreID = mSurvey.GetNextScoreID();
                mScores.Add(score);
                outScoreItem = new ScoreItem(score);
                lstScores.Items.Add(outScoreItem);
                lstScores.SelectedIndex = lstScores.Items.Count - 1;

                DataTable dt = GetScorePartsTable(score);
                dt.TableName = score.Name;

                mScorePartsTables.Add(score.ScoreID, dt);

                BindScorePartsTable(outScoreItem);
                BindScoreProperties(outScoreItem);

                outAdded = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }

            mHandleLstScoreIdxChange = true;
            return outAdded;
        }

        /// <summary>
        /// Removes the score from mScores, its table from mScorePartsTables, and its item from the
        /// list. Parts of other scores that point to it are left as they are.
        /// </summary>
        private bool RemoveScore(ScoreItem inScoreItem)
        {
            bool outRemoved = false;
            Score scoreToBeRemoved = null;
            try
            {
                scoreToBeRemoved = GetScoreByID(inScoreItem.Score.ScoreID);
                mScores.Remove(scoreToBeRemoved);
                mScorePartsTables.Remove(inScoreItem.Score.ScoreID);
                lstScores.Items.Remove(inScoreItem);
                outRemoved = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }

            return outRemoved;
        }

        /// <summary>
        /// Setting Text here does not run ScorePropertyChanged_Event, because that handler is wired
        /// to Leave, not to text changes.
        /// </summary>
        private bool BindScoreProperties(ScoreItem inScoreItem)
        {
            bool outBind = false;

            try
            {
                txtScoreName.Text = inScoreItem.Score.Name;
                txtReportName.Text = inScoreItem.Score.ReportName;
                
                outBind = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }

            return outBind;
        }

        /// <summary>
        /// Binds the score's table to the grid, refreshes the percentages, then hides the helper
        /// columns. That leaves seven columns visible: question number, question text, chapter,
        /// score name, weight, weight % and, when groups exist, weight % in category.
        /// </summary>
        private bool BindScorePartsTable(ScoreItem inScoreItem)
        {
            bool outBind = false;
            DataTable dtParts = null;

            // Cleared first, so a failed lookup leaves an empty grid rather than the previous
            // score's parts.
            dgScoreItems.DataSource = null;
            try
            {

                if (mScorePartsTables != null)
                {
                    // The indexer throws if the score has no table; the catch below reports it.
                    dtParts = mScorePartsTables[inScoreItem.Score.ScoreID];
                }

                if (dtParts != null)
                {
                    dgScoreItems.DataSource = dtParts;

                    // Must come after DataSource is set, since RefreshGrid sets a grid column's
                    // Visible by index.
                    RefreshGrid(dtParts);

                    dgScoreItems.Columns[(int)eScorePartsCol.ScoreCatWeightPerctg].Visible = false;
                    dgScoreItems.Columns[(int)eScorePartsCol.QuestionID].Visible = false;
                    dgScoreItems.Columns[(int)eScorePartsCol.ParentId].Visible = false;
                    dgScoreItems.Columns[(int)eScorePartsCol.ScoreID].Visible = false;
                    dgScoreItems.Columns[(int)eScorePartsCol.IsCatGroup].Visible = false;
                    dgScoreItems.Columns[(int)eScorePartsCol.ScoreCatIdx].Visible = false;
                    dgScoreItems.Columns[(int)eScorePartsCol.ScoreCatWeight].Visible = false;
                    dgScoreItems.Columns[(int)eScorePartsCol.ScoreCatName].Visible = false;
                    dgScoreItems.Columns[(int)eScorePartsCol.ScoreCatID].Visible = false;
                    dgScoreItems.Columns[(int)eScorePartsCol.ScoreCatWeightPerctg].Visible = false;
                    dgScoreItems.Columns[(int)eScorePartsCol.CatGroupName].Visible = false;
                    dgScoreItems.Columns[(int)eScorePartsCol.IsHiddenInReports].Visible = false;

                    outBind = true;
                }
                else
                {
                    MessageBox.Show("Could not find score parts");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }

            return outBind;
        }

        /// <summary>
        /// Applies the edited names to the score. The caller restores mHandleLstScoreIdxChange
        /// afterwards.
        /// </summary>
        private bool ScorePropertyChanged(ScoreItem inScoreItem)
        {
            bool outChanged = false;
            Score score = null;

            mHandleLstScoreIdxChange = false;

            try
            {
                score = GetScoreByID(inScoreItem.Score.ScoreID);

                if (score != null)
                {
                    DataTable dt = mScorePartsTables[inScoreItem.Score.ScoreID];

                    // The report name follows the score name when the report box still equals the
                    // old name. For example, name and report both "Service", renamed to "Care":
                    // the report name becomes "Care". If the report box reads "Svc", it stays
                    // "Svc". Both texts are trimmed.
                    if (txtReportName.Text.Trim() == score.Name)
                    {
                        score.ReportName = txtScoreName.Text.Trim();
                    }
                    else
                    {
                        score.ReportName = txtReportName.Text.Trim();
                    }

                    score.Name = txtScoreName.Text.Trim();
                    
                    if (dt != null)
                    {
                        dt.TableName = score.Name;
                    }

                    // Removing and reinserting the item at the same index makes the list show the
                    // new ToString text.
                    int index = lstScores.Items.IndexOf(inScoreItem);
                    lstScores.Items.Remove(inScoreItem);
                    lstScores.Items.Insert(index, inScoreItem);

                    outChanged = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }
            return outChanged;
        }

        private void ReBindAllScoresToList()
        {
        }

        /// <summary>
        /// Opens the question picker (excluding questions already in the score) and adds a part for
        /// each question chosen. The row goes into the table before the part joins
        /// score.ScoreParts, so a duplicate rejected by the table key never reaches the score. Any
        /// error outside the duplicate case is reported.
        /// </summary>
        private bool AddQuestionPart(ScoreItem inScoreItem)
        {
            bool outAdded = false;
            try
            {
                AddScorePart aprt = new AddScorePart(mShowQAScore, mSurvey, eScorePartType.Question, inScoreItem.GetQuestionIDs());
                aprt.Init();
                if (aprt.ShowDialog() == DialogResult.OK)
                {
                    DataTable dt = mScorePartsTables[inScoreItem.Score.ScoreID];
                    Score score = GetScoreByID(inScoreItem.Score.ScoreID);
                    ScorePart scorePart;
                    DataRow newRow;
                    int cat;
                    Chapter scoringChapter;

                    foreach (Question q in aprt.SelectedQuestions)
                    {
                        scorePart = new ScorePart(score);
                        scorePart.SurveyID = mSurvey.ID;
                        scorePart.ScoreID = score.ScoreID;
                        scorePart.ChildID = q.ID;
                        scorePart.ScorePartType = eScorePartType.Question;

                        // Weight 1 when the question is scoreable and either is not
                        // answer-scoreable or has score values; otherwise 0, so it adds nothing to
                        // the totals.
                        if(q.IsScoreable && (!q.IsAnswerScoreable || q.HasScoresValues))
                        {
                            scorePart.Weight = 1;
                        }
                        else
                        {
                            scorePart.Weight = 0;
                        }

                        try
                        {
                            newRow = dt.NewRow();
                            GetScorePartRow(newRow, scorePart, out cat, out scoringChapter);

                            // Category headers are added only when the part's category has none
                            // yet.
                            if (!HasScoreCat(dt, cat))
                            {
                                bool hasCats = HasScoreCats(dt);
                                
                                // When a table of plain parts gets its first weighted category, a
                                // "None" header is added first for the parts already there. For
                                // example, two plain questions plus a question from weighted
                                // chapter 7 give a "None" header, a chapter 7 header and the new
                                // part. An empty table gets no "None" header.
                                if (!hasCats && cat != -1 && dt.Rows.Count > 0)
                                {
                                    //Make for default cat
                                    DataRow catDr = dt.NewRow();
                                    CreateNewScoreCatRow(catDr, null);//Chapter with no weights is all we can assume
                                    dt.Rows.Add(catDr);
                                }

                                // Adds the part's own header: a chapter header for a real
                                // category, or a "None" header (null chapter) when the table
                                // already has categories.
                                if (hasCats || cat != -1)
                                {
                                    DataRow catDr = dt.NewRow();
                                    CreateNewScoreCatRow(catDr, scoringChapter);
                                    dt.Rows.Add(catDr);
                                }
                            }

                            dt.Rows.Add(newRow);
                            RefreshGrid(dt);
                            score.ScoreParts.Add(scorePart);
                        }
                        catch (System.Data.ConstraintException)
                        {
                            MessageBox.Show(string.Format("Can not add question [{0}] because it already exist in this score", q.mIdx + 1), "Error");
                        }
                    }

                    outAdded = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }

            return outAdded;
        }

        /// <summary>
        /// Like AddQuestionPart, but for other scores. Each new part starts at weight 1.
        /// GetScorePartRow always reports category -1 for score parts, so the only header this can
        /// add is "None", and only when the table already has weighted categories.
        /// </summary>
        private bool AddScoreAsPart(ScoreItem inScoreItem)
        {
            bool outAdded = false;
            try
            {
                AddScorePart aprt = new AddScorePart(mScores.ToArray(), eScorePartType.Score, inScoreItem.GetScoreIDs());
                aprt.Init();
                if (aprt.ShowDialog() == DialogResult.OK)
                {
                    DataTable dt = mScorePartsTables[inScoreItem.Score.ScoreID];
                    Score score = GetScoreByID(inScoreItem.Score.ScoreID);
                    ScorePart scorePart;
                    DataRow newRow;
                    int cat;
                    Chapter scoringChapter;
                    
                    foreach (Score q in aprt.SelectedScores)
                    {
                        scorePart = new ScorePart(score);
                        scorePart.SurveyID = mSurvey.ID;
                        scorePart.ScoreID = score.ScoreID;
                        scorePart.ChildID = q.ScoreID;
                        scorePart.ScorePartType = eScorePartType.Score;
                        scorePart.Weight = 1;

                        try
                        {
                            newRow = dt.NewRow();
                            GetScorePartRow(newRow, scorePart, out cat, out scoringChapter);

                            if (!HasScoreCat(dt, cat))
                            {
                                bool hasCats = HasScoreCats(dt);

                                if (!hasCats && cat != -1)
                                {
                                    //Make for default cat
                                    DataRow catDr = dt.NewRow();
                                    CreateNewScoreCatRow(catDr, null);//Chapter with no weights is all we can assume
                                    dt.Rows.Add(catDr);
                                }

                                if (hasCats || cat != -1)
                                {
                                    DataRow catDr = dt.NewRow();
                                    CreateNewScoreCatRow(catDr, scoringChapter);
                                    dt.Rows.Add(catDr);
                                }
                            }

                            dt.Rows.Add(newRow);
                            RefreshGrid(dt);
                            score.ScoreParts.Add(scorePart);
                        }
                        catch (System.Data.ConstraintException)
                        {
                            MessageBox.Show(string.Format("Can not add score [{0}] because it already exist in this score", q.Name), "Error");
                        }
                    }

                    outAdded = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }

            return outAdded;
        }

        /// <summary>
        /// Removes a part row after the user confirms; header rows cannot be removed. Once the part
        /// is gone from both the score and the table, empty category headers are cleaned up.
        /// </summary>
        private bool RemoveScorePart(ScoreItem inScoreItem, DataRow inRow)
        {
            bool outRemoved = true;
            Score score = null;
            ScorePart part = null;
            ScorePart removePart = null;
            try
            {
                if (!(bool)inRow[(int)eScorePartsCol.IsCatGroup]
                    && MessageBox.Show("Are you sure you whant to remove this score part?", 
                    "Remove Score Part", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    score = GetScoreByID(inScoreItem.Score.ScoreID);

                    if (score != null)
                    {
                        part = GetScorePartFromRow(inRow);
                        removePart = inScoreItem.Score.ScoreParts.GetScorePart(part.ScorePartType, part.ChildID);
                        DataTable dt = mScorePartsTables[inScoreItem.Score.ScoreID];

                        if (removePart != null)
                        {
                            int cat = (int)inRow[(int)eScorePartsCol.ScoreCatID];
                            score.ScoreParts.Remove(removePart);
                            dt.Rows.Remove(inRow);

                            // If real categories remain but none of the removed part's category,
                            // that header goes. If that leaves no real category, the "None" header
                            // goes too. For example, with parts A (category 5) and B (none),
                            // removing A drops header 5 and then "None", leaving B without
                            // headers.
                            if (HasScoreCats(dt) && !HasScoreCatRows(dt, cat))
                            {
                                DataRow row = GetScoreCat(dt, cat, true);
                                if (row != null)
                                {
                                    dt.Rows.Remove(row);
                                    if (!HasScoreCats(dt))
                                    {
                                        row = GetScoreCat(dt, -1, true);
                                        if (row != null)
                                        {
                                            dt.Rows.Remove(row);
                                        }
                                    }
                                }
                            }

                            RefreshGrid(dt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }

            return outRemoved;
        }

        /// <summary>
        /// Finds the ScorePart behind a part row. A null QuestionIdx means a score part, anything
        /// else a question part. The owning score is looked up by ParentId. Returns null when the
        /// score or the part cannot be found.
        /// </summary>
        private ScorePart GetScorePartFromRow(DataRow inRow)
        {
            ScorePart outPart = null;
            Score score = null;
            eScorePartType partType;
            int prtChildID;

            int scoreID = (int)inRow[(int)eScorePartsCol.ParentId];

            if (inRow[(int)eScorePartsCol.QuestionIdx] == System.DBNull.Value)
            {
                prtChildID = (int)inRow[(int)eScorePartsCol.ScoreID];
                partType = eScorePartType.Score;
            }
            else
            {
                prtChildID = (int)inRow[(int)eScorePartsCol.QuestionID];
                partType = eScorePartType.Question;
            }

            score = GetScoreByID(scoreID);
            if (score != null)
            {
                outPart = score.ScoreParts.GetScorePart(partType, prtChildID);
            }

            return outPart;
        }
        
        #endregion

        #region Events

        /// <summary>
        /// Marks the control dirty whatever AddScore returns.
        /// </summary>
        private void btnAddScore_Click(object sender, EventArgs e)
        {
            ScoreItem scoreItem;
            AddScore(out scoreItem);
            mDirty = true;
        }

        /// <summary>
        /// The root score cannot be removed. After a removal, the previous item is selected; for
        /// example, removing index 3 selects 2, and removing index 0 selects the new first item, if
        /// any remain.
        /// </summary>
        private void btnRemoveScore_Click(object sender, EventArgs e)
        {
            if (lstScores.SelectedItem != null)
            {
                mDirty = true;
                int index = lstScores.SelectedIndex;
                ScoreItem scoreItem = lstScores.Items[index] as ScoreItem;
                if (scoreItem.Score.IsRoot)
                {
                    MessageBox.Show("Can not remove root score");
                    return;
                }
                if (RemoveScore(scoreItem))
                {
                    if (index > 0)
                    {
                        index--;
                    }
                    if (lstScores.Items != null 
                        && lstScores.Items.Count > 0)
                    {
                        lstScores.SelectedIndex = index;
                    }
                }
            }
            else
            {
                MessageBox.Show("Please select first an item to remove", "Error");
            }
        }

        /// <summary>
        /// Runs when either name box loses focus. Index handling is muted during the
        /// remove-and-reinsert; the item is then selected again at the same index and handling is
        /// restored.
        /// </summary>
        private void ScorePropertyChanged_Event(object sender, EventArgs e)
        {
            if (mHandleScorePropertyChangeEvents)
            {
                mDirty = true;
                if (lstScores.SelectedItem != null)
                {
                    mHandleLstScoreIdxChange = false;

                    int index = lstScores.SelectedIndex;
                    ScoreItem scoreItem = lstScores.Items[index] as ScoreItem;
                    if (ScorePropertyChanged(scoreItem))
                    {
                        lstScores.SelectedIndex = index;
                    }

                    mHandleLstScoreIdxChange = true;
                }
            }
        }

        /// <summary>
        /// Rebinds the name boxes and then the parts grid for the newly selected score.
        /// </summary>
        private void lstScores_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mHandleLstScoreIdxChange && lstScores.SelectedItem != null)
            {
                ScoreItem scoreItem = (ScoreItem)lstScores.SelectedItem;
                BindScoreProperties(scoreItem);
                BindScorePartsTable(scoreItem);
            }
        }

        /// <summary>
        /// Raised when the grid cannot store an edit, for example a non-integer typed into the int
        /// Weight column.
        /// </summary>
        private void dgScoreItems_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Data you just entered is incorrect. Please fix it!");
        }

        /// <summary>
        /// RejectChanges drops rows added since the last AcceptChanges and restores values not yet
        /// committed. Rows taken out with Rows.Remove are already committed and do not come back.
        /// The score's parts are then brought in line with the rows that remain, and the table is
        /// bound again.
        /// </summary>
        private void btnUndoParts_Click(object sender, EventArgs e)
        {
            if (dgScoreItems.DataSource != null)
            {
                DataTable dt = (dgScoreItems.DataSource as DataTable);
                dt.RejectChanges();
                ScoreItem scoreItem = lstScores.SelectedItem as ScoreItem;
                if (scoreItem != null)
                {
                    mDirty = true;
                    SyncScorePartsWithTable(scoreItem.Score, dt);
                }
                RefreshGrid(dt);
                dgScoreItems.DataSource = dt;
            }
        }

        /// <summary>
        /// Makes inScore.ScoreParts match the table's part rows. A row with no matching part gets a
        /// new part built from its type, child ID and weight. Parts with no row are removed in a
        /// separate pass after the loop, so the collection is not changed while it is being
        /// enumerated.
        /// </summary>
        private void SyncScorePartsWithTable(Score inScore, DataTable inTable)
        {
            List<ScorePart> keep = new List<ScorePart>();
            foreach (DataRow row in inTable.Rows)
            {
                if (!(bool)row[(int)eScorePartsCol.IsCatGroup])
                {
                    ScorePart part = GetScorePartFromRow(row);
                    if (part == null)
                    {
                        part = new ScorePart(inScore);
                        part.SurveyID = mSurvey.ID;
                        part.ScoreID = inScore.ScoreID;
                        if (row[(int)eScorePartsCol.QuestionIdx] == System.DBNull.Value)
                        {
                            part.ChildID = (int)row[(int)eScorePartsCol.ScoreID];
                            part.ScorePartType = eScorePartType.Score;
                        }
                        else
                        {
                            part.ChildID = (int)row[(int)eScorePartsCol.QuestionID];
                            part.ScorePartType = eScorePartType.Question;
                        }
                        part.Weight = (int)row[(int)eScorePartsCol.Weight];
                        inScore.ScoreParts.Add(part);
                    }
                    keep.Add(part);
                }
            }

            List<ScorePart> remove = new List<ScorePart>();
            foreach (ScorePart part in inScore.ScoreParts)
            {
                if (!keep.Contains(part))
                {
                    remove.Add(part);
                }
            }
            foreach (ScorePart part in remove)
            {
                inScore.ScoreParts.Remove(part);
            }
        }

        /// <summary>
        /// Marks the control dirty even if the dialog is cancelled.
        /// </summary>
        private void btnAddQuestion_Click(object sender, EventArgs e)
        {
            if (lstScores.SelectedItem != null)
            {
                mDirty = true;

                ScoreItem scoreItem = (ScoreItem)lstScores.SelectedItem;

                AddQuestionPart(scoreItem);
            }
        }

        /// <summary>
        /// Marks the control dirty even if the dialog is cancelled.
        /// </summary>
        private void btnAddScoreToParts_Click(object sender, EventArgs e)
        {
            if (lstScores.SelectedItem != null)
            {
                mDirty = true;

                ScoreItem scoreItem = (ScoreItem)lstScores.SelectedItem;

                AddScoreAsPart(scoreItem);
            }
        }

        /// <summary>
        /// Weight is the only writable column, so this follows a weight edit. The percentages are
        /// recomputed, AcceptChanges commits the edit so Undo will not revert it, and then the
        /// weights of every table are copied into their ScoreParts.
        /// </summary>
        private void dgScoreItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (lstScores.SelectedItem != null)
            {
                mDirty = true;
                ScoreItem scoreItem = (ScoreItem)lstScores.SelectedItem;
                DataTable dt = mScorePartsTables[scoreItem.Score.ScoreID];

                RefreshGrid(dt);
                dt.AcceptChanges();

                SaveScorePartsFromTables();
            }
        }

        /// <summary>
        /// Removes the part behind the grid's current row, taken through its bound DataRowView.
        /// </summary>
        private void btnRemovePart_Click(object sender, EventArgs e)
        {
            if (lstScores.SelectedItem != null)
            {
                mDirty = true;
                ScoreItem scoreItem = (ScoreItem)lstScores.SelectedItem;
                if (dgScoreItems.CurrentRow != null)
                {
                    DataGridViewRow row = dgScoreItems.CurrentRow;
                    DataRow drv = (row.DataBoundItem as DataRowView).Row;

                    RemoveScorePart(scoreItem, drv);
                }
                else
                {
                    MessageBox.Show("Please select an item to remove", "Error");
                }
            }
        }

        /// <summary>
        /// Writes the whole bound table, hidden helper columns included, to the chosen spreadsheet
        /// file. Only after a successful write does it offer to open the file, and a failure to
        /// open is reported without affecting the saved file.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            DataTable dataTable = dgScoreItems.DataSource as DataTable;
            if (dataTable != null)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Excel Files (2003 *.xls)|*.xls|Excel Files (2007 *.xlsx)|*.xlsx";
                dlg.DefaultExt = "xls";

                if (dlg.ShowDialog() == DialogResult.OK 
                    && WorkbookWrap.WriteFromTable(dlg.FileName, dataTable)
                    && MessageBox.Show("File was successfully saved.\r\nDo you want to open the file?", "Success",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        Process.Start(dlg.FileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, "Could not open target file.\n\n" + ex.Message, "Error");
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// True once any user action has changed scores or parts; it stays true for the life of the
        /// control.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return this.mDirty;
            }
        }
    }
}
