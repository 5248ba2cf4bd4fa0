/*
 * Menu item bound to an ExecuteChapter and labelled with the chapter's translated name, unless
 * explicit text is passed in. The parameterless form has no chapter and an empty label.
 */
using System.Windows.Forms;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Logic;

namespace SurveyToGo.QuestionsGUI
{
    public class ChapterMenuItem : MenuItem
    {
        private ExecuteChapter mChapter;

        //--------------------------------------------------
        public ChapterMenuItem()
        {

        }
        //--------------------------------------------------
        public ChapterMenuItem(ExecuteChapter inChapter)
            : this(inChapter, null)
        {

        }
        //--------------------------------------------------
        public ChapterMenuItem(ExecuteChapter inChapter, string inText)
        {
            mChapter = inChapter;
            BuildItem();
            // Explicit text replaces the translated name that BuildItem set.
            if (inText != null)
            {
                this.Text = inText;
            }
        }



//--------------------------------------------------
        public Chapter Chapter
        {
            get
            {
                // Returns null when no chapter is set, rather than failing on mChapter.
                if (mChapter == null)
                {
                    return null;
                }
                return mChapter.LogicChapter;
            }
        }

        //--------------------------------------------------
        public ExecuteChapter ExecuteChapter
        {
            set
            {
                // Setting the chapter does not relabel the item; Text keeps what construction set.
                mChapter = value;
            }
            get
            {
                return mChapter;
            }
        }

        //--------------------------------------------------
        protected void BuildItem()
        {
            if (mChapter != null)
            {
                this.Text = mChapter.LogicChapter.TranslateName;
            }
        }
    }
}
