/*
 * Holds one Condition for a chapter and plugs it into the ChapterInfo base, which derives
 * dependency lists from it, validates it, remaps its question references and serializes it. Both
 * constructors assign condition before calling InitDependencies, because the base fills its lists
 * through the GetQuestionDependencies override, which reads that field.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace SurveyToGo.UserLogic.Creator
{
    [Serializable]
    class BreakIterationCondition : ChapterInfo
    {
        public Condition condition;

        public BreakIterationCondition(int inChapterID, Condition inCondition)
            : base(inChapterID)
        {
            condition = inCondition;

            InitDependencies();
        }

        protected BreakIterationCondition(SerializationInfo inInfo, StreamingContext inContext)
        : base(inInfo, inContext)
        {
            // The base constructor has already tried to restore the dependency lists, so
            // InitDependencies rebuilds them from this condition only when both came back null.
            condition = (Condition)inInfo.GetValue("condition", typeof(Condition));

            InitDependencies();
        }

        internal override void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList)
        {
            // The condition is scanned twice, once for question indexes and once for chapter IDs,
            // and both results are appended to the caller's lists.
            UserLogicCreator.GetQuestionDependenciesNoQuestion(condition, ioQuestionDependencyList);
            UserLogicCreator.GetChapterDependencies(condition, ioChapterDependencyList);
        }

        protected override bool CheckErrors(UserLogicCreator inCreator)
        {
            return inCreator.ValidateCondition(condition);
        }

        public override void UpadteConditionReference(UserLogicCreator inCreator)
        {
            // The base remaps the stored question dependency indexes first; the condition itself
            // is then rewritten, and if the creator reports a reference through the out flag the
            // chapter is marked in error.
            base.UpadteConditionReference(inCreator);

            bool foundQuestionRef;
            condition = inCreator.ChangeConditionQuestionReference(condition, out foundQuestionRef);

            if (foundQuestionRef)
                HasError = true;
        }

        public override void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
        {
            base.GetObjectData(inInfo, inContext);

            inInfo.AddValue("condition", condition);
        }
    }
}
