using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// A custom action snippet keyed by an integer id: the action code, and the check code that
	/// tells whether the action is available. Its name is the action name.
	/// </summary>
	[Serializable]
	class CustomActionInfo : SnippetInfo
	{
		public string actionName;
		public string exp;
		public string check;

		public CustomActionInfo(int inID, string inActionName, string inExpression, string inCheck)
		: base(inID)
		{
			actionName = inActionName;
			exp = inExpression;
			check = inCheck;

			InitDependencies();
		}

		protected CustomActionInfo(SerializationInfo inInfo, StreamingContext inContext)
		: base(inInfo, inContext)
		{
			actionName = inInfo.GetString("actionName");
			exp = inInfo.GetString("exp");
			check = inInfo.GetString("check");

			InitDependencies();
		}

		public override string Name
		{
			get
			{
				return actionName;
			}
		}

		/// <summary>
		/// Both the action and its check are code, so both are scanned.
		/// </summary>
		internal override void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList)
		{
			UserLogicCreator.GetQuestionDependenciesNoQuestion(exp, ioQuestionDependencyList);
			UserLogicCreator.GetChapterDependencies(exp, ioChapterDependencyList);
			if (check != null)
			{
				UserLogicCreator.GetQuestionDependenciesNoQuestion(check, ioQuestionDependencyList);
				UserLogicCreator.GetChapterDependencies(check, ioChapterDependencyList);
			}
		}

		protected override bool CheckErrors(UserLogicCreator inCreator)
		{
			return inCreator.ValidateCondition(exp) || (check != null && inCreator.ValidateCondition(check));
		}

		public override void UpadteConditionReference(UserLogicCreator inCreator)
		{
			base.UpadteConditionReference(inCreator);

			bool foundInExp, foundInCheck;
			exp = inCreator.ChangeConditionQuestionReference(exp, out foundInExp);
			check = inCreator.ChangeConditionQuestionReference(check, out foundInCheck);

			if (foundInExp || foundInCheck)
				HasError = true;
		}

		public override void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
		{
			base.GetObjectData(inInfo, inContext);

			inInfo.AddValue("actionName", actionName);
			inInfo.AddValue("exp", exp);
			inInfo.AddValue("check", check);
		}
	}
}
