/*
 * Declares the enumerations shared by the survey model. They cover action modes, option names,
 * error sources, selected item kinds and builder paths. The eSearchItem flag sets choose which
 * fields SurveySearch scans for questions, chapters, scales and the survey itself, and
 * SurveySearchResult echoes them back to name the fields that matched.
 */
using System;


namespace SurveyToGo.SurveyModel
{
    /// <summary>
    /// Interfaces for Drag'n'Drop functionality
    /// </summary>
    public enum eActionMode
    {
        New,
        NewAsChild,
        Paste,
        DragBefore,
        DragAfter,
        Last
    }

    /// <summary>
    /// Available OptionsValue Names
    /// </summary>
    public enum eOptionsValNames
    {
        AutoPreview,
        QuestionsExclution,
        DefAlignQuesRight,
        ComboAutoComplete,
        AutoBackupInterval,
        AutoVarNameOffset,
        AutoBackUpPath,
        MaxCacheSize,
        DefYesCoding,
        DefNoCoding,
        DefMSExport,
        DefMissingValue,
        ShowShortID,
        ShowReportIndex,
        ShowMoveToModeAlert,
        DetailAnswerListView,
        LocalDoNotReport
    }

    public enum eSurveyErrorSource
    {
        None,
        Consts,
        Buckets,
        SurveyInit,
        SurveyBlock,
        ListSource,
        CustomAction,
        Unknown
    }

    public enum eSelectedItemType
    {
        None,
        Survey,
        SurveyEnd,
        Chapter,
        Question,
        Last
    };
 
    /// <summary>
    /// Each field is its own bit, so a caller can OR several fields into one search request, and
    /// SurveySearch ORs the matched bits into one hit value per question.
    /// </summary>
    [Flags()]
    public enum eSearchItemQuestion
    {
        None = 0,
        Text = 1,
        Entrance = 2,
        Start = 4,
        End = 8,
        Expression = 16,
        Answers = 32,
        Topics = 64,
        ValidationRule = 128,
        JumpRule = 256,
        Scales = 512,
        QuestionVariableName = 1024,
        QuestionShortID = 2048,
        AnswerVariableName = 4096,
        AnswerShortID = 8192,
        TopicVariableName = 16384,
        TopicShortID = 32768,
        SurveyorsInstruction = 65536,
        /// <summary>
        /// Int32.MaxValue sets every non-sign bit, so a flag test against All succeeds for every
        /// field listed above, including bits added later below bit 31.
        /// </summary>
        All = System.Int32.MaxValue
    }

    /// <summary>
    /// Chapter fields; Scales is matched numerically against the chapter's iteration scale ID, not
    /// as text.
    /// </summary>
    [Flags()]
    public enum eSearchItemChapter
    {
        None = 0,
        Text = 1,
        Entrance = 2,
        Start = 4,
        End = 8,
        Name = 16,
        Scales = 32,
        All = System.Int32.MaxValue
    }

    [Flags()]
    public enum eSearchItemScale
    {
        None = 0,
        Name = 1,
        Answers = 2,
        All = System.Int32.MaxValue
    }

    /// <summary>
    /// Survey-level fields. Unlike the per-item sets, each matching survey text or list source
    /// produces its own result carrying just one of these flags.
    /// </summary>
    [Flags()]
    public enum eSearchItemSurvey
    {
        None = 0,
        Texts = 1,
        AdvancedRules = 2,
        InitCode = 4,
        ListSource = 8,
        All = System.Int32.MaxValue
    }

    public enum eBuilderPaths { estSurveyCategories, estAutoBackup, estTempFromPocket, estClientStorage }
   
}
