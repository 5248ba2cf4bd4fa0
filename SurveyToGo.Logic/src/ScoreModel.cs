/*
 * Computes weighted scores for one subject's answers to a survey. Init binds a survey once, adds
 * generated per-chapter scores to its score collection, and orders the non-QA scores so that each
 * comes after every score it references, recording the highest possible score. CalcSubjectScores
 * then walks that order: each question is valued once by CalcQuestion, answer-driven bonuses
 * adjust weights and values, each result is clamped, and non-temporary scores are added to the
 * subject as SubjectScore records. The static CreateChapterScores and CalcQAScores work directly
 * on a survey, the latter as a weighted average over the first QA score's question parts.
 */
using System;
using System.Collections.Generic;

namespace SurveyToGo.Logic
{
    /// <summary>
    /// An instance is bound to one survey by Init and can then score any number of subjects; the
    /// static members need no instance.
    /// </summary>
    public class ScoreModel
    {
        /// <summary>
        /// Non-QA scores in an order where every Score-type part refers to a score that appears
        /// earlier; filled by InitScoresOrder and walked by CalculateScore.
        /// </summary>
        private List<Score> mScoresCalculateOrder;
        /// <summary>
        /// The survey's own Scores collection, which Init extends in place with generated chapter
        /// scores.
        /// </summary>
        private Scores mSurveyScores;
        /// <summary>
        /// Set by the first Init call only; later Init calls return false and change nothing.
        /// </summary>
        private Survey mSurvey;
        /// <summary>
        /// ScoreID of the survey's root score, or -1 when there is none; subject-level bonuses are
        /// accumulated under this ID.
        /// </summary>
        private int mRootScoreID;
        /// <summary>
        /// Largest GetMaxScore among the ordered scores, starting from 0; every calculated score is
        /// capped at this value.
        /// </summary>
        private decimal mMaxScore;
        /// <summary>
        /// No code in this class assigns this field, so it keeps its default of 0 and calculated
        /// scores are floored at 0.
        /// </summary>
        private decimal mMinScore;

        /// <summary>
        /// Adds a chapter-specific copy of the root score tree for each scoring chapter, but only
        /// when the survey has a root score.
        /// </summary>
        public static bool CreateChapterScores(Survey inSurvey)
        {
            Chapter[] chapters = inSurvey.RootChapter.GetAllScoringChapters();

            if (inSurvey.RootScore != null)
            {
                foreach (Chapter chap in chapters)
                {
                    BuildScoresForChapter(inSurvey, chap, inSurvey.RootScore, inSurvey.Scores);
                }
            }

            // The result reports whether any scoring chapter exists, even when no root score meant
            // that nothing was built.
            return chapters.Length > 0;
        }

        /// <summary>
        /// Only the first QA score is used. Inactive parts are skipped, and non-question parts keep
        /// the value -1, so they never join the average.
        /// </summary>
        public static double CalcQAScores(Survey inSurvey, Subject inSubject)
        {

            //get the QAs
            Score[] qaScores = inSurvey.Scores.GetQAScores();

            // NaN marks "no QA score" here, and it is returned when there is no QA score or when
            // no part contributes a positive total weight.
            double ret_QAscore = Double.NaN;

            if (qaScores != null && qaScores.Length > 0)
            {
                //get one and only QA score
                Score qaScore = qaScores[0];

                decimal ScoreSum = 0;
                decimal WeightSum = 0;

                foreach (ScorePart part in qaScore.ScoreParts)
                {
                    // if part is not active ignore in calc or weight
                    if (part.mNotActive)
                        continue;

                    //pos result 
                    decimal result_pos = -1;

                    //everything is a question
                    if (part.ScorePartType == eScorePartType.Question)
                    {
                        Question tempQ = inSurvey.Questions.GetQuestionByID(part.ChildID);

                        //bonuses
                        int outScoreBonus = 0;
                        int outSubjectBonus = 0;
                        int outQuestionWeight = 0;
                        int outScoreWeight = 0;

                        SubjectAnswer tempA = inSubject.SubjectAnswers.GetAnswerByQuestionID(part.ChildID);
                        // The four bonus outputs are discarded, so in this average each question
                        // is weighted only by part.Weight.
                        result_pos = CalcQuestion(tempQ, tempA, out outScoreBonus,
                                                    out outSubjectBonus, out outQuestionWeight,
                                                    out outScoreWeight);
                    }

                    //if the result is not -1, we can count up the questions
                    if (result_pos != -1)
                    {
                        ScoreSum += part.Weight * result_pos;
                        WeightSum += part.Weight;
                    }
                }

                //get the weighted average
                if (WeightSum > 0)
                {
                    // Example: parts with weights 2 and 1 and question values 80 and 50 give (160
                    // + 50) / 3 = 70.
                    ret_QAscore = Decimal.ToDouble((ScoreSum / WeightSum));
                }

            }

            return ret_QAscore;
        }

        /// <summary>
        /// Calculates the survey score.
        /// </summary>
        public bool CalcSubjectScores(Subject inSubject)
        {
            // Init must have bound a survey first; otherwise mSurvey is null and reading its
            // Questions throws before CalculateScore runs.
            bool bRet = true;

            ////1. Init all score parts to valid/invalid - done while init

            ////2. Calc all scores in the order that reduces number of iterations 
            bRet = CalculateScore(mMinScore, mMaxScore, mRootScoreID, inSubject, mSurvey.Questions, mScoresCalculateOrder) ? bRet : false;

            return bRet;
        }

        /// <summary>
        /// Initialize score model of a spcific survey. Init operation creates the correct score order to caclulate the score.
        /// </summary>
        public bool Init(Survey inSurvey)
        {
            // Returns true only for the first call, when the survey's scores are loaded and every
            // non-QA score can be placed in dependency order.
            bool bRet = false;

            if (mSurvey == null)
            {
                // mSurvey is set before the ScoresIfLoaded check, so a survey without loaded
                // scores still occupies this model and later Init calls return false.
                mSurvey = inSurvey;

                //incase the sqlQuery score param is null, we cannot do anything
                bool scoresloaded = (inSurvey.ScoresIfLoaded != null);

                if (scoresloaded)
                {
                    mRootScoreID = mSurvey.RootScore != null ? mSurvey.RootScore.ScoreID : -1;

                    // InitScores must run before InitScoresOrder, because the chapter and category
                    // scores it adds to the collection also need a place in the calculation order.
                    InitScores(inSurvey, inSurvey.MainScoreIsFromSubScores, inSurvey.SubScoresAreFlat, out mSurveyScores);

                    // mMaxScore is computed over the same ordered scores, so it includes the
                    // generated ones.
                    bRet = InitScoresOrder(mSurvey.Questions, mSurveyScores, out mScoresCalculateOrder, out mMaxScore);
                }
            }

            return bRet;
        }

        /// <summary>
        /// Get all scores of a survey.
        /// </summary>
        public Scores GetScores()
        {
            // Null until Init has bound a survey with loaded scores; afterwards it is the survey's
            // collection, including generated temporary scores.
            return mSurveyScores;
        }

        /// <summary>
        /// Initialize all scores before calculation. Init operation handles fuctionality that alters 
        /// score model to control score calculation. Those changes are:
        /// 1. calcScoreByChapterScore -- (inCalcMainScoreByChapter == FALSE) calculates main score based on catagories.
        /// </summary>
        /// <param name="inSurvey">Survey of the scores</param>
        /// <param name="inCalcMainScoreByChapter">indicate if main score based on catagories</param>
        /// <param name="inFlattenChapterQuestions">Indicate if the survey has sub scores</param>
        /// <param name="surveyScores">
        /// Returns: All the scores that was defined clearly(created manually) and TEMP scores which was generated while initialization
        /// </param>
        private static void InitScores(Survey inSurvey, bool inCalcMainScoreByChapter, bool inFlattenChapterQuestions, out Scores surveyScores)
        {
            //get surveyscores
            surveyScores = inSurvey.Scores;

            //create scores for chapters
            Chapter[] chapters = inSurvey.RootChapter.GetAllScoringChapters();

            //if there are any chapter scores build them
            if (chapters.Length > 0 && inSurvey.RootScore != null)
            {
                // Each scoring chapter gets a copy of the root score tree that keeps only the
                // questions whose ScoringChapter is that chapter; copies with no matching question
                // are not added.
                foreach (Chapter chap in chapters)
                {
                    BuildScoresForChapter(inSurvey, chap, inSurvey.RootScore, surveyScores);
                }
            }

            //if creating the main score from chapter scores build them from the catagories
            if (!inCalcMainScoreByChapter)
            {
                //if were not using chapter scores, we need to group questions into chapter catagories
                BuildCatScore(inSurvey, inSurvey.RootScore, surveyScores);
                // In category mode the root is regrouped by BuildCatScore and the method stops
                // here, so the chapter copies built above are never attached to the root.
                return;
            }

            //copy the rootscore so that we can add chapter scores first
            Score rootScore = inSurvey.RootScore;
            // Without a root score there is nothing to attach chapter scores to, and the chapter
            // copies stay unattached.
            if (rootScore != null)
            {
                List<ScorePart> oldParts = new List<ScorePart>();
                foreach (ScorePart part in rootScore.ScoreParts)
                {
                    oldParts.Add(part);
                }

                // After Clear the root holds none of its own parts; only the chapter score parts
                // added below remain, so the main score becomes a weighted average of chapter
                // scores.
                rootScore.ScoreParts.Clear();

                //create the scoreparts for chapters
                if (chapters.Length > 0)
                {
                    // Chapter copies are recognised by a category ID and a name ending with the
                    // root's name. For a root named "Overall", "Service-Overall" matches, but a
                    // nested copy "Service-Speed" made from sub-score "Speed" does not.
                    foreach (SurveyToGo.Logic.Score sc in inSurvey.Scores)
                    {
                        //If the score is for a chapter
                        if (sc.mCatagoryID != -1 && sc.Name.EndsWith(rootScore.Name))
                        {
                            ScorePart sp = new ScorePart(rootScore);                         //create a new score part for root score
                            //Add the chapter score to the main score
                            sp.ChildID = sc.ScoreID;
                            sp.mTempPart = true;
                            sp.ScorePartType = eScorePartType.Score;
                            // The part's weight comes from the chapter's CatWeight, not from any
                            // weight on the root's original parts.
                            sp.Weight = sc.mCatagory.CatWeight;
                            rootScore.ScoreParts.Add(sp);
                            //Add all the questions to the chapter score parts
                            if (inFlattenChapterQuestions)
                            {
                                // Replaces the chapter copy's nested sub-score tree with its leaf
                                // parts, so the chapter score is computed directly from questions
                                // and each leaf keeps only its own weight; the weights of
                                // intermediate sub-scores are lost.
                                List<ScorePart> childParts = FlattenScore(inSurvey, surveyScores, sc);
                                // Cleared only after FlattenScore has read sc.ScoreParts; clearing
                                // first would leave nothing to flatten.
                                sc.ScoreParts.Clear();
                                foreach (ScorePart childpart in childParts)
                                {
                                    ScorePart newPart = new ScorePart(sc);
                                    newPart.ChildID = childpart.ChildID;
                                    newPart.mTempPart = true;
                                    // FlattenScore returns every non-Score part, and each is typed
                                    // Question here regardless of its original type.
                                    newPart.ScorePartType = eScorePartType.Question;
                                    newPart.Weight = childpart.Weight;
                                    sc.ScoreParts.Add(newPart);
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flatten a score to its sub leaf points
        /// </summary>
        private static List<ScorePart> FlattenScore(Survey inSurvey, Scores surveyScores, Score score)
        {
            // Depth-first walk that returns the leaf parts in order. A question reached through
            // two sub-scores appears twice, inactive parts are included, and the walk assumes that
            // no score refers back to itself.
            List<ScorePart> ret = new List<ScorePart>();

            foreach (ScorePart part in score.ScoreParts)
            {
                if (part.ScorePartType == eScorePartType.Score)
                {
                    ret.AddRange(FlattenScore(inSurvey, surveyScores, surveyScores.GetScoreByID(part.ChildID)));
                }
                else
                {
                    ret.Add(part);
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds a score for all catagories in a given score. 
        /// </summary>
        private static int BuildScoresForChapter(Survey inSurvey, Chapter inChapter, Score inScore, Scores scores)
        {
            //create a newscore based on the name of this score
            Score newScore = new Score(inSurvey);
            // A fresh ID is drawn even when the copy is later dropped for having no parts.
            newScore.ScoreID = inSurvey.GetNextScoreID();
            newScore.ReportName = inScore.ReportName;
            newScore.IsRoot = inScore.IsRoot;
            // mOriginalScoreID lets CalculateScore save this copy's result under the source
            // score's ID together with the chapter ID.
            newScore.mOriginalScoreID = inScore.ScoreID;
            newScore.mCatagoryID = inChapter.ID;
            newScore.mCatagory = inChapter;
            newScore.mCatagoryName = inChapter.ReportCategory;
            // The name "<chapter>-<score>" is what InitScores matches by suffix against the root
            // score's name.
            newScore.Name = inChapter.Name + "-" + inScore.Name;

            //create a scorepart for every one of the sub score parts
            foreach (ScorePart sp in inScore.ScoreParts)
            {
                if (sp.ScorePartType == eScorePartType.Score)
                {
                    Score subScore = scores.GetScoreByID(sp.ChildID);
                    // Recursion returns -1 when the sub-score's copy kept no question of this
                    // chapter, and then no part pointing to it is added.
                    int newScoreID = BuildScoresForChapter(inSurvey, inChapter, subScore, scores);
                    if (newScoreID != -1)
                    {
                        ScorePart newPart = new ScorePart(newScore);
                        newPart.ChildID = newScoreID;
                        newPart.mTempPart = true;
                        newPart.ScorePartType = sp.ScorePartType;
                        newPart.Weight = sp.Weight;
                        newScore.ScoreParts.Add(newPart);
                    }
                }
                else
                {
                    Question scoreQuestion = inSurvey.Questions.GetQuestionByID(sp.ChildID);
                    // Every non-Score part is looked up as a question and kept only if that
                    // question's ScoringChapter equals this chapter.
                    if (scoreQuestion.ScoringChapter == inChapter)
                    {
                        ScorePart newPart = new ScorePart(newScore);
                        newPart.mTempPart = true;
                        newPart.ChildID = scoreQuestion.ID;
                        newPart.ScorePartType = sp.ScorePartType;
                        newPart.Weight = sp.Weight;
                        newScore.ScoreParts.Add(newPart);
                    }
                }
            }

            // The copy is added to scores only when it has parts. The caller gets its ID or -1, so
            // empty branches are pruned from the tree bottom-up.
            int retScoreID = -1;

            //only keep the new score if it has parts
            if (newScore.ScoreParts.Count > 0)
            {
                retScoreID = newScore.ScoreID;
                scores.Add(newScore);
            }

            return retScoreID;
        }

        /// <summary>
        /// Builds chapter scores for catagories in a given survey.
        /// </summary>
        private static void BuildCatScore(Survey inSurvey, Score inScore, Scores surveyScores)
        {
            // Groups are collected per call, so each score level gets its own set of category
            // scores.
            Dictionary<int, Score> theCatScoreDict = new Dictionary<int, Score>();
            if (inScore != null)
            {
                foreach (ScorePart sp in inScore.ScoreParts)
                {
                    if (!sp.mNotActive)
                    {
                        if (sp.ScorePartType == eScorePartType.Score)
                        {
                            Score subScore = surveyScores.GetScoreByID(sp.ChildID);
                            // Sub-scores that are not chapter copies are regrouped recursively;
                            // chapter copies (mCatagoryID != -1) are left as they are.
                            if (subScore.mCatagoryID == -1)
                            {
                                BuildCatScore(inSurvey, subScore, surveyScores);
                            }
                        }
                        else
                        {
                            Question scoreQuestion = inSurvey.Questions.GetQuestionByID(sp.ChildID);
                            Chapter scoreCat = scoreQuestion.ScoringChapter;
                            // Only questions whose scoring chapter has a weight are regrouped; all
                            // others stay as direct parts of inScore.
                            if (scoreCat != null && scoreCat.ScoreCatHasWeight)
                            {
                                Score outScore = null;
                                theCatScoreDict.TryGetValue(scoreCat.ID, out outScore);
                                // The first question of a chapter creates that chapter's "WIDE -
                                // <chapter>-<score>" score. It is marked temporary, so
                                // CalculateScore uses it but never saves it.
                                if (outScore == null)
                                {
                                    outScore = new Score(inSurvey);
                                    outScore.ScoreID = inSurvey.GetNextScoreID();
                                    outScore.IsRoot = inScore.IsRoot;
                                    outScore.mOriginalScoreID = inScore.ScoreID;
                                    outScore.mCatagoryID = scoreCat.ID;
                                    outScore.mCatagoryName = scoreCat.ReportCategory;
                                    outScore.mCatagory = scoreCat;
                                    outScore.Name = "WIDE - " + scoreCat.Name + "-" + inScore.Name;
                                    outScore.mTempScrore = true;
                                    surveyScores.Add(outScore);
                                    theCatScoreDict.Add(scoreCat.ID, outScore);
                                }
                                // The original part is deactivated rather than removed, so it
                                // stays in ScoreParts but is skipped in calculation, and its copy
                                // counts inside the category score instead.
                                sp.mNotActive = true;
                                ScorePart newPart = new ScorePart(outScore);
                                newPart.mTempPart = true;
                                newPart.ChildID = sp.ChildID;
                                newPart.Flags = sp.Flags;
                                newPart.Weight = sp.Weight;
                                newPart.ScorePartType = eScorePartType.Question;
                                outScore.ScoreParts.Add(newPart);
                            }
                        }
                    }
                }
                // Example: q1 and q2 in chapter A with CatWeight 3, plus q3 with no chapter, leave
                // the root with q1 and q2 inactive, q3 active, and a new Score part pointing to
                // "WIDE - A-…" with weight 3.
                foreach (Score catScore in theCatScoreDict.Values)
                {
                    ScorePart newPart = new ScorePart(inScore);
                    newPart.mTempPart = true;
                    newPart.ChildID = catScore.ScoreID;
                    newPart.ScorePartType = eScorePartType.Score;
                    newPart.Weight = catScore.mCatagory.CatWeight;
                    inScore.ScoreParts.Add(newPart);
                }
            }
        }

        /// <summary>
        /// initializes the calculation order for scores
        /// </summary>
        private static bool InitScoresOrder(Questions inQuestions, Scores inScores, out List<Score> scoresCalculateOrder, out decimal outMaxScore)
        {
            // Builds the order by repeated passes over the pending scores. QA scores are left out
            // of the order.
            scoresCalculateOrder = new List<Score>();
            outMaxScore = 0;

            bool bRes = false;
            try
            {
                //    struct for what we have and what we still need to add to correct order
                Dictionary<int, Score> scoresAdded = new Dictionary<int, Score>();
                List<Score> scoresToAdd = new List<Score>();
                foreach (Score sc in inScores.GetNonQAScores())
                {
                    scoresToAdd.Add(sc);
                }

                decimal maxScore;

                //    # incase the list is empty we are complete. Use this to prevent an infinite loop
                //    # each loop calculate the indexes of everything we can still calculate
                while (scoresToAdd.Count > 0 && !bRes)
                {
                    // The pending count before this pass; if no score can be added, the
                    // dependencies cannot be resolved and the loop stops.
                    int scoresToAddCount = scoresToAdd.Count;

                    // Iterating backwards lets RemoveAt(i) drop an item without skipping one not
                    // yet visited. A score can also be placed in the same pass as the scores it
                    // depends on.
                    for (int i = scoresToAdd.Count - 1; i >= 0; i--)
                    {
                        Score tempScore = scoresToAdd[i];

                        bool canAdd = true;
                        //you can only calculate if all the scoreparts that are scores have been calculated
                        foreach (ScorePart tempPart in tempScore.ScoreParts)
                        {
                            // Every Score-type part counts as a dependency, including inactive
                            // ones; a part pointing to a QA score or to a missing ID can never be
                            // satisfied.
                            if (tempPart.ScorePartType == eScorePartType.Score)
                            {
                                if (!scoresAdded.ContainsKey(tempPart.ChildID))
                                {
                                    canAdd = false;
                                    break;
                                }
                            }
                        }

                        if (canAdd)
                        {
                            // Example: pending [C, B, A], where A needs B and B needs C. Pass one
                            // adds only C, pass two adds B, and pass three adds A, giving the
                            // order C, B, A.
                            maxScore = tempScore.GetMaxScore(inQuestions);

                            if (maxScore > outMaxScore)
                                outMaxScore = maxScore;

                            scoresAdded.Add(tempScore.ScoreID, tempScore);
                            scoresCalculateOrder.Add(tempScore);
                            scoresToAdd.RemoveAt(i);
                        }
                    }

                    // bRes turns true only on a pass that added nothing.
                    bRes = (scoresToAddCount == scoresToAdd.Count);
                }
            }
            catch
            {
            }
            // True when every score was placed; false when some score's dependencies could not be
            // resolved.
            return !bRes;
        }

        /// <summary>
        /// Accumulates totals per key: calls with 5 and then -2 for the same key leave 3.
        /// </summary>
        private static void AddOrSet(Dictionary<int, int> ioDic,int inKey, int inValue)
        {
            if (ioDic.ContainsKey(inKey))
            {
                ioDic[inKey] = ioDic[inKey] + inValue;
                return;
            }


            ioDic[inKey] = inValue;
        }

        /// <summary>
        /// Returns true when the subject has answers and its scores were calculated and saved.
        /// </summary>
        private static bool CalculateScore(decimal inMinScore, decimal inMaxScore, int inRootScoreID, Subject inSubject, Questions questions, List<Score> inScoreOrder)
        {
            // Returns false when the subject has no answers or InitSubjectScores fails; an
            // exception is caught and also gives false.
            bool bRes = false;

            try
            {
                // Results per score ID; a score whose value could not be computed is stored as -1,
                // and parent scores skip it.
                Dictionary<int, decimal> calculatedScores = new Dictionary<int, decimal>();
                // Each question is evaluated once per subject; later parts that use the same
                // question read the cached value.
                Dictionary<int, decimal> calculatedQuestions = new Dictionary<int, decimal>();
                // Bonuses added to a score's value: subject bonuses are stored under the root
                // score ID, score bonuses under the ID of the part's owning score.
                Dictionary<int, int> calculatedBonusSubjectScore = new Dictionary<int, int>();
                // ScoreWeight bonuses, keyed by the score that owns the question part; they change
                // that score's weight when it appears as a part of a parent score.
                Dictionary<int, int> calculatedBonusScores = new Dictionary<int, int>();
                // QuestionWeight bonuses, keyed by question ID, that change the question's own
                // weight.
                Dictionary<int, int> calculatedBonusQuestion = new Dictionary<int, int>();

                //Calc all score parts in the prepared order
                if (inSubject.SubjectAnswers.Count > 0 && inSubject.InitSubjectScores())
                {
                    foreach (Score tempScore in inScoreOrder)
                    {
                        decimal tempSum = 0;
                        decimal normalizedScore = -1;

                        bool bScoreIsValid = false;
                        decimal weightSum = 0;
                        foreach (ScorePart tempPart in tempScore.ScoreParts)
                        {
                            //# Skip all parts that are not active
                            if (tempPart.mNotActive)
                                continue;


                            decimal result = -1;
                            int bonusScore = 0;
                            //            # depending of score type, get result
                            if (tempPart.ScorePartType == eScorePartType.Score)
                            {
                                // A referenced score missing from the results counts as -1 and is
                                // skipped like an invalid value.
                                result = calculatedScores.ContainsKey(tempPart.ChildID) ? calculatedScores[tempPart.ChildID] : -1;
                                calculatedBonusScores.TryGetValue(tempPart.ChildID, out bonusScore);
                            }
                            else if (tempPart.ScorePartType == eScorePartType.Question)
                            {
                                //          #if not already cgalculated:
                                if (!calculatedQuestions.ContainsKey(tempPart.ChildID))
                                {
                                    //                #get the answer object
                                    Question tempQ = questions.GetQuestionByID(tempPart.ChildID);

                                    //                #bonuses
                                    int outScoreBonus = 0;
                                    int outSubjectBonus = 0;
                                    int outQuestionWeight = 0;
                                    int outScoreWeight = 0;

                                    result = CalcQuestion(tempQ, inSubject.SubjectAnswers.GetAnswerByQuestionID(tempPart.ChildID), out outScoreBonus,
                                                out outSubjectBonus, out outQuestionWeight,
                                                out outScoreWeight);

                                    //                #insert the result and the bonuses
                                    calculatedQuestions.Add(tempPart.ChildID, result);
                                    // Bonuses are recorded only when a question is first
                                    // evaluated, so a question shared by several scores
                                    // contributes its bonuses once, under the IDs of the part that
                                    // evaluated it first.
                                    if (outSubjectBonus != 0)
                                    {
                                        AddOrSet(calculatedBonusSubjectScore, inRootScoreID, outSubjectBonus);
                                    }
                                    if (outScoreBonus != 0)
                                    {
                                        AddOrSet(calculatedBonusSubjectScore, tempPart.ScoreID, outScoreBonus);
                                    }
                                    if (outScoreWeight != 0)
                                    {
                                        AddOrSet(calculatedBonusScores, tempPart.ScoreID, outScoreWeight);
                                    }
                                    if (outQuestionWeight != 0)
                                    {
                                        // bonusScore is set only on this path; for Score parts it
                                        // comes from calculatedBonusScores, and for cached
                                        // questions from calculatedBonusQuestion.
                                        bonusScore = outQuestionWeight;
                                        AddOrSet(calculatedBonusQuestion, tempPart.ChildID, outQuestionWeight);
                                    }
                                }
                                else
                                {
                                    // The cached path reads the accumulated QuestionWeight bonus,
                                    // so the same adjusted weight applies wherever the question is
                                    // reused.
                                    result = calculatedQuestions[tempPart.ChildID];
                                    calculatedBonusQuestion.TryGetValue(tempPart.ChildID, out bonusScore);
                                }
                            }

                            //            #if the part has a valid score, add it
                            if (result != -1)
                            {
                                //#figure out the weight
                                decimal weight = Math.Max((decimal)(tempPart.Weight + bonusScore), 0);
                                // The weight is floored at 0, so a negative bonus can remove a
                                // part from the average but never subtract from it. A value of
                                // exactly -1 is always treated as "no value".
                                tempSum += weight * result;
                                //# add the weight to the weight
                                weightSum += weight;
                            }
                        }

                        //        #calc the score
                        if (weightSum > 0)
                        {
                            //bonus score

                            int bonus = 0;
                            // The root's subject bonus is read when the root itself is calculated,
                            // so it includes only bonuses from questions evaluated earlier in the
                            // order.
                            calculatedBonusSubjectScore.TryGetValue(tempScore.ScoreID, out bonus);

                            // Example: weights 2 and 3 with values 100 and 50 give 350 / 5 = 70; a
                            // bonus of 5 gives 75, which is then capped at inMaxScore and floored
                            // at inMinScore.
                            normalizedScore = Convert.ToDecimal(bonus) + (tempSum / weightSum);

                            // finalize score by set the score limits from survey.
                            normalizedScore = Math.Min(normalizedScore, inMaxScore);

                            //set the minimum value and boolean forcalculated valid 
                            normalizedScore = Math.Max(normalizedScore, inMinScore);
                            bScoreIsValid = true;
                        }
                        // Stored whether valid or not; with no positive total weight the value is
                        // -1 and IsValid below is false.
                        calculatedScores.Add(tempScore.ScoreID, normalizedScore);

                        //        #save it to dbase
                        if (!tempScore.mTempScrore)
                        {
                            SubjectScore tempSc = new SubjectScore();
                            // Chapter scores are saved under their source score's ID with the
                            // chapter ID and category name, so results per chapter share one score
                            // ID.
                            if (tempScore.mCatagoryID != -1)
                            {
                                tempSc.ChapterID = tempScore.mCatagoryID;
                                tempSc.ScoreName = tempScore.mCatagoryName;
                                tempSc.ScoreID = tempScore.mOriginalScoreID;
                            }
                            else
                            {
                                tempSc.ScoreID = tempScore.ScoreID;
                            }
                            tempSc.SubjectID = inSubject.ID;
                            tempSc.Score = normalizedScore;
                            tempSc.IsValid = bScoreIsValid;
                            inSubject.SubjectScores.Add(tempSc);
                        }
                    }
                    bRes = true;
                }
            }
            catch
            {
            }
            return bRes;
        }

        private static decimal CalcQuestion(Question inQuestion, SubjectAnswer inSubjectAnswer, out int outScoreBonus,
                                            out int outSubjectBonus, out int outQuestionWeight, out int outScoreWeight)
        {
            // -1 means "no score" and is returned when the question or answer is missing, the
            // answer is null, empty or excluded from scoring, or the question type is not handled.
            // The bonus outputs are reset to 0 first.
            decimal questionScore = -1;
            outScoreBonus = 0;
            outSubjectBonus = 0;
            outQuestionWeight = 0;
            outScoreWeight = 0;

            //No answers were posible, this is a formula for an anwser or the score was explicitly invalidated
            if (inQuestion != null && inSubjectAnswer != null && !inSubjectAnswer.IsNullAnswer && !inSubjectAnswer.IsEmpty() && !inSubjectAnswer.DoNotUseForScore)
            {
                Answer ans;
                int choiceValue;
                decimal tempScore;
                const bool isYesNoTopic = false;

                switch (inQuestion.QuestionType)
                {
                    // Yes/no questions keep -1 and never contribute to a score.
                    case eQuestionType.eqtYesNo:
                        break;
                    // Sums the scores of the chosen answers that have one. Example: chosen answers
                    // scored 10, -1 and 5 give 15. If none has a score, the result stays -1.
                    case eQuestionType.eqtMultiSelect:
                        int[] allIds;
                        try
                        {
                            allIds = inSubjectAnswer.ChoicesIDs;
                            decimal scoreSum = 0;
                            bool bHasMin = false;
                            foreach (int id in allIds)
                            {
                                if (inQuestion.Answers.FindByID(id, inSubjectAnswer.ScaleID, out ans) != -1)
                                {
                                    if (ans.Score != -1)
                                    {
                                        scoreSum += ans.Score;
                                        bHasMin = true;
                                    }
                                    // Each chosen answer's Weight goes to the bonus category named
                                    // by its ScoreBonus, even when its own Score is -1.
                                    switch (ans.ScoreBonus)
                                    {
                                        case eScoreBonus.SubjectBonus:
                                            outSubjectBonus += ans.Weight;
                                            break;
                                        case eScoreBonus.ScoreBonus:
                                            outScoreBonus += ans.Weight;
                                            break;
                                        case eScoreBonus.QuestionWeight:
                                            outQuestionWeight += ans.Weight;
                                            break;
                                        case eScoreBonus.ScoreWeight:
                                            outScoreWeight += ans.Weight;
                                            break;
                                    }
                                }
                            }

                            if (bHasMin)
                            {
                                questionScore = scoreSum;
                            }
                        }
                        catch
                        {
                        }

                        break;
                    // A single choice: the found answer's Score is used directly, which may itself
                    // be -1, and its weight feeds one bonus category.
                    case eQuestionType.eqtAmerican:
                        try
                        {
                            choiceValue = inSubjectAnswer.IDAnswer;
                            if (inQuestion.Answers.FindByID(choiceValue, inSubjectAnswer.ScaleID, out ans) != -1)
                            {
                                questionScore = ans.Score;
                                switch (ans.ScoreBonus)
                                {
                                    case eScoreBonus.SubjectBonus:
                                        outSubjectBonus += ans.Weight;
                                        break;
                                    case eScoreBonus.ScoreBonus:
                                        outScoreBonus += ans.Weight;
                                        break;
                                    case eScoreBonus.QuestionWeight:
                                        outQuestionWeight += ans.Weight;
                                        break;
                                    case eScoreBonus.ScoreWeight:
                                        outScoreWeight += ans.Weight;
                                        break;
                                }
                            }
                            else
                            {
                                questionScore = -1;
                            }
                        }
                        catch
                        {
                        }

                        break;
                    case eQuestionType.eqtNumeric:
                    case eQuestionType.eqtExpression:
                        try
                        {
                            // Decimal.Parse uses the current culture; text that fails to parse
                            // leaves -1.
                            questionScore = Decimal.Parse(inSubjectAnswer.TextAnswer);
                        }
                        catch
                        {
                        }

                        break;
                    case eQuestionType.eqtScale:
                        try
                        {
                            // The numeric answer is used as the score as it is, with no lookup of
                            // answers.
                            questionScore = (decimal)inSubjectAnswer.NumAnswer;
                        }
                        catch
                        {
                        }


                        break;
                    // Weighted average over active rows, where each row's chosen value itself is
                    // the score, not an answer's Score.
                    case eQuestionType.eqtMatrix:
                        int[] choicesNums;
                        decimal sumMatrixScore;
                        int sumMatrixWeight;
                        try
                        {
                            choicesNums = inSubjectAnswer.ChoicesNums;
                            sumMatrixScore = 0;
                            sumMatrixWeight = 0;

                            for (int j = 0; j < inQuestion.Topics.Count; j++)
                            {
                                if (inQuestion.Topics[j].IsActive)
                                {
                                    // As in the execute engine, an unanswered row adds its weight
                                    // only when the question scores unanswered rows.
                                    bool rowHasScore = inQuestion.ScoreForUnanswered;
                                    // A row whose Index lies beyond the choices array counts as
                                    // unanswered.
                                    if (inQuestion.Topics[j].Index < choicesNums.Length)
                                    {
                                        choiceValue = choicesNums[inQuestion.Topics[j].Index];
                                        if (choiceValue > -1)
                                        {
                                            sumMatrixScore += (decimal)(choiceValue * inQuestion.Topics[j].Weight);
                                            rowHasScore = true;
                                        }
                                    }
                                    // Example: weights 2 and 1, first row value 4, second
                                    // unanswered: with ScoreForUnanswered the result is 8 / 3,
                                    // about 2.67, otherwise 8 / 2 = 4.
                                    if (rowHasScore)
                                    {
                                        sumMatrixWeight += inQuestion.Topics[j].Weight;
                                    }
                                }
                            }
                            // No counted weight leaves -1.
                            if (sumMatrixWeight != 0)
                            {
                                questionScore = sumMatrixScore / sumMatrixWeight;
                            }
                        }
                        catch
                        {
                        }
                        break;

                    // Weighted average of the chosen answers' Score values per active topic, with
                    // each answer's weight also added to its bonus category.
                    case eQuestionType.eqtMultiTopics:
                        int[] choiceses;
                        decimal sumTopicsScore;
                        int sumTopicsWeight;
                        bool bAnyTopics = isYesNoTopic;

                        try
                        {
                            choiceses = inSubjectAnswer.ChoicesIDs;
                            sumTopicsScore = 0;
                            sumTopicsWeight = 0;
                            bAnyTopics = isYesNoTopic;

                            for (int j = 0; j < inQuestion.Topics.Count; j++)
                            {
                                if (inQuestion.Topics[j].IsActive && inQuestion.Topics[j].Index < choiceses.Length)
                                {
                                    choiceValue = choiceses[inQuestion.Topics[j].Index];
                                    if (choiceValue != -1)
                                    {
                                        try
                                        {
                                            if (inQuestion.Answers.FindByID(choiceValue, inSubjectAnswer.ScaleID, out ans) != -1)
                                            {
                                                tempScore = ans.Score;
                                                // An answer scored -1 adds nothing and clears
                                                // bAnyTopics, so that topic's weight stays out of
                                                // the divisor.
                                                if (tempScore != -1)
                                                {
                                                    sumTopicsScore += tempScore * inQuestion.Topics[j].Weight;
                                                    bAnyTopics = true;
                                                }
                                                else
                                                {
                                                    bAnyTopics = false;
                                                }
                                                switch (ans.ScoreBonus)
                                                {
                                                    case eScoreBonus.SubjectBonus:
                                                        outSubjectBonus += ans.Weight;
                                                        break;
                                                    case eScoreBonus.ScoreBonus:
                                                        outScoreBonus += ans.Weight;
                                                        break;
                                                    case eScoreBonus.QuestionWeight:
                                                        outQuestionWeight += ans.Weight;
                                                        break;
                                                    case eScoreBonus.ScoreWeight:
                                                        outScoreWeight += ans.Weight;
                                                        break;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                // The topic weight joins the divisor while bAnyTopics is true.
                                // Example: weights 2 and 3 with answer scores 10 and 20 give (20 +
                                // 60) / 5 = 16.
                                if (bAnyTopics)
                                {
                                    sumTopicsWeight += inQuestion.Topics[j].Weight;
                                }
                            }
                            if (sumTopicsWeight != 0)
                            {
                                questionScore = sumTopicsScore / sumTopicsWeight;
                            }
                        }
                        catch
                        {
                        }
                        break;
                }
            }

            // Exceptions inside any case are caught there, leaving whatever value questionScore
            // held at that point.
            return questionScore;
        }
    }
}
