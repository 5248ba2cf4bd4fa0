/*
 * Wraps the logic-layer topics of a question for the client API. TopicCreator holds one
 * QuestionImpl and pairs it with every Topic it is given, so all the wrappers it makes report the
 * same Question. Each TopicImpl keeps only the two references and reads every property from the
 * Topic when called, so later changes to the Topic show through.
 */
using System;
using SurveyToGo.Logic;
using SurveyToGo.ClientInterface.Surveys;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Creates TopicImpl wrappers that all belong to the same question.
	/// </summary>
	internal class TopicCreator : ObjectCreatorBase
	{
		private QuestionImpl mQuestionImpl;

		public TopicCreator(QuestionImpl inQuestion)
		{
			mQuestionImpl = inQuestion;
		}

		public override object Create(object inObject)
		{
			// Anything other than a logic-layer Topic throws an InvalidCastException here.
			return new TopicImpl((Topic)inObject, mQuestionImpl);
		}
	}

	/// <summary>
	/// Read-only view of a logic-layer topic of a question.
	/// </summary>
	internal class TopicImpl : ITopic
	{
		private Topic			mTopicLog;
		private QuestionImpl	mQuestionImpl;

		public TopicImpl(Topic inTopic, QuestionImpl inQuestion)
		{
			mTopicLog		= inTopic;
			mQuestionImpl	= inQuestion;
		}

		public IQuestion Question
		{
			get { return mQuestionImpl; }
		}

		public string Text
		{
			get { return mTopicLog.Text; }
		}

		public string HtmlText
		{
			get { return mTopicLog.HTMLText; }
		}

		public int TopicID
		{
			get { return mTopicLog.ID; }
		}

		public int Index
		{
			get { return mTopicLog.Index; }
		}

		public string VariableName
		{
			get { return mTopicLog.VariableName; }
		}

		public string ShortID
		{
			get { return mTopicLog.ShortID; }
		}

		public string ReportText
		{
			get { return mTopicLog.ReportText; }
		}

		public string ReviewText
		{
			get { return mTopicLog.ReviewText; }
		}

		public int ReportIndex
		{
			get { return mTopicLog.ReportIndex; }
		}

		public string PerfText
		{
			get { return mTopicLog.PerfText; }
		}

		public int ReportColor
		{
			get { return mTopicLog.ReportColor; }
		}

		/// <summary>
		/// Reports the topic's DoNotReportTopic flag under the shorter interface name.
		/// </summary>
		public bool DoNotReport
		{
			get { return mTopicLog.DoNotReportTopic; }
		}
	}
}
