/*
 * Holds an action string attached to a question index, using the same creator helpers as the
 * chapter action. It collects dependencies, validates the action and rewrites question references
 * in it. It persists the action under the "Action" key.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.Text;

using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.UserLogic.Impl;

namespace SurveyToGo.UserLogic.Creator
{
	[Serializable]
	class QuestionAction : QuestionInfo
	{
		public string mAction;
		
		public QuestionAction(int inQuesIdx, string inAction) : base(inQuesIdx)
		{
			mAction = inAction;
			InitDependencies();
		}

		protected QuestionAction(SerializationInfo inInfo, StreamingContext inContext)
			:base(inInfo, inContext)
		{
			mAction = inInfo.GetString("Action");
			InitDependencies();
		}

		internal override void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList)
		{
			// Unlike the chapter action, this passes the owning QuestionIdx along with the action
			// when collecting question dependencies.
			UserLogicCreator.GetQuestionDependencies(QuestionIdx, mAction, ioQuestionDependencyList);
			UserLogicCreator.GetChapterDependencies(mAction, ioChapterDependencyList);
		}

		protected override bool CheckErrors(UserLogicCreator inCreator)
		{
			return inCreator.ValidateCondition(mAction);
		}

		public override void UpadteConditionReference(UserLogicCreator inCreator)
		{
			base.UpadteConditionReference(inCreator);
			
			bool lError;
			// A clean rewrite never clears HasError; only a reported error changes it.
			mAction = inCreator.ChangeConditionQuestionReference(mAction, out lError);
			if (lError)
			{
				HasError = true;
			}
		}

		#region Serialization Stuff
		public override void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
		{
			base.GetObjectData(inInfo, inContext);
			inInfo.AddValue("Action", mAction);
		}
		#endregion Serialization Stuff
	}
}
