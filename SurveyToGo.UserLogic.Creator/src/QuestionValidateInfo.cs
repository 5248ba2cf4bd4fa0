/*
 * Applies the question rule passes to every condition inside one ValidateInfo: dependencies from
 * each condition are appended to the shared lists, checking stops at the first condition for which
 * ValidateCondition returns true, and reference rewriting updates each condition in place. Only
 * the ValidateInfo object itself is serialized, under "validateInfo".
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// Validation rule of one question, built from its ValidateInfo conditions.
	/// </summary>
	[Serializable]
	class QuestionValidateInfo : QuestionInfo
	{
		public ValidateInfo validateInfo;

		public QuestionValidateInfo(int inQuesIdx, ValidateInfo inInfo) : base(inQuesIdx)
		{
			validateInfo = inInfo;
			InitDependencies();
		}

		protected QuestionValidateInfo(SerializationInfo inInfo, StreamingContext inContext)
			:base(inInfo, inContext)
		{
			validateInfo = (ValidateInfo)inInfo.GetValue("validateInfo", typeof(ValidateInfo));
			InitDependencies();
		}

		internal override void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList)
		{
			foreach (ValidateInfo.ValidateCondition lCondition in validateInfo.conditions)
			{
				UserLogicCreator.GetQuestionDependencies(QuestionIdx, lCondition.condition, ioQuestionDependencyList);
				UserLogicCreator.GetChapterDependencies(lCondition.condition, ioChapterDependencyList);
			}
		}

		/// <summary>
		/// True at the first condition that fails validation.
		/// </summary>
		protected override bool CheckErrors(UserLogicCreator inCreator)
		{
			bool lReturn = false;
			// An empty conditions array never enters the loop, so the result is false.
			for (int i = 0; !lReturn && i < validateInfo.conditions.Length; i++)
			{
				lReturn = inCreator.ValidateCondition(validateInfo.conditions[i].condition);
			}
			return lReturn;
		}

		public override void UpadteConditionReference(UserLogicCreator inCreator)
		{
			base.UpadteConditionReference(inCreator);

			bool lError;
			// Every condition is rewritten even after one reports an error, and any single error
			// is enough to set HasError.
			foreach (ValidateInfo.ValidateCondition lCondition in validateInfo.conditions)
			{
				// Assigning to a field of the foreach variable compiles only because
				// ValidateCondition is a reference type, so the change lands in the element held
				// by validateInfo.conditions.
				lCondition.condition = inCreator.ChangeConditionQuestionReference(lCondition.condition, out lError);
				if (lError)
				{
					HasError = true;
				}
			}
		}

		#region Serialization Stuff
		public override void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
		{
			base.GetObjectData(inInfo, inContext);
			inInfo.AddValue("validateInfo", validateInfo);
		}
		#endregion Serialization Stuff
	}
}
