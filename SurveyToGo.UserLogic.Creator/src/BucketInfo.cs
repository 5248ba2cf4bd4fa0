/*
 * Holds one quota bucket for the user-logic creator and turns it into a generated AddHandler line.
 * It fills question and chapter dependency lists from its condition, checks the condition through
 * the creator, and rewrites question references in it when asked. All fields round-trip through
 * the serialization constructor and GetObjectData, which must use the same key names.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.UserLogic.Impl;

namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// A quota bucket snippet keyed by its integer id: the condition that puts a subject in the
	/// bucket, its default quota, the message shown and whether the user sees it.
	/// </summary>
	[Serializable]
	class BucketInfo : SnippetInfo
	{
		/// <summary>
		/// The run time looks buckets up by integer id, so unlike kSnippetAddFormat the key is
		/// written unquoted.
		/// </summary>
		const string kBucketAddFormat = "AddHandler({0}, {1}, new {2}({3}), {4}, {5}, \"{6}\");";

		/// <summary>
		/// Replaced by UpadteConditionReference when question references are rewritten.
		/// </summary>
		public Condition condition;
		private string mName;
		private int mDefaultQuota;
		private bool mUserVisible;
		private string mMessage;

		public BucketInfo(string inName, int inID, Condition inCondition, int inDefaultQuota, bool inUserVisible, string inMessage)
		: base(inID)
		{
			mName = inName;
			condition = inCondition;
			mDefaultQuota = inDefaultQuota;
			mUserVisible = inUserVisible;
			mMessage = inMessage;

			// Runs last in both constructors, once every field, the condition included, is set.
			InitDependencies();
		}

		protected BucketInfo(SerializationInfo inInfo, StreamingContext inContext)
		: base(inInfo, inContext)
		{
			// These keys must match the ones GetObjectData writes.
			condition = (Condition)inInfo.GetValue("condition", typeof(Condition));
			mName = inInfo.GetString("name");
			mDefaultQuota = inInfo.GetInt32("defaultQuota");
			mUserVisible = inInfo.GetBoolean("userVisible");
			mMessage = inInfo.GetString("message");

			InitDependencies();
		}

		public override string Name
		{
			get
			{
				return mName;
			}
		}

		public int DefaultQuota
		{
			get
			{
				return mDefaultQuota;
			}
		}

		public bool UserVisible
		{
			get
			{
				return mUserVisible;
			}
		}

		public string Message
		{
			get
			{
				return mMessage;
			}
		}

		internal override void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList)
		{
			// Both calls fill the caller-supplied lists from the condition.
			UserLogicCreator.GetQuestionDependenciesNoQuestion(condition, ioQuestionDependencyList);
			UserLogicCreator.GetChapterDependencies(condition, ioChapterDependencyList);
		}

		protected override bool CheckErrors(UserLogicCreator inCreator)
		{
			return inCreator.ValidateCondition(condition);
		}

		public override string CreateAddHandlerLine(Enum inHandlerType, string inHandlerName, out HData outItemData)
		{
			eSnippetType lType = (eSnippetType)inHandlerType;

			// The base call is made only to set outItemData; the line it returns is thrown away.
			base.CreateAddHandlerLine(inHandlerType, inHandlerName, out outItemData);

			// Key goes in unquoted, so with key 7 the second argument is 7, not "7"; the last two
			// placeholders get the dependency array initialisers and the bucket name is quoted.
			return string.Format(kBucketAddFormat, "eSnippetType." + lType.ToString(), Key,
				kSnipDelegateName[(int)lType], inHandlerName,
				UserLogicCreator.CreateArrayInitString(mQuestionDependencies),
				UserLogicCreator.CreateArrayInitString(mChapterDependencies), Name);
		}

		public override void UpadteConditionReference(UserLogicCreator inCreator)
		{
			base.UpadteConditionReference(inCreator);

			bool foundQuestion;
			// The returned condition replaces the old one; when foundQuestion comes back true the
			// bucket is marked as having an error.
			condition = inCreator.ChangeConditionQuestionReference(condition, out foundQuestion);

			if (foundQuestion)
				HasError = true;
		}

		public override void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
		{
			// The base fields are written first, then this class's fields under the keys the
			// serialization constructor reads.
			base.GetObjectData(inInfo, inContext);

			inInfo.AddValue("condition", condition);
			inInfo.AddValue("name", mName);
			inInfo.AddValue("defaultQuota", mDefaultQuota);
			inInfo.AddValue("userVisible", mUserVisible);
			inInfo.AddValue("message", mMessage);
		}
	}
}
