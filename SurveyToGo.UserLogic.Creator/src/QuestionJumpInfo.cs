/*
 * Describes where a question may jump and turns that into a generated AddJumpHandler line plus
 * matching HData. A jump is either general, driven by one condition string, or a JumpInfo with a
 * default target and per-condition targets. InitJumpArrays sorts those targets into question,
 * chapter and other lists. It must run again after jumpInfo or isGeneral change, as
 * UpadteConditionReference does after remapping indexes. Serialization writes every field, and
 * reading tolerates missing behavior, option lists and general-jump values.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Runtime.Serialization;

using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.UserLogic.Impl;

namespace SurveyToGo.UserLogic.Creator
{
	[Serializable]
	class QuestionJumpInfo : QuestionInfo
	{
		/// <summary>
		/// The nine placeholders are filled in order by CreateAddHandlerLine: question index,
		/// delegate name, handler name, the five array initializers, then the behavior.
		/// </summary>
		const string kJumpQuestionHandlerAddFormat = 
			@"AddJumpHandler({0}, new {1}({2}), {3}, {4}, {5}, {6}, {7}, {8});";
		
		#region Var
		/// <summary>
		/// Distinct zero-based question indexes targeted by ejqrIndex jumps.
		/// </summary>
		ArrayList mQuestionJumpOptions;
		/// <summary>
		/// Distinct chapter indexes targeted by ejqrChapter jumps.
		/// </summary>
		ArrayList mChapterJumpOptions;
		/// <summary>
		/// Distinct eJumpQuestionResult values other than ejqrIndex, ejqrChapter and ejqrNone.
		/// </summary>
		ArrayList mOtherJumpOptions;
		public JumpInfo jumpInfo;
		/// <summary>
		/// When true, genJump is used and jumpInfo is not read, leaving all three option lists
		/// empty.
		/// </summary>
		public bool isGeneral;
		public string genJump;
		#endregion Var

		/// <summary>
		/// Emitted into the generated line as "eULSkipBehavior.&lt;name&gt;"; the public
		/// constructor sets ecsbDefault.
		/// </summary>
		public eULSkipBehavior behavior;

		#region Ctor
		public QuestionJumpInfo(int inQuesIdx, JumpInfo inInfo, bool inIsGeneral, string inGenJump)
			:this(inQuesIdx, inInfo, eULSkipBehavior.ecsbDefault, inIsGeneral, inGenJump)
		{
			InitDependencies();
			InitJumpArrays();
		}

		internal QuestionJumpInfo(int inQuesIdx, JumpInfo inInfo, eULSkipBehavior inBehavior, bool inIsGeneral, string inGenJump)
			:base(inQuesIdx)
		{
			// The fields must be set before InitJumpArrays, which reads isGeneral and jumpInfo.
			jumpInfo = inInfo;
			behavior = inBehavior;
			isGeneral = inIsGeneral;
			genJump = inGenJump;
			InitDependencies();
			InitJumpArrays();
		}

		#endregion Ctor

		#region Overrides
		/// <summary>
		/// General jumps get the fixed name "General" instead of the base class name.
		/// </summary>
		public override String GetHandlerNameForFormat()
		{
			string lNameFormat = null;
			
			if(isGeneral)
				lNameFormat = "General";
			else
				lNameFormat = base.GetHandlerNameForFormat();
			
			return lNameFormat;
		}

		protected QuestionJumpInfo(SerializationInfo inInfo, StreamingContext inContext)
			:base(inInfo, inContext)
		{
			jumpInfo = (JumpInfo)inInfo.GetValue("jumpInfo", typeof(JumpInfo));
			try
			{
				// If the key is absent, behavior keeps the enum's default value.
				behavior = (eULSkipBehavior)inInfo.GetValue("behavior", typeof(eULSkipBehavior));
			}
			catch {} // Older versions might not have this.

			try
			{
				mQuestionJumpOptions = (ArrayList)inInfo.GetValue("mQuestionJumpOptions", typeof(ArrayList));
				mChapterJumpOptions = (ArrayList)inInfo.GetValue("mChapterJumpOptions", typeof(ArrayList));
				mOtherJumpOptions = (ArrayList)inInfo.GetValue("mOtherJumpOptions", typeof(ArrayList));
			}
			catch
			{
				// On versions before 1.0.1.3 there was a bug where the _Options didn't get initialized.
				InitJumpArrays();
			}

			// Defensive hack
			try
			{
				// Any failure reading either value resets both to the non-general state.
				Utils.SafeGetValueValue<bool>(inInfo, "isGeneral", ref isGeneral);
				genJump = Utils.SafeGetValueRef<string>(inInfo, "genJump");
			}
			catch
			{
				isGeneral = false;
				genJump = null;
			}

			InitDependencies();
		}

		/// <summary>
		/// Arrays for HData come from the same lists as the text line, so both describe the same
		/// targets; Key is the question index as text, for example "7".
		/// </summary>
		public override string CreateAddHandlerLine(Enum inHandlerType, string inHandlerName, out HData outItemData)
		{
			eQuestionHandlerType lType = (eQuestionHandlerType)inHandlerType;

			outItemData = new HData();

			outItemData.Behv = eULSkipBehavior.ecsbDefault;
			outItemData.CDep = mChapterDependencies.ToArray(typeof(int)) as int[];
			outItemData.CJmp = null;
			outItemData.CTp = eChapterHandlerType.echtLast;
			outItemData.HTp = 0;
			outItemData.Key = QuestionIdx.ToString();
			outItemData.Name = inHandlerName;
			outItemData.OJmp = mOtherJumpOptions.ToArray(typeof(eJumpQuestionResult)) as eJumpQuestionResult[];
			outItemData.QDep = mQuestionDependencies.ToArray(typeof(int)) as int[];
			outItemData.QJmp = mQuestionJumpOptions.ToArray(typeof(int)) as int[];
			outItemData.QTp = lType;
			outItemData.STp = eSnippetType.estLast;

			string lLine = string.Format(kJumpQuestionHandlerAddFormat, QuestionIdx, kQuestionDelegateName[(int)lType], inHandlerName, 
				UserLogicCreator.CreateArrayInitString(mQuestionDependencies), UserLogicCreator.CreateArrayInitString(mChapterDependencies),
				UserLogicCreator.CreateArrayInitString(mQuestionJumpOptions),
				UserLogicCreator.CreateArrayInitString(mChapterJumpOptions), UserLogicCreator.CreateArrayInitString(mOtherJumpOptions, "eJumpQuestionResult"),
				"eULSkipBehavior." + behavior.ToString());

			return lLine;
		}
		#endregion Overrides

		#region Support stuff
		/// <summary>
		/// Rebuilds from scratch, so calling it again never accumulates stale or duplicate entries.
		/// </summary>
		void InitJumpArrays()
		{
			mQuestionJumpOptions = new ArrayList();
			mChapterJumpOptions = new ArrayList();
			mOtherJumpOptions = new ArrayList();

			if (!isGeneral)
			{
				AddToRightArray(jumpInfo.defJump, jumpInfo.defIdx);

				for (int i = 0; i < jumpInfo.conditions.Length; i++)
				{
					AddToRightArray(jumpInfo.conditions[i].jump, jumpInfo.conditions[i].idx);
				}
			}
		}

		/// <summary>
		/// Sorts one target into its list and skips values already present; ArrayList.Contains
		/// compares boxed ints by value, so 4 matches 4. ejqrNone targets are dropped.
		/// </summary>
		void AddToRightArray(eJumpQuestionResult inResult, int inIdx)
		{
			// ejqrChapter targets are stored as chapter indexes as given.
			if (inResult == eJumpQuestionResult.ejqrChapter)
			{
				if (!mChapterJumpOptions.Contains(inIdx))
				{
					mChapterJumpOptions.Add(inIdx);
				}
			}
			else if (inResult == eJumpQuestionResult.ejqrIndex)
			{
				// ejqrIndex targets are one-based question indexes stored zero-based, so 5 is
				// stored as 4.
				if (!mQuestionJumpOptions.Contains(inIdx - 1))
				{
					mQuestionJumpOptions.Add(inIdx - 1);
				}
			}
			else if (inResult != eJumpQuestionResult.ejqrNone)
			{
				if (!mOtherJumpOptions.Contains(inResult))
				{
					mOtherJumpOptions.Add(inResult);
				}
			}
		}

		/// <summary>
		/// Only the per-condition strings are scanned; the default jump has no condition and adds
		/// no dependencies.
		/// </summary>
		internal override void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList)
		{
			if (isGeneral)
			{
				UserLogicCreator.GetQuestionDependenciesNoQuestion(genJump, ioQuestionDependencyList);
				UserLogicCreator.GetChapterDependencies(genJump, ioChapterDependencyList);
			}
			else
			{
				foreach (JumpInfo.JumpCondition lCondition in jumpInfo.conditions)
				{
					string lConditionString = lCondition.condition;
					UserLogicCreator.GetQuestionDependencies(QuestionIdx, lConditionString, ioQuestionDependencyList);
					UserLogicCreator.GetChapterDependencies(lConditionString, ioChapterDependencyList);
				}
			}
		}

		/// <summary>
		/// Returns true when an error is found, and stops at the first one. An ejqrIndex jump with
		/// index -1 has no target set and counts as an error.
		/// </summary>
		protected override bool CheckErrors(UserLogicCreator inCreator)
		{
			bool lReturn = false;

			if (isGeneral)
			{
				lReturn = inCreator.ValidateCondition(genJump);
			}
			else
			{
				// The default target is checked first, so a missing default index reports an error
				// before any condition is validated.
				if (jumpInfo.defJump == eJumpQuestionResult.ejqrIndex)
				{
					lReturn = (jumpInfo.defIdx == -1);
				}

				// The loop ends at the first error. For example, a condition that validates but
				// jumps ejqrIndex with idx -1 sets lReturn, and the rest are skipped.
				for (int i = 0; !lReturn && i < jumpInfo.conditions.Length; i++)
				{
					JumpInfo.JumpCondition lCondition = jumpInfo.conditions[i];
					lReturn = inCreator.ValidateCondition(lCondition.condition);
					if (!lReturn && lCondition.jump == eJumpQuestionResult.ejqrIndex)
					{
						lReturn = (lCondition.idx == -1);
					}
				}
			}

			return lReturn;
		}

		public override void UpadteConditionReference(UserLogicCreator inCreator)
		{
			base.UpadteConditionReference(inCreator);

			// For non-general jumps lError collects the results of all conditions, so an error
			// reported for any condition is kept.
			bool lError = false;

			if (isGeneral)
			{
				genJump = inCreator.ChangeConditionQuestionReference(genJump, out lError);
			}
			else
			{
				if (jumpInfo.defJump == eJumpQuestionResult.ejqrIndex)
				{
					// Jump indexes are kept one-based, so the one-based remapping is used here,
					// unlike the zero-based values in the option lists.
					jumpInfo.defIdx = inCreator.GetReplacedQuestionIndexOneBased(jumpInfo.defIdx);
				}

				// JumpCondition is a class, so assigning its fields inside the foreach changes the
				// stored conditions.
				foreach (JumpInfo.JumpCondition lCondition in jumpInfo.conditions)
				{
					bool lConditionError;
					lCondition.condition = inCreator.ChangeConditionQuestionReference(lCondition.condition, out lConditionError);
					lError |= lConditionError;
					if (lCondition.jump == eJumpQuestionResult.ejqrIndex)
					{
						lCondition.idx = inCreator.GetReplacedQuestionIndexOneBased(lCondition.idx);
					}
				}
			}

			if (lError)
			{
				HasError = true;
			}
			
			// Recalculate _Options
			// This is because the question whose index was pointed to by the question jump,
			// might have been moved to another chapter when the question moved chapters.
			InitJumpArrays();
		}

		/// <summary>
		/// The keys must match those read by the deserialization constructor.
		/// </summary>
		public override void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
		{
			base.GetObjectData(inInfo, inContext);
			inInfo.AddValue("jumpInfo", jumpInfo);
			inInfo.AddValue("behavior", behavior);
			inInfo.AddValue("mQuestionJumpOptions", mQuestionJumpOptions);
			inInfo.AddValue("mChapterJumpOptions", mChapterJumpOptions);
			inInfo.AddValue("mOtherJumpOptions", mOtherJumpOptions);
			inInfo.AddValue("isGeneral", isGeneral);
			inInfo.AddValue("genJump", genJump);
		}
		#endregion Support stuff
	}

	[Serializable]
	public class JumpInfo : ICloneable
	{
		[Serializable]
		public class JumpCondition
		{
			public Condition condition;
			public eJumpQuestionResult jump;
			/// <summary>
			/// -1 means no target question set; CheckErrors treats it as an error for ejqrIndex
			/// jumps.
			/// </summary>
			public int idx = -1;

			public JumpCondition()
			{
				idx = -1;
			}

			public JumpCondition(Condition inCondition, eJumpQuestionResult inJumpInfo, int inIdx)
			{
				condition = inCondition;
				jump = inJumpInfo;
				idx = inIdx;
			}
			
			/// <summary>
			/// The Symbol argument is ignored and idx stays -1.
			/// </summary>
			public JumpCondition(Condition inCondition, eJumpQuestionResult inJumpInfo, Symbol inIdx)
			{
				condition = inCondition;
				jump = inJumpInfo;
				idx = -1;
			}
		}

		public JumpCondition[] conditions;
		public eJumpQuestionResult defJump = eJumpQuestionResult.ejqrNone;
		public int defIdx = -1;

		public JumpInfo()
		{
		}
		
		public JumpInfo(JumpCondition[] inConditions, eJumpQuestionResult inDefJumpInfo, int inDefIdx)
		{
			conditions = inConditions;
			defJump = inDefJumpInfo;
			defIdx = inDefIdx;
		}

		/// <summary>
		/// The Symbol argument is ignored, so defIdx keeps its -1 initializer.
		/// </summary>
		public JumpInfo(JumpCondition[] inConditions, eJumpQuestionResult inDefJumpInfo, Symbol inDefIdx)
		{
			conditions = inConditions;
			defJump = inDefJumpInfo;
		}

		#region ICloneable Members
		/// <summary>
		/// Each non-null JumpCondition is recreated with the same condition, jump and idx, so
		/// editing idx on the copy leaves the original untouched. Null entries stay null, and a
		/// null conditions array stays null.
		/// </summary>
		public object Clone()
		{
			JumpInfo lReturn = new JumpInfo();
			lReturn.defJump = defJump;
			lReturn.defIdx = defIdx;

			if (conditions != null)
			{
				lReturn.conditions = new JumpCondition[conditions.Length];
				for (int i = 0; i < conditions.Length; i++)
				{
					JumpCondition lCondition = conditions[i];
					if (lCondition != null)
					{
						lReturn.conditions[i] = new JumpCondition(lCondition.condition, lCondition.jump, lCondition.idx);
					}
				}
			}

			return lReturn;
		}
		#endregion
	}

	/// <summary>
	/// Has no members; the JumpInfo and JumpCondition constructors that take it do not read it.
	/// </summary>
	public class Symbol
	{
		public Symbol()
		{
		}
	}
}
