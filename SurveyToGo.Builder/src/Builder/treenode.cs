/*
 * Tree nodes for the survey editor. The abstract STGNode holds the cut flag and builds a drag
 * image. Its subclasses wrap a question, a chapter or a survey, and each UpdateNode recomputes the
 * label, check state and icon from the wrapped object. Icons follow one scheme: the selected icon
 * is the normal index plus 24, and a cut node uses a further plus 24 for both states. Setting Text
 * on a question or chapter node relabels it once and then sets mLabelChanged, after which every
 * later label refresh is skipped.
 */
using System;
using System.Drawing;

using SurveyToGo.Logic;

namespace SurveyToGo.Builder
{
	public abstract class STGNode : System.Windows.Forms.TreeNode
	{
		protected const string kLabelFormat = "({0}) {1}";
		protected const string kLabelFormatShortID = "({0}) <{2}> {1}";
		protected const string kLabelFormatReportIndex = "[{0}] {1}";

		protected bool mCut =false;
		protected bool mLabelChanged = false;

		public abstract void UpdateNode();
		public abstract object STGObject {get;}

		/// <summary>
		/// The cast throws if the node sits in a tree of another type. It returns null while the
		/// node is not in a tree.
		/// </summary>
		public TreeViewSurvey TreeView
		{
			get
			{
				return (TreeViewSurvey) base.TreeView;
			}
		}

		/// <summary>
		/// The width is the node's bounds plus an 18-pixel icon strip, capped at 256. For example,
		/// bounds 300 wide give 256. The text is drawn on a highlight fill from x=18, and the
		/// selected icon is drawn at the left.
		/// </summary>
		public Bitmap GetDragImg()
		{
			int width = Math.Min(Bounds.Width + 18, 256);
			Bitmap image = new Bitmap(width, Bounds.Height);
			Graphics gr = Graphics.FromImage(image);

			gr.FillRectangle(SystemBrushes.Highlight, 18, 0, image.Width - 18, image.Height);
			gr.DrawString(Text, TreeView.Font, SystemBrushes.HighlightText, 18, 0);

			gr.DrawImage(TreeView.ImageList.Images[SelectedImageIndex], 0, 0);

			return image;
		}

		public void Cut()
		{
			mCut = true;
			
			UpdateNode();
		}

		/// <summary>
		/// Refreshes only when the node was actually cut, so calling it on an uncut node does
		/// nothing.
		/// </summary>
		public void CancelCut()
		{
			if (mCut)
			{
				mCut = false;
			
				UpdateNode();
			}
		}
	}

	public class QuestionNode : STGNode
	{
		protected Question mQuestion;

		public QuestionNode(Question inQuestion)
		{
			Question = inQuestion;
		}

		public new SurveyNode Parent
		{
			get
			{
				return (SurveyNode)base.Parent;
			}
		}

        /// <summary>
        /// The new value goes through QuesDesc, which stores it as the description and relabels the
        /// node. The flag is then set, so later calls to UpdateNode no longer change the label or
        /// the description.
        /// </summary>
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                QuesDesc = value;
                mLabelChanged = true;
            }
        }

		public Question Question
		{
			get
			{
				return mQuestion;
			}
			set
			{
				mQuestion = value;
				UpdateNode();
			}
		}
		/// <summary>
		/// Builds the label with the 1-based index. For example, mIdx 0 and "Age" give "(1) Age".
		/// With the short ID "Q1" shown this becomes "(1) &lt;Q1&gt; Age", and with report index 5
		/// shown it becomes "[5] (1) &lt;Q1&gt; Age".
		/// </summary>
		public string QuesDesc
		{
			get
			{
				return Question.mDescription;
			}
			set
			{
                if (!mLabelChanged)
                {
				    mQuestion.mDescription = value;
                    string labelFormat = (TreeView != null && TreeView.ShowShortID) ? kLabelFormatShortID : kLabelFormat;
                    bool showReportIdx = (TreeView != null && TreeView.ShoewReportIdx);
                    string newLabel = string.Format(labelFormat, mQuestion.mIdx + 1, mQuestion.mDescription, mQuestion.ShortID); 
                    if (showReportIdx)
                    {
                        newLabel = string.Format(kLabelFormatReportIndex, mQuestion.ReportIndex, newLabel);
                    }
                    base.Text = newLabel;
                }
			}
		}

		
		public override void UpdateNode()
		{
			// The check state mirrors mExcluded only when the tree shows checkboxes. Any exception
			// while setting it is swallowed.
			if (TreeView != null && TreeView.CheckBoxes)
			{
				try
				{
					Checked = !mQuestion.mExcluded;
				}
				catch (Exception ex)
				{
					ex.ToString();
				}
			}
			QuesDesc = mQuestion.mDescription;
			
			// The icon is the question type's number. For example, type 3 gives icon 3 and
			// selected icon 27, and when cut both become 51.
			ImageIndex = (int)mQuestion.QuestionType;

			SelectedImageIndex = ImageIndex + 18 + 6;

			if (mCut)
			{
				ImageIndex = SelectedImageIndex + 18 + 6;
				SelectedImageIndex = ImageIndex;
			}
		}

		public override object STGObject
		{
			get
			{
				return mQuestion;
			}
		}
	}

	public class ChapterNode : STGNode
	{
		protected Chapter mChapter;

		public ChapterNode(Chapter inChapter)
		{
			Chapter = inChapter;
		}

		public Chapter Chapter
		{
			get
			{
				return mChapter;
			}
			set
			{
				mChapter = value;
				UpdateNode();
			}
		}

		/// <summary>
		/// Chapter icons start at 18 and add 0 for not rendered, 1 for rendered, 2 for not rendered
		/// with iteration, and 3 for rendered with iteration. For example, a rendered chapter with
		/// iteration gets 21, selected 45, and 69 when cut.
		/// </summary>
		public override void UpdateNode()
		{
			ChapName = mChapter.Name;

			Checked = true;
			ImageIndex = 18 +
							(mChapter.DontRender ? ((mChapter.HasIteration)?2:0) : ((mChapter.HasIteration)?3:1));
			SelectedImageIndex = ImageIndex + 18 + 6;

			if (mCut)
			{
				ImageIndex = SelectedImageIndex + 18 + 6;
				SelectedImageIndex = ImageIndex;
			}
		}

		public override object STGObject
		{
			get
			{
				return mChapter;
			}
		}

        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                ChapName = value;
                mLabelChanged = true;
            }
        }

		/// <summary>
		/// The label is always built from mChapter.Name. A root chapter shows "(Root) name", and
		/// any other chapter shows its 1-based Idx.
		/// </summary>
		public string ChapName
		{
			get
			{
				return mChapter.Name;
			}
			set
			{
                if (!mLabelChanged)
                {
				    string chapText;
				    if (mChapter.IsRoot)
					    chapText = String.Format(kLabelFormat, "Root", mChapter.Name);
				    else
					    chapText = String.Format(kLabelFormat, mChapter.Idx +1, mChapter.Name);
				    base.Text = chapText;
                }
			}
		}
	}

	public class SurveyNode : STGNode
	{
		protected Survey mSurvey;

		public SurveyNode(Survey inSurvey)
		{
			mSurvey = inSurvey;
			UpdateNode();
			
			Checked = true;
		}

		public Survey Survey
		{
			get
			{
				return mSurvey;
			}
			set
			{
				mSurvey = value;
				UpdateNode();
			}
		}

		/// <summary>
		/// Every child must be a QuestionNode, or the foreach cast throws. Checkboxes are turned on
		/// before the children refresh, so each question's check state is set from its exclusion
		/// flag.
		/// </summary>
		public void InitCheckBoxes()
		{
			TreeView.CheckBoxes = true;

			Checked = true;
			foreach(QuestionNode child in Nodes)
			{
				child.UpdateNode();
			}
		}

		/// <summary>
		/// SurveyNode does not hide Text, so the label is simply the survey name. Its icon is 22
		/// and its selected icon 46. SurveyEndNode uses the same icons.
		/// </summary>
		public override void UpdateNode()
		{
			Text = mSurvey.mName;

			ImageIndex = 22;
			SelectedImageIndex = ImageIndex + 18 + 6;
		}

		public override object STGObject
		{
			get
			{
				return mSurvey;
			}
		}
	}

	public class SurveyEndNode : STGNode
	{
		protected Survey mSurvey;

		public SurveyEndNode(Survey inSurvey)
		{
			mSurvey = inSurvey;
			UpdateNode();

			Checked = true;
		}

		public Survey Survey
		{
			get
			{
				return mSurvey;
			}
			set
			{
				mSurvey = value;
				UpdateNode();
			}
		}

		public override void UpdateNode()
		{
			Text = mSurvey.mName + " - End";

			ImageIndex = 22;
			SelectedImageIndex = ImageIndex + 18 + 6;
		}

		public override object STGObject
		{
			get
			{
				return mSurvey;
			}
		}
	}

}
