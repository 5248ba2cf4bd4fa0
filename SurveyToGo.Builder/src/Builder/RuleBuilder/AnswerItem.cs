/*
 * Wraps an existing answer, or a new one built from text and index, plus an optional coding
 * string, for display as a list entry.
 */
using System;
using SurveyToGo.Logic;

namespace SurveyToGo.Builder.RuleBuilder
{
    public class AnswerItem
    {
        protected IAnswer mAnswer;
        protected string mCoding = string.Empty;

        public AnswerItem(IAnswer inAnswer)
        {
            mAnswer = inAnswer;
        }

        /// <summary>
        /// Coding stays empty here; only the three-argument overload sets it.
        /// </summary>
        public AnswerItem(string inAnswerText, int inAnsIdx)
        {
            mAnswer = new Answer();
            mAnswer.Text = inAnswerText;
            mAnswer.Index = inAnsIdx;
        }

        public AnswerItem(string inAnswerText, int inAnsIdx, string inCoding)
            : this(inAnswerText, inAnsIdx)
        {
            mCoding = inCoding;
        }

        public string Coding
        {
            get { return mCoding; }
            set { mCoding = value; }
        }

        public IAnswer Answer
        {
            get { return mAnswer; }
        }

        /// <summary>
        /// Shorter texts appear whole; index 2 with a 40-character text shows as "(3) ", its first
        /// 30 characters and "...".
        /// </summary>
        public override string ToString()
        {
            string answerText = mAnswer.Text;
            if(answerText.Length > 30)
            {
                answerText = answerText.Substring(0,30);
                answerText += "...";
            }
            return string.Format("({0}) {1}", mAnswer.Index + 1, answerText);
        }
    }
}
