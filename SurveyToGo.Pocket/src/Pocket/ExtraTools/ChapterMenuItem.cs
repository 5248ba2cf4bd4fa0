/*
 * A menu item tied to an ExecuteChapter. It shows the chapter's translated name unless explicit
 * text is given, and exposes an IsGO flag for whoever handles the click. The Chapter and label
 * logic dereference mChapter, so the parameterless constructor must be followed by setting
 * ExecuteChapter before Chapter is read.
 */
using System.Windows.Forms;

using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Logic;

namespace SurveyToGo.Pocket.ExtraTools
{
    public class ChapterMenuItem : ToolStripMenuItem
    {
        ExecuteChapter mChapter;
        bool mIsGO;

        public ChapterMenuItem()
        {
        }

        public ChapterMenuItem(ExecuteChapter inChapter, bool inIsGO)
            : this(inChapter, null, inIsGO)
        {
        }

        public ChapterMenuItem(ExecuteChapter inChapter, string inText, bool inIsGO)
        {
            mChapter = inChapter;
            mIsGO = inIsGO;
            // BuildItem runs first so that a non-null inText overrides the translated name. It
            // needs a non-null chapter.
            BuildItem();
            if (inText != null)
            {
                Text = inText;
            }
        }

        public bool IsGO
        {
            get
            {
                return mIsGO;
            }
        }

        public Chapter Chapter
        {
            get
            {
                return mChapter.LogicChapter;
            }
        }

        public ExecuteChapter ExecuteChapter
        {
            get
            {
                return mChapter;
            }
            set
            {
                // Replacing the chapter does not rebuild the text, so the label keeps the name set
                // at construction.
                mChapter = value;
            }
        }

        protected void BuildItem()
        {
            Text = mChapter.LogicChapter.TranslateName;
        }
    }
}
