/*
 * A snippet keyed by a text name that holds an expression and a shortExp flag; its dependencies,
 * validation and reference remapping all work on exp. It does not override Name, so its display
 * name comes from SnippetInfo.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.UserLogic.Creator
{
	[Serializable]
	class TextReplacementInfo : SnippetInfo
	{
		public string exp;
		public bool shortExp;
		
		public TextReplacementInfo(string inTextName, string inExpression, bool inIsShort)
		: base(inTextName)
		{
			exp = inExpression;
			shortExp = inIsShort;
			
			// exp must be set first, since InitDependencies scans it through
			// GetQuestionDependencies.
			InitDependencies();
		}

		protected TextReplacementInfo(SerializationInfo inInfo, StreamingContext inContext)
		: base(inInfo, inContext)
		{
			exp = (string)inInfo.GetValue("exp", typeof(string));
			// Both keys must exist in the stream; GetValue throws for a missing name.
			shortExp = (bool)inInfo.GetValue("shortExp", typeof(bool));

			InitDependencies();
		}
		
		internal override void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList)
		{
			// The expression yields question indexes and chapter IDs, appended to the caller's
			// lists.
			UserLogicCreator.GetQuestionDependenciesNoQuestion(exp, ioQuestionDependencyList);
			UserLogicCreator.GetChapterDependencies(exp, ioChapterDependencyList);
		}
		
		protected override bool CheckErrors(UserLogicCreator inCreator)
		{
			return inCreator.ValidateCondition(exp);
		}

		public override void UpadteConditionReference(UserLogicCreator inCreator)
		{
			base.UpadteConditionReference(inCreator);

			bool foundQuestion;
			// Runs after the base remap of the stored indexes; a true out flag marks the snippet
			// in error.
			exp = inCreator.ChangeConditionQuestionReference(exp, out foundQuestion);

			if (foundQuestion)
				HasError = true;
		}

		public override void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
		{			
			base.GetObjectData(inInfo, inContext);
			
			inInfo.AddValue("exp", exp);
			inInfo.AddValue("shortExp", shortExp);
		}
	}
}
