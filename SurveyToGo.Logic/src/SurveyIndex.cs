/*
 * Describes one survey as a flat row of 40 columns and keeps a list of such rows. SurveyInfoRow
 * holds the values in fields and exposes many of them through properties. Several boolean options
 * are packed as bits in mFlags and mSurveyFlags2. Column position i maps to sTypes[i], sNames[i]
 * and case i of GetColumnData and SetColumnData. SurveyIndex gives its base collection the table
 * name, a factory for empty rows and SurveyInfoRow's name array with VerifyNames on, and it offers
 * add, remove, index access and an in-place update of a row's results count. Every constructor
 * first applies the same default values, and each then overwrites a different subset.
 */
namespace SurveyToGo.Logic {
   using System;
   using System.Data;

   /// <summary>
   /// One index row. A column is identified only by its position, so the two arrays, the two switch
   /// statements and GetNumOfCols must stay in step.
   /// </summary>
   public class SurveyInfoRow : SurveyObject {
      /// <summary>
      /// Entry i is the type reported for column i. There are 40 entries, matching sNames. A new
      /// column needs an entry here, an entry at the same position in sNames, and a case in both
      /// switch statements.
      /// </summary>
      private static Type[] sTypes = {typeof( Guid ),    // mID
                                     typeof( string), // mOrganizationID
                                     typeof( string),   // mName
                                     typeof( string),   // mDescription
                                     typeof(bool),        //mSealed
                                     typeof(String),    // mCreatorName
                                     typeof( DateTime ),  // mTimeCreated
                                     typeof( DateTime ),  // mTimeModified
                                     typeof( DateTime ),  // mTimeSealed
                                     typeof(bool),        //mRandomed
                                     typeof(bool),    // mHalfRandomed
                                     typeof(int),         // mNextQuestionID
                                     typeof(bool),      // mReadOnly
                                     typeof(int),    // mDeleted
                                     typeof(bool),    // mRestrictSPSS
                                     typeof(String),  // mExtraText1
                                     typeof(bool),    // mExtraBool1
                                     typeof(bool),    // mExtraBool2
                                     typeof(int),     // mExtraInt1
                                     typeof(int),     // mExtraInt2
                                     typeof( String), // mSTGVersion
                                     typeof(int),   // mNumOfQuestionsInPage
                                     typeof(int),  // mVersion
                                     typeof(int),    // mNextChapterID
                                     typeof(String),//mDefaultChapterDesc
                                     typeof(UInt32),//mFlags
                                     typeof(Int32), // mNextAnswerID
                                     typeof(String), // mClientData
                                     typeof(String), // mComment 
                                     typeof(Int32), // mExternalSystem
                                     typeof(Int32), // mResultsCount
                                     typeof(Int32), // mInstancesCount
                                     typeof(bool),  // mCompiled
                                     typeof(byte),  // mSurveyMode
                                     typeof(Int32), // mLocationStoreID
                                     typeof(Int32),//mSurveyFlags2
                                     typeof(Int32),  // mStartWithLangID
                                     typeof(int),    // mReportFlags
                                     typeof(Int32),      // mSurveyFlags3
                                     typeof(byte)     //mClientTypes
                                     };

      /// <summary>
      /// Column names by position, handed out unchanged by GetObjectColumnNames. Some names differ
      /// from their fields, such as position 1 "OrgId" for mOrganizationID and position 33 "Mode"
      /// for mSurveyMode.
      /// </summary>
      private static string[] sNames = { "SurveyID",
                                         "OrgId",
                                         "SurveyName",
                                         "Description",
                                         "Sealed",
                                         "Creator",
                                         "TimeCreated",
                                         "TimeModified",
                                         "TimeSealed",
                                         "Randomed",
                                         "HalfRandomed",
                                         "NextQuestionID",
                                         "ReadOnly",
                                         "Deleted",
                                         "RestrictSPSS",
                                         "ExtraText1",
                                         "ExtraBool1",
                                         "ExtraBool2",
                                         "ExtraInt1",
                                         "ExtraInt2",
                                         "STGVersion",
                                         "NumOfQuestionsInPage",
                                         "Version",
                                         "NextChapterID",
                                         "DefaultChapterDesc",
                                         "Flags",
                                         "NextAnswerID",
                                         "ClientData",
                                         "Comment",
                                         "ExternalSystem",
                                         "ResultsCount",
                                         "InstancesCount",
                                         "Compiled",
                                         "Mode",
                                         "LocationStoreID",
                                         "SurveyFlags2",
                                         "StartWithLangID",
                                         "ReportFlags",
                                         "SurveyFlags3",
                                         "ClientTypes"
                                       };

      // required fields
      protected Guid mID;
      /// <summary>
      /// Database ID in Guid ma suhlasit se stejnym ID v serverovske DB-
      /// idealni je ziskat je z mainsteru pres WebServices a do PC DB si je
      /// uz nevytvaret
      /// </summary>
      public System.Guid ID {
         get {
            return mID;
         }
         set {
            mID = value;
         }
      }
      /// <summary>
      /// Public fields that the Survey-based constructor and columns 1 to 3 read and write
      /// directly.
      /// </summary>
      public string mOrganizationID;
      public string mName;
      public string mDescription;

      /// <summary>
      /// Upozorneni: Sealed bool property je obsoletni, neopravovat nebo odstranit (kvuli "generace" v Tag)
      /// </summary>
      protected bool mSealed;
      /// <summary>
      /// Still read and written as column 4 by GetColumnData and SetColumnData, so the value stays
      /// part of the row.
      /// </summary>
      [Obsolete]
      [CodeGen]
      public bool Sealed {
         get {
            return mSealed;
         }
         set {
            mSealed = value;
         }
      }
      public string mCreatorName;
      private DateTime mTimeCreated;
      private DateTime mTimeModified;
      private DateTime mTimeSealed;

      /// <summary>
      /// Upozorneni: Mode pouzivat radsi nez priznaky ReadOnly, Sealed a SurveyFlags2
      /// </summary>
      protected eSurveyMode mSurveyMode;
      public eSurveyMode SurveyMode {
         get { return mSurveyMode; }
         set { mSurveyMode = value; }
      }

      protected bool mReadOnly;
      public bool ReadOnly {
         get {
            return mReadOnly;
         }
         set {
            mReadOnly = value;
         }
      }
      protected bool mRandomed;
      public bool Randomed {
         get {
            return mRandomed;
         }
         set {
            mRandomed = value;
         }
      }
      protected bool mHalfRandomed;
      public bool HalfRandomed {
         get {
            return mHalfRandomed;
         }
         set {
            mHalfRandomed = value;
         }
      }

      public DateTime TimeCreated {
         get {
            return mTimeCreated;
         }
         set {
            mTimeCreated = value;
         }
      }
      public DateTime TimeModified {
         get {
            return mTimeModified;
         }
         set {
            mTimeModified = value;
         }
      }

      public DateTime TimeSealed {
         get {
            return mTimeSealed;
         }
         set {
            mTimeSealed = value;
         }
      }
      private int mNextQuestionID;
      /// <summary>
      /// Kept as an int because column 13 carries the raw number. The Deleted property maps it to
      /// and from a bool.
      /// </summary>
      internal int mDeleted;
      public bool Deleted {
         get {
            // Any nonzero value reads as true, so 1 and 2 both mean deleted. The setter stores
            // only 1 or 0.
            return Convert.ToBoolean(mDeleted);
         }
         set { mDeleted = Convert.ToInt16(value); }
      }
      private bool mRestrictSPSS;
      protected string mExtraText1;
      public string ExtraText1 {
         get {
            return mExtraText1;
         }
         set {
            mExtraText1 = value;
         }
      }
      protected bool mExtraBool1;
      public bool ExtraBool1 {
         get {
            return mExtraBool1;
         }
         set {
            mExtraBool1 = value;
         }
      }
      protected bool mExtraBool2;
      public bool ExtraBool2 {
         get {
            return mExtraBool2;
         }
         set {
            mExtraBool2 = value;
         }
      }
      protected int mExtraInt1;
      public int ExtraInt1 {
         get {
            return mExtraInt1;
         }
         set {
            mExtraInt1 = value;
         }
      }
      protected int mExtraInt2;
      public int ExtraInt2 {
         get {
            return mExtraInt2;
         }
         set {
            mExtraInt2 = value;
         }
      }

      protected string mSTGVersion;
      protected int mNumOfQuestionsInPage;
      public int NumOfQuestionsInPage {
         get {
            return mNumOfQuestionsInPage;
         }
         set {
            mNumOfQuestionsInPage = value;
         }
      }
      protected int mVersion;
      public int Version {
         get {
            return mVersion;
         }
         set {
            mVersion = value;
         }
      }
      public string STGVersion {
         get {
            return mSTGVersion;
         }
         set {
            mSTGVersion = value;
         }
      }

      private int mNextChapterID;
      private string mDefaultChapterDesc;
      /// <summary>
      /// Bit set behind RunInLoop, NotVisibleInList, AcceptMultimedia, DontAllowEarlyCompletion,
      /// Review and AddShortcut. It is stored and loaded as a whole as column 25.
      /// </summary>
      private uint mFlags;
      private int mNextAnswerID;
      private string mClientData;
      private string mComment;
      private int mExternalSystem;

      /// <summary>
      /// No constructor gives these a starting value, so they stay 0 and false until a column load,
      /// the six-argument constructor (for mCompiled) or UpdateResultsCount (for mResultsCount)
      /// sets them.
      /// </summary>
      public int mResultsCount;
      public int mInstancesCount;
      public bool mCompiled;
      public string ClientData {
         get { return mClientData; }
         set { mClientData = value; }
      }

      /// <summary>
      /// External system ID in which Survey exists. Don't have to be changed by hand. If not known, -1 is set.
      /// (main purpose - the survey publishing).
      /// </summary>
      public int ExternalSystem {
         get { return mExternalSystem; }
         set { mExternalSystem = value; }
      }

      protected int mLocationStoreID;
      public int LocationStoreID {
         get { return mLocationStoreID; }
         set { mLocationStoreID = value; }
      }

      /// <summary>
      /// Additional Survey Flags number 2 (binary combination)
      /// </summary>
      protected uint mSurveyFlags2;

      /// <summary>
      /// Survey flags combination for set/get values.
      /// </summary>
      [CodeGen]
      public bool ResultAttachmentStartAsDoNotReport {
         get {
            // Reads and writes mask 16384 of mSurveyFlags2 through Logic.Utils. GlobalQuotas uses
            // 32768, a different single bit of the same field, so the two options do not share a
            // bit.
            return Logic.Utils.IsFlagSet(mSurveyFlags2, 16384u);
         }
         set {
            Logic.Utils.UpdateFlags(ref mSurveyFlags2, 16384u, value);
         }
      }

      [CodeGen]
      public bool GlobalQuotas {
         get {
            return Logic.Utils.IsFlagSet(mSurveyFlags2, 32768u);
         }
         set {
            Logic.Utils.UpdateFlags(ref mSurveyFlags2, 32768u, value);
         }
      }

      /// <summary>
      /// These four have no properties here and reach the row only as columns 36 to 39.
      /// </summary>
      protected int mStartWithLangID;
      protected int mReportFlags;
      protected int mSurveyFlags3;
      protected eClientTypes mClientTypes;

      //****************************************************************
      /// <summary>
      /// Empty shell
      /// </summary>
      public SurveyInfoRow() {
         // Starts a new row with placeholder texts and the current local time for all three
         // timestamps. The next-ID counters, versions and other unknown ints get -1. mFlags,
         // mSealed, mReadOnly, mHalfRandomed, the extra bools, mExtraInt2 and the counts keep
         // their type defaults of 0 or false.
         mID = Guid.Empty;
         mOrganizationID = Guid.Empty.ToString();
         mName = "New Survey";
         mDescription = "[no description]";
         mCreatorName = string.Empty;
         mTimeCreated = DateTime.Now;
         mTimeModified = DateTime.Now;
         mTimeSealed = DateTime.Now;

         mRandomed = true;
         mNextQuestionID = -1;
         mExtraText1 = string.Empty;
         mExtraInt1 = -1;
         mSTGVersion = "[not defined yet]";
         mNumOfQuestionsInPage = -1;
         mVersion = -1;
         mNextChapterID = -1;
         mDefaultChapterDesc = string.Empty;
         mNextAnswerID = -1;
         mClientData = string.Empty;
         mComment = string.Empty;
         mExternalSystem = -1;
         mSurveyMode = eSurveyMode.Closed;
         mLocationStoreID = -1;
         mSurveyFlags2 = 65536u; //default
         mStartWithLangID = -1;
         mClientTypes = eClientTypes.AllWindows;
      }

      /// <summary>
      /// Applies the same defaults as the parameterless constructor, then copies the survey's
      /// values over them. Fields it does not copy keep those defaults, among them Sealed,
      /// Compiled, LocationStoreID, SurveyFlags2, StartWithLangID, ReportFlags, SurveyFlags3,
      /// ClientTypes and both counts.
      /// </summary>
      public SurveyInfoRow(Survey inSurvey) {
         mID = Guid.Empty;
         mOrganizationID = Guid.Empty.ToString();
         mName = "New Survey";
         mDescription = "[no description]";
         mCreatorName = string.Empty;
         mTimeCreated = DateTime.Now;
         mTimeModified = DateTime.Now;
         mTimeSealed = DateTime.Now;

         mRandomed = true;
         mNextQuestionID = -1;
         mExtraText1 = string.Empty;
         mExtraInt1 = -1;
         mSTGVersion = "[not defined yet]";
         mNumOfQuestionsInPage = -1;
         mVersion = -1;
         mNextChapterID = -1;
         mDefaultChapterDesc = string.Empty;
         mNextAnswerID = -1;
         mClientData = string.Empty;
         mComment = string.Empty;
         mExternalSystem = -1;
         mSurveyMode = eSurveyMode.Closed;
         mLocationStoreID = -1;
         mSurveyFlags2 = 65536u; //default
         mStartWithLangID = -1;
         mClientTypes = eClientTypes.AllWindows;

         mID = inSurvey.ID;
         mOrganizationID = inSurvey.mOrganizationID;
         mName = inSurvey.mName;
         mDescription = inSurvey.mDescription;
         this.mSurveyMode = inSurvey.SurveyMode;
         mCreatorName = inSurvey.mCreatorName;
         mTimeCreated = inSurvey.TimeCreated;
         mTimeModified = inSurvey.TimeModified;
         mTimeSealed = inSurvey.TimeSealed;
         this.mRandomed = inSurvey.Randomed;
         this.mHalfRandomed = inSurvey.HalfRandomed;
         mNextQuestionID = inSurvey.NextQuestionID;
         mReadOnly = inSurvey.ReadOnly;
         // Goes through the Deleted property so that the stored int becomes 1 or 0.
         this.Deleted = inSurvey.Deleted;
         mRestrictSPSS = inSurvey.RestrictSPSS;
         mExtraText1 = inSurvey.ExtraText1;
         mExtraBool1 = inSurvey.ExtraBool1;
         mExtraBool2 = inSurvey.ExtraBool2;
         mExtraInt1 = inSurvey.ExtraInt1;
         mExtraInt2 = inSurvey.ExtraInt2;
         mSTGVersion = inSurvey.STGVersion;
         mNumOfQuestionsInPage = inSurvey.NumOfQuestionsInPage;
         mVersion = inSurvey.Version;
         mNextChapterID = inSurvey.NextChapterID;
         mDefaultChapterDesc = inSurvey.DefaultChapterDesc;
         mFlags = inSurvey.Flags;
         mNextAnswerID = inSurvey.NextAnswerID;
         mClientData = inSurvey.ClientData;
         mComment = inSurvey.Comment;
         mExternalSystem = inSurvey.ExternalSystem;
      }

      /// <summary>
      /// Shorthand for the six-argument constructor with inCompiled set to false.
      /// </summary>
      public SurveyInfoRow(Guid inID, string inDesc, string inName, bool inSealed, bool inDeleted) : this(inID, inDesc, inName, inSealed, inDeleted, false) {}

      /// <summary>
      /// Starts from the shared defaults, then sets only the ID, description, name, sealed, deleted
      /// and compiled values. Note that inDesc comes before inName in the parameter order.
      /// </summary>
      public SurveyInfoRow(Guid inID, string inDesc, string inName, bool inSealed, bool inDeleted, bool inCompiled) {
         mID = Guid.Empty;
         mOrganizationID = Guid.Empty.ToString();
         mName = "New Survey";
         mDescription = "[no description]";
         mCreatorName = string.Empty;
         mTimeCreated = DateTime.Now;
         mTimeModified = DateTime.Now;
         mTimeSealed = DateTime.Now;

         mRandomed = true;
         mNextQuestionID = -1;
         mExtraText1 = string.Empty;
         mExtraInt1 = -1;
         mSTGVersion = "[not defined yet]";
         mNumOfQuestionsInPage = -1;
         mVersion = -1;
         mNextChapterID = -1;
         mDefaultChapterDesc = string.Empty;
         mNextAnswerID = -1;
         mClientData = string.Empty;
         mComment = string.Empty;
         mExternalSystem = -1;
         mSurveyMode = eSurveyMode.Closed;
         mLocationStoreID = -1;
         mSurveyFlags2 = 65536u; //default
         mStartWithLangID = -1;
         mClientTypes = eClientTypes.AllWindows;

         ID = inID;
         mDescription = inDesc;
         mName = inName;
         // Writes the field directly rather than through the Sealed property, which would store
         // the same value.
         mSealed = inSealed;
         Deleted = inDeleted;
         mCompiled = inCompiled;
      }

      //****************************************************************
      /// <summary>
      /// Gets or sets "For loop" mode.
      /// </summary>
      [CodeGen]
      public bool RunInLoop {
         get {
            // The six mFlags properties use six different single-bit masks (4, 8, 16, 32, 1024 and
            // 2048), so none of them shares a bit within the one uint that travels as column 25.
            return Logic.Utils.IsFlagSet(mFlags, 1024u);
         }
         set {
            Logic.Utils.UpdateFlags(ref mFlags, 1024u, value);
         }
      }

      [CodeGen]
      public bool NotVisibleInList {
         get {
            return Logic.Utils.IsFlagSet(mFlags, 2048u);
         }
         set {
            Logic.Utils.UpdateFlags(ref mFlags, 2048u, value);
         }
      }

      [CodeGen]
      public bool AcceptMultimedia {
         get {
            return Logic.Utils.IsFlagSet(mFlags, 4u);
         }
         set {
            Logic.Utils.UpdateFlags(ref mFlags, 4u, value);
         }
      }

      [CodeGen]
      public bool DontAllowEarlyCompletion {
         get {
            return Logic.Utils.IsFlagSet(mFlags, 8u);
         }
         set {
            Logic.Utils.UpdateFlags(ref mFlags, 8u, value);
         }
      }

      [CodeGen]
      public bool Review {
         get {
            return Logic.Utils.IsFlagSet(mFlags, 16u);
         }
         set {
            Logic.Utils.UpdateFlags(ref mFlags, 16u, value);
         }
      }

      [CodeGen]
      public bool AddShortcut {
         get {
            return Logic.Utils.IsFlagSet(mFlags, 32u);
         }
         set {
            Logic.Utils.UpdateFlags(ref mFlags, 32u, value);
         }
      }

      internal override object GetColumnData(int inIdx) {
         // Returns the boxed value for column inIdx, read through a property for some columns and
         // straight from the field for others. An index outside 0 to 39 returns null.
         object lRet = null;
         switch (inIdx) {
            case 0:
               lRet = ID;
               break;
            case 1:
               lRet = mOrganizationID;
               break;
            case 2:
               lRet = mName;
               break;
            case 3:
               lRet = mDescription;
               break;
            case 4:
               lRet = Sealed;
               break;
            case 5:
               lRet = mCreatorName;
               break;
            case 6:
               lRet = TimeCreated;
               break;
            case 7:
               lRet = TimeModified;
               break;
            case 8:
               lRet = TimeSealed;
               break;
            case 9:
               lRet = Randomed;
               break;
            case 10:
               lRet = HalfRandomed;
               break;
            case 11:
               lRet = mNextQuestionID;
               break;
            case 12:
               lRet = ReadOnly;
               break;
            case 13:
               // Returns the raw int, not the bool that the Deleted property gives.
               lRet = mDeleted;
               break;
            case 14:
               lRet = mRestrictSPSS;
               break;
            case 15:
               lRet = ExtraText1;
               break;
            case 16:
               lRet = ExtraBool1;
               break;
            case 17:
               lRet = ExtraBool2;
               break;
            case 18:
               lRet = ExtraInt1;
               break;
            case 19:
               lRet = ExtraInt2;
               break;
            case 20:
               lRet = STGVersion;
               break;
            case 21:
               lRet = NumOfQuestionsInPage;
               break;
            case 22:
               lRet = Version;
               break;
            case 23:
               lRet = mNextChapterID;
               break;
            case 24:
               lRet = mDefaultChapterDesc;
               break;
            case 25:
               // mFlags goes out as a uint, matching UInt32 at position 25 of sTypes.
               lRet = mFlags;
               break;
            case 26:
               lRet = mNextAnswerID;
               break;
            case 27:
               lRet = mClientData;
               break;
            case 28:
               lRet = mComment;
               break;
            case 29:
               lRet = mExternalSystem;
               break;
            case 30:
               lRet = mResultsCount;
               break;
            case 31:
               lRet = mInstancesCount;
               break;
            case 32:
               lRet = mCompiled;
               break;
            case 33:
               lRet = mSurveyMode;
               break;
            case 34:
               lRet = mLocationStoreID;
               break;
            case 35:
               lRet = mSurveyFlags2;
               break;
            case 36:
               lRet = mStartWithLangID;
               break;
            case 37:
               lRet = mReportFlags;
               break;
            case 38:
               lRet = mSurveyFlags3;
               break;
            case 39:
               lRet = mClientTypes;
               break;
         }
         return lRet;
      }

      internal override bool SetColumnData(int inIdx, object inData) {
         // Each case assigns only when the boxed value has the expected type. Anything else,
         // including null, leaves the field unchanged. lRet is never set to false, so every index,
         // even one outside 0 to 39, returns true.
         bool lRet = true;
         try {
            switch (inIdx) {
               case 0:
                  if (inData is Guid)
                     ID = (Guid) inData;
                  break;
               case 1:
                  if (inData is string)
                     mOrganizationID = (string) inData;
                  break;
               case 2:
                  if (inData is string)
                     mName = (string) inData;
                  break;
               case 3:
                  if (inData is string)
                     mDescription = (string) inData;
                  break;
               case 4:
                  if (inData is bool)
                     Sealed = (bool) inData;
                  break;
               case 5:
                  if (inData is string)
                     mCreatorName = (string) inData;
                  break;
               case 6:
                  if (inData is DateTime)
                     TimeCreated = (DateTime) inData;
                  break;
               case 7:
                  if (inData is DateTime)
                     TimeModified = (DateTime) inData;
                  break;
               case 8:
                  if (inData is DateTime)
                     TimeSealed = (DateTime) inData;
                  break;
               case 9:
                  if (inData is bool)
                     Randomed = (bool) inData;
                  break;
               case 10:
                  if (inData is bool)
                     HalfRandomed = (bool) inData;
                  break;
               case 11:
                  if (inData is int)
                     mNextQuestionID = (int) inData;
                  break;
               case 12:
                  if (inData is bool)
                     ReadOnly = (bool) inData;
                  break;
               case 13:
                  if (inData is int)
                     mDeleted = (int) inData;
                  break;
               case 14:
                  if (inData is bool)
                     mRestrictSPSS = (bool) inData;
                  break;
               case 15:
                  if (inData is string)
                     ExtraText1 = (string) inData;
                  break;
               case 16:
                  if (inData is bool)
                     ExtraBool1 = (bool) inData;
                  break;
               case 17:
                  if (inData is bool)
                     ExtraBool2 = (bool) inData;
                  break;
               case 18:
                  if (inData is int)
                     ExtraInt1 = (int) inData;
                  break;
               case 19:
                  if (inData is int)
                     ExtraInt2 = (int) inData;
                  break;
               case 20:
                  if (inData is string)
                     STGVersion = (string) inData;
                  break;
               case 21:
                  if (inData is int)
                     NumOfQuestionsInPage = (int) inData;
                  break;
               case 22:
                  if (inData is int)
                     Version = (int) inData;
                  break;
               case 23:
                  if (inData is int)
                     mNextChapterID = (int) inData;
                  break;
               case 24:
                  if (inData is string)
                     mDefaultChapterDesc = (string) inData;
                  break;
               case 25:
                  // Accepts a signed or unsigned int. A negative int such as -1 makes
                  // Convert.ToUInt32 throw OverflowException, which the catch absorbs, so mFlags
                  // keeps its previous value.
                  if (inData is int || inData is uint)
                     mFlags = Convert.ToUInt32(inData);
                  break;
               case 26:
                  if (inData is int)
                     mNextAnswerID = (int) inData;
                  break;
               case 27:
                  if (inData is string)
                     mClientData = (string) inData;
                  break;
               case 28:
                  if (inData is string)
                     mComment = (string) inData;
                  break;
               case 29:
                  if (inData is int)
                     mExternalSystem = (int) inData;
                  break;
               case 30:
                  if (inData is int)
                     mResultsCount = (int) inData;
                  break;
               case 31:
                  if (inData is int)
                     mInstancesCount = (int) inData;
                  break;
               case 32:
                  if (inData is bool)
                     mCompiled = (bool) inData;
                  break;
               case 33:
                  if (inData is byte)
                     mSurveyMode = (eSurveyMode) inData;
                  break;
               case 34:
                  if (inData is int)
                     mLocationStoreID = (int) inData;
                  break;
               case 35:
                  if (inData is int || inData is uint)
                     mSurveyFlags2 = Convert.ToUInt32(inData);
                  break;
               case 36:
                  if (inData is int)
                     mStartWithLangID = (int) inData;
                  break;
               case 37:
                  // Accepts int or uint. A uint above Int32.MaxValue, such as 4294967295, makes
                  // Convert.ToInt32 throw OverflowException, which is caught below and leaves
                  // mReportFlags unchanged. Column 38 follows the same rule for mSurveyFlags3.
                  if (inData is int || inData is uint)
                     mReportFlags = Convert.ToInt32(inData);
                  break;
               case 38:
                  if (inData is int || inData is uint)
                     mSurveyFlags3 = Convert.ToInt32(inData);
                  break;
               case 39:
                  if(inData is byte)
                     mClientTypes = (eClientTypes)(byte)inData;
                  break;
            }
         } catch( Exception ex) {
            // The exception text is built and then dropped, and lRet stays true, so a conversion
            // that threw still reports success to the caller.
            ex.ToString();
         }
         return lRet;
      }

      internal override int GetNumOfCols() {
         // Counted from sTypes. sNames has the same 40 entries, so either length gives the column
         // count.
         return sTypes.Length;
      }

      internal override string GetColumnName(int inIdx) {
         // No range check, so inIdx outside 0 to 39 throws IndexOutOfRangeException, and the same
         // holds for GetColumnType.
         return sNames[inIdx];
      }

      internal override Type GetColumnType(int inIdx) {
         return sTypes[inIdx];
      }

      internal static string[] GetObjectColumnNames() {
         // Returns the static array itself, not a copy, so a caller that writes into it changes
         // the names seen by every row and by SurveyIndex.
         return sNames;
      }
   }


   /// <summary>
   /// List of SurveyInfoRow objects. It gives the base collection the table name, a factory for
   /// empty rows, SurveyInfoRow's column names and VerifyNames set to true.
   /// </summary>
   public class SurveyIndex : SurveyObjectCollection {
      //******************************************************************
      public void UpdateResultsCount(System.Guid inSurveyID, int inDeleted, int inCount) {
         // Finds the first row whose ID matches and whose deleted state equals inDeleted read as a
         // bool, sets its results count and stops. Any nonzero inDeleted means deleted, so 1 and 2
         // both match a deleted row. With no match, nothing changes.
         foreach(SurveyInfoRow lRow in this.List) {
            if (lRow.ID == inSurveyID && lRow.Deleted == Convert.ToBoolean(inDeleted)) {
               lRow.mResultsCount = inCount;
               break;
            }
         }
      }

      //******************************************************************
      public static SurveyIndex CreateFromDataSet(DataSet inDS) {

         SurveyIndex lRet = new SurveyIndex();
         // The outcome of the load is not checked before the new index is returned.
         lRet.LoadFromDataSet(inDS);
         return lRet;
      }

      protected override string[] GetObjectColumnNames() {
         return SurveyInfoRow.GetObjectColumnNames();
      }

      protected override bool VerifyNames {
         get {
            return true;
         }
      }

      private string sTableName = "SurveyIndex";

      public SurveyIndex() : base() {}

      protected override string GetTableName() { return sTableName; }

      protected override SurveyObject CreateNewObject() { return new SurveyInfoRow(); }

      public void Add(SurveyInfoRow inRow) {
         List.Add(inRow);
      }

      public SurveyInfoRow AddNew() {
         // Adds a row holding the parameterless constructor's defaults, with ID Guid.Empty, and
         // returns it for the caller to fill in.
         SurveyInfoRow lRow = new SurveyInfoRow();
         this.Add(lRow);
         return lRow;
      }

      public void Remove(int inIndex) {
         // Same 0 to Count - 1 bound as Questions.Remove: an out-of-range index throws before the
         // list changes.
         if (inIndex > Count - 1 || inIndex < 0) {
            throw new IndexOutOfRangeException("Row does not exist");
         }
         List.RemoveAt(inIndex);
      }

      public SurveyInfoRow this[int index] {
         get {
            return (SurveyInfoRow) List[index];
         }
      }
   }
}
