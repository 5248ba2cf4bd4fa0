/*
 * Holds the description of one export column: its name and question, plus one optional extra group
 * chosen by constructor, which is a variable name, a topic, an answer, or the both-ways and
 * other-specify flags. Every constructor chains to the question-and-name one and then sets only
 * its own extra, so the rest keep their defaults. Only IterIdx can change after construction.
 */
namespace ExportLogic
{
    public class ColumnDescriptor
    {
        private string mColumnName;

        private SurveyToGo.Logic.Question mQuestion;
        private SurveyToGo.Logic.Topic mTopic;
        private SurveyToGo.Logic.Answer mAnswer;
        private bool isBothWaysCol;

        private bool mHasOtherSpecify;

        /// <summary>
        /// string.Format renders a null name or question as empty text, so this does not throw for
        /// descriptors built with nulls.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Column: {0} Question: {1}", mColumnName, mQuestion);
        }
        

        /// <summary>
        /// Starts empty rather than null, so ColVarName returns an empty string unless the
        /// variable-name constructor was used.
        /// </summary>
        private string mVarName = string.Empty;
        /// <summary>
        /// Stays -1 until the IterIdx setter assigns it, since no constructor touches it.
        /// </summary>
        private int mIterIdx = -1;


        public ColumnDescriptor(SurveyToGo.Logic.Question inQuestion, string inColumnName)
        {
            mQuestion = inQuestion;
            mColumnName = inColumnName;
        }

        public ColumnDescriptor(SurveyToGo.Logic.Question inQuestion, string inColumnName, string inVarName)
            :this(inQuestion, inColumnName)
        {
            mVarName = inVarName;
        }

        /// <summary>
        /// Both flags are set only here, together; topic, answer and variable name keep their
        /// defaults.
        /// </summary>
        public ColumnDescriptor(SurveyToGo.Logic.Question inQuestion, string inColumnName, bool inIsBothWays, bool inHasOtherSpecifiy)
            : this(inQuestion, inColumnName)
        {
            isBothWaysCol = inIsBothWays;
            mHasOtherSpecify = inHasOtherSpecifiy;
        }
        

        public ColumnDescriptor(SurveyToGo.Logic.Question inQuestion, string inColumnName, SurveyToGo.Logic.Topic inTopic)
            :this(inQuestion, inColumnName)
        {
            mTopic = inTopic;
        }

        public ColumnDescriptor(SurveyToGo.Logic.Question inQuestion, string inColumnName, SurveyToGo.Logic.Answer inAnswer)
            :this(inQuestion, inColumnName)
        {
            mAnswer = inAnswer;
        }
        

        public string ColumnName
        {
            get
            {
                return mColumnName;
            }
        }
        public SurveyToGo.Logic.Question ColumnQuestion
        {
            get
            {
                return mQuestion;
            }
        }
        public bool IsBothWaysCol
        {
            get
            {
                return isBothWaysCol;
            }
        }

        public bool HasOtherSpecify
        {
            get
            {
                return mHasOtherSpecify;
            }
        }
        /// <summary>
        /// Null unless built with the topic constructor; ColAnswer is likewise null unless built
        /// with the answer constructor.
        /// </summary>
        public SurveyToGo.Logic.Topic ColTopic
        {
            get
            {
                return mTopic;
            }
        }
        public SurveyToGo.Logic.Answer ColAnswer
        {
            get
            {
                return mAnswer;
            }
        }

        public string ColVarName
        {
            get
            {
                return mVarName;
            }
        }

        public int IterIdx
        {
            get
            {
                return mIterIdx;
            }
            set
            {
                mIterIdx = value;
            }
        }
    }
}
