/*
 * Enums that label user-logic handler kinds, the chapter and question handler slots, snippet kinds
 * and comparison operators, each marked with HideMeAttribute. In each enum the values count up by
 * one from zero.
 */
namespace SurveyToGo.UserLogic.Impl
{
    #region eHandlerType

    [HideMeAttribute]
    public enum eHandlerType
    {
        ehtQuestion = 0,
        ehtChapter,
        ehtSnippet,
        /// <summary>
        /// Because values start at 0 and step by one, each Last member equals the number of members
        /// before it: ehtLast is 3, echtLast is 8, eqhtLast is 6 and estLast is 4.
        /// </summary>
        ehtLast,
    }

    #endregion
    
    #region eChapterHandlerType

    [HideMeAttribute]
    public enum eChapterHandlerType
    {
        echtLoopCondition = 0,
        echtEntranceRule,
        echtStart,
        echtEnd,
        echtStartIteration,
        echtEndIteration,
        echtBreakIteration,
        echtEnterIteration,
        echtLast,
    }
    #endregion

    #region eQuestionHandlerType

    [HideMeAttribute]
    public enum eQuestionHandlerType
    {
        eqhtEntranceRule = 0,
        eqhtJumpingRule,
        eqhtValidationRule,
        eqhtExpression,
        eqhtStart,
        eqhtEnd,
        eqhtLast,
    }
    #endregion

    #region eSnippetType
    [HideMeAttribute]
    public enum eSnippetType
    {
        estBucket = 0,
        estTextReplacement,
        estListSource,
        estCustomAction,
        estLast
    }
    #endregion

    #region eComparisonOps
    /// <summary>
    /// Unlike the enums above, this one has no Last member; its final value, Any, is 10.
    /// </summary>
    [HideMeAttribute]
    public enum eComparisonOps
    {
        Lesser = 0,
        Greater,
        EqualsLesser,
        EqualsGreater,
        Equals,
        NotEquals,
        Contains,
        NotContains,
        Answered,
        NotAnswered,
        Any
    }
    #endregion
}
