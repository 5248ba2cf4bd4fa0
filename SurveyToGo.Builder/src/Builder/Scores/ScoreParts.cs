/*
 * Wraps survey objects so they can be shown in Windows Forms lists. Two ListViewItem subclasses
 * hold a Question or a Score and build their visible text from it. ReportGroupItem gives a
 * ReportGroup its display text through ToString, so it can be listed directly as an item.
 */
namespace SurveyToGo.Builder.Scores
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;
	using SurveyToGo.Logic;

	public class ScorePartQuestionItem:ListViewItem
	{
		protected Question mQuestion;
		public ScorePartQuestionItem(Question inQuestion, Color inBackgroundColor)
		{	
			mQuestion = inQuestion;
			// The text is the chapter path plus "-" when the question has a non-root chapter, then
			// the 1-based index, "-", and the report text or "[no text]". For example, mIdx 4 in
			// chapter "A" with text "Age" gives "A-5-Age".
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
