/*
 * Defines the node kinds the tree is built from: a survey root, pages, questions and chapter
 * intros. Each node sets its normal and selected icon to a position in MyImageList. A page node
 * builds its label from the first non-chapter question and first chapter intro in its full
 * question list. A question node keeps a link to its page so navigation can jump from a question
 * to the page that holds it. The navigation code tells the node kinds apart by type checks.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using SurveyToGo.ExecuteEngines;

namespace SurveyToGo.Pocket.ExtraTools
{
    public partial class SurveyPagesTreeViewer : UserControl
    {
        #region Internal classes

        /// <summary>
        /// Common base, so the search code can cast every child node to it; BuildTree adds only
        /// derived nodes, so those casts hold.
        /// </summary>
        protected class TreeNodeBase : TreeNode
        {
            public TreeNodeBase()
                : base()
            {
 
            }
        }


        /// <summary>
        /// Root node labeled with the survey name, using icon 0.
        /// </summary>
        protected class SurveyTreeNode : TreeNodeBase
        {
            public SurveyTreeNode(string inSurveyName)
            {
                this.Text = inSurveyName;

                ImageIndex = 0;
                SelectedImageIndex = 0;
            }

        }

        /// <summary>
        /// Holds the page's whole question list, hidden ones included, and its zero-based position
        /// among the engine's pages.
        /// </summary>
        protected class PageTreeNode : TreeNodeBase
        {
            List<ExecuteQuestion> mQuestion = null;
            int mPageIdx = -1;

            public PageTreeNode(List<ExecuteQuestion> inQuestions, int inPageIndex)
            {
                mQuestion = inQuestions;
                mPageIdx = inPageIndex;
                // The title is computed once here, so later changes to the questions do not update
                // the label.
                this.Text = GetTitle();

                // Icon 1 is the normal page icon; SyncPageIndex swaps it to 4 and back.
                ImageIndex = 1;
                SelectedImageIndex = 1;
            }

            /// <summary>
            /// For PageIdx 2 whose first question has mIdx 7, custom ShortID Q8a and text Age, and
            /// whose first chapter intro has Idx 0 and name Intro, the result is "Page:3 Q:8
            /// &lt;Q8a&gt; [Age] C:1 [Intro]". A page with only chapter intros gives " Q:0 []"
            /// because the index is -1. If a helper throws, the title keeps whatever was already
            /// appended, at least "Page:N".
            /// </summary>
            private string GetTitle()
            {
                string title = "Page:" + (mPageIdx + 1);
                try
                {
                    title += string.Format(" Q:{0}{1} [{2}]", (FirstQuestionIdx + 1).ToString(), FirstQuestionShortIDWithParenthsis, FirstQuestionTextTrimmed);
                    string chapter = FirstChapterNameTrimmed;
                    // The chapter part is added only when the page has a chapter intro with a
                    // non-empty name.
                    if (!string.IsNullOrEmpty(chapter))
                    {
                        title += string.Format(" C:{0} [{1}]", (FirstChapterIndex + 1).ToString(), chapter);
                    }
                }
                catch
                {
                }

                return title;
            }

            public int PageIdx
            {
                get { return mPageIdx; }
            }

            /// <summary>
            /// Idx of the first chapter intro on the page, or -1 if there is none. GetTitle uses it
            /// only when a chapter name was found.
            /// </summary>
            private int FirstChapterIndex
            {
                get
                {
                    int chapterIdx = -1;

                    if (mQuestion != null)
                    {
                        foreach (ExecuteQuestion question in mQuestion)
                        {
                            if (question.IsChapterInto)
                            {
                                chapterIdx = question.Chapter.LogicChapter.Idx;
                                break;
                            }
                        }
                    }

                    return chapterIdx;
                }
            }

            /// <summary>
            /// Names longer than 23 characters become their first 20 characters plus "...". A
            /// 30-character name becomes 23 characters, and a name of exactly 23 stays whole.
            /// </summary>
            private string FirstChapterNameTrimmed
            {
                get
                {

                    string chapterName = string.Empty;

                    if (mQuestion != null)
                    {
                        foreach (ExecuteQuestion question in mQuestion)
                        {
                            if (question.IsChapterInto)
                            {
                                chapterName = question.Chapter.LogicChapter.Name;
                                break;
                            }
                        }
                    }

                    //Trim long chapter names to 20 characters
                    if (chapterName.Length > 23)
                        chapterName = string.Format("{0}...", chapterName.Substring(0, 20));

                    return chapterName;
                }
            }

            /// <summary>
            /// FinalDisplayText of the first non-chapter question, shortened by the same 23/20
            /// rule.
            /// </summary>
            private string FirstQuestionTextTrimmed
            {
                get
                {

                    string questionText = string.Empty;

                    if (mQuestion != null)
                    {
                        foreach (ExecuteQuestion question in mQuestion)
                        {
                            if (!question.IsChapterInto)
                            {
                                questionText = question.FinalDisplayText;
                                break;
                            }
                        }
                    }

                    //Trim long question texts to 20 characters
                    if (questionText.Length > 23)
                        questionText = string.Format("{0}...", questionText.Substring(0, 20));

                    return questionText;
                }
            }

            /// <summary>
            /// Only the first non-chapter question is examined. The loop stops there even when its
            /// ShortID equals the default, so the result is then empty even if later questions have
            /// custom IDs.
            /// </summary>
            private string FirstQuestionShortIDWithParenthsis
            {
                get
                {
                    string shortId = string.Empty;

                    if (mQuestion != null)
                    {
                        foreach (ExecuteQuestion question in mQuestion)
                        {
                            if (!question.IsChapterInto)
                            {
                                if (question.LogicQuestion.ShortID != question.LogicQuestion.DefaultShortIDName)
                                {
                                    shortId = " <" + question.LogicQuestion.ShortID + ">";
                                }
                                break;
                            }
                        }
                    }

                    return shortId;
                }
            }

            /// <summary>
            /// mIdx of the first non-chapter question, or -1 if there is none; GetTitle adds 1 for
            /// display.
            /// </summary>
            private int FirstQuestionIdx
            {
                get
                {
                    int questionIdx = -1;

                    if (mQuestion != null)
                    {
                        foreach (ExecuteQuestion question in mQuestion)
                        {
                            if (!question.IsChapterInto)
                            {
                                questionIdx = question.mIdx;
                                break;
                            }
                        }
                    }

                    return questionIdx;
                }
            }
        }

        /// <summary>
        /// Keeps its question and the page node it sits under, so both double-clicks and question
        /// search can jump to the containing page.
        /// </summary>
        protected class QuestionTreeNode : TreeNodeBase
        {
            private ExecuteQuestion mQuestion = null;
            private PageTreeNode mParentPage = null;


            public QuestionTreeNode(ExecuteQuestion inQuestion, PageTreeNode inParentPage)
            {
                mQuestion = inQuestion;
                mParentPage = inParentPage;

                BuildNode();
            }

            /// <summary>
            /// Zero-based, so the question menu subtracts 1 from the user's entry before comparing.
            /// </summary>
            public int QuestionIndex
            {
                get { return mQuestion.mIdx; }
            }


            /// <summary>
            /// The label is "(n) text" with n = mIdx + 1, so mIdx 4 shows "(5) ...". Calling this
            /// again recomputes the text and icon from the question.
            /// </summary>
            public void BuildNode()
            {
                this.Text = string.Format("({0}) {1}", (mQuestion.mIdx + 1), mQuestion.FinalDisplayText);

                // These indexes must match the image order in MyImageList. Any type not listed keeps
                // the node's default, so the TreeView's own ImageIndex of 0 is shown.
                switch (mQuestion.QuestionType)
                {
                    // Both of these types share icon 2.
                    case SurveyToGo.Logic.eQuestionType.eqtAmerican:
                    case SurveyToGo.Logic.eQuestionType.eqtNoQuestion:
                        ImageIndex = 2;
                        SelectedImageIndex = 2;
                        break;

                    case SurveyToGo.Logic.eQuestionType.eqtNumeric:
                        ImageIndex = 5;
                        SelectedImageIndex = 5;
                        break;

                    case SurveyToGo.Logic.eQuestionType.eqtFreeText:
                        ImageIndex = 6;
                        SelectedImageIndex = 6;
                        break;

                    // Both multi-select kinds share icon 7.
                    case SurveyToGo.Logic.eQuestionType.eqtMultiSelect:
                    case SurveyToGo.Logic.eQuestionType.eqtMassiveMultiSelect:
                        ImageIndex = 7;
                        SelectedImageIndex = 7;
                        break;

                    case SurveyToGo.Logic.eQuestionType.eqtRating:
                        ImageIndex = 8;
                        SelectedImageIndex = 8;
                        break;

                    case SurveyToGo.Logic.eQuestionType.eqtScale:
                        ImageIndex = 9;
                        SelectedImageIndex = 9;
                        break;

                    case SurveyToGo.Logic.eQuestionType.eqtMatrix:
                        ImageIndex = 10;
                        SelectedImageIndex = 10;
                        break;

                    case SurveyToGo.Logic.eQuestionType.eqtMultiTopics:
                        ImageIndex = 11;
                        SelectedImageIndex = 11;
                        break;

                    case SurveyToGo.Logic.eQuestionType.eqtDateTime:
                        ImageIndex = 12;
                        SelectedImageIndex = 12;
                        break;

                    case SurveyToGo.Logic.eQuestionType.eqtCounters:
                        ImageIndex = 13;
                        SelectedImageIndex = 13;
                        break;

                    case SurveyToGo.Logic.eQuestionType.eqtStopper:
                        ImageIndex = 14;
                        SelectedImageIndex = 14;
                        break;

                    case SurveyToGo.Logic.eQuestionType.eqtExpression:
                        ImageIndex = 15;
                        SelectedImageIndex = 15;
                        break;

                    case SurveyToGo.Logic.eQuestionType.eqtMultiText:
                        ImageIndex = 16;
                        SelectedImageIndex = 16;
                        break;

                    case SurveyToGo.Logic.eQuestionType.eqtMultiNumeric:
                        ImageIndex = 17;
                        SelectedImageIndex = 17;
                        break;

                    case SurveyToGo.Logic.eQuestionType.eqtMultimedia:
                        ImageIndex = 18;
                        SelectedImageIndex = 18;
                        break;

                    default:
                        break;
                }
            }

            /// <summary>
            /// The page node passed in by BuildSurveyPages, under which this node was added.
            /// </summary>
            public PageTreeNode ParentPage
            {
                get { return mParentPage; }
            }
        }

        protected class ChapterTreeNode : TreeNodeBase
        {
            private ExecuteChapter mChapter = null;


            /// <summary>
            /// Labeled with the chapter's full name, not shortened, and shown with icon 3.
            /// Double-clicking it does nothing because the handler only acts on page and question
            /// nodes.
            /// </summary>
            public ChapterTreeNode(ExecuteChapter inChapter)
            {
                mChapter = inChapter;
                this.Text = (inChapter.LogicChapter.Name);
                ImageIndex = 3;
                SelectedImageIndex = 3;
            }
        }

        #endregion
    }
}
