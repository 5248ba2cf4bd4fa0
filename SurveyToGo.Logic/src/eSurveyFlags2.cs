/*
 * A second set of survey bit flags with contiguous single bits from 0x1 to 0x100000 and no zero
 * member; for example IsSurveyRTL | AllowFastSwitch gives 0x90.
 */
using System;

namespace SurveyToGo.Logic
{
    [Flags]
    public enum eSurveyFlags2 : int
    {
        DoNotPrintQuestionNumbers=0x1,
        PrintRules = 0x2,
        DoNotShowCollectMultiMedia = 0x4,
        DoNotShowNumOfQuestions = 0x8,
        IsSurveyRTL = 0x10,
        MainScoreIsFromSubScores=0x20,
        SubScoresAreFlat = 0x40,
        AllowFastSwitch = 0x80,
        DisallowDeleteSubjects = 0x100,
        WasEverInProduction=0x200,
        HideQuestionInstructions = 0x400,
        ShowHTMLEditor = 0x800,
        HideQuestionInstructionsPrint = 0x1000,
        HideChildSurveyMenu = 0x2000,
        ResultAttachmentStartAsDoNotReport=0x4000,
        GlobalQuotas = 0x8000,
        LiveQuotas = 0x10000,
        DoNotModifyFiltered = 0x20000,

    /// <summary>
    /// These last three members continue the run at bits 18, 19 and 20.
    /// </summary>
    DoNotPromptAnyMsgOnCancel=0x40000,
    DoNotPromptAnyMsgOnFilter=0x80000,
    PhonePortalSync=0x100000,
    }
}
