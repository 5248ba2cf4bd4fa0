/*
 * Holds an action string attached to a chapter ID and works it through the creator's helpers. It
 * collects the question and chapter dependencies the action refers to and validates the action.
 * When question references change, it rewrites them in the action. It stores and reads the action
 * under the "Action" serialization key.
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
	class ChapterAction : ChapterInfo
	{
		public string mAction;
		
		//AddAction-ChapterId
		public ChapterAction(int inChapterID, string inAction) : base(inChapterID)
		{
			mAction = inAction;
			InitDependencies();
		}

		protected ChapterAction(SerializationInfo inInfo, StreamingContext inContext) : base(inInfo, inContext)
		{
			mAction = inInfo.GetString("Action");
			InitDependencies();
		}

		internal override void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList)
		{
			// The no-question variant is used because a chapter action has no owning question
			// index to pass.
			UserLogicCreator.GetQuestionDependenciesNoQuestion(mAction, ioQuestionDependencyList);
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
			// An error from the rewrite only sets HasError; a clean rewrite leaves an earlier
			// HasError value in place.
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
