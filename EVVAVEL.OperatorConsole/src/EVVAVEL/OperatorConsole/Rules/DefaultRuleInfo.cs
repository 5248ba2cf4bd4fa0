using System;

namespace EVVAVEL.OperatorConsole.Rules
{
    /// <summary>
    /// The settings of a project's default rule, kept in the rule's extra data (serialized with it): a default
    /// part and further parts, each becoming one notification block of the rule's code (RuleHelper).
    /// Arrays, not lists, so the rule's SOAP serialization can hold them.
    /// </summary>
    [Serializable]
    public class DefaultRuleInfo
    {
        private DefaultRulePart mDefaultPart = new DefaultRulePart();
        private DefaultRulePart[] mParts = new DefaultRulePart[0];

        public DefaultRulePart DefaultPart
        {
            get { return mDefaultPart; }
            set { mDefaultPart = value; }
        }

        public DefaultRulePart[] Parts
        {
            get { return mParts; }
            set { mParts = value ?? new DefaultRulePart[0]; }
        }
    }

    /// <summary>
    /// One notification of the default rule: when (Condition, a rule expression with #ANSWER("...") style
    /// functions and $ codes), to whom (the location tree between two levels, floating groups, the location
    /// itself), how (mail with report options, or SMS), what (Subject and Message with the same codes), and
    /// when it may go out (Days) with which survey parts shown or hidden.
    /// </summary>
    [Serializable]
    public class DefaultRulePart
    {
        private string mName = string.Empty;
        private bool mIsActive = true;
        private string mCondition = string.Empty;
        private string mSubject = string.Empty;
        private string mMessage = string.Empty;
        private bool mNotSendTree;
        private int mLevelsStart;
        private int mLevelsEnd;
        private bool mNotifySiblings;
        private string mGroupPrefix = string.Empty;
        private string mFloatingGroups = string.Empty;
        private bool mSendToLocation;
        private bool mUseSMS;
        private RuleDays mDays;
        private RuleSurveyParts mToShow;
        private RuleSurveyParts mToHide;
        private string mBCC = string.Empty;
        private bool mDelayMessage;
        private string mReplyTo = string.Empty;
        private string mSendFromDisp = string.Empty;
        private bool mAttachHTML;
        private bool mAttachDoc;
        private bool mEmbbedReport;

        public string Name { get { return mName; } set { mName = value; } }
        public bool IsActive { get { return mIsActive; } set { mIsActive = value; } }
        /// <summary>The rule expression that must hold; empty for every event.</summary>
        public string Condition { get { return mCondition; } set { mCondition = value; } }
        public string Subject { get { return mSubject; } set { mSubject = value; } }
        public string Message { get { return mMessage; } set { mMessage = value; } }
        /// <summary>True when the location tree is not notified.</summary>
        public bool NotSendTree { get { return mNotSendTree; } set { mNotSendTree = value; } }
        /// <summary>The tree level the notification starts at.</summary>
        public int LevelsStart { get { return mLevelsStart; } set { mLevelsStart = value; } }
        /// <summary>The tree level the notification ends at.</summary>
        public int LevelsEnd { get { return mLevelsEnd; } set { mLevelsEnd = value; } }
        public bool NotifySiblings { get { return mNotifySiblings; } set { mNotifySiblings = value; } }
        /// <summary>The prefix of the notify groups' names in the tree.</summary>
        public string GroupPrefix { get { return mGroupPrefix; } set { mGroupPrefix = value; } }
        /// <summary>Further notify groups, separated by ';'.</summary>
        public string FloatingGroups { get { return mFloatingGroups; } set { mFloatingGroups = value; } }
        public bool SendToLocation { get { return mSendToLocation; } set { mSendToLocation = value; } }
        public bool UseSMS { get { return mUseSMS; } set { mUseSMS = value; } }
        /// <summary>When the message may go out; null for any time.</summary>
        public RuleDays Days { get { return mDays; } set { mDays = value; } }
        public RuleSurveyParts ToShow { get { return mToShow; } set { mToShow = value; } }
        public RuleSurveyParts ToHide { get { return mToHide; } set { mToHide = value; } }
        public string BCC { get { return mBCC; } set { mBCC = value; } }
        public bool DelayMessage { get { return mDelayMessage; } set { mDelayMessage = value; } }
        public string ReplyTo { get { return mReplyTo; } set { mReplyTo = value; } }
        /// <summary>The sender's name shown on the mail.</summary>
        public string SendFromDisp { get { return mSendFromDisp; } set { mSendFromDisp = value; } }
        public bool AttachHTML { get { return mAttachHTML; } set { mAttachHTML = value; } }
        public bool AttachDoc { get { return mAttachDoc; } set { mAttachDoc = value; } }
        public bool EmbbedReport { get { return mEmbbedReport; } set { mEmbbedReport = value; } }
    }

    /// <summary>The days and the hours of the day in which a rule's message may go out.</summary>
    [Serializable]
    public class RuleDays
    {
        public eUIDays Days = eUIDays.All;
        public int StartHour;
        public int StartMinute;
        public int EndHour = 23;
        public int EndMinute = 59;
    }

    /// <summary>Survey parts (chapters, questions, scores) a rule's report shows or hides.</summary>
    [Serializable]
    public class RuleSurveyParts
    {
        public string[] ChapterNames;
        public string[] QuestionShortIDs;
        public string[] ScoreNames;

        /// <summary>True when no part is named.</summary>
        public bool IsEmpty
        {
            get { return IsNone(ChapterNames) && IsNone(QuestionShortIDs) && IsNone(ScoreNames); }
        }

        private static bool IsNone(string[] inNames)
        {
            return inNames == null || inNames.Length == 0;
        }
    }
}
