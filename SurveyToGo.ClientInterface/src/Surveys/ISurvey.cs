/*
 * Declares a survey and the operations on it: folder placement, copying, deletion, instances, mode
 * changes, and reading and changing results. Result operations take an IResultFilter. They range
 * from plain ID lists and IResults, through bulk results and provider-formatted data sets or
 * files, to bulk writes of subject data, status, reviewer comments and deletions, each with a
 * reason string. Compressed tables become results tables through the Transform overloads.
 * Structure is reached from the root chapter, questions, scores and score groups.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Subjects;

namespace SurveyToGo.ClientInterface.Surveys
{
	public interface ISurvey : IACObject
	{
		string Name							{ get; }
		int    LocationStoreID		{ get; }
		string Description					{ get; }
		IFolder Parent						{ get; }
		bool DefaultDoNoReportAttachments	{ get; }
		bool HasScores						{ get; }
		void Delete();
		IInstances GetInstances();
		IInstance GetDefaultInstance();
		void MoveTo(IFolder inFolder);
		/// <summary>
		/// Overload that takes the target folder's int ID instead of an IFolder.
		/// </summary>
		void MoveTo(int inFolderID);
		ISurvey CopyTo(string inCopyName, IFolder inFolder);
		/// <summary>
		/// Returns only the IDs of the matching results, not the result objects.
		/// </summary>
		int[] GetResultIDs(IResultFilter inFilter);
		IResults GetResults();
		IResults GetResults(IResultFilter inFilter);
		/// <summary>
		/// The extra bool, inNoData, is passed on top of the filter.
		/// </summary>
		IResults GetResults(IResultFilter inFilter, bool inNoData);
		IResult GetResultByID(int inSubjectID);
		/// <summary>
		/// These three bulk setters each take a filter, a value and a reason string, and return an
		/// int.
		/// </summary>
		int SetSubjectsData(IResultFilter inFilter, string inData, string inReason);
		int SetSubjectStatus(IResultFilter inFilter, eSubjectStatus inStatus, string inReason);
		int SetReviewerComment(IResultFilter inFilter, string inComment, string inReason);
		bool SetSurveyMode(eSrvMode inSurveyMode);
		eSrvMode Mode { get; }
		/// <summary>
		/// Per-question weights come back as an int-to-int dictionary beside the questions, with
		/// error text in outErrors.
		/// </summary>
		IQuestions GetQuestionsByScore(string inScoreName, string inCategoryName, out Dictionary<int, int> outQuestionWeights, out string outErrors);

		/// <summary>
		/// The overloads add control step by step: default flags, explicit respect flags, an
		/// IResultsTable with column lookups, and finally a full IResultTableParams.
		/// </summary>
		DataTable TransformToResultsTable(DataTable inCompressedTable);
		DataTable TransformToResultsTable(DataTable inCompressedTable, bool inRespectExportable, bool inRespectExportAsText);
		IResultsTable TransformToResultsTableEx(DataTable inCompressedTable, bool inRespectExportable, bool inRespectExportAsText);
		IResultsTable TransformToResultsTableParams(DataTable inCompressedTable, IResultTableParams inParams);
		DataTable GetScoresDefTable( );

		BulkResults GetBulkResults();
		BulkResults GetBulkResults(IResultFilter inFilter);
		/// <summary>
		/// The four bools choose whether answers, attachments, scores and location info are
		/// included.
		/// </summary>
		BulkResults GetBulkResults(IResultFilter inFilter, bool inWithAnswers, bool inWithAttachments, bool inWithScores, bool inWithLocationInfo);

		DataTable GetGlobalQuotaProgress();
		/// <summary>
		/// Takes an array of updates, so several buckets change in one call; GetEmptyQuickBucket
		/// supplies a blank record to fill in.
		/// </summary>
		bool QuickUpdateBuckets(IQuickBucketUpdate[] inQuickBuckets);
		IQuickBucketUpdate GetEmptyQuickBucket();
		/// <summary>
		/// A provider is picked by Guid and version, and takes free string parameters. Row and
		/// result counts, first and last result times, and error text come back through out
		/// parameters.
		/// </summary>
		DataSet GetFormattedData(IResultFilter inFilter, Guid inProvider, int inProviderVersion, out int outRows,
						out int outResults, out DateTime outFirstResult, out DateTime outLastResult, out string outErrorString,
						params string[] inParams);
		/// <summary>
		/// Same call with an extra flag, inReturnEmptyTables, placed before the out parameters.
		/// </summary>
		DataSet GetFormattedData(IResultFilter inFilter, Guid inProvider, int inProviderVersion, bool inReturnEmptyTables, out int outRows,
						out int outResults, out DateTime outFirstResult, out DateTime outLastResult, out string outErrorString,
						params string[] inParams);

		/// <summary>
		/// Returns the formatted output as raw bytes instead of a DataSet.
		/// </summary>
		byte[] GetFormattedFile(IResultFilter inFilter, Guid inProvider, int inProviderVersion, out int outRows,
						out int outResults, out DateTime outFirstResult, out DateTime outLastResult, out string outErrorString,
						params string[] inParams);

		//Methods for attachments management
		IResultAttachments GetAttachments(bool inWithData, bool inAsLink, IResultFilter inFilter);
		/// <summary>
		/// Byte-array overload with an explicit name; outFileSizeLimit is an out flag about file
		/// size.
		/// </summary>
		int AddAttachment(int inSubjectID, eResultAttachmentType inType, byte[] inData, string inName, string inDescription, int inQuestionID, bool inDoNotReport, out bool outFileSizeLimit);
		/// <summary>
		/// File-path overload; it takes no separate name.
		/// </summary>
		int AddAttachment(int inSubjectID, eResultAttachmentType inType, string inFilePath, string inDescription, int inQuestionID, bool inDoNotReport, out bool outFileSizeLimit);
		/// <summary>
		/// Link attachments take a URL, and unlike the other two methods they have no file size
		/// flag.
		/// </summary>
		int AddLinkAttachment(int inSubjectID, eResultAttachmentType inType, string inURL, string inName, string inDescription, int inQuestionID, bool inDoNotReport);

        void UpdateTable(DataTable ioTable, string inReason);
		/// <summary>
		/// Adds the inAllowOutOfRange flag; both overloads take a reason string.
		/// </summary>
		void UpdateTable(DataTable ioTable, bool inAllowOutOfRange, string inReason);
		bool DeleteResults(IResultFilter inFilter, string inReason);
		bool UpdateSurveyNonDefaultRound(int inRoundID, bool inIsNonDefaultRound);
		/// <summary>
		/// Returns bucket IDs paired with their names.
		/// </summary>
		IBucketName[] GetBucketNames();

		bool AcceptMultimedia { get; }
        bool Review { get; }
        bool Deployed { get;  }
        IChapter RootChapter { get; }
        IQuestions Questions { get; }
        IScoreGroups ScoreGroups { get; }
        IScores Scores { get; }
		IScore RootScore { get; }
		Guid ID { get; }
		bool Deleted { get; }
		string ClientData { get; }
		bool Equals(object obj);
		IQuestion[] SelectedQuestions { get; }
		IUDFs QuestionUDFs {get; }
		IUDFs InstanceUDFs { get; }
		bool GlobalQuotas {get; }

		/// <summary>
		/// Child surveys are listed by Guid only.
		/// </summary>
		Guid[] ChildSurveyIDs { get; }
		bool HasQAChapters { get; }
		IChapter[] QAChapters { get; }
		DateTime LastModifiedDate { get;}
	}

	public interface ISurveyFilter : IFilter
	{
		eFilter				Deleted { get; set; }
		eFilter				Sealed { get; set; }
		string				SurveyName { get; set; }
		string				ClientData { get; set; }
		string[]			ClientDatas { get; set; }
		eSurveyFilterFlags	Flags { get; set; }
		eSurveyFilterFlags	NotFlags { get; set; }
		eExternalSystem		ExternalSystem { get; set; }
		Guid[]				SurveyIDs { get; set; }
		int[]				FolderIDs { get; set; }
		int					LocationStoreID { get; set; }
		eSrvMode[]			Modes { get; set; }
	}

	public interface ISurveys : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		ISurvey				this[Guid id] { get; } 
		ISurvey				this[int idx] { get; }
		ISurvey				this[string name] { get; } 
	}
}
