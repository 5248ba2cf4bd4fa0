/*
 * Attaches a Condition to a chapter ID on top of ChapterInfo, which turns it into dependency
 * lists, an error flag and serialized data. The constructors set the condition first and then call
 * InitDependencies, because the base's dependency scan is the override below and reads this field.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace SurveyToGo.UserLogic.Creator
{
    [Serializable]
    class EnterIterationCondition : ChapterInfo
    {
        public Condition condition;

        public EnterIterationCondition(int inChapterID, Condition inCondition)
            : base(inChapterID)
        {
            condition = inCondition;

            InitDependencies();
        }

        protected EnterIterationCondition(SerializationInfo inInfo, StreamingContext inContext)
        : base(inInfo, inContext)
        {
            // Read before InitDependencies so that a stream without stored dependency lists is
            // rebuilt from the restored condition.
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
            // Returned value is what Validate in the base stores as the error flag.
            return inCreator.ValidateCondition(condition);
        }

        public override void UpadteConditionReference(UserLogicCreator inCreator)
        {
            // Question indexes in the base lists are remapped before the condition is rewritten;
            // an out flag of true marks this item in error.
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
