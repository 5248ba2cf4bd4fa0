/*
 * Searches a loaded survey for a text value and returns one result per question, chapter or scale
 * whose selected fields contain it, plus separate survey-level hits. Search trims the value and
 * then runs four passes in a fixed order: questions, then chapters walked depth-first from the
 * root, then scales, then survey items. A pass whose filter is None is skipped. The per-item
 * finders OR each matched field's flag into one filter and build a SurveySearchResult only when
 * that filter is non-empty. Every text test goes through TextContains, a case-insensitive
 * substring check that treats null or empty text as no match.
 */
using System;
using System.Collections.Generic;
using SurveyToGo.Logic;

namespace SurveyToGo.SurveyModel
{
    /// <summary>
    /// Holds no state: every member is static and works only on the engine and arguments passed in.
    /// </summary>
    public class SurveySearch
    {
        /// <summary>
        /// Results come out in pass order: questions in Survey.Questions order, chapters in
        /// pre-order, scales in SurveyScales order, then survey texts, block code, init code and
        /// list sources.
        /// </summary>
        public static SurveySearchResult[] Search(SurveyEngine inEngine, eSearchItemQuestion inItemQuestion, eSearchItemChapter inItemChapter, eSearchItemScale inItemScale,
            eSearchItemSurvey inItemSurvey, string inValue)
        {
            List<SurveySearchResult> results = new List<SurveySearchResult>();

            // A null value skips every pass and yields an empty array. An empty or blank value
            // trims to "", which IndexOf finds at position 0, so it matches every non-empty field
            // that was selected.
            if (inValue != null)
            {
                // Trimming drops surrounding spaces, so " age " still finds "age" inside longer
                // text. Case is ignored again later in TextContains, so lowering changes no text
                // match.
                inValue = inValue.Trim().ToLower();

                // Each question is tested on its own and yields at most one result, which carries
                // every field flag that matched.
                if (inItemQuestion != eSearchItemQuestion.None)
                {
                    SurveySearchResult result;
                    foreach (Question tmpQuestion in inEngine.Survey.Questions)
                    {
                        result = FindInQuestion(tmpQuestion, inEngine, inItemQuestion, inValue);
                        if (result != null)
                        {
                            results.Add(result);
                        }
                    }
                }

                if (inItemChapter != eSearchItemChapter.None)
                {
                    // The recursive walk appends to the same list and returns it, so this
                    // reassignment keeps the question hits already gathered.
                    results = FindInChaptersFromRootChapter(results, inEngine.Survey.RootChapter, inItemChapter, inValue, inEngine);
                }

                if (inItemScale != eSearchItemScale.None)
                {
                    SurveySearchResult result;
                    // Scales are searched as standalone items, independent of which questions use
                    // them; each scale gives at most one result.
                    foreach (SurveyScale tmpSurveyScale in inEngine.Survey.SurveyScales)
                    {
                        result = FindInScale(tmpSurveyScale, inItemScale, inValue);
                        if (result != null)
                        {
                            results.Add(result);
                        }
                    }
        
                }

                if (inItemSurvey != eSearchItemSurvey.None)
                {
                    // Survey hits are appended last; FindInSurvey may add several results for one
                    // survey.
                    results = FindInSurvey(inEngine, inItemSurvey, inValue, results);
                }
            }

            // Copies the accumulated list into a new array for the caller.
            return results.ToArray();
        }

        /// <summary>
        /// Unlike the per-item finders, this can add many results: one per matching survey text,
        /// one for the block code, one for the init code and one per matching list source. Each
        /// result carries only the single flag that matched.
        /// </summary>
        private static List<SurveySearchResult> FindInSurvey(SurveyEngine inEngine, eSearchItemSurvey inItemSurvey, string inValue, List<SurveySearchResult> inResults)
        {
            SurveySearchResult result;

            if ((inItemSurvey & eSearchItemSurvey.Texts) != eSearchItemSurvey.None)
            {
                foreach (SurveyText tmpSurvayText in inEngine.Survey.SurveyTexts)
                {
                    // Only texts of item type Survey written in the survey's current language are
                    // tested, so a translation in another language never produces a hit.
                    if ((tmpSurvayText.ItemType == eSurveyTextItemType.Survey) &&
                        (inEngine.Survey.CurrentLanguageID == tmpSurvayText.LangID) &&
                        TextContains(tmpSurvayText.Text, inValue))
                    {
                        result = new SurveySearchResult(inEngine.Survey, eSearchItemSurvey.Texts, tmpSurvayText);
                        inResults.Add(result);
                    }
                }
            }

            if ((inItemSurvey & eSearchItemSurvey.AdvancedRules) != eSearchItemSurvey.None)
            {
                // The block code and init code are single strings on the engine, so each can add
                // at most one result. That result is built with the survey-only constructor,
                // leaving SurveyText and ListSource null.
                if (TextContains(inEngine.SurveyBlockCode, inValue))
                {
                    SurveySearchResult advRuleResult = new SurveySearchResult(inEngine.Survey, eSearchItemSurvey.AdvancedRules);
                    inResults.Add(advRuleResult);
                }
            }

            if ((inItemSurvey & eSearchItemSurvey.InitCode) != eSearchItemSurvey.None)
            {
                if (TextContains(inEngine.SurveyInitCode, inValue))
                {
                    SurveySearchResult advRuleResult = new SurveySearchResult(inEngine.Survey, eSearchItemSurvey.InitCode);
                    inResults.Add(advRuleResult);
                }
            }

            if ((inItemSurvey & eSearchItemSurvey.ListSource) != eSearchItemSurvey.None)
            {
                foreach (UserLogic.Creator.ListSourceData tmpListSource in inEngine.ListSourceData)
                {
                    // A list source matches on its name or on its expression, and either way it
                    // yields exactly one result.
                    if (TextContains(tmpListSource.Name, inValue) ||
                        TextContains(tmpListSource.Expression, inValue))
                    {
                        SurveySearchResult advRuleResult = new SurveySearchResult(inEngine.Survey, eSearchItemSurvey.ListSource, tmpListSource);
                        inResults.Add(advRuleResult);
                    }
                }
            }

            return inResults;
        }

        /// <summary>
        /// Returns null when no selected field matches. Example: a scale named "Agreement" with
        /// answers "Agree" and "Disagree", searched for "agree" with All, yields Answers | Name.
        /// </summary>
        private static SurveySearchResult FindInScale(SurveyScale inScale, eSearchItemScale inItemScale, string inValue)
        {
            bool answerHit = false;

            SurveySearchResult result = null;
            eSearchItemScale resultFilter = eSearchItemScale.None;

            if ((inItemScale & eSearchItemScale.Answers) != eSearchItemScale.None)
            {
                // The loop does not stop at the first hit; any single matching answer is enough to
                // set the Answers flag.
                foreach (Answer tmpAnswer in inScale.Answers)
                {
                    if (TextContains(tmpAnswer.TranslatedText, inValue))
                    {
                        answerHit = true;
                    }
                }

                if (answerHit)
                {
                    resultFilter = resultFilter | eSearchItemScale.Answers;
                }
            }

            if ((inItemScale & eSearchItemScale.Name) != eSearchItemScale.None)
            {
                if (TextContains(inScale.Name, inValue))
                {
                    resultFilter = resultFilter | eSearchItemScale.Name;
                }
            }

            if (resultFilter != eSearchItemScale.None)
            {
                result = new SurveySearchResult(inScale, resultFilter);
            }

            return result;
        }

        /// <summary>
        /// Walks chapters depth-first in pre-order: a chapter is tested before its children, and
        /// children are visited in Chapters order. A null chapter returns the list unchanged.
        /// Recursion depth equals the chapter nesting depth.
        /// </summary>
        private static List<SurveySearchResult> FindInChaptersFromRootChapter(List<SurveySearchResult> inResults, Chapter inChapter, eSearchItemChapter inItemChapter, string inValue, SurveyEngine inEngine)
        {
            if (inChapter != null)
            {
                SurveySearchResult result = FindInChapter(inChapter, inEngine, inItemChapter, inValue);
                if (result != null)
                {
                    inResults.Add(result);
                }

                // A null or empty child list ends the branch.
                if ((inChapter.Chapters != null) && (inChapter.Chapters.Count > 0))
                {
                    foreach (Chapter tmpChapter in inChapter.Chapters)
                    {
                        inResults = FindInChaptersFromRootChapter(inResults, tmpChapter, inItemChapter, inValue, inEngine);
                    }
                }
            }

            return inResults;
        }

        /// <summary>
        /// Builds one flag set by testing each field the caller selected. Action, entrance,
        /// expression, validation and jump texts are fetched from inEngine.UserLogic by the
        /// question's mIdx, while translated validation messages are looked up by the question's
        /// ID. Returns null when nothing matched.
        /// </summary>
        private static SurveySearchResult FindInQuestion(Question inQuestion, SurveyEngine inEngine, eSearchItemQuestion inItem, string inValue)
        {
            SurveySearchResult result = null;
            eSearchItemQuestion resultFilter = eSearchItemQuestion.None;
            int tmpIntValue;

            if ((inItem & eSearchItemQuestion.Scales) != eSearchItemQuestion.None)
            {
                // Scale search is numeric, not textual. Only a value that parses as an int is
                // compared, against both ScaleID and TopicScaleID; "7" hits a question whose
                // topics use scale 7, while "scale 7" never hits.
                if (int.TryParse(inValue, out tmpIntValue))
                {
                    if ((inQuestion.ScaleID == tmpIntValue) ||
                        (inQuestion.TopicScaleID == tmpIntValue))
                    {
                        resultFilter = resultFilter | eSearchItemQuestion.Scales;
                    }
                }
            }

            if ((inItem & eSearchItemQuestion.Text) != eSearchItemQuestion.None)
            {
                if (TextContains(inQuestion.TranslatedText, inValue))
                {
                    resultFilter = resultFilter | eSearchItemQuestion.Text;
                }
            }

            if ((inItem & eSearchItemQuestion.Start) != eSearchItemQuestion.None)
            {
                // Start and end actions and the entrance condition come back as plain text and
                // pass through TextContains, so a null or empty rule simply does not match.
                string tmpActionStart = inEngine.UserLogic.GetQuestionActionStart(inQuestion.mIdx);
                if (TextContains(tmpActionStart, inValue))
                {
                    resultFilter = resultFilter | eSearchItemQuestion.Start;
                }
            }

            if ((inItem & eSearchItemQuestion.End) != eSearchItemQuestion.None)
            {
                string tmpActionEnd = inEngine.UserLogic.GetQuestionActionEnd(inQuestion.mIdx);
                if (TextContains(tmpActionEnd, inValue))
                {
                    resultFilter = resultFilter | eSearchItemQuestion.End;
                }
            }

            if ((inItem & eSearchItemQuestion.Entrance) != eSearchItemQuestion.None)
            {
                string tmpEntrance = inEngine.UserLogic.GetCondition(inQuestion.mIdx);
                if (TextContains(tmpEntrance, inValue))
                {
                    resultFilter = resultFilter | eSearchItemQuestion.Entrance;
                }
            }

            if ((inItem & eSearchItemQuestion.Expression) != eSearchItemQuestion.None)
            {
                // The expression is looked up only for multimedia questions; for every other
                // question type the Expression flag is never set.
                if (inQuestion.QuestionType == eQuestionType.eqtMultimedia)
                {
                    string tmpExpression = inEngine.UserLogic.GetExpression(inQuestion.mIdx);
                    if (TextContains(tmpExpression, inValue))
                    {
                        resultFilter = resultFilter | eSearchItemQuestion.Expression;
                    }
                }
            }

            if ((inItem & eSearchItemQuestion.QuestionShortID) != eSearchItemQuestion.None)
            {
                if (TextContains(inQuestion.ShortID, inValue))
                {
                    resultFilter = resultFilter | eSearchItemQuestion.QuestionShortID;
                }
            }

            if ((inItem & eSearchItemQuestion.QuestionVariableName) != eSearchItemQuestion.None)
            {
                if (TextContains(inQuestion.VariableName, inValue))
                {
                    resultFilter = resultFilter | eSearchItemQuestion.QuestionVariableName;
                }
            }

            // One pass over the answers serves all three answer flags, and the block runs if any
            // of them is selected. Each flag is then set at most once, however many answers match.
            if ((inItem & eSearchItemQuestion.Answers) != eSearchItemQuestion.None ||
                (inItem & eSearchItemQuestion.AnswerShortID) != eSearchItemQuestion.None ||
                (inItem & eSearchItemQuestion.AnswerVariableName) != eSearchItemQuestion.None)
            {
                bool tmpTextContainsAnswers = false;
                bool tmpTextContainsName = false;
                bool tmpTextContainsShortID = false;

                // For numeric and free-text questions, the lower and upper texts count as answer
                // text. This test is not gated on the Answers flag itself, so with only
                // AnswerShortID selected, a match here still adds Answers to the result.
                if ((inQuestion.QuestionType == eQuestionType.eqtNumeric) ||
                     (inQuestion.QuestionType == eQuestionType.eqtFreeText))
                {
                    if (TextContains(inQuestion.TranslatedLowerText, inValue) || TextContains(inQuestion.TranslatedUpperText, inValue))
                    {
                        tmpTextContainsAnswers = true;
                    }
                }

                if (inQuestion.Answers != null && inQuestion.Answers.Count > 0)
                {
                    foreach (Answer tmpAnswer in inQuestion.Answers)
                    {
                        // Each answer flag is tested inside the loop, so an unselected flag stays
                        // false even if its field would match.
                        if ((inItem & eSearchItemQuestion.Answers) != eSearchItemQuestion.None)
                        {
                            if (TextContains(tmpAnswer.TranslatedText, inValue))
                            {
                                tmpTextContainsAnswers = true;
                            }
                        }

                        if ((inItem & eSearchItemQuestion.AnswerShortID) != eSearchItemQuestion.None)
                        {
                            if (TextContains(tmpAnswer.ShortID, inValue))
                            {
                                tmpTextContainsShortID = true;
                            }
                        }

                        if ((inItem & eSearchItemQuestion.AnswerVariableName) != eSearchItemQuestion.None)
                        {
                            if (TextContains(tmpAnswer.VariableName, inValue))
                            {
                                tmpTextContainsName = true;
                            }
                        }
                    }
                }

                if (tmpTextContainsAnswers)
                {
                    resultFilter = resultFilter | eSearchItemQuestion.Answers;
                }

                if (tmpTextContainsShortID)
                {
                    resultFilter = resultFilter | eSearchItemQuestion.AnswerShortID;
                }

                if (tmpTextContainsName)
                {
                    resultFilter = resultFilter | eSearchItemQuestion.AnswerVariableName;
                }
            }

            // This block runs whenever the question has topics; each topic flag is checked inside
            // the loop, so when no topic flag is selected nothing is added.
            if (inQuestion.Topics != null && inQuestion.Topics.Count > 0)
            {
                bool tmpTopicTextContainsText = false;
                bool tmpTopicTextContainsName = false;
                bool tmpTopicTextContainsShortID = false;

                foreach (Topic tmpTopic in inQuestion.Topics)
                {
                    if ((inItem & eSearchItemQuestion.Topics) != eSearchItemQuestion.None)
                    {
                        if (TextContains(tmpTopic.TranslatedText, inValue))
                        {
                            tmpTopicTextContainsText = true;
                        }
                    }

                    if ((inItem & eSearchItemQuestion.TopicShortID) != eSearchItemQuestion.None)
                    {
                        if (TextContains(tmpTopic.ShortID, inValue))
                        {
                            tmpTopicTextContainsShortID = true;
                        }
                    }

                    if ((inItem & eSearchItemQuestion.TopicVariableName) != eSearchItemQuestion.None)
                    {
                        if (TextContains(tmpTopic.VariableName, inValue))
                        {
                            tmpTopicTextContainsName = true;
                        }
                    }
                }

                if (tmpTopicTextContainsText)
                {
                    resultFilter = resultFilter | eSearchItemQuestion.Topics;
                }

                if (tmpTopicTextContainsShortID)
                {
                    resultFilter = resultFilter | eSearchItemQuestion.TopicShortID;
                }

                if (tmpTopicTextContainsName)
                {
                    resultFilter = resultFilter | eSearchItemQuestion.TopicVariableName;
                }
            }

            if ((inItem & eSearchItemQuestion.ValidationRule) != eSearchItemQuestion.None)
            {
                // A null return means the question has no validation rule. Each non-null condition
                // matches on its condition text or on its message, translated using the question
                // ID, the message and the condition ID.
                UserLogic.Creator.ValidateInfo tmpValidate = inEngine.UserLogic.GetValidation(inQuestion.mIdx);
                bool tmpTextContainsValidation = false;
                if (tmpValidate != null)
                {
                    foreach (UserLogic.Creator.ValidateInfo.ValidateCondition tmpValidationCondition in tmpValidate.conditions)
                    {
                        if (tmpValidationCondition != null)
                        {
                            string tmpValidationText = inEngine.Survey.GetTranslatedValidationText(inQuestion.ID, tmpValidationCondition.msg, tmpValidationCondition.ID);

                            if (TextContains(tmpValidationCondition.condition.Text, inValue) ||
                                TextContains(tmpValidationText, inValue))
                            {
                                tmpTextContainsValidation = true;
                            }
                        }
                    }
                }

                if (tmpTextContainsValidation)
                {
                    resultFilter = resultFilter | eSearchItemQuestion.ValidationRule;
                }
            }

            if ((inItem & eSearchItemQuestion.JumpRule) != eSearchItemQuestion.None)
            {
                // Only the condition text of each jump is searched; a null jump or a null
                // condition adds nothing.
                UserLogic.Creator.JumpInfo tmpJump = inEngine.UserLogic.GetJump(inQuestion.mIdx);
                bool tmpTextContainsJump = false;
                if (tmpJump != null)
                {
                    foreach (UserLogic.Creator.JumpInfo.JumpCondition tmpJumpCondition in tmpJump.conditions)
                    {
                        if (tmpJumpCondition != null)
                        {
                            if (TextContains(tmpJumpCondition.condition.Text, inValue))
                            {
                                tmpTextContainsJump = true;
                            }
                        }
                    }
                }

                if (tmpTextContainsJump)
                {
                    resultFilter = resultFilter | eSearchItemQuestion.JumpRule;
                }
            }

            if ((inItem & eSearchItemQuestion.SurveyorsInstruction) != eSearchItemQuestion.None)
            {
                // The surveyor's instruction is tested in its translated form, like the question
                // text.
                if (TextContains(inQuestion.TranslatedInstructionText, inValue))
                {
                    resultFilter = resultFilter | eSearchItemQuestion.SurveyorsInstruction;
                }
            }

            // A question with no matching selected field produces no result at all, rather than a
            // result with a None hit.
            if (resultFilter != eSearchItemQuestion.None)
            {
                result = new SurveySearchResult(inQuestion, resultFilter);
            }

            return result;
        }

        /// <summary>
        /// Mirrors FindInQuestion for chapters. Start and end actions are fetched by the chapter's
        /// Idx, while the entrance condition is fetched by its ID. Returns null when nothing
        /// matched.
        /// </summary>
        private static SurveySearchResult FindInChapter(Chapter inChapter, SurveyEngine inEngine, eSearchItemChapter inItem, string inValue)
        {
            SurveySearchResult result = null;
            eSearchItemChapter resultFilter = eSearchItemChapter.None;
            int tmpIntValue;

            if ((inItem & eSearchItemChapter.Scales) != eSearchItemChapter.None)
            {
                // As with questions, a value such as "3" matches a chapter whose IterationScaleID
                // is 3; a non-numeric value never sets Scales.
                if (int.TryParse(inValue, out tmpIntValue))
                {
                    if (inChapter.IterationScaleID == tmpIntValue)
                    {
                        resultFilter = resultFilter | eSearchItemChapter.Scales;
                    }
                }
            }


            if ((inItem & eSearchItemChapter.Text) != eSearchItemChapter.None)
            {
                if (TextContains(inChapter.TranslatedText, inValue))
                {
                    resultFilter = resultFilter | eSearchItemChapter.Text;
                }
            }

            if ((inItem & eSearchItemChapter.Start) != eSearchItemChapter.None)
            {
                string tmpActionStart = inEngine.UserLogic.GetChapterActionStart(inChapter.Idx);
                if (TextContains(tmpActionStart, inValue))
                {
                    resultFilter = resultFilter | eSearchItemChapter.Start;
                }
            }

            if ((inItem & eSearchItemChapter.End) != eSearchItemChapter.None)
            {
                string tmpActionEnd = inEngine.UserLogic.GetChapterActionEnd(inChapter.Idx);
                if (TextContains(tmpActionEnd, inValue))
                {
                    resultFilter = resultFilter | eSearchItemChapter.End;
                }
            }

            if ((inItem & eSearchItemChapter.Entrance) != eSearchItemChapter.None)
            {
                string tmpEntrance = inEngine.UserLogic.GetChapterCondition(inChapter.ID);
                if (TextContains(tmpEntrance, inValue))
                {
                    resultFilter = resultFilter | eSearchItemChapter.Entrance;
                }
            }

            if ((inItem & eSearchItemChapter.Name) != eSearchItemChapter.None)
            {
                // The chapter name is matched separately from its text, so one chapter can report
                // both Name and Text.
                if (TextContains(inChapter.TranslateName, inValue))
                {
                    resultFilter = resultFilter | eSearchItemChapter.Name;
                }
            }

            if (resultFilter != eSearchItemChapter.None)
            {
                result = new SurveySearchResult(inChapter, resultFilter);
            }

            return result;
        }

        /// <summary>
        /// Case-insensitive, culture-invariant substring test: "AGE" finds "Average". Null or empty
        /// text returns false before IndexOf runs. inFind must be non-null, which Search guarantees
        /// by skipping everything when the value is null.
        /// </summary>
        private static bool TextContains(string inText, string inFind)
        {
            bool result = false;

            if (!String.IsNullOrEmpty(inText))
            {
                if (inText.IndexOf(inFind, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    result = true;
                }
            }

            return result;
        }

   

    }
}
