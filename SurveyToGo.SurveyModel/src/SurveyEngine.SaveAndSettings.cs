/*
 * Saves, validates and configures the survey being designed. A save first runs ValidateQuestions,
 * which does the field checks and raises a saving event that listeners can cancel. It then runs
 * Compile, which checks the survey, passes each question's rules to mLogicCreator through
 * ValidateCurrQues, and copies the built logic onto mSurvey. Only after that is the survey written
 * to mSurveyStore and the instance to mInstanceStore. SaveNew, SaveSurveyAs and Import set up the
 * stores and then take the same private SaveSurvey path. The Set methods change one survey setting
 * and raise OnSurveyChanged, and the chapter helpers find where a new question goes in both its
 * chapter's list and the survey-wide list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using SurveyToGo.Logic;
using SurveyToGo.Storing;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.Assigner;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.UserLogic.Creator;

namespace SurveyToGo.SurveyModel
{
	public sealed partial class SurveyEngine
	{
		#region Public Methods

		/// <summary>
		/// Validates the current question ans sends its logic to the logic creator
		/// if necessary.
		/// </summary>
		/// <param name="inQues">if is null nothing will be done</param>
		/// <param name="inUpdateConsts">if true consts will be updated</param>
		/// <returns>true - if everything was OK</returns>
		public bool ValidateCurrQues(Question inQues, bool inUpdateConsts)
		{
			// Each flag starts true, so a null question, or one that is not the current question
			// or has no pending changes, only needs the plain field validation to pass.
			bool isValid = true;
			bool isValidLogic1 = true;
			bool isValidLogic2 = true;
			bool isValidLogic3 = true;
			bool isValidLogic4 = true;
			bool isValidLogic6 = true;
			bool isValidLogic7 = true;

			if(inQues != null)
			{
				isValid = mSurvey.ValidateQuestion(inQues);
				
				// Only the current question, and only when its attached data has changed, has its
				// rules sent to mLogicCreator. Any other question is checked by
				// mSurvey.ValidateQuestion alone.
				if(inQues == CurrQuestion && mQuesAttachedData.WasModified)
				{
					// we don't want to revalidate it next time.
					mQuesAttachedData.WasModified = false;

					if(inUpdateConsts)
					{
						mLogicCreator.SetConstantList(SurveyConstants, false);
					}
					
					// The rules are set in a fixed order: entrance rule, expression, jump, end
					// script, start script, validation. Each failing step appends a heading and
					// the messages from the matching Check call to InvalidError. It also sets
					// WasModified back to true, so the next call checks the rules again instead of
					// skipping them.
					isValidLogic1 = mLogicCreator.SetCondition(CurrQuestion.mIdx, mQuesAttachedData.EntranceRule);
					if(!isValidLogic1)
					{
						string[] errors = mLogicCreator.CheckCondition(mQuesAttachedData.EntranceRule);
						
						// insert an error for the question, this will invalidate it
						inQues.InvalidError += "- Illegal Execution Rule:\n";
						foreach(string error in errors)
						{
							inQues.InvalidError = inQues.InvalidError + error + "\n";
						}
						mQuesAttachedData.WasModified = true;
					}

					isValidLogic2 = mLogicCreator.SetExpression(CurrQuestion.mIdx, mQuesAttachedData.Expression, mQuesAttachedData.IsShortExpression);
					if(!isValidLogic2)
					{
						string[] errors = mLogicCreator.CheckExpression(mQuesAttachedData.Expression, mQuesAttachedData.IsShortExpression);
						// insert an error for the question, this will invalidate it
						inQues.InvalidError += "- Illegal Expression:\n";
						foreach(string error in errors)
						{
							inQues.InvalidError = inQues.InvalidError + error + "\n";
						}
						mQuesAttachedData.WasModified = true;
					}

					isValidLogic3 = mLogicCreator.SetJump(CurrQuestion.mIdx, mQuesAttachedData.JumpInfo);
					if(!isValidLogic3)
					{
						string[] errors = mLogicCreator.CheckJumpCondition(mQuesAttachedData.JumpInfo);
						// insert an error for the question, this will invalidate it
						inQues.InvalidError += "- Illegal Jump Rule(s):\n";
						foreach(string error in errors)
						{
							inQues.InvalidError = inQues.InvalidError + error + "\n";
						}
						mQuesAttachedData.WasModified = true;
					}

					isValidLogic7 = mLogicCreator.SetQuestionActionEnd(CurrQuestion.mIdx, mQuesAttachedData.EndScript);
					if(!isValidLogic7)
					{
						string[] errors = mLogicCreator.CheckQuestionEnd(mQuesAttachedData.EndScript);
						// insert an error for the question, this will invalidate it
						inQues.InvalidError += "- Illegal End Script:\n";
						foreach(string error in errors)
						{
							inQues.InvalidError = inQues.InvalidError + error + "\n";
						}
						mQuesAttachedData.WasModified = true;
					}

					isValidLogic6 = mLogicCreator.SetQuestionActionStart(CurrQuestion.mIdx, mQuesAttachedData.StartScript);
					if(!isValidLogic6)
					{
						string[] errors = mLogicCreator.CheckQuestionStart(mQuesAttachedData.StartScript);
						// insert an error for the question, this will invalidate it
						inQues.InvalidError += "- Illegal Start Script:\n";
						foreach(string error in errors)
						{
							inQues.InvalidError = inQues.InvalidError + error + "\n";
						}
						mQuesAttachedData.WasModified = true;
					}

					// The validation rule is passed in its language-neutral form, and the same
					// form is given to CheckValidationCondition so the reported errors match what
					// was rejected.
					isValidLogic4 = mLogicCreator.SetValidation(CurrQuestion.mIdx, mQuesAttachedData.GetNeutralLangValidateInfo());
					if(!isValidLogic4)
					{
						string[] errors = mLogicCreator.CheckValidationCondition(mQuesAttachedData.GetNeutralLangValidateInfo());
						
						// insert an error for the question, this will invalidate it
						inQues.InvalidError += "- Illegal Condition(s):\n";
						foreach (string error in errors)
						{
							inQues.InvalidError = inQues.InvalidError + error + "\n";
						}
						mQuesAttachedData.WasModified = true;
					}
				}
			}
			// The result is the AND of all seven flags, so one failing rule makes the question
			// invalid even when the others were accepted.
			return isValid && isValidLogic1 && isValidLogic2 && isValidLogic3 && isValidLogic4 && isValidLogic6 && isValidLogic7;
		}

		public bool SaveInstance()
		{
			return SaveInstance(false);
		}
		
		/// <summary>
		/// Saves the instance.
		/// </summary>
		/// <param name="inAssignOnFirst">if true assign the person to it. This param is only used if an instance is unsaved from withom the design</param>
		public bool SaveInstance(bool inAssignOnFirst)
		{
			// The return value only reports whether the instance was written to a store. The
			// assign-and-activate step below runs even when there is no instance store.
			bool retVal = false;
			
			if(mInstanceStore != null )
			{
				DataSet data = new DataSet();

				// The single instance is wrapped in an Instances collection so the collection's
				// DataSet serializer can be reused. After the store takes the data, its ID is
				// copied back so mInstance knows its stored identity.
				Instances instances = new Instances();
				instances.Add(mInstance);

				instances.SaveToDataSet(ref data);
				
				mInstanceStore.Data = data;

				mInstance.InstanceID = mInstanceStore.ID;

				retVal = true;
			}
			if(inAssignOnFirst)
			{
				//assign it to us
				AssignToSurveyor(eAssignMode.Both);
				
				//activate
				SetActiveOn(eClientTypes.All, true);
			}
			return retVal;
		}

		/// <summary>
		/// Returns null when validation or compilation fails. On success it returns the live
		/// mSurvey after fixing its scores, not a copy.
		/// </summary>
		public Survey GetSurveyForEmulator()
		{
			Survey retVal = null;

			bool saveData = true;
			
			saveData = ValidateQuestions(false) && Compile(false);
			if(saveData)
			{
				mSurvey.FixScores();
				retVal = mSurvey;
			}
			return retVal;
		}
		
		public bool SaveSurvey(eSurveyMode? inSurveyMode)
		{
			return SaveSurvey(false, inSurveyMode, false);
		}
		private bool SaveSurvey(bool inActivate, eSurveyMode? inSurveyMode, bool inIsNew)
		{
			bool retVal = false;
			bool storeChanged = false;
			
			// Both attached-data flags are forced on so that Compile's call to ValidateCurrQues
			// sends the current question's rules to mLogicCreator again, even if they were
			// unchanged.
			mQuesAttachedData.WasModified = true;
			mChapterAttachedData.WasModified = true;
			
			// The bucket IDs are captured before Compile rebuilds the logic, so the IDs that
			// disappear can be removed on the server afterwards.
			List<int> oldBuckets = new List<int>(mLogicCreator.GetBucketsIDs());

			// The && short-circuits: ValidateQuestions always runs, and Compile runs only if
			// validation passed and a survey store exists. Report index regeneration below runs
			// whether or not the save goes ahead.
			bool saveData = ValidateQuestions(false) && mSurveyStore != null && Compile(false);
			if(!mSurvey.NoAutomaticReportIndexGen)
			{
				RegenerateReportIdx(false);
			}
			
			if(saveData)
			{
				mSurvey.FixScores();

				//remove unused buckets
				if(oldBuckets.Count > 0)
				{
					// Each new ID crosses out one matching old ID, and whatever remains is
					// removed. For example, old {1,2,3} and new {2,3,4} leave {1} to remove.
					int idx;
					int[] newBuckets = mLogicCreator.GetBucketsIDs();
					foreach(int end in newBuckets)
					{
						idx = oldBuckets.IndexOf(end);
						if(idx != -1)
						{
							oldBuckets.RemoveAt(idx);
						}
					}

					//buckets to remove
					if(oldBuckets.Count > 0)
					{
						int[] toRemove = oldBuckets.ToArray();
						DBMain.Service.RemoveBucketsById(mSurvey.ID, toRemove);
					}
				}
				
				try
				{
					mSurveyStore.SurveyData = mSurvey;
					
					// A null mode leaves the store's mode unchanged. A different mode marks
					// storeChanged, so OnSealedChanged is raised after OnSurveySaved.
					if (inSurveyMode != null && inSurveyMode != mSurveyStore.SurveyMode)
					{
						storeChanged = true;
						
						//we want this dirty so clienst will sync up/down
						//when the data for the survey it self is the same
						mSurveyStore.SetSurveyMode(inSurveyMode.Value);
					}
				}
				catch
				{
					throw;
				}
				// inActivate is passed on as SaveInstance's assign flag. New, imported and copied
				// surveys therefore get assigned to the current user and activated on all client
				// types.
				SaveInstance(inActivate);

				// The change flags are cleared only after the survey data and the instance have
				// both been stored.
				mStructureChanged = false;
				mContentChanged = false;
				mSurveySaved = true;
				
				retVal= true;
			}
			if(retVal)
			{
				OnSurveySaved();

				if (storeChanged)
				{
					OnSealedChanged();
				}
			}
			else
			{
				//if a saving failed, survey version needs to be decremented
				if (saveData)
				{
					if (storeChanged)
					{
						mSurvey.Version --;
					}
				}
			}
			return retVal;
		}
		#region Webserice delegate functions
		/// <summary>
		/// Builds one assignment record that ties the current instance to the current user
		/// (DBMain.UserID as GroupID, with IsUser set) under the anonymous subject store, in the
		/// given assign mode. It then sends the record in a one-element array.
		/// </summary>
		private void AssignToSurveyor(eAssignMode inAssignMode)
		{
			try
			{
				SurveyorSubjectAssigningRecord record = new SurveyorSubjectAssigningRecord();
				record.IsAssigned = true;
				record.InstanceID = this.Instance.InstanceID;
				record.OrgID = DBMain.OrgID;
				record.GroupID = DBMain.UserID;
				record.IsUser = true;
				record.UserUnique = string.Empty;
				record.SubSubjStoreID = eSpeicalSubjStoreID.STGAnonymous.ToString();
				record.SubjStoreID = eSpeicalSubjStoreID.STGAnonymous.ToString();
				record.Quata = -1;
				record.Executings = 0;
				record.ExtraBool1 = false;
				record.ExtraBool2 = true;//active
				record.ExtraInt1 = 0;
				record.ExtraInt2 = 1;
				record.ExtraText1 = string.Empty;
				record.Mode = (byte)inAssignMode;
				record.SubjStoreName = string.Empty;
				record.SubjectName = string.Empty;
				
				SurveyorSubjectAssigningRecord[] assigners = new SurveyorSubjectAssigningRecord[1];
				assigners[0] = record;

				// Any exception is swallowed, so neither SaveInstance nor its callers learn that
				// the assignment failed.
				bool tempResult = SurveyToGo.WebServices.Assigner.Service.UpdateSurveyorSubjectAssigings(assigners);
                tempResult = tempResult;
			}
			catch
			{
				//ignore this error, getting a error here shouldn't 
				//throw an error to
			}
		}
		#endregion Webserice delegate functions
		#region Eventh Handlers
		private void OnULFalvorChanged()
		{
			// Raised only when a handler is attached.
			if (mULFlavorChangedHandler != null)
			{
				mULFlavorChangedHandler (this, EventArgs.Empty);
			}
		}
		#endregion Eventh Handlers
		public bool Import(ISurveyStoreFolder inSurveyFolder, Survey inSurvey, eSurveyMode inSurveyMode)
		{
			bool retVal = false;
			// The imported survey replaces the engine's survey, is put in design mode and is tied
			// to the current organization.
			mSurvey = inSurvey;

			mSurvey.DesignMode = true;
			mSurvey.mOrganizationID = DBMain.OrgID;

			// The stored logic data is loaded into mLogicCreator and read back into the engine
			// before saving, so the Compile run inside SaveSurvey starts from the imported rules.
			mLogicCreator.Load(mSurvey.ULAssemblyData);

			LoadFromUserLogic();

			mSurveyStore = inSurveyFolder.CreateNewSurvey(mSurvey.mName);
			mInstance = new Instance(mSurvey);

			// The inIsNew argument is not read by SaveSurvey's body; the save behaves like any
			// save with activation.
			retVal = SaveSurvey(true, inSurveyMode, true);

			return retVal;
		}
		public bool SaveNew(ISurveyStoreFolder inSurveyFolder, string inSurveyName, eSurveyMode? inSurveyMode)
		{
			bool retVal = false;

			mSurveyStore = inSurveyFolder.CreateNewSurvey(inSurveyName);
			// The instance store is created using the current instance's name before mInstance is
			// replaced below. SaveInstance later copies that store's ID into the new instance.
			mInstanceStore = mSurveyStore.CreateNewInstance(mInstance.InstanceName);

			// The survey takes the store's ID and name first, so the new Instance is built from a
			// survey that already carries them.
			mSurvey.ID = mSurveyStore.ID;
			mSurvey.mName = mSurveyStore.Name;
			mInstance = new Instance(mSurvey);

			retVal = SaveSurvey(true, inSurveyMode, true);
			if(retVal)
			{
				OnSurveyLoaded();
			}
			return retVal;
		}
		public bool SaveSurveyAs(ISurveyStoreFolder inSurveyFolder, string inSurveyName, eSurveyMode? inSurveyMode)
		{
			bool retVal = false;
			if(mSurveyStore != null)
			{
				// The copy is made in the store layer, and its first instance is read from the new
				// store. If that read throws, a fresh instance is generated instead.
				ISurveyStoreSurvey newSurveyStore = mSurveyStore.CreateCopyIn(inSurveyName, inSurveyFolder);
				if(newSurveyStore != null)
				{
					try
					{
						//the first instance is created in CreateCopyTo, so let's try to load it
						mSurveyStore = newSurveyStore;
						mInstanceStore = mSurveyStore.GetInstance();

						mInstance.SurveyID = mSurveyStore.ID;
						mInstance.InstanceID = mInstanceStore.ID;
					}
					catch
					{
						//this shouldn't trow an exception, but just in case...
						GenerateNewInstance();
					}

					// The copy starts again at version 0 in Draft mode. SaveSurvey gets a null
					// mode, so the store's mode is left as the copy created it.
					mSurvey.Version = 0;
					mSurvey.SurveyMode = eSurveyMode.Draft;
					
					mSurvey.ID = mSurveyStore.ID;
					mSurvey.mName = mSurveyStore.Name;

					retVal = SaveSurvey(true, null, false);
					if(retVal)
					{
						OnSurveyLoaded();
					}
				}
				else
				{
					//this will probably come true only in case of errors
					throw new Exception("Could not create a copy of the survey");
				}
			}
			else
			{
				//we don't have a survey from which to create a copy
				//try to create a new survey instead			
				retVal = SaveNew(inSurveyFolder, inSurveyName, inSurveyMode);
			}
			return retVal;
		}

		public bool ValidateQuestions(bool inProceedOnErrors)
		{
			// Listeners of the saving event can cancel through ev, but only when errors are not
			// being passed over. A cancel then returns false without checking any fields.
			CancelEventArgs ev = new CancelEventArgs();
			if(!inProceedOnErrors)
			{
				OnSavingSurvey(ev);
			}
			bool retVal = !ev.Cancel;

			if(retVal || inProceedOnErrors)
			{
				// validate that all questions are proper
				string invalidQuestions = "The following invalid question fields were detected:\n\n";
				int iQues = 0;
				foreach(Question ques in mSurvey.Questions)
				{
					if (ques.ValidateFields() == false)
					{
						retVal = false;
						// The number shown is the question's 1-based position in
						// mSurvey.Questions. For example, a failure in the third question is
						// listed as "Question 3:".
						invalidQuestions = invalidQuestions + "Question " + (iQues + 1) + ":\n";
						invalidQuestions = invalidQuestions + ques.InvalidError + "\n\n";
						// The error text is cleared once it has been copied into the summary, so
						// the next validation run does not report it twice.
						ques.InvalidError = string.Empty;
					}
					iQues ++;
				}
				// The summary event is raised only for a normal save. With inProceedOnErrors the
				// caller just gets false.
				if (retVal == false && inProceedOnErrors == false)
				{
					OnInvalidQuestions(invalidQuestions);
				}
			}
			return retVal;
		}
		private bool Compile(bool inProceedOnErrors)
		{
			bool retVal = true;
			// The stored logic outputs are cleared first, so a failed compile without
			// inProceedOnErrors leaves the survey with no compiled logic from the previous run.
			mSurvey.ULAssembly = new byte[1];
			mSurvey.ULClassName = string.Empty;
			mSurvey.ULSource = string.Empty;
			
			int iQues = 0;
			string[] errors;
			eSurveyErrorSource error = CheckSurvey(out errors);
			if(error == eSurveyErrorSource.None)
			{
				foreach(Question ques in mSurvey.Questions)
				{
					// Questions that never got an ID receive the next free one here, before their
					// rules are registered under their index.
					if(ques.ID == -1)
					{
						//fix the id to save it
						ques.ID = mSurvey.GetNextQuesID();
					}
					// The loop stops at the first invalid question. For a normal save, the editor
					// moves to that question and OnInvalidQuestion is raised only if GotoQuestion
					// succeeds.
					if(!ValidateCurrQues(ques, false))
					{
						retVal = false;
						if(inProceedOnErrors || (!GotoQuestion(iQues)))
						{
							break;
						}
						OnInvalidQuestion(ques);
						break;
					}
					iQues ++;
				}

				// The chapter check is combined with retVal, so a failed question check stays
				// failed even when the chapters are valid.
				retVal = ValidateChapters(mSurvey.RootChapter, inProceedOnErrors) && retVal;
			}
			else
			{
				retVal = false;
				if(!inProceedOnErrors)
				{
					OnInvalidSurvey(error, errors);
				}
			}

			if(retVal || inProceedOnErrors)
			{
				// The compiled assembly, class name, data and source are copied onto the survey
				// only when all checks passed, or when errors are being passed over.
				SurveyLogic logic = mLogicCreator.Save();
				mSurvey.ULAssembly = logic.compiledAssembly;
				mSurvey.ULClassName = logic.mainClassName;
				mSurvey.ULAssemblyData = logic.assemblyData;
				mSurvey.ULSource = logic.assemblySourceAndInfo;
			}
			return retVal;
		}
		public void SetSurveyName(string inName)
		{
			mSurvey.mName = inName;
			
			OnSurveyRenamed();
		}
		public void SetSurveyDesc(string inDescription)
		{
			Survey.mDescription = inDescription;
			OnSurveyChanged();
		}
		public void SetNumQuesInPage(int inNumQuesInPage)
		{
			Survey.NumOfQuestionsInPage = inNumQuesInPage;
			OnSurveyChanged();
		}
		public void SetNumQuesInPagePDA(int inNumQuesInPage)
		{
			Survey.NumOfQuestionsPDA = inNumQuesInPage;
			OnSurveyChanged();
		}
		public void SetNumQuesInPagePC(int inNumQuesInPage)
		{
			Survey.NumOfQuestionsPC = inNumQuesInPage;
			OnSurveyChanged();
		}

        /// <summary>
        /// Only the first question that has topics or answers is looked at. Its first topic, or
        /// else its first answer, decides the result: an ID of -1 means true. Questions with
        /// neither topics nor answers are skipped.
        /// </summary>
        public static bool SurveyHasNOAnswerIDs(Survey inSurvey)
        {
            bool retVal = false;

            foreach (Question ques in inSurvey.Questions)
            {
                if (ques.Topics.Count > 0 || ques.Answers.Count > 0)
                {
                    if (ques.Topics.Count > 0 && ques.Topics[0].ID == -1)
                    {
                        retVal = true;
                        break;
                    }
                    else if (ques.Answers.Count > 0 && ques.Answers[0].ID == -1)
                    {
                        retVal = true;
                        break;
                    }
                    else
                    {
                        //no need to ceck more
                        break;
                    }
                }
            }

            return retVal;
        }

        public static void FixSurveyWithNoAnswerIDs(Survey ioSurvey)
        {
            bool topScaleInCol;
            bool ansScaleInCol;

            foreach (Question ques in ioSurvey.Questions)
            {
                // A question whose ScaleID or TopicScaleID is not -1 keeps its own NextAnswerID or
                // NextTopicID unchanged; only its items get new IDs.
                topScaleInCol = ques.TopicScaleID != -1;
                ansScaleInCol = ques.ScaleID != -1;

                foreach (Answer ans in ques.Answers)
                {
                    // Each ID is set to the item's index. For example, three answers at indexes 0,
                    // 1 and 2 get IDs 0, 1 and 2, and NextAnswerID becomes 3.
                    ans.ID = ans.Index;
                    ans.OriginalScaleID = ques.ScaleID;
                }
                if (!ansScaleInCol)
                {
                    ques.NextAnswerID = ques.Answers.Count;
                }

                foreach (Topic topic in ques.Topics)
                {
                    topic.ID = topic.Index;
                    topic.OriginalScaleID = ques.TopicScaleID;
                }
                if (!topScaleInCol)
                {
                    ques.NextTopicID = ques.Topics.Count;
                }
            }

            // Answers in survey scales are renumbered the same way, and each scale's NextAnswerID
            // is set to its answer count.
            foreach (SurveyScale scale in ioSurvey.SurveyScales)
            {
                foreach (Answer ans in scale.Answers)
                {
                    ans.ID = ans.Index;
                }
                scale.NextAnswerID = scale.Answers.Count;
            }
        }

		public void SetShowHeaderPanel(bool inShowHeaderPanel)
		{
			Survey.ShowHeaderPanel = inShowHeaderPanel;
			OnSurveyChanged();
		}
		public void SetHideEnd(bool inHideEnd)
		{
			Survey.HideEnd = inHideEnd;
			OnSurveyChanged();
		}
		public void SetHideBack(bool inHideBack)
		{
			Survey.HideBack = inHideBack;
			OnSurveyChanged();
		}
		public void SetPrintRules(bool p)
		{
			Survey.PrintRules = p;
			OnSurveyChanged();
		}
		public void SetDoNotPrintQuestionNumbers(bool p)
		{
			Survey.DoNotPrintQuestionNumbers = p;
			OnSurveyChanged();
		}
		public void SetDoNotShowCollectMultiMedia(bool p)
		{
			Survey.DoNotShowCollectMultiMedia = p;
			OnSurveyChanged();
		}
		public void SetDoNotShowNumOfQuestions(bool p)
		{
			Survey.DoNotShowNumOfQuestions = p;
			OnSurveyChanged();
		}
		public void SetAllowFastSwitch(bool p)
		{
			Survey.AllowFastSwitch = p;
			OnSurveyChanged();
		}
		public void SetGlobalQuotas(bool p)
		{
			Survey.GlobalQuotas = p;
			OnSurveyChanged();
		}
		public void SetLiveQuotas(bool p)
		{
			Survey.LiveQuotas = p;
			OnSurveyChanged();
		}
		public void SetDisallowDeleteSubjects(bool p)
		{
			Survey.DisallowDeleteSubjects = p;
			OnSurveyChanged();
		}
		public void SetShowQuestionInstructions(bool p)
		{
			// The stored setting is the opposite flag, so true here hides nothing.
			Survey.HideQuestionInstructions = !p;
			OnSurveyChanged();
		}
		public void SetHideChildSurveyMenu(bool p)
		{
			Survey.HideChildSurveyMenu = p;
			OnSurveyChanged();
		}
		public void SetDoNotModifyFiltered(bool p)
		{
			Survey.DoNotModifyFiltered = p;
			OnSurveyChanged();
		}
		public void SetResultAttachmentStartAsDoNotReport(bool p)
		{
			Survey.ResultAttachmentStartAsDoNotReport = p;
			OnSurveyChanged();
		}

        public void SetAcceptMultimedia(bool inAccept)
		{
			Survey.AcceptMultimedia = inAccept;
			OnSurveyChanged();
		}
		public void SetAddShortcut(bool inAdd)
		{
			Survey.AddShortcut = inAdd;
			OnSurveyChanged();
		}
		public void SetChapterNavWild(bool inWild)
		{
			Survey.ChpaterJumpsAreWild = inWild;
			OnSurveyChanged();
		}
		public void SetDoNotAllowEarlyCompletion(bool inDoNotAllowEarlyCompletion)
		{
			Survey.DontAllowEarlyCompletion = inDoNotAllowEarlyCompletion;
			OnSurveyChanged();
		}
		public void SetReview(bool inReview)
		{
			Survey.Review = inReview;
			OnSurveyChanged();
		}
		public void SetClientData(string inData)
		{
			Survey.ClientData = inData;
			OnSurveyChanged();
		}
		public void SetSurveyCreator(string inCreator)
		{
			Survey.mCreatorName = inCreator;
			OnSurveyChanged();
		}
		public void SetSurveyTextWasModify()
		{
			OnSurveyChanged();
		}
		/// <summary>
		/// Does nothing when there is no instance store or the state already matches. Otherwise it
		/// keeps the store and the instance in step and raises one event.
		/// </summary>
		public void SetActive(bool inActive)
		{
			if(InstanceStore != null && InstanceStore.IsActive != inActive)
			{
				InstanceStore.SetActive(inActive);
				Instance.Active = inActive;
				OnActiveChanged();
			}
		}
		public void SetActiveOn(eClientTypes inClientType, bool inActive)
		{
			if(InstanceStore != null && InstanceStore.IsActiveOn(inClientType) != inActive)
			{
				InstanceStore.SetActiveOn(inClientType, inActive);
				Instance.SetActiveOn(inClientType, inActive);
				OnActiveOnChanged();
			}
		}
		public void ClearResults()
		{
			// The event is raised even when there is no survey store to clear.
			if (mSurveyStore!= null)
			{
				mSurveyStore.Result.Delete();
			}
			OnResultsChanged();
		}
		public void SaveToFile(string inFilePath)
		{
			DataSet surveyData = new DataSet("Surveys");
			// A fixed en-US locale keeps numbers and dates in the saved XML the same on every
			// machine.
			surveyData.Locale = CultureInfo.CreateSpecificCulture("en-US");
			

			Surveys surveys = new Surveys();
			surveys.Add(mSurvey);

			surveys.SaveToDataSet(ref surveyData);

			// The XML is written with its schema and Unicode encoding. Disposing the base stream
			// closes the file.
			XmlTextWriter writer = new XmlTextWriter(inFilePath, System.Text.Encoding.Unicode);
			using(writer.BaseStream)
			{
				writer.Formatting = Formatting.Indented;
				surveyData.WriteXml(writer, System.Data.XmlWriteMode.WriteSchema);
			}
		}
		public void RemoveBackup()
		{
			// An empty name means there is no backup. After deleting, the name is cleared and the
			// auto-backup timer is stopped.
			if(mBackUpFileName != string.Empty)
			{
				Trace.WriteLine("removing backup: " + mBackUpFileName);
				File.Delete(mBackUpFileName);
				mBackUpFileName = string.Empty;
				timerAutoBackup.Enabled = false;
			}
		}

		public bool IsSurveyDengerous()
		{
			bool dengerous = false;
			
			// A survey with no ID never counts. Otherwise Production mode is enough, and the
			// stored result count is read only when the survey is not in Production.
			dengerous = (mSurvey.ID != Guid.Empty) && 
				((mSurvey.SurveyMode == eSurveyMode.Production) || (mSurveyStore.Result.Count > 0)); 
			
			return dengerous;
		}

		#region Chapters code
		public int FindPrevQuesIdx(Chapter inChapter)
		{
			int idx = 0;
			// Walks the chapters in the order GetAllSubChapters yields them until it reaches
			// inChapter, keeping the index just past the last question seen. For example, if an
			// earlier chapter ends at mIdx 3 and a later one is empty, the result is 4. The result
			// is 0 when nothing precedes the chapter.
			foreach(Chapter child in mSurvey.RootChapter.GetAllSubChapters())
			{
				if(child == inChapter)
				{
					break;
				}
				else if(child.Questions.Count > 0)
				{
					idx = child.Questions[child.Questions.Count - 1].mIdx + 1;
				}
			}
			
			return idx;
		}
		public int FindLastQuesIdx(Chapter inChapter, int inMaxChildIdxToCheck)
		{
			int idx = FindPrevQuesIdx(inChapter);
			if(inChapter.Questions.Count > 0)
			{
				idx = inChapter.Questions[inChapter.Questions.Count - 1].mIdx + 1;
			}
			
			// -1 checks all subchapters, 0 checks none, and n checks only the first n. The index
			// just past the last question found wins.
			if(inMaxChildIdxToCheck == -1 || inMaxChildIdxToCheck > 0)
			{
				int currChildIdx = 0;
				foreach(Chapter child in inChapter.GetAllSubChapters())
				{
					if(inMaxChildIdxToCheck == -1 || inMaxChildIdxToCheck > currChildIdx)
					{
						if(child.Questions.Count > 0)
						{
							idx = child.Questions[child.Questions.Count - 1].mIdx + 1;
						}
						currChildIdx ++;
					}
				}
			}
			return idx;
		}

		private void WhereToInsertAQuestion(eInsertMode inInsertMode, out int outIdxInSurvey, out int outIdxInChapter, out Chapter outParentChapter)
		{
			bool doingFirst = true;

			Chapter parentChap = null;
			Question refQuestion = null;
			
			outIdxInChapter = -1;
			outIdxInSurvey = -1;
			outParentChapter = null;
			
			if(inInsertMode == eInsertMode.Error)
			{
				throw new Exception("error in paste");
			}

			// Each drop target allows only some insert modes, and any other pair throws. A Survey
			// target inserts into the root chapter. A Chapter or Root target inserts into that
			// chapter, or into the parent chapter when inserting Before a non-root chapter. A
			// Question target inserts next to that question.
			switch(mDropTargetType)
			{
				case eTargetType.Survey:
				{
					if(inInsertMode == eInsertMode.AsFirstChild || inInsertMode == eInsertMode.AsLastChild)
					{
						parentChap = this.mSurvey.RootChapter;
					}
					else
					{
						throw new Exception("error in paste");
					}
				}
					break;
				case eTargetType.Chapter:
				case eTargetType.Root:
				{
					if (inInsertMode == eInsertMode.AsFirstChild ||
						inInsertMode == eInsertMode.AsLastChild)
					{
						parentChap = CurrDropChapter;
					}
					else if (inInsertMode == eInsertMode.Before)
					{
						if (CurrDropChapter.IsRoot)
						{
							parentChap = CurrDropChapter;
						}
						else
						{
							doingFirst = false;
							parentChap = CurrDropChapter.Parent;
						}
					}
					else 
					{
						throw new Exception("error in paste");
					}
				}
					break;
				case eTargetType.Question:
				{
					if(inInsertMode == eInsertMode.After || inInsertMode == eInsertMode.Before)
					{
						refQuestion = CurrDropQuestion;
					}
					else 
					{
						throw new Exception("error in paste");
					}
				}
					break;
				default:
					throw new Exception("error in paste");
			}
			
			if(refQuestion != null)
			{
				outParentChapter = refQuestion.Chapter;
				// For example, with a reference question at mIdx 5 that is second in its chapter,
				// Before gives survey index 5 and chapter index 1, and After gives 6 and 2.
				if(inInsertMode == eInsertMode.Before)
				{
					outIdxInSurvey = refQuestion.mIdx;
					outIdxInChapter = outParentChapter.Questions.IndexOf(refQuestion);
				}
				else
				{
					outIdxInSurvey = refQuestion.mIdx + 1;
					outIdxInChapter = outParentChapter.Questions.IndexOf(refQuestion) + 1;
				}
			}
			else if(parentChap != null)
			{
				outParentChapter = parentChap;
				// Inserting into a chapter puts the question first in that chapter's own list, or
				// last when doingFirst is false; the survey index is taken from its first
				// question, or from the end of the parent when doingFirst is false.
				outIdxInChapter = 0;
				if(outParentChapter.Questions.Count > 0)
				{
					if(doingFirst)
					{
						outIdxInSurvey = outParentChapter.Questions[0].mIdx;
					}
					else
					{
						outIdxInChapter = outParentChapter.Questions.Count;
						outIdxInSurvey = outParentChapter.Questions[outParentChapter.Questions.Count - 1].mIdx + 1;
					}
				}
				else
				{
					// In an empty chapter, the survey index is taken from the last question of the
					// chapters before it.
					outIdxInSurvey = FindPrevQuesIdx(outParentChapter);	
				}
			}
			else
			{
				throw new Exception("error in paste");
			}
		}
		public Question AddNewQuestion(eQuestionType inQuesType)
		{
			eInsertMode insertMode = GetInsertFromAction(eItemType.Question, eActionMode.New, true, false);
			Question retVal = null;
			
			if(insertMode != eInsertMode.Error)
			{
				int parentID = mSurvey.RootChapter.ID;
				
				retVal = new Question(mSurvey, inQuesType);
				retVal.ID = mSurvey.GetNextQuesID();

				// Right alignment is copied from the current question, or else from the current
				// chapter, or else taken from the engine default.
				retVal.mRightAlign = (CurrQuestion != null) ? CurrQuestion.mRightAlign :
					(CurrChapter != null) ? CurrChapter.RightAlign : mDefAlignQuesToRight;
				
				int idxInChapter = 0;
				int idxInSurvey;
				Chapter parentChapter;
				WhereToInsertAQuestion(insertMode, out idxInSurvey, out idxInChapter, out parentChapter);
				
				parentChapter.Questions.Insert(retVal, idxInChapter);
				retVal.Chapter = parentChapter;
				
				// mLogicCreator is told about the insertion before the survey list changes, so
				// rule references can shift to the new positions. UpdateIndices then renumbers
				// every question's mIdx.
				mLogicCreator.QuestionInserted(idxInSurvey, UserLogicCreator.eChangeRefFlags.Default);
				mSurvey.Questions.Insert(retVal, idxInSurvey);
				mSurvey.Questions.UpdateIndices();
				
				OnQuestionAdded(retVal);
				GotoQuestion(retVal);
			}
			return retVal;
		}

		/// <summary>
		/// Any exception from the out-parameter overload, including the paste errors, turns into a
		/// null result. The question indexes it computes are discarded.
		/// </summary>
		private Chapter WhereToInsertAChapter(eInsertMode inInsertMode)
		{
			Chapter retVal = null;

			try
			{
				int quesIdxInSurvey, quesIdxInChapter;
				WhereToInsertAChapter(inInsertMode, out quesIdxInSurvey, out quesIdxInChapter, out retVal);
			}
			catch
			{
			}

			return retVal;
		}
		#endregion Chapters code
		#endregion Public Methods
	}
}
