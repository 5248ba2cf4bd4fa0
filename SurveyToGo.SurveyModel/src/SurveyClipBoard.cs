/* SurveyClipboard class
 * 
 * SurveyClipboard is a helper class to SurveyEngine, that holds a local clipboard for SO.
 * It can be used in other environments,
 * but since it's strongly connected to class SurveyObject, it was better to keep it in the vicinity.
 **/

using System;
using System.Collections.Generic;

using SurveyToGo.Logic;

namespace SurveyToGo.SurveyModel
{
  /// <summary>
  /// One clipboard of survey objects, remembering the engine they came from and whether they were
  /// cut.
  /// </summary>
  public class SurveyClipBoard
  {
    #region Protected fields
    protected List<SurveyObject> mItems;
    protected Question[] mQuestions;
    protected Chapter[] mChapters;
    protected bool mAfterCut;
    protected SurveyEngine mOwner;
    #endregion

    #region Events & Handlers
    public delegate void SurveyClipBoardEventHandler(bool inAfterCut, SurveyObject[] inItems);

    //All clipboard events are sent through an event just so the classes can subscribe to it.
    public event SurveyClipBoardEventHandler ItemPasted;

    /// <summary>
    /// Clears the clipboard after a cut only when someone is subscribed; with no subscriber, cut
    /// items stay and can be pasted again.
    /// </summary>
    protected void OnItemPasted()
    {
      if (this.ItemPasted != null)
      {
        // Send the list of the pasted items as an event param.
        this.ItemPasted(mAfterCut, mItems.ToArray());
        // Cancel the cut
        this.CancelCut();
      }
    }
    #endregion

    #region Public functions
    /// <summary>
    /// A logical function that indicates whether there are any Questions in the Clipboard.
    /// </summary>
    public bool HasQuestions
    {
      get
      {
        return (this.GetOnly<Question>().Count > 0);
      }
    }

    /// <summary>
    /// A logical function that indicates whether there are any Chapters in the Clipboard.
    /// </summary>
    public bool HasChapters
    {
      get
      {
        return (this.GetOnly<Chapter>().Count > 0);
      }
    }

    /// <summary>
    /// True only after Clear; a copied empty list counts as not empty.
    /// </summary>
    public bool IsEmpty
    {
      get { return mItems == null; }
    }

    /// <summary>
    /// Copies objects from a given survey to its local clipboard.
    /// </summary>
    public void CopyItems(List<SurveyObject> inItems, SurveyEngine inOwner)
    {
      // Don't forget to cancel a yet not-pasted cut.
      this.CancelCut();
      // Save SO list
      mItems = inItems;
      // Inforce recalculation
      mQuestions = null;
      // Cached sorted arrays must be dropped whenever the item list changes.
      mChapters = null;
      // Save the copied survey
      mOwner = inOwner;
    }

    /// <summary>
    /// Cuts objects from a given survey to its local clipboard.
    /// </summary>
    public void CutItems(List<SurveyObject> inItems, SurveyEngine inOwner)
    {
      // Make a copy
      this.CopyItems(inItems, inOwner);
      // Raise the cut flag
      mAfterCut = true;
    }

    /// <summary>
    /// Pastes the list of objects in the clipboard to a given survey, using its local clipboard.
    /// </summary>
    public List<SurveyObject> PasteItems()
    {
      // Handle the data to be pasted.
      List<SurveyObject> ItemsToPaste = mItems;
      // Call the paste event if there were items that were pasted
      if (mItems != null)
      {
        // Takes the list before raising the event, since a pasted cut clears mItems.
        OnItemPasted();
      }
      return ItemsToPaste;
    }

    public SurveyEngine Owner
    {
      get { return mOwner; }
    }

    /// <summary>
    /// Indicates whether this clipboard holds objects that were cut.
    /// </summary>
    public bool AfterCut
    {
      get { return mAfterCut; }
    }

    /// <summary>
    /// Returns an array of items in the clipboard.
    /// </summary>
    public SurveyObject[] Items
    {
      // Throws when the clipboard is empty.
      get { return mItems.ToArray(); }
    }

    /// <summary>
    /// Returns only the questions in the clipboard, sorted by their indexes.
    /// </summary>
    public Question[] Questions
    {
      get
      {
        if (this.mQuestions == null)
        {
          List<Question> list = this.GetOnly<Question>();
          list.Sort(CompareQuestions);
          this.mQuestions = list.ToArray();
        }
        return this.mQuestions;
      }
    }


    private static int CompareQuestions(Question x, Question y)
    {
      // Subtraction comparer; fine while indexes stay small enough not to overflow.
      return x.mIdx - y.mIdx;
    }
    
    private static int CompareChapters(Chapter x, Chapter y)
    {
      return x.Idx - y.Idx;
    }

    /// <summary>
    /// Returns only the Chapters in the clipboard, sorted by their indexes.
    /// </summary>
    public Chapter[] Chapters
    {
      get
      {
        if (this.mChapters == null)
        {
          List<Chapter> list = this.GetOnly<Chapter>();
          list.Sort(CompareChapters);
          this.mChapters = list.ToArray();
        }
        return this.mChapters;
      }
    }

    protected List<T> GetOnly<T>() where T : class
    {
      List<T> ListToReturn = new List<T>();
      if(mItems != null)
      {
        foreach (SurveyObject SO in mItems)
        {
          T item = SO as T;
          if (item != null)
          {
            ListToReturn.Add(item);
          }
        }
      }

      return ListToReturn;
    }

    /// <summary>
    /// Cancels the cut flag and clears the clipboard
    /// </summary>
    public void CancelCut()
    {
      if (this.mAfterCut)
      {
        this.Clear();
      }
    }

    /// <summary>
    /// Checks if the local clipboard belongs to a given SurveyEngine
    /// </summary>
    /// <param name="inChecker"></param>
    /// <returns></returns>
    public bool IsOwner(SurveyEngine inChecker)
    {
      // Compares by reference, so an equal but different engine is not the owner.
      return ReferenceEquals(inChecker, mOwner);
    }

    /// <summary>
    /// Clears the clipboard anyway, without checking the survey that owns it.
    /// </summary>
    public void ClearAnyway()
    {
      this.Clear();
    }

    /// <summary>
    /// Clears a clipboard that belongs only to a given SurveyEngine
    /// </summary>
    public void Clear(SurveyEngine inOwner)
    {
      if (this.IsOwner(inOwner))
      {
        this.Clear();
      }
    }
    #endregion

    #region Protected functions
    /// <summary>
    /// Clears the clipboard.
    /// </summary>
    protected void Clear()
    {
      // Caches are cleared with the items so Questions and Chapters cannot return stale arrays.
      mItems    = null;
      mChapters = null;
      mQuestions = null;
      mAfterCut  = false;
    }
    #endregion
  }
}
