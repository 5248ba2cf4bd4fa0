/*
 * Holds a question's less common options as plain properties: general display flags, navigation,
 * RTF rendering, the custom-question binding and three UserLogic values. Their Category,
 * DefaultValue and Description attributes from System.ComponentModel are what property-browsing UI
 * such as a PropertyGrid uses to group and describe them. Values come in only through
 * LoadFromQuestion, which copies them from a Question into the private fields. They go out only
 * through SetToQuestion, which copies the fields back, so property edits touch nothing else until
 * it runs. Both methods move the same seventeen values field to field, so the decimal UserLogic
 * value keeps full decimal precision on a load-then-save round trip.
 */
using System;
using System.ComponentModel;
using SurveyToGo.Logic;

namespace SurveyToGo.Builder
{
    public class BasicQuestionAdvnacedSettings
    {
        public BasicQuestionAdvnacedSettings()
        {
        }

        /// <summary>
        /// The custom-question fields are declared here but their properties sit in the Custom
        /// question region below; the three strings stay null until LoadFromQuestion fills them.
        /// </summary>
        private bool mIsCustomQuestion = false;
        private string mCustomQuestionAttachID;
        private string mCustomQuestionClassName;
        private string mCustomQuestionDllPath;


        #region UserLogic: ULValue

        private string mULValue;
        [Category("6. UserLogic"), DefaultValue(""), Description("UserLogic String Value")]
        public string ULValue
        {
            get { return mULValue; }
            set { mULValue = value; }
        }

        #endregion UserLogic: ULValue
        #region UserLogic: ULValueInt

        private int mULValueInt = 0;
        [Category("6. UserLogic"), DefaultValue(0), Description("UserLogic Int Value")]
        public int ULValueInt
        {
            get { return mULValueInt; }
            set { mULValueInt = value; }
        }

        #endregion UserLogic: ULValueInt
        #region UserLogic: ULValueDec

        /// <summary>
        /// Stored as decimal and copied straight to and from Question.ULValueDec by
        /// LoadFromQuestion and SetToQuestion; only the ULValueDec property below converts it to
        /// Double.
        /// </summary>
        private decimal mULValueDec = 0;
        [Category("6. UserLogic"), DefaultValue(0.0), Description("UserLogic Dec Value")]
        public Double ULValueDec
        {
            get 
            {
                // Every decimal lies inside double's range, but digits beyond double's precision
                // of about 15 to 17 significant digits are rounded away, so a long decimal can
                // come back slightly different; 0 is returned only if the conversion throws.
                Double lResult = 0;
                try
                {
                    lResult = Convert.ToDouble(mULValueDec);
                }
                catch
                {
                }
                return lResult;
            }
            set
            {
                // Convert.ToDecimal(double) throws OverflowException for NaN, infinities and
                // magnitudes beyond decimal's range of about 7.9e28. The empty catch swallows it,
                // so setting 1e30, for example, silently keeps the previously stored value.
                try
                {
                    mULValueDec = Convert.ToDecimal(value);
                }
                catch
                {
                }
            }
        }

        #endregion UserLogic: ULValueDec

        #region Custom question

        [Category("7. Custom Question"), DefaultValue(false), Description("Custom question enabled")]
        public bool IsCustomQuestion
        {
            get { return mIsCustomQuestion; }
            set { mIsCustomQuestion = value; }
        }
        [Category("7. Custom Question"), DefaultValue(""), Description("Custom question attachment id")]
        public string CustomQuestionAttachID
        {
            get { return mCustomQuestionAttachID; }
            set { mCustomQuestionAttachID = value; }
        }
        [Category("7. Custom Question"), DefaultValue(""), Description("Custom question class name")]
        public string CustomQuestionClassName
        {
            get { return mCustomQuestionClassName; }
            set { mCustomQuestionClassName = value; }
        }
        [Category("7. Custom Question"), DefaultValue(""), Description("Custom question DLL path")]
        public string CustomQuestionDllPath
        {
            get { return mCustomQuestionDllPath; }
            set { mCustomQuestionDllPath = value; }
        }

        #endregion Custom question
        #region Hide question index

        private bool mHideQuestionIndex = false;
        [Category("1. General"), DefaultValue(false), Description("Hide Number")]
        public bool HideQuestionIndex
        {
            get { return mHideQuestionIndex; }
            set { mHideQuestionIndex = value; }
        }

        #endregion Hide question index

        #region Force Plain Text

        private bool mForcePlainText = false;
        [Category("5. RTF"), DefaultValue(false), Description("Force Plain Text")]
        public bool ForcePlainText
        {
            get { return mForcePlainText; }
            set { mForcePlainText = value; }
        }

        #endregion Force Plain Text

        #region Hide from surveyor

        private bool mHideFromSurveyor = false;
        [Category("1. General"), DefaultValue(false), Description("Hide From Surveyor")]
        public bool HideFromSurveyor
        {
            get { return mHideFromSurveyor; }
            set { mHideFromSurveyor = value; }
        }

        #endregion Hide from surveyor

        #region Hide Question Text

        private bool mHideText = false;
        [Category("1. General"), DefaultValue(false)]
        public bool HideText
        {
            get { return mHideText; }
            set { mHideText = value; }
        }

        #endregion Hide Question Text

        #region Do not show when no answers/topics

        private bool mDoNotShowWhenNoAnswersTopics = false;
        [Category("1. General"), DefaultValue(false), Description("Do not show when no answers/topics")]
        public bool DoNotShowWhenNoAnswersTopics
        {
            get { return mDoNotShowWhenNoAnswersTopics; }
            set { mDoNotShowWhenNoAnswersTopics = value; }
        }

        #endregion Do not show when no answers/topics

        #region Hide Back

        private bool mHideBack = false;
        [Category("2. Navigation"), DefaultValue(false)]
        public bool HideBack
        {
            get { return mHideBack; }
            set { mHideBack = value; }
        }

        #endregion Hide Back
        #region Show end of list check

        private bool mShowEndOfList = false;
        [Category("4. Display"), DefaultValue(false), Description("Show tick at question's bottom - do not allow to advance without ticking it")]
        public bool ShowEndOfList
        {
            get { return mShowEndOfList; }
            set { mShowEndOfList = value; }
        }

        #endregion Show end of list check
        #region Do Not RTF Scroll

        private bool mDoNotShowScrollInRTF = false;
        [Category("5. RTF"), DefaultValue(false), Description("No scroll in RTF")]
        public bool DoNotShowScrollInRTF
        {
            get { return mDoNotShowScrollInRTF; }
            set { mDoNotShowScrollInRTF = value; }
        }

        #endregion Do Not RTF Scroll

        #region No RTL in RTF

        private bool mNoRTFRTL = false;
        [Category("5. RTF"), DefaultValue(false), Description("No RTL in RTF")]
        public bool NoRTFRTL
        {
            get { return mNoRTFRTL; }
            set { mNoRTFRTL = value; }
        }

        #endregion No RTL in RTF

        #region Never clear answer

        private bool mNeverClearOnBack = false;
        [Category("3. Execute"), DefaultValue(false), Description("Keep answers on back (advanced)")]
        public bool NeverClearOnBack
        {
            get { return mNeverClearOnBack; }
            set { mNeverClearOnBack = value; }
        }

        #endregion Never clear answer

        #region Load, Save & Init

        /// <summary>
        /// Overwrites every backing field from the question, discarding anything set through the
        /// properties. Several names differ between the two sides: ForcePlainText comes from
        /// INTERNALDontUseRTF, HideBack from HideNavBack, HideText from DoNotRenderText and
        /// NeverClearOnBack from DoNotClearAnswerWhenGoingBack. A null question raises
        /// NullReferenceException at the first read. Being virtual, a derived class can override it
        /// to load more options.
        /// </summary>
        public virtual void LoadFromQuestion(Question inQuestion)
        {
            mForcePlainText = inQuestion.INTERNALDontUseRTF;
            mHideFromSurveyor = inQuestion.DoNotShowToSurveyor;
            mHideBack = inQuestion.HideNavBack;
            mShowEndOfList = inQuestion.ShowEndOfList;
            mHideText = inQuestion.DoNotRenderText;
            mNoRTFRTL = inQuestion.NoRTFRTL;
            mDoNotShowScrollInRTF = inQuestion.DoNotShowScrollInRTF;
            mHideQuestionIndex = inQuestion.HideQuestionIndex;
            mDoNotShowWhenNoAnswersTopics = inQuestion.DoNotShowWhenNoAnswersTopics;

            mIsCustomQuestion = inQuestion.CustomQuestion;
            mCustomQuestionAttachID = inQuestion.CustomQuestionAttachID;
            mCustomQuestionClassName = inQuestion.CustomQuestionClassName;
            mCustomQuestionDllPath = inQuestion.CustomQuestionDllName;
            mULValue = inQuestion.ULValue;
            mULValueInt = inQuestion.ULValueInt;
            // Taken as a decimal directly, bypassing the Double property, so neither its rounding
            // nor its overflow handling applies here.
            mULValueDec = inQuestion.ULValueDec;
            mNeverClearOnBack = inQuestion.DoNotClearAnswerWhenGoingBack;
        }

        /// <summary>
        /// The inverse of LoadFromQuestion with the same name pairs, for example
        /// CustomQuestionDllPath to CustomQuestionDllName and HideFromSurveyor to
        /// DoNotShowToSurveyor. Every listed question property is written whether or not it was
        /// edited. On an instance that was never loaded, this means the question gets the defaults,
        /// including null custom-question strings.
        /// </summary>
        public virtual void SetToQuestion(Question ioQuestion)
        {
            ioQuestion.INTERNALDontUseRTF = mForcePlainText;
            ioQuestion.DoNotShowToSurveyor = mHideFromSurveyor;
            ioQuestion.HideNavBack = mHideBack;
            ioQuestion.ShowEndOfList = mShowEndOfList;
            ioQuestion.DoNotRenderText = mHideText;
            ioQuestion.NoRTFRTL = mNoRTFRTL;
            ioQuestion.DoNotShowScrollInRTF = mDoNotShowScrollInRTF;
            ioQuestion.HideQuestionIndex = mHideQuestionIndex;
            ioQuestion.DoNotShowWhenNoAnswersTopics = mDoNotShowWhenNoAnswersTopics;

            ioQuestion.CustomQuestion = mIsCustomQuestion;
            ioQuestion.CustomQuestionAttachID = mCustomQuestionAttachID;
            ioQuestion.CustomQuestionClassName = mCustomQuestionClassName;
            ioQuestion.CustomQuestionDllName = mCustomQuestionDllPath;
            ioQuestion.ULValue = mULValue;
            ioQuestion.ULValueInt = mULValueInt;
            ioQuestion.ULValueDec = mULValueDec;
            ioQuestion.DoNotClearAnswerWhenGoingBack = mNeverClearOnBack;
        }

        #endregion Load, Save & Init

    }
}
