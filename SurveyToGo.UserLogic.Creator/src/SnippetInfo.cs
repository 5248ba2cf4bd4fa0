/*
 * Base for snippet items, which are keyed by an arbitrary object rather than a numeric ID:
 * ListSourceInfo passes an int and TextReplacementInfo a string. Like the chapter and question
 * bases it keeps an error flag and two dependency lists filled by the subclass through
 * InitDependencies, and it builds an AddHandler line plus an HData record. Unlike them it also
 * carries a display Name, written into both the record and the generated line. Serialization
 * stores the base fields under "SnippetInfo+" keys.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections;

using SurveyToGo.UserLogic.Impl;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.UserLogic.Creator
{
    [Serializable]
    abstract class SnippetInfo : IInfo, ISerializable
    {
        /// <summary>
        /// Indexed by the integer value of eSnippetType, so the order must follow the enum; four
        /// entries cover values 0 to 3, and value 2 for example selects "ListSourceHandler".
        /// </summary>
        protected string[] kSnipDelegateName = new string[] {
			"BucketCalcHandler",
			"TextReplacementHandler",
			"ListSourceHandler",
			"CustomActionHandler"
		};
        
			/// <summary>
			/// Seven placeholders; unlike the chapter and question formats, the key and the display
			/// name are emitted inside string quotes.
			/// </summary>
			protected const string kSnippetAddFormat = "AddHandler({0}, \"{1}\", new {2}({3}), {4}, {5}, \"{6}\");";

		
			/// <summary>
			/// Typed as object so either an int or a string can serve as key; it is serialized as
			/// object, so its runtime type must itself be serializable.
			/// </summary>
			private object mKey;
		
			private bool mHasError;

		protected ArrayList mQuestionDependencies;
		protected ArrayList mChapterDependencies;
					
		protected abstract bool CheckErrors(UserLogicCreator inCreator);
	
		internal abstract void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList);
		
		public virtual void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
		{
		        // SnippetInfo is abstract, so this flag is true for every instance and the
		        // prefixed keys are used, matching the deserializing constructor.
		        bool flag = inInfo.FullTypeName != typeof(SnippetInfo).FullName;

			inInfo.AddValue((!(flag) ? "mKey" : "SnippetInfo+mKey"), mKey);
			inInfo.AddValue((!(flag) ? "mHasError" : "SnippetInfo+mHasError"), mHasError);
			inInfo.AddValue((!(flag) ? "mQuestionDependencies" : "SnippetInfo+mQuestionDependencies"), mQuestionDependencies);
			inInfo.AddValue((!(flag) ? "mChapterDependencies" : "SnippetInfo+mChapterDependencies"), mChapterDependencies);
		}

		protected SnippetInfo(SerializationInfo inInfo, StreamingContext inContext)
		{
		    bool flag = inInfo.FullTypeName != typeof(SnippetInfo).FullName;
	
			mKey = inInfo.GetValue((!(flag) ? "mKey" : "SnippetInfo+mKey"), typeof(object));
			
			// Missing dependency entries throw here and are ignored, leaving the lists null for
			// the subclass's InitDependencies to rebuild.
			try
			{
				mQuestionDependencies = (ArrayList)inInfo.GetValue((!(flag) ? "mQuestionDependencies" : "SnippetInfo+mQuestionDependencies"), typeof(ArrayList));
				mChapterDependencies = (ArrayList)inInfo.GetValue((!(flag) ? "mChapterDependencies" : "SnippetInfo+mChapterDependencies"), typeof(ArrayList));
			}
			catch
			{
			}

			mHasError = inInfo.GetBoolean((!(flag) ? "mHasError" : "SnippetInfo+mHasError"));
		}

		protected void InitDependencies()
		{
			// we may have initialized these variables while deserializing
			if (mQuestionDependencies == null && mChapterDependencies == null)
			{
				mQuestionDependencies = new ArrayList();
				mChapterDependencies = new ArrayList();
			
				List<int> questionDependencies = new List<int>();
				List<int> chapterDependencies = new List<int>();

				// Calls the subclass override, so the fields it reads must be assigned before this
				// runs.
				GetQuestionDependencies(questionDependencies, chapterDependencies);

				mQuestionDependencies.AddRange(questionDependencies);
				mChapterDependencies.AddRange(chapterDependencies);
			}
		}
	
		public SnippetInfo(object inKey)
		{
			// The key is stored as given; the dependency lists stay null until the subclass calls
			// InitDependencies.
			mKey = inKey;
		}

		public virtual string CreateAddHandlerLine(Enum inHandlerType, string inHandlerName, out HData outItemData)
		{
			eSnippetType itsSnippetType = (eSnippetType)inHandlerType;

			outItemData = new HData();
			outItemData.Behv = eULSkipBehavior.ecsbDefault;
			outItemData.CDep = (int[])mChapterDependencies.ToArray(typeof(int));
			outItemData.CJmp = null;
			outItemData.CTp = eChapterHandlerType.echtLast;
			outItemData.HTp = eHandlerType.ehtSnippet;
			// The key is turned to text here and again in the format call below, so it must not be
			// null when this method runs.
			outItemData.Key = mKey.ToString();
			outItemData.Name = inHandlerName;
			outItemData.OJmp = null;
			outItemData.QDep = (int[])mQuestionDependencies.ToArray(typeof(int));
			outItemData.QJmp = null;
			outItemData.QTp = eQuestionHandlerType.eqhtLast;
			outItemData.STp = itsSnippetType;
			outItemData.DispName = Name;                           // This allows us to remember the name of the snippet when we load from file.
						
			// Example: key 3, handler name H, a snippet type of value 2 and Name "Cities" give
			// "AddHandler(eSnippetType." plus the member name, then ", \"3\", new
			// ListSourceHandler(H), ", the two dependency arrays and "\"Cities\");".
			return string.Format(	kSnippetAddFormat,
									"eSnippetType." + itsSnippetType.ToString(),
									mKey.ToString(),
									kSnipDelegateName[(int)itsSnippetType],
									inHandlerName,
									UserLogicCreator.CreateArrayInitString(mQuestionDependencies),
									UserLogicCreator.CreateArrayInitString(mChapterDependencies),
                                    Name);
		}
	
		internal void Validate(UserLogicCreator inCreator)
		{
			// Replaces the flag with the outcome of the subclass check.
			mHasError = CheckErrors(inCreator);
		}

		public virtual void UpadteConditionReference(UserLogicCreator inCreator)
		{
			for (int i = 0; i < mQuestionDependencies.Count; i++)
			{
				// Each question index is replaced in place through the creator; chapter
				// dependencies are not touched.
				mQuestionDependencies[i] = inCreator.GetReplacedQuestionIndex((int)mQuestionDependencies[i]);
			}
		}
		
		internal bool HasError
		{
			get
			{
				return mHasError;
			}
			
			set
			{
				mHasError = true;
			}
		}
		
		
		/// <summary>
		/// Subclasses with a display name override this; ListSourceInfo returns its list name.
		/// </summary>
		public virtual string Name
		{
			get
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Changing the key after construction changes the Key in the HData record and the quoted
		/// key in the line on the next CreateAddHandlerLine call.
		/// </summary>
		public object Key
		{
			get
			{
				return mKey;
			}
			
			set
			{
				mKey = value;
			}
		}
	}
}
