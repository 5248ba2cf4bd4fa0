/*
 * Base class for the rows of the question review list. It holds the question, its result answer,
 * the parent row and whether the row is editable, and it leaves display to subclasses through
 * BuildItem, which Refresh re-runs. UpdateBackColor gives the default answered colour.
 * SetAnswerCount is a hook that rows under a chapter override to adjust the chapter's count.
 */
using Microsoft.Win32;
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
  /// <summary>
  /// This class represents a collapasable item witin the <see cref="CollapsableList"/>
  /// that displays questions and chapters.
  /// </summary>
  public abstract class GenericAnswerListViewItem : CollapsableItem
  {

    /// <summary>
    /// Shown in place of a response when reading the answer throws.
    /// </summary>
    protected const string kErrorGetinAnswer = "[Error! could not load answer]";

    protected IResultAnswer mAnswer;
    protected IQuestion mQuestion;
    protected bool mEditable;
    protected GenericAnswerListViewItem mParent;

    /// <summary>
    /// Shared by every item and built once, from the Font of whichever item asks for it first.
    /// </summary>
    protected static Font sItalicFont;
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

    protected int? mQuestionWeight = null;

    /// <summary>
    /// These stay -1 unless a subclass sets them. Only topic rows set the topic index, and topic
    /// and result rows set the iteration.
    /// </summary>
    protected int mTopicIdx = -1;
    protected int mIterationID = -1;

    public GenericAnswerListViewItem(GenericAnswerListViewItem inParent)
    {
      mParent = inParent;
    }

    /// <summary>
    /// Gets/Sets the answer of this item.
    /// </summary>
    public IResultAnswer Answer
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

    public IQuestion Question
    {
      get
      {
        return mQuestion;
      }
    }

    public GenericAnswerListViewItem Parent
    {
      get
      {
        return mParent;
      }
    }

    /// <summary>
    /// Gets the topic index of this object. Only valid forResultAnswserListViewItem and TopicAnswerListViewItem objects.
    /// </summary>
    public int TopicIdx
    {
      get
      {
        return mTopicIdx;
      }
    }

    public bool Editable
    {
      get { return mEditable; }
    }

	  public int IterationID
	  {
		  get { return mIterationID; }
	  }


    /// <summary>
    /// Rebuilds this item.
    /// </summary>
    public virtual void Refresh()
    {
      BuildItem();
    }

    protected virtual void UpdateBackColor()
    {
      BackColor = Color.LightBlue;
    }

    /// <summary>
    /// Does nothing here; rows that sit under a chapter override it to add or remove one from the
    /// chapter's AnsweredCount.
    /// </summary>
    public virtual void SetAnswerCount(bool AddToCount)
    {
    }

    protected virtual void BuildItem()
    {
    }

  }

}
