/*
 * Holds one question-based filter criterion: a question's ID, text, chapter, selected answers, an
 * optional good/bad flag and a topic index. Callers grow a filter by passing the current array to
 * AddSingle. AddSingle returns a fresh array with the new criterion appended, so the array passed
 * in is never changed and a copy held elsewhere keeps its old contents. The topic index defaults
 * to -1 when none is given. IsGoodOrBad can be set only through a constructor, while every other
 * field is a plain settable property.
 */
using System.Collections.Generic;

using Queries = ALVATRA.Queries;


namespace ALVATRA
{
    using SOServices = SOServices.Services.SOMain;
    public class FilterByQuestions
    {
        /// <summary>
        /// A null inFilter is treated as empty, so the first call yields a one-element array. For
        /// example, an array of 2 criteria in gives 3 out, with the new one last.
        /// </summary>
        public static FilterByQuestions[] AddSingle( string inQuestionID, string inQuestionText, string inChapter, string[] inAnswer, bool? inIsGoodOrBad, int inTopicIdx, FilterByQuestions[] inFilter )
        {
            List<FilterByQuestions> lstResult = new List<FilterByQuestions>();

            if ( inFilter != null )
                lstResult.AddRange( inFilter );
            lstResult.Add( new FilterByQuestions( inQuestionID, inQuestionText, inChapter, inAnswer, inIsGoodOrBad, inTopicIdx ) );

            return lstResult.ToArray();
        }
        
        public FilterByQuestions()
        {
        }

        /// <summary>
        /// Chains to the full constructor with topic index -1, which matches the field's default.
        /// </summary>
        public FilterByQuestions( string inQuestionID, string inQuestionText, string inChapter, string[] inAnswer, bool? inIsGoodOrBad )
            : this(inQuestionID, inQuestionText, inChapter, inAnswer, inIsGoodOrBad, -1 )
        {
        }

        public FilterByQuestions(string inQuestionID, string inQuestionText, string inChapter, string[] inAnswer, bool? inIsGoodOrBad, int inTopicIdx)
        {
            QuestionID = inQuestionID;
            QuestionText = inQuestionText;
            Chapter = inChapter;
            Answer = inAnswer;
            TopicIdx = inTopicIdx;
            mIsGoodOrBad = inIsGoodOrBad;
        }

        /// <summary>
        /// Nullable so that "not stated" (null) is distinct from good (true) and bad (false); the
        /// parameterless constructor leaves it null.
        /// </summary>
        private bool? mIsGoodOrBad;
        public bool? IsGoodOrBad
        {
            get
            {
                return mIsGoodOrBad;
            }
        }
        
        string mQuestionID;
        public string QuestionID
        {
            get
            {
                return mQuestionID;
            }
            set
            {
                mQuestionID = value;
            }
        }

        string mQuestionText;
        public string QuestionText
        {
            get
            {
                return mQuestionText;
            }
            set
            {
                mQuestionText = value;
            }
        }

        string mChapter;
        public string Chapter
        {
            get
            {
                return mChapter;
            }
            set
            {
                mChapter = value;
            }
        }

        /// <summary>
        /// The array passed in is stored as is, not copied, so later changes to it show through
        /// this property.
        /// </summary>
        string[] mAnswer;
        public string[] Answer
        {
            get
            {
                return mAnswer;
            }
            set
            {
                mAnswer = value;
            }
        }

        int mTopicIdx = -1;
        public int TopicIdx
        {
            get
            {
                return mTopicIdx;
            }
            set
            {
                mTopicIdx = value;
            }
        }
    }
}
