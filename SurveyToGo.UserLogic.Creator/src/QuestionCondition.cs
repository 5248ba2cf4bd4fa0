/*
 * Wraps a question's entrance Condition and skip behavior and feeds them through the same passes
 * as the other rules: dependency collection, validation by UserLogicCreator, rewriting of question
 * references, and serialization under "condition" and "behavior". CreateAddHandlerLine then turns
 * the stored data into one line of AddHandler source text that also carries both dependency arrays
 * and the behavior.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.UserLogic.Impl;

namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// Entrance condition of one question: the question is shown only when it holds. The skip
	/// behavior is passed on to the generated handler registration.
	/// </summary>
	[Serializable]
	class QuestionCondition : QuestionInfo
	{
		/// <summary>
		/// Placeholders in order: handler type, question index, delegate type, handler name,
		/// question dependencies, chapter dependencies, skip behavior.
		/// </summary>
		const string kConditionHandlerAddFormat = "AddHandler({0}, {1}, new {2}({3}), {4}, {5}, {6});";

		public Condition condition;
		public eULSkipBehavior behavior;

		public QuestionCondition(int inQuesIdx, Condition inCondition, eULSkipBehavior inBehavior) : base(inQuesIdx)
		{
			condition = inCondition;
			behavior = inBehavior;
			InitDependencies();
		}

		protected QuestionCondition(SerializationInfo inInfo, StreamingContext inContext)
			:base(inInfo, inContext)
		{
			condition = (Condition)inInfo.GetValue("condition", typeof(Condition));
			behavior = (eULSkipBehavior)inInfo.GetValue("behavior", typeof(eULSkipBehavior));
			InitDependencies();
		}

		internal override void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList)
		{
			UserLogicCreator.GetQuestionDependencies(QuestionIdx, condition, ioQuestionDependencyList);
			UserLogicCreator.GetChapterDependencies(condition, ioChapterDependencyList);
		}

		protected override bool CheckErrors(UserLogicCreator inCreator)
		{
			return inCreator.ValidateCondition(condition);
		}

		public override void UpadteConditionReference(UserLogicCreator inCreator)
		{
			base.UpadteConditionReference(inCreator);

			bool lError;
			condition = inCreator.ChangeConditionQuestionReference(condition, out lError);
			if (lError)
			{
				HasError = true;
			}
		}

		public override string CreateAddHandlerLine(Enum inHandlerType, string inHandlerName, out HData outItemData)
		{
			eQuestionHandlerType lType = (eQuestionHandlerType)inHandlerType;

			// The base call fills outItemData and its returned line is discarded; Behv is assigned
			// afterwards so this rule's behavior is the value that ends up in the data.
			base.CreateAddHandlerLine(inHandlerType, inHandlerName, out outItemData);
			outItemData.Behv = behavior;

			// kQuestionDelegateName is indexed by the handler type's numeric value, so it needs a
			// valid entry for every value cast here. For question 3 and handler name H the text
			// begins "AddHandler(eQuestionHandlerType." plus the type's name, then ", 3, new ",
			// the delegate name and "(H), ".
			return string.Format(kConditionHandlerAddFormat, "eQuestionHandlerType." + lType.ToString(), QuestionIdx,
				kQuestionDelegateName[(int)lType], inHandlerName,
				UserLogicCreator.CreateArrayInitString(mQuestionDependencies), UserLogicCreator.CreateArrayInitString(mChapterDependencies),
				"eULSkipBehavior." + behavior.ToString());
		}

		#region Serialization Stuff
		public override void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
		{
			base.GetObjectData(inInfo, inContext);
			inInfo.AddValue("condition", condition);
			inInfo.AddValue("behavior", behavior);
		}
		#endregion Serialization Stuff
	}
}
