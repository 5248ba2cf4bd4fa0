/*
 * Wraps a question whose answer UI comes from a custom assembly, loaded either from a survey
 * attachment or from a DLL beside the application. The constructor loads the assembly, creates the
 * named class and casts it to PPCCustomQuestionBase. If any of that fails it uses
 * PPCCustomQuestionNotLoaded instead, so every later member can call mCustomCode without a null
 * check. Rendering, validation, error text, saving and panel height are all passed to the custom
 * code. Each failure there is logged, and most are caught so they do not end the question. When
 * the custom code raises AnswerChanged, the wrapper records it and tells the base question it was
 * answered.
 */
using System;
using SurveyToGo.PCQuestionsGUI;
using SurveyToGo.Logic;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Pocket.Custom;
using SurveyToGo.Pocket;
using SurveyToGo.Pocket.ExtraTools;

namespace SurveyToGo.QuestionsGUI
{
	public class QuestionCustom : SurveyToGo.PCQuestionsGUI.PocketQuestion
	{
		/// <summary>
		/// True only after the custom code has raised AnswerChanged since the last Render, which
		/// clears it; AnswerChanged() passes it to SaveAnswerValue.
		/// </summary>
		protected bool mCalledAnsChanged;
		/// <summary>
		/// Holds either the loaded custom object or the not-loaded placeholder; it is never null
		/// once the constructor returns.
		/// </summary>
		private PPCCustomQuestionBase mCustomCode;

		public QuestionCustom(Question inBaseQues, ExecuteEngine inEngine) : base(inBaseQues, inEngine)
		{
			try
			{
				//Only if the class is filled out load the dll
				if (!String.IsNullOrEmpty(inBaseQues.CustomQuestionClassName))
				{
					string tDllAttachFilePath = string.Empty;

					// An attachment ID wins over a DLL name; if neither is given, or the
					// attachment is not found, the path stays empty.
					if (!String.IsNullOrEmpty(inBaseQues.CustomQuestionAttachID))
					{
						Engine.DoEmulatorMessage("Loading custom question from attachment");
						
						//find the attachment name
						//Get the attachment from the ID
						int tIndex = inBaseQues.Survey.Attachments.FindAttachment(inBaseQues.CustomQuestionAttachID);
						if (tIndex != -1)
						{
							tDllAttachFilePath = AttachmentMgr.Manager.GetAttachment(inBaseQues.Survey.Attachments[tIndex].AttachID, inBaseQues.Survey);
						}
						else
						{
							Engine.DoEmulatorMessage("Could not find custom question attachment" + inBaseQues.CustomQuestionAttachID);
						}
					}
					else if (inBaseQues.CustomQuestionDllName != null && inBaseQues.CustomQuestionDllName != string.Empty)
					{
						Engine.DoEmulatorMessage("Loading custom question from dll file");

						//Get it from host path
						tDllAttachFilePath = System.IO.Path.Combine(GenInfo.AppDir, inBaseQues.CustomQuestionDllName);
						Engine.DoEmulatorMessage("Loading " + tDllAttachFilePath);
					}
					else
					{
						Engine.DoEmulatorMessage("Custom Question attachid or dll name not provided");
					}

					// A missing file logs nothing here and leaves mCustomCode null, so the
					// placeholder below takes over.
					if (System.IO.File.Exists(tDllAttachFilePath))
					{
						Engine.DoEmulatorMessage("Loading custom question Dll " + tDllAttachFilePath);

						System.Reflection.Assembly t = System.Reflection.Assembly.LoadFrom(tDllAttachFilePath);

						//Creat the instance
						Engine.DoEmulatorMessage("Loading custom question from class " + inBaseQues.CustomQuestionClassName);
						// Assembly.CreateInstance returns null when the assembly has no type with
						// this name, so the class name must match the type's full name.
						object tInst = t.CreateInstance(inBaseQues.CustomQuestionClassName);
						if (tInst != null)
						{
							Engine.DoEmulatorMessage("Custom Question instance created");
							// The `as` cast gives null when the created type does not derive from
							// PPCCustomQuestionBase.
							mCustomCode = tInst as PPCCustomQuestionBase;
							if (mCustomCode != null)
							{
								Engine.DoEmulatorMessage("Custom Question created");
							}
							else
							{
								Engine.DoEmulatorMessage("Could not cast custom code");
							}
						}
						else
						{
							Engine.DoEmulatorMessage("Could not create instance of custom code");
						}
					}
				}
				else
				{
					Engine.DoEmulatorMessage("Custom Question class name not provided");
				}
			}
			catch (Exception ex)
			{
				// Every exception from lookup, loading or creation is reported, not rethrown, so
				// construction always goes on to the fallback.
				Engine.DoEmulatorMessage("Error in custom question " + ex.ToString());
			}

			// Every failed path reaches this point with a null field, and the placeholder stands
			// in for it.
			if (mCustomCode == null)
			{
				mCustomCode = new PPCCustomQuestionNotLoaded();
			}

			try
			{
				// A throwing BaseInit is logged and the question is still built.
				mCustomCode.BaseInit(this);
			}
			catch (Exception ex)
			{
				Engine.DoEmulatorMessage("Error in custom question init " + ex.ToString());
				Logger.AddExceptionTrace("CustomCode::BaseInit", ex);
			}
		}

		protected override void DetachSpecific()
		{
			base.DetachSpecific();
			// Removes the handler that Render attached; this happens before BaseDetach so the
			// detaching custom code can no longer reach OnAnswered.
			mCustomCode.AnswerChanged -= new EventHandler(mCustomCode_AnswerChanged);
			try
			{
				mCustomCode.BaseDetach();
			}
			catch (Exception ex)
			{
				Engine.DoEmulatorMessage("Error in custom question DetachSpecific " + ex.ToString());
				Logger.AddExceptionTrace("CustomCode::BaseDetach", ex);
			}
		}

		public override void Render()
		{
			try
			{
				// Each rendering starts as if the custom code had reported no change.
				mCalledAnsChanged = false;
				mCustomCode.BaseRender(AnswerPanel);
				// The relayout runs only after BaseRender has filled AnswerPanel.
				DoRelayout(null);
			}
			catch (Exception ex)
			{
				Engine.DoEmulatorMessage("Error in custom question Render " + ex.ToString());
				Logger.AddExceptionTrace("CustomCode::BaseRender", ex);
			}
			// This line is outside the try, so the handler is attached even when rendering threw.
			mCustomCode.AnswerChanged += new EventHandler(mCustomCode_AnswerChanged);
		}

		protected override bool SpecificWasAnsweredCorrectly
		{
			get
			{
				// A throwing check counts as not answered correctly, because the method falls
				// through to return false.
				try { return mCustomCode.GetWasAnsweredCorrectly(); }
				catch (Exception ex)
				{
					Engine.DoEmulatorMessage("Error in custom question SpecificWasAnsweredCorrectly " + ex.ToString());
					Logger.AddExceptionTrace("CustomCode::GetWasAnsweredCorrectly", ex);
				}
				return false;
			}
		}

		protected override void UpdateErrorMsgNew()
		{
			// The custom error text is fetched only for a wrong answer; if fetching throws,
			// ErrorMsg keeps its previous value.
			if (!WasAnsweredCorrectly)
			{
				try { ErrorMsg = mCustomCode.GetErrorMessage(); }
				catch(Exception ex)
				{
					Engine.DoEmulatorMessage("Error in custom question UpdateErrorMsgNew " + ex.ToString());
					Logger.AddExceptionTrace("CustomCode::UpdateErrorMsgNew", ex);
				}
			}
		}

		private void mCustomCode_AnswerChanged(object sender, EventArgs e)
		{
			mCalledAnsChanged = true;
			// Marks the change as coming from the custom code, then notifies the base question
			// with empty index arguments.
			OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
		}

		public override void AnswerChanged()
		{
			base.AnswerChanged();
			// The base handling runs first; the custom code then saves, told by the flag whether
			// it raised the change itself.
			try { mCustomCode.SaveAnswerValue(mCalledAnsChanged); }
			catch (Exception ex)
			{
				Engine.DoEmulatorMessage("Error in custom question AnswerChanged " + ex.ToString());
				Logger.AddExceptionTrace("CustomCode::AnswerChanged", ex);
			}
		}

		protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			// A custom height other than -1 is used as it is, for example 120; -1 falls back to
			// CalcAnswerPanelHeight.
			int retVal = mCustomCode.GetHeight();
			if (retVal != -1)
			{
				return retVal;
			}

			return CalcAnswerPanelHeight();
		}
	}
}
