/*
 * Base for chapter-level logic items: it keeps a chapter ID, an error flag and two dependency
 * lists, one of question indexes and one of chapter IDs, and turns them into an AddHandler source
 * line plus an HData record. Subclasses supply the dependency scan and the error check, and their
 * constructors must call InitDependencies after setting their own fields, since the scan is a
 * virtual call. Validate stores the CheckErrors result, and UpadteConditionReference remaps
 * question indexes through the creator. Serialization writes the base fields under prefixed keys
 * so derived classes can add their own plain keys.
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
    abstract class ChapterInfo : IInfo, ISerializable
    {
        /// <summary>
        /// Indexed by the integer value of eChapterHandlerType in CreateAddHandlerLine, so the
        /// order must follow the enum; the eight entries cover values 0 to 7, and value 6 for
        /// example selects "IterationBreakHandler".
        /// </summary>
        protected string[] kChapterDelegateName = new string[] {
			"ChapterLoopConditionHandler",
			"ChapterEnterEvalHandler",
			"ActionHandler",
			"ActionHandler",
			"ActionHandler",
			"ActionHandler",
			"IterationBreakHandler",
			"IterationEnterHandler"
		};

        /// <summary>
        /// Placeholders in order: handler type member, chapter ID, delegate type, handler name,
        /// question dependency array, chapter dependency array.
        /// </summary>
        private const string kChapterHandlerAddFormat = "AddHandler({0}, {1}, new {2}({3}), {4}, {5});";


        private int mChapterID;

        private bool mHasError;

        /// <summary>
        /// ArrayLists of boxed int values; CreateAddHandlerLine converts them with
        /// ToArray(typeof(int)), which requires every element to be an int.
        /// </summary>
        protected ArrayList mQuestionDependencies;
        protected ArrayList mChapterDependencies;

        protected abstract bool CheckErrors(UserLogicCreator inCreator);

        internal abstract void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList);

        public virtual void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
        {
            // ChapterInfo is abstract, so every instance reports a derived type name and this flag
            // is true, which writes the "ChapterInfo+" keys that the deserializing constructor
            // also reads for derived types.
            bool flag = inInfo.FullTypeName != typeof(QuestionInfo).FullName;

            inInfo.AddValue((!(flag) ? "mChapterID" : "ChapterInfo+mChapterID"), mChapterID);
            inInfo.AddValue((!(flag) ? "mHasError" : "ChapterInfo+mHasError"), mHasError);
            inInfo.AddValue((!(flag) ? "mQuestionDependencies" : "ChapterInfo+mQuestionDependencies"), mQuestionDependencies);
            inInfo.AddValue((!(flag) ? "mChapterDependencies" : "ChapterInfo+mChapterDependencies"), mChapterDependencies);
        }

        protected ChapterInfo(SerializationInfo inInfo, StreamingContext inContext)
        {
            bool flag = inInfo.FullTypeName != typeof(ChapterInfo).FullName;

            mChapterID = inInfo.GetInt32((!(flag) ? "mChapterID" : "ChapterInfo+mChapterID"));

            // If the stream lacks the dependency entries, GetValue throws, the exception is
            // swallowed and the lists stay null; the derived constructor then rebuilds them
            // through InitDependencies.
            try
            {
                mQuestionDependencies = (ArrayList)inInfo.GetValue((!(flag) ? "mQuestionDependencies" : "ChapterInfo+mQuestionDependencies"), typeof(ArrayList));
                mChapterDependencies = (ArrayList)inInfo.GetValue((!(flag) ? "mChapterDependencies" : "ChapterInfo+mChapterDependencies"), typeof(ArrayList));
            }
            catch
            {
            }

            mHasError = inInfo.GetBoolean((!(flag) ? "mHasError" : "ChapterInfo+mHasError"));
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

                // Virtual call into the subclass, so any subclass field it reads must already be
                // assigned; that is why the derived constructors call this at their end rather
                // than this class's constructors calling it.
                GetQuestionDependencies(questionDependencies, chapterDependencies);

                mQuestionDependencies.AddRange(questionDependencies);
                mChapterDependencies.AddRange(chapterDependencies);
            }
        }

        public ChapterInfo(int inChapterID)
        {
            // Leaves both dependency lists null; the subclass must call InitDependencies before
            // CreateAddHandlerLine or UpadteConditionReference read them.
            mChapterID = inChapterID;
        }

        public virtual string CreateAddHandlerLine(Enum inHandlerType, string inHandlerName, out HData outItemData)
        {
            eChapterHandlerType itsHandlerType = (eChapterHandlerType)inHandlerType;

            outItemData = new HData();
            outItemData.Behv = eULSkipBehavior.ecsbDefault;
            // The record is keyed by chapter ID and carries the handler type in CTp, while the
            // question and snippet type fields get their Last values and every jump field is null.
            outItemData.CDep = (int[])mChapterDependencies.ToArray(typeof(int));
            outItemData.CJmp = null;
            outItemData.CTp = itsHandlerType;
            outItemData.HTp = eHandlerType.ehtChapter;
            outItemData.Key = mChapterID.ToString();
            outItemData.Name = inHandlerName;
            outItemData.OJmp = null;
            outItemData.QDep = (int[])mQuestionDependencies.ToArray(typeof(int));
            outItemData.QJmp = null;
            outItemData.QTp = eQuestionHandlerType.eqhtLast;
            outItemData.STp = eSnippetType.estLast;

            // Example: chapter 12, handler name H and a handler type of value 1 give
            // "AddHandler(eChapterHandlerType." plus the member name, then ", 12, new
            // ChapterEnterEvalHandler(H), " followed by the two dependency arrays.
            return string.Format(	kChapterHandlerAddFormat,
                                    "eChapterHandlerType." + itsHandlerType.ToString(),
                                    mChapterID,
                                    kChapterDelegateName[(int)itsHandlerType],
                                    inHandlerName,
                                    UserLogicCreator.CreateArrayInitString(mQuestionDependencies),
                                    UserLogicCreator.CreateArrayInitString(mChapterDependencies));
        }

        internal void Validate(UserLogicCreator inCreator)
        {
            // Overwrites the flag outright, so an error raised earlier by UpadteConditionReference
            // is replaced by this check's result.
            mHasError = CheckErrors(inCreator);
        }

        public virtual void UpadteConditionReference(UserLogicCreator inCreator)
        {
            for (int i = 0; i < mQuestionDependencies.Count; i++)
            {
                // Replaces each question index in place with the creator's replacement; chapter
                // dependencies are left as they are.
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

        public int ChapterID
        {
            get
            {
                return mChapterID;
            }

            set
            {
                mChapterID = value;
            }
        }
    }
}
