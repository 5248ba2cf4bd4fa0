/*
 * Builds three static lookup tables of insert modes for SurveyEngine, declares delegate and enum
 * types for it, and defines holders for data attached to questions and chapters. Both holders
 * track edits with a modified flag that setters raise and that callers can read or reset through
 * WasModified. Question validation messages are kept twice: a neutral-language copy keyed by
 * condition ID, filled by LoadValidateInfo, and the live conditions. The live messages are
 * replaced with the current language's text on read, and are written back on set, either into the
 * neutral copy or as a translation.
 */
using System;
using System.Collections.Generic;

using SurveyToGo.Logic;
using SurveyToGo.UserLogic.Creator;
using Lorbenix.GenericLib;
using SurveyToGo.RegistryServices;

namespace SurveyToGo.SurveyModel
{
  public sealed partial class SurveyEngine
  {
    #region Insert tables
    /// <summary>
    /// Runs once, before the first use of SurveyEngine, so the tables are ready before any instance
    /// code reads them. Each table is 6 rows by 5 columns of eInsertMode, and its first row is all
    /// Error.
    /// </summary>
    static SurveyEngine()
    {
      // Question table: index 4 mostly gives After, and index 3 gives AsFirstChild except at
      // column 3, which gives Before.
      mQuestionActionToInsertTable = new eInsertMode[,]
      {
        { eInsertMode.Error, eInsertMode.Error, eInsertMode.Error, eInsertMode.Error, eInsertMode.Error },
        { eInsertMode.AsFirstChild, eInsertMode.AsFirstChild, eInsertMode.Error, eInsertMode.Error, eInsertMode.Error },
        { eInsertMode.AsFirstChild, eInsertMode.AsFirstChild, eInsertMode.Error, eInsertMode.Error, eInsertMode.Error },
        { eInsertMode.AsFirstChild, eInsertMode.AsFirstChild, eInsertMode.AsFirstChild, eInsertMode.Before, eInsertMode.AsFirstChild },
        { eInsertMode.After, eInsertMode.After, eInsertMode.After, eInsertMode.Before, eInsertMode.After },
        { eInsertMode.AsFirstChild, eInsertMode.AsFirstChild, eInsertMode.AsFirstChild, eInsertMode.AsFirstChild, eInsertMode.AsFirstChild }
      };

      mChapterActionToInsertTable = new eInsertMode[,]
      {
        { eInsertMode.Error, eInsertMode.Error, eInsertMode.Error, eInsertMode.Error, eInsertMode.Error },
        { eInsertMode.AsLastChild, eInsertMode.AsLastChild, eInsertMode.Error, eInsertMode.Error, eInsertMode.Error },
        { eInsertMode.AsLastChild, eInsertMode.AsLastChild, eInsertMode.Error, eInsertMode.Error, eInsertMode.Error },
        { eInsertMode.After, eInsertMode.AsLastChild, eInsertMode.After, eInsertMode.Before, eInsertMode.AsFirstChild },
        { eInsertMode.AsFirstChild, eInsertMode.AsLastChild, eInsertMode.AsFirstChild, eInsertMode.AsFirstChild, eInsertMode.AsFirstChild },
        { eInsertMode.AsLastChild, eInsertMode.AsLastChild, eInsertMode.AsFirstChild, eInsertMode.AsFirstChild, eInsertMode.AsFirstChild }
      };

      // Holds the same entries as the chapter table, but as a separate array, so editing one table
      // leaves the other unchanged.
      mChapterWithQuestionsActionToInsertTable = new eInsertMode[,]
      {
        { eInsertMode.Error, eInsertMode.Error, eInsertMode.Error, eInsertMode.Error, eInsertMode.Error },
        { eInsertMode.AsLastChild, eInsertMode.AsLastChild, eInsertMode.Error, eInsertMode.Error, eInsertMode.Error },
        { eInsertMode.AsLastChild, eInsertMode.AsLastChild, eInsertMode.Error, eInsertMode.Error, eInsertMode.Error },
        { eInsertMode.After, eInsertMode.AsLastChild, eInsertMode.After, eInsertMode.Before, eInsertMode.AsFirstChild },
        { eInsertMode.AsFirstChild, eInsertMode.AsLastChild, eInsertMode.AsFirstChild, eInsertMode.AsFirstChild, eInsertMode.AsFirstChild },
        { eInsertMode.AsLastChild, eInsertMode.AsLastChild, eInsertMode.AsFirstChild, eInsertMode.AsFirstChild, eInsertMode.AsFirstChild }
      };
    }
    #endregion

    #region Events
    public delegate void ErrorMsgEventHandler(string inMsg);
    public delegate void QuestionEventHandler(Question inQuestion);
    public delegate void ChapterEventHandler(Chapter inChapter);

    public delegate void AutoBackupEventHandler(bool inSucceeded);
    public delegate void SurveyErrorEventHandler(eSurveyErrorSource inErrorSource, string[] inErrors);
    #endregion

    #region Insert datatypes
    /// <summary>
    /// In each enum, Last equals the number of values before it and is not a real choice.
    /// </summary>
    protected enum eInsertMode
    {
      Error = 0,
      Before = 1,
      After = 2,
      AsFirstChild = 3,
      AsLastChild = 4,
      Last = 5,
    }

    protected enum eItemType
    {
      Question = 0,
      Chapter = 1,
      Last = 2,
    }

    protected enum eTargetType
    {
      None = 0,
      Survey = 1,
      SurveyEnd = 2,
      Chapter = 3,
      Question = 4,
      Root = 5,
      Last = 6,
    }
    #endregion
  }

  #region Helper datatypes
  /// <summary>
  /// Holds a question's scripts, entrance rule, expression, jump and validation data. Most setters
  /// mark the object modified only when the value actually changes.
  /// </summary>
  public class QuesAttachedData
  {
    private JumpInfo mJumpInfo = null;
    private ValidateInfo mValidateInfo = null;
    private bool mModified = false;
    private int mQuesID = 0;
    private SurveyEngine mEngine;
    private string mStartScript = string.Empty;
    private string mEndScript = string.Empty;
    private string mEntranceRule = string.Empty;
    private string mExpression = string.Empty;
    private bool mIsShortExpression = true;
    /// <summary>
    /// Maps each validation condition ID to its neutral-language message. GetValidateInfo,
    /// GetNeutralLangValidateInfo and SetValidateInfo index it directly, so every condition ID must
    /// be a key here, or a KeyNotFoundException is thrown.
    /// </summary>
    Dictionary<int, string> mValidateNeutralLang = new Dictionary<int, string>();

    public QuesAttachedData(SurveyEngine inEngine)
    {
      this.mEngine = inEngine;
    }

    public string EntranceRule
    {
      get { return mEntranceRule; }
      set
      {
        if (mEntranceRule != value)
        {
          mEntranceRule = value;
          mModified = true;
        }
      }
    }

    public string Expression
    {
      get
      {
        return mExpression;
      }
      set
      {
        if (mExpression != value)
        {
          mExpression = value;
          mModified = true;
        }
      }
    }

    public bool IsShortExpression
    {
      get
      {
        return mIsShortExpression;
      }
      set
      {
        if (mIsShortExpression != value)
        {
          mIsShortExpression = value;
          mModified = true;
        }
      }
    }


    public SurveyToGo.UserLogic.Creator.JumpInfo JumpInfo
    {
      get { return mJumpInfo; }
      set
      {
        // Marks a change when the old value is non-null and not Equal to the new one, or when null
        // is replaced by non-null; assigning null over null does nothing.
        if ((mJumpInfo != null && mJumpInfo.Equals(value) == false) || (mJumpInfo == null && value != null))
        {
          mJumpInfo = value;
          mModified = true;
        }
      }
    }

    /// <summary>
    /// Rewrites the msg of each stored condition in place and returns the same instance. Later
    /// readers of that object therefore see the text of the language that was current at the last
    /// call.
    /// </summary>
    public SurveyToGo.UserLogic.Creator.ValidateInfo GetValidateInfo()
    {
      if (mValidateInfo != null && mValidateInfo.conditions != null)
      {
        if (mEngine.IsDefaultLanguageSet())
        {
          foreach (ValidateInfo.ValidateCondition c in mValidateInfo.conditions)
          {
            c.msg = mValidateNeutralLang[c.ID];
          }
        }
        else
        {
          foreach (ValidateInfo.ValidateCondition c in mValidateInfo.conditions)
          {
            // Passes the neutral-language msg as the fallback text.
            c.msg = mEngine.Survey.GetTranslatedValidationText(mQuesID, mValidateNeutralLang[c.ID], c.ID);
          }
        }
      }
      return mValidateInfo;
    }

    /// <summary>
    /// Builds a separate ValidateInfo whose messages all come from the neutral dictionary.
    /// Translated text written into the live conditions by GetValidateInfo therefore never reaches
    /// the saved copy.
    /// </summary>
    internal SurveyToGo.UserLogic.Creator.ValidateInfo GetNeutralLangValidateInfo()
    {
      ValidateInfo validateInfoForSave = null;
      if (mValidateInfo != null)
      {
        validateInfoForSave = new ValidateInfo();
        validateInfoForSave.nextID = mValidateInfo.nextID;
        validateInfoForSave.conditions = mValidateInfo.conditions == null ? null : new ValidateInfo.ValidateCondition[mValidateInfo.conditions.Length];
        if (mValidateInfo != null && mValidateInfo.conditions != null)
        {
          int i = 0;
          foreach (SurveyToGo.UserLogic.Creator.ValidateInfo.ValidateCondition c in mValidateInfo.conditions)
          {
            validateInfoForSave.conditions[i] = new ValidateInfo.ValidateCondition();
            validateInfoForSave.conditions[i].ID = c.ID;
            validateInfoForSave.conditions[i].msg = mValidateNeutralLang[c.ID];
            validateInfoForSave.conditions[i].condition = c.condition;
            i++;
          }
        }
      }
      return validateInfoForSave;
    }


    /// <summary>
    /// Replaces the stored info only when it differs, then syncs messages from the incoming
    /// conditions.
    /// </summary>
    public void SetValidateInfo(SurveyToGo.UserLogic.Creator.ValidateInfo inInfo)
    {
      if ((mValidateInfo != null && mValidateInfo.Equals(inInfo) == false) || (mValidateInfo == null && inInfo != null))
      {
        mValidateInfo = inInfo;
        mModified = true;
      }
      if (mValidateInfo != null && mValidateInfo.conditions != null)
      {
        if (mEngine.IsDefaultLanguageSet())
        {
          // Starts with every known ID and removes each ID still present. With keys {1, 2, 3} and
          // incoming IDs {1, 3}, only 2 remains, so its stored validation texts and its dictionary
          // entry are deleted.
          List<int> unSavedIDs = new List<int>(mValidateNeutralLang.Keys);
          foreach (ValidateInfo.ValidateCondition c in inInfo.conditions)
          {
            unSavedIDs.Remove(c.ID);
            mValidateNeutralLang[c.ID] = c.msg;
          }
          foreach (int id in unSavedIDs)
          {
            mEngine.Survey.SurveyTexts.RemoveByLangByTypeParentID(eSurveyTextItemType.ValidationText, mQuesID, id);
            mValidateNeutralLang.Remove(id);
          }
        }
        else
        {
          // In a non-default language, the neutral text stays unchanged, and the incoming msg is
          // stored as the translation for this question and condition ID.
          foreach (ValidateInfo.ValidateCondition c in inInfo.conditions)
          {
            string neutralText = mValidateNeutralLang[c.ID];
            mEngine.Survey.SetTranslatedValidationText(mQuesID, neutralText, c.ID, c.msg);
          }
        }
      }
    }

    /// <summary>
    /// Sets the question ID used by the translation calls and rebuilds the neutral dictionary from
    /// scratch. It does not raise the modified flag.
    /// </summary>
    internal void LoadValidateInfo(SurveyToGo.UserLogic.Creator.ValidateInfo inInfo, int inQuesId)
    {
      this.mQuesID = inQuesId;
      this.mValidateInfo = inInfo;
      mValidateNeutralLang.Clear();
      // Must run before the dictionary is filled, because Add throws on a duplicate key and
      // conditions loaded with repeated IDs would otherwise fail.
      FixValidationIDs(inInfo);
      if (mValidateInfo != null && mValidateInfo.conditions != null)
      {
        foreach (ValidateInfo.ValidateCondition c in inInfo.conditions)
        {
          mValidateNeutralLang.Add(c.ID, c.msg);
        }
      }
    }

    #region Fix Validation IDs on loading
    /// <summary>
    /// Gives every condition a unique nonzero ID. Example: nextID 0, IDs {0, 3, 3} become {1, 3, 2}
    /// and nextID ends at 4. A new ID is not checked against IDs of later conditions, which are
    /// only moved when they reach the loop.
    /// </summary>
    private void FixValidationIDs(ValidateInfo inInfo)
    {
      // Never lets nextID be below 1, so an ID of 0 is never handed out.
      int nextID = inInfo == null ? 1 : Math.Max(1, inInfo.nextID);
      List<int> IDsList = new List<int>();
      if (inInfo != null && inInfo.conditions != null)
      {
        foreach (ValidateInfo.ValidateCondition c in inInfo.conditions)
        {
          if (c.ID == 0)
          {
            c.ID = nextID++;
          }
          while (IDsList.Contains(c.ID))
          {
            c.ID = nextID++;
          }
          IDsList.Add(c.ID);
        }
        // Raises nextID above every final ID. For example, with nextID 5 and IDs {2, 9}, nextID
        // becomes 10.
        foreach (int id in IDsList)
        {
          nextID = Math.Max(nextID, id + 1);
        }
        inInfo.nextID = nextID;
      }
    }
    #endregion
    /// <summary>
    /// Writable, so the flag can be cleared once changes are handled.
    /// </summary>
    public bool WasModified
    {
      get { return mModified; }
      set { mModified = value; }
    }

    /// <summary>
    /// Unlike the other setters, this marks the object modified even when the same value is
    /// assigned again.
    /// </summary>
    public string StartScript
    {
      get { return mStartScript; }
      set
      {
        mStartScript = value;
        mModified = true;
      }
    }

    public string EndScript
    {
      get { return mEndScript; }
      set
      {
        mEndScript = value;
        mModified = true;
      }
    }

  }

  /// <summary>
  /// Holds a chapter's iteration scripts, entrance rule and start/end scripts. It uses the same
  /// modified-flag rules as QuesAttachedData, and the start/end scripts always mark the object
  /// modified.
  /// </summary>
  public class ChapterAttachedData
  {
    private bool mModified = false;

    public string IterationStart
    {
      get
      {
        return this.mIterationStart;
      }
      set
      {
        if (this.mIterationStart != value)
        {
          this.mIterationStart = value;
          this.mModified = true;
        }
      }
    }
    public string IterationEnd
    {
      get
      {
        return this.mIterationEnd;
      }
      set
      {
        if (this.mIterationEnd != value)
        {
          this.mIterationEnd = value;
          this.mModified = true;
        }
      }
    }

    public string IterationEnter
    {
      get
      {
        return this.mIterationEnter;
      }
      set
      {
        if (this.mIterationEnter != value)
        {
          this.mIterationEnter = value;
          this.mModified = true;
        }
      }
    }

    public string IterationBreak
    {
      get
      {
        return this.mIterationBreak;
      }
      set
      {
        if (this.mIterationBreak != value)
        {
          this.mIterationBreak = value;
          this.mModified = true;
        }
      }
    }

    public string EntranceRule
    {
      get { return mEntranceRule; }
      set
      {
        if (mEntranceRule != value)
        {
          mEntranceRule = value;
          mModified = true;
        }
      }
    }

    public bool WasModified
    {
      get { return mModified; }
      set { mModified = value; }
    }

    public string StartScript
    {
      get { return mStartScript; }
      set
      {
        mStartScript = value;
        mModified = true;
      }
    }

    public string EndScript
    {
      get { return mEndScript; }
      set
      {
        mEndScript = value;
        mModified = true;
      }
    }

    #region private
    private string mStartScript = string.Empty;
    private string mEndScript = string.Empty;
    private string mEntranceRule = string.Empty;
    private string mIterationStart = string.Empty;
    private string mIterationEnd = string.Empty;
    private string mIterationEnter = string.Empty;
    private string mIterationBreak = string.Empty;
    #endregion

  }
  #endregion

}
