/*
 * Base for question-level logic items, keyed by a question index, with an error flag and two
 * dependency lists of question indexes and chapter IDs. Subclasses provide the dependency scan and
 * the error check and must call InitDependencies once their own fields are set, since the scan is
 * a virtual call. CreateAddHandlerLine turns the stored data into an AddHandler source line and an
 * HData record; Validate and UpadteConditionReference refresh the error flag and remap question
 * indexes. Serialization keeps the base fields under "QuestionInfo+" keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

using SurveyToGo.UserLogic.Impl;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.UserLogic.Creator
{
    [Serializable]
    abstract class QuestionInfo : IInfo, ISerializable
    {

        /// <summary>
        /// Same layout as the chapter format, with the question index in the second placeholder.
        /// </summary>
        private const string kQuestionHandlerAddFormat = "AddHandler({0}, {1}, new {2}({3}), {4}, {5});";


        private int mQuestionIdx;

        private bool mHasError;

        protected ArrayList mQuestionDependencies;
        protected ArrayList mChapterDependencies;

        protected abstract bool CheckErrors(UserLogicCreator inCreator);

        internal abstract void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList);

        public virtual void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
        {
            // QuestionInfo is abstract, so a real instance always has a derived type name and the
            // prefixed keys are the ones written; the deserializing constructor makes the same
            // choice.
            bool flag = inInfo.FullTypeName != typeof(QuestionInfo).FullName;
            inInfo.AddValue((!(flag) ? "mQuestionIdx" : "QuestionInfo+mQuestionIdx"), mQuestionIdx);
            inInfo.AddValue((!(flag) ? "mHasError" : "QuestionInfo+mHasError"), mHasError);
            inInfo.AddValue((!(flag) ? "mQuestionDependencies" : "QuestionInfo+mQuestionDependencies"), mQuestionDependencies);
            inInfo.AddValue((!(flag) ? "mChapterDependencies" : "QuestionInfo+mChapterDependencies"), mChapterDependencies);
        }

        /// <summary>
        /// Indexed by the integer value of eQuestionHandlerType, so entry order must match the
        /// enum; six entries cover values 0 to 5, and value 2 for example picks
        /// "QuestionValidateEvalHandler2". Field initializers run before any constructor body, so
        /// this array is ready despite being declared after GetObjectData.
        /// </summary>
        protected string[] kQuestionDelegateName = new string[] {
			"QuestionEnterEvalHandler",
			"QuestionJumpEvalHandler",
			"QuestionValidateEvalHandler2",
			"QuestionExpressionEvalHandler",
			"ActionHandler",
			"ActionHandler"
		};

        protected QuestionInfo(SerializationInfo inInfo, StreamingContext inContext)
        {
            bool flag = inInfo.FullTypeName != typeof(QuestionInfo).FullName;
            mQuestionIdx = inInfo.GetInt32((!(flag) ? "mQuestionIdx" : "QuestionInfo+mQuestionIdx"));

            // A missing entry makes GetValue throw; the catch leaves the lists null so the
            // subclass's InitDependencies call can rebuild them.
            try
            {
                mQuestionDependencies = (ArrayList)inInfo.GetValue((!(flag) ? "mQuestionDependencies" : "QuestionInfo+mQuestionDependencies"), typeof(ArrayList));
                mChapterDependencies = (ArrayList)inInfo.GetValue((!(flag) ? "mChapterDependencies" : "QuestionInfo+mChapterDependencies"), typeof(ArrayList));
            }
            catch
            {
            }

            mHasError = inInfo.GetBoolean((!(flag) ? "mHasError" : "QuestionInfo+mHasError"));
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

                // Called back into the subclass, whose fields must already be set; the derived
                // constructors therefore call InitDependencies last.
                GetQuestionDependencies(questionDependencies, chapterDependencies);

                mQuestionDependencies.AddRange(questionDependencies);
                mChapterDependencies.AddRange(chapterDependencies);
            }
        }

        /// <summary>
        /// Returns the question index as text, for example index 7 gives "7"; subclasses may
        /// override it.
        /// </summary>
        public virtual string GetHandlerNameForFormat()
        {
            return mQuestionIdx.ToString();
        }

        public QuestionInfo(int inQuesIdx)
        {
            // Dependency lists remain null until the subclass calls InitDependencies.
            mQuestionIdx = inQuesIdx;
        }

        public virtual string CreateAddHandlerLine(Enum inHandlerType, string inHandlerName, out HData outItemData)
        {
            eQuestionHandlerType itsHandlerType = (eQuestionHandlerType)inHandlerType;

            outItemData = new HData();
            outItemData.Behv = eULSkipBehavior.ecsbDefault;
            // The record is keyed by question index with the handler type in QTp; the chapter and
            // snippet type fields take their Last values and all jump fields are null.
            outItemData.CDep = (int[])mChapterDependencies.ToArray(typeof(int));
            outItemData.CJmp = null;
            outItemData.CTp = eChapterHandlerType.echtLast;
            outItemData.HTp = eHandlerType.ehtQuestion;
            outItemData.Key = mQuestionIdx.ToString();
            outItemData.Name = inHandlerName;
            outItemData.OJmp = null;
            outItemData.QDep = (int[])mQuestionDependencies.ToArray(typeof(int));
            outItemData.QJmp = null;
            outItemData.QTp = itsHandlerType;
            outItemData.STp = eSnippetType.estLast;

            // Example: question index 4, handler name H and a handler type of value 1 give
            // "AddHandler(eQuestionHandlerType." plus the member name, then ", 4, new
            // QuestionJumpEvalHandler(H), " and the two dependency arrays.
            return string.Format(kQuestionHandlerAddFormat, "eQuestionHandlerType." + itsHandlerType.ToString(),
                                                            mQuestionIdx,
                                                            kQuestionDelegateName[(int)itsHandlerType],
                                                            inHandlerName,
                                                            UserLogicCreator.CreateArrayInitString(mQuestionDependencies),
                                                            UserLogicCreator.CreateArrayInitString(mChapterDependencies));
        }

        internal void Validate(UserLogicCreator inCreator)
        {
            // The check's result replaces whatever flag was set before.
            mHasError = CheckErrors(inCreator);
        }

        public virtual void UpadteConditionReference(UserLogicCreator inCreator)
        {
            for (int i = 0; i < mQuestionDependencies.Count; i++)
            {
                // Each stored question index is swapped in place for the creator's replacement;
                // chapter IDs are untouched.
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

        public int QuestionIdx
        {
            get
            {
                return mQuestionIdx;
            }

            set
            {
                mQuestionIdx = value;
            }
        }
    }
}
