/*
 * Models one chapter of a survey as a node in a tree of chapters and questions, with most of its
 * settings packed into two bit-flag words (mLogicFlags and mRenderFlags) beside plain fields. The
 * column constants, sTypes and sNames describe a 26-column row that GetColumnData and
 * SetColumnData read and write by index, which is how the SurveyObject base moves a chapter to and
 * from a DataSet. Child chapters load lazily: LoadNestedCollections keeps the DataSet, and the
 * Chapters getter builds the collection on first access. Paths, depths and the scoring, report and
 * iteration chapters are found by walking up through Parent and are cached in fields. The
 * iteration helpers turn a scale or a maximum count into the iteration IDs that GetAllQuestions
 * uses to repeat a subtree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;



namespace SurveyToGo.Logic
{
  //********************************************************
  //
  /// <summary>
  /// Chapter Class
  /// Represents a Chapter in the survey 
  /// </summary>
  public class Chapter : SurveyObject
  {
    #region fields
    //------------------------------------------------------
    //
    //  Fields
    //
    //------------------------------------------------------
    public const string kStrDefChapterName = "[Main Chapter]";
    /// <summary>
    /// Default description of every new chapter through mDescription; its line breaks are written
    /// as \n\r, a newline followed by a carriage return.
    /// </summary>
    protected const string kStrDefChapterDesc = "This is the root chapter of all the questions/sub-chapters in the survey,\n\rYou can not remove this chapter, and all questions/chapters must be under this chapter.\n\rYou can modify its properties (name, description, text etc.)";

    /// <summary>
    /// Column indexes into the persisted row. Each constant must match the position of the same
    /// column in sTypes and sNames, because GetColumnData, SetColumnData, GetColumnName and
    /// GetColumnType all use one index for all three. A new column needs a constant here, an entry
    /// at the same position in both arrays, and a case in both switches.
    /// </summary>
    private const int c_IDIdx = 0;
    private const int c_NameIdx = 1;
    private const int c_SurveyIDIdx = 2;
    private const int c_DeletedIdx = 3;
    private const int c_ParentIDIdx = 4;
    private const int c_LogicFlagsIdx = 5;
    private const int c_RenderFlagsIdx = 6;
    private const int c_DescriptionIdx = 7;
    private const int c_TextIdx = 8;
    private const int c_ExtraBool1Idx = 9;
    private const int c_ExtraBool2Idx = 10;
    private const int c_ExtraInt1Idx = 11;
    private const int c_ExtraInt2Idx = 12;
    private const int c_IdxIdx = 13;
    private const int c_TextHTMLIdx = 14;
    private const int c_CommentIdx = 15;
    private const int c_WeightIdx = 16;
    private const int c_ScoreNameIdx = 17;
    private const int c_ReportCategoryIdx = 18;
    private const int c_ReportTitleIdx = 19;
    private const int c_MaxIterationIdx = 20;
    private const int c_ListSourceIdIdx = 21;
    private const int c_TextPanelHeightIdx = 22;
    private const int c_RTFTextIdx = 23;
    private const int c_RandomGroupIdx = 24;
    private const int c_IsActiveIdx = 25;

    /// <summary>
    /// Column types in index order, 26 entries. LogicFlags and RenderFlags are uint here, and
    /// SetColumnData converts them with Convert.ToUInt32 rather than casting.
    /// </summary>
    private static Type[] sTypes = new Type[] { typeof(int), typeof(string), typeof(Guid), typeof(int), typeof(int), typeof(uint), typeof(uint), typeof(string), typeof(string), typeof(bool), typeof(bool), typeof(int), typeof(int), typeof(int), typeof(string), typeof(string), typeof(int), typeof(string), typeof(string), typeof(string), typeof(int), typeof(int), typeof(int), typeof(string), typeof(int), typeof(bool) };
    /// <summary>
    /// Column names in the same order as sTypes. GetNumOfCols returns this array's length, so both
    /// arrays must stay the same length.
    /// </summary>
    private static string[] sNames = new string[] { "ID", "Name", "SurveyID", "Deleted", "ParentID", "LogicFlags", "RenderFlags", "Description", "Text", "ExtraBool1", "ExtraBool2", "ExtraInt1", "ExtraInt2", "Idx", "TextHTML", "Comment", "Weight", "ScoreName", "ReportCategory", "ReportTitle", "MaxIteration", "ListSourceId", "TextPanelHeight", "RTFText", "RandomGroup", "IsActive" };

    //var
    protected int mID = -1;
    /// <summary>
    /// -1 means no parent; Init assigns it from the parent's ID, and the parent's ID setter
    /// rewrites it on loaded children.
    /// </summary>
    protected int mParentID = -1;
    /// <summary>
    /// Kept as an int, 0 or 1, because that is the type of the Deleted column; the Deleted property
    /// converts to and from bool.
    /// </summary>
    internal int mDeleted = 0;
    protected int mIdx = -1;

    /// <summary>
    /// Every chapter starts with the root's default name and description until they are set.
    /// </summary>
    protected string mName = Chapter.kStrDefChapterName;
    
    protected Guid mSurveyID = Guid.Empty;
    protected uint mLogicFlags = 0; //do not use RandomizeQuestions
    protected uint mRenderFlags = 5;
    protected string mDescription = Chapter.kStrDefChapterDesc;

    
    protected string mText = string.Empty;
    protected string mTextHTML = string.Empty;
    protected string mComment = string.Empty;
    protected string mScoreName = string.Empty;

    protected int mWeight = 0;

    protected bool mExtraBool1 = false;
    /// <summary>
    /// These starting values match the CodeGenDefaultValue attributes on the matching properties:
    /// true, -1 and 0.
    /// </summary>
    protected bool mExtraBool2 = true;
    protected int mExtraInt1 = -1;
    protected int mExtraInt2 = 0;
    

    /// <summary>
    /// Null until Load, LoadNestedCollections or InitChapters builds it; the Chapters getter runs
    /// the delayed load when needed.
    /// </summary>
    protected Chapters mChapters;
    /// <summary>
    /// Built on the first read of Questions, or replaced by InitQuestions.
    /// </summary>
    protected Questions mQuestions;

    protected string mReportCategory = string.Empty;
    protected string mReportTitle = string.Empty;

    /// <summary>
    /// -1 means unset for both. HasIteration is true as soon as either is not -1.
    /// </summary>
    protected int mMaxIteration = -1;
    protected int mListSourceId = -1;

    /// <summary>
    /// Doubles as the panel height mode: -1 to -7 are cast to ePanelHeight, and a value of 0 or
    /// more is a custom height when the custom bit in mRenderFlags is set.
    /// </summary>
    protected int mTextPanelHeight = -1;

    protected string mRTFText = string.Empty;

    protected int mRandomGroup = -1;

    protected bool mIsActive       = true;
	
    /// <summary>
    /// False until the child collection is ready; while false, each Chapters read calls Load.
    /// </summary>
    private bool mLoaded;
    /// <summary>
    /// Held only between LoadNestedCollections and the delayed Load, which sets it back to null
    /// after reading it.
    /// </summary>
    private DataSet mDataSet;

    /// <summary>
    /// Set by Init; the Chapter(Survey) constructor leaves the parent null.
    /// </summary>
    internal Chapter mParent;
    internal Survey mSurvey;

    protected string mInvalidError = string.Empty;

	  /// <summary>
	  /// Cache for IsNoClearAnswerWhenGoingBack; no value means not yet computed.
	  /// </summary>
	  private bool? mCalcIsNoClearAnswerWhenGoingBack;

    /// <summary>
    /// Cache for GetIterationChapter. The flag is left false in DesignMode, so the chapter is found
    /// again on every call while the survey is being edited.
    /// </summary>
    private Chapter mIterationChapter;
    private bool mIterationChapterSet;
    /// <summary>
    /// Cache for IterationScale, filled by looking up ListSourceId.
    /// </summary>
    private SurveyScale mIterationScale;
    #endregion

    #region 'Auto Gen - No Comments'

    /// <summary>
    /// Inserted between the parent's path and this chapter's name in FullPath; changing it through
    /// PathDelimeter clears this chapter's cached paths.
    /// </summary>
    [CodeGen]
    string mPathDelimeter = ">";

    /// <summary>
    /// The cached path strings below use null to mean not yet computed, and each one is filled on
    /// first read from the parent's value.
    /// </summary>
    [CodeGen]
    string mFullPath;
    [CodeGen]
    string mFullPathExcludingRoot;
    [CodeGen]
    string mReportFullPath;
    [CodeGen]
    string mReportFullPathExcludingRoot;
    /// <summary>
    /// Cache for ScoringChapter. The flag is cleared by ClearScoringChapterSet and left false in
    /// DesignMode.
    /// </summary>
    [CodeGen]
    Chapter mScoringChapter;
    [CodeGen]
    bool mScoringChapterSet;
    /// <summary>
    /// Null means ReportChapter has not been computed yet.
    /// </summary>
    [CodeGen]
    Chapter mReportChapter;
    /// <summary>
    /// Joins report names in ReportFullPath and ReportFullPathExcludingRoot.
    /// </summary>
    [CodeGen]
    string mReportPathDelimeter = "@_@";
    /// <summary>
    /// -1 means not yet computed, for Depth and for ReportDepth below.
    /// </summary>
    [CodeGen]
    int mDepth = -1;
    [CodeGen]
    int mReportDepth = -1;
    #endregion

    //*******************************************************
    //
    #region constructors
    //------------------------------------------------------
    //
    //  Constructors
    //
    //------------------------------------------------------
    public Chapter()
    {
    }

    /// <summary>
    /// Root constructor: ID 0 is what makes IsRoot true. The parent stays null and ParentID stays
    /// -1.
    /// </summary>
    public Chapter(Survey inSurvey)
    {
      mID = 0;
      Init(inSurvey, null);
    }

    /// <summary>
    /// Child constructor: takes the survey from the parent and inherits its RightAlign bit; ID
    /// stays -1 until it is assigned.
    /// </summary>
    public Chapter(Chapter inParent)
    {
      Init(inParent.Survey, inParent);
    }
    #endregion

    //*******************************************************
    //
    #region methods
    //------------------------------------------------------
    //
    //  Methods
    //
    //------------------------------------------------------
    internal IEnumerable<QuestionInfo> GetAllQuestions(int inCurrIteration)
    {
      // Yields lazily, so nothing runs until the caller enumerates. This chapter's own questions
      // come first, tagged with inCurrIteration, and then each child's subtree in collection
      // order.
      foreach (Question quest in Questions)
      {
        yield return new QuestionInfo(quest, this, inCurrIteration);
      }
      foreach (Chapter child in Chapters)
      {
        if (child.HasIteration)
        {
          // Each iterating child walks its whole subtree once per iteration ID, and each question
          // comes back tagged with that ID; a child with no iteration passes on the current ID.
          int[] itters = child.GetIterations();
          // Example: a child with IterateToMax and MaxIteration 3 yields its whole subtree three
          // times, with the questions tagged 0, then 1, then 2.
          for (int j = 0; j < itters.Length; j++)
          {
            int it = itters[j];
            foreach (QuestionInfo info in child.GetAllQuestions(it))
            {
              yield return info;
            }
          }
        }
        else
        {
          foreach (QuestionInfo info in child.GetAllQuestions(inCurrIteration))
          {
            yield return info;
          }
        }
      }
    }

    public bool IsNoClearAnswerWhenGoingBack
    {
      get
      {
        // Computed on the first read and then kept. The result is true if this chapter's own flag
        // is set or if the parent's cached result is true, so any flagged ancestor counts. The
        // DoNotClearAnswerWhenGoingBack setter does not reset this cache, so changing the flag
        // after the first read leaves the stored answer as it was.
        if (!mCalcIsNoClearAnswerWhenGoingBack.HasValue || mCalcIsNoClearAnswerWhenGoingBack == null)
        {
          mCalcIsNoClearAnswerWhenGoingBack = DoNotClearAnswerWhenGoingBack ||
            (Parent != null && Parent.IsNoClearAnswerWhenGoingBack);
        }
        return mCalcIsNoClearAnswerWhenGoingBack.Value;
      }
    }

    [CodeGen]
    public bool EffectiveRTL
    {
      get
      {
        bool effectiveRTL = false;
        // With DoNotUseSurveyRTL set, the chapter's own RightAlign bit decides. Otherwise the
        // survey's IsRTL decides, which requires mSurvey to be set.
        if (DoNotUseSurveyRTL)
        {
          effectiveRTL = RightAlign;
        }
        else
        {
          effectiveRTL = mSurvey.IsRTL;
        }
        return effectiveRTL;
      }
    }

    public Chapter Clone()
    {
      return Clone(null);
    }

    public Chapter Clone(Chapter myCopy)
    {
      return Clone(myCopy, true);
    }
    
    public Chapter Clone(Chapter myCopy, bool inWithNested)
    {
      // With no target, a new chapter is created under this chapter's parent, so it takes that
      // parent's survey and RightAlign bit.
      if (myCopy == null)
      {
        myCopy = new Chapter(mParent);
      }
      // The target's ID, parent ID and survey ID are saved before CopyFields and written back
      // afterwards, so the target keeps its own identity and place whatever CopyFields overwrote.
      // Writing ID and SurveyID back through their setters also pushes them to the target's
      // children.
      int newID = myCopy.ID;
      int newParentID = myCopy.mParentID;
      Guid newSurveyID = myCopy.SurveyID;

      CopyFields(myCopy);

      myCopy.SurveyID = newSurveyID;
      myCopy.ID = newID;
      myCopy.mParentID = newParentID;

      return myCopy;
    }

    protected void Init(Survey inSurvey, Chapter inParent)
    {
      // Ties the chapter to its survey and parent. mDeleted follows the survey's Deleted state,
      // and a child starts with its parent's RightAlign bit while a root starts with it cleared.
      mSurveyID = inSurvey.ID;
      mSurvey = inSurvey;
      mDeleted = inSurvey.Deleted ? 1 : 0;
      mParent = inParent;
      mParentID = (inParent != null) ? inParent.ID : -1;
      RightAlign = (inParent != null) ? inParent.RightAlign : false ;
    }

    /// <summary>
    /// Each of the logic-flag properties reads or writes a single eMaskChapterLogic bit of
    /// mLogicFlags through Utils.IsFlagSet and Utils.UpdateFlags. They all share one word, which
    /// LogicFlags exposes and the LogicFlags column stores.
    /// </summary>
    [CodeGen]
    public bool DoNotClearAnswerWhenGoingBack
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.DoNotClearAnswerWhenGoingBack); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.DoNotClearAnswerWhenGoingBack, value); }
    }
    [CodeGen]
    public bool Randomed
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.Randomed); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.Randomed, value); }
    }
    [CodeGen]
    public bool IterationSourceIsScale
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.IterationSourceIsScale); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.IterationSourceIsScale, value); }
    }
    [CodeGen]
    public bool IterationIDIsScaleCoding
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.IterationIDIsScaleCoding); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.IterationIDIsScaleCoding, value); }
    }
    [CodeGen]
    public bool RandomizeIterations
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.RandomizeIterations); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.RandomizeIterations, value); }
    }
    [CodeGen]
    public bool UseIterationEntranceRule
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.UseIterationEntranceRule); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.UseIterationEntranceRule, value); }
    }
    [CodeGen]
    public bool DoNotIncludeChapterInChapterUIPath
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.DoNotIncludeChapterInChapterUIPath); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.DoNotIncludeChapterInChapterUIPath, value); }
    }
    [CodeGen]
    public bool IterateToMax
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.IterateToMax); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.IterateToMax, value); }
    }
    [CodeGen]
    public bool UseIterationEngine
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.UseIterationEngine); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.UseIterationEngine, value); }
    }
    [CodeGen]
    public bool DoNotIncludeIteartionName
    {
      get
      {
        return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.DoNotIncludeIteartionName);
      }
      set
      {
        Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.DoNotIncludeIteartionName, value);
      }
    }
    [CodeGen]
    public bool PrintOnlyOneOfIteration
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.PrintOnlyOneOfIteration); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.PrintOnlyOneOfIteration, value); }
    }
    /// <summary>
    /// Gets or sets the random group.
    /// </summary>
    /// <value>
    /// The random group.
    /// </value>
    public int RandomGroup
    {
      get
      {
        return mRandomGroup;
      }
      set
      {
        mRandomGroup = value;
      }
    }

    [CodeGenDefaultValue(true)]
    public bool IsActive
    {
      get { return mIsActive; }
      set { mIsActive = value; }
    }
    
    [CodeGenDefaultValue("")]
    public string RTFText
    {
      get
      {
        return mRTFText;
      }
      set
      {
        mRTFText = value;
      }
    }
    [CodeGen]
    public ePanelHeight INTERNALQuestionPanelHeightMode
    {
      get
      {
        // TextPanelHeight carries the mode. With the custom bit set and a height of 0 or more, the
        // mode is Custom. A value from -1 to -7 is cast straight to ePanelHeight, and anything
        // else, such as -8 or a positive height without the bit, reads as Inherit. Example: -3
        // without the bit gives (ePanelHeight)(-3).
        ePanelHeight mode = ePanelHeight.Inherit;
        if (INTERNALUseCustomQPanelHeight && TextPanelHeight >= 0)
        {
          mode = ePanelHeight.Custom;
        }
        else if ((TextPanelHeight < 0) && (TextPanelHeight > -8))
        {
          mode = (ePanelHeight)TextPanelHeight;
        }
        return mode;
      }
      set
      {
        // The assignment inside the condition sets the custom bit to whether the new mode is
        // Custom and then tests that result. Custom resets the height to 0, and any other mode
        // stores its own enum value as the height, which the getter casts back.
        if (INTERNALUseCustomQPanelHeight = (value == ePanelHeight.Custom))
        {
          TextPanelHeight = 0;
        }
        else
        {
          TextPanelHeight = (int)(value);
        }
      }
    }
    /// <summary>
    /// Raw bit 128 of mRenderFlags, written with the same helpers as the enum-based render flags;
    /// the next three properties use raw bits 256, 512 and 1024 of the same word.
    /// </summary>
    [CodeGen]
    public bool INTERNALUseCustomQPanelHeight
    {
      get { return Utils.IsFlagSet(this.mRenderFlags, 128); }
      set
      {
        Utils.UpdateFlags(ref this.mRenderFlags, 128, value);
      }
    }
    [CodeGen]
    public bool INTERNALDontUseRTF
    {
      get { return Utils.IsFlagSet(this.mRenderFlags, 256); }
      set { Utils.UpdateFlags(ref this.mRenderFlags, 256, value); }
    }

    [CodeGen]
    public bool INTERNALHasRTF
    {
      get { return Utils.IsFlagSet(this.mRenderFlags, 512); }
      set { Utils.UpdateFlags(ref this.mRenderFlags, 512, value); }
    }
    [CodeGen]
    public bool DoNotUseSurveyRTL
    {
      get { return Utils.IsFlagSet(this.mRenderFlags, 1024); }
      set { Utils.UpdateFlags(ref this.mRenderFlags, 1024, value); }
    }
    
    [CodeGen]
    public int ParentID
    {
      get { return mParentID; }
    }

    public int ID
    {
      get { return mID; }
      set
      {
        // The new ID is pushed into the parent ID of each child chapter and the ChapterID of each
        // question before it is stored, so rows saved later still point at this chapter. Once
        // mChapters exists, reading Chapters can still run the delayed load, so children waiting
        // in the stored DataSet are loaded and updated too. SetColumnData writes mID directly and
        // skips all of this.
        if (mChapters != null)
        {
          foreach (Chapter child in Chapters)
          {
            child.mParentID = value;
          }
        }

        if (mQuestions != null)
        {
          foreach (Question child in Questions)
          {
            child.ChapterID = value;
          }
        }
        mID = value;
      }
    }

    public int Idx
    {
      get { return mIdx; }
      set
      {
        // value -1 ok
        if (mIdx != value)
        {
          mIdx = value;
        }
      }
    }


    [CodeGen]
    public string InvalidError
    {
      get
      {
        return this.mInvalidError;
      }
      set
      {
        this.mInvalidError = value;
      }
    }

    [CodeGenDefaultValue(Chapter.kStrDefChapterName)]
    public string Name
    {
      get { return mName; }
      set 
      {
        mName = value;
      }
    }

    public Guid SurveyID
    {
      get { return mSurveyID; }
      set
      {
        //do it for all children too
        foreach (Chapter child in Chapters)
        {
          child.SurveyID = value;
        }
        mSurveyID = value;
      }
    }

    [CodeGenDefaultValue(false)]
    public bool Deleted
    {
      // Convert.ToBoolean treats any non-zero stored value as true; the setter stores 0 or 1,
      // widened from Int16 to int.
      get { return Convert.ToBoolean(mDeleted); }
      set { mDeleted = Convert.ToInt16(value); }
    }

    [CodeGenDefaultValue((uint)0)]
    public uint LogicFlags
    {
      get { return mLogicFlags; }
      set { mLogicFlags = value; }
    }

    /// <summary>
    /// Gets or sets the render flags.
    /// </summary>
    /// <value>
    /// The render flags.
    /// </value>
    [CodeGenDefaultValue((uint)5)]
    public uint RenderFlags
    {
      get { return mRenderFlags; }
      set { mRenderFlags = value; }
    }

    [CodeGenDefaultValue(Chapter.kStrDefChapterDesc)]
    public string Description
    {
      get { return mDescription; }
      set { mDescription = value; }
    }
    [CodeGenDefaultValue("")]
    public string Text
    {
      get { return mText; }
      set { mText = value; }
    }
    [CodeGenDefaultValue("")]
    [CodeGen( false , NotOnPlatform = eCodeGenPlatform.PocketPC)]
    public string TextHTML
    {
      get { return mTextHTML; }
      // Null is stored as an empty string here, as in Comment and ScoreName.
      set { mTextHTML = (value == null) ? string.Empty : value; }
    }
   
    [CodeGenDefaultValue("")]
    public string Comment
    {
      get { return mComment; }
      set { mComment = (value == null) ? string.Empty : value; }
    }

    [CodeGenDefaultValue("")]
    public string ScoreName
    {
      get { return mScoreName; }
      set { mScoreName = (value == null) ? string.Empty : value; }
    }

    [CodeGenDefaultValue(0)]
    public int Weight
    {
      get { return mWeight; }
      set { mWeight = value; }
    }

    [CodeGen]
    public int OldWeight
    {
      get 
      {
        // mWeight has two roles. For a scoring category it shows up as CatWeight and OldWeight is
        // 0; otherwise OldWeight returns it and CatWeight is 0. Example: mWeight 5 on a plain
        // chapter gives OldWeight 5 and CatWeight 0.
        return (IsScoringCatagory) ? 0 : mWeight;        
      }
    }
    [CodeGen]
    public int CatWeight
    {
      get
      {
        return (IsScoringCatagory) ? mWeight : 0;
      }
    }

    [CodeGenDefaultValue(false)]
    public bool ExtraBool1
    {
      get { return mExtraBool1; }
      set { mExtraBool1 = value; }
    }

    /// <summary>
    /// Gets or sets the extra boolean 2.
    /// </summary>
    /// <value><c>true</c> if [extra bool2]; otherwise, <c>false</c>.</value>
    [CodeGenDefaultValue(true)]
    public bool ExtraBool2
    {
      get { return mExtraBool2; }
      set { mExtraBool2 = value; }
    }
    [CodeGenDefaultValue(-1)]
    public int ExtraInt1
    {
      get { return mExtraInt1; }
      set { mExtraInt1 = value; }
    }
    [CodeGenDefaultValue(0)]
    public int ExtraInt2
    {
      get { return mExtraInt2; }
      set { mExtraInt2 = value; }
    }
    [CodeGen]
    public string ReportTitle
    {
      get
      {
        return mReportTitle;
      }
      set
      {
        mReportTitle = value;
      }
    }

    [CodeGen]
    public bool HasIteration
    {
      get
      {
        // A chapter iterates when either a count or a list source is set. The IterationType setter
        // resets the unused one to -1, keeping this in step with the source flags.
        return (mMaxIteration != -1 || mListSourceId != -1);
      }
    }

    [CodeGenDefaultValue(-1)]
    public int MaxIteration
    {
      get
      {
        return mMaxIteration;
      }
      set
      {
        mMaxIteration = value;
      }
    }

    [CodeGenDefaultValue(-1)]
    public int ListSourceId
    {
      get
      {
        return mListSourceId;
      }
      set
      {
        mListSourceId = value;
      }
    }

    [CodeGenDefaultValue(-1)]
    public int TextPanelHeight
    {
      get
      {
        return mTextPanelHeight;
      }
      set
      {
        mTextPanelHeight = value;
      }
    }

    [CodeGen]
    public string ReportCategory
    {
      get
      {
        // Falls back to the chapter name while no category is stored. GetColumnData saves this
        // getter's value, so a chapter without a category is written with its name in the
        // ReportCategory column.
        string rep = mName;
        if (mReportCategory != string.Empty)
        {
          rep = mReportCategory;
        }
        return rep;
      }
      set
      {
        // The comparison is against the getter, not the field. Assigning the current name while no
        // category is stored changes nothing, and assigning an empty string brings the name
        // fallback back.
        if (ReportCategory != value)
        {
          mReportCategory = value;
        }
      }
    }
    public Chapter Parent
    {
      get { return mParent; }
    }
    public Survey Survey
    {
      get { return mSurvey; }
    }
    [CodeGen]
    public bool IsRoot
    {
      // Root status rests only on ID 0, which the Chapter(Survey) constructor assigns. Every
      // upward walk in this class stops here.
      get { return (this.ID == 0); }
    }
    public Chapter[] GetAllScoringChapters()
    {
      // Pre-order walk from this chapter: a chapter is added before its descendants, and the walk
      // keeps going below scoring chapters, so nested categories are returned too. Reading
      // Chapters on the way runs any delayed loads.
      ArrayList ioList = new ArrayList();
      this.InternalGetAllScoringChapters(ioList);
      return (Chapter[])ioList.ToArray(typeof(Chapter));
    }

    private void InternalGetAllScoringChapters(ArrayList ioList)
    {
      if (this.IsScoringCatagory)
      {
        ioList.Add(this);
      }
      foreach (Chapter chapter in this.Chapters)
      {
        chapter.InternalGetAllScoringChapters(ioList);
      }
    }

    public Chapter[] GetAllQAChapters(bool inJustTopLevel)
    {
      ArrayList ioList = new ArrayList();
      this.InternalGetAllQAChapters(ioList, inJustTopLevel);
      return (Chapter[])ioList.ToArray(typeof(Chapter));
    }

    private void InternalGetAllQAChapters(ArrayList ioList, bool inJustTopLevel)
    {
      // With inJustTopLevel, the walk stops at the first QAOnly chapter on each branch, so QA
      // chapters nested inside it are left out. Without it, every QAOnly chapter in the subtree is
      // returned in pre-order.
      if (this.QAOnly)
      {
        ioList.Add(this);
      }
      if (!inJustTopLevel || !this.QAOnly)
      {
        foreach (Chapter chapter in this.Chapters)
        {
          chapter.InternalGetAllQAChapters(ioList, inJustTopLevel);
        }
      }
    }
    public Chapters Chapters
    {
      get
      {
          // The first read after construction or after LoadNestedCollections runs the delayed
          // Load; with no stored DataSet, that only creates an empty collection.
          if (!this.mLoaded)
        {
          Load();
        }
        return mChapters;
      }
    }
    [CodeGen]
    public bool ScoreForUnanswered
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.ScoreForUnanswered); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.ScoreForUnanswered, value); }
    }
    [CodeGen]
    public bool RandomizeQuestions
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.RandomizeQuestions); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.RandomizeQuestions, value); }
    }
    [CodeGen]
    public bool RandomizeSubChapters
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.RandomizeSubChapters); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.RandomizeSubChapters, value); }
    }

    [CodeGen]
    public bool CyclicRandomizeSubChapters
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.CyclicRandomizeSubChapters); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.CyclicRandomizeSubChapters, value); }
    }

    [CodeGen]
    public bool CyclicRandomizeQuestions
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.CyclicRandomizeQuestions); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.CyclicRandomizeQuestions, value); }
    }

    [CodeGen]
    public bool DoNotRandom
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.DoNotRandom); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.DoNotRandom, value); }
    }

    [CodeGen]
    public bool DoNotShowToSurveyor
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.DoNotShowToSurveyor); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.DoNotShowToSurveyor, value); }
    }

    [CodeGen]
    public bool DoNotIncludeInReportHierarchy
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.DoNotIncludeInReportHierarchy); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.DoNotIncludeInReportHierarchy, value); }
    }
    
    [CodeGen]
    public bool ReportNameIsBlank
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.ReportNameIsBlank); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.ReportNameIsBlank, value); }
    }

    [CodeGen]
    public bool DoNotReport
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.DoNotReport); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.DoNotReport, value); }
    }
    [CodeGen]
    public bool DoNotReportAll
    {
      get
      {
        // True when this chapter or any ancestor up to the root has DoNotReport set; it is
        // recomputed on every read.
        return (this.IsRoot) ? this.DoNotReport : (this.DoNotReport || this.Parent.DoNotReportAll);
      }
    }

    [CodeGen]
    public bool RecalcOnReview
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.RecalcOnReview); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.RecalcOnReview, value); }
    }
    [CodeGen]
    public bool IsScoringCatagory
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.IsScoringCatagory); }
      set
      {
        // Changing the bit clears the cached ScoringChapter of this chapter and its built
        // descendants, because their nearest scoring ancestor may now be different.
        if (IsScoringCatagory != value)
        {
          Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.IsScoringCatagory, value);
          ClearScoringChapterSet();
        }
      }
    }

    public void ClearScoringChapterSet()
    {
      mScoringChapterSet = false;
      // Walks only child collections that are already built, through mChapters, so no delayed load
      // is started. Any exception thrown during the walk is caught and ignored.
      try
      {
      if (mChapters != null)
      {
        foreach (Chapter chap in mChapters)
        {
          chap.ClearScoringChapterSet();
        }
      }
      }
      catch
      {}
    }
    [CodeGen]
    public bool DoNotReview
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.DoNotReview); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.DoNotReview, value); }
    }
    [CodeGen]
    public bool ScoreCatHasWeight
    {
      get { return Utils.IsFlagSet(mLogicFlags, (uint)eMaskChapterLogic.ScoreCatHasWeight); }
      set { Utils.UpdateFlags(ref mLogicFlags, (uint)eMaskChapterLogic.ScoreCatHasWeight, value); }
    }
    /// <summary>
    /// These render properties use eMaskChapterRender bits of mRenderFlags, the word exposed as
    /// RenderFlags.
    /// </summary>
    [CodeGen]
    public bool StartsANewPage
    {
      get { return Utils.IsFlagSet(mRenderFlags, (uint)eMaskChapterRender.StartsANewPage); }
      set { Utils.UpdateFlags(ref mRenderFlags, (uint)eMaskChapterRender.StartsANewPage, value); }
    }

    [CodeGen]
    public bool RightAlign
    {
      get { return Utils.IsFlagSet(mRenderFlags, (uint)eMaskChapterRender.RightAlign); }
      set { Utils.UpdateFlags(ref mRenderFlags, (uint)eMaskChapterRender.RightAlign, value); }
    }
    [CodeGen]
    public bool DontRender
    {
      get { return Utils.IsFlagSet(mRenderFlags, (uint)eMaskChapterRender.DontRender); }
      set { Utils.UpdateFlags(ref mRenderFlags, (uint)eMaskChapterRender.DontRender, value); }
    }
    [CodeGen]
    public bool ShowInTOC
    {
      get { return Utils.IsFlagSet(mRenderFlags, (uint)eMaskChapterRender.ShowInTOC); }
      set { Utils.UpdateFlags(ref mRenderFlags, (uint)eMaskChapterRender.ShowInTOC, value); }
    }
    [CodeGen]
    public bool NotPrint
    {
      get { return Utils.IsFlagSet(mRenderFlags, (uint)eMaskChapterRender.NotPrint); }
      set { Utils.UpdateFlags(ref mRenderFlags, (uint)eMaskChapterRender.NotPrint, value); }
    }
    [CodeGen]
    public bool HideTextInPrint
    {
      get { return Utils.IsFlagSet(mRenderFlags, (uint)eMaskChapterRender.HideTextInPrint); }
      set { Utils.UpdateFlags(ref mRenderFlags, (uint)eMaskChapterRender.HideTextInPrint, value); }
    }
    [CodeGen]
    public bool QAOnly
    {
      get { return Utils.IsFlagSet(mRenderFlags, (uint)eMaskChapterRender.QAOnly); }
      set { Utils.UpdateFlags(ref mRenderFlags, (uint)eMaskChapterRender.QAOnly, value); }
    }

    [CodeGen]
    public bool IsQAAll
    {
      get
      {
        // True when this chapter or any ancestor has QAOnly set, recomputed on each read.
        return (this.IsRoot) ? this.QAOnly : (this.QAOnly || this.Parent.IsQAAll);
      }
    }
    public ArrayList GetAllSubChapters()
    {
      // Returns this chapter followed by each descendant in pre-order. Example: a root with
      // children A, which has child A1, and B gives root, A, A1, B. Delayed children are loaded
      // along the way.
      ArrayList retVal = new ArrayList();
      AddSubChapters(retVal);
      return retVal;
    }
    protected void AddSubChapters(ArrayList inList)
    {
      inList.Add(this);
      foreach (Chapter child in Chapters)
      {
        child.AddSubChapters(inList);
      }
    }
    public Questions Questions
    {
      get
      {
        // Created on first read from the survey's Questions and this chapter, so mSurvey must be
        // set before the first access.
        if (mQuestions == null)
        {
          mQuestions = new Questions(mSurvey.Questions, this);
        }
        return mQuestions;
      }
    }
    public void InitQuestions()
    {
      // Builds the collection from null instead of the survey's question collection, replacing any
      // existing one.
      mQuestions = new Questions(null, this);
    }
    public void InitChapters()
    {
      // Because mLoaded becomes true here, a DataSet stored by LoadNestedCollections is no longer
      // read by the Chapters getter.
      mChapters = new Chapters(this);
      mLoaded = true; //as if it is already loaded.
    }
    protected void Load()
    {
      Load(false);
    }

    protected void Load(bool inFullLoad)
    {
      // Starts from a fresh collection, replacing whatever mChapters held, and fills it from the
      // stored DataSet when there is one. A failed LoadFromDataSet throws before mLoaded is set
      // and leaves mDataSet in place, so the next Chapters read tries again.
      mChapters = new Chapters(this);
      if (mDataSet != null)
        if (!(mChapters.LoadFromDataSet(mDataSet, inFullLoad)))
        {
          throw new Exception("Delay Load failed on Chapters");
        }
      mLoaded = true;
      // The DataSet is dropped once read, so later Chapters reads return the collection without
      // loading again.
      mDataSet = null;
    }

    public override bool LoadNestedCollections(System.Data.DataSet inSet, bool inFullLoad, bool inIgnoreInactives)
    {
      // Keeps the DataSet for the delayed load and puts an empty collection in place. With
      // inFullLoad, the children load at once; otherwise they load on the first Chapters read. The
      // method returns true unless Load throws.
      mDataSet = inSet;
      mChapters = new Chapters(this);
      if (inFullLoad)
      {
        Load(true);
      }
      return true;
    }

    [CodeGen]
    public string PathDelimeter
    {
      get
      {
        return this.mPathDelimeter;
      }
      set
      {
        // Each chapter puts its own delimiter between its parent's path and its name. A change
        // therefore affects only the join at this level, and only this chapter's cached paths are
        // cleared.
        if (this.mPathDelimeter != value)
        {
          this.mPathDelimeter = value;
          this.mFullPathExcludingRoot = null;
          this.mFullPath = null;
        }
      }
    }

    [CodeGen]
    public string ReportPathDelimeter
    {
      get
      {
        return this.mReportPathDelimeter;
      }
      set
      {
        // Clears only this chapter's cached report paths, as with PathDelimeter.
        if (this.mReportPathDelimeter != value)
        {
          this.mReportPathDelimeter = value;
          this.mReportFullPathExcludingRoot = null;
          this.mReportFullPath = null;
        }
      }
    }

    [CodeGen]
    public int ReportDepth
    {
      get
      {
        // Cached after the first read. The root is 0, and each chapter adds 1 unless it is left
        // out of the report hierarchy. Example: root > A > B (left out) > C gives C a ReportDepth
        // of 2, while its Depth is 3.
        if (this.mReportDepth == -1)
        {
          if (this.IsRoot)
          {
            this.mReportDepth = 0;
          }
          else
          {
            this.mReportDepth = this.Parent.ReportDepth + (this.DoNotIncludeInReportHierarchy ? 0 : 1);
          }
        }
        return this.mReportDepth;
      }
    }

    [CodeGen]
    public Chapter ScoringChapter
    {
      get
      {
        // The nearest chapter at or above this one that is a scoring category, or null if none is
        // found; the root counts if it is flagged. In DesignMode the result is not marked as set,
        // so it is found again on every read.
        if (!mScoringChapterSet)
        {
          if (this.IsScoringCatagory)
          {
            this.mScoringChapter = this;
          }
          else
          {
            this.mScoringChapter = (this.IsRoot) ? null : this.Parent.ScoringChapter;
          }
          mScoringChapterSet = !DesignMode;
        }
        return this.mScoringChapter;
      }
      
    }

    [CodeGen]
    public Chapter ReportChapter
    {
      get
      {
        if (this.mReportChapter == null)
        {
          // A chapter left out of the report hierarchy reports under its nearest included
          // ancestor, and the root reports as itself. This cache is assigned only here.
          if (this.IsRoot || !this.DoNotIncludeInReportHierarchy)
          {
            this.mReportChapter = this;
          }
          else
          {
            this.mReportChapter = this.Parent.ReportChapter;
          }
        }
        return this.mReportChapter;
      }
    }
    public string GetReportName()
    {
      String s = string.Empty;
      // Empty when ReportNameIsBlank is set, except for scoring categories, which keep their
      // ReportCategory; that is the chapter name when no category is stored.
      if (!ReportNameIsBlank || IsScoringCatagory)
      {
        s = ReportCategory;
      }
      return s;
    }
    [CodeGen]
    public string ReportFullPath
    {
      get
      {
        if (this.mReportFullPath == null)
        {
          // Built from the parent's cached path. A chapter that is out of the hierarchy or has an
          // empty report name adds nothing and takes its parent's path. Otherwise it appends its
          // name after the report delimiter, with no delimiter when the parent's path is empty.
          // Example: root category "Main" and child "Food" give "Main@_@Food".
          if (!this.IsRoot)
          {
            string str = this.Parent.ReportFullPath;
            string name = this.GetReportName();
            if (this.DoNotIncludeInReportHierarchy || ((null == name) || (name == string.Empty)))
            {
              mReportFullPath = str;
            }
            else
            {
              mReportFullPath = ((str != string.Empty) ? (str + mReportPathDelimeter) : string.Empty) + name;
            }
          }
          else
          {
            this.mReportFullPath = this.GetReportName();
          }
        }
        return this.mReportFullPath;
      }      
    }

    [CodeGen]
    public string ReportFullPathExcludingRoot
    {
      get
      {
        if (this.mReportFullPathExcludingRoot == null)
        {
          // Same rules as ReportFullPath, except that the root contributes an empty string, so a
          // child of the root starts with its own name: "Food", then "Food@_@Fruit".
          if (!this.IsRoot)
          {
            string str = this.Parent.ReportFullPathExcludingRoot;
            string name = this.GetReportName();
            if (this.DoNotIncludeInReportHierarchy || ((null == name) || (name == string.Empty)))
            {
              mReportFullPathExcludingRoot = str;
            }
            else
            {
              mReportFullPathExcludingRoot = ((str != string.Empty) ? (str + this.mReportPathDelimeter) : string.Empty) + name;
            }
          }
          else
          {
            this.mReportFullPathExcludingRoot = string.Empty;
          }
        }
        return this.mReportFullPathExcludingRoot;
      }
    }

    [CodeGen]
    public int Depth
    {
      get
      {
        // Number of steps up to the root, cached after the first read: the root is 0 and its
        // children are 1.
        if (this.mDepth == -1)
        {
          if (this.IsRoot)
          {
            this.mDepth = 0;
          }
          else
          {
            this.mDepth = this.Parent.Depth + 1;
          }
        }
        return this.mDepth;
      }
    }

    [CodeGen]
    public string FullPath
    {
      get
      {
        if (this.mFullPath == null)
        {
          // Joins display names with this chapter's delimiter, e.g. "[Main Chapter]>Intro>Part 1"
          // under a root with the default name. The cached value is cleared only by PathDelimeter,
          // so a later rename does not change a path already built.
          if (!this.IsRoot)
          {
            string str = this.Parent.FullPath;
            this.mFullPath = ((str != string.Empty) ? (str + this.mPathDelimeter) : string.Empty) + this.Name;
          }
          else
          {
            this.mFullPath = this.Name;
          }
        }
        return this.mFullPath;
      }
    }

    [CodeGen]
    public string FullPathExcludingRoot
    {
      get
      {
        if (this.mFullPathExcludingRoot == null)
        {
          // The root contributes an empty string, so paths start at the first level below it, e.g.
          // "Intro>Part 1".
          if (!this.IsRoot)
          {
            string str = this.Parent.FullPathExcludingRoot;
            this.mFullPathExcludingRoot = ((str != string.Empty) ? (str + this.mPathDelimeter) : string.Empty) + this.Name;
          }
          else
          {
            this.mFullPathExcludingRoot = string.Empty;
          }
        }
        return this.mFullPathExcludingRoot;
      }
    }

    public bool SaveRoot(ref System.Data.DataSet ioSet)
    {
      // for root chapter, saves the survey parameters
      bool retVal = false;
      // Only the root writes anything, through a RootChapter wrapper around this chapter. For any
      // other chapter, the DataSet is left as it was and false is returned.
      if (IsRoot)
      {
        RootChapter rootChapter = new RootChapter(this);
        retVal = rootChapter.SaveToDataSet(ref ioSet);
      }
      return retVal;
    }
    public override bool SaveNestedCollections(ref System.Data.DataSet ioSet)
    {
      // Reads Chapters, so children still waiting in a delayed DataSet are loaded before they are
      // saved.
      return this.Chapters.SaveToDataSet(ref ioSet);
    }

    public override string ToString()
    {
      return mName;
    }

    public Object[] GetIdAndText()
    {
      // Two-element pair of ID then Name.
      Object[] retVal = new Object[2];
      retVal[0] = this.ID;
      retVal[1] = this.Name;
      return retVal;
    }
    internal override object GetColumnData(int inIdx)
    {
      object retVal = null;

      // Each case returns the value for one column index, and an index with no case gives null.
      // Deleted is returned as the stored int, Weight as the raw mWeight rather than OldWeight or
      // CatWeight, and ReportCategory with its name fallback.
      switch (inIdx)
      {
        case c_IDIdx:
          retVal = this.ID;
          break;
        case c_NameIdx:
          retVal = this.Name;
          break;
        case c_SurveyIDIdx:
          retVal = this.SurveyID;
          break;
        case c_DeletedIdx:
          retVal = this.mDeleted;
          break;
        case c_ParentIDIdx:
          retVal = this.mParentID;
          break;
        case c_LogicFlagsIdx:
          retVal = this.LogicFlags;
          break;
        case c_RenderFlagsIdx:
          retVal = this.RenderFlags;
          break;
        case c_DescriptionIdx:
          retVal = this.Description;
          break;
        case c_TextIdx:
          retVal = this.Text;
          break;
        case c_ExtraBool1Idx:
          retVal = this.ExtraBool1;
          break;
        case c_ExtraBool2Idx:
          retVal = this.ExtraBool2;
          break;
        case c_ExtraInt1Idx:
          retVal = this.ExtraInt1;
          break;
        case c_ExtraInt2Idx:
          retVal = this.ExtraInt2;
          break;
        case c_IdxIdx:
          retVal = this.mIdx;
          break;
        case c_TextHTMLIdx:
          retVal = this.TextHTML;
          break;
        case c_CommentIdx:
          retVal = this.Comment;
          break;
        case c_WeightIdx:
          retVal = this.mWeight;
          break;
        case c_ScoreNameIdx:
          retVal = this.ScoreName;
          break;
        case c_ReportCategoryIdx:
          retVal = this.ReportCategory;
          break;
        case c_ReportTitleIdx:
          retVal = this.ReportTitle;
          break;
        case c_MaxIterationIdx:
          retVal = this.MaxIteration;
          break;
        case c_ListSourceIdIdx:
          retVal = this.ListSourceId;
          break;
        case c_TextPanelHeightIdx:
          retVal = this.TextPanelHeight;
          break;
        case c_RTFTextIdx:
          retVal = this.RTFText;
          break;
        case c_RandomGroupIdx:
          retVal = this.RandomGroup;
          break;
        case c_IsActiveIdx:
          retVal = this.IsActive;
          break;
      }
      return retVal;
    }
    internal override bool SetColumnData(int inIdx, object inData)
    {
      bool retVal = true;
      // Columns up to TextHTML are cast directly, so a cell holding another type or DBNull throws
      // InvalidCastException; the two flag words go through Convert.ToUInt32 instead. From Comment
      // on, a value of the wrong type, such as DBNull, is skipped and the field keeps its current
      // value. Only an index outside all cases returns false.
      switch (inIdx)
      {
        case c_IDIdx:
          // ID, SurveyID and ParentID go straight to their fields, so loading a row does not push
          // them to children as the ID and SurveyID setters would.
          mID = (int)inData;
          break;
        case c_NameIdx:
          this.Name = (string)inData;
          break;
        case c_SurveyIDIdx:
          mSurveyID = (Guid)inData;
          break;
        case c_DeletedIdx:
          mDeleted = (int)inData;
          break;
        case c_ParentIDIdx:
          mParentID = ((int)inData);
          break;
        case c_LogicFlagsIdx:
          LogicFlags = Convert.ToUInt32(inData);
          break;
        case c_RenderFlagsIdx:
          RenderFlags = Convert.ToUInt32(inData);
          break;
        case c_DescriptionIdx:
          Description = (string)inData;
          break;
        case c_TextIdx:
          Text = (string)inData;
          break;
        case c_ExtraBool1Idx:
          ExtraBool1 = (bool)inData;
          break;
        case c_ExtraBool2Idx:
          ExtraBool2 = (bool)inData;
          break;
        case c_ExtraInt1Idx:
          ExtraInt1 = (int)inData;
          break;
        case c_ExtraInt2Idx:
          ExtraInt2 = (int)inData;
          break;
        case c_IdxIdx:
          mIdx = (int)inData;
          break;
        case c_TextHTMLIdx:
          TextHTML = (string)inData;
          break;
        case c_CommentIdx:
          if (inData is string)
          {
            Comment = (string)inData;
          }
          break;
        case c_WeightIdx:
          if (inData is int)
          {
            mWeight = ((int)inData);
          }
          break;
        case c_ScoreNameIdx:
          if (inData is string)
          {
            ScoreName = ((string)inData);
          }
          break;
        case c_ReportCategoryIdx:
          if (inData is string)
          {
            ReportCategory = (string)inData;
          }
          break;
        case c_ReportTitleIdx:
          if (inData is string)
          {
            ReportTitle = (string)inData;
          }
          break;
        case c_MaxIterationIdx:
          if (inData is int)
          {
            MaxIteration = (int)inData;
          }
          break;
        case c_ListSourceIdIdx:
          if (inData is int)
          {
            ListSourceId = (int)inData;
          }
          break;
        case c_TextPanelHeightIdx:
          if (inData is int)
          {
            TextPanelHeight = (int)inData;
          }
          break;
        case c_RTFTextIdx:
          if (inData is string)
          {
            RTFText = (string)inData;
          }
          break;
        case c_RandomGroupIdx:
          if (inData is int)
          {
            RandomGroup = (int)inData;
          }
          break;
        case c_IsActiveIdx:
          if (inData is bool)
          {
            IsActive = (bool)inData;
          }
          break;
        default:
          retVal = false;
          break;
      }
      return retVal;
    }
    internal override int GetNumOfCols()
    {
      return sNames.Length;
    }
    internal override string GetColumnName(int inIdx)
    {
      // No bounds check of its own: an index outside 0 to 25 throws IndexOutOfRangeException from
      // the array, as in GetColumnType.
      return sNames[inIdx];
    }
    internal override Type GetColumnType(int inIdx)
    {
      return sTypes[inIdx];
    }

    //-- is there a parent chapter that is iterative at any level
    public bool HasItreartiveParent
    {
      get
      {
        bool hasItreartiveParent = false;
        // True when an iteration chapter is found from the parent upward. The root itself never
        // counts, because GetIterationChapter returns null for it.
        if (Parent != null)
        {
          hasItreartiveParent = (Parent.GetIterationChapter() != null);
        }
        return hasItreartiveParent;
      }
    }
    //-- the children
    public bool HasItreartiveChildren
    {
      get
      {
        return GetInnerHasItreartiveChildren(true);
      }
    }
    private bool GetInnerHasItreartiveChildren(bool inIgnoreMe)
    {
      // The top call ignores this chapter's own iteration, so the result is about descendants
      // only. Deeper calls count their own HasIteration, and the search stops at the first hit. It
      // walks mChapters directly, which does not start the delayed load.
      bool ret = !inIgnoreMe && HasIteration;
      if (!ret)
      {
        foreach (Chapter chap in mChapters)
        {
          if (ret = chap.GetInnerHasItreartiveChildren(false))
          {
            break;
          }
        }
      }
      return ret;
    }
  
  
    public bool DesignMode
    {
      get
      {
        // A chapter with no survey reports false, so the caching getters then mark their values as
        // set.
        if (mSurvey == null)
        {
          return false;
        }
        else
        {
          return mSurvey.DesignMode;
        }
      }
    }
    public static bool GetIterationDetails(Chapter inChapter, int inIterationID, out string outIterationName, out int outIterationUserIdx)
    {
      bool res = false;
      outIterationName = string.Empty;
      outIterationUserIdx = -1;
      // Finds the nearest iteration chapter from inChapter upward and asks it for the name and the
      // 1-based user index of inIterationID. Example: an IterateToMax chapter with ID 2 gives name
      // "3" and index 3. An ID of -1, a null chapter, or no iterating chapter returns false with
      // an empty name and index -1.
      if (inIterationID != -1 && inChapter != null)
      {
        inChapter = inChapter.GetIterationChapter();
        if (inChapter != null)
        {
          outIterationName = inChapter.GetIterationName(inIterationID, null);
          outIterationUserIdx = inChapter.GetIterationIndex(inIterationID, true);
          res = true;
        }
      }
      return res;
    }
    public Chapter GetIterationChapter()
    {
      // The nearest chapter at or above this one with HasIteration, or null. The root is never
      // returned, even with iteration settings. As with ScoringChapter, the result is cached only
      // outside DesignMode.
      if (!mIterationChapterSet)
      {
        this.mIterationChapter = null;
        if (!IsRoot)
        {
          if (HasIteration)
          {
            mIterationChapter = this;
          }
          else
          {
            mIterationChapter = Parent.GetIterationChapter();
          }
        }
        mIterationChapterSet = !DesignMode;
      }
      return mIterationChapter;
    }
    public string GetIterationName(int inCurrentIteration, string inNumericPrefix)
    {
      string res = string.Empty;
      if (HasIteration)
      {
        // For a scale source, the iteration ID is matched against answer codings or answer IDs,
        // depending on IterationIDIsScaleCoding, and the answer's translated text is used. A
        // missing scale or an unmatched ID gives an empty string.
        if (IterationSourceIsScale)
        {
          SurveyScale scale = IterationScale;
          if (scale != null)
          {
            Answer ans;
            if (IterationIDIsScaleCoding)
            {
              if (scale.Answers.FindByCoding(inCurrentIteration, out ans) != -1)
              {
                res = ans.TranslatedText;
              }
            }
            else
            {
              if (scale.Answers.FindByID(inCurrentIteration, out ans) != -1)
              {
                res = ans.TranslatedText;
              }
            }
          }
        }
        else if (IterateToMax)
        {
          // Count-based iterations are shown 1-based: ID 0 with prefix "#" gives "#1". An ID of -1
          // is kept as is, giving "#-1".
          if (inCurrentIteration != -1)
          {
            res = inNumericPrefix + (inCurrentIteration + 1).ToString();
          }
          else
          {
            res = inNumericPrefix + (inCurrentIteration).ToString();
          }
        }
      }
      return res;
    }
    public int GetIterationIndex(int inCurrentIteration, bool inUserIndex)
    {
      int res = -1;
      if (HasIteration)
      {
        // Returns the matching answer's Index, plus 1 when inUserIndex is set. For count-based
        // iterations the ID is already the 0-based index, so ID 4 with inUserIndex gives 5. The
        // result is -1 when nothing matches or the chapter does not iterate.
        if (IterationSourceIsScale)
        {
          SurveyScale scale = IterationScale;
          if (scale != null)
          {
            Answer ans;
            if (IterationIDIsScaleCoding)
            {
              if (scale.Answers.FindByCoding(inCurrentIteration, out ans) != -1)
              {
                res = ans.Index + (inUserIndex ? 1 : 0);
              }
            }
            else
            {
              if (scale.Answers.FindByID(inCurrentIteration, out ans) != -1)
              {
                res = ans.Index + (inUserIndex ? 1 : 0);
              }
            }
          }
        }
        else if (IterateToMax)
        {
          res = inCurrentIteration + (inUserIndex ? 1 : 0);
        }
      }
      return res;
    }
    public int GetIterationByIndex(int inIdx)
    {
      int res = -1;
      if (HasIteration)
      {
        // Goes from a position to an iteration ID: the answer that FindByIndex finds gives its
        // coding or its ID, and for count-based iterations the position is the ID. The result is
        // -1 otherwise.
        if (IterationSourceIsScale)
        {
          SurveyScale scale = IterationScale;
          Answer ans;
          if (scale != null && -1 != scale.Answers.FindByIndex(inIdx, out ans))
          {
            if (IterationIDIsScaleCoding)
            {
              res = (int)ans.Coding;
            }
            else
            {
              res = ans.ID;
            }
          }
        }
        else if (IterateToMax)
        {
          res = inIdx;
        }
      }
      return res;
    }

    [CodeGen]
    public int IterationScaleID
    {
      get
      {
        // ListSourceId holds the scale ID only when the source is a scale. Otherwise reads give -1
        // and writes are ignored, so IterationSourceIsScale, or IterationType, must be set first.
        if (!IterationSourceIsScale)
        {
          return -1;
        }
        else
        {
          return ListSourceId;
        }
      }
      set
      {
        if (IterationSourceIsScale)
        {
          ListSourceId = value;
        }
      }
    }

    /// <summary>
    /// Cache for GetDirectIterationIDs, assigned only there.
    /// </summary>
    private int[] mIterationIndices = null;
    /// <summary>
    /// A single -1 entry, used when no iteration chapter exists, so callers loop once with the
    /// no-iteration ID. GetIterations returns this shared array without copying it, so callers must
    /// not write into it.
    /// </summary>
    private static readonly int[] sDefaultItearion = new int[] { -1 };

    [CodeGen]
    public SurveyScale IterationScale
    {
      get
      {
        // Looked up by ListSourceId on the first read and kept; a null result is looked up again
        // next time. A later change to ListSourceId does not replace a scale already cached.
        if (mIterationScale == null && IterationSourceIsScale)
        {
          mIterationScale = mSurvey.SurveyScales.GetScaleByID(this.ListSourceId);
        }
        return mIterationScale;
      }
    }
    public int[] GetIterations()
    {
      // Uses the IDs of the nearest iterating chapter, so a non-iterating chapter inside an
      // iterating one repeats with its parent's IDs.
      Chapter chap = GetIterationChapter();
      int[] ret = null;
      if (chap != null)
      {
        ret = chap.GetDirectIterationIDs();
      }
      else
      {
        ret = sDefaultItearion;
      }
      return ret;
    }
    public int[] GetDirectIterationIDs()
    {
      if (mIterationIndices == null)
      {
        // IDs are answer codings or answer IDs in scale order, or 0 to MaxIteration - 1 for
        // count-based iterations; for example, MaxIteration 3 gives {0, 1, 2}. With neither source
        // flag set, the list is empty. The array is built once, and each call returns a copy that
        // callers may change.
        if (HasIteration)
        {
          List<int> arr = new List<int>();
          if (IterationSourceIsScale)
          {
            SurveyScale scale = IterationScale;
            if (scale != null)
            {
              foreach (Answer ans in scale.Answers)
              {
                if (IterationIDIsScaleCoding)
                {
                  arr.Add((int)ans.Coding);
                }
                else
                {
                  arr.Add(ans.ID);
                }
              }
            }
          }
          else if (IterateToMax)
          {
            for (int idx = 0; idx < MaxIteration; ++idx)
            {
              arr.Add(idx);
            }
          }
          mIterationIndices = arr.ToArray();
        }
      }
      return (int[])mIterationIndices.Clone();
    }

    [CodeGen]
    public eChapterIterationType IterationType
    {
      get 
      {
        // IterateToMax is checked first, so it wins if both source flags are set.
        eChapterIterationType ret = eChapterIterationType.None;
        if (IterateToMax)
        {
          ret = eChapterIterationType.MaxIterations;
        }
        else if (IterationSourceIsScale)
        {
          ret = eChapterIterationType.Scale;
        }
        return ret;
      }
      set
      {
        // Both source flags are cleared before the chosen one is set, and the field of the unused
        // source is reset to -1, so HasIteration follows the new type. None also clears both
        // fields and the engine flag. MaxIterations keeps the current MaxIteration, and Scale
        // keeps ListSourceId, which may still be -1 until it is set.
        IterateToMax = IterationSourceIsScale = false;
        switch (value)
        {
          case eChapterIterationType.None:
            UseIterationEngine = false;
            mMaxIteration = -1;
            mListSourceId = -1;
            break;
          case eChapterIterationType.MaxIterations:
            UseIterationEngine = true;
            mListSourceId = -1;
            IterateToMax = true;
            break;
          case eChapterIterationType.Scale:
            UseIterationEngine = true;
            mMaxIteration = -1;
            IterationSourceIsScale = true;
            break;
        }
      }
    }

  #region Translated

    [CodeGen]
    public string TranslatedText
    {
      get
      {
        // Reads go through the survey with this chapter, the untranslated mText and the PlainText
        // subtype. The Name, HTML and RTF properties below follow the same pattern with their own
        // subtype.
        return mSurvey.GetTranslatedText(this, mText, eSurveyTextSubType.PlainText);
      }
      set
      {
        mSurvey.SetTranslatedText(this, value, eSurveyTextSubType.PlainText);
      }
    }
    /// <summary>
    /// Gets or sets the translated text   
    /// </summary>
    public string TranslateName
    {
      get
      {
        return mSurvey.GetTranslatedText(this, Name, eSurveyTextSubType.Name);
      }
      set
      {
        mSurvey.SetTranslatedText(this, value, eSurveyTextSubType.Name);
      }
    }

    [CodeGen]
    public string TranslatedHtmlText
    {
      get
      {
        return mSurvey.GetTranslatedText(this, mTextHTML, eSurveyTextSubType.HTML);
      }
      set
      {
        mSurvey.SetTranslatedText(this, value, eSurveyTextSubType.HTML);
      }
    }

    [CodeGen]
    public string TranslatedRtfText
    {
      get
      {
        return mSurvey.GetTranslatedText(this, RTFText, eSurveyTextSubType.Rtf);
      }
      set
      {
        mSurvey.SetTranslatedText(this, value, eSurveyTextSubType.Rtf);
      }
    }

    public bool CloneAllTranslations(int inNewChapterID)
    {
      // Hands this chapter and the new ID to the survey and returns its result.
      return mSurvey.CloneAllTranslation(this, inNewChapterID);
    }

    public bool RemoveTranslations()
    {
      // Removes translations by this chapter's current ID and the Chapter item type, so it has to
      // run before the ID is changed.
      return mSurvey.RemoveTranslationText(this.ID, -1, eSurveyTextItemType.Chapter); 
    }
    #endregion

    #endregion
  }
}
