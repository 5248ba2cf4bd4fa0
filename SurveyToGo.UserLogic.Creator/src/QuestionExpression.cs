/*
 * Stores a question's expression text and its short flag, and runs the text through the shared
 * rule passes: dependencies are collected from it against QuestionIdx, UserLogicCreator checks it
 * with ValidateCondition, and reference rewriting replaces exp with the returned text. Both fields
 * round-trip through serialization under "exp" and "shortExp".
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// Expression that computes the value of one question. A short expression is a single
	/// expression returned as it is; otherwise it is the whole handler body.
	/// </summary>
	[Serializable]
	class QuestionExpression : QuestionInfo
	{
		public string exp;
		public bool shortExp;

		public QuestionExpression(int inQuesIdx, string inExpression, bool inIsShort) : base(inQuesIdx)
		{
			exp = inExpression;
			shortExp = inIsShort;
			InitDependencies();
		}

		protected QuestionExpression(SerializationInfo inInfo, StreamingContext inContext)
			:base(inInfo, inContext)
		{
			exp = inInfo.GetString("exp");
			shortExp = inInfo.GetBoolean("shortExp");
			InitDependencies();
		}

		internal override void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList)
		{
			UserLogicCreator.GetQuestionDependencies(QuestionIdx, exp, ioQuestionDependencyList);
			UserLogicCreator.GetChapterDependencies(exp, ioChapterDependencyList);
		}

		protected override bool CheckErrors(UserLogicCreator inCreator)
		{
			return inCreator.ValidateCondition(exp);
		}

		public override void UpadteConditionReference(UserLogicCreator inCreator)
		{
			base.UpadteConditionReference(inCreator);

			bool lError;
			// The returned text replaces exp before lError is checked, so an error still leaves
			// the rewritten expression stored rather than the old one.
			exp = inCreator.ChangeConditionQuestionReference(exp, out lError);
			if (lError)
			{
				HasError = true;
			}
		}

		#region Serialization Stuff
		public override void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
		{
			base.GetObjectData(inInfo, inContext);
			inInfo.AddValue("exp", exp);
			inInfo.AddValue("shortExp", shortExp);
		}
		#endregion Serialization Stuff
	}
}
