/*
 * Handles clipboard paste and drag-and-drop for questions and chapters, bulk renaming of variable
 * names and short IDs, turning answers or topics into shared scales, splitting multi-topic
 * questions, scores, report numbering and survey-wide option setters. IsActionOK checks a move or
 * paste by looking up an eInsertMode in tables indexed by mDropTargetType and the action.
 * PasteItems runs that check through IsPasteOK before changing anything. During a paste,
 * mLockDropTarget is set and mSendEvents is switched off, then both are restored. Most editing
 * methods end by calling OnSurveyChanged, so listeners refresh once per operation.
 */
using System;
using System.Collections;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.Logic;
using System.Collections.Generic;

namespace SurveyToGo.SurveyModel
{
    public sealed partial class SurveyEngine
    {
        /// <summary>
        /// Returns eInsertMode.Error for any item type other than Question or Chapter, which
        /// IsActionOK treats as "not allowed".
        /// </summary>
        protected eInsertMode GetInsertFromAction(eItemType inItemType, eActionMode inMode, bool inQuestionsAreCopied, bool inChaptersAreCopied)
        {
            eInsertMode result = eInsertMode.Error;
            switch (inItemType)
            {
                case eItemType.Question:
                    result = this.GetInsertFromActionForQuestion(inMode, inChaptersAreCopied);
                    break;

                case eItemType.Chapter:
                    result = this.GetInsertFromActionForChapter(inMode, inQuestionsAreCopied);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Reads the table row chosen by the current drop target type and the column chosen by the
        /// action. An index outside the table throws, the exception is caught, and the result stays
        /// Error.
        /// </summary>
        private eInsertMode GetInsertFromActionForQuestion(eActionMode inMode, bool inChaptersCopiedToo)
        {
            eInsertMode result = eInsertMode.Error;
            try
            {
                result = mQuestionActionToInsertTable[(int)mDropTargetType, (int)inMode];
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// A chapter pasted together with questions uses its own table, so the same drop target and
        /// action can give a different insert mode than for a chapter alone. Lookup failures give
        /// Error, as for questions.
        /// </summary>
        private eInsertMode GetInsertFromActionForChapter(eActionMode inMode, bool inQuestionsCopiedToo)
        {
            eInsertMode result = eInsertMode.Error;
            try
            {
                if (inQuestionsCopiedToo)
                {
                    result = mChapterWithQuestionsActionToInsertTable[(int)mDropTargetType, (int)inMode];
                }
                else
                {
                    result = mChapterActionToInsertTable[(int)mDropTargetType, (int)inMode];
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// The second argument is true only when the clipboard holds a cut made from this engine.
        /// Only in that case does IsActionOK run the ancestor check that stops a chapter from going
        /// inside itself.
        /// </summary>
        public bool IsPasteOK()
        {
            return IsActionOK(eActionMode.Paste, this.SurveyClipBoard.AfterCut && this.SurveyClipBoard.IsOwner(this),
                        this.SurveyClipBoard.Questions, this.SurveyClipBoard.Chapters);
        }

        /// <summary>
        /// Splits mixed items into questions and chapters and drops any other SurveyObject. An
        /// empty or all-other list gives two empty arrays, so the result is false.
        /// </summary>
        public bool IsActionOK(eActionMode inActionMode, bool inCopy, List<SurveyObject> inItems)
        {
            List<Question> questions = new List<Question>();
            List<Chapter> chapters = new List<Chapter>();
            foreach (SurveyObject so in inItems)
            {
                if (so is Question)
                {
                    questions.Add((Question)so);
                }
                else
                {
                    if (so is Chapter)
                    {
                        chapters.Add((Chapter)so);
                    }
                }
            }
            return IsActionOK(inActionMode, inCopy, questions.ToArray(), chapters.ToArray());
        }

        /// <summary>
        /// Starts as true only if there is at least one question or chapter. Questions are checked
        /// first, and chapters only if the question check passed. If only chapters are given, the
        /// question block is skipped and the initial true carries on to the chapter check.
        /// </summary>
        protected bool IsActionOK(eActionMode inActionMode, bool inMove, Question[] inQuestions, Chapter[] inChapters)
        {
            bool result = false;
            bool questions = inQuestions.Length > 0;
            bool chapters = inChapters.Length > 0;
            if (chapters || questions)
            {
                result = true;
            }

            if (questions)
            {
                result = GetInsertFromAction(eItemType.Question, inActionMode, questions, chapters) != eInsertMode.Error;
                if (result)
                {
                    // Dropping questions before or after one of the questions being dragged is
                    // rejected, since the drop anchor would be moved along with them.
                    if (inActionMode == eActionMode.DragBefore || inActionMode == eActionMode.DragAfter)
                    {
                        Question q = this.CurrDropQuestion;
                        if (q != null)
                        {
                            foreach (Question qq in inQuestions)
                            {
                                if (qq == q)
                                {
                                    result = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if (result)
            {
                if (chapters)
                {
                    eInsertMode mode = GetInsertFromAction(eItemType.Chapter, inActionMode, questions, chapters);
                    result = mode != eInsertMode.Error;
                    if (result)
                    {
                        // For a move, this collects the insertion chapter and all its ancestors by
                        // ID. It rejects the move if any moved chapter is in that chain. Example:
                        // moving chapter A when the target resolves to its child B gives the chain
                        // [B, A], A is found, and the move fails. A null insertion chapter also
                        // fails.
                        if (inMove)
                        {
                            Chapter chapter = WhereToInsertAChapter(mode);

                            Chapter chap = chapter;
                            ArrayList parents = new ArrayList();
                            while (chap != null)
                            {
                                parents.Add(chap.ID);
                                chap = chap.Parent;
                            }
                            result = chapter != null;
                            for (int loop = 0; result && loop < inChapters.Length; loop += 1)
                            {
                                result = parents.IndexOf(inChapters[loop].ID) == -1;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Does nothing and returns false when the clipboard is empty or the paste check fails.
        /// </summary>
        public bool PasteItems(eActionMode inActionMode)
        {
            bool result = false;

            if (!this.SurveyClipBoard.IsEmpty && this.IsPasteOK())
            {
                this.IsCurrValid();
                mLockDropTarget = true;
                bool chapters = this.SurveyClipBoard.Chapters.Length > 0;
                bool questions = this.SurveyClipBoard.Questions.Length > 0;

                // A clipboard filled by another engine is prepared through its own PasteItems
                // before questions and chapters are inserted here.
                if (!this.SurveyClipBoard.IsOwner(this))
                {
                    this.SurveyClipBoard.PasteItems();
                }

                // Events are switched off while items are inserted and the previous setting is
                // restored afterwards. The structure and change notifications below are then
                // raised once, not per item. Because of the &&, chapters are not pasted if pasting
                // questions failed.
                bool currSendEvents = this.mSendEvents;
                this.mSendEvents = false;
                result = this.PasteQuestions(inActionMode, chapters) && this.PasteChapters(inActionMode, questions);
                this.mSendEvents = currSendEvents;

                // A cut within the same engine is a move, so once the copies are in place the
                // original items are removed.
                if (this.SurveyClipBoard.IsOwner(this) && this.SurveyClipBoard.AfterCut)
                {
                    this.RemoveItems(this.SurveyClipBoard.Items, true, true, false, false, true);
                }

                this.OnSurveyStructureChanged();
                this.OnSurveyChanged();
                if (result)
                {
                    this.OnSelectedItemChanged();
                }
                mLockDropTarget = false;
                this.ResetDropTarget();
                // After a drag or a paste following a cut, the clipboard is emptied. After a plain
                // copy it is kept, so the same items can be pasted again.
                if (inActionMode == eActionMode.DragAfter || inActionMode == eActionMode.DragBefore || (inActionMode == eActionMode.Paste && this.SurveyClipBoard.AfterCut))
                {
                    this.SurveyClipBoard.ClearAnyway();
                }
            }

            return result;
        }

        /// <summary>
        /// When the clipboard reports a paste that followed a cut, the cut items are removed from
        /// this engine, which completes the move.
        /// </summary>
        private void SurveyClipBoard_ItemPasted(bool inAfterCut, SurveyObject[] inItems)
        {
            if (inAfterCut)
            {
                RemoveItems(inItems, true, true, true, true, false);
            }
        }

        /// <summary>
        /// Reloads the engine's logic from the user-logic creator first, so the handler sees the
        /// updated state when it is notified.
        /// </summary>
        private void mLogicCreator_Updated()
        {
            this.LoadFromUserLogic();
            if (this.mUserLogicChangedHandler != null)
            {
                this.mUserLogicChangedHandler(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Clears the survey's bucket names before rebuilding them from mBucketData, so calling
        /// this again does not add duplicates.
        /// </summary>
        private void SetSurveyBuckets()
        {
            mSurvey.BucketNames.Clear();
            foreach (BucketData bd in mBucketData)
            {
                BucketName bn = mSurvey.BucketNames.AddNew();
                bn.BucketID = bd.GetID();
                bn.Name = bd.Name;
                bn.DefaultQuota = bd.DefaultQuota;
            }
        }
        public void ResetAllQuestionVariables()
        {
            this.ResetAllQuestionVariables(true);
        }

        /// <summary>
        /// Restores default variable names for every question and topic. Answer codings are reset
        /// only for questions with no scale (ScaleID -1). Answers of scaled questions keep their
        /// codings. Callers that make several changes pass false and raise a single event
        /// themselves.
        /// </summary>
        private void ResetAllQuestionVariables(bool inSendEvent)
        {
            foreach (Question q in this.Survey.Questions)
            {
                q.VariableName = q.DefaultVariableName;
                foreach (Topic tpc in q.Topics)
                {
                    tpc.VariableName = tpc.DefaultVariableName;
                }

                if (q.ScaleID == -1)
                {
                    foreach (Answer ans in q.Answers)
                    {
                        ans.Coding = ans.DefaultCoding;
                    }
                }
            }

            if (inSendEvent)
            {
                OnSurveyChanged();
            }
        }
        /// <summary>
        /// Tries several naming schemes in turn until every name is unique. Example: with both
        /// flags false, it tries no prefix, then topics prefixed with the question name, then the
        /// index prefix. When a first attempt with both flags already true fails, or an exception
        /// occurs, all names return to their defaults. OnSurveyChanged is raised whatever the
        /// outcome.
        /// </summary>
        public void SetQuestionVarsToText(char[] inClearChars, bool inTopicsIncludeQuestion, bool inAddQuestionIdx)
        {
            ResetAllQuestionVariables(false);
            try
            {
                if (!DoSetQuestionVarsToText(inClearChars, inTopicsIncludeQuestion, inAddQuestionIdx))
                {
                    if (!inTopicsIncludeQuestion || !inAddQuestionIdx)
                    {
                        ResetAllQuestionVariables(false);
                        // If the prefixed try fails without indices, it runs once more with
                        // indices. If the last try fails too, the names go back to their
                        // defaults.
                        if (!DoSetQuestionVarsToText(inClearChars, true, inAddQuestionIdx))
                        {
                            if (inAddQuestionIdx || !DoSetQuestionVarsToText(inClearChars, true, true))
                            {
                                ResetAllQuestionVariables(false);
                            }
                        }
                    }
                    else
                    {
                        ResetAllQuestionVariables(false);
                    }
                }
            }
            catch
            {
                ResetAllQuestionVariables(false);
            }
            OnSurveyChanged();
        }

        /// <summary>
        /// Resets names first, so a failed earlier attempt leaves nothing behind. It stops after
        /// the first question where any name clashes, returning false and leaving names set so far
        /// for the caller to reset.
        /// </summary>
        private bool DoSetQuestionVarsToText(char[] inClearChars, bool inTopicsIncludeQuestion, bool inAddQuestionIdx)
        {
            string s;
            bool result = true;
            bool clear = inClearChars != null && inClearChars.Length > 0;
            ResetAllQuestionVariables(false);
            foreach (Question q in this.Survey.Questions)
            {
                if (q.mText != null && q.mText != string.Empty)
                {
                    s = q.mText.Trim();
                    if (clear)
                    {
                        // Trim with a char array removes only those characters at the two ends of
                        // the text, not inside it.
                        s = s.Trim(inClearChars);
                    }
                    if (inAddQuestionIdx)
                    {
                        // Example: mIdx 4 and text "Age" give "0005_Age". The index is 1-based and
                        // padded to four digits.
                        s = string.Format("{0:0000}_{1}", q.mIdx + 1, s);
                    }
                    if (mSurvey.IsUniqueVarName(s, q.ID))
                    {
                        q.VariableName = s;
                    }
                    else
                    {
                        result = false;
                    }
                }


                foreach (Topic tpc in q.Topics)
                {
                    if (tpc.Text != null && tpc.Text != string.Empty)
                    {
                        s = tpc.Text.Trim();
                        if (clear)
                        {
                            s = s.Trim(inClearChars);
                        }
                        // The index prefix takes precedence over the question-name prefix. Topics
                        // of question mIdx 4 get "0005_Male", not "Age_Male".
                        if (inAddQuestionIdx)
                        {
                            s = string.Format("{0:0000}_{1}", q.mIdx + 1, s);
                        }
                        else if (inTopicsIncludeQuestion)
                        {
                            // Uses the question's current VariableName. If the question text was
                            // empty or clashed, that is still its default name.
                            s = string.Format("{0}_{1}", q.VariableName, s);
                        }
                        // Uniqueness is checked against the owning question's ID, so a topic is
                        // not measured against its own question.
                        if (mSurvey.IsUniqueVarName(s, tpc.QuestionID))
                        {
                            tpc.VariableName = s;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
                if (!result)
                {
                    break;
                }
            }
            return result;
        }

        public void ResetAllQuestionShortIDs()
        {
            this.ResetAllQuestionShortIDs(true);
        }

        /// <summary>
        /// Unlike variable names, answer short IDs are reset whatever the question's scale.
        /// </summary>
        private void ResetAllQuestionShortIDs(bool inSendEvent)
        {
            foreach (Question q in this.Survey.Questions)
            {
                q.ShortID = q.DefaultShortIDName;
                foreach (Topic tpc in q.Topics)
                {
                    tpc.ShortID = tpc.DefaultShortID;
                }

                foreach (Answer ans in q.Answers)
                {
                    ans.ShortID = ans.DefaultShortID;
                }
            }

            if (inSendEvent)
            {
                OnSurveyChanged();
            }
        }

        /// <summary>
        /// Sets short IDs from the trimmed texts of questions, topics and answers without any
        /// uniqueness check. Items with empty text keep their default short ID. Any exception
        /// restores all defaults.
        /// </summary>
        public void SetQuestionShortIDToText(char[] inClearChars)
        {
            this.ResetAllQuestionShortIDs(false);
            try
            {
                string s;
                bool clear = inClearChars != null && inClearChars.Length > 0;
                foreach (Question q in this.Survey.Questions)
                {
                    if (q.mText != null && q.mText != string.Empty)
                    {
                        s = q.mText.Trim();
                        if (clear)
                        {
                            s = s.Trim(inClearChars);
                        }
                        q.ShortID = s;
                    }

                    foreach (Topic tpc in q.Topics)
                    {
                        if (tpc.Text != null && tpc.Text != string.Empty)
                        {
                            s = tpc.Text.Trim();
                            if (clear)
                            {
                                s = s.Trim(inClearChars);
                            }
                            tpc.ShortID = s;
                        }
                    }

                    foreach (Answer ans in q.Answers)
                    {
                        if (ans.Text != null && ans.Text != string.Empty)
                        {
                            s = ans.Text.Trim();
                            if (clear)
                            {
                                s = s.Trim(inClearChars);
                            }
                            ans.ShortID = s;
                        }
                    }
                }
            }
            catch
            {
                this.ResetAllQuestionShortIDs(false);
            }
            OnSurveyChanged();
        }

        /// <summary>
        /// Same as SetQuestionShortIDToText but uses variable names as the source. Resetting short
        /// IDs first does not touch variable names, so the current names are used.
        /// </summary>
        public void SetQuestionShortIDToVariableNames(char[] inClearChars)
        {
            this.ResetAllQuestionShortIDs(false);
            try
            {
                string s;
                bool clear = inClearChars != null && inClearChars.Length > 0;
                foreach (Question q in this.Survey.Questions)
                {
                    if (q.VariableName != null && q.VariableName != string.Empty)
                    {
                        s = q.VariableName.Trim();
                        if (clear)
                        {
                            s = s.Trim(inClearChars);
                        }
                        q.ShortID = s;
                    }

                    foreach (Topic tpc in q.Topics)
                    {
                        if (tpc.VariableName != null && tpc.VariableName != string.Empty)
                        {
                            s = tpc.VariableName.Trim();
                            if (clear)
                            {
                                s = s.Trim(inClearChars);
                            }
                            tpc.ShortID = s;
                        }
                    }

                    foreach (Answer ans in q.Answers)
                    {
                        if (ans.VariableName != null && ans.VariableName != string.Empty)
                        {
                            s = ans.VariableName.Trim();
                            if (clear)
                            {
                                s = s.Trim(inClearChars);
                            }
                            ans.ShortID = s;
                        }
                    }
                }
            }
            catch
            {
                this.ResetAllQuestionShortIDs(false);
            }
            OnSurveyChanged();
        }

        /// <summary>
        /// Appends or removes " (coding)" on every answer of the given questions. Example: coding 3
        /// turns "Yes" into "Yes (3)". Removal replaces every occurrence of " (3)", and adding
        /// twice appends it twice.
        /// </summary>
        public void AddCodingToAnswerTopicText(Question[] inQuestions, bool inAdd)
        {
            try
            {
                // With languages defined, the edit runs once under each language as
                // CurrentLanguageID, and the original language is set back afterwards.
                if (mSurvey.SurveyLanguages.Count > 0)
                {
                    int currLang = mSurvey.CurrentLanguageID;
                    foreach (SurveyLanguage sl in mSurvey.SurveyLanguages)
                    {
                        mSurvey.CurrentLanguageID = sl.LangID;
                        foreach (Question q in inQuestions)
                        {
                            foreach (Answer ans in q.Answers)
                            {
                                string coding = string.Format(" ({0})", ans.Coding);
                                if (inAdd)
                                {
                                    ans.TranslatedText += coding;
                                }
                                else
                                {
                                    ans.TranslatedText = ans.TranslatedText.Replace(coding, string.Empty);
                                }
                            }
                        }
                    }
                    mSurvey.CurrentLanguageID = currLang;
                }
                else
                {
                    foreach (Question q in inQuestions)
                    {
                        foreach (Answer ans in q.Answers)
                        {
                            string coding = string.Format(" ({0})", ans.Coding);
                            if (inAdd)
                            {
                                ans.TranslatedText += coding;
                            }
                            else
                            {
                                ans.TranslatedText = ans.TranslatedText.Replace(coding, string.Empty);
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            OnSurveyChanged();
        }
        /// <summary>
        /// Each setter below writes one survey-wide option and raises OnSurveyChanged.
        /// </summary>
        public void SetDescriptionInTitle(bool inUseDesc)
        {
            mSurvey.UseDescriptionInTitle = inUseDesc;
            this.OnSurveyChanged();
        }

        public void SetShowChapterLocator(bool inShow)
        {
            mSurvey.ShowChapterLocation = inShow;
            this.OnSurveyChanged();
        }

        public void SetRunInLoop(bool inRunInLoop)
        {
            mSurvey.RunInLoop = inRunInLoop;
            this.OnSurveyChanged();
        }

        /// <summary>
        /// Only multi-topic questions are split. Each topic becomes a new question that shares one
        /// answer scale. The original question is kept but turned into eqtNoQuestion. An exception
        /// is swallowed, and any questions already added remain.
        /// </summary>
        public void SplitMultitopics(Question inQuestion)
        {
            if (inQuestion.QuestionType == Logic.eQuestionType.eqtMultiTopics)
            {
                try
                {
                    // Without a scale, the question's answers are first turned into a new scale,
                    // so every split question can point to the same ScaleID.
                    if (inQuestion.ScaleID == -1)
                    {
                        this.MakeQuestionAnswersIntoScale(inQuestion);
                    }
                    Question q;
                    string cond = mLogicCreator.GetCondition(inQuestion.mIdx);
                    foreach (Topic tpc in inQuestion.Topics)
                    {
                        q = this.AddNewQuestion(Logic.eQuestionType.eqtAmerican);
                        q.mText = tpc.Text;
                        mSurvey.CloneTextTranslationsFromTopicToQuestion(tpc, q);
                        // The original question's display condition is copied to each new question
                        // only when it is non-empty.
                        if (!String.IsNullOrEmpty(cond))
                        {
                            mLogicCreator.SetCondition(q.mIdx, cond);
                        }
                        // Events are suppressed per new question. The answer scale is applied
                        // without the answer-properties option.
                        this.SetQuestionAnswerScale(q, inQuestion.ScaleID, false, false);
                    }
                    inQuestion.QuestionType = Logic.eQuestionType.eqtNoQuestion;
                }
                catch
                {

                }
            }
        }

        public void StartEmulator(Question inQuestion)
        {
            if (this.mStartEmulatorFromQuestionHandler != null)
            {
                this.mStartEmulatorFromQuestionHandler(inQuestion);
            }
        }

        /// <summary>
        /// Builds a new scale from the question's active topics and then links the question's
        /// topics to it. A nameless question gives a name like "Q3 - Topics" for mIdx 2.
        /// </summary>
        public void MakeQuestionTopicsIntoScale(Question inQuestion)
        {
            SurveyScale ss = mSurvey.SurveyScales.AddNew();
            ss.Name = inQuestion.mText;
            if (ss.Name == String.Empty)
            {
                ss.Name = string.Concat("Q", inQuestion.mIdx + 1, " - Topics");
            }
            ss.ScaleID = mSurvey.GetNextScaleID();
            // The scale's next answer ID continues from the question's next topic ID, because the
            // answers keep their topics' IDs.
            ss.NextAnswerID = inQuestion.NextTopicID;
            int itemIdx = 0;
            Answer ans;
            foreach (Topic tpc in inQuestion.Topics)
            {
                if (tpc.IsActive)
                {
                    ans = ss.Answers.AddNew();
                    ans.ID = tpc.ID;
                    Question.CopyFromTopicToAnswer(ans, tpc);
                    // Index counts active topics only, so it stays consecutive from 0 even when
                    // inactive topics are skipped.
                    ans.Index = itemIdx++;
                    tpc.CloneAllTranslations(ans.ID, ss.ScaleID, eSurveyTextItemType.Answers);
                }
            }

            this.SetQuestionTopicScale(inQuestion, ss.ScaleID, true, true);
            OnScalesChanged();
        }

        /// <summary>
        /// Works like MakeQuestionTopicsIntoScale but copies the active answers as clones. Their
        /// translations are cloned under the new scale's ID.
        /// </summary>
        public void MakeQuestionAnswersIntoScale(Question inQuestion)
        {
            SurveyScale ss = mSurvey.SurveyScales.AddNew();
            ss.Name = inQuestion.mText;
            if (ss.Name == String.Empty)
            {
                ss.Name = string.Concat("Q", inQuestion.mIdx + 1, " - Answers");
            }
            ss.ScaleID = mSurvey.GetNextScaleID();
            ss.NextAnswerID = inQuestion.NextAnswerID;
            Answer toAns;
            foreach (Answer ans in inQuestion.Answers)
            {
                if (ans.IsActive)
                {
                    toAns = ans.Clone(null, true);
                    ss.Answers.Add(toAns);
                    ans.CloneAllTranslations(toAns.ID, ss.ScaleID, eSurveyTextItemType.Answers);
                }
            }

            this.SetQuestionAnswerScale(inQuestion, ss.ScaleID, true, true);
            OnScalesChanged();
        }

        /// <summary>
        /// Delegates to the question. inRaiseEvents lets batch callers such as SplitMultitopics
        /// skip a change event per question.
        /// </summary>
        public void SetQuestionAnswerScale(Question ioQuestion, int inScaleID, bool inRaiseEvents, bool inUseAnswerProps)
        {
            ioQuestion.SetQuestionAnswerScale(inScaleID, inUseAnswerProps);
            if (inRaiseEvents)
            {
                this.OnSurveyChanged();
            }
        }

        public void SetQuestionTopicScale(Question ioQuestion, int inScaleID, bool inRaiseEvents, bool inUseTopicsProps)
        {
            ioQuestion.SetQuestionTopicScale(inScaleID, inUseTopicsProps);
            if (inRaiseEvents)
            {
                this.OnSurveyChanged();
            }
        }

        /// <summary>
        /// Replaces the survey's child surveys with the given ones and then clears the passed
        /// collection, so the caller's collection is empty afterwards.
        /// </summary>
        public void SetChildSurveys(ChildSurveys inChildren)
        {
            mSurvey.InitChildSurveys();
            foreach (ChildSurvey cs in inChildren)
            {
                mSurvey.ChildSurveys.Add(cs);
            }
            inChildren.Clear();
            OnSurveyChanged();
        }

        public void SetInvisibleInList(bool inInvisibleInList)
        {
            mSurvey.NotVisibleInList = inInvisibleInList;
            OnSurveyChanged();
        }

        public void SetShowQuestionNumbers(bool inShow)
        {
            mSurvey.ShowQuestionIndices = inShow;
            OnSurveyChanged();
        }

        public void SetShowQuestionShortID(bool inShow)
        {
            mSurvey.UseShortIDAsIdx = inShow;
            OnSurveyChanged();
        }

        public void SetDontAllowModify(bool inDontAllow)
        {
            mSurvey.DontAllowEdit = inDontAllow;
            OnSurveyChanged();
        }

        public void SetSerialIndicator(bool inShow)
        {
            mSurvey.ShowSerialIndicator = inShow;
            OnSurveyChanged();
        }

        public void SetPromptOnSubmit(bool inPrompt)
        {
            mSurvey.PromptOnSubmit = inPrompt;
            OnSurveyChanged();
        }

        public void SetPromptOnCancel(bool inPrompt)
        {
            mSurvey.PromptOnCancel = inPrompt;
            OnSurveyChanged();
        }

        public void SetDoNotPromptAnyMsgOnCancel(bool inDoNotPrompt)
        {
            mSurvey.DoNotPromptAnyMsgOnCancel = inDoNotPrompt;
            OnSurveyChanged();
        }

        public void SetDoNotPromptAnyMsgOnFilter(bool inDoNotPrompt)
        {
            mSurvey.DoNotPromptAnyMsgOnFilter = inDoNotPrompt;
            OnSurveyChanged();
        }

        public void SetDoNotAllowSurveyorSave(bool inNotAllow)
        {
            mSurvey.DoNotAllowSurveyorSave = inNotAllow;
            OnSurveyChanged();
        }

        public void SetPromptOnFilter(bool inPrompt)
        {
            mSurvey.PromptOnFilter = inPrompt;
            OnSurveyChanged();
        }

        public void SetHideFast(bool inHide)
        {
            mSurvey.HideFast = inHide;
            OnSurveyChanged();
        }

        public void SetDoNotClearInvisible(bool inDontClear)
        {
            mSurvey.DoNotClearInvisible = inDontClear;
            OnSurveyChanged();
        }

        public void SetHideYellowNote(bool inHide)
        {
            mSurvey.HideYellowNote = inHide;
            OnSurveyChanged();
        }

        public void SetHideSaveButton(bool inHide)
        {
            mSurvey.HideSaveButton = inHide;
            OnSurveyChanged();
        }

        public void SetDoNotAllowToCancel(bool inNotAllow)
        {
            mSurvey.DoNotAllowCancel = inNotAllow;
            OnSurveyChanged();
        }

        /// <summary>
        /// Adds a root score only when the survey has no non-QA scores, so calling it again does
        /// not create a second one. No change event is raised.
        /// </summary>
        public void MakeRootScore()
        {
            if (mSurvey.Scores.GetNonQAScores().Length == 0)
            {
                Score s = new Score(mSurvey);
                s.IsRoot = true;
                s.Name = "Root Score";
                s.ScoreID = mSurvey.GetNextScoreID();
                s.SurveyID = mSurvey.ID;
                mSurvey.Scores.Add(s);
            }
        }

        /// <summary>
        /// Ensures a root score exists, then creates a score named after the chapter with one part
        /// per chapter question. eqtNoQuestion questions and link-rendered questions are left out.
        /// Non-scoreable questions get weight 0, not exclusion.
        /// </summary>
        public void MakeIntoScore(Chapter inChapter)
        {
            try
            {
                MakeRootScore();
                Score s = new Score(mSurvey);
                s.Name = inChapter.Name;
                ScorePart sp;
                foreach (Question q in inChapter.Questions)
                {
                    if (q.QuestionType != Logic.eQuestionType.eqtNoQuestion && !q.RenderAsLinks)
                    {
                        sp = new ScorePart(s);
                        sp.ChildID = q.ID;
                        sp.ScorePartType = eScorePartType.Question;
                        sp.Weight = q.IsScoreable ? 1 : 0;
                        s.ScoreParts.Add(sp);
                    }
                }
                // The ID is taken after the parts are built. An exception before Add leaves the
                // score out of the survey, while a root score created above stays.
                s.ScoreID = mSurvey.GetNextScoreID();
                mSurvey.Scores.Add(s);
            }
            catch
            { }
        }

        public void SetDoNotAutoGenerateReportIndex(bool inDoNotAutoGen)
        {
            mSurvey.NoAutomaticReportIndexGen = inDoNotAutoGen;
            OnSurveyChanged();
        }

        public void RegenerateReportIdx()
        {
            this.RegenerateReportIdx(true);
        }
        /// <summary>
        /// Numbers reported items from 1 in survey order. Example: plain Q1 gets 1. Q2 with three
        /// topics gets 0 and its topics get 2, 3 and 4. Q3 with DoNotReportAll gets 0. Q4 gets 5.
        /// </summary>
        private void RegenerateReportIdx(bool inSendEvent)
        {
            int reportIdx = 1;
            foreach (Question q in mSurvey.Questions)
            {
                if (!q.DoNotReportAll)
                {
                    // A topics question is reported per topic, so the question itself gets 0 and
                    // each topic takes the next number.
                    if (q.IsTopicsQuestion && q.Topics.Count > 0)
                    {
                        q.ReportIndex = 0;
                        foreach (Topic tpc in q.Topics)
                        {
                            tpc.ReportIndex = reportIdx++;
                        }
                    }
                    else
                    {
                        q.ReportIndex = reportIdx++;
                    }
                }
                else
                {
                    q.ReportIndex = 0;
                }
            }

            if (inSendEvent)
            {
                OnSurveyChanged();
            }
        }
        /// <summary>
        /// Wraps the survey in a one-item Surveys list for SaveToDataSet. Returns null when there
        /// is no survey or the save reports failure.
        /// </summary>
        public System.Data.DataSet GetSurveyAsDataSet()
        {
            System.Data.DataSet result = null;
            if (mSurvey != null)
            {
                Surveys list = new Surveys();
                list.Add(mSurvey);

                System.Data.DataSet ds = new System.Data.DataSet();
                if (list.SaveToDataSet(ref ds))
                {
                    result = ds;
                }
            }
            return result;
        }

        /// <summary>
        /// Choosing Android in the client types switches the user-logic flavor to JavaScript. Any
        /// other combination uses CSharp. The flavor change is announced before the general survey
        /// change.
        /// </summary>
        public void SetClientTypes(eClientTypes inClientTypes)
        {
            mSurvey.ClientTypes = inClientTypes;
            mLogicCreator.SetFlavor((inClientTypes & Logic.eClientTypes.Android) != 0
                ? SurveyToGo.UserLogic.Creator.eFlavor.JavaScript : SurveyToGo.UserLogic.Creator.eFlavor.CSharp);
            this.OnULFalvorChanged();
            OnSurveyChanged();
        }
        /// <summary>
        /// Unlike GetSurveyAsDataSet, this returns the DataSet even if SaveToDataSet reports
        /// failure.
        /// </summary>
        public System.Data.DataSet GETASDATASET()
        {
            System.Data.DataSet result = new System.Data.DataSet();
            Surveys list = new Surveys();
            list.Add(mSurvey);
            list.SaveToDataSet(ref result);
            return result;
        }

        public void DEBUG()
        {
        }
    }
}
