/*
 * Supplies the entries shown in the question editor's lists and combo boxes. AnswerItem shows an
 * answer or topic as a ListViewItem, underlining exclusive items, italicising do-not-randomise
 * items and giving other-specify answers a light yellow background. CodingAnswerItem shows an
 * answer's export coding in editable cells and writes edits back through Commit. Both cache their
 * derived fonts in static fields shared by every instance of the class. AnswerEventArgs carries
 * question, answer, jump and error details for answer events, and JumpItem, ChapterItem and
 * ComboBoxQuestionTypeItem are small holders whose ToString gives the displayed text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder
{
	public class AnswerItem : ListViewItem
	{
		protected IAnswer mAnswer;

		/// <summary>
		/// Static, so the first item that reads one of these properties builds the font from its
		/// own Font, and every later item of this class reuses that same object whatever its own
		/// font is.
		/// </summary>
		protected static Font sItalicFont = null;
		protected static Font sUnderlineFont = null;
		protected static Font sItalicUnderlinelineFont = null;

		protected Font ItalicFont
		{
			get
			{
				if (sItalicFont == null)
				{
					sItalicFont = new Font(this.Font, this.Font.Style | FontStyle.Italic);
				}
				return sItalicFont;
			}
		}
		protected Font UnderlineFont
		{
			get
			{
				if (sUnderlineFont == null)
				{
					sUnderlineFont = new Font(this.Font, this.Font.Style | FontStyle.Underline);
				}
				return sUnderlineFont;
			}
		}
		protected Font ItalicUnderlineFont
		{
			get
			{
				if (sItalicUnderlinelineFont == null)
				{
					sItalicUnderlinelineFont = new Font(this.Font, this.Font.Style | FontStyle.Underline|FontStyle.Italic);
				}
				return sItalicUnderlinelineFont;
			}
		}

		public AnswerItem(IAnswer inAnswer)
		{
			mAnswer = inAnswer;
			RenderAnswer();
		}

		public IAnswer Answer
		{ 
			get{return mAnswer;}
			set
			{
				mAnswer = value;
				RenderAnswer();
			}
		}

		/// <summary>
		/// Rebuilds the row from mAnswer, which is why both the constructor and the Answer setter
		/// call it. In detail mode the second column holds a 1-based index, so an Index of 0 shows
		/// as "1". An exclusive answer that is also not randomised gets the italic-underline font.
		/// A Topic carries only DoNotRandom, so at most it becomes italic. Outside detail mode only
		/// the text is set.
		/// </summary>
		protected void RenderAnswer()
		{
            if (OptionsMgr.ShowDetailAnswerListView == true)
            {
                string lPrefix = string.Empty;
                bool lExlusive = false;
                bool lDoNotRandom = false;
                bool lOtherSpecify = false;
                if (mAnswer is Answer)
                {
                    Answer lAnswer = (Answer)mAnswer;
                    lPrefix = (lAnswer.Index + 1).ToString();
                    lExlusive = lAnswer.IsExclusive;
                    lDoNotRandom = lAnswer.DoNotRandom;
                    lOtherSpecify = lAnswer.IsOtherSpecify;
                }
                else if (mAnswer is Topic)
                {
                    Topic lTopic = (Topic)mAnswer;
                    lPrefix = (lTopic.Index + 1).ToString();
                    lDoNotRandom = lTopic.DoNotRandom;
                }

                // Clearing first keeps repeated renders from appending another prefix column each
                // time.
                base.SubItems.Clear();
                this.Text = string.Format("{0}", mAnswer.TranslatedText);
                this.SubItems.Add(lPrefix);
                if (lExlusive && lDoNotRandom)
                {
                    Font = ItalicUnderlineFont;
                }
                else if (lExlusive)
                {
                    Font = UnderlineFont;
                }
                else if (lDoNotRandom)
                {
                    Font = ItalicFont;
                }
                if (lOtherSpecify)
                {
                    BackColor = Color.LightYellow;
                }
            }
            else
            {
                this.Text = mAnswer.TranslatedText;
            }

		}

		public void Update()
		{
			RenderAnswer();
		}

	}

	public class CodingAnswerItem : ListViewItem
	{
		protected IAnswer mAnswer;
		protected bool mVariabled;

		protected static Font sItalicFont = null;
		protected static Font sUnderlineFont = null;
		protected static Font sItalicUnderlinelineFont = null;

		protected Font ItalicFont
		{
			get
			{
				if (sItalicFont == null)
				{
                    sItalicFont = new Font(Font, Font.Style | FontStyle.Italic);
				}
				return sItalicFont;
			}
		}
		protected Font UnderlineFont
		{
			get
			{
				if (sUnderlineFont == null)
				{
                    sUnderlineFont = new Font(Font, Font.Style | FontStyle.Underline);
				}
				return sUnderlineFont;
			}
		}
		protected Font ItalicUnderlineFont
		{
			get
			{
				if (sItalicUnderlinelineFont == null)
				{
                    sItalicUnderlinelineFont = new Font(Font, Font.Style | FontStyle.Underline | FontStyle.Italic);
				}
				return sItalicUnderlinelineFont;
			}
		}


		/// <summary>
		/// The three subitems are added before RenderAnswer runs because it writes to SubItems[1]
		/// through [3] by index, with subitem 0 being the item itself. mVariabled is set first too,
		/// since it decides what the first column shows.
		/// </summary>
		public CodingAnswerItem(IAnswer inAnswer, bool inVariabled)
		{
			mVariabled = inVariabled;
			this.SubItems.Add(inAnswer.Text);
			this.SubItems.Add(inAnswer.CodingUnChecked.ToString());
			this.SubItems.Add(inAnswer.CodingChecked.ToString());

			mAnswer = inAnswer;
			RenderAnswer();
		}

		public IAnswer Answer
		{ 
			get{return mAnswer;}
			set
			{
				mAnswer = value;
				RenderAnswer();
			}
		}
		public bool Variabled
		{ 
			get{return mVariabled;}
			set
			{
				mVariabled = value;
				RenderAnswer();
			}
		}

		/// <summary>
		/// The first column shows the variable name when mVariabled is true. Otherwise it shows the
		/// coding, with the two sentinel codings shown as the "&lt;Empty&gt;" and "&lt;Answer's
		/// Text&gt;" labels that Commit maps back. Columns 1 to 3 always show the answer text and
		/// the unchecked and checked codings.
		/// </summary>
		public void RenderAnswer()
		{
			if (mVariabled)
			{
				Text = mAnswer.VariableName;
			}
			else
			{
				if (Answer.Coding == SurveyToGo.Logic.Answer.sCodingEmptyValue)
				{
					Text = "<Empty>";
				}
				else
				{
					if (Answer.Coding == SurveyToGo.Logic.Answer.sCodingAnswerTextValue)
					{
						Text = "<Answer's Text>";
					}
					else
					{
						Text = Answer.Coding.ToString();
					}
				}

			}
			SubItems[1].Text = mAnswer.Text;
			SubItems[2].Text = mAnswer.CodingUnChecked.ToString();
			SubItems[3].Text = mAnswer.CodingChecked.ToString();
		
            Answer lAnswer = mAnswer as Answer;
            if (lAnswer != null)
			{
				// Turning off the item-wide style lets the font assigned to SubItems[1] apply to
				// the answer-text column alone instead of the item's style covering every cell.
				UseItemStyleForSubItems = false;
                if (lAnswer.IsOtherSpecify)
                {
                    BackColor = Color.LightYellow;
                }
				if (lAnswer.DoNotRandom && lAnswer.IsExclusive)
				{
					SubItems[1].Font = ItalicUnderlineFont;
				}
				else
				{
					if (lAnswer.IsExclusive)
					{
						SubItems[1].Font = UnderlineFont;
				}
					else
					{
						if (lAnswer.DoNotRandom)
						{
							SubItems[1].Font = ItalicFont;
						}
					}
				}	
			}
		}

		/// <summary>
		/// Writes the edited cells back to the answer. The "&lt;Empty&gt;" and "&lt;Answer's Text&gt;"
		/// labels map back to their coding values; other text is read with decimal.Parse.
		/// </summary>
		public void Commit()
		{
			// In variable mode the text and variable name are stored before the two decimal.Parse
			// calls. A cell such as "abc" therefore raises FormatException after those two fields
			// have already changed. In coding mode the same exception leaves Coding as it was.
			if (mVariabled)
			{
				mAnswer.Text = SubItems[1].Text;
				mAnswer.VariableName = this.Text;
				mAnswer.CodingUnChecked = decimal.Parse(SubItems[2].Text);
				mAnswer.CodingChecked = decimal.Parse(SubItems[3].Text);
			}
			else
			{
				if (this.Text == "<Empty>")
				{
					mAnswer.Coding = SurveyToGo.Logic.Answer.sCodingEmptyValue;
				}
				else if (this.Text == "<Answer's Text>")
				{
					mAnswer.Coding = SurveyToGo.Logic.Answer.sCodingAnswerTextValue;
				}
				else
				{
					mAnswer.Coding = decimal.Parse(this.Text);
				}
			}
		}

		// return true if changed
		public bool SetAnswerCoding(decimal inCoding)
		{
			bool lChanged = false;
			// Renders only on a real difference: setting a coding of 3 on an answer already coded
			// 3 returns false and leaves the row untouched.
			if (mAnswer.Coding != inCoding)
			{
				mAnswer.Coding = inCoding;
				RenderAnswer();
				lChanged = true;
			}
			return lChanged;
		}
	}

	public class AnswerEventArgs : EventArgs
	{
		protected bool mCancel = false;
		protected int mQuesIdx;
		protected int mAnsIdx;
		protected string mVarName = String.Empty;
		protected string mOtherSpecVarName = String.Empty;
		protected string mErrorMessage = String.Empty;

		/// <summary>
		/// Stays -1 unless a handler assigns JumpIdx; the two index fields start at 0 and the
		/// strings at empty.
		/// </summary>
		protected int mJumpIdx = -1;

		public AnswerEventArgs(string inVarName)
		{
			mVarName = inVarName;
		}
			
		public AnswerEventArgs()
		{
		}

		public bool Cancel
		{
			get{return mCancel;}
			set{mCancel = value;}
		}
		public string VarName
		{
			get{return mVarName;}
			set{mVarName = value;}
		}
		public string OtherSpecVarName
		{
			get{return mOtherSpecVarName;}
			set{mOtherSpecVarName = value;}
		}
		public string ErrorMessage
		{
			get{return mErrorMessage;}
			set{mErrorMessage = value;}
		}
		public int JumpIdx
		{
			get{return mJumpIdx;}
			set{mJumpIdx = value;}
		}
		public int QuesIdx
		{
			get{return mQuesIdx;}
			set{mQuesIdx = value;}
		}
		public int AnsIdx
		{
			get{return mAnsIdx;}
			set{mAnsIdx = value;}
		}

	}

    public class JumpItem
    {
        public string Text = string.Empty;
        public int Value = -1;

        public JumpItem()
        {
        }

        public JumpItem(string inText, int inValue)
        {
            Text = inText;
            Value = inValue;
        }

        /// <summary>
        /// A list or combo box holding JumpItem objects displays what ToString returns, so Text is
        /// the visible caption while Value travels with the selection.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }

    internal class ChapterItem
    {
        protected Chapter mChapter;

        public ChapterItem(Chapter inChapter)
        {
            mChapter = inChapter;
        }

        public override string ToString()
        {
            // A ChapterItem built with a null chapter throws here when the list asks for its text.
            return mChapter.Name;
        }

        public Chapter Chapter
        {
            get { return mChapter; }
        }
    }


    public class ComboBoxQuestionTypeItem
    {
        private string mText = string.Empty;
        /// <summary>
        /// The eqtAmerican initializer is always replaced, because the only constructor assigns the
        /// given type.
        /// </summary>
        private eQuestionType mQuestionType = eQuestionType.eqtAmerican;

        public ComboBoxQuestionTypeItem(string inText, eQuestionType inQuestionType)
        {
            mText = inText;
            mQuestionType = inQuestionType;
        }

        public override string ToString()
        {
            return mText;
        }

        public eQuestionType QuestionType
        {
            get { return mQuestionType; }
            set { mQuestionType = value; }
        }

        public string Text
        {
            get { return mText; }
            set { mText = value; }
        }
    }
}
