namespace SurveyToGo.Builder.Scores
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;
	using SurveyToGo.Logic;

	/// <summary>
	/// Wraps a Score so a list can show it by name.
	/// </summary>
	public class ScoreItem
	{
		protected Score mScore;
		public ScoreItem(Score inScore)
		{	
			mScore = inScore;
		}
		public override string ToString()
		{
			return mScore.Name;
		}
		public Score Score
		{
			get
			{
				return mScore;
			}
		}

		/// <summary>
		/// Get a list of the QuestionIDs in this Score.
		/// </summary>
		/// <returns>List of the QuestionIDs of Questions in this Score</returns>
		public List<int> GetQuestionIDs()
		{
			List<int> lQuestionIDs = new List<int>();
			foreach (ScorePart lScorePart in this.mScore.ScoreParts)
			{
				if (lScorePart.ScorePartType == eScorePartType.Question)
				{
					lQuestionIDs.Add(lScorePart.ChildID);
				}
			}
			return lQuestionIDs;
		}
		/// <summary>
		/// Get a list of the ScoreIDs in this Score.
		/// </summary>
		/// <returns>List of ScoreIDs of Scores in this score</returns>
		public List<int> GetScoreIDs()
		{
			List<int> lScoreIDs = new List<int>();
			lScoreIDs.Add(mScore.ScoreID);
			foreach (ScorePart lScorePart in this.mScore.ScoreParts)
			{
				if (lScorePart.ScorePartType == eScorePartType.Score)
				{
					lScoreIDs.Add(lScorePart.ChildID);
				}
			}
			return lScoreIDs;
		}
	}

	public class ScorePartQuestionItem:ListViewItem
	{
		protected Question mQuestion;
		public ScorePartQuestionItem(Question inQuestion, Color inBackgroundColor)
		{	
			mQuestion = inQuestion;
			// The text is the chapter path when the chapter is not the root, then the one-based
			// question number and the report text, for example "Intro-3-Age", or "3-[no text]"
			// when there is no report text.
			Text = String.Format("{2}{0}-{1}",mQuestion.mIdx+1, string.IsNullOrEmpty(mQuestion.ReportText) ? "[no text]":mQuestion.ReportText, ((mQuestion.Chapter != null) && (!mQuestion.Chapter.IsRoot) ? mQuestion.Chapter.FullPathExcludingRoot + "-" : string.Empty) );
			this.BackColor = inBackgroundColor;
		}
		public Question Question
		{
			get
			{
				return mQuestion;
			}
		}
	}

	/// <summary>
	/// A list row for a score, showing the score's name.
	/// </summary>
	public class ScorePartScoreItem:ListViewItem
	{
		protected Score mScore;
		public ScorePartScoreItem(Score inScore)
		{	
			mScore = inScore;
			this.Text = mScore.Name; 
		}
		public Score Score
		{
			get
			{
				return mScore;
			}
		}

	}
	/// <summary>
	/// Wraps a report group so a list can show it by its group name.
	/// </summary>
	public class ReportGroupItem
	{
		protected SurveyToGo.Logic.ReportGroup mReportGroup;

		public ReportGroupItem(SurveyToGo.Logic.ReportGroup inReportGroup)
		{
			mReportGroup = inReportGroup;
		}
		public override string ToString()
		{
			return mReportGroup.ReportGroupName;
		}
		public ReportGroup ReportGroup
		{
			get
			{
				return mReportGroup;
			}
		}
	}
}
