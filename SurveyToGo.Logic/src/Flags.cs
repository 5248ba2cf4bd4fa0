/*
 * Declares the enumerations the survey logic uses for option bits, render modes, answer and media
 * types, buttons and client platforms. Enums marked [Flags] give each member its own bit, so
 * values combine with bitwise OR and are tested with AND. The other enums are plain ordinal
 * choices, and their numeric values matter wherever they are stored as integers.
 */
using System;
using System.Collections.Generic;

namespace SurveyToGo.Logic
{
    /// <summary>
    /// Each member is a distinct single bit from 0x1 to 0x20000, so all eighteen can be set
    /// together in one int; a new member needs the next free bit, 0x40000.
    /// </summary>
    [Flags]
    public enum AnswerFlagBits
    {
        None = 0
        , IsOtherSpecify = 0x0001
        , DoNotRandom = 0x0002
        , IsExclusive = 0x0004
        , KeepTextBoxInSameLine = 0x0008
        , IsGood = 0x0010
        , Hidden = 0x0020
        , NotPerformance = 0x0040
        , UseBold = 0x0080
        , UseItalic = 0x0100
        , UseUnderline = 0x0200
        , AddPointsToSubject = 0x0400
        , AddPointsToScore = 0x0800
        , IncreaseQuestionWeight = 0x1000
        , IncreaseScoreWeight = 0x2000
        , CommentIsMandatory = 0x4000
        , NotSelectable = 0x8000
        , IsHeader = 0x10000
        , DoNotRandomSubItems = 0x20000
    }

    /// <summary>
    /// Members are numbered implicitly from 0, so inserting a member in the middle shifts the value
    /// of every member after it.
    /// </summary>
    public enum eAmericanRenderMode
    {
        RadioButtons = 0
        , Combo
        , List
        , Links
        , Cloud
        , AutoComplete
        , AutoCompletePartial
        , Buttons
        , Table
        , FlippedTable
    }
    
    /// <summary>
    /// After None the members come in single/multi pairs numbered 1 to 12, so each single-value
    /// type is odd and its multi-value counterpart is the next even number.
    /// </summary>
    public enum eAnswerType
    {
        /// <summary>
        /// Custom flag, use it if you need to
        /// </summary> 
        None = 0, 
        String, 
        MutliString, 
        Deimal, 
        MultiDeimal, 
        Int, 
        MultiInt, 
        Answer, 
        MultiAnswer, 
        DateTime, 
        MultiDateTime, 
        Bool, 
        MultiBool
    }
    
    /// <summary>
    /// No member has the value 0, so an unset value, default(eAttachmentFlags), matches no named
    /// flag.
    /// </summary>
    [Flags]
    public enum eAttachmentFlags
    {
        Hide = 0x1
        , LeftLogo = 0x2
        , RightLogo = 0x4
    }

    public enum eChapterIterationType
    {
        None = 0 // must be this way: DO NOT CHANGE
        , MaxIterations = 1 // must be this way: DO NOT CHANGE
        , Scale = 2 // must be this way: DO NOT CHANGE
    }

    // Flags that are used inside chapter only
    [Flags]
    public enum eMaskChapterLogic
    {
        /// <summary>
        /// The first three members are written in decimal as 1, 2 and 4, and the rest continue as
        /// hex bits from 0x8, giving 25 single bits up to 0x1000000.
        /// </summary>
        ScoreForUnanswered = 1, 
        RandomizeQuestions = 2, 
        RandomizeSubChapters = 4
        , DoNotRandom = 0x0008
        , DoNotShowToSurveyor = 0x0010
        , DoNotIncludeInReportHierarchy = 0x0020
        , DoNotReport = 0x0040
        , RecalcOnReview = 0x0080
        , IsScoringCatagory = 0x0100
        , DoNotReview = 0x0200
        , ScoreCatHasWeight = 0x0400
        , Randomed = 0x0800
        , IterationSourceIsScale = 0x1000
        , IterationIDIsScaleCoding = 0x2000
        , RandomizeIterations = 0x4000
        , UseIterationEntranceRule = 0x8000
        , DoNotIncludeChapterInChapterUIPath = 0x10000
        , IterateToMax = 0x20000
        , UseIterationEngine = 0x40000
        , DoNotIncludeIteartionName = 0x80000
        , PrintOnlyOneOfIteration = 0x100000
        , DoNotClearAnswerWhenGoingBack = 0x200000
        , ReportNameIsBlank = 0x400000
        , CyclicRandomizeSubChapters = 0x800000
        , CyclicRandomizeQuestions = 0x1000000
    }

    /// <summary>
    /// Values are single bits written in decimal, 1 through 1024.
    /// </summary>
    [Flags]
    public enum eMaskChapterRender
    {
        StartsANewPage = 1
        , RightAlign = 2
        , DontRender = 4
        , ShowInTOC = 8
        , NotPrint = 16
        , HideTextInPrint = 32
        , QAOnly = 64
        , UseCustomQPanelHeight = 128
        , DontUseRTF = 256
        , HasRTF = 512
        , DoNotUseSurveyRTL = 1024
    }

    [Flags]
    public enum eChildSurveyFlags
    {
        None = 0
        , DontAllowEdit = 1
    }

    /// <summary>
    /// AllWindows (31) is Web|PC|PDA|MobileWeb|SmartPhone, AllJSEnabled (34) is PC|Android
    /// (0x02|0x20), and All (63) adds Android to AllWindows; because these composites share bits
    /// with the single members, test membership with (value &amp; flag) == flag.
    /// </summary>
    [Flags]
    public enum eClientTypes
    {
        None = 0
        ,Web = 0x01
        ,PC = 0x02
        ,PDA = 0x04
        ,MobileWeb = 0x08
        ,SmartPhone = 0x10
        ,Android = 0x20
        ,AllWindows = 31//0x01 | 0x02 | 0x04 | 0x08 | 0x10
        , AllJSEnabled = 34
        ,All = 63//0x01 | 0x02 | 0x04 | 0x08 | 0x10 | 0x20
    }

    [Flags]
    public enum eCodeGenFlags
    {
          None = 0
        , NoHTML = 1
    }

    /// <summary>
    /// General is 0, so it cannot be detected with a bitwise AND; All (255) sets all eight low
    /// bits, more than the three named platforms use.
    /// </summary>
    [Flags]
    public enum eCodeGenPlatform
    {
        General = 0
        , Web = 1
        , PC = 2
        , PocketPC = 4
        , All = 255
    }

    public enum eCollectType
    {
        Unknown = 0
        , Picture = 1
        , Sound = 2
        , Video = 3
    }

    /// <summary>
    /// Members take the implicit values 0 (Back) through 4 (Last).
    /// </summary>
    public enum eCustomButton
    {
        Back, 
        Next, 
        Stop, 
        Done,
        Last
    }

    public enum eDateTimeFormat
    {
        OnlyDate = 0
        , OnlyTime
        , DateAndTime
    }

    /// <summary>
    /// These are bit values without the [Flags] attribute; they still combine with OR, but ToString
    /// on a combination prints the number rather than member names.
    /// </summary>
    public enum eFileExecuteFlags
    {
        None = 0x00
        , OneRun = 0x01
        , AutoConduct = 0x02
        , BorderlessQuestions = 0x04
        , BorderlessSurvey = 0x08
        , BorderlessNavBar = 0x10
        , AllowModify = 0x20
        , HideQuestionNumber = 0x40
        , MinimumSpaces = 0x80
    }

    /// <summary>
    /// Bits run from 0x0010 to 0x4000000 without the [Flags] attribute, and the four lowest bits
    /// are not used by this enum.
    /// </summary>
    public enum eExtReportFlags
    {
        ShowAsVisitInfo = 0x0010
        , DoNotIncludeInQuestionScores = 0x0020
        , DoNotIncludeInAllQuestions = 0x0040
        , DoNotIncludeInAllQuestionsComments = 0x0080
        , DoNoReportComments = 0x0100
        , DistribHideAmountAnsweredCol = 0x0200
        , DistribHidePctAnsweredCol = 0x0400
        , DistribHidePctAnswersCol = 0x0800
        , DistribHideTotalCol = 0x1000
        , DistribHideAvgCol = 0x2000
        , DoNotReportOtherSpec = 0x4000
        , HideNumber = 0x8000
        , HideText = 0x10000
        , DistribHideTotalRow = 0x20000
        , DistribSortByDefault = 0x40000
        , DistribAlwaysIncludeAnswersWithLowPercent = 0x80000
        , DistribIncludeAnswersNotFromTopSelected = 0x100000
        , DistribHideAverageInNumeric = 0x200000
        , DistribHideStdInNumeric = 0x400000
        , DistribHideMedianInNumeric = 0x800000
        , DistribIngoreFlippTable = 0x1000000
        , DistribNumericAsAmerican = 0x2000000
		, DistribShowDoNotReportAnswersAsOthers = 0x4000000
    }

    [Flags]
    public enum eHelpOptionFlags
    {
        Show = 0x01
    }
    
    public enum eExtraPages
    {
        GenericCancelPage = 0
        , GenericErrorPage
        , GenericFilterPage
        , GenericFinishPage
        , GenericNonActivePage
        , GenericAlreadyConductedPage
    }
    
    /// <summary>
    /// Backed by uint, so a combination converts to and from a uint field such as
    /// InstanceHeader.Flags with a plain cast.
    /// </summary>
    [Flags]
    public enum eInstanceFlags : uint
    {
          CATIMode = 0x0001
        , CantStopContinue = 0x0002
        , UseQuotas = 0x0004
        , MustFillOneOfQuotas = 0x0008
    }
    
    [Flags]
    public enum eLocationPropsFlags
    {
        None = 0, 
        HideFromSurveyor = 1,
     }
}
