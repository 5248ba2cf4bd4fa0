/*
 * Codes for user-interface text parts, each numbered explicitly. The values run 9 to 20 and then
 * 24 to 89, so 0 to 8 and 21 to 23 have no member. Because no member is 0,
 * default(eUIPartsSubType) is an unnamed value. These are codes, not bits, and are not meant to be
 * OR-combined.
 */
namespace SurveyToGo.Logic
{
    public enum eUIPartsSubType : int
    {
        /// <summary>
        /// Numbering starts at 9 rather than 0 or 1; casting an int from 0 to 8 gives a value with
        /// no name, which ToString renders as the bare number.
        /// </summary>
        QuestionCounterResetText=9,
        QuestionNumericResetText=10,
        QuestionStopperResetText=11,
        QuestionFormSurveyCanceled=12,
        QuestionFormSurveyFiltered=13,
        QuestionFormCanotExit=14,
        QuestionFormSureToCancelNoSave=15,
        QuestionFormSureToCancel=16,
        QuestionFormSaved=17,
        PromptOnSubmitText=18,
        PromptOnCancelText=19,
        PromptOnFilterText=20,
        /// <summary>
        /// Values 21, 22 and 23 are skipped, so the run resumes at 24 after PromptOnFilterText at
        /// 20.
        /// </summary>
        QuestionFormAddChild=24,
        QuestionFormEditChild=25,
        QuestionFormFastSwitch=26,
        QuestionFormFastSwitchAddNew=27,
        QuestionsAddComment=28,
        QuestionsAutoCompleteLong=29,
        /// <summary>
        /// Error-message texts are spread through the list rather than grouped, so their codes are
        /// not contiguous; 30, 31, 33 and 36 are examples.
        /// </summary>
        QuestionsErrMsgSelectAnswer=30,
        QuestionsErrMsgCountTopics=31,
        QuestionCounterResetCaption=32,
        QuestionsErrMsgNotAnswered=33,
        QuestionFreeTextClear=34,
        QuestionFreeTextLettersLeft=35,
        QuestionsErrMsgRateTopics=36,
        QuestionsErrMsgAnswerTopics=37,
        QuestionNumericResetCaption=38,
        QuestionScaleCurrRate=39,
        QuestionsErrMsgTimeTopics=40,
        QuestionNumericStore=41,
        QuestionNumericSwitch=42,
        QuestionNumericResetButtonText=43,
        QuestionNumericClear=44,
        QuestionStopperStart=45,
        QuestionStopperStop=46,
        QuestionDateTimeNow=47,
        QuestionDateTimeToday=48,
        QuestionsErrMsgValueBetween=49,
        QuestionsErrMsgSelectBetween=50,
        QuestionFreeTextToLong=51,
        QuestionCounterResetButtonText=52,
        QuestionStopperLap=53,
        QuestionFormStop=54,
        QuestionFormSave=55,
        QuestionFormNote=56,
        QuestionFormAttach=57,
        QuestionFormView=58,
        QuestionFormLanguages=59,
        QuestionFormAction=60,
        QuestionFormChildSurvey=61,
        QuestionFormSaveForMe=62,
        QuestionFormTools=63,
        QuestionMultiNumericGlobalMax=64,
        QuestionMultimediaClear=65,
        QuestionMultimediiaTakePic=66,
        QuestionMultimediaNext=67,
        QuestionMultimediaPrev=68,
        QuestionMultimediaRecSound=69,
        QuestionMultimediaSureClear=70,
        SureYouWantToClear=71,
        QuesNavSureGoToStart=72,
        EEQuotaExceeded = 73,
        QuestionFormSureToReset = 74,
        QuestionFormResetButton = 75,
        QuestionsErrMsgOtherSpecEmpty = 76,
        QuestionsErrMsgBadDate = 77,
        QuestionsErrMsgBadTime = 78,
        QuestionsErrMsgSelectDate = 79,
        QuestionsErrMsgExclusive = 80,
        QuestionsErrMsgEnterNumber = 81,
        QuestionsErrMsgEnterInteger = 82,
        QuestionsErrMsgSelectRate = 83,
        QuestionFormNavButtonNextText = 84,
        QuestionFormNavButtonSubmitText = 85,
        QuestionFormNavButtonBackText = 86,
        QuestionFormEndOfListText = 87,
        QuestionsErrMsgEndOfListNotTicked = 88,
        /// <summary>
        /// At 89 this is the highest code; explicit numbering lets new members take 90 and above,
        /// or a skipped value, without shifting existing ones.
        /// </summary>
        QuestionErrMissingAnswer = 89,

    }
}
