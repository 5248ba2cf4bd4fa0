/*
 * Holds an editable copy of one survey's user-facing texts so that a WinForms PropertyGrid can
 * show and change them. The constructor keeps the Survey and at once calls InitTexts, which copies
 * each text into a private string field. Sixteen texts come from Survey properties ending in T,
 * and the rest come from GetSurveyUIText with an eUIPartsSubType key. Each public property is a
 * plain get/set over one field, with attributes that give the grid a multiline editor, a category
 * group, an empty default and the built-in wording. Only InitTexts reads mSurvey; the properties
 * work on the fields alone.
 */
using System;

using SurveyToGo.Logic;

namespace SurveyToGo.SurveyProperties
{

    /// <summary>
    /// SurveyText properties
    /// </summary>
    [System.ComponentModel.DefaultProperty("QuestionFormCannotExit")]
    public class SurveyTextsObject
    {
        /// <summary>
        /// Set once by the constructor. In this class only InitTexts reads it, so a change made to
        /// the survey afterwards is not seen by the copies held here.
        /// </summary>
        private Survey mSurvey;
        /// <summary>
        /// Each string field below backs exactly one public property and gets exactly one
        /// assignment in InitTexts. The fields are declared without initializers, so they hold null
        /// until that call. The grid reads properties, not fields, so the order of these
        /// declarations has no effect on what it shows.
        /// </summary>
        private String mQuestionCounterResetText;
        private String mQuestionNumericResetText;
        private String mQuestionStopperResetText;
        private String mQuestionFormSurveyCanceled;
        private String mQuestionFormSurveyFiltered;
        private String mQuestionFormCanotExit;
        private String mQuestionFormSureToCancelNoSave;
        private String mQuestionFormSureToCancel;
        private String mQuestionFormSaved;
        private String mPromptOnSubmitText;
        private String mPromptOnCancelText;
        private String mPromptOnFilterText;
        private String mQuestionFormAddChildSurvey;
        private String mQuestionFormEditChildSurvey;
        private String mQuestionFormDoFastSwitch;
        private String mQuestionFormFastSwitchAddNew;
        private String mQuestionsAddComment;
        private String mQuestionsAutoCompleteLong;
        private String mQuestionsErrMsgSelectAnswer;
        private String mQuestionsErrMsgCountTopics;
        /// <summary>
        /// One of three separate counter texts, with mQuestionCounterResetText and
        /// mQuestionCounterResetButtonText. InitTexts reads the ResetText from a T property and the
        /// other two by key, so each can hold its own wording.
        /// </summary>
        private String mQuestionCounterResetCaption;
        private String mQuestionsErrMsgNotAnswered;
        private String mQuestionFreeTextClear;
        private String mQuestionFreeTextLettersLeft;
        private String mQuestionsErrMsgRateTopics;
        private String mQuestionsErrMsgAnswerTopics;
        /// <summary>
        /// The numeric texts follow the same three-way split as the counter ones.
        /// mQuestionNumericResetText comes from a T property, while this caption and
        /// mQuestionNumericResetButtonText are keyed lookups.
        /// </summary>
        private String mQuestionNumericResetCaption;
        private String mQuestionScaleCurrRate;
        private String mQuestionsErrMsgTimeTopics;
        private String mQuestionNumericStore;
        private String mQuestionNumericSwitch;
        private String mQuestionNumericResetButtonText;
        private String mQuestionNumericClear;
        private String mQuestionStopperStart;
        private String mQuestionStopperStop;
        private String mQuestionDateTimeNow;
        private String mQuestionDateTimeToday;
        private String mQuestionsErrMsgValueBetween;
        private String mQuestionsErrMsgSelectBetween;
        /// <summary>
        /// From here on the fields use the lowercase string alias instead of String; both name the
        /// same System.String type.
        /// </summary>
        private string mQuestionFreeTextToLong;
        private string mQuestionCounterResetButtonText;
        private string mQuestionStopperLap;
        private string mQuestionFormStop;
        private string mQuestionFormResetButton;
        private string mQuestionFormSave;
        private string mQuestionFormNote;
        private string mQuestionFormAttach;
        private string mQuestionFormView;
        private string mQuestionFormLanguages;
        private string mQuestionFormAction;
        private string mQuestionFormChildSurvey;
        private string mQuestionFormSaveForMe;
        private string mQuestionFormTools;
        private string mQuestionMultimediaSureClear;
        private string mSureYouWantToClear;
        /// <summary>
        /// This is the only keyed field whose eUIPartsSubType member has a different name from the
        /// field; InitTexts reads it with EEQuotaExceeded.
        /// </summary>
        private string mQuotaExceeded;
        private string mQuestionFormSureToReset;
        private string mQuesNavSureGoToStart;
        private string mQuestionsErrMsgOtherSpecEmpty;
        private string mQuestionsErrMsgBadDate;
        private string mQuestionsErrMsgBadTime;
        private string mQuestionsErrMsgSelectDate;
        private string mQuestionsErrMsgExclusive;
        private string mQuestionsErrMsgEnterNumber;
        private string mQuestionsErrMsgEnterInteger;
        private string mQuestionsErrMsgSelectRate;
        private string mQuestionFormNavButtonNextText;
        private string mQuestionFormNavButtonSubmitText;
        private string mQuestionFormNavButtonBackText;
        private string mQuestionFormEndOfListText;
        private string mQuestionsErrMsgEndOfListNotTicked;
        private string mQuestionErrMissingAnswer;
        private string mQuestionMultimediaRecSound;
        private string mQuestionMultimediaPrev;
        private string mQuestionMultimediaNext;
        private string mQuestionMultimediiaTakePic;
        private string mQuestionMultimediaClear;
        private string mQuestionMultiNumericGlobalMax;

        /// <summary>
        /// Survey messages - "Prompt On Filter" Message
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Survey messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("You are about to filter the current result. Do you want to continue?")]
        public string PromptOnFilterText
        {
            // Every property follows one pattern. The MultilineStringEditor edits the value, the
            // Category sets the grid group, and the Description is the built-in wording shown as
            // help. DefaultValue("") makes the grid show any non-empty text as changed and lets
            // Reset set the text back to "".
            get
            {
                // Returns the value InitTexts copied from mSurvey.PromptOnFilterTextT, or whatever
                // a later set stored. The getter never reads the survey again.
                return mPromptOnFilterText;
            }
            set
            {
                // Stores the value as given, with no check for null, empty or length. Line breaks
                // entered in the multiline editor are kept in the stored string.
                mPromptOnFilterText = value;
            }
        }

        /// <summary>
        /// Survey messages - "Prompt On Cancel" message
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Survey messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("You are about to cancel the current result. Do you want to continue?")]
        public string PromptOnCancelText
        {
            get
            {
                // Copied in InitTexts from mSurvey.PromptOnCancelTextT. This is one of the three
                // PromptOn texts, and each of them lives in its own field.
                return mPromptOnCancelText;
            }
            set
            {
               // Assigning here leaves PromptOnSubmitText and PromptOnFilterText unchanged, even
               // though their default wordings differ from this one only in the verb.
               mPromptOnCancelText = value;
            }
        }

        /// <summary>
        /// Survey messages - "Prompt On Submit" message
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Survey messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("You are about to submit the current result. Do you wish to continue?")]
        public string PromptOnSubmitText
        {
            get
            {
                // Sourced from mSurvey.PromptOnSubmitTextT. Its default asks "Do you wish to
                // continue?", where the cancel and filter prompts say "Do you want to continue?",
                // so the three are separate strings and not one shared template.
                return mPromptOnSubmitText;
            }
            set
            {
                mPromptOnSubmitText = value;
            }
        }

        /// <summary>
        /// Survey messages - Survey filtered
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Survey messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("The survey is filtered out due to some survey answers.")]
        public string QuestionFormSurveyFiltered
        {
            get
            {
                // Copied from mSurvey.QuestionFormSurveyFilteredT. It sits in "Survey messages"
                // beside the prompts even though its name starts with QuestionForm, because the
                // grid groups by the Category string and not by name.
                return mQuestionFormSurveyFiltered;
            }
            set
            {
                mQuestionFormSurveyFiltered = value;
            }
        }

        /// <summary>
        /// Survey messages - Survey canceled
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Survey messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("The survey is canceled due to some survey answers.")]
        public string QuestionFormSurveyCanceled
        {
            get
            {
                // Copied from mSurvey.QuestionFormSurveyCanceledT. It is a separate field from
                // PromptOnCancelText; its default states that a cancellation happened because of
                // answers, rather than asking a question.
                return mQuestionFormSurveyCanceled;
            }
            set
            {
                mQuestionFormSurveyCanceled = value;
            }
        }

        /// <summary>
        /// Navigation - Are you sure you want to move to the beginning?
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Navigation")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Are you sure you want to move to the beginning?")]
        public string QuesNavSureGoToStart
        {
            get
            {
                // This is the only property in the "Navigation" category, so the grid shows it as
                // a group of one. Its value comes from the QuesNavSureGoToStart key, not from a T
                // property.
                return mQuesNavSureGoToStart;
            }
            set
            {
                // The shortened QuesNav prefix is shared by the property, the field and the
                // eUIPartsSubType member, so a rename has to change all three.
                mQuesNavSureGoToStart = value;
            }
        }

        /// <summary>
        /// Survey messages - Quota exceeded
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Survey messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Quota was exceeded: {0}.")]
        public string QuotaExceeded
        {
            // The default wording carries a {0} placeholder that the quota message is built
            // around.
            get
            {
                // Filled from the EEQuotaExceeded key, not from a key named QuotaExceeded; the
                // property and the field both drop the EE prefix.
                return mQuotaExceeded;
            }
            set
            {
                // Nothing here keeps the {0} placeholder in place. A designer can store text
                // without it, and the setter accepts that text unchanged.
                mQuotaExceeded = value;
            }
        }

        /// <summary>
        /// Main menu messages - Subject saved
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Main menu messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Subject Saved")]
        public string QuestionFormSaved
        {
            get
            {
                // One of the four "Main menu messages", and all four come from T properties of the
                // survey; this one is copied from QuestionFormSavedT.
                return mQuestionFormSaved;
            }
            set
            {
                mQuestionFormSaved = value;
            }
        }

        /// <summary>
        /// Main menu messages - Message for: Do you wish to save?
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Main menu messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Press 'Yes' to save and close\nPress 'No' to close without saving\nPress 'Cancel' to go back to the survey")]
        public string QuestionFormSureToCancel
        {
            // The default text holds \n line breaks. That is why every property uses
            // MultilineStringEditor, which lets a designer enter newlines in the grid.
            get
            {
                // Copied from mSurvey.QuestionFormSureToCancelT. Its default names three choices,
                // Yes, No and Cancel, while QuestionFormSureToCancelNoSave names two, OK and
                // Cancel.
                return mQuestionFormSureToCancel;
            }
            set
            {
                // Stored as typed. An edit here does not change the NoSave variant, which has its
                // own field and source.
                mQuestionFormSureToCancel = value;
            }
        }

        /// <summary>
        /// Main menu messages - Message for: Cancel without saving?
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Main menu messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Press 'OK' to close without saving\nPress 'Cancel' to go back to the survey")]
        public string QuestionFormSureToCancelNoSave
        {
            get
            {
                // Sourced from mSurvey.QuestionFormSureToCancelNoSaveT. In the C# literal of the
                // Description attribute, \n is one newline character, not a backslash followed by
                // n.
                return mQuestionFormSureToCancelNoSave;
            }
            set
            {
                mQuestionFormSureToCancelNoSave = value;
            }
        }

        /// <summary>
        /// Main menu messages - Message for: Can not exit because mandatory question not answered
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Main menu messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Not all compulsory questions were answered correctly.")]
        public string QuestionFormCannotExit
        {
            // This is the grid's DefaultProperty, so it is selected first when the object is
            // shown. Renaming it also requires changing the string in the class attribute.
            get
            {
                // Reads mQuestionFormCanotExit. The property and the field spell the word
                // differently, so a text search for one name does not find the other.
                return mQuestionFormCanotExit;
            }
            set
            {
                mQuestionFormCanotExit = value;
            }
        }

        /// <summary>
        /// Question popup messages - Question Stopper: Reset stopper text
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question popup messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("This will reset previous times. Continue?")]
        public string QuestionStopperResetText
        {
            get
            {
                // One of three reset confirmations in "Question popup messages", for the stopper,
                // the numeric total and the counter. Each is copied from its own T property; this
                // one comes from QuestionStopperResetTextT.
                return mQuestionStopperResetText;
            }
            set
            {
                // This class has no stopper caption beside this text, unlike the numeric and
                // counter groups, which each also have a ResetCaption property.
                mQuestionStopperResetText = value;
            }
        }

        /// <summary>
        /// Question popup messages - Question Numeric: Reset total message
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question popup messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Are you sure you want to reset the total?")]
        public string QuestionNumericResetText
        {
            get
            {
                // Copied from mSurvey.QuestionNumericResetTextT. QuestionNumericResetCaption and
                // QuestionNumericResetButtonText are separate texts read by key, so editing this
                // one leaves them alone.
                return mQuestionNumericResetText;
            }
            set
            {
                mQuestionNumericResetText = value;
            }
        }

        /// <summary>
        /// Question popup messages - Question Counter: Reset Text
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question popup messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Are you sure you want to reset the counter?")]
        public string QuestionCounterResetText
        {
            get
            {
                // Copied from mSurvey.QuestionCounterResetTextT. The counter's caption and button
                // texts are separate fields filled by key, so the three can disagree if only one
                // is edited.
                return mQuestionCounterResetText;
            }
            set
            {
                mQuestionCounterResetText = value;
            }
        }        

        /// <summary>
        /// This property has no summary. Its grid category and its Description caption, "Reset
        /// Total", identify it. It is separate from QuestionNumericResetText, which is the
        /// confirmation message.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question popup messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Reset Total")]
        public string QuestionNumericResetCaption
        {
            get
            {
                // Filled by the QuestionNumericResetCaption key. QuestionNumericResetText, in the
                // same category, comes from a T property, so the grid groups these two together
                // although their sources differ.
                return mQuestionNumericResetCaption;
            }
            set
            {
                mQuestionNumericResetCaption = value;
            }
        }

        /// <summary>
        /// This caption property has no summary. Its value comes from the
        /// QuestionCounterResetCaption key, and its default "Reset Counter" parallels the "Reset
        /// Total" of the numeric caption above.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question popup messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Reset Counter")]
        public string QuestionCounterResetCaption
        {
            get
            {
                return mQuestionCounterResetCaption;
            }
            set
            {
                mQuestionCounterResetCaption = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Autocomplete: Too long message
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Too many items, type a letter")]
        public string QuestionsAutoCompleteLong
        {
            get
            {
                // The first of the "Question UI Texts" entries. That group mixes autocomplete,
                // comment, date, stopper, numeric, scale, free-text, counter, confirmation and
                // multimedia texts, and InitTexts fills every one of them by key.
                return mQuestionsAutoCompleteLong;
            }
            set
            {
                mQuestionsAutoCompleteLong = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Add Comment
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Add Comment")]
        public string QuestionsAddComment
        {
            get
            {
                // Comes from the QuestionsAddComment key, the first keyed lookup in InitTexts.
                // Like the error texts, its name starts with the plural Questions, while most UI
                // captions start with Question.
                return mQuestionsAddComment;
            }
            set
            {
                mQuestionsAddComment = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Date Time: Text of button 'Today'
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Today!")]
        public string QuestionDateTimeToday
        {
            get
            {
                // Keyed by QuestionDateTimeToday. Its default "Today!" and the "Now!" of
                // QuestionDateTimeNow are the only defaults in this class that end in an
                // exclamation mark.
                return mQuestionDateTimeToday;
            }
            set
            {
                mQuestionDateTimeToday = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Date Time: Text of button 'Now'
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Now!")]
        public string QuestionDateTimeNow
        {
            get
            {
                // Keyed by QuestionDateTimeNow and stored apart from the Today text, so changing
                // one leaves the other as it was copied from the survey.
                return mQuestionDateTimeNow;
            }
            set
            {
                mQuestionDateTimeNow = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Stopper: Text of button 'Stop'
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Stop")]
        public string QuestionStopperStop
        {
            get
            {
                // Keyed by QuestionStopperStop. QuestionFormStop also defaults to "Stop" but has
                // its own key and field, so new wording has to be entered in both places if both
                // should change.
                return mQuestionStopperStop;
            }
            set
            {
                mQuestionStopperStop = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Stopper: Text of button 'Start'
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Start")]
        public string QuestionStopperStart
        {
            get
            {
                // Keyed by QuestionStopperStart. Start and Stop are separate texts with separate
                // keys, and nothing in this class keeps them consistent with each other.
                return mQuestionStopperStart;
            }
            set
            {
                mQuestionStopperStart = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Number text: Text of switch 'clear'
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Clear")]
        public string QuestionNumericClear
        {
            get
            {
                // One of three separate "Clear" texts, with QuestionFreeTextClear and
                // QuestionMultimediaClear. Each has its own key, so editing this one does not
                // change the others.
                return mQuestionNumericClear;
            }
            set
            {
                mQuestionNumericClear = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Number text: Text of switch 'reset'
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Reset")]
        public string QuestionNumericResetButtonText
        {
            get
            {
                // Shares the default "Reset" with QuestionCounterResetButtonText and
                // QuestionFormResetButton, yet each of the three is read from its own key and
                // stored in its own field.
                return mQuestionNumericResetButtonText;
            }
            set
            {
                mQuestionNumericResetButtonText = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Number text: Text of switch 'switch'
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Switch")]
        public string QuestionNumericSwitch
        {
            get
            {
                // Keyed by QuestionNumericSwitch. QuestionFormDoFastSwitch also defaults to
                // "Switch" but sits in "Question form Texts" and is copied from a T property
                // instead.
                return mQuestionNumericSwitch;
            }
            set
            {
                mQuestionNumericSwitch = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Number text: Text of switch 'store'
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Store")]
        public string QuestionNumericStore
        {
            get
            {
                // Keyed by QuestionNumericStore. The numeric button texts, Clear, Reset, Switch
                // and Store, are four separate key lookups.
                return mQuestionNumericStore;
            }
            set
            {
                mQuestionNumericStore = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Scale: Text for current rate
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Current Rate: ")]
        public string QuestionScaleCurrRate
        {
            // The default "Current Rate: " ends with a separator and a space. The Description
            // keeps them as part of the wording.
            get
            {
                // Keyed by QuestionScaleCurrRate. The setter keeps trailing characters exactly, so
                // removing the final space in the grid removes it from the stored text as well.
                return mQuestionScaleCurrRate;
            }
            set
            {
                mQuestionScaleCurrRate = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Free text: Letters left message
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Letters left: ")]
        public string QuestionFreeTextLettersLeft
        {
            get
            {
                // Keyed by QuestionFreeTextLettersLeft. Its default ends in ": ", the same shape
                // as the scale text, and the setter stores any change to that ending exactly as
                // typed.
                return mQuestionFreeTextLettersLeft;
            }
            set
            {
                mQuestionFreeTextLettersLeft = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Free text: Clear text (of button)
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Clear")]
        public string QuestionFreeTextClear
        {
            get
            {
                // Keyed by QuestionFreeTextClear. It is a separate text from the numeric and
                // multimedia Clear captions, despite having the same default.
                return mQuestionFreeTextClear;
            }
            set
            {
                mQuestionFreeTextClear = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Counter: Text of switch 'Reset'
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Reset")]
        public string QuestionCounterResetButtonText
        {
            get
            {
                // Keyed by QuestionCounterResetButtonText. It sits in "Question UI Texts", while
                // the counter's caption and confirmation sit in "Question popup messages", so the
                // three counter texts appear in two grid groups.
                return mQuestionCounterResetButtonText;
            }
            set
            {
                mQuestionCounterResetButtonText = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Stopper: Word for 'Lap '
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Lap ")]
        public string QuestionStopperLap
        {
            // The default "Lap " ends with a space, and the Description keeps that space as part
            // of the wording.
            get
            {
                // Keyed by QuestionStopperLap. No trimming happens, so an edited value is stored
                // with or without its trailing space, exactly as entered.
                return mQuestionStopperLap;
            }
            set
            {
                mQuestionStopperLap = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Multimedia clear: Message - are you sure you want to remove the multimedia
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Are you sure you want to remove multimedia?")]
        public string QuestionMultimediaSureClear
        {
            get
            {
                // Keyed by QuestionMultimediaSureClear. The attachment variant,
                // SureYouWantToClear, has no Question prefix in its property, field or key.
                return mQuestionMultimediaSureClear;
            }
            set
            {
                mQuestionMultimediaSureClear = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Attachment clear: Message - are you sure you want to remove the attachment
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Are you sure you want to remove attachment?")]
        public string SureYouWantToClear
        {
            // Lists the attachment confirmation text.
            get
            {
                // The key, the field and the property all share the name SureYouWantToClear, so a
                // rename has to change all three together.
                return mSureYouWantToClear;
            }
            set
            {
                mSureYouWantToClear = value;
            }
        }

        /// <summary>
        /// Question UI Texts - Question form message: 'Are you sure you want to reset?'
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Are you sure you want to reset?")]
        public string QuestionFormSureToReset
        {
            get
            {
                // Keyed by QuestionFormSureToReset. It is a different text from
                // QuestionFormResetButton, whose default is just "Reset".
                return mQuestionFormSureToReset;
            }
            set
            {
                mQuestionFormSureToReset = value;
            }
        }

        /// <summary>
        /// Error messages - Message - Mandatory for count topic question
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Please count each one of the topics")]
        public string QuestionsErrMsgCountTopics
        {
            get
            {
                // Keyed by QuestionsErrMsgCountTopics. The plain "Error Messages" group holds the
                // count, answer, rate and time topic texts, each with its own key and each with
                // the same "each one of the topics" ending in its default.
                return mQuestionsErrMsgCountTopics;
            }
            set
            {
                mQuestionsErrMsgCountTopics = value;
            }
        }

        /// <summary>
        /// Error messages (WEB) - Message - Mandatory for specify other specify answer
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages (Web)")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Please provide an answer for: {0}")]
        public string QuestionsErrMsgOtherSpecEmpty
        {
            // The "(Web)" categories are kept apart from the plain "Error Messages" category, so
            // the grid shows them as a separate group.
            get
            {
                // Keyed by QuestionsErrMsgOtherSpecEmpty. Its default ends with a {0} placeholder,
                // and the setter accepts text with or without it.
                return mQuestionsErrMsgOtherSpecEmpty;
            }
            set
            {
                mQuestionsErrMsgOtherSpecEmpty = value;
            }
        }

        /// <summary>
        /// Error messages (WEB) - Message - Bad date
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages (Web)")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Illegal date format")]
        public string QuestionsErrMsgBadDate
        {
            get
            {
                // Keyed by QuestionsErrMsgBadDate. It is separate from QuestionsErrMsgSelectDate,
                // whose default is about no date being chosen rather than a bad format.
                return mQuestionsErrMsgBadDate;
            }
            set
            {
                mQuestionsErrMsgBadDate = value;
            }
        }

        /// <summary>
        /// Error messages (WEB) - Message - Bad time
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages (Web)")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Illegal time format")]
        public string QuestionsErrMsgBadTime
        {
            get
            {
                // Keyed by QuestionsErrMsgBadTime. This class has no select-time counterpart to
                // the select-date text, only this bad-format one.
                return mQuestionsErrMsgBadTime;
            }
            set
            {
                mQuestionsErrMsgBadTime = value;
            }
        }

        /// <summary>
        /// Error messages (WEB) - Message - Mandatory for date time question - need to select proper date
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages (Web)")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Please select a date")]
        public string QuestionsErrMsgSelectDate
        {
            get
            {
                // Keyed by QuestionsErrMsgSelectDate. It sits in the Web error group together with
                // the bad date and bad time texts.
                return mQuestionsErrMsgSelectDate;
            }
            set
            {
                mQuestionsErrMsgSelectDate = value;
            }
        }

        /// <summary>
        /// Error messages (WEB) - Message - Exculisive asnwer with other answers
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages (Web)")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Cannot select answer: \"{0}\" with other answers")]
        public string QuestionsErrMsgExclusive
        {
            // The {0} placeholder sits inside escaped quotes, so the answer text appears quoted in
            // the message.
            get
            {
                // Keyed by QuestionsErrMsgExclusive. The setter takes any quote characters in a
                // new value as plain text and stores them unchanged.
                return mQuestionsErrMsgExclusive;
            }
            set
            {
                mQuestionsErrMsgExclusive = value;
            }
        }

        /// <summary>
        /// Error messages (WEB) - Message - Please type a number
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages (Web)")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Please type a number")]
        public string QuestionsErrMsgEnterNumber
        {
            get
            {
                // Keyed by QuestionsErrMsgEnterNumber. QuestionsErrMsgEnterInteger is a separate
                // text, so the number and integer wordings can be edited apart.
                return mQuestionsErrMsgEnterNumber;
            }
            set
            {
                mQuestionsErrMsgEnterNumber = value;
            }
        }

        /// <summary>
        /// Error messages (WEB) - Please type an integer
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages (Web)")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Please type an integer")]
        public string QuestionsErrMsgEnterInteger
        {
            get
            {
                // Keyed by QuestionsErrMsgEnterInteger. Like the number text, its default has no
                // placeholder, so nothing in it depends on the order of format arguments.
                return mQuestionsErrMsgEnterInteger;
            }
            set
            {
                mQuestionsErrMsgEnterInteger = value;
            }
        }

        /// <summary>
        /// Error messages (WEB) - Message - Mandatory for rate question - need to rate the topic
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages (Web)")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Please select your rate")]
        public string QuestionsErrMsgSelectRate
        {
            get
            {
                // Keyed by QuestionsErrMsgSelectRate, in the Web group. The plain "Error Messages"
                // group instead has QuestionsErrMsgRateTopics for the per-topic rating text.
                return mQuestionsErrMsgSelectRate;
            }
            set
            {
                mQuestionsErrMsgSelectRate = value;
            }
        }

        /// <summary>
        /// Error messages - Message - Mandatory for Single answer
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Please select an answer")]
        public string QuestionsErrMsgSelectAnswer
        {
            get
            {
                // Keyed by QuestionsErrMsgSelectAnswer. Unlike the Web group, the plain "Error
                // Messages" group also holds texts with {0} and {1} placeholders further down.
                return mQuestionsErrMsgSelectAnswer;
            }
            set
            {
                mQuestionsErrMsgSelectAnswer = value;
            }
        }

        /// <summary>
        /// Error messages - Message - Mandatory for free text question
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("The question was not answered")]
        public string QuestionsErrMsgNotAnswered
        {
            get
            {
                // Keyed by QuestionsErrMsgNotAnswered. QuestionErrMissingAnswer further down has a
                // similar default but a separate key and field.
                return mQuestionsErrMsgNotAnswered;
            }
            set
            {
                mQuestionsErrMsgNotAnswered = value;
            }
        }

        /// <summary>
        /// Error messages - Message - Mandatory answer topic question
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Please answer each one of the topics")]
        public string QuestionsErrMsgAnswerTopics
        {
            get
            {
                // Keyed by QuestionsErrMsgAnswerTopics. Each of the four topic texts is read from
                // its own key, so translating one leaves the rest as they were copied from the
                // survey.
                return mQuestionsErrMsgAnswerTopics;
            }
            set
            {
                mQuestionsErrMsgAnswerTopics = value;
            }
        }

        /// <summary>
        /// Error messages - Message - Mandatory for rate topic question
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Please rate each one of the topics")]
        public string QuestionsErrMsgRateTopics
        {
            get
            {
                // Keyed by QuestionsErrMsgRateTopics. It is the per-topic rating text, stored
                // apart from the Web group's single-rate text.
                return mQuestionsErrMsgRateTopics;
            }
            set
            {
                mQuestionsErrMsgRateTopics = value;
            }
        }

        /// <summary>
        /// Error messages - Message - Mandatory for timest topic question
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Please time each one of the topics")]
        public string QuestionsErrMsgTimeTopics
        {
            get
            {
                // Keyed by QuestionsErrMsgTimeTopics, the last of the four topic texts, with the
                // same "each one of the topics" ending as the others.
                return mQuestionsErrMsgTimeTopics;
            }
            set
            {
                mQuestionsErrMsgTimeTopics = value;
            }
        }

        /// <summary>
        /// Error messages - Message - Mandatory for free text to long
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("The answer can not include more then {0} characters")]
        public string QuestionFreeTextToLong
        {
            // The default wording carries a {0} placeholder for the character limit. Edited text
            // should keep the placeholder, or the limit will not appear in the message.
            get
            {
                // Keyed by QuestionFreeTextToLong. Although it is grouped with the error messages,
                // its name starts with QuestionFreeText like the free-text captions, and the key
                // keeps the ToLong spelling.
                return mQuestionFreeTextToLong;
            }
            set
            {
                mQuestionFreeTextToLong = value;
            }
        }
        
        /// <summary>
        /// Error messages - Message - Mandatory for multi selection need to select between x-y
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Number of selections must be between {0}-{1}")]
        public string QuestionsErrMsgSelectBetween
        {
            // The default wording has two placeholders, {0} and {1}, for the lower and upper
            // selection bounds, in that order. For example, "between 2-5" comes from 2 and 5.
            get
            {
                // Keyed by QuestionsErrMsgSelectBetween. The setter checks neither placeholder, so
                // a stored text may even swap {1} and {0}.
                return mQuestionsErrMsgSelectBetween;
            }
            set
            {
                mQuestionsErrMsgSelectBetween = value;
            }
        }

        /// <summary>
        /// Error messages - Message - Value must be between x-y
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Value must be between {0}-{1}")]
        public string QuestionsErrMsgValueBetween
        {
            // Like QuestionsErrMsgSelectBetween, this text uses {0} for the lower value bound and
            // {1} for the upper one.
            get
            {
                // Keyed by QuestionsErrMsgValueBetween. It is separate from the selection-count
                // text, so the two range messages can be worded differently.
                return mQuestionsErrMsgValueBetween;
            }
            set
            {
                mQuestionsErrMsgValueBetween = value;
            }
        }

        /// <summary>
        /// Error messages - Message - Mandatory for end of list question
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("You must tick the END OF LIST")]
        public string QuestionsErrMsgEndOfListNotTicked
        {
            get
            {
                // Keyed by QuestionsErrMsgEndOfListNotTicked. Its default mentions the "END OF
                // LIST" wording of QuestionFormEndOfListText, but the two are stored apart, so
                // editing one does not update the other.
                return mQuestionsErrMsgEndOfListNotTicked;
            }
            set
            {
                mQuestionsErrMsgEndOfListNotTicked = value;
            }
        }

        /// <summary>
        /// Error messages - Message - Mandatory question is not answered
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Error Messages")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Please answer this question")]
        public string QuestionErrMissingAnswer
        {
            get
            {
                // Keyed by QuestionErrMissingAnswer. The name uses the singular Question and
                // ErrMissing rather than ErrMsg, so it is easy to miss when searching for the
                // ErrMsg texts.
                return mQuestionErrMissingAnswer;
            }
            set
            {
                mQuestionErrMissingAnswer = value;
            }
        }

        /// <summary>
        /// Question Form Texts (WEB) - Next button text
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts (Web)")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Next >>")]
        public string QuestionFormNavButtonNextText
        {
            get
            {
                // Keyed by QuestionFormNavButtonNextText. The ">>" of this default and the "<<" of
                // the Back default belong to the text itself; this class adds no arrows.
                return mQuestionFormNavButtonNextText;
            }
            set
            {
                mQuestionFormNavButtonNextText = value;
            }
        }

        /// <summary>
        /// The Description keeps the surrounding spaces of " Finish ", because the property grid
        /// shows that string verbatim as help text.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts (Web)")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description(" Finish ")]
        public string QuestionFormNavButtonSubmitText
        {
            get
            {
                // Keyed by QuestionFormNavButtonSubmitText. The property name says Submit, while
                // its default wording says Finish.
                return mQuestionFormNavButtonSubmitText;
            }
            set
            {
                mQuestionFormNavButtonSubmitText = value;
            }
        }

        /// <summary>
        /// This Back button text in the Web form group has no summary. It is filled from the
        /// QuestionFormNavButtonBackText key.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts (Web)")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("<< Back")]
        public string QuestionFormNavButtonBackText
        {
            get
            {
                return mQuestionFormNavButtonBackText;
            }
            set
            {
                mQuestionFormNavButtonBackText = value;
            }
        }

        /// <summary>
        /// Question form Texts - End of question list text
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("END OF LIST - PLEASE TICK")]
        public string QuestionFormEndOfListText
        {
            get
            {
                // Keyed by QuestionFormEndOfListText. The non-Web "Question form Texts" group
                // mixes keyed texts with the fast-switch and child-survey texts, which come from T
                // properties.
                return mQuestionFormEndOfListText;
            }
            set
            {
                mQuestionFormEndOfListText = value;
            }
        }

        /// <summary>
        /// Question form Texts - Fast switch: Start New
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Start New...")]
        public string QuestionFormFastSwitchAddNew
        {
            get
            {
                // Copied from mSurvey.QuestionFormFastSwitchAddNewT, the last of the sixteen
                // T-property reads in InitTexts. The trailing "..." is part of the default text.
                return mQuestionFormFastSwitchAddNew;
            }
            set
            {
                mQuestionFormFastSwitchAddNew = value;
            }
        }

        /// <summary>
        /// Question form Texts - Fast switch: Title
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Switch")]
        public string QuestionFormDoFastSwitch
        {
            get
            {
                // Copied from mSurvey.QuestionFormDoFastSwitchT. It has the same default as
                // QuestionNumericSwitch but a different source: a T property, not a key.
                return mQuestionFormDoFastSwitch;
            }
            set
            {
                mQuestionFormDoFastSwitch = value;
            }
        }

        /// <summary>
        /// Question form Texts - Edit child surveys
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Edit Additional Surveys")]
        public string QuestionFormEditChildSurvey
        {
            get
            {
                // Copied from mSurvey.QuestionFormEditChildSurveyT. The add and edit texts are two
                // separate T properties, and QuestionFormChildSurveys is a third text that is read
                // by key.
                return mQuestionFormEditChildSurvey;
            }
            set
            {
                mQuestionFormEditChildSurvey = value;
            }
        }

        /// <summary>
        /// Question form Texts - Add child surveys
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Add Additional Surveys")]
        public string QuestionFormAddChildSurvey
        {
            get
            {
                // Copied from mSurvey.QuestionFormAddChildSurveyT. The property name says
                // ChildSurvey while the default says "Additional Surveys", so a search by the
                // wording does not find the name.
                return mQuestionFormAddChildSurvey;
            }
            set
            {
                mQuestionFormAddChildSurvey = value;
            }
        }
        
        // Word for "stop" (the timer stopping when clicking timest question)
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Stop")]
        public string QuestionFormStop
        {
            // Labels the timer stop on the timed question. It is a different text from
            // QuestionStopperStop, although both default to "Stop".
            get
            {
                // Keyed by QuestionFormStop. The note above it uses // rather than ///, so it is
                // not emitted as XML documentation for this property.
                return mQuestionFormStop;
            }
            set
            {
                mQuestionFormStop = value;
            }
        }

        /// <summary>
        /// These form captions have no summary. The Category and Description attributes are the
        /// only labels the property grid shows for them.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Reset")]
        public string QuestionFormResetButton
        {
            get
            {
                // Keyed by QuestionFormResetButton. It is the first of a run of short form
                // captions, from reset through tools, and none of them has a summary.
                return mQuestionFormResetButton;
            }
            set
            {
                mQuestionFormResetButton = value;
            }
        }

        /// <summary>
        /// Keyed by QuestionFormSave. It is a different text from QuestionFormSaveForMe and from
        /// the QuestionFormSaved message, each with its own field.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Save")]
        public string QuestionFormSave
        {
            get
            {
                return mQuestionFormSave;
            }
            set
            {
                mQuestionFormSave = value;
            }
        }

        /// <summary>
        /// Keyed by QuestionFormNote. Like its neighbours it has only a Description default and no
        /// summary.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Note")]
        public string QuestionFormNote
        {
            get
            {
                return mQuestionFormNote;
            }
            set
            {
                mQuestionFormNote = value;
            }
        }

        /// <summary>
        /// Keyed by QuestionFormAttach. The confirmation for removing an attachment is the separate
        /// SureYouWantToClear text in the UI group.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Attach")]
        public string QuestionFormAttach
        {
            get
            {
                return mQuestionFormAttach;
            }
            set
            {
                mQuestionFormAttach = value;
            }
        }

        /// <summary>
        /// Keyed by QuestionFormView. It is stored and returned as given, and no default is put in
        /// its place when it is empty.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("View")]
        public string QuestionFormView
        {
            get
            {
                return mQuestionFormView;
            }
            set
            {
                mQuestionFormView = value;
            }
        }

        /// <summary>
        /// Keyed by QuestionFormLanguages. The value is a single caption string, not a collection
        /// of languages.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Languages")]
        public string QuestionFormLanguages
        {
            get
            {
                return mQuestionFormLanguages;
            }
            set
            {
                mQuestionFormLanguages = value;
            }
        }

        /// <summary>
        /// Keyed by QuestionFormAction. It is a plain caption like its neighbours, with no
        /// placeholder in its default.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Action")]
        public string QuestionFormAction
        {
            get
            {
                return mQuestionFormAction;
            }
            set
            {
                mQuestionFormAction = value;
            }
        }

        /// <summary>
        /// The property name is plural, but it reads and writes mQuestionFormChildSurvey.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Child Surveys")]
        public string QuestionFormChildSurveys
        {
            // Returns null until InitTexts has run. The constructor always calls InitTexts, so a
            // constructed object is already filled.
            get
            {
                return mQuestionFormChildSurvey;
            }
            set
            {
                // Keyed by QuestionFormChildSurvey. It sits beside the add and edit child-survey
                // texts in the grid group, but those two come from T properties instead.
                mQuestionFormChildSurvey = value;
            }
        }

        /// <summary>
        /// Keyed by QuestionFormSaveForMe. Its default is title-cased like the other captions in
        /// this run, and the setter keeps whatever casing is typed.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Save For Me")]
        public string QuestionFormSaveForMe
        {
            get
            {
                return mQuestionFormSaveForMe;
            }
            set
            {
                mQuestionFormSaveForMe = value;
            }
        }

        /// <summary>
        /// Keyed by QuestionFormTools, the last form caption both in declaration order and in
        /// InitTexts order.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question form Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Tools")]
        public string QuestionFormTools
        {
            get
            {
                return mQuestionFormTools;
            }
            set
            {
                mQuestionFormTools = value;
            }
        }

        /// <summary>
        /// Multimedia captions are grouped under "Question UI Texts", not "Question form Texts".
        /// The grid sorts by the Category string, so the spelling of each category decides where a
        /// text appears.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Record")]
        public string QuestionMultimediaRecSound
        {
            get
            {
                // Keyed by QuestionMultimediaRecSound. The name mentions sound, while the default
                // is just "Record".
                return mQuestionMultimediaRecSound;
            }
            set
            {
                mQuestionMultimediaRecSound = value;
            }
        }

        /// <summary>
        /// Keyed by QuestionMultimediaPrev. Prev and Next here are separate from the Web navigation
        /// texts, which default to "&lt;&lt; Back" and "Next &gt;&gt;".
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Prev")]
        public string QuestionMultimediaPrev
        {
            get
            {
                return mQuestionMultimediaPrev;
            }
            set
            {
                mQuestionMultimediaPrev = value;
            }
        }

        /// <summary>
        /// Keyed by QuestionMultimediaNext. It shares no storage with
        /// QuestionFormNavButtonNextText, so the two can be worded differently.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Next")]
        public string QuestionMultimediaNext
        {
            get
            {
                return mQuestionMultimediaNext;
            }
            set
            {
                mQuestionMultimediaNext = value;
            }
        }

        /// <summary>
        /// Keyed by QuestionMultimediiaTakePic. The name says take a picture, while the default
        /// says "Add Picture".
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Add Picture")]
        public string QuestionMultimediiaTakePic
        {
            get
            {
                return mQuestionMultimediiaTakePic;
            }
            set
            {
                mQuestionMultimediiaTakePic = value;
            }
        }

        /// <summary>
        /// Keyed by QuestionMultimediaClear. QuestionMultimediaSureClear is the separate
        /// confirmation-style text, held in its own field.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Clear")]
        public string QuestionMultimediaClear
        {
            get
            {
                return mQuestionMultimediaClear;
            }
            set
            {
                mQuestionMultimediaClear = value;
            }
        }

        /// <summary>
        /// The name says GlobalMax, but the grid caption shown to designers is "Total:".
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Question UI Texts")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Total:")]
        public string QuestionMultiNumericGlobalMax
        {
            get
            {
                // Keyed by QuestionMultiNumericGlobalMax, the last lookup in InitTexts. Its prefix
                // is MultiNumeric, not Multimedia, although it is declared after the multimedia
                // texts.
                return mQuestionMultiNumericGlobalMax;
            }
            set
            {
                mQuestionMultiNumericGlobalMax = value;
            }
        }

        /// <summary>
        /// Takes a snapshot of the survey's texts when it is built. The setters change only the
        /// fields of this object, so an edit reaches the survey only if other code copies it back.
        /// A null survey makes InitTexts throw a NullReferenceException.
        /// </summary>
        public SurveyTextsObject(Survey inSurvey)
        {
            // The survey is kept in a field rather than passed as an argument, which is why
            // InitTexts takes no parameters.
            mSurvey = inSurvey;
            // Must run after mSurvey is assigned, because every line of InitTexts reads through
            // mSurvey.
            InitTexts();
        }

        /// <summary>
        /// Fills every backing field from the survey. The first sixteen fields come from the
        /// survey's properties with the T suffix. The rest come from GetSurveyUIText, keyed by the
        /// eUIPartsSubType member that has the same name as the field. Each assignment stands
        /// alone, so their order does not matter.
        /// </summary>
        private void InitTexts()
        {
            // The T-property block reads one survey property per line, with no key, in the same
            // order as the first sixteen field declarations.
            mQuestionCounterResetText = mSurvey.QuestionCounterResetTextT;
            mQuestionNumericResetText = mSurvey.QuestionNumericResetTextT;
            mQuestionStopperResetText = mSurvey.QuestionStopperResetTextT;
            mQuestionFormSurveyCanceled = mSurvey.QuestionFormSurveyCanceledT;
            mQuestionFormSurveyFiltered = mSurvey.QuestionFormSurveyFilteredT;
            // The public property is QuestionFormCannotExit, but its field and the survey property
            // it reads are spelled Canot. Keep both spellings as they are when renaming anything,
            // so the pairing stays intact.
            mQuestionFormCanotExit = mSurvey.QuestionFormCanotExitT;
            mQuestionFormSureToCancelNoSave = mSurvey.QuestionFormSureToCancelNoSaveT;
            mQuestionFormSureToCancel = mSurvey.QuestionFormSureToCancelT;
            mQuestionFormSaved = mSurvey.QuestionFormSavedT;
            // The three prompts are read in the order submit, cancel, filter, the reverse of the
            // order their properties are declared in.
            mPromptOnSubmitText = mSurvey.PromptOnSubmitTextT;
            mPromptOnCancelText = mSurvey.PromptOnCancelTextT;
            mPromptOnFilterText = mSurvey.PromptOnFilterTextT;
            // The child-survey and fast-switch texts close the T-property block.
            // QuestionFormChildSurvey, which groups with them in the grid, is read by key much
            // later.
            mQuestionFormAddChildSurvey = mSurvey.QuestionFormAddChildSurveyT;
            mQuestionFormEditChildSurvey = mSurvey.QuestionFormEditChildSurveyT;
            mQuestionFormDoFastSwitch = mSurvey.QuestionFormDoFastSwitchT;
            mQuestionFormFastSwitchAddNew = mSurvey.QuestionFormFastSwitchAddNewT;
            // From here on each text is looked up by key. When adding a new text, add its field,
            // its property and a matching line here, or the grid shows the field's default null.
            mQuestionsAddComment = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsAddComment);
            // Each keyed line passes the eUIPartsSubType member with the same name as its field.
            // Nothing here checks that pairing, so a wrong member would copy some other text into
            // the field.
            mQuestionsAutoCompleteLong = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsAutoCompleteLong);
            mQuestionsErrMsgSelectAnswer = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgSelectAnswer);
            mQuestionsErrMsgCountTopics = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgCountTopics);
            // The counter and numeric reset captions are read by key here, although their
            // confirmation texts came from T properties above.
            mQuestionCounterResetCaption = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionCounterResetCaption);
            mQuestionsErrMsgNotAnswered = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgNotAnswered);
            mQuestionFreeTextClear = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFreeTextClear);
            mQuestionFreeTextLettersLeft = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFreeTextLettersLeft);
            mQuestionsErrMsgRateTopics = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgRateTopics);            
            mQuestionsErrMsgAnswerTopics = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgAnswerTopics);
            mQuestionNumericResetCaption = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionNumericResetCaption);
            mQuestionScaleCurrRate = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionScaleCurrRate);
            mQuestionsErrMsgTimeTopics = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgTimeTopics);
            mQuestionNumericStore = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionNumericStore);
            mQuestionNumericSwitch = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionNumericSwitch);
            mQuestionNumericResetButtonText = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionNumericResetButtonText);
            mQuestionNumericClear = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionNumericClear);
            mQuestionStopperStart = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionStopperStart);
            mQuestionStopperStop = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionStopperStop);
            mQuestionDateTimeNow = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionDateTimeNow);
            mQuestionDateTimeToday = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionDateTimeToday);
            mQuestionsErrMsgValueBetween = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgValueBetween);
            mQuestionsErrMsgSelectBetween = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgSelectBetween);
            mQuestionFreeTextToLong = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFreeTextToLong);
            mQuestionCounterResetButtonText = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionCounterResetButtonText);
            mQuestionStopperLap = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionStopperLap);
            // From QuestionFormStop through QuestionFormTools the lookups follow the declaration
            // order of the matching properties.
            mQuestionFormStop = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormStop);
            mQuestionFormResetButton = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormResetButton);
            mQuestionFormSave = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormSave);
            mQuestionFormNote = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormNote);
            mQuestionFormAttach = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormAttach);
            mQuestionFormView = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormView);
            mQuestionFormLanguages = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormLanguages);
            mQuestionFormAction = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormAction);
            // The field name is singular, but it backs the plural property
            // QuestionFormChildSurveys.
            mQuestionFormChildSurvey = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormChildSurvey);
            mQuestionFormSaveForMe = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormSaveForMe);
            mQuestionFormTools = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormTools);
            // The two clear confirmations are read one after the other: the multimedia one by its
            // own key, the attachment one by the SureYouWantToClear key.
            mQuestionMultimediaSureClear = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionMultimediaSureClear);
            mSureYouWantToClear = mSurvey.GetSurveyUIText(eUIPartsSubType.SureYouWantToClear);
            // The key is EEQuotaExceeded, the member the panel saves this text under and the
            // field client reads.
            mQuotaExceeded = mSurvey.GetSurveyUIText(eUIPartsSubType.EEQuotaExceeded);
            mQuestionFormSureToReset = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormSureToReset);
            // The Web error texts follow in the same order as their properties are declared, from
            // other-specify through select-rate.
            mQuestionsErrMsgOtherSpecEmpty = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgOtherSpecEmpty);
            mQuestionsErrMsgBadDate = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgBadDate);
            mQuestionsErrMsgBadTime = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgBadTime);
            mQuestionsErrMsgSelectDate = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgSelectDate);
            mQuestionsErrMsgExclusive = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgExclusive);
            mQuestionsErrMsgEnterNumber = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgEnterNumber);
            mQuestionsErrMsgEnterInteger = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgEnterInteger);
            mQuestionsErrMsgSelectRate = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgSelectRate);
            // The three Web navigation texts are read in the order Next, Submit, Back, matching
            // their properties.
            mQuestionFormNavButtonNextText = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormNavButtonNextText);
            mQuestionFormNavButtonSubmitText = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormNavButtonSubmitText);
            mQuestionFormNavButtonBackText = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormNavButtonBackText);
            // QuesNavSureGoToStart is read among the form texts, although its property is declared
            // near the top of the class in the Navigation category.
            mQuesNavSureGoToStart = mSurvey.GetSurveyUIText(eUIPartsSubType.QuesNavSureGoToStart);
            // The end-of-list error and the end-of-list text are read one after the other, the
            // error first.
            mQuestionsErrMsgEndOfListNotTicked = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionsErrMsgEndOfListNotTicked);
            mQuestionFormEndOfListText = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionFormEndOfListText);
            mQuestionErrMissingAnswer = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionErrMissingAnswer);
            // The multimedia captions come last, in the order Record, Prev, Next, picture, Clear,
            // as they are declared.
            mQuestionMultimediaRecSound = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionMultimediaRecSound);
            mQuestionMultimediaPrev = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionMultimediaPrev);
            mQuestionMultimediaNext = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionMultimediaNext);
            // The doubled "ii" matches the eUIPartsSubType member and the property name, so all
            // three must be renamed together.
            mQuestionMultimediiaTakePic = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionMultimediiaTakePic);
            mQuestionMultimediaClear = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionMultimediaClear);
            // This is the last assignment. After it, every one of the 78 backing string fields has
            // had exactly one assignment: 16 from T properties and 62 from keyed lookups.
            mQuestionMultiNumericGlobalMax = mSurvey.GetSurveyUIText(eUIPartsSubType.QuestionMultiNumericGlobalMax);
        }
    }
}
