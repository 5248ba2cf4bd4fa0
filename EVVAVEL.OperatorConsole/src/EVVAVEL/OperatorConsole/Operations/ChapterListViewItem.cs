/*
 * Shows a survey chapter as a bold, collapsible header row whose background shows whether anything
 * beneath it is answered. The two constructors differ only in whether the displayed name comes
 * from the chapter or from the caller. Question rows and nested chapter rows report changes
 * through AnsweredCount. Each chapter passes only its own switch between zero and non-zero on to
 * its parent chapter, so a change climbs the tree one level at a time.
 */
using System;
using System.Drawing;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Windows.Forms;
using SurveyToGo.SMC.UI;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ControlLib;

namespace EVVAVEL.OperatorConsole.Operations
{
  public class ChapterListViewItem : GenericAnswerListViewItem
  {

    protected IChapter mChapter;
    protected string mDisplayText;
    /// <summary>
    /// Number of answered children; a nested chapter adds one to this while it has any answers,
    /// however many it holds.
    /// </summary>
    protected int mAnsweredCount;

    public ChapterListViewItem(GenericAnswerListViewItem inParent, IChapter inChapter, bool inIsCollapsed, int inAnsweredCount) :
      base(inParent)
    {
      mChapter = inChapter;
      mEditable = false;
      mDisplayText = inChapter.Name;
      IsCollapsed = inIsCollapsed;
      mAnsweredCount = inAnsweredCount;

      IsCollapsable = true;

      BuildItem();
    }

    public ChapterListViewItem(GenericAnswerListViewItem inParent, IChapter inChapter, string inDisplayText, bool inIsCollaped, int inAnsweredCount) :
      base(inParent)
    {
      mChapter = inChapter;
      mEditable = false;
      IsCollapsable = true;
      mDisplayText = inDisplayText;
      IsCollapsed = inIsCollaped;
      mAnsweredCount = inAnsweredCount;

      BuildItem();
    }

    public bool HasValues
    {
      get
      {
        return (mAnsweredCount > 0);
      }
    }

    public int AnsweredCount
    {
      get
      {
        return mAnsweredCount;
      }
      set
      {

        bool updateParent = false;
        bool increase = false;

        if ((mAnsweredCount == 0) && (value > 0))
        {
          updateParent = true;
          increase = true;
        }
        else if ((mAnsweredCount != 0) && (value == 0))
        {
          updateParent = true;
          increase = false;
        }

        // The parent is adjusted before the new value is stored, so the tests above still compare
        // against the old count. For example, 0 to 3 adds one to the parent, 3 to 5 leaves it
        // alone, and 5 to 0 subtracts one.
        if (updateParent && (mParent != null) && (mParent is ChapterListViewItem))
        {
          ((ChapterListViewItem)mParent).AnsweredCount = ((ChapterListViewItem)mParent).AnsweredCount + (increase ? 1 : -1);
        }

        mAnsweredCount = value;
        UpdateBackColor();
        
      }
    }

    public IChapter Chapter
    {
      get
      {
        return mChapter;
      }
    }

    protected override void BuildItem()
    {
      SubItems.Clear();

      if (mChapter.Questions != null && mChapter.Questions.Count > 0)
      {
        // The +/- marker appears only when the chapter has questions to fold or unfold.
        Text = (IsCollapsed ? "+ " : "- ") + mDisplayText;
      }
      else
      {
        Text = mDisplayText;
      }

      UpdateBackColor();

      Font = new Font(Font, FontStyle.Bold);
    }


    protected override void UpdateBackColor()
    {
      int depth = mChapter.GetDepth(false) - 1;

      if (HasValues)
      {
        // Shades lighten by 50 per level and stop at 250. At depth 0 an answered chapter is green
        // 150 and an empty one is gray 100; at depth 2 they are green 250 and gray 200.
        int color = Math.Min(250, 150 + (50 * depth));
        BackColor = Color.FromArgb(0, color, 0);
      }
      else
      {
        int color = Math.Min(250, 100 + (50 * depth));
        BackColor = Color.FromArgb(color, color, color);
      }
    }

  }
}
