/*
 * Hosts a question whose answer UI and validation come from a PPCCustomQuestionBase object created
 * by reflection, from a DLL taken either from a survey attachment or from the application folder.
 * Whatever fails while loading, a PPCCustomQuestionNotLoaded object takes its place, so the other
 * members never check for null. Each call into the custom code is wrapped so its exceptions are
 * reported and logged rather than passed up to the question engine. Render hooks the custom code's
 * AnswerChanged event and DetachSpecific unhooks it.
 */
using System;
using System.IO;
using System.Reflection;

using System.Windows.Forms;

using SurveyToGo.Logic;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Pocket;
using SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.Pocket.Custom;

namespace SurveyToGo.QuestionsGUI
{
    public class QuestionCustom : PocketQuestion
    {
        /// <summary>
        /// Never null once the constructor has finished, because of the fallback assignment after
        /// loading.
        /// </summary>
        private PPCCustomQuestionBase mCustomCode;
        /// <summary>
        /// True once the custom code has raised AnswerChanged since the last Render; passed on to
        /// SaveAnswerValue.
        /// </summary>
        protected bool mCalledAnsChanged;

        public QuestionCustom(Question inBaseQues, ExecuteEngine inEngine)
            : base(inBaseQues, inEngine)
        {
            try
            {
                if (!string.IsNullOrEmpty(inBaseQues.CustomQuestionClassName))
                {
                    string dllName = string.Empty;
                    // An attachment ID takes precedence over a DLL name when both are set.
                    if (!string.IsNullOrEmpty(inBaseQues.CustomQuestionAttachID))
                    {
                        Engine.DoEmulatorMessage("Loading custom question from attachment");
                        int foundIdx = inBaseQues.Survey.Attachments.FindAttachment(inBaseQues.CustomQuestionAttachID);
                        if (foundIdx != -1)
                        {
                            // The value returned for the attachment is used as a file path,
                            // checked by File.Exists below.
                            dllName = AttachmentMgr.Manager.GetAttachment(inBaseQues.Survey.Attachments[foundIdx].AttachID,
                                    inBaseQues.Survey);
                        }
                        else
                        {
                            Engine.DoEmulatorMessage("Could not find custom question attachment" + inBaseQues.CustomQuestionAttachID);
                        }
                    }
                    else if (inBaseQues.CustomQuestionDllName != null && inBaseQues.CustomQuestionDllName != string.Empty)
                    {
                        Engine.DoEmulatorMessage("Loading custom question from dll file");
                        // A bare DLL name is resolved against the application directory.
                        dllName = Path.Combine(GenInfo.AppDir, inBaseQues.CustomQuestionDllName);
                        Engine.DoEmulatorMessage("Loading " + dllName);
                    }
                    else
                    {
                        Engine.DoEmulatorMessage("Custom Question attachid or dll name not provided");
                    }

                    // If no file was resolved or it doesn't exist, nothing is loaded and
                    // mCustomCode stays null for the fallback below.
                    if (File.Exists(dllName))
                    {
                        Engine.DoEmulatorMessage("Loading custom question Dll " + dllName);
                        Assembly dll = Assembly.LoadFrom(dllName);

                        Engine.DoEmulatorMessage("Loading custom question from class " + inBaseQues.CustomQuestionClassName);
                        // CreateInstance needs the full type name and a public parameterless
                        // constructor, and returns null when the type isn't found.
                        object customObj = dll.CreateInstance(inBaseQues.CustomQuestionClassName);
                        
                        if (customObj != null)
                        {
                            Engine.DoEmulatorMessage("Custom Question instance created");
                            // A type that doesn't derive from PPCCustomQuestionBase yields null
                            // here and ends up with the fallback object.
                            mCustomCode = customObj as PPCCustomQuestionBase;
                            if (mCustomCode != null)
                                Engine.DoEmulatorMessage("Custom Question created");
                            else
                                Engine.DoEmulatorMessage("Could not cast custom code");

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
                // Any load failure, such as a bad assembly or a throwing constructor, is only
                // reported; construction goes on.
                Engine.DoEmulatorMessage("Error in custom question " + ex.ToString());
            }

            if (mCustomCode == null)
                mCustomCode = new PPCCustomQuestionNotLoaded();

            try
            {
                // BaseInit receives this question; a failure is logged but the question is still
                // built.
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
            // Removes the handler added in Render so the detached question no longer reacts to the
            // custom code.
            this.mCustomCode.AnswerChanged -= new EventHandler(mCustomCode_AnswerChanged);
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
                // Reset before rendering so the flag reflects only changes raised after this
                // render.
                mCalledAnsChanged = false;
                mCustomCode.BaseRender(AnswerPanel.InnerPanel);
            }
            catch (Exception ex)
            {
                Engine.DoEmulatorMessage("Error in custom question Render " + ex.ToString());
                Logger.AddExceptionTrace("CustomCode::BaseRender", ex);
            } 
            // Subscribed after BaseRender, even when it threw, so answer changes from the custom
            // control are picked up.
            this.mCustomCode.AnswerChanged += new EventHandler(mCustomCode_AnswerChanged);
        }

        protected override bool SpecificWasAnsweredCorrectly
        {
            get 
            {
                try
                {
                    return mCustomCode.GetWasAnsweredCorrectly();
                }
                catch (Exception ex)
                {
                    Engine.DoEmulatorMessage("Error in custom question SpecificWasAnsweredCorrectly " + ex.ToString());
                    Logger.AddExceptionTrace("CustomCode::GetWasAnsweredCorrectly", ex);
                }
                // A throwing custom check counts as not answered correctly.
                return false;
            }
        }

        protected override void UpdateErrorMsgNew()
        {
            if (!WasAnsweredCorrectly)
            {
                try
                {
                    // If GetErrorMessage throws, ErrorMsg keeps its previous value.
                    ErrorMsg = mCustomCode.GetErrorMessage();
                }
                catch (Exception ex)
                {
                    Engine.DoEmulatorMessage("Error in custom question UpdateErrorMsgNew " + ex.ToString());
                    Logger.AddExceptionTrace("CustomCode::UpdateErrorMsgNew", ex);
                }
            }
        }

        private void mCustomCode_AnswerChanged(object sender, EventArgs e)
        {
            mCalledAnsChanged = true;
            // Reports the answer through the question's normal answered path, with empty change
            // args.
            this.OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
        }

        public override void AnswerChanged()
        {
            base.AnswerChanged();
            try
            {
                // Runs after the base handling; the flag tells the custom code whether the change
                // came through its own AnswerChanged event.
                mCustomCode.SaveAnswerValue(mCalledAnsChanged);
            }
            catch (Exception ex)
            {
                Engine.DoEmulatorMessage("Error in custom question AnswerChanged " + ex.ToString());
                Logger.AddExceptionTrace("CustomCode::AnswerChanged", ex);
            }
        }

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            // A height of -1 from the custom code means it leaves sizing to the default
            // calculation.
            int Height = mCustomCode.GetHeight();
            if (Height != -1)
                return Height;

            return this.CalcAnswerPanelHeight();
        }
    }
}
