/*
 * Wraps a single Condition for a chapter ID and hands it to the shared ChapterInfo logic for
 * dependency extraction, error checking, reference remapping and serialization. The field must be
 * set before InitDependencies runs, since the base collects dependencies by calling back into
 * GetQuestionDependencies.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace SurveyToGo.UserLogic.Creator
{
    [Serializable]
    class ChapterCondition : ChapterInfo
    {
        public Condition condition;

        public ChapterCondition(int inChapterID, Condition inCondition)
            : base(inChapterID)
        {
            condition = inCondition;

            InitDependencies();
        }

        protected ChapterCondition(SerializationInfo inInfo, StreamingContext inContext)
        : base(inInfo, inContext)
        {
            // Restored before InitDependencies so that, when the stream held no dependency lists,
            // the rebuild sees this condition and not null.
            condition = (Condition)inInfo.GetValue("condition", typeof(Condition));

            InitDependencies();
        }

        internal override void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList)
        {
            UserLogicCreator.GetQuestionDependenciesNoQuestion(condition, ioQuestionDependencyList);
            UserLogicCreator.GetChapterDependencies(condition, ioChapterDependencyList);
        }

        protected override bool CheckErrors(UserLogicCreator inCreator)
        {
            // The result becomes the stored error flag through ChapterInfo.Validate, overwriting
            // any earlier value.
            return inCreator.ValidateCondition(condition);
        }

        public override void UpadteConditionReference(UserLogicCreator inCreator)
        {
            base.UpadteConditionReference(inCreator);

            bool foundQuestionRef;
            condition = inCreator.ChangeConditionQuestionReference(condition, out foundQuestionRef);

            if (foundQuestionRef)
                HasError = true;
        }

        public override void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
        {
            base.GetObjectData(inInfo, inContext);

            // Saved under the plain key "condition", which the deserializing constructor reads
            // back; base fields use prefixed keys, so the two sets cannot clash.
            inInfo.AddValue("condition", condition);
        }
    }
}
