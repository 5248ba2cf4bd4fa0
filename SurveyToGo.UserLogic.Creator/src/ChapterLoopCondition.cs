/*
 * Holds the loop Condition of one chapter and carries it through the creator's passes: it reports
 * the questions and chapters the condition refers to, asks UserLogicCreator to validate it,
 * rewrites its question references, and round-trips it through serialization under the key
 * "condition". Both constructors assign the condition before calling InitDependencies.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace SurveyToGo.UserLogic.Creator
{
    /// <summary>
    /// Chapter rule that decides, per iteration, whether the chapter loops again.
    /// </summary>
    [Serializable]
    class ChapterLoopCondition : ChapterInfo
    {
        public Condition condition;

        public ChapterLoopCondition(int inChapterID, Condition inCondition)
            : base(inChapterID)
        {
            condition = inCondition;

            InitDependencies();
        }

        protected ChapterLoopCondition(SerializationInfo inInfo, StreamingContext inContext)
        : base(inInfo, inContext)
        {
            condition = (Condition)inInfo.GetValue("condition", typeof(Condition));

            InitDependencies();
        }

        internal override void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList)
        {
            // The chapter rule has no question index, so the variant without one is used here,
            // unlike the question rules that pass QuestionIdx.
            UserLogicCreator.GetQuestionDependenciesNoQuestion(condition, ioQuestionDependencyList);
            UserLogicCreator.GetChapterDependencies(condition, ioChapterDependencyList);
        }

        protected override bool CheckErrors(UserLogicCreator inCreator)
        {
            return inCreator.ValidateCondition(condition);
        }

        public override void UpadteConditionReference(UserLogicCreator inCreator)
        {
            base.UpadteConditionReference(inCreator);

            bool foundQuestionRef;
            condition = inCreator.ChangeConditionQuestionReference(condition, out foundQuestionRef);

            // A found reference only ever raises HasError; nothing in this class clears it again.
            if (foundQuestionRef)
                HasError = true;
        }

        public override void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
        {
            base.GetObjectData(inInfo, inContext);

            // The key must match the one read back in the deserialization constructor, or the
            // condition is lost on load.
            inInfo.AddValue("condition", condition);
        }
    }
}
