/*
 * Builds an HTML report of how a survey's scores split their weight into percentages, shows it in
 * the dialog's embedded browser, and lets the user print it from the toolbar. The constructor
 * stores the engine and the score array, then calls GenerateReport, which finds the root score and
 * asks GetRootScores for the table rows. GetRootScores writes rows for the root's direct question
 * parts. Then, for each child score sorted by ItemOrder, it calls GetScoreRow, which adds the
 * score's own row and the chapter-grouped question rows built by GetScoreCategories. Each
 * percentage is a part's weight divided by the total weight of the score that owns it, times 100.
 * GetRootScores and GetScoreCategories catch exceptions and hand back the text as error output
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace SurveyToGo.Builder
{
    public partial class ScoresWeightDialog : Form
    {
        /// <summary>
        /// {0} receives "rtl" or "ltr" for the text direction, {1} the title block and {2} the
        /// table.
        /// </summary>
        const string kHTML = "<html dir='{0}'><head><title>Scores Weight</title></head><body>{1}{2}</body></html>";
        const string kTitle = "<center><h1>{0}</h1></center>";
        const string kTable = "<table border='2' bordercolor='#000000' cellpadding='2' cellspacing='2' width='100%'>{0}</table>";
        /// <summary>
        /// Score rows use h1, chapter rows (kScorePartRow) h2 and question rows h3, which gives
        /// three visual levels. Every percentage is formatted with two decimals, so 33.3333 shows
        /// as 33.33%.
        /// </summary>
        const string kScoreRow = "<tr><td width='70%' align='center'><h1>{0}</h1></td><td width='30%' align='center'><h1>{1:F2}%</h1></td></tr>";
        const string kScorePartRow = "<tr><td width='70%' align='center'><h2>{0}</h2></td><td width='30%' align='center'><h2>{1:F2}%</h2></td></tr>";
        /// <summary>
        /// Besides the percentage, a question row shows the raw part weight in brackets, e.g.
        /// 25.00% [1].
        /// </summary>
        const string kQuestionRow = "<tr><td><h3>{0}</h3></td><td align='center'><h3>{1:F2}% [{2}]</h3></td></tr>";
        const string kDefaultEmptyChapter = "DefaultEmptyChapter";

        /// <summary>
        /// mEngine supplies the survey name, the text direction and question lookup by ID. mScores
        /// is the full score array that FindScore searches.
        /// </summary>
        SurveyToGo.SurveyModel.SurveyEngine mEngine;
        SurveyToGo.Logic.Score[] mScores;

        public ScoresWeightDialog(SurveyToGo.SurveyModel.SurveyEngine inSurveyEngine, SurveyToGo.Logic.Score[] inScores)
        {
            // InitializeComponent must run first because GenerateReport writes to webBrowser1,
            // which is created there. inScores must be non-null, since GenerateReport reads its
            // Length without a check.
            InitializeComponent();
            mEngine = inSurveyEngine;
            mScores = inScores;
            GenerateReport();
        }

        private void GenerateReport()
        {
            StringBuilder lScoresRows = new StringBuilder();
            Logic.Score lRootScore = null;
            string lErrors = string.Empty;
            bool lFoundRoot = false;


            // Only the first score marked IsRoot is used. An empty array, or one with no root,
            // leaves the browser blank.
            for (int lCounter=0; !lFoundRoot && lCounter < mScores.Length; lCounter++)
            {
                if (mScores[lCounter].IsRoot)
                {
                    lRootScore = mScores[lCounter];
                    lFoundRoot = true;
                }
            }

            // If GetRootScores returns false, nothing is written to the browser and lErrors is not
            // shown anywhere.
            if (lFoundRoot && this.GetRootScores(lRootScore, lScoresRows, out lErrors))
            {
                string lTable = string.Format(kTable, lScoresRows.ToString());
                string lTitle = string.Format(kTitle, mEngine.Survey.mName);

                string lHTML = string.Format(kHTML, mEngine.Survey.IsRTL?"rtl":"ltr",lTitle, lTable);

                webBrowser1.DocumentText = lHTML;
            }
        }


        /// <summary>
        /// Linear search that returns the first score whose ScoreID matches, or null when none
        /// does.
        /// </summary>
        private SurveyToGo.Logic.Score FindScore(int inScoreID)
        {
            Logic.Score lReturn = null;
            foreach (Logic.Score lScore in mScores)
            {
                if (lScore.ScoreID == inScoreID)
                {
                    lReturn = lScore;
                    break;
                }
            }

            return lReturn;
        }

        /// <summary>
        /// Appends to inHtml the rows for the root's direct question parts and for each child
        /// score, and returns true if no exception reached the catch. Every percentage here shares
        /// one denominator: the sum of all Score and Question part weights of the root. Example:
        /// child score A with weight 3 and question Q with weight 1 give a total of 4, so the
        /// unnamed row shows 25.00%, Q shows 25.00% [1] and A shows 75.00%.
        /// </summary>
        private bool GetRootScores(SurveyToGo.Logic.Score inRootScore, StringBuilder inHtml, out string outErrors)
        {
            bool lSucceeded = false;
            Dictionary<Logic.Score, int> lScores = new Dictionary<SurveyToGo.Logic.Score, int>();
            Dictionary<Logic.Question, int> lQuestions = new Dictionary<SurveyToGo.Logic.Question, int>();
            List<Logic.Score> lSortedScores = new List<SurveyToGo.Logic.Score>();
            List<Logic.Question> lSortedQuestions = new List<Logic.Question>();

            Logic.Score lScore = null;
            Logic.Question lQuestion = null;
            decimal lTotalWeight = 0;
            decimal lTotalPartWeight = 0;

            outErrors = string.Empty;

            try
            {
                 foreach (Logic.ScorePart lScorePart in inRootScore.ScoreParts)
                 {
                     if (lScorePart.ScorePartType == Logic.eScorePartType.Score)
                     {
                         // If the same child score appears twice, or FindScore returns null,
                         // Dictionary.Add throws, control jumps to the catch and the whole method
                         // returns false.
                         lScore = FindScore(lScorePart.ChildID);
                         lTotalWeight += (decimal)lScorePart.Weight;
                         lScores.Add(lScore, lScorePart.Weight);
                         lSortedScores.Add(lScore);
                     }
                     else if (lScorePart.ScorePartType == Logic.eScorePartType.Question)
                     {
                         // The weight counts toward both totals even when the lookup below returns
                         // null, so a question that does not resolve still lowers the other
                         // percentages.
                         lTotalWeight += (decimal)lScorePart.Weight;
                         lTotalPartWeight += (decimal)lScorePart.Weight;
                         lQuestion = mEngine.Survey.Questions.GetQuestionByID(lScorePart.ChildID);
                         if (lQuestion != null)
                         {
                             lSortedQuestions.Add(lQuestion);
                             lQuestions.Add(lQuestion, lScorePart.Weight);
                         }
                     }
                 }

                if (lQuestions.Count > 0)
                {
                    // The leading row has no name and shows the combined share of the root's
                    // direct questions.
                    inHtml.AppendFormat(kScoreRow, string.Empty, lTotalWeight > 0 ? (lTotalPartWeight / lTotalWeight) * 100 : 0);
                    foreach (KeyValuePair<SurveyToGo.Logic.Question, int> lQuestionWeight in lQuestions)
                    {
                        inHtml.AppendFormat(kQuestionRow, lQuestionWeight.Key.ReviewText, lTotalWeight > 0 ? ((decimal)lQuestionWeight.Value / lTotalWeight) * 100 : 0, lQuestionWeight.Value);
                    }
                }

                //We need to sort the scores by their display items number. We cannot change the order of the ScorePart List form Score Object.
                 lSortedScores.Sort(new Comparison<Logic.Score>((Logic.Score left, Logic.Score right) =>
                {
                    // Sorts ascending by ItemOrder. List.Sort is not stable, so scores with equal
                    // ItemOrder may appear in either order.
                    return left.ItemOrder - right.ItemOrder;
                }));
                 foreach (Logic.Score lSortedScore in lSortedScores)
                 {
                     // Each child overwrites outErrors, so after the loop it holds only the last
                     // child's category errors. Those errors do not make this method return false.
                     inHtml.Append(this.GetScoreRow(lSortedScore, lTotalWeight > 0 ? ((decimal)lScores[lSortedScore] / lTotalWeight) * 100 : 0, out outErrors));
                 }
                 lSucceeded = true;
            }
            catch (Exception lEx)
            {
                outErrors = lEx.ToString();
            }

            return lSucceeded;
        }

        /// <summary>
        /// Returns the score's own row at the given percentage, followed by its chapter rows. If
        /// GetScoreCategories fails, only the score row is returned and outErrors carries the
        /// exception text.
        /// </summary>
        private string GetScoreRow(SurveyToGo.Logic.Score inScore, decimal inWeightInPercentages, out string outErrors)
        {
            StringBuilder lHTML = new StringBuilder();
            string lCategories = string.Empty;

            outErrors = string.Empty;

            lHTML.AppendFormat(kScoreRow, inScore.Name, inWeightInPercentages);

            lCategories = this.GetScoreCategories(inScore, out outErrors);
            if (!string.IsNullOrEmpty(lCategories))
            {
                lHTML.Append(lCategories);
            }
            

            return lHTML.ToString();
        }

        /// <summary>
        /// Builds the chapter and question rows for one score, with percentages relative to that
        /// score alone. Example: Q1 (weight 2) and Q2 (weight 3) sit in chapter C, which has a
        /// CatWeight of 6; Q3 (weight 4) has no chapter. The total is 6 + 0 + 4 = 10 and C's raw
        /// sum is 5. So Q1 = 2/5 × 6/10 × 100 = 24%, Q2 = 36%, Q3 = 40%, and C's header shows 60%.
        /// </summary>
        private string GetScoreCategories(SurveyToGo.Logic.Score inScore, out string outErrors)
        {
            string lRow = string.Empty;
            StringBuilder lHTML = new StringBuilder();
            StringBuilder lRowQuestions = new StringBuilder();
            Dictionary<Logic.Chapter, List<ScoreCategoryRow>> lCategories = new Dictionary<Logic.Chapter, List<ScoreCategoryRow>>();
            Logic.Question lQuestion = null;
            decimal lTotalWeight = 0;
            // A fresh Chapter that serves as the key gathering questions with no ScoringChapter.
            // The report loop recognises it by comparing against this same instance.
            Logic.Chapter lEmptyCategory = new Logic.Chapter();

            outErrors = string.Empty;

            try
            {

                Dictionary<int, decimal> lScoresWeightsByCategory = new Dictionary<int, decimal>();
                int lPartWeigth;
                // The first pass builds the denominator, and every part adds its own weight to it,
                // Score parts included. The exception is a question in a chapter with
                // ScoreCatHasWeight: there the chapter's CatWeight is added once, and the raw
                // question weights are summed per chapter ID instead.
                foreach (Logic.ScorePart lScorePart in inScore.ScoreParts)
                {
                    lPartWeigth = lScorePart.Weight;
                    if (lScorePart.ScorePartType == Logic.eScorePartType.Question)
                    {
                        lQuestion = mEngine.Survey.Questions.GetQuestionByID(lScorePart.ChildID);
                        if (lQuestion != null && lQuestion.ScoringChapter != null && lQuestion.ScoringChapter.ScoreCatHasWeight)
                        { // must need to add. because category have weights
                            if (!lScoresWeightsByCategory.ContainsKey(lQuestion.ScoringChapter.ID))
                            { // first question
                                // new score part weight. is not calculated yet. need to recalulate based on total weight later.
                                lPartWeigth = lQuestion.ScoringChapter.CatWeight; 
                                // store weight ( unsimplify ) to calculate later.
                                lScoresWeightsByCategory.Add(lQuestion.ScoringChapter.ID, lScorePart.Weight); 
                            }
                            else
                            {
                                // store weight ( unsimplify ) to calculate later.
                                lPartWeigth = 0;
                                // new score part weight. is not calculated yet. need to recalulate based on total weight later.
                                lScoresWeightsByCategory[lQuestion.ScoringChapter.ID] = lScoresWeightsByCategory[lQuestion.ScoringChapter.ID] + (decimal)lScorePart.Weight;
                            }
                        }
                    }
                    lTotalWeight += lPartWeigth;
                }

                // The second pass groups each resolved question under its chapter. Score parts are
                // skipped here, although their weights stay in the total.
                foreach (Logic.ScorePart lScorePart in inScore.ScoreParts)
                {
                    switch (lScorePart.ScorePartType)
                    {
                        case Logic.eScorePartType.Question:
                            lQuestion = mEngine.Survey.Questions.GetQuestionByID(lScorePart.ChildID);
                            if (lQuestion != null)
                            {
                                if (lQuestion.ScoringChapter == null)
                                {
                                    if (!lCategories.ContainsKey(lEmptyCategory))
                                    {
                                        lCategories.Add(lEmptyCategory, new List<ScoreCategoryRow>());
                                    }
                                    lCategories[lEmptyCategory].Add(new ScoreCategoryRow(lQuestion, lTotalWeight > 0 ? ((decimal)lScorePart.Weight / lTotalWeight) * 100 : 0, lScorePart.Weight));
                                }
                                else
                                {
                                    if (!lCategories.ContainsKey(lQuestion.ScoringChapter))
                                    {
                                        lCategories.Add(lQuestion.ScoringChapter, new List<ScoreCategoryRow>());
                                    }

                                    if (lQuestion.ScoringChapter.ScoreCatHasWeight)
                                    {
                                        // Within a weighted chapter, the chapter's share
                                        // (CatWeight / total) is split among its questions in
                                        // proportion to their raw weights. The chapter ID key
                                        // always exists here because the first pass added it for
                                        // this same question.
                                        lCategories[lQuestion.ScoringChapter].Add(new ScoreCategoryRow(lQuestion, lScoresWeightsByCategory[lQuestion.ScoringChapter.ID] > 0 ? ((decimal)lScorePart.Weight / lScoresWeightsByCategory[lQuestion.ScoringChapter.ID]) * ((decimal)lQuestion.ScoringChapter.CatWeight / lTotalWeight) * 100 : 0, lScorePart.Weight));
                                    }
                                    else
                                    {
                                        lCategories[lQuestion.ScoringChapter].Add(new ScoreCategoryRow(lQuestion, lTotalWeight > 0 ? ((decimal)lScorePart.Weight / lTotalWeight) * 100 : 0, lScorePart.Weight));
                                    }
                                }

                            }
                            break;
                        case Logic.eScorePartType.Score:
                            break;
                    }
                }

                decimal lTotalRowPercentage = 0;
                string lUncategorizedHTML = string.Empty;
                foreach (KeyValuePair<Logic.Chapter, List<ScoreCategoryRow>> lCategory in lCategories)
                {
                    // Clears the shared builder so each chapter block contains only its own
                    // question rows.
                    lRowQuestions.Length = 0;
                    lTotalRowPercentage = 0;
                    foreach (ScoreCategoryRow lScoreRow in lCategory.Value)
                    {
                        lTotalRowPercentage += lScoreRow.WeightPercent;
                        lRowQuestions.AppendFormat(kQuestionRow, lScoreRow.Text, lScoreRow.WeightPercent, lScoreRow.WeightUnit);
                        
                    }

                    if (lCategory.Key == lEmptyCategory)
                    {
                        // Rows without a chapter are held back so they can be placed before all
                        // chapter blocks.
                        lUncategorizedHTML = lRowQuestions.ToString();
                    }
                    else
                    {
                        //The category is displayed as a Score Category. 
                        if (lCategory.Key.ScoreCatHasWeight)
                        {
                            // A weighted chapter's header shows its CatWeight share of the score's
                            // total.
                            lHTML.AppendFormat(kScorePartRow, lCategory.Key.Name, lTotalWeight > 0 ? ((decimal)lCategory.Key.CatWeight / lTotalWeight) * 100 : 0);
                        }
                        else
                        {
                            // An unweighted chapter's header shows the sum of its questions'
                            // percentages.
                            lHTML.AppendFormat(kScorePartRow, lCategory.Key.Name, lTotalRowPercentage);
                        }
                        
                        lHTML.Append(lRowQuestions.ToString());
                    }
                }

                if (!string.IsNullOrEmpty(lUncategorizedHTML))
                {
                    lRow = lUncategorizedHTML;
                }
                lRow += lHTML.ToString();
            }
            catch (Exception lEx)
            {
                // On any exception no category rows are returned, not even those built before the
                // failure.
                outErrors = lEx.ToString();
                lRow = string.Empty;
            }

            return lRow;
        }

        private void toolPrint_Click(object sender, EventArgs e)
        {
            // Prints whatever document the browser currently holds: the generated report, or a
            // blank page if no report was written.
            webBrowser1.ShowPrintDialog();
        }
    }
}
