/*
 * Enums naming extra per-subject result columns and their title keys, result and export option
 * keys, date-filter keys and export property keys. Members carry implicit values counted from zero
 * in declaration order, so inserting one in the middle renumbers every member after it.
 */
namespace SurveyToGo.Providers
{
	public enum eExtraColumns
	{
		SubjectNum,
		Filtered,
		Date,
		SurveyorName,
		SubjectName,
		UserUnique,
		Duration, 
		Upload,
		SubjectData,
		ReviewTime,
		ReviewerComment,
		SurveyorComment,
		Completed,
		StopQuestion,
		SubjectMode,
		ParentSubjectID,
		Latitude,
		Longitude,
		Status,
		OrigUTCMins,
		QAScore,
		FreeScenarioName,
		ExtRefNum,
		VisitStart,
		VisitEnd,
		RunningIndex,
		SurveyDeviceIndex,
		DeviceIndex,
		TaskID,
		LocationID,
		LocationName,
		/// <summary>
		/// Last is 31, the count of real columns before it, so a loop bounded by (int)Last visits
		/// SubjectNum (0) through LocationName (30); new columns belong above it.
		/// </summary>
		Last //the last - used for limit checks
	}

	/// <summary>
	/// Lists the same 31 names in the same order with a ColTitle prefix and no Last, so
	/// (int)Duration and (int)ColTitleDuration are both 6; adding a column to one enum without the
	/// matching entry at the same place in the other breaks that pairing.
	/// </summary>
	public enum eExtraColumnTitles
	{
		ColTitleSubjectNum,
		ColTitleFiltered,
		ColTitleDate,
		ColTitleSurveyorName,
		ColTitleSubjectName,
		ColTitleUserUnique,
		ColTitleDuration, 
		ColTitleUpload,
		ColTitleSubjectData,
		ColTitleReviewTime,
		ColTitleReviewerComment,
		ColTitleSurveyorComment,
		ColTitleCompleted,
		ColTitleStopQuestion,
		ColTitleSubjectMode,
		ColTitleParentSubjectID,
		ColTitleLatitude,
		ColTitleLongitude,
		ColTitleStatus,
		ColTitleOrigUTCMins,
		ColTitleQAScore,
		ColTitleFreeScenarioName,
		ColTitleExtRefNum,
		ColTitleVisitStart,
		ColTitleVisitEnd,
		ColTitleRunningIndex,
		ColTitleSurveyDeviceIndex,
		ColTitleDeviceIndex,
		ColTitleTaskID,
		ColTitleLocationID,
		ColTitleLocationName
	}

	public enum eResultsOptions
	{
		ExportResultAttachments,
		ResultAttachmentsDirectory,
		ExportResultAttachmentList,
		ResultAttachmentListPath,
		ExportChildren,
		ExportChildrenWithDefaults
	}

	public enum eExportOptions
	{
		DeleteResultsAfterExport,
		OverrideAttachmentFiles,
		IgnoreIsNull,
		IncludeNotCompleted,
		SwapRowsCols,
		ColTitleFormat,
		IncludeFiltered,
		FromStatus,
		MoveToStatus,
		ExportSubjectMode,
		XsltFileName,
		WordRTL,
		IncludeTitlePage,
		SeparateWordFiles,
		HideNullAnswers,
		FromSubjectData,
		ToSubjectData,
		WithQAResponsibleList,

		//xml
		FlatChapterHierarchy,

		//excel
		ExportLandID,
		ExportFullAnswers,
		ResultsInFile,
		ExportComments,
		QuestionAttachmentsInAnswers,
		UseAttachmentNameAsLink,
		EmbbedImages,
		IsHebrew,
		TextType,
		EmbbedImageWidth,
		EmbbedImageHeight,
		ExcelMapFileNameForQuantum,
		DoNotExportTextQuestions,
		DoNotExportOtherSpecify,
		RoundsFilter,
		XMLSbjFieldNames,
		XMLSbjFieldsAsExtra,
		QuantumExportMultiChoiceAsSeperate,
		SubjectFilter,
		SwapColsGrids,
		UseLanguageTexts,
		TestOnly,
		HasParentID,
		ColumnWidth,

		//quantum map
		singleOtherSpecify,
		valForMissing
	}

	public enum eSpecialExportOptions
	{
		UploadDateFilter,
		VisitStartDateFilter,
		VisitEndDateFilter
	}

	/// <summary>
	/// Keys come in threes (Enabled, Low, High): one plain date group plus one group for each
	/// filter in eSpecialExportOptions, matching the three fields of SubmitDateFilter.
	/// </summary>
	public enum eSpecialExportOptionsHelper
	{
		DateFilterEnabled,
		DateFilterLow, 
		DateFilterHigh,
		UploadDateFilterEnabled,
		UploadDateFilterLow, 
		UploadDateFilterHigh, 
		VisitStartDateFilterEnabled,
		VisitStartDateFilterLow, 
		VisitStartDateFilterHigh, 
		VisitEndDateFilterEnabled,
		VisitEndDateFilterLow, 
		VisitEndDateFilterHigh
	}

	public enum eExportPropsKeys
	{
		ColsArray,
		ColsArrayFlat
	}
}
