namespace ALVATRA
{		
	#region Enum

	/// <summary>
	/// Selects which level of the question tree a filter acts on; ShowAll applies no filter.
	/// </summary>
	public enum eFilterCatOrQuesFilterType
	{
		ShowAll,
		Questions,
		Category,
		SubCategory,
	}

	public enum eProjectType
	{
        /// <summary>
        /// Default project type
        /// </summary>
		Default,

        /// <summary>
        /// Project implements the needs for the POS reports
        /// </summary>
		POSProject,

        /// <summary>
        /// Simple project implement the needs for simple reports
        /// </summary>
        Simple,
	};

	/// <summary>
	/// Chooses whether questions are grouped, and whether the group shows a score.
	/// </summary>
	public enum ePrefGroupByQuestion
	{
		NoGrouping,
		GroupWithScore,
		GroupNoScore
	}

	/// <summary>
	/// Aggregate applied to a measurement. Last is a real option here, not a count marker.
	/// </summary>
	public enum eMeasuremnetCalc
	{
		Sum,
		Count,
		Average,
		Min,
		Max,
		Deviation,
		Variance,
		Last
	}
	
	public enum eGSPSearchByInterval
	{
		Day,
		Month
	}

	public enum ePerfRowGroupingType
	{
		None,
		ChapterHierarchy,
		Score,
		ScoreCat
	}
    public enum eQuestionScoreRowGroupingType
    {
        Category,
        ScoreAndSub,
        SubAndScore,
        ScoreAndChapterHierarchy,
        ChapterHierarchy,
    }
	
	/// <summary>
	/// Unit of a history date range. Current stands for the present period and takes no count.
	/// </summary>
	public enum eHistoryDateRangeType
	{
		Years,
		Months,
		Days,
		Hours,
		Current,
    }

    /// <summary>
    /// Bit flags that can be combined; None is 0, so a plain item has no restrictions.
    /// </summary>
    [System.Flags]
    public enum eHierarchyItemFlags
    {
        None,
        IsNotShownInVisit = (1 << 0),
        IsNotGroupable = (1 << 1),
        IsNotFilterable = (1 << 2)
    }

    #endregion

}
