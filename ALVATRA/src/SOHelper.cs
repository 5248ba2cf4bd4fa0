using System;

namespace ALVATRA
{
    #region Survey Cube Enums

    /// <summary>
    /// Last is an alias for the final member and must move when a member is added.
    /// </summary>
    public enum eSOCubeType
    {
        /// <summary>
        /// Hold information about 
        /// </summary>
        User,

        /// <summary>
        /// Holds information about execution, this cube uses
        /// measuremnts to agg
        /// </summary>
        Execution,

		AnswerData,
		ScoreData,
		Attachments,
        ScoreInfo,
        VAnswerScoreData,

		Last = VAnswerScoreData
    };

    [Flags]
    public enum eSOCubeFlags : int
    {
        IsInvisibleCube = 0x1
    }

    /// <summary>
    /// The known types identifying special type columns in special cubes
    /// </summary>
    public enum eSOCubeKnownTypes
    {
        SubjectID,
        SubmitDay,
        LocationID,
        LocationStoreID,
        LocationName,
        LocationNum,
        RoundID,

        /// <summary>
        /// This column is visble and shown as is, and is just mentioned for uniqness in sql
        /// Every candidate column should be forced to be unknown
        /// </summary>
        Unknown,
    }

    /// <summary>
    /// Defines the potentinal columns that can be used in an execution cube
    /// </summary>
    public enum eSOExecutionCubeKnownColumns
    {
        /// <summary>
        /// Subject the execution is bound to
        /// </summary>
        SubjectID,

        SurveyorName,
        SubmitDay,
        StartTime,
        EndTime,
        LocationID,
        LocationStoreID,
        LocationName,
        LocationNum,
        RootScore,
        RoundID,
        RoundName,
        ScenarioID,
        ScenarioName,
        ExtRefNum,

        MovedToReports,
        SurveyName,

        ClientData,

        IsTest,

        Last,
    }
    /// <summary>
    /// The values are fixed and not in declaration order: ViewAction 0, _Viewed 1, _Printed 2,
    /// _Handled 3, _StartHandled 4, _StartedFollowup 5. Keep each number unchanged.
    /// </summary>
    public enum eSOExecutionCubeExtraColumns
    {
        /// <summary>
        /// Tihs column is used to mark if the row has been viewed, printed or has an action attached to it.
        /// </summary>
        ViewAction,

        /// <summary>
        /// This column is used to ensure that only users that have viewed the suvey submit will get notificed 
        /// about new actions
        /// </summary>
        _Viewed,

        /// <summary>
        /// This column is used to ensure that operations will report correctly to the performance reports, as to
        /// when the users is first being notified that an issues been handled
        /// </summary>
        _StartHandled = 4,

        /// <summary>
        /// This helps to ensure that when the administrator will send a seperate notification on followup he 
        /// will ensure only one item will be sent
        /// </summary>
        _StartedFollowup = 5,

        /// <summary>
        /// This colum is used to ensure that we are able to get notified if the survey is has been printed
        /// </summary>
        _Printed = 2,
        
        /// <summary>
        /// This column is used to ensure that the report will correctly identify when a tiem has been handled, used to ensure
        /// Ttimes.
        /// </summary>
        _Handled = 3
    }

    /// <summary>
    /// Enum that defines the known positions of columns in the answer data cube
    /// </summary>
    public enum eSOAnswerDataCubeKnownColumns
    {
        SubjectID,
        SubmitDay,

        QuestionID,

        Category,
        CategoryDepth,
        CategoryHeirarchy,
        QuestionIdx,
        TopicIdx,

        Question,
        Value,

        Code,

        IsGood,
        HasGood,

        TopicID,
        QuestionInternalID,

        SurveyID,
        STGVersion,
        CatagoryIdx,
        DisplayOrder,
        QuestionTitle,
        Topic,
        RoundID,

        ValueExt,

        ScenarioID,


        IsNotPerf,
        ReportIndex,
        NotRelevantForPerf,
        AnswersGoodText,
        AnswerColor,
        QuestionColor,
        ShowAsLongText,
        HasScore,
        AnswerPerfText,
        QuestionPerfText,
        MaxScore,

        QuestionType,
        QuestionReportFlags,
        Comments,

        ItemPath,
        ValueType,
        ValueID,
        IsBad,

        Last,
    };

    /// <summary>
    /// Enum that defines the known positions of columns in the answer data cube
    /// </summary>
    public enum eSOAnswerDataCubeKnownColumnsEx
    {
        /// <summary>
        /// Continues right after eSOAnswerDataCubeKnownColumns.Last, so the extra columns never
        /// overlap the known ones.
        /// </summary>
        FixedValue = eSOAnswerDataCubeKnownColumns.Last,
        FixedText,
        AnswerScore,
        Percent,
        DividingValue,
        DividerValue,
        Last
    };

    /// <summary>
    /// Identifies the known measurements in the answer data cube
    /// </summary>
    public enum eSOAnswerDataCubeMeasurements
    {
        /// <summary>
        /// Last gives the number of measurements.
        /// </summary>
        TotalGood,
        Total,
        AnswerScore,
        Last,
    };

    public enum eSOAttachmentsCubeKnownColumns
    {
        SubjectID,
        SubmitDay,
        URL,

        Type,
        TypeName,

        QuestionID,
        QuestionInternalID,
        QuetionText,

        Name,
        Description,
        AttachID,

        /// <summary>
        /// Last gives the column count. New members go before it.
        /// </summary>
        Last,
    }


    /// <summary>
    /// The columns of a cube's dimension translation table (DimensionTransTableColumnNames).
    /// </summary>
    public enum eSOCubeKnownColumns
    {
        EntityID,
        EntityType,
        EntityName,
        Order,
    }

    /// <summary>
    /// The fact columns of the default cubes, by position in CubeSettings.Facts: each has the one
    /// date fact, at index 0.
    /// </summary>
    public enum AnswerSurveyCubeKnownColumnFacts
    {
        Date,
    }

    public enum ExecutionSurveyCubeKnownColumnsFacts
    {
        Date,
    }

    public enum ScoreSurveyCubeKnownColumnsFacts
    {
        Date,
    }

    public enum AttachSurveyCubeKnownColumnFacts
    {
        Date,
    }

    public enum AnswerScoreCubeCubeKnownColumnFacts
    {
        Date,
    }

    #endregion

    #region Flag Enums

    [Flags]
    public enum eSOClientFlags
    {
        None,
        IsDefault = 0x01
    }

	[Flags]
	public enum eSOProjectFlags
	{
        /// <summary>
        /// Using this flag, would make sure to compile the project with the extension column values.
        /// no flag would make the project be compatible with the previous version, Column0 will 
        /// contain the subject id
        /// </summary>
        AllCubesContainSubjectIDs = 0x1,

        /// <summary>
        /// Special hack to allow a project with different POS report, this one is used
        /// </summary>
        POSProject = 0x2,

        IgnoreTestResults = 0x4,

        /// <summary>
        /// Do no notify when test results are added to the DB
        /// </summary>
        DoNotNotifyOnTest = 0x8,

        /// <summary>
        /// This marks that a project is a simple project, and meaning that it has less features enabled on the 
        /// server.
        /// </summary>
        SimpleProject = 0x10,

        /// <summary>
        /// This flag is used for the Project type structure. if the flag is set then the test submits will use the 
        /// notifications side by side the normal results.
        /// </summary>
        TestNotifications = 0x20,

        /// <summary>
        /// This flag makes that if the hierarchy will be reset to default avaliable hierarchy in settings 
        /// when hierarchy will be changed on another level 
        /// </summary>
        NoOverrideGroupHierarchy = 0x40
	}


	[Flags]
	public enum eSOProjectCustomFieldsFlags
	{
		/// <summary>
		/// Bit flags that can be combined. The next free bit is 0x20.
		/// </summary>
		SelectFromList = 0x01,
		SelectFromFixedList = 0x02,
		UseColor = 0x04,
		UseCode = 0x08,
		UseBigText = 0x10,
	}

	[Flags]
	public enum eSONotifyGroupFlags
	{
		/// <summary>
		/// None is 0 and does not work as a mask.
		/// </summary>
		None,
		IsHidden = 0x01,
		IsDefault = 0x02
	}

    /// <summary>
    /// Flags defines notification rules project flag settings
    /// </summary>
    [Flags]
    public enum eSOProjectRulesFlags
    {
        None,
        IsHidden = 0x01,
        IsDefault = 0x02
    }

    #endregion

    #region API Constsnts - Should become more generic

    /// <summary>
    /// Represents a single value represntation of a dimension translation value
    /// </summary>
    public enum eDimensionTranslationColumns
    {
        Order,
        DimensionName,
        EntityID,
        EntityName,
    };
    #endregion
}
