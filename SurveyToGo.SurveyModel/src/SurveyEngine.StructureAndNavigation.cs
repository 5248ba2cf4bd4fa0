/*
 * Handles structural editing and navigation for the survey engine. It works out where new chapters
 * go from the current drop target, and it adds, removes and clones chapters and questions. During
 * these edits it keeps the survey's index order, the per-chapter lists and the user-logic
 * creator's index- or ID-keyed rules in step. Moving the selection goes through Goto or
 * GotoChapter, which first validate the current question, chapter or whole survey; failures are
 * reported later through timers. The same file also checks the survey in stages, writes
 * auto-backups under unique file names and creates survey languages.
 */
#region	Using Directives

using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using SurveyToGo.Logic;
using SurveyToGo.Storing;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.WebServices;
using SurveyToGo.Storing.WebService;
using System.Collections.Generic;
using System.Diagnostics;

#endregion

namespace SurveyToGo.SurveyModel
{
	/// <summary>
	/// the Survey Engine holds the app logic and all user data
	/// the user interface forms should not hold any user data or logic
	/// </summary>
	public sealed partial class SurveyEngine
	{
		#region	Protected Methods

		/// <summary>
		/// this method calculates where to insert a new chapter into the survey
		/// </summary>
		/// <param name="inInsertMode">where the new chapter should be inserted</param>
		/// <param name="outIdxInSurvey">index in the survey</param>
		/// <param name="outIdxInChapter">index in parent chapter</param>
		/// <param name="outParentChapter">parent</param>
		protected void WhereToInsertAChapter(eInsertMode inInsertMode, out int outIdxInSurvey, 
			out int outIdxInChapter, out Chapter outParentChapter)
		{
			// parent is the chapter the drop target resolves to; outParentChapter is the chapter
			// the new one is actually inserted under, and the two differ for Before/After.
			Chapter parent = null;
			outParentChapter = null;

			outIdxInSurvey = -1; // 0-based
			outIdxInChapter = -1; // 0-based

			if (inInsertMode == eInsertMode.Error)
			{
				throw new Exception("error in paste");
			}
			
			//where to paste .. after, before? different chapter?
			switch(mDropTargetType)
			{
				// A survey-level target only accepts child inserts, which go under the root
				// chapter.
				case eTargetType.Survey:
				{
					if (inInsertMode == eInsertMode.AsFirstChild
						|| inInsertMode == eInsertMode.AsLastChild)
					{
						parent = mSurvey.RootChapter;
					}
					else throw new Exception("error in paste");

					break;
				}
				case eTargetType.Chapter:
				case eTargetType.Root:
				{
					if (inInsertMode == eInsertMode.AsFirstChild
						|| inInsertMode == eInsertMode.AsLastChild
						|| inInsertMode == eInsertMode.After
						|| inInsertMode == eInsertMode.Before)
					{
						parent = CurrDropChapter;
					}
					else throw new Exception("error in paste");

					break;
				}
				case eTargetType.Question:
				{
					if (inInsertMode == eInsertMode.AsFirstChild 
						|| inInsertMode == eInsertMode.AsLastChild)
					{
						// Dropping on a question nests the new chapter under that question's own
						// chapter.
						parent = CurrDropQuestion.Chapter;
					}
					else throw new Exception("error in paste");

					break;
				}
				default:
					throw new Exception("error in paste");
			}


			outParentChapter = parent;

			switch(inInsertMode)
			{
				// Before/After make the new chapter a sibling of the drop chapter, so it takes the
				// drop chapter's own survey index. For example, a drop chapter at Idx 3 yields 3
				// for Before and 4 for After.
				case eInsertMode.Before:
				{
					outParentChapter = CurrDropChapter.Parent;
					outIdxInSurvey = parent.Idx;
					break;
				}
				case eInsertMode.After:
				{
					outParentChapter = CurrDropChapter.Parent;
					outIdxInSurvey = parent.Idx + 1;
					break;
				}
				case eInsertMode.AsFirstChild:
				{
					outParentChapter = parent;
					outIdxInSurvey = outParentChapter.Idx + 1;
					break;
				}
				// AsLastChild places the chapter right after the last entry of GetAllSubChapters,
				// so this expects that list to have at least one item.
				case eInsertMode.AsLastChild:
				{
					outParentChapter = parent;
					ArrayList allSubChapters = outParentChapter.GetAllSubChapters();
					outIdxInSurvey = (allSubChapters[allSubChapters.Count - 1] as Chapter).Idx + 1;
					break;
				}
			}

			// Converts the survey-wide index into a position inside the parent's chapter list;
			// callers insert at that relative index.
			outIdxInChapter = outParentChapter.Chapters.GetRelativeIdx(outIdxInSurvey);
		}
		#endregion
		#region	Public Methods

		/// <summary>
		/// Returns null or an empty array when the code both passes the block check and compiles
		/// with it. Otherwise it returns the check errors, or the compile errors headed by "Error
		/// from survey".
		/// </summary>
		public string[] CheckCodeBlock(string inCode)
		{
			string storedInitCode = UserLogic.GetSurveyBlockCode();
			string[] errors = UserLogic.CheckSurveyBlock(inCode);
			
			if(errors == null || errors.Length == 0)
			{
				// The candidate code is installed only for this trial compile; the previously
				// stored block code captured above is put back afterwards, whether or not
				// compiling succeeded.
				UserLogic.SetSurveyBlockCode(inCode,true);
				errors = UserLogic.Compile();
				
				if(errors != null && errors.Length > 0)
				{
					List<string> errorList = new List<string>(errors);
					errorList.Insert(0,"Error from survey");
					errors = errorList.ToArray();
				}
				
				UserLogic.SetSurveyBlockCode(storedInitCode, true);  // clean up 
			}

			return errors;
		}

		public Chapter AddNewChapter(bool inAsChild)
		{
			// Returns null without touching the survey when the current selection allows no
			// chapter insert.
			eInsertMode insertMode = GetInsertFromAction(eItemType.Chapter,inAsChild ? eActionMode.NewAsChild : eActionMode.New, false, true);
			Chapter newChapter = null;

			if (insertMode != eInsertMode.Error)
			{
				int idxInSurvey, idxInChapter;
				Chapter parent;
				
				WhereToInsertAChapter(insertMode, out idxInSurvey, out idxInChapter, out parent);
			
				newChapter = new Chapter(parent);
				newChapter.ID = mSurvey.GetNextChapterID();
				newChapter.Idx = idxInSurvey;
				// The default name is one-based from the survey index, so a chapter inserted at
				// index 4 is named "Chapter 5".
				newChapter.Name = String.Format("Chapter {0}",idxInSurvey+1);		// DO NOT CHANGE!!  CHANGING THIS WILL BREAK EXISTING USER LOGIC
				
				newChapter.Text = string.Empty;
				newChapter.Description = string.Empty;

				parent.Chapters.Insert(newChapter,idxInChapter);
				// Indices are renumbered after the insert so chapters after the new one shift by
				// one before listeners see the addition.
				mSurvey.UpdateChapterIndices();

				OnChapterAdded(newChapter);
				
				// when we add a new chapter we want to switch to it.
				// also make sure we pass all the validations that come with that
				GotoChapter(newChapter);
			}
			return newChapter;
		}

		/// <summary>
		/// attempts to remove the list of question
		/// </summary>
		public void RemoveItems(SurveyObject[] inItems)
		{
			RemoveItems(inItems,true,true,true,true,true);
		}

		/// <summary>
		/// removes a question
		/// </summary>
		protected void RemoveQuestion(Question inQuestion, bool inRemoveRules, bool inRemoveRulesRefrences, bool inRemoveFromChapter)
		{
			// Questions not in the survey's list are ignored, so a repeated removal does nothing.
			if(mSurvey.Questions.Contains(inQuestion))
			{
				bool removingCurrQuestion = inQuestion == CurrQuestion;

				// take it out of the chapter
				if(inRemoveFromChapter)
				{
					// RemoveChapter passes false here because it discards the whole chapter rather
					// than editing its question list.
					inQuestion.Chapter.Questions.Remove(inQuestion);
				}

				//Remove Translations
                inQuestion.RemoveTranslations(true);
							
				// take it out of the survey
				mSurvey.Questions.Remove(inQuestion);

				if(removingCurrQuestion)
				{
					SetCurrQuestion(null, false);
				}
				else if (mSelectedItemType == eSelectedItemType.Question && mCurrQuestionIdx > inQuestion.mIdx)
				{
					mCurrQuestionIdx--;
				}

				mSurvey.Questions.UpdateIndices();

				UserLogicCreator.eChangeRefFlags refFlags = UserLogicCreator.eChangeRefFlags.None;
				if(inRemoveRules) refFlags |= UserLogicCreator.eChangeRefFlags.Handlers;
				if(inRemoveRulesRefrences) refFlags |= UserLogicCreator.eChangeRefFlags.References;

				// The logic creator is told by index so it can drop or re-point rules attached at
				// that position; the flags choose whether the question's own handlers, references
				// to it, or both are removed.
				mLogicCreator.QuestionRemoved(inQuestion.mIdx, refFlags);
				OnQuestionRemoved(inQuestion);
			}
		}

		/// <summary>
		/// removes a chapter
		/// </summary>
		protected void RemoveChapter(Chapter inChapter, bool inQRemoveRules, bool inQRemoveRulesRefrences, 
			bool inCRemoveRules, bool inCRemoveRulesRefrences, bool inRemoveFromParent)
		{
			// A chapter without a parent (the root) or one already detached is left alone.
			if(inChapter.Parent != null && inChapter.Parent.Chapters.Contains(inChapter))
			{
				bool removingCurrChapter = inChapter == CurrChapter;
				
				// Questions are removed from the last one back. Each removal renumbers the survey,
				// and going backwards leaves the still-pending, earlier questions' indices
				// unchanged.
				for (int i = inChapter.Questions.Count-1; i>=0; i--)
				{
					RemoveQuestion(inChapter.Questions[i],inQRemoveRules,inQRemoveRulesRefrences,false);
				}

				for (int i = inChapter.Chapters.Count-1; i>=0; i--)
				{
					// Sub-chapters are removed recursively with inRemoveFromParent false; only the
					// top chapter is detached from its parent below.
					RemoveChapter(inChapter.Chapters[i],inQRemoveRules,inQRemoveRulesRefrences,
						inCRemoveRules,inCRemoveRulesRefrences,false);
				}

                inChapter.RemoveTranslations();

				UserLogicCreator.eChangeRefFlags refFlags = UserLogicCreator.eChangeRefFlags.None;
				if(inCRemoveRules) refFlags |= UserLogicCreator.eChangeRefFlags.Handlers;
				if(inCRemoveRulesRefrences) refFlags |= UserLogicCreator.eChangeRefFlags.References;
				mLogicCreator.ChapterRemoved(inChapter.ID, refFlags);

				// Detaching happens after the logic creator has been told, so the chapter's
				// subtree is already cleared out of the survey list.
				if(inRemoveFromParent)
				{
					// take it out of the parent
					inChapter.Parent.Chapters.Remove(inChapter);
				}

				if(removingCurrChapter)
				{
					SetCurrChapter(null, false);
				}
				
				mSurvey.UpdateChapterIndices();

				OnChapterRemoved(inChapter);
			}
		}

		/// <summary>
		/// removes a list of items
		/// </summary>
		protected void RemoveItems(SurveyObject[] inItems, bool inQRemoveRules, bool inQRemoveRulesRefrences, 
			bool inCRemoveRules, bool inCRemoveRulesRefrences, bool inDisableEvents)
		{
			Question selectedQuestion = null;
			Chapter selectedChapter = null;
			bool oldSendEvents = this.mSendEvents;

			// With events off, each removal fires nothing; the saved flag is restored afterwards
			// and a single survey-changed event covers the whole batch.
			if(inDisableEvents) mSendEvents = false;

			foreach(SurveyObject surveyObject in inItems)
			{
				if(surveyObject is Question)
				{
					selectedQuestion = (Question)surveyObject;

					RemoveQuestion(selectedQuestion, inQRemoveRules, inQRemoveRulesRefrences, true);
				}
				else if (surveyObject is Chapter)
				{
					selectedChapter = (Chapter)surveyObject;

					RemoveChapter(selectedChapter, inQRemoveRules, inQRemoveRulesRefrences, 
						inCRemoveRules, inCRemoveRulesRefrences, true);
				}
			}
			mSendEvents = oldSendEvents;
			
			OnSurveyChanged();

			// When the removal cleared the selection, it falls back to the question now at the
			// last removed question's index, or the one before if that was the end. For example,
			// removing index 4 of 5 leaves 4 questions, so it goes to 3. If only chapters were
			// removed, no navigation happens.
			if(CurrChapter == null && CurrQuestion == null)
			{
				if(mSurvey.Questions.Count > 0 && selectedQuestion != null)
				{
					if(selectedQuestion.mIdx < mSurvey.Questions.Count)
					{
						GotoQuestion(selectedQuestion.mIdx);
					}
					else
					{
						GotoQuestion(selectedQuestion.mIdx-1);
					}
				}
				else if(selectedQuestion != null)
				{
					GotoSurvey();
				}
			}
		}

		/// <summary>
		/// copies the given question, the clone is considered a new question
		/// </summary>
		protected Question CloneQuestion(Question inQuestion, int inNewIdx, Chapter inParentChapter, 
			int inIdxInChapter, bool inSilent)
		{
			Question clone = new Question(mSurvey);			
			string cloneName = clone.VariableName;

            bool cutPaste = SurveyClipBoard.AfterCut;
            bool fromSameSurvey = SurveyClipBoard.IsOwner(this);

            // Clone copies IDs as they are; the last argument keeps them only for a cut and paste
            // within this same survey, which amounts to a move.
            inQuestion.Clone(clone, true, cutPaste && fromSameSurvey); 
			
			// if IDs must change, do it after calling Clone() since Clone() directly copies IDs
			if (!cutPaste || !fromSameSurvey)	
            {
                clone.ID = mSurvey.GetNextQuesID();
            }
            // Translations are copied under the clone's final ID, so this must follow any ID
            // change.
            inQuestion.CloneAllTranslations(clone.ID, true);

            if (!fromSameSurvey)
            {
                FixQuestionAfterCopyFromOtherSurvey(clone);
            }

            // Out-of-range indices append. For example, with 10 questions, an index of 15 becomes
            // 10.
            if ((mSurvey.Questions.Count - 1) < inNewIdx)	// proper index? yes-> insert
			{
				inNewIdx = mSurvey.Questions.Count;	// no -> add
			}
			// The logic creator shifts rules at or after this index before the clone occupies it,
			// so existing rules stay with their questions.
			mLogicCreator.QuestionInserted(inNewIdx, UserLogicCreator.eChangeRefFlags.Handlers | UserLogicCreator.eChangeRefFlags.References);
			mSurvey.Questions.Insert(clone, inNewIdx);
			mSurvey.Questions.UpdateIndices();

            if (fromSameSurvey)
			{
				// Rules come from the clipboard owner's logic creator keyed by the source's index;
				// the final flag is true for copies and false for cut.
				mLogicCreator.CopyQuestionRules(SurveyClipBoard.Owner.mLogicCreator,inQuestion.mIdx, clone.mIdx, !cutPaste);
			}
			
			// A null parent chapter leaves the clone in the survey list only.
			if(inParentChapter != null)
			{
				inParentChapter.Questions.Insert(clone, inIdxInChapter);
				clone.Chapter = inParentChapter;
			}

			// fire events
			if(!inSilent)
			{
                OnQuestionAdded(clone);
			}

			return clone;
		}

        /// <summary>
        /// Gives fresh answer IDs to every survey scale and pushes the scales back through
        /// SetSurveyScales, then re-IDs each question's topics and answers.
        /// </summary>
        public void FIXSCALEANSWERIDBUG() //call temporary fix for missing ids when copy / paste survey with multiple scales and linked item answers
        {

            foreach(SurveyScale scale in mSurvey.SurveyScales)
            {
                scale.REIDANSWERS();
            }

            SetSurveyScales(mSurvey.SurveyScales);

            foreach(Question q in mSurvey.Questions)
            {
                q.REIDTOPICS();
                q.REIDANSWERS();
            }
        }


        /// <summary>
        /// Used only for questions pasted from another survey. It sets both scale IDs to -1 and
        /// lets the question recompute its next answer and topic ID counters.
        /// </summary>
        private static void FixQuestionAfterCopyFromOtherSurvey(Question ioQues)
        {
            // so the answers can get new IDS
            // this doesnt need any rules fixing ass it is a new question
            ioQues.TopicScaleID = ioQues.ScaleID = -1;
            ioQues.FixNextAnswerID();
            ioQues.FixNextTopicID();
        }

		/// <summary>
		/// Fires the exclusion event only on an actual change.
		/// </summary>
		public void UpdateQuesExclustion(Question inQues, bool inExcluded)
		{
			if(inQues.mExcluded != inExcluded)
			{
				inQues.mExcluded = inExcluded;
				OnQuestionExclutionChanged(inQues);
			}
		}

		public void SetQuesDecription(Question inQues, string inDesc)
		{
			if(inQues.mDescription != inDesc)
			{
				inQues.mDescription = inDesc;
				OnQuestionDataChanged(inQues);
			}
		}

		/// <summary>
		/// Raises at most one survey-changed event, and only when at least one question's flag
		/// differed.
		/// </summary>
		public void SetAutoAdvance(bool inAutoAdvance)
		{
			bool changed = false;

			foreach (Question ques in mSurvey.Questions)
			{
				if (ques.AutoAdvanceAfterAnswer != inAutoAdvance)
				{
					ques.AutoAdvanceAfterAnswer = inAutoAdvance;
					changed = true;
				} 
			}

			if (changed)
			{
				OnSurveyChanged();
			}
		}
		
		/// <summary>
		/// change the selected question
		/// </summary>
		public bool GotoQuestion(Question inQuestion)
		{
			// Navigates by the question's current survey index, so it relies on indices being up
			// to date.
			return Goto(inQuestion.mIdx);
		}

		public bool GotoQuestion(int inIdx)
		{
			return Goto(inIdx);
		}

		/// <summary>
		/// change the selected chapter
		/// </summary>
		public bool GotoChapter(Chapter inChapter)
		{
			// The chapter becomes current only if the item being left validates.
			bool result = IsCurrValid();
			if(result)
			{
				SetCurrChapter(inChapter);
			}
			return result;
		}

		protected void ResetDropTarget()
		{
			// Copies the current selection into the drop target. The cast assumes
			// eSelectedItemType and eTargetType share numeric values.
			mDropTargetChapter = mCurrChapter;
			mDropTargetQuestion = CurrQuestion;
			mDropTargetType = (eTargetType)mSelectedItemType;

			// special case when current is chapter and it is the root chapter (top-level chapter)
			if (mDropTargetChapter != null && mDropTargetChapter.IsRoot)
			{
				mDropTargetType = eTargetType.Root;
			}
		}
		
		public void SetDropTarget(int inQuestionIdx)
		{
			// While the drop target is locked, these setters leave it unchanged.
			if(!mLockDropTarget)
			{
				mDropTargetChapter = null;
				mDropTargetQuestion = GetQuestionByIdx(inQuestionIdx);
				
				if(CurrDropQuestion != null)
				{
					mDropTargetType = eTargetType.Question;
				}
				else
				{
					// No question found at the index makes the whole survey the target.
					mDropTargetType = eTargetType.Survey;
				}
			}
		}

		public void SetDropTarget(Chapter inChapter)
		{
			if(!mLockDropTarget)
			{
				mDropTargetChapter = inChapter;
				mDropTargetQuestion = null;

				if(CurrDropChapter != null)
				{
					mDropTargetType = eTargetType.Chapter;

					// The top-level chapter gets its own target type, which WhereToInsertAChapter
					// treats like any chapter.
					if (inChapter.IsRoot)
					{
						mDropTargetType = eTargetType.Root;
					} 
				}
				else
				{
					mDropTargetType = eTargetType.Survey;
				}
			}
		}
		
		/// <summary>
		/// change the selected question to the survey overview page
		/// </summary>
		public bool GotoSurvey()
		{
			// -1 is the index Goto uses for the survey page rather than a question.
			return Goto(-1);
		}

		/// <summary>
		/// change the selected question to the survey end page
		/// </summary>
		public bool GotoSurveyEnd()
		{
			return Goto(-1);
		}

		/// <summary>
		/// checks the validity of all survey bits
		/// </summary>
		protected eSurveyErrorSource CheckSurvey(out string[] outErrors)
		{
			eSurveyErrorSource errorSource = eSurveyErrorSource.None;

			try
			{
				outErrors = mLogicCreator.CheckConstants(SurveyConstants);
				if(outErrors == null)
				{
					mLogicCreator.SetConstantList(SurveyConstants, true);	// to make sure the survey's copy of user logic can run until 
																			// the whole survey is compiled                                                                    

					outErrors = mLogicCreator.CheckBuckets(BucketConditions);	
					if(outErrors == null)
					{
						mLogicCreator.SetBuckets(GetInvariantBucketData(), true);	// to make sure the survey's copy of user logic can run until 
																					// the whole survey is compiled
						LoadBuckets();
						SetSurveyBuckets();
						
						outErrors = mLogicCreator.CheckSurveyBlock(SurveyBlockCode);
						if(outErrors == null)
						{
							mLogicCreator.SetSurveyBlockCode(SurveyBlockCode, true);	// to make sure the survey's copy of user logic can run until 
																						// the whole survey is compiled                                                                    
							
							outErrors = mLogicCreator.CheckListSources(ListSourceExpressions);
							if(outErrors == null)
							{
								mLogicCreator.SetListSources(ListSourceData, true);
								// The cached list-source and custom-action data are re-read after
								// setting so they match what the logic creator holds.
								mListSourceData = mLogicCreator.GetListSources();
								
								outErrors = mLogicCreator.CheckCustomActions(CustomActionExpressions, CustomActionChecks);
								if(outErrors == null)
								{
									mLogicCreator.SetCustomActions(CustomActionData, true);
									mCustomActionData = mLogicCreator.GetCustomActions();
									
									outErrors = mLogicCreator.CheckSurveyInit(SurveyInitCode);
									if(outErrors == null)
									{
										mLogicCreator.SetSurveyInitCode(SurveyInitCode, true);	// to make sure the survey's copy of user logic can run until 
																								// the whole survey is compiled                                                                    
									}
									else
									{
										errorSource = eSurveyErrorSource.SurveyInit;
									}
								}
								else
								{
									errorSource = eSurveyErrorSource.CustomAction;
								}
							}
							else
							{
								errorSource = eSurveyErrorSource.ListSource;
							}
						}
						else
						{
							errorSource = eSurveyErrorSource.SurveyBlock;
						}
					}
					else
					{
						errorSource = eSurveyErrorSource.Buckets;
					}
				}
				else
				{
					errorSource = eSurveyErrorSource.Consts;
				}
			}
			catch(Exception e)
			{
				errorSource = eSurveyErrorSource.Unknown;
				outErrors = new string[]{e.ToString()};
			}

			return errorSource;
		}

		/// <summary>
		/// validates the whole survey and takes measures against invalid survey bits
		/// </summary>
		protected bool ValidateSurvey()
		{
			bool valid = true;
			string[] errors;

			eSurveyErrorSource errorSource = CheckSurvey(out errors);
			if(errorSource != eSurveyErrorSource.None)
			{
				// Listeners receive the failing stage and its messages; the survey itself is left
				// as is.
				OnInvalidSurvey(errorSource, errors);
				valid = false;			
			}

			return valid;
		}

		/// <summary>
		/// change the selected question
		/// </summary>
		protected bool Goto(int inIdx)
		{
			bool result = IsCurrValid();
			
			if(result)
			{
				// SetCurrQuestionIdx may refuse the move, so success is judged by whether the
				// index actually changed.
				SetCurrQuestionIdx(inIdx);

				// prevent the user from moving  to a new current item if it was not possible 
				// to leave the old current item -->
				if(CurrQuestionIdx != inIdx)
				{
					result = false;
				}
			}

			return result;
		}

		/// <summary>
		/// Validates whichever item is current, in this order: a question first, then a chapter,
		/// and the whole survey when neither is selected.
		/// </summary>
		protected bool IsCurrValid()
		{
			bool result = true;

			//handle question stuff
			if(CurrQuestion != null)
			{
				result = ValidateCurrQues(CurrQuestion, true);
				if(!result)
				{
					// The invalid-question notification is deferred through the timer, whose tick
					// raises it once for the then-current question.
					timerInvalidQuestion.Enabled = true;
				}
			}
			else if(CurrChapter != null)
			{
				result = ValidateCurrChapter(CurrChapter,true);
				if(!result)
				{
					timerInvalidChapter.Enabled = true;
				}
			}
			else if(CurrChapter == null)
			{
				result = ValidateSurvey();
			}
			
			return result;
		}

		/// <summary>
		/// Loads the current question's rules from the logic creator by index and marks the cache
		/// unmodified; CurrQuestion must not be null.
		/// </summary>
		protected void UpdateQuesAttachedData()
		{
            mQuesAttachedData.EntranceRule = mLogicCreator.GetCondition(mCurrQuestionIdx);
            mQuesAttachedData.Expression = mLogicCreator.GetExpression(mCurrQuestionIdx);
            mQuesAttachedData.IsShortExpression = mLogicCreator.IsExpressionShort(mCurrQuestionIdx);
            mQuesAttachedData.JumpInfo = mLogicCreator.GetJump(mCurrQuestionIdx);
            mQuesAttachedData.LoadValidateInfo(mLogicCreator.GetValidation(mCurrQuestionIdx), CurrQuestion.ID);
            mQuesAttachedData.StartScript = mLogicCreator.GetQuestionActionStart(mCurrQuestionIdx);
            mQuesAttachedData.EndScript = mLogicCreator.GetQuestionActionEnd(mCurrQuestionIdx);
            mQuesAttachedData.WasModified = false;
		}

		/// <summary>
		/// Chapter rules are keyed by chapter ID, unlike question rules, which are keyed by index.
		/// </summary>
		protected void UpdateChapterAttachedData()
		{
			mChapterAttachedData.StartScript = mLogicCreator.GetChapterActionStart(CurrChapter.ID);
			mChapterAttachedData.EndScript = mLogicCreator.GetChapterActionEnd(CurrChapter.ID);
			mChapterAttachedData.EntranceRule = mLogicCreator.GetChapterCondition(CurrChapter.ID);
			mChapterAttachedData.IterationBreak = mLogicCreator.GetIterationBreak(CurrChapter.ID);
			mChapterAttachedData.IterationEnter = mLogicCreator.GetIterationEnter(CurrChapter.ID);
			mChapterAttachedData.IterationStart = mLogicCreator.GetIterationActionStart(CurrChapter.ID);
			mChapterAttachedData.IterationEnd = mLogicCreator.GetIterationActionEnd(CurrChapter.ID);
		}

		public void DoSurveyAttachmentsChanged()
		{
			OnSurveyChanged();
		}

		public void DoSurveyChanged()
		{
			OnSurveyChanged();
		}

		public void DoSurveySave()
		{
			mDoSaveSurveyHandler.Invoke(this, EventArgs.Empty);
		}

		public void DoBeforeSurveyLangChange()
		{
			OnBeforeSurveyLanguageChanged();
		}

		public void DoSurveyLanguageChanged()
		{
			OnSurveyLanguageChanged();
		}

		public void DoSurveyUpdateLanguages()
		{
			OnSurveyUpdateLanguages();
		}
		
		public void DoQuesDataChanged(Question inQuestion)
		{
			OnQuestionDataChanged(inQuestion);
		}

		public void DoVarDataChanged(Question inQuestion)
		{
			OnSurveyChanged();
		}

		public void DoQuesTypeChanged(Question inQuestion)
		{
			OnQuestionTypeChanged(inQuestion);
		}

		public void DoAnswersChanged(Question inQuestion)
		{
			// The edited question's right-alignment becomes the default remembered for later
			// questions.
			mDefAlignQuesToRight = inQuestion.mRightAlign;
			OnQuestionStructChanged(inQuestion);
		}

		public void DoChapterDataChanged(Chapter inChapter)
		{
			OnChapterDataChanged(inChapter);
		}

		public void SyncWithStoring()
		{
			// Does nothing for a survey that has no store record.
			if(mSurveyStore != null)
			{
				int oldSubjectsCount = mSurveyStore.SubjectsCount;

				// Re-fetches the store record by survey ID. If none is found, the survey's ID is
				// cleared to Guid.Empty and a change is signalled.
				mSurveyStore = new WSStore(null,null).GetSurveyByID(this.SurveyID);

				int newSubjectsCount = 0;
				if(mSurveyStore != null)
				{
					newSubjectsCount = mSurveyStore.SubjectsCount;
				}
				else
				{
					mSurvey.ID = Guid.Empty;
					OnSurveyChanged();
				}

				// A missing record counts as zero subjects. For example, 12 before and nothing
				// found now counts as a change and raises the results event.
				if(oldSubjectsCount != newSubjectsCount)
				{
					OnResultsChanged();
				}				
			}
		}

		/// <summary>
		/// Releases this engine's clipboard content, deletes its backup file and stops all three
		/// timers.
		/// </summary>
		public void Close()
		{
			// clear clipboard on close
			if (SurveyClipBoard != null)
			{
				SurveyClipBoard.Clear(this);
			}

			RemoveBackup();
			KillTimers();
		}

		private void KillTimers()
		{
			if(timerAutoBackup != null)
			{
				timerAutoBackup.Enabled = false;
			}

			if (timerInvalidQuestion != null)
			{
				timerInvalidQuestion.Enabled = false;
			}

			if (timerInvalidChapter != null)
			{
				timerInvalidChapter.Enabled = false;
			}
		}

		public bool SureToRemove()
		{
			bool result = true;

			// The confirmation dialog is shown only when IsSurveyDengerous reports true; otherwise
			// removal goes ahead.
			if(IsSurveyDengerous())
			{
				result = MessageBox.Show(kSureToRemove,
					"SurveyToGo",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)
					== DialogResult.Yes;
			}

			return result;
		}

		/// <summary>
		/// loads the survey from the given survey object
		/// </summary>
		protected void LoadFromSurvey(Survey inSurvey, bool inReset)
		{
			Surveys surveys = new Surveys();

			mSurvey = inSurvey;
			mSurvey.DesignMode = true;

			// inReset clears the survey's ID to Guid.Empty.
			if(inReset) mSurvey.ID = Guid.Empty;

			// The user-logic assembly is loaded first so LoadFromUserLogic reads constants,
			// buckets and code from it.
			mLogicCreator.Load(mSurvey.ULAssemblyData);
			LoadFromUserLogic();
		}

		private void LoadFromDataSetOldAnyway(DataSet inSurveysDataSet, bool inReset)
		{
			Surveys surveys = new Surveys();
			
			surveys.LoadFromDataSet(inSurveysDataSet, false);

			// Takes the first survey of the data set.
			mSurvey = surveys[0];
			mSurvey.DesignMode = true;

			if(inReset) mSurvey.ID = Guid.Empty;

			mLogicCreator.Load(mSurvey.ULAssemblyData);
			LoadFromUserLogic();
		}

		private void LoadBuckets()
		{
			mBucketData = mLogicCreator.GetBuckets();
			// Rebuilds the ID-to-message map from scratch so buckets no longer present leave no
			// entries.
			mInvariantBucketMessage.Clear();
			foreach(BucketData data in mBucketData)
			{
				mInvariantBucketMessage.Add(data.GetID(), data.Message);
			}
		}

		private void LoadFromUserLogic()
		{
			OnULFalvorChanged();

			mSurveyConstants = mLogicCreator.GetConstantList();			
			
			LoadBuckets();

			mListSourceData = mLogicCreator.GetListSources();
			mCustomActionData = mLogicCreator.GetCustomActions();

			mSurveyBlockCode = mLogicCreator.GetSurveyBlockCode();
			mSurveyInitCode = mLogicCreator.GetSurveyInitCode();
		}

		public eFlavor Flavor
		{
			get { return mLogicCreator.Flavor; }
		}

		private void LoadFromDataSet(DataSet inInstancesDataSet)
		{
			Instances instances = new Instances();

			instances.LoadFromDataSet(inInstancesDataSet, true);
			
			mInstance = instances[0];
		}

		/// <summary>
		/// Tries numbered names until one does not exist and returns the number used. For example,
		/// if "s.x" exists, it tries "s(1).x"; if that exists too, "s(2).x".
		/// </summary>
		private int FixFileName(ref string ioFullPath)
		{
			int fileNum = GetFileNum(ioFullPath);

			if (File.Exists(ioFullPath))
			{
				InsertNumToFileName(ref ioFullPath, ++fileNum);

				fileNum = FixFileName(ref ioFullPath);
			}

			return fileNum;
		}		

		protected int GetFileNum(string inFileName)
		{
			int retVal = 0;

			int startIdx, endIdx;
			startIdx = inFileName.LastIndexOf("(");
			endIdx = inFileName.LastIndexOf(")");

			// Reads the number between the last "(" and ")". "s(12)" gives 12; without parentheses
			// both positions are -1 and len is -1, giving 0; text that is not a number also gives
			// 0.
			int len = endIdx - startIdx - 1;

			if (len > 0)
			{
				try 
				{
					retVal = Int32.Parse(inFileName.Substring(startIdx + 1, len));
				}
				catch {}
			}
				
			return retVal;
		}

		protected void InsertNumToFileName(ref string ioFileName, int inNum)
		{
			if (inNum > 0)
			{
				string ext = Path.GetExtension(ioFileName);

				string noExtFile = ioFileName.Substring(0, ioFileName.LastIndexOf(ext));

				// Drops the previous "(n-1)" suffix so numbers replace each other instead of
				// piling up: "s(1).x" with 2 becomes "s(2).x", not "s(1)(2).x".
				if (inNum > 1 && GetFileNum(noExtFile) == inNum - 1)
				{
					noExtFile = noExtFile.Substring(0, noExtFile.LastIndexOf("("));
				}

				ioFileName = String.Format("{0}({1}){2}", noExtFile, inNum, ext);
			}
		}

		protected void Backup()
		{
			bool success = true;

			// The backup path is built once per engine from the survey ID and its name, with
			// characters invalid in Windows file names removed, then made unique. Later backups
			// overwrite that same file.
			if(mBackUpFileName == String.Empty)
			{
				string backUpPath = OptionsMgr.AutoBackUpPath;
					
				// make new survey name from survey name
				string backUpFileName = mSurvey.mName.Replace("/", String.Empty);
				backUpFileName = backUpFileName.Replace("\\", String.Empty);
				backUpFileName = backUpFileName.Replace(":", String.Empty);
				backUpFileName = backUpFileName.Replace("*", String.Empty);
				backUpFileName = backUpFileName.Replace("?", String.Empty);
				backUpFileName = backUpFileName.Replace("\"", String.Empty);
				backUpFileName = backUpFileName.Replace("<", String.Empty);
				backUpFileName = backUpFileName.Replace(">", String.Empty);
				backUpFileName = backUpFileName.Replace("|", String.Empty);

				string fileName = String.Format("{0}_{1}{2}", mSurvey.ID.ToString(), backUpFileName, kBackUpExtention);
			
				// create path
				string fullPath = Path.Combine(backUpPath, fileName);

				FixFileName(ref fullPath);
				mBackUpFileName = fullPath;
			}
								
			try
			{
				// Pushes every cached part into the logic creator and stores the resulting
				// assembly in the survey before saving, so the file carries the current rules.
				mSurvey.GenerateQuestionIDs();
				
				mLogicCreator.SetConstantList(SurveyConstants, false);
				mLogicCreator.SetBuckets(GetInvariantBucketData(), true);

                LoadBuckets();

                SetSurveyBuckets();

				mLogicCreator.SetSurveyBlockCode(mSurveyBlockCode, false);
				mLogicCreator.SetListSources(mListSourceData, false);
				mLogicCreator.SetCustomActions(mCustomActionData, false);
				mListSourceData = mLogicCreator.GetListSources();
				mCustomActionData = mLogicCreator.GetCustomActions();

				mLogicCreator.SetSurveyInitCode(mSurveyInitCode, false);

				mSurvey.ULAssemblyData = mLogicCreator.GetAssemblyData();
                mSurvey.ULSource = string.Empty;

				SaveToFile(mBackUpFileName);
                Trace.WriteLine("creating backup: " + mBackUpFileName);
			}
			catch(Exception e)
			{
				e.ToString();
				success = false;
			}

			// Success or failure of the whole attempt is reported through the auto-backup event.
			OnAutoBackup(success);
		}

		public void CheckNumericOtherSpec()
		{
			List<int> numericIntegerQuestions = new List<int>();
			foreach (Question q in mSurvey.Questions)
			{
				if (q.OnlyIntegerInput || q.OnlyNumericInput)
				{
					numericIntegerQuestions.Add(q.mIdx + 1);
				}
			}
		}

		/// <summary>
		/// Clears each question's condition, start and end actions, validation and jump;
		/// expressions are left in place.
		/// </summary>
		public void RemoveAllQuestionRules()
		{
			foreach (Question ques in mSurvey.Questions)
			{
				mLogicCreator.SetCondition(ques.mIdx, string.Empty, true);
				mLogicCreator.SetQuestionActionStart(ques.mIdx, string.Empty, true);
				mLogicCreator.SetQuestionActionEnd(ques.mIdx, string.Empty, true);
				mLogicCreator.SetValidation(ques.mIdx,null, true);
				mLogicCreator.SetJump(ques.mIdx,null, true);
			}
		}

		private void timerInvalidQuestion_Tick(object sender, EventArgs e)
		{
			// The timer disables itself so each enablement produces one notification.
			timerInvalidQuestion.Enabled = false;
			OnInvalidQuestion(this.CurrQuestion);
		}

		private void timerInvalidChapter_Tick(object sender, EventArgs e)
		{
			timerInvalidChapter.Enabled = false;
			OnInvalidChapter(this.CurrChapter);
		}

		private void timerAutoBackup_Tick(object sender, EventArgs e)
		{
			Backup();
		}

		#endregion

		#region SIMULATOR METHODS

		/// <summary>
		/// get the language net name
		/// </summary>
		/// <returns>the language net name if there is currently a selected language. 
		/// otherwise, returns an empty string</returns>
		public string GetCurrentLanguageNetCode()
		{
			if (this.Survey.CurrentLanguage != null)
			{
				return this.Survey.CurrentLanguage.LangNetCode;
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns true when there is no survey or the current language ID is -1, the ID
		/// CreateDefaultLanguage gives the default language.
		/// </summary>
		public bool IsDefaultLanguageSet()
		{
			bool bNoLangSet = true;

			if (this.Survey != null)
			{
				bNoLangSet = this.Survey.CurrentLanguageID == -1;
			}

			return bNoLangSet;
		}

		/// <summary>
		/// Returns false as soon as a language name matches, ignoring case, and true if none does.
		/// </summary>
		public bool NoSameLangName(string name)
		{
			bool success = true;
			int count = mSurvey.SurveyLanguages.Count;
			for (int i = 0; success && i < count; i++)
			{
				if (string.Compare(mSurvey.SurveyLanguages[i].Name, name, true) != 0)
				{
					continue;
				}
				else
				{
					success = false;
				}
			}

			return success;
		}

		public SurveyToGo.Logic.SurveyLanguage CreateNewLang(int inAnsiCodePage, string inNetName, string inName, bool inIsRTL)
		{
			//create default if we don't have one
			this.CreateDefaultLanguage();

			SurveyToGo.Logic.SurveyLanguage lang = mSurvey.SurveyLanguages.AddNew();
			lang.LangID = mSurvey.GetNexLangID();
			lang.LangCode = inAnsiCodePage;
			lang.LangNetCode = inNetName;
			lang.Name = inName;
			lang.IsRTL = inIsRTL;

			return lang;
		}

		public SurveyToGo.Logic.SurveyLanguage CreateDefaultLanguage()
		{
			SurveyToGo.Logic.SurveyLanguage defaultLang = mSurvey.SurveyLanguages.GetDefaultLanguage();
			// Creates the default language only once; later calls return the existing one.
			if (defaultLang == null)
			{
				defaultLang = mSurvey.SurveyLanguages.AddNew();
				defaultLang.LangID = -1;
				defaultLang.IsRTL = mSurvey.IsRTL;
				defaultLang.Name = "Default";
			}

			return defaultLang;
		}
		#endregion


	}
}
