/*
 * Holds one named score of a subject, tied to a question and a chapter, and maps it to an
 * eight-column row. sNames and sTypes share the column order of the GetColumnData and
 * SetColumnData cases. XML output uses the names Score and Scores.
 */
using System;

namespace SurveyToGo.Logic
{
	public class SubjectScore : SurveyObject
	{
		#region var members
		private static Type[] sTypes = {	typeof(int),		//subjectID
											 typeof(string),	//ScoreName
											 typeof(decimal),		//Score, 
											 typeof(bool),		//IsValid
											 typeof(int),		//mQuestionID 
											 typeof(int),		//mChapterID
											 typeof(int),		//Deleted
											 typeof(int),		//ScoreID

										 };

		private static String[] sNames = {	
											   "SubjectID", 
											   "ScoreName", 
											   "Score",
											   "IsValid",
											   "QuestionID" ,
											   "ChapterID",
											   "Deleted",
											   "ScoreID"
										   };

		/// <summary>
		/// -1 marks an ID that has not been set; the question, chapter and score IDs use the same
		/// convention.
		/// </summary>
		private int mSubjectID = -1;
		private string mScoreName = string.Empty;
		private decimal mScore;
		private bool mIsValid;
		private int mQuestionID = -1;
		private int mChapterID = -1;
		private bool mDeleted;
		private int mScoreID = -1;

		#endregion

		#region properties
		public int SubjectID
		{
			get	{return mSubjectID;}
			set {mSubjectID = value;}
		}
		
		public string ScoreName
		{
			get	{return mScoreName;}
			set {mScoreName = value;}
		}
		
		public decimal Score
		{
			get	{return mScore;}
			set {mScore = value;}
		}

		public int QuestionID
		{
			get	{return mQuestionID;}
			set {mQuestionID = value;}
		}
		public int ChapterID
		{
			get	{return mChapterID;}
			set {mChapterID = value;}
		}
		public int ScoreID
		{
			get	{return mScoreID;}
			set {mScoreID = value;}
		}

		public bool IsValid
		{
			get	{return mIsValid;}
			set {mIsValid = value;}
		}

		public bool Deleted
		{
            get { return mDeleted; }
            set { mDeleted = value; }
		}
		#endregion

		#region constructor - destructor
		public SubjectScore()
		{
		}
		#endregion

		#region methods
		/// <summary>
		/// Copies the fields into a new object through the base CopyFields.
		/// </summary>
		public SubjectScore	Clone()
		{
			SubjectScore loRet = new SubjectScore();
			CopyFields(loRet);
			return loRet;
		}
		#endregion

		#region system overrides
		internal override string  GetXMLObjectName()
		{
			return "Score";
		}
		internal override string GetXMLObjectCollectionName()
		{
			return "Scores";
		}
		#endregion


		#region SurveyObjectCollection implementation
		internal override object GetColumnData(int inIdx)
		{
			object loRet = null;

			switch(inIdx)
			{
				case 0:	loRet = mSubjectID;
					break;
				case 1: loRet = mScoreName;
					break;
				case 2: loRet = mScore;
					break;
				case 3: loRet = mIsValid;
					break;
				case 4: loRet = mQuestionID;
					break;
				case 5: loRet = mChapterID;
					break;
				// Deleted is kept as a bool but written as 1 or 0 to match the int column type.
				case 6: loRet = (mDeleted)?(1):(0);
					break;
				case 7: loRet = mScoreID;
					break;
			}
			return loRet;
		}

		/// <summary>
		/// Each value is cast to its column type, so DBNull or a mismatched type throws
		/// InvalidCastException. An index outside 0..7 changes nothing and still returns true.
		/// </summary>
		internal override bool SetColumnData(int inIdx, object inData)
		{
			bool lbRet = true;
			switch(inIdx)
			{
				case 0:	mSubjectID = (int)inData;
					break;
				case 1: mScoreName = (string)inData;
					break;
				case 2: mScore = (decimal)inData;
					break;
				case 3: mIsValid = (bool)inData;
					break;
				case 4: mQuestionID = (int)inData;
					break;
				case 5: mChapterID = (int)inData;
					break;
				// Only exactly 1 reads as deleted; any other int, such as 2, reads as not deleted.
				case 6: mDeleted = ((int)inData == 1);
					break;
				case 7: mScoreID = (int)inData;
					break;
			}
			return lbRet;		
		}
		
		/// <summary>
		/// Returns 8, the length of sNames; sTypes has the same length and order.
		/// </summary>
		internal override int GetNumOfCols()
		{
			return sNames.Length;
		}
		
		internal override string GetColumnName(int inIdx)
		{
			return sNames[inIdx];		
		}
		
		internal override System.Type GetColumnType(int inIdx)
		{
			return sTypes[inIdx];		
		}
		#endregion
	}
}
