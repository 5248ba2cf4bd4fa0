/*
 * Keeps a survey's questions as an ordered collection, and adds small row and value types for
 * subject answers and bucket subjects. Each question carries its order in mIdx. Questions gives
 * the base collection its table name, a row filter built from the owning survey's ID and Deleted
 * flag, an Idx ascending sort and QIdxComparer, and after a successful load it links every
 * question back to that survey. AddNew and the two renumbering methods keep mIdx equal to list
 * position. Insert and Remove leave it out of step until UpdateQuestionsIndices or UpdateIndices
 * runs, and the ID lookups depend on it being in step. BucketSubject maps its five fields to
 * columns by position through parallel type and name arrays.
 */
namespace SurveyToGo.Logic {

   using System;
   using System.Data;
   using System.Text;
   using System.Collections;

   /// <summary>
   /// Orders Question objects by mIdx ascending. A single shared instance is created the first time
   /// Instance is read, and the private constructor stops other code from making more. A
   /// non-Question argument fails at the cast.
   /// </summary>
   public class QIdxComparer : IComparer {

      private static QIdxComparer sThis;

      public static QIdxComparer Instance {
         get {

            if (sThis == null) {
               sThis = new QIdxComparer();
            }
            return sThis;
         }
      }

      private QIdxComparer() {}

      public int Compare(object x, object y) {

         // The sign of the difference gives the order: mIdx 3 against 5 yields -2, so the first
         // sorts before the second, and equal indices yield 0.
         return ((Question)x).mIdx - ((Question)y).mIdx;
      }
   }

   /// <summary>
   /// The questions of one survey. mSurvey is the survey that added or loaded questions are
   /// attached to, and it also drives the load filter.
   /// </summary>
   public class Questions : SurveyObjectCollection {

      // required fields
      private Survey mSurvey;

      private static string sTableName = "Questions";
      protected override string GetTableName() {

         return sTableName;
      }

      protected override SurveyObject CreateNewObject() {

         return new Question();
      }

      protected override string GetSelectStatment() {

         // Builds the filter text from the owning survey. A survey flagged deleted gives a text
         // ending in "AND Deleted = 1", otherwise "AND Deleted = 0", with the survey Guid quoted
         // after SurveyID. Only questions whose Deleted value matches the survey's own are
         // selected.
         return string.Format("SurveyID = '{0}' AND Deleted = {1}", mSurvey.ID.ToString(), (mSurvey.Deleted ? 1 : 0).ToString());
      }

      protected override string GetSortStatement(DataTable inTable) {

         // The table argument is ignored, so rows are always ordered by Idx.
         return "Idx ASC";
      }

      //****************************************************************
      public Questions(Survey inSurvey) {

         // Creates an empty collection bound to inSurvey. Questions come in through Add, AddNew,
         // Insert or LoadFromDataSet.
         mSurvey = inSurvey;
      }

      //****************************************************************
      public Questions(Questions inFullSet, Chapter inChapter) {

         // Builds a chapter view from the full set. Only questions whose ChapterID equals the
         // chapter's ID are taken, in the full set's order. The same objects are shared, so a
         // change made through either collection shows in both. Each question taken has its
         // Chapter set to inChapter, and a null full set gives an empty collection.
         mSurvey = inChapter.Survey;
         if (inFullSet != null) {
            foreach (Question lQue in inFullSet) {
               if (lQue.ChapterID == inChapter.ID) {
                  List.Add(lQue);
                  lQue.Chapter = inChapter;
               }
            }
         }
      }

      public void Add(Question inQue) {

         // Appends without touching mIdx, so the caller must set it or renumber afterwards. The
         // question is then attached to this collection's survey. No duplicate check is made.
         List.Add(inQue);
         inQue.Survey = mSurvey;
      }

      protected internal override IComparer GetComparer() {

         // Hands the shared mIdx comparer to the base collection.
         return QIdxComparer.Instance;
      }

      //****************************************************************
      public void UpdateQuestionsIndices() {

         // must clear 'indexes' before update 'conditions'
         foreach (Question lQue in List) {
            lQue.ClearIndexAndVar();
         }

         int lIdx = 0;
         foreach (Question lQue in List) {
            // Numbers the positions from 0 so that mIdx matches list order again. For example,
            // inserting X at position 1 into A0, B1, C2 gives A0, X1, B2, C3 after this loop.
            lQue.mIdx = lIdx;
            lIdx++;
         }
      }

      //****************************************************************
      /// <summary>
      /// It creates new question, initiates it and insert into the collection end
      /// </summary>
      public Question AddNew(eQuestionType inType) {

         Question lNew = new Question(mSurvey, inType);

         // mIdx takes the count from before the append, which is the position the new question
         // lands at. With 4 questions it becomes 4, and "5" is appended to the description as a
         // 1-based number.
         lNew.mIdx = List.Count;
         lNew.mDescription += (lNew.mIdx + 1).ToString();
         this.Add(lNew);
         return lNew;
      }

      //****************************************************************
      public void Insert(Question inQue, int inIdx) {

         // Inserts at inIdx without setting mIdx or Survey. Questions from inIdx onward keep their
         // old mIdx until UpdateQuestionsIndices or UpdateIndices runs.
         List.Insert(inIdx, inQue);
      }

      //****************************************************************
      /// <summary>
      /// Use this function to remove Question from the Question collection
      /// The question must be free of asociations (conditions and piped variables)
      /// </summary>
      /// <param name="inIndex">index of the Question to remove</param>
      ///
      public void Remove(int inIndex) {

         // Valid positions are 0 to Count - 1. With 3 questions, index 3 or -1 throws before the
         // list changes. Questions after the removed one keep their old mIdx until a renumbering
         // call.
         if (inIndex > Count - 1 || inIndex < 0) {
            throw new IndexOutOfRangeException("Question does not exist");
         }
         List.RemoveAt(inIndex);
      }

      public Question this[int index] {
         get {
            return (Question)List[index];
         }
      }

      //****************************************************************
      //****************************************************************
      public override bool LoadFromDataSet(DataSet inDataSet, bool inFullLoad, bool inIgnoreInactives) {

         // Questions are re-attached to mSurvey only when the base load reports success. On
         // failure the method returns false and leaves them as they are.
         bool lOk = base.LoadFromDataSet(inDataSet, inFullLoad, inIgnoreInactives);
         if (lOk) {
            foreach (Question lQuestion in this.List) {
               lQuestion.Survey = mSurvey;
            }
         }
         return lOk;
      }

      //****************************************************************
      public bool IsSameStructure(Questions inQuestions) {

         bool lIsSame = true;
         bool lFound = false;

         // Matches by ID, not by position: each question is searched for linearly in inQuestions,
         // so matching IDs in a different order still pass. If inQuestions holds duplicate IDs,
         // only the first match is compared. Two empty collections compare equal. A missing ID or
         // the first differing pair ends the loop with false.
         if (List.Count == inQuestions.List.Count) {
            // same number of questions, start comparation
            foreach (Question lQues in List) {
               lFound = false;
               foreach (Question lQuesBuff in inQuestions.List) {
                  if (lQues.ID == lQuesBuff.ID) {
                     // found, compare
                     lFound = true;
                     lIsSame = lQues.IsSameStructure(lQuesBuff);
                     break;
                  }
               }

               // if the question was not found or questions are different,
               // stop searching, return false
               if (!lFound || !lIsSame) {
                  lIsSame = false;
                  break;
               }
            }
         } else {
            // questions count are different, return false
            lIsSame = false;
         }

         return lIsSame;
      }

      //****************************************************************
      public int GetQuesIdxByID(int inQuesID) {

         // Returns the stored mIdx of the first question with this ID, or -1 when none matches.
         // The result is a list position only while mIdx is kept in step with the list.
         int lRetIdx = -1;

         foreach (Question lQues in List) {
            if (lQues.ID == inQuesID) {
               lRetIdx = lQues.mIdx;
               break;
            }
         }

         return lRetIdx;
      }

      //****************************************************************
      public Question GetQuestionByID(int inQuesID) {

         Question lRetQues = null;

         int lIdx = GetQuesIdxByID(inQuesID);
         // The index is used directly with the indexer, so mIdx must match list position here.
         // AddNew or a renumbering call keeps it that way.
         if (lIdx != -1) {
            lRetQues = this[lIdx];
         }

         return lRetQues;
      }

      /// <summary>
      /// Runs the same clear-then-renumber steps as UpdateQuestionsIndices.
      /// </summary>
      public void UpdateIndices() {

         // must clear 'indexes' before getting move conditions
         foreach (Question lQue in this.List) {
            lQue.ClearIndexAndVar();
         }

         int lIdx = 0;
         foreach (Question lQue in this.List) {
            lQue.mIdx = lIdx;
            lIdx++;
         }
      }
   }

   /// <summary>
   /// Read-only holder that pairs a topic with its chosen answer. The texts, positions and IDs are
   /// copied in at construction, together with the Topic and Answer objects.
   /// </summary>
   public class ShortSubjectAnswer {

      // required fields
      private string mTopicText;
      private int mTopicIdx;
      private int mTopicID;
      private string mAnswerText;
      private int mAnswerIdx;
      private int mAnswerID;

      private Topic mTopic;
      private Answer mAnswer;

      //****************************************************************
      public ShortSubjectAnswer(string inTopicText, int inTopicIdx, int inTopicID,
                                string inAnswerText, int inAnswerIdx, int inAnswerID,
                                Topic inTopic, Answer inAnswer)
      {
         this.mTopicText = inTopicText;
         this.mTopicIdx = inTopicIdx;
         this.mTopicID = inTopicID;
         this.mAnswerText = inAnswerText;
         this.mAnswerIdx = inAnswerIdx;
         this.mAnswerID = inAnswerID;
         this.mTopic = inTopic;
         this.mAnswer = inAnswer;
      }

      //******************************************************************
      public string TopicText { get { return mTopicText; } }

      //******************************************************************
      public int TopicIdx { get { return mTopicIdx; } }

      //******************************************************************
      public Answer Answer {
         get {
            return mAnswer;
         }
      }

      //******************************************************************
      public Topic Topic
      {
         get
         {
            return mTopic;
         }
      }

      //******************************************************************
      public int TopicID { get { return mTopicID; } }

      //******************************************************************
      public string AnswerText { get { return mAnswerText; } }

      //******************************************************************
      public int AnswerIdx { get { return mAnswerIdx; } }

      //******************************************************************
      public int AnswerID { get { return mAnswerID; } }

      /// <summary>
      /// Returns Answer by TopicID
      /// </summary>
      public static string GetByTopicID(ShortSubjectAnswer[] inAnswers, int inTopicID) {
         // Returns the AnswerText of the first entry whose TopicID matches, so with duplicate
         // topic IDs only the first counts. A null or empty array, or no match, gives an empty
         // string.
         string lRet = string.Empty;
         if (inAnswers != null) {
            if (inAnswers.Length > 0) {
               foreach(ShortSubjectAnswer lAns in inAnswers) {
                  if (lAns.TopicID == inTopicID) {
                     lRet = lAns.AnswerText;
                     break;
                  }
               }
            }
         }
         return lRet;
      }

      /// <summary>
      /// Joins all Answers and returns them.
      /// </summary>
      public static string JoinAnswers(ShortSubjectAnswer[] inAnswers) {
         // Joins every AnswerText in array order with ", " between them, so "yes", "no", "maybe"
         // becomes "yes, no, maybe". One entry gives its text alone, and a null or empty array
         // gives an empty string.
         string lRet = string.Empty;
         if (inAnswers != null) {
            if (inAnswers.Length > 0) {
               StringBuilder lStr = new StringBuilder();
               // Stays true until the first entry is written, so the separator goes only between
               // entries and never before the first.
               bool lNoComma = true;
               foreach(ShortSubjectAnswer lAns in inAnswers) {
                  if (lNoComma == false) {
                     lStr.Append(", ");
                  } else {
                     lNoComma = false;
                  }
                  lStr.Append(lAns.AnswerText);
               }
               lRet = lStr.ToString();
            }
         }
         return lRet;
      }




   }//end of class ShortSubjectAnswer

   /// <summary>
   /// One row linking an instance, survey, user, bucket and subject. Column position i, from 0 to
   /// 4, must mean the same field in sTypes, sNames and the switch cases of GetColumnData and
   /// SetColumnData.
   /// </summary>
   public class BucketSubject : SurveyObject
   {

      //****************************************************************
      public BucketSubject()
      {
      }

      private static Type[] sTypes = {  typeof(Decimal),       //mInstanceID
                                        typeof(Guid),       //mSurveyID
                                        typeof(string),      //mUserID
                                        typeof(int),      //mBucketID
                                        typeof(int)      //mSubjectID
                                     };

      private static string[] sNames = { "InstanceID",
                                         "SurveyID",
                                         "UserID",
                                         "BucketID",
                                         "SubjectID"
                                       };

      // required fields
      private decimal mInstanceID = -1;
      public decimal InstanceID
      {
         get { return mInstanceID ; }
         set { mInstanceID = value; }
      }

      private System.Guid mSurveyID = Guid.Empty;
      public System.Guid SurveyID
      {
         get { return mSurveyID ; }
         set { mSurveyID = value; }
      }

      private string mUserID = string.Empty;
      public string UserID
      {
         get { return mUserID ; }
         set { mUserID = value; }
      }

      private int mBucketID = -1;
      public int BucketID
      {
         get { return mBucketID ; }
         set { mBucketID = value; }
      }

      private int mSubjectID = -1;
      public int SubjectID
      {
         get { return mSubjectID ; }
         set { mSubjectID = value; }
      }

      //******************************************************************
      internal override object GetColumnData(int inIdx)
      {
         // Boxes the field for column inIdx. An index outside 0 to 4 yields null.
         object lRet = null;
         switch (inIdx)
         {
            case 0:
            {
               lRet = InstanceID;
               break;
            }
            case 1:
            {
               lRet = SurveyID;
               break;
            }
            case 2:
            {
               lRet = UserID;
               break;
            }
            case 3:
            {
               lRet = BucketID;
               break;
            }
            case 4:
            {
               lRet = SubjectID;
               break;
            }
         }
         return lRet;
      }

      //******************************************************************
      internal override bool SetColumnData(int inIdx, object inData)
      {
         // Data of the wrong type is skipped without changing the field, and the method still
         // returns true. For example, an Int64 for column 3 leaves BucketID as it was. Only an
         // index outside 0 to 4 returns false.
         bool lRet = true;
         switch (inIdx)
         {
            case 0:
            {
               if (inData is decimal)
                  InstanceID = (decimal) inData;
               break;
            }
            case 1:
            {
               if (inData is System.Guid)
                  SurveyID = (System.Guid) inData;
               break;
            }
            case 2:
            {
               if (inData is string)
                  UserID = (string) inData;
               break;
            }
            case 3:
            {
               if (inData is int)
                  BucketID = (int) inData;
               break;
            }
            case 4:
            {
               if (inData is int)
                  SubjectID = (int) inData;
               break;
            }
            default:
            {
               lRet = false;
               break;
            }
         }
         return lRet;
      }

      //******************************************************************
      internal override int GetNumOfCols() { return sNames.Length; }
      /// <summary>
      /// Indexes the arrays directly with no range check, so inIdx outside 0 to 4 throws
      /// IndexOutOfRangeException, and the same holds for GetColumnType.
      /// </summary>
      internal override string GetColumnName(int inIdx) { return sNames[inIdx]; }
      internal override Type GetColumnType(int inIdx) { return sTypes[inIdx]; }

      public BucketSubject Clone() {
         // Fills a fresh instance through the base CopyFields and returns it.
         BucketSubject lRetBucket = new BucketSubject();
         CopyFields(lRetBucket);
         return lRetBucket;
      }
   }//end of class BucketSubject

   /// <summary>
   /// Collection of BucketSubject rows. It returns a null select statement to the base, and rows
   /// are added through Add or AddRange.
   /// </summary>
   public class BucketSubjects : SurveyObjectCollection
   {
      private decimal mInstanceID = -1;
      //******************************************************************
      public BucketSubjects() : base() {}

      public BucketSubjects(decimal inInstaceID) {
         mInstanceID = inInstaceID;
      }

      //******************************************************************
      private static string sTableName = "BucketSubject";
      protected override string GetTableName() { return sTableName; }

      //******************************************************************
      protected override SurveyObject CreateNewObject() { return new BucketSubject(); }

      //******************************************************************
      protected override string GetSelectStatment() {return null;}

      //******************************************************************
      public BucketSubject this[int index]
      {
         get
         {
            return (BucketSubject)List[index];
         }
      }

      //******************************************************************
      public void Add(BucketSubject inBucketSubject)
      {
         List.Add(inBucketSubject);
      }

      //******************************************************************
      public void AddRange(BucketSubject[] bucketSubjects) {
         // Appends in array order with no duplicate check. A null array makes the foreach throw.
         foreach(BucketSubject lBucketSubj in bucketSubjects) {
            List.Add(lBucketSubj);
         }
      }
   }//end of class BucketSubjects
}
