/*
 * Wraps one stored survey record as the client API survey object. The full logic model (SurveyLog)
 * loads on first use, and derived wrappers such as questions, scores, chapters and UDF sets are
 * cached in private fields. Quick-info properties read the store's SurveyInfoRow first and fall
 * back to the full model. Result, attachment, subject-update and export calls turn a
 * ResultFilterImpl into a wire filter and pass it to Provider.DBMainService. The results-table
 * path maps a compressed table's column names to indexes, builds output columns from the question
 * list, then fills every row through one reused value buffer, walking the questions in the same
 * order.
 */
using System ;
using System.Collections ;
using System.Data ;
using System.Text ;
using System.Collections.Generic;
using System.IO;

using ClientInterface = SurveyToGo.ClientInterface ;

namespace SurveyToGo.ClientAPI 
{
	internal partial class SurveyImpl : BaseObject, ClientInterface.Surveys.ISurvey, ClientInterface.Security.IACObject
	{
		#region Constructor
		/// <summary>
		/// Sets NoUserLogic on the store before any model load can happen, and keeps the given
		/// folder so ParentImpl does not have to build one.
		/// </summary>
		public SurveyImpl(Storing.ISurveyStoreSurvey inSurvey, FolderImpl inFolder) : base(inFolder)
		{
			mSurveySInt = inSurvey;
			mSurveySInt.NoUserLogic = true;
			mFolderImpl = inFolder;
		}

		/// <summary>
		/// The folder stays null here, so ParentImpl builds it from the store's ParentFolder on
		/// first access. NoUserLogic is set later by SurveyLog just before the model loads.
		/// </summary>
		public SurveyImpl(BaseObject inObj, Storing.ISurveyStoreSurvey inSurvey) : base(inObj)
		{
			mFolderImpl = null;
			mSurveySInt = inSurvey;
		}
		
		public Storing.ISurveyStoreSurvey StoringSurvey
		{
			get
			{
				return mSurveySInt;
			}
		}

		/// <summary>
		/// Walks every sub chapter of the logic root once and keeps those flagged RecalcOnReview or
		/// IsQAAll. The array is cached in mReclSubdialog and never rebuilt, so later flag changes
		/// are not seen. When no chapter qualifies the result is an empty array, not null, and
		/// HasRecalc reports false.
		/// </summary>
		internal Logic.Chapter[] RecalcChapters
		{
			get 
			{
				if (mReclSubdialog == null)
				{
					System.Collections.ArrayList lRecalcChapters = new System.Collections.ArrayList();
					foreach (Logic.Chapter lChapter in SurveyLog.RootChapter.GetAllSubChapters())
					{
						if (lChapter.RecalcOnReview || lChapter.IsQAAll)
							lRecalcChapters.Add(lChapter);
					}
					mReclSubdialog = (Logic.Chapter[])lRecalcChapters.ToArray(typeof(Logic.Chapter));
				}
				return mReclSubdialog;
			}
		}

		public bool HasScores
		{
			get
			{ 
				return SurveyLog.HasScores;
			}
		}

		/// <summary>
		/// Reading the quick info row avoids loading the full survey model. Only when the store has
		/// no quick info does this touch SurveyLog, which loads the model and throws for a deleted
		/// survey. The flag properties below follow the same rule.
		/// </summary>
		public int LocationStoreID
		{
			get
			{
				// get the location store ID from quick info if exists.
				if(SurveyInfoRowLog == null)
				{
					return SurveyLog.LocationStoreID;
				}
				else
				{
					return SurveyInfoRowLog.LocationStoreID;
				}
			}
		}

		public bool DefaultDoNoReportAttachments
		{
			get
			{
				// get the flag from from quick info if exists.
				if(SurveyInfoRowLog == null)
				{
					return SurveyLog.ResultAttachmentStartAsDoNotReport;
				}
				else
				{
					return SurveyInfoRowLog.ResultAttachmentStartAsDoNotReport;
				}
			}
		}

		public bool HasRecalc
		{
			get
			{
				return (RecalcChapters != null && RecalcChapters.Length > 0);
			}
		}

		/// <summary>
		/// Built depth-first from the wrapped RootChapter on first access and cached, so parents
		/// come before their own QA sub chapters in the array.
		/// </summary>
		public ClientInterface.Surveys.IChapter[] QAChapters
		{
			get { 
				if(mQAChapters == null)
				{
					List<ClientInterface.Surveys.IChapter> lChapters = new List<ClientInterface.Surveys.IChapter>();
					RecursiveBuildQAChapters(lChapters, RootChapter);
					mQAChapters = lChapters.ToArray();
				}

				return mQAChapters;
			}
		}
		public bool GlobalQuotas
		{
			get
			{
				// get the value from from quick info if exists.
				if(SurveyInfoRowLog == null)
				{
					return SurveyLog.GlobalQuotas;
				}
				else
				{
					return SurveyInfoRowLog.GlobalQuotas;
				}
			}
		}
		public bool HasQAChapters
		{
			get { return (QAChapters != null && QAChapters.Length > 0); }
		}

		/// <summary>
		/// Pre-order walk: each child is tested before its own children are visited. Recursion also
		/// continues below non-QA chapters, so a QA chapter nested under an ordinary one is still
		/// collected.
		/// </summary>
		void RecursiveBuildQAChapters(List<ClientInterface.Surveys.IChapter> pArr, ClientInterface.Surveys.IChapter pParent)
		{
			foreach (ClientInterface.Surveys.IChapter lChapter in pParent.Chapters)
			{
				if (lChapter.IsQA)
					pArr.Add(lChapter);
				RecursiveBuildQAChapters(pArr, lChapter);
			}
		}
		#endregion

		#region Security
		/// <summary>
		/// Both access queries hand this survey to SecurityHelper as the access-controlled object,
		/// together with the provider.
		/// </summary>
		public ClientInterface.eSTGAccessType GetEffectiveUserAccess(ClientInterface.Security.IUser inUser)
		{
			return SecurityHelper.GetEffectiveUserAccess(Provider, this, inUser);
		}
		public ClientInterface.eSTGAccessType GetGroupAccess(ClientInterface.Security.IGroup inGroup)
		{
			return SecurityHelper.GetGroupAccess(Provider, this, inGroup);
		}
		#endregion

		#region Methods impl Result
		/// <summary>
		/// Combines a survey filter holding only this survey's ID with the caller's result filter
		/// in wire form. Any exception is caught, including the one raised when inFilter is null or
		/// not a ResultFilterImpl, and the method then returns null rather than an empty array.
		/// </summary>
		public int[] GetResultIDs(ClientInterface.Surveys.IResultFilter inFilter)
		{
			int [] lReturn = null;
			try
			{
				SurveyFilterImpl lSurveyFilter = new SurveyFilterImpl();
				lSurveyFilter.SurveyIDs = new Guid[]{ID};
				ResultFilterImpl lResultFilter = inFilter as ResultFilterImpl;
				lReturn = Provider.DBMainService.GetSubjectDataIDs(lSurveyFilter.GetWireFilter(), lResultFilter.GetWireFilter(ID));
			}
			catch(Exception lEx)
			{
				lEx.ToString();
			}
			return lReturn;
		}

		/// <summary>
		/// Success requires the service to report exactly as many updated subjects as infos were
		/// sent. An empty array succeeds without calling the service. Example: 3 infos and a return
		/// of 2 give false, with the error text taken from the NoStatAuthInfoHeader. On an
		/// exception, outError holds the exception text.
		/// </summary>
		internal bool UpdateSubjects(WebServices.Services.DBMain.SubjectInfo[] inInfos, System.Data.DataSet inDS, string inReason, out string outError)
		{
			bool bUpdated = false;
			outError = string.Empty;
			try
			{
				if (inInfos.Length == 0 || Provider.DBMainService.UpdateSubjects( ID, inInfos , inDS, inReason, false) == inInfos.Length)
					bUpdated = true;
				else
					outError = Provider.DBMain.NoStatAuthInfoHeader.ErrorMessage;
			}
			catch (Exception ex)
			{
				outError = ex.ToString();
			}
			return bUpdated;
		}
		#endregion

		#region Score Calculations
		/// <summary>
		/// Created and initialized from SurveyLog on first access, then reused by every CalcScores
		/// call.
		/// </summary>
		internal Logic.ScoreModel ScoreModel
		{
			get
			{
				if (mScoreModel == null)
				{
					mScoreModel = new SurveyToGo.Logic.ScoreModel();
					mScoreModel.Init(SurveyLog);
				}
				return mScoreModel;
			}
		}

		/// <summary>
		/// Uses the static calculation on the logic model directly, so it neither creates nor needs
		/// the cached ScoreModel.
		/// </summary>
		internal double CalcQAScore(Logic.Subject inSubject)
		{
			return Logic.ScoreModel.CalcQAScores(SurveyLog, inSubject);
		}

		internal void CalcScores(Logic.Subject inSubject)
		{
			ScoreModel.CalcSubjectScores(inSubject);
		}
		#endregion

		#region Internal Properties
		/// <summary>
		/// Rebuilt from the store's parent folder whenever mFolderImpl is null. MoveTo(int) clears
		/// the field to force this rebuild.
		/// </summary>
		private FolderImpl ParentImpl
		{
			get
			{
				if (mFolderImpl == null)
				{
					mFolderImpl = new FolderImpl(this, mSurveySInt.ParentFolder);
				}
				return mFolderImpl;
			}
		}

		internal Logic.ReportGroups ScoreGroupsLog
		{
			get { return SurveyLog.ReportGroups; }
		}

		internal Logic.Scores ScoresLog
		{
			get { return SurveyLog.Scores; }
		}

		internal Logic.Questions QuestionsLog
		{
			get { return SurveyLog.Questions; }
		}
		#endregion

		#region Survey Properties
		public string Description
		{
			get
			{
				return mSurveySInt.Description;
			}
		}
		public ClientInterface.Surveys.IScoreGroups ScoreGroups
		{
			get 
			{
				if (mScoreGroupsImpl == null)
				{
					mScoreGroupsImpl = new ScoreGroupsImpl(ScoreGroupsLog, this);
				}
				return mScoreGroupsImpl;
			}
		}
		public ClientInterface.Surveys.IScores Scores
		{
			get 
			{
				if (mScoresImpl == null)
				{
					mScoresImpl = new ScoresImpl(ScoresLog, this);
				}
				return mScoresImpl;
			}
		}
		/// <summary>
		/// Scans Scores for the first root score and caches it. If no score is root the field stays
		/// null, and the scan runs again on every access.
		/// </summary>
		public ClientInterface.Surveys.IScore RootScore
		{
			get
			{
				if (mRootScoreImpl == null)
				{
					foreach (ClientInterface.Surveys.IScore lScore in Scores)
					{
						if (lScore.IsRoot)
						{
							mRootScoreImpl = lScore as ScoreImpl;
							break;
						}
					}
				}
				return mRootScoreImpl;
			}
		}

		/// <summary>
		/// Creates a new instances wrapper over the store's instances on every call; nothing is
		/// cached.
		/// </summary>
		public ClientInterface.Instances.IInstances GetInstances()
		{
			return new InstancesImpl(mSurveySInt.Instances, this);
		}

		public ClientInterface.Instances.IInstance GetDefaultInstance()
		{
			return GetInstances()[0];
		}

		/// <summary>
		/// Clears the cached folder because only the folder ID is known, so Parent reads the new
		/// location from the store on next access.
		/// </summary>
		public void MoveTo(int inFolderID)
		{
			mSurveySInt.Move(inFolderID);
			mFolderImpl = null;
		}

		/// <summary>
		/// inFolder must be a FolderImpl, since the cast throws otherwise. The given folder then
		/// becomes the cached parent without another lookup.
		/// </summary>
		public void MoveTo(ClientInterface.FileSystem.IFolder inFolder)
		{
			FolderImpl lFolder = (FolderImpl) inFolder;
			mSurveySInt.Move(lFolder.GetFolder());
			mFolderImpl = lFolder;
		}

		/// <summary>
		/// Asks the store to create the copy in the target folder, wraps it, and assigns the local
		/// user as surveyor on the copy's default instance with assignment mode All. Returns null
		/// when the store produces no copy. inFolder must be a FolderImpl.
		/// </summary>
		public ClientInterface.Surveys.ISurvey CopyTo(string inCopyName, ClientInterface.FileSystem.IFolder inFolder)
		{
			ClientInterface.Surveys.ISurvey lReturn = null;
			FolderImpl lFolder = (FolderImpl) inFolder;
			Storing.ISurveyStoreSurvey lNewSurveyStore = mSurveySInt.CreateCopyIn(
				inCopyName, lFolder.GetFolder());
			if (lNewSurveyStore != null)
			{
				lReturn = new SurveyImpl(lNewSurveyStore, lFolder);
				try
				{
					ClientInterface.Security.IUserList lUserList = ((ClientInterface.Misc.IUserListFactory)Provider.CreateListFactory(ClientInterface.Misc.eListFactoryType.UserList)).CreateEmptyList();
					lUserList.Add(Provider.LocalUser);
					// Any failure while assigning is ignored by the empty catch, so the copy is
					// returned even if the local user was not assigned.
					lReturn.GetDefaultInstance().GetInstanceAssignments().AssignSurveyorsAndGroups(lUserList, null, ClientInterface.eAssignmentMode.All);
				}
				catch
				{
				}
			}
			return lReturn;
		}

		public string Name
		{
			get	{return mSurveySInt.Name;}
		}

		public string ClientData
		{
			get	{return mSurveySInt.ClientData;}
		}

		#endregion 

		#region Survey
		public void Delete()
		{
			mSurveySInt.Delete();
		}

		#endregion 

		#region Result
		/// <summary>
		/// Unfiltered results come straight from the store's Result set.
		/// </summary>
		public ClientInterface.Results.IResults GetResults()
		{
			return new ResultsImpl(mSurveySInt.Result, this);
		}	

		public ClientInterface.Results.IResults GetResults(ClientInterface.Surveys.IResultFilter inFilter)
		{
			return GetResults(inFilter, false);	
		}

		/// <summary>
		/// inFilter must be a ResultFilterImpl; it is converted against the store, and inNoData is
		/// passed through to the store's filtered query.
		/// </summary>
		public ClientInterface.Results.IResults GetResults(ClientInterface.Surveys.IResultFilter inFilter, bool inNoData)
		{
			ResultFilterImpl lFilter = inFilter as ResultFilterImpl;
			return new ResultsImpl(mSurveySInt.GetFilterResults(lFilter.GetFilter(mSurveySInt), inNoData), this);
		}

		/// <summary>
		/// Builds a results filter for one subject ID and returns the first match, or null when
		/// this survey has no such subject.
		/// </summary>
		public ClientInterface.Results.IResult GetResultByID(int inSubjectID)
		{
			ClientInterface.Results.IResult lReturn = null;
			ClientInterface.Surveys.IResultFilter lFilter = (ClientInterface.Surveys.IResultFilter) 
						Provider.CreateFilter(ClientInterface.Base.eFilterType.eftResults);
			lFilter.SubjectIDs = new int[]{inSubjectID};
			ClientInterface.Results.IResults lResults = GetResults(lFilter);
			if (lResults != null && lResults.Count > 0)
			{
				lReturn = lResults[0];
			}
			return lReturn;
		}

		/// <summary>
		/// Each of the three setters fills one field of a SubjectInfo and sets Mask to that field
		/// alone. The info then applies to every subject the filter matches, and the returned count
		/// comes from the service.
		/// </summary>
		public int SetSubjectsData(ClientInterface.Surveys.IResultFilter inFilter, string inData, string inReason)
		{
			SurveyToGo.WebServices.Services.DBMain.SubjectInfo lSubjectInfo = new SurveyToGo.WebServices.Services.DBMain.SubjectInfo();
			lSubjectInfo.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectInfoMask.Data;
			lSubjectInfo.SubjectData = inData;
			return SetSubjectInfo(inFilter, lSubjectInfo, inReason);
		}
		public int SetSubjectStatus(ClientInterface.Surveys.IResultFilter inFilter, ClientInterface.eSubjectStatus inStatus, string inReason)
		{
			SurveyToGo.WebServices.Services.DBMain.SubjectInfo lSubjectInfo = new SurveyToGo.WebServices.Services.DBMain.SubjectInfo();
			lSubjectInfo.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectInfoMask.Status;
			lSubjectInfo.SubjectStatus = (int)inStatus;
			return SetSubjectInfo(inFilter, lSubjectInfo, inReason);
		}
		public int SetReviewerComment(ClientInterface.Surveys.IResultFilter inFilter, string inComment, string inReason)
		{
			SurveyToGo.WebServices.Services.DBMain.SubjectInfo lSubjectInfo = new SurveyToGo.WebServices.Services.DBMain.SubjectInfo();
			lSubjectInfo.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectInfoMask.Comment;
			lSubjectInfo.ReviewerComment = inComment;
			return SetSubjectInfo(inFilter, lSubjectInfo, inReason);
		}
		/// <summary>
		/// inFilter must be a ResultFilterImpl; its wire form is scoped with this survey's ID
		/// before it reaches the service.
		/// </summary>
		private int SetSubjectInfo(ClientInterface.Surveys.IResultFilter inFilter, SurveyToGo.WebServices.Services.DBMain.SubjectInfo inInfo, string inReason)
		{
			ResultFilterImpl lFilter = inFilter as ResultFilterImpl;
			return Provider.DBMainService.SetSubjectInfo(lFilter.GetWireFilter(ID), inInfo, inReason, false);
		}
		
		/// <summary>
		/// Deletes every subject matched by the filter in one service call; inFilter must be a
		/// ResultFilterImpl.
		/// </summary>
		public bool DeleteResults(ClientInterface.Surveys.IResultFilter inFilter, string inReason)
		{
			ResultFilterImpl lFilter = inFilter as ResultFilterImpl;
			return Provider.DBMainService.DeleteSubjects(lFilter.GetWireFilter(ID), inReason);
		}

		/// <summary>
		/// Default form honors both the Exportable and ExportAsText question flags.
		/// </summary>
		public DataTable TransformToResultsTable(System.Data.DataTable inCompressedTable)
		{
			return TransformToResultsTable(inCompressedTable, true, true);
		}

		/// <summary>
		/// Returns only the DataTable. It is null when the input is not a compressed table or when
		/// the transform fails.
		/// </summary>
		public DataTable TransformToResultsTable(System.Data.DataTable inCompressedTable, bool inRespectExportable, bool inRespectExportAsText)
		{

			ClientInterface.Surveys.IResultsTable lResult = 
				TransformToResultsTableEx(inCompressedTable, inRespectExportable, inRespectExportAsText);
			if (lResult != null)
				return lResult.Table;
			else
				return null;
		}

		/// <summary>
		/// Only tables tagged Compressed or CompressedNoData are transformed; any other tag, or
		/// none, gives null. No title format is passed, so column titles use kDefColTitle.
		/// </summary>
		public ClientInterface.Surveys.IResultsTable TransformToResultsTableEx(System.Data.DataTable inCompressedTable, bool inRespectExportable, bool inRespectExportAsText)
		{
			ResultsTableImpl lReturn = null;
			eSTGTableType lType = GetTableType(inCompressedTable);
			if (lType == eSTGTableType.Compressed || lType == eSTGTableType.CompressedNoData)
				lReturn = TransformToResultsTableInternal(inCompressedTable, null, lType == eSTGTableType.CompressedNoData, inRespectExportable, inRespectExportAsText);
			return lReturn;
		}

		/// <summary>
		/// inParams must be a ResultTableParamsImpl. Its title format and flags go to the internal
		/// transform, but only if the table-type check passes.
		/// </summary>
		public ClientInterface.Surveys.IResultsTable TransformToResultsTableParams(System.Data.DataTable inCompressedTable, ClientInterface.Surveys.IResultTableParams inParams)
		{
			ResultsTableImpl lReturn = null;
			eSTGTableType lType = GetTableType(inCompressedTable);
			ResultTableParamsImpl lParams = inParams as ResultTableParamsImpl;
			if (lType == eSTGTableType.Compressed || lType == eSTGTableType.CompressedNoData)
				lReturn = TransformToResultsTableInternal(inCompressedTable, 
					lParams.ColumnHeaderFormat, 
					lParams.HasResultData,
					lParams.RespectExportable,
					lParams.RespectExportAsText);
			return lReturn;
		}

		public System.Data.DataTable GetScoresDefTable()
		{
			return SurveyLog.CreateScoreDefTable();
		}

		public ClientInterface.BulkResults GetBulkResults()
		{
			return GetBulkResults(null);
		}

		/// <summary>
		/// Defaults to answers only, with no attachments, scores or location info.
		/// </summary>
		public ClientInterface.BulkResults GetBulkResults(ClientInterface.Surveys.IResultFilter inFilter)
		{
			return GetBulkResults(inFilter, true, false, false, false);
		}

		/// <summary>
		/// Builds a wire filter from inFilter or, when it is null, an open filter. The result of
		/// the service call is merged into a BulkResults created up front, so on any exception the
		/// caller gets that empty object rather than null.
		/// </summary>
		public ClientInterface.BulkResults GetBulkResults(ClientInterface.Surveys.IResultFilter inFilter, bool inWithAnswers, bool inWithAttachments, bool inWithScores, bool inWithLocationInfo)
		{
			ClientInterface.BulkResults lReturn = new SurveyToGo.ClientInterface.BulkResults();
			SurveyToGo.WebServices.Services.DBMain.ResultFilterWire lFilterWire = null;
			ResultFilterImpl lFilter = null;
 			try
			{
				if (inFilter != null)
				{
					lFilter = inFilter as ResultFilterImpl;
					lFilterWire = lFilter.GetWireFilter(ID);
				}
				else
				{
					// With no filter, mask 0, no subject data, the widest submit and upload date
					// ranges and an empty surveyor ID select all results of the survey.
					lFilterWire = new SurveyToGo.WebServices.Services.DBMain.ResultFilterWire();
					lFilterWire.Mask =  0;
					lFilterWire.SubjectData = new string[0];
					lFilterWire.SubmitDateEnd = DateTime.MaxValue;
					lFilterWire.SubmitDateStart = DateTime.MinValue;
					lFilterWire.SurveyorID = Guid.Empty;
					lFilterWire.UploadDateEnd = DateTime.MaxValue;
					lFilterWire.UploadDateStart = DateTime.MinValue;
				}
				// Set after both branches so the request is scoped to this survey whichever filter
				// was used.
				lFilterWire.SurveyID = mSurveySInt.ID;
				lReturn.Merge(
					Provider.DBMainService.GetBulkResultsParams(lFilterWire, 
					inWithAnswers, 
					inWithAttachments, 
					inWithScores, 
					inWithLocationInfo, 
					false)); 
			}
			catch(Exception lEx)
			{
				lEx.ToString();
			}

			return lReturn;
		}

		/// <summary>
		/// get data generated by specific data format
		/// </summary>
		/// <param name="inFilter">result filter</param>
		/// <param name="inProvider">data format provider id</param>
		/// <param name="inProviderVersion">data format provider version</param>
		/// <param name="outRows">number of exported rows</param>
		/// <param name="outResults">number of results</param>
		/// <param name="outFirstResult">time of first result in data set</param>
		/// <param name="outLastResult">time of last result in data set</param>
		/// <param name="outErrorString">out errors</param>
		/// <param name="inParams">strings that specify the selection of sub dialogs , questions and qa</param>
		/// <returns>the formatted data</returns>
		public System.Data.DataSet GetFormattedData(
			ClientInterface.Surveys.IResultFilter inFilter,
			Guid inProvider,
			int inProviderVersion,
			out int outRows,
			out int outResults,
			out DateTime outFirstResult,
			out DateTime outLastResult, 
			out string outErrorString, 
			params string[] inParams)
		{
			// Delegates with inReturnEmptyTables set to true, so tables with no rows are still
			// returned.
			return GetFormattedData(
				inFilter, 
				inProvider, 
				inProviderVersion, 
				true, /* return empty tables*/
				out outRows,
				out outResults,
				out outFirstResult,
				out outLastResult, 
				out outErrorString, 
				inParams);
		}
		
		/// <summary>
		/// get data generated by specific data format
		/// </summary>
		/// <param name="inFilter">result filter</param>
		/// <param name="inProvider">data format provider id</param>
		/// <param name="inProviderVersion">data format provider version</param>
		/// <param name="inReturnEmptyTables">flag if tables with 0 rows should be returned</param>
		/// <param name="outRows">number of exported rows</param>
		/// <param name="outResults">number of results</param>
		/// <param name="outFirstResult">time of first result in data set</param>
		/// <param name="outLastResult">time of last result in data set</param>
		/// <param name="outErrorString">out errors</param>
		/// <param name="inParams">strings that specify the selection of sub dialogs , questions and qa</param>
		/// <returns>the formatted data</returns>
		public System.Data.DataSet GetFormattedData(
			ClientInterface.Surveys.IResultFilter inFilter,
			Guid inProvider,
			int inProviderVersion,
			bool inReturnEmptyTables,
			out int outRows,
			out int outResults,
			out DateTime outFirstResult,
			out DateTime outLastResult, 
			out string outErrorString, 
			params string[] inParams)
		{
			// All outputs start as not-available markers: counts of -1, first result at
			// DateTime.MaxValue and last at MinValue. A caller can therefore tell when the service
			// was never reached. A given filter replaces the prepared wire filter and is converted
			// with this same survey ID.
			System.Data.DataSet lReturn = null;

			SurveyToGo.WebServices.Services.DBMain.ResultFilterWire lFilterWire = 
				new SurveyToGo.WebServices.Services.DBMain.ResultFilterWire();

			// initializ output values
			// set all output values as un-available/un-valid
			outRows = -1;
			outResults = -1;
			outFirstResult = DateTime.MaxValue;
			outLastResult = DateTime.MinValue;
			outErrorString = string.Empty;

			try
			{
				// make sure the survey id is set
				lFilterWire.SurveyID = mSurveySInt.ID;

				// if there is a specific filter supplied from the caller use it
				if (inFilter != null)
				{
					ResultFilterImpl lFilter = null;
					lFilter = inFilter as ResultFilterImpl;
					lFilterWire = lFilter.GetWireFilter(ID);
				}

				// get the generated data
				lReturn = Provider.DBMainService.GetFormattedResults(
					lFilterWire, 
					inProvider, 
					inProviderVersion,
					inReturnEmptyTables,
					inParams, 
					out outRows,
					out outResults,
					out outFirstResult,
					out outLastResult, 
					out outErrorString);
			}
			catch(Exception lEx)
			{
				// The exception text is appended to whatever error string was already set instead
				// of replacing it.
				outErrorString = outErrorString + lEx.ToString();
			}

			return lReturn;
		}
		/// <summary>
		/// get data generated by specific data format in a file format which is convenient for opening with excel
		/// </summary>
		/// <param name="inFilter">result filter</param>
		/// <param name="inProvider">data format provider id</param>
		/// <param name="inProviderVersion">data format provider version</param>
		/// <param name="outRows">number of exported rows</param>
		/// <param name="outResults">number of results</param>
		/// <param name="outFirstResult">time of first result in data set</param>
		/// <param name="outLastResult">time of last result in data set</param>
		/// <param name="outErrorString">out errors</param>
		/// <param name="inParams">strings that specify the selection of sub dialogs , questions and qa</param>
		/// <returns></returns>
		public byte[] GetFormattedFile(ClientInterface.Surveys.IResultFilter inFilter, Guid inProvider, int inProviderVersion, out int outRows, out int outResults, out DateTime outFirstResult, out DateTime outLastResult, out string outErrorString, params string[] inParams)
		{
			// Follows the same flow as GetFormattedData but returns the file image bytes and has
			// no empty-table option. On an exception the return stays null and the outputs keep
			// their initial markers or any values already set.
			byte[] lReturn = null;

			SurveyToGo.WebServices.Services.DBMain.ResultFilterWire lFilterWire = 
				new SurveyToGo.WebServices.Services.DBMain.ResultFilterWire();

			// initializ output values
			// set all output values as un-available/un-valid
			outRows = -1;
			outResults = -1;
			outFirstResult = DateTime.MaxValue;
			outLastResult = DateTime.MinValue;
			outErrorString = string.Empty;

			try
			{
				// make sure the survey id is set
				lFilterWire.SurveyID = mSurveySInt.ID;

				// if there is a specific filter supplied from the caller use it
				if (inFilter != null)
				{
					ResultFilterImpl lFilter = null;
					lFilter = inFilter as ResultFilterImpl;
					lFilterWire = lFilter.GetWireFilter(ID);
				}

				// get the generated data
				lReturn = Provider.DBMainService.GetFormattedResultsFile(
					lFilterWire, 
					inProvider, 
					inProviderVersion,
					inParams, 
					out outRows,
					out outResults,
					out outFirstResult,
					out outLastResult, 
					out outErrorString);
			}
			catch(Exception lEx)
			{
				lEx.ToString();
			}

			return lReturn;
		}

		/// <summary>
		/// The service takes a header-only flag, so inWithData is negated before the call.
		/// inAttachID is passed through unchanged, null included. inFilter must be a
		/// ResultFilterImpl.
		/// </summary>
		internal SurveyToGo.WebServices.Services.DBMain.ResultAttachmentWireEx[] GetWireAttach(bool inWithData, ClientInterface.Surveys.IResultFilter inFilter, int[] inAttachID)
		{
			SurveyToGo.WebServices.Services.DBMain.ResultAttachmentWireEx[] lReturn;
			ResultFilterImpl lFilter = inFilter as ResultFilterImpl;
			lReturn = Provider.DBMainService.GetResultAttachments(lFilter.GetWireFilter(ID), !inWithData, inAttachID);
			return lReturn;
		}

		public ClientInterface.Results.IResultAttachments GetAttachments(bool inWithData, bool inAsLink, ClientInterface.Surveys.IResultFilter inFilter)
		{
			return DoGetAttachments(inAsLink, inFilter, inWithData, null);
		}

		/// <summary>
		/// As links, attachments come from a bulk results request that enables only attachments.
		/// Otherwise they are fetched directly, with or without their data. inResult is handed to
		/// the collection in both cases.
		/// </summary>
		internal ClientInterface.Results.IResultAttachments DoGetAttachments(bool inAsLink, ClientInterface.Surveys.IResultFilter inFilter, bool inWithData, ResultImpl inResult)
		{
			ResultAttachmentsImpl lReturn = null;
			if (inAsLink)
			{
				ClientInterface.BulkResults lBulkResults =  GetBulkResults(inFilter, false, true, false, false);
				lReturn = new ResultAttachmentsImpl (this, lBulkResults.SubjectAttachments, inResult);
			}
			else
			{
				lReturn = new ResultAttachmentsImpl(this, this, GetWireAttach(inWithData, inFilter, null), inResult);
			}
			return lReturn;
		}

		/// <summary>
		/// Data under 512000 bytes goes whole in one request marked complete. Larger data first
		/// registers a header carrying only the size, marked incomplete, and the bytes are then
		/// uploaded against the returned ID. Example: a 600000-byte file takes the two-step path.
		/// The result is -1 unless exactly one ID comes back and any upload succeeds.
		/// </summary>
		public int AddAttachment(int inSubjectID, ClientInterface.Results.eResultAttachmentType inType, 
			byte[] inData, string inName, string inDescription, int inQuestionID, bool inDoNotReport, out bool outFileSizeLimit)
		{
			int lReturn = -1;
			SurveyToGo.WebServices.Services.DBMain.ResultAttachmentWire lWireAttachment = new SurveyToGo.WebServices.Services.DBMain.ResultAttachmentWire();

			// Starts with no flags, and HideFromReports is OR-ed in only when the caller asks for
			// it.
			ServerClientEnums.eResultAttachmentFlags lFlags = 0;
			if (inDoNotReport)
				lFlags = lFlags | ServerClientEnums.eResultAttachmentFlags.HideFromReports;

			if (inData.Length < 512000)
			{
				lWireAttachment.SubjectID = inSubjectID;
				lWireAttachment.Data = inData;
				lWireAttachment.Type = (int) inType;
				lWireAttachment.SurveyID = ID;
				lWireAttachment.Flags = (int)lFlags;
				lWireAttachment.Name = inName;
				lWireAttachment.Size = inData.Length;
				lWireAttachment.QuestionID = inQuestionID;
				lWireAttachment.Description = inDescription;
				lWireAttachment.IsComplete = true;

				int[] lIDs = 
					Provider.DBMainService.AddResultsAttachments(new SurveyToGo.WebServices.Services.DBMain.ResultAttachmentWire[] {lWireAttachment}, out outFileSizeLimit);
				if (lIDs.Length == 1)
				{
					lReturn = lIDs[0];
				}
			}
			else
			{
				// A non-positive ID means the header was not accepted, so no upload is attempted
				// and -1 is returned.
				int lID = UploadAttachmentHeader(inSubjectID, inType, inName, inDescription, inQuestionID, lFlags, inData.Length, out outFileSizeLimit);
				if (lID > 0)
				{
					// upload the data
					if (ResultAttachmentImpl.UploadAttachment(lID, ID, inData, Provider.DBMainService))
					{
						lReturn = lID;
					}
				}
			}

			return lReturn;
		}

		/// <summary>
		/// Registers an attachment with an empty body, the final size and IsComplete false, leaving
		/// the bytes to a separate upload. outFileSizeLimit comes from the same service call.
		/// </summary>
		private int UploadAttachmentHeader(int inSubjectID, ClientInterface.Results.eResultAttachmentType inType, 
				string inName, string inDescription, int inQuestionID, ServerClientEnums.eResultAttachmentFlags inFlags, int inSize, out bool outFileSizeLimit)
		{
			int lReturn = -1;
			SurveyToGo.WebServices.Services.DBMain.ResultAttachmentWire lWireAttachment = new SurveyToGo.WebServices.Services.DBMain.ResultAttachmentWire();

			lWireAttachment.SubjectID = inSubjectID;
			lWireAttachment.Data = new byte[0];
			lWireAttachment.Type = (int) inType;
			lWireAttachment.SurveyID = ID;
			lWireAttachment.Flags = (int)inFlags;
			lWireAttachment.Size = inSize;
			lWireAttachment.Name = inName;
			lWireAttachment.QuestionID = inQuestionID;
			lWireAttachment.Description = inDescription;
			lWireAttachment.IsComplete = false;

			int[] lIDs = Provider.DBMainService.AddResultsAttachments(new SurveyToGo.WebServices.Services.DBMain.ResultAttachmentWire[] {lWireAttachment}, out outFileSizeLimit);

			lReturn = lIDs.Length == 1 ? lIDs[0] : -1;

			return lReturn;
		}

		/// <summary>
		/// The URL travels as UTF-8 bytes in the Data field with the IsLink flag set. Size is left
		/// unset, and the service's size-limit output is read into a local and not returned.
		/// </summary>
		public int AddLinkAttachment(int inSubjectID, ClientInterface.Results.eResultAttachmentType inType, 
			string inURL, string inName, string inDescription, int inQuestionID, bool inDoNotReport)
		{
			int lReturn = -1;
			SurveyToGo.WebServices.Services.DBMain.ResultAttachmentWire lWireAttachment = new SurveyToGo.WebServices.Services.DBMain.ResultAttachmentWire();

			ServerClientEnums.eResultAttachmentFlags lFlags = ServerClientEnums.eResultAttachmentFlags.IsLink;
			if (inDoNotReport)
				lFlags = lFlags | ServerClientEnums.eResultAttachmentFlags.HideFromReports;

			lWireAttachment.SubjectID = inSubjectID;
			lWireAttachment.Data = System.Text.UTF8Encoding.UTF8.GetBytes(inURL);
			lWireAttachment.Type = (int) inType;
			lWireAttachment.SurveyID = ID;
			lWireAttachment.Flags = (int)lFlags;
			lWireAttachment.Name = inName;
			lWireAttachment.QuestionID = inQuestionID;
			lWireAttachment.Description = inDescription;
			lWireAttachment.IsComplete = true;

			bool lFileSizeLimit;
			int[] lIDs = Provider.DBMainService.AddResultsAttachments(new SurveyToGo.WebServices.Services.DBMain.ResultAttachmentWire[] {lWireAttachment}, out lFileSizeLimit);
			if (lIDs.Length == 1)
			{
				lReturn = lIDs[0];
			}

			return lReturn;
		}

		/// <summary>
		/// Reads the whole file into memory and uses its name without the directory as the
		/// attachment name. A missing file returns -1 with outFileSizeLimit false and makes no
		/// service call.
		/// </summary>
		public int AddAttachment(int inSubjectID, ClientInterface.Results.eResultAttachmentType inType, 
			string inFilePath, string inDescription, int inQuestionID, bool inDoNotReport, out bool outFileSizeLimit)
		{
			int lReturn = -1;
			string lName = string.Empty;
			byte[] lData = null;
			FileInfo lFile = new FileInfo(inFilePath);
			outFileSizeLimit = false;
			if (lFile.Exists)
			{
				lData = System.IO.File.ReadAllBytes(inFilePath);
				lName = lFile.Name;
				lReturn = AddAttachment(inSubjectID, inType, lData, lName, 
					inDescription, inQuestionID, inDoNotReport, out outFileSizeLimit);
			}
			return lReturn;
		}

		// Set the survey.NonDefaultRound field to this Round ID.
		public bool UpdateSurveyNonDefaultRound(int inRoundID, bool inIsNonDefaultRound)
		{
			// Only the success flag is returned; the service's error text is not passed to the
			// caller.
			bool bReturn = false;

			string outErrorString;

			bReturn = Provider.DBMainService.UpdateSurveyNonDefaultRound(
				ID, 
				inRoundID, 
				inIsNonDefaultRound, 
				out outErrorString);
			return bReturn;
		}

		/// <summary>
		/// Default form rejects numeric values outside the question's limits.
		/// </summary>
		public void UpdateTable(DataTable ioTable, string inReason)
		{
			UpdateTable(ioTable, false, inReason);
		}

		/// <summary>
		/// Compressed tables and results tables are each turned into answer updates by their own
		/// reader, and any other table type sends nothing. Validation errors in the results reader
		/// throw before anything is sent.
		/// </summary>
		public void UpdateTable(DataTable ioTable, bool inAllowOutOfRange, string inReason)
		{
			eSTGTableType lType = GetTableType(ioTable);
			SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire[] lUpdates = null;
			if (lType == eSTGTableType.Compressed) 
				lUpdates = GetUpdateFromCompressedTable(ioTable, inAllowOutOfRange);
			else if (lType == eSTGTableType.Results)
				lUpdates = GetUpdateFromResultsTable(ioTable, inAllowOutOfRange);

			if (lUpdates != null && lUpdates.Length > 0)
			{
				Provider.DBMainService.UpdateSubjectAnswers(ID, lUpdates, inReason);
				// AcceptChanges runs only after a send, marking the rows unmodified so the same
				// table sent again carries only later edits.
				ioTable.AcceptChanges();
			}
		}

		/// <summary>
		/// Returns a bool indicating if answers of multimedia question type should be downloaded
		/// </summary>
		public bool AcceptMultimedia
		{
			get 
			{
				// get the flag from from quick info if exists.
				if(SurveyInfoRowLog == null)
				{
					return SurveyLog.AcceptMultimedia;
				}
				else
				{
					return SurveyInfoRowLog.AcceptMultimedia;
				}
			}
		}

		/// <summary>
		/// Returns a bool indicating if the survey is a review survey
		/// </summary>
		public bool Review
		{
			get 
			{
				// get the flag from from quick info if exists.
				if(SurveyInfoRowLog == null)
				{
					return SurveyLog.Review;
				}
				else
				{
					return SurveyInfoRowLog.Review;
				}
			}
		}
		#endregion

		#region Folder Iface
		public bool Deployed {get {	return mSurveySInt.Deployed; } }

		public ClientInterface.FileSystem.IFolder Parent
		{
			get { return ParentImpl; }
		}
		#endregion Folder Iface

		#region Iface Property
		/// <summary>
		/// Cached wrapper over the model's question list, created on first access.
		/// </summary>
		public ClientInterface.Surveys.IQuestions Questions
		{
			get 
			{
				if (mQuestionsImpl == null)
				{
					mQuestionsImpl = new QuestionsImpl(QuestionsLog, this);
				}
				return mQuestionsImpl;
			}
		}

		/// <summary>
		/// Cached wrapper of the logic root chapter with no parent wrapper.
		/// </summary>
		public ClientInterface.Surveys.IChapter RootChapter
		{
			get
			{
				if (mRootChapter == null)
				{
					mRootChapter = new ChapterImpl(SurveyLog.RootChapter, this, null);
				}
				return mRootChapter;
			}
		}

		public Guid ID
		{
			get {return mSurveySInt.ID;}
		}

		public bool Deleted
		{
			get	{ return mSurveySInt.Deleted; }
		}

		/// <summary>
		/// Filtered once from Questions by IsSelected and cached, so later selection changes are
		/// not seen here.
		/// </summary>
		public ClientInterface.Surveys.IQuestion[] SelectedQuestions
		{
			get
			{
				if (mSelectedQuestions == null)
				{
					System.Collections.ArrayList lSelected = new System.Collections.ArrayList();
					foreach (ClientInterface.Surveys.IQuestion lQ in Questions)
					{
						if (lQ.IsSelected)
							lSelected.Add(lQ);
					}
					mSelectedQuestions = (ClientInterface.Surveys.IQuestion[]) lSelected.ToArray(typeof (ClientInterface.Surveys.IQuestion));
				}
				return mSelectedQuestions;
			}
		}

		/// <summary>
		/// Both UDF wrappers share the survey's UDFObjectSet and differ only in the descriptor set
		/// they expose.
		/// </summary>
		public ClientInterface.Surveys.IUDFs QuestionUDFs
		{
			get
			{
				if (mQuestionUdfsImpl == null)
				{
					mQuestionUdfsImpl = new UDFsImpl(this, UDFObjectSet.QuestionDescriptors);
				}
				return mQuestionUdfsImpl;
			}
		}
		public ClientInterface.Surveys.IUDFs InstanceUDFs
		{
			get
			{
				if (mInstanceUdfsImpl == null)
				{
					mInstanceUdfsImpl = new UDFsImpl(this, UDFObjectSet.InstanceDescriptors);
				}
				return mInstanceUdfsImpl;
			}
		}

		/// <summary>
		/// Collected once from the model's child surveys, in their order, and cached.
		/// </summary>
		public Guid[] ChildSurveyIDs
		{
			get 
			{
				if (mChildSurveyIds == null)
				{
					System.Collections.ArrayList lArrList = new System.Collections.ArrayList();
					foreach (Logic.ChildSurvey lCS in SurveyLog.ChildSurveys)
					{
						lArrList.Add(lCS.ChildSurveyID);
					}
					mChildSurveyIds = (Guid[])lArrList.ToArray(typeof(Guid));
				}
				return mChildSurveyIds;
			}
		}

		public ClientInterface.eSrvMode Mode
		{
			get 
			{
				return (ClientInterface.eSrvMode)mSurveySInt.SurveyMode;
			}
		}

		/// <summary>
		/// Only when the store accepts the new mode, and only if the model is already loaded, are
		/// the model's mode and version copied from the store so the two agree.
		/// </summary>
		public bool SetSurveyMode(ClientInterface.eSrvMode inSurveyMode)
		{
			bool lReturn = false;
			string lErrorMessage = string.Empty;
			if (mSurveySInt.SetSurveyMode((Logic.eSurveyMode)inSurveyMode))
			{
				if (mSurveyLog != null)
				{
					mSurveyLog.SurveyMode = mSurveySInt.SurveyMode;
					mSurveyLog.Version = mSurveySInt.Version;
				}
				lReturn = true;
			}
			return lReturn;
		}

		/// <summary>
		/// Reading SurveyLog loads the model, which sets mSurveyLog for the following lines. A
		/// missing bucket table or an unknown ID gives an empty string.
		/// </summary>
		public string GetBucketName(int inBucketID)
		{
			string lReturn = string.Empty;

			if(SurveyLog.BucketNames != null)
			{
			
				SurveyToGo.Logic.BucketName lBucket = mSurveyLog.BucketNames.GetBucketNameByID(inBucketID);

				if(lBucket != null)
				{					
					lReturn = lBucket.Name;
				}
			}

			return lReturn;
		}

		/// <summary>
		/// Copies each bucket's ID and name into a new BucketNameImpl, in table order. Returns
		/// null, not an empty array, when the model has no bucket table.
		/// </summary>
		public ClientInterface.Surveys.IBucketName[] GetBucketNames()
		{
			ClientInterface.Surveys.IBucketName[] lReturn = null;

			if(SurveyLog.BucketNames != null)
			{

				lReturn = new ClientInterface.Surveys.IBucketName[mSurveyLog.BucketNames.Count];
			
				for(int i=0; i < mSurveyLog.BucketNames.Count; i++)
				{
					lReturn[i] = new BucketNameImpl();

					lReturn[i].BucketID = mSurveyLog.BucketNames[i].BucketID;

					lReturn[i].BucketName = mSurveyLog.BucketNames[i].Name;
				}

			}

			return lReturn;

		}
		#endregion

		#region Security
		/// <summary>
		/// Each call returns a new access list for this survey.
		/// </summary>
		public ClientInterface.Security.IAccessList GetAccessList()
		{
			return new AccessListImpl(this);
		}

		/// <summary>
		/// Entries are stored against this survey's ID; the group or user is passed as its
		/// implementation type.
		/// </summary>
		public void AddEntry(ClientInterface.Security.IGroup inGroup, ClientInterface.eSTGAccessType inType)
		{
			SecurityHelper.AddEntry(Provider, inGroup as GroupImpl, ID, inType);
		}

		public void AddEntry(ClientInterface.Security.IUser inUser, ClientInterface.eSTGAccessType inType)
		{
			SecurityHelper.AddEntry(Provider, inUser as UserImpl, ID, inType);
		}

		public bool CopyAccessFrom(ClientInterface.Security.IACObject inObject)
		{
			return SecurityHelper.CopyFrom(inObject, this);
		}

		public ClientInterface.Security.IAccessEntryList CreateEntryList()
		{
			return SecurityHelper.CreateList(this, this);
		}

		public bool SetList(ClientInterface.Security.IAccessEntryList inList)
		{
			return SecurityHelper.SetList(Provider, this, inList);
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// The first pass groups consecutive columns carrying the same QID extended property into
		/// runs. The second pass visits only rows in Modified state and turns each run of a
		/// supported question type into a SubjectAnswerUpdateWire. A missing value becomes a
		/// delete, and anything else is validated and sent as a response. An invalid value throws
		/// STGBadTableException with zero-based row and column, so no partial list is returned.
		/// </summary>
		private SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire [] GetUpdateFromResultsTable(
			System.Data.DataTable inTable, bool inAllowOutOfRange)
		{
			System.Collections.ArrayList lReturn = new System.Collections.ArrayList();
			ResultTableColumnInfo [] lQuestions;
			System.Collections.ArrayList lQuestionsAl = new System.Collections.ArrayList();
			SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire lWire;

			int lLastID = -1;
			object lQid;
			ResultTableColumnInfo lCurInfo = null;
			foreach(DataColumn lCol in inTable.Columns)
			{
				// Columns without a QID, such as the static subject columns, are skipped; they
				// neither start nor end a run.
				lQid = lCol.ExtendedProperties[ClientInterface.Surveys.eResultTableColProps.QID.ToString()];
				if (lQid != null)
				{
					// A new run starts whenever the QID differs from the previous question
					// column's. Example: QIDs 7,7,7,9 give a three-column run for 7 and a
					// one-column run for 9. Type, comment and other-specify flags are taken from
					// the run's first column only.
					if (lLastID != (int) lQid)
					{
						if (lCurInfo != null)
							lQuestionsAl.Add(lCurInfo);
						lCurInfo = new ResultTableColumnInfo();
						lCurInfo.StartColumn = lCol.Ordinal;
						lCurInfo.Type = (Logic.eQuestionType) lCol.ExtendedProperties[ClientInterface.Surveys.eResultTableColProps.QType.ToString()];
						lLastID = lCurInfo.QID = (int) lQid;
						// Resolves the interface question by ID through the Questions index, for
						// its codings, limits and missing value.
						lCurInfo.Question = Questions[Questions.GetIdxByID((int) lQid)];
						lCurInfo.IsComment = (bool)lCol.ExtendedProperties[ClientInterface.Surveys.eResultTableColProps.IsComment.ToString()];
						lCurInfo.IsOtherSpec = (bool)lCol.ExtendedProperties[ClientInterface.Surveys.eResultTableColProps.IsOtherSpecify.ToString()];
					}
					// EndColumn moves forward with every column of the run. For the multimedia
					// multiple choice case, EndColumn - StartColumn + 1 is the number of topic
					// columns, twice that when each topic has its comment column.
					lCurInfo.EndColumn = lCol.Ordinal;
				}
			}
			// The last run has no later QID change to close it, so it is added after the loop.
			if (lCurInfo != null)
				lQuestionsAl.Add(lCurInfo);		

			lQuestions = (ResultTableColumnInfo[]) lQuestionsAl.ToArray(typeof(ResultTableColumnInfo));

			// Counts every row, modified or not, so error positions match the row's position in
			// the table.
			int lRowNumber = 0;
			string lSingleValue;
			foreach(DataRow lRow in inTable.Rows)
			{
				if (lRow.RowState == DataRowState.Modified)
				{
					foreach(ResultTableColumnInfo lQuestion in lQuestions)
					{
						bool bAdd = false;
						switch (lQuestion.Type)
						{
							// Comment and other-specify runs are skipped. A separately coded
							// single choice throws STGAPINotImplException. Otherwise the trimmed
							// cell must parse as an integer and match an answer Coding; the
							// zero-based index of the first match, not the coding, is sent.
							// Example: codings 10,20,30 and a cell of 20 send Data "1".
							case Logic.eQuestionType.eqtAmerican:
								if (!lQuestion.IsComment &&
									!lQuestion.IsOtherSpec && lRow[lQuestion.StartColumn, DataRowVersion.Original] != lRow[lQuestion.StartColumn, DataRowVersion.Current])
								{
									lSingleValue = lRow[lQuestion.StartColumn].ToString().Trim();
									lWire = new SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire();
									// SubjectID is parsed from the row's SubjectID column; a
									// non-integer throws FormatException rather than
									// STGBadTableException.
									lWire.SubjectID = Int32.Parse(lRow["SubjectID"].ToString());
									lWire.QuestionID = lQuestion.QID;
									// The cell is trimmed before this comparison, so surrounding
									// spaces do not stop a missing value from being recognized.
									if (lQuestion.Question.MissingValue == lSingleValue)
									{
										lWire.Delete = true;
										lWire.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectAnswerUpdate.Delete;
										bAdd = true;
									}
									else
									{
										int lIdx = -1, lCode;
										try
										{
											lCode = Int32.Parse(lSingleValue);
										}
										catch
										{
											throw new ClientInterface.Misc.STGBadTableException(
												lRowNumber, lQuestion.StartColumn, 
												"Answer is not numeric");
										}
										// validate answer
										if (lQuestion.Question.CodeAnsSepartly)
											throw new ClientInterface.Misc.STGAPINotImplException("cannot update multichoice questions with CodeAnsSepartly");
										for (int j = 0; lIdx == -1 && j < lQuestion.Question.Answers.Count; j++)
										{
											if (lCode == lQuestion.Question.Answers[j].Coding)
												lIdx = j;
										}
										// if answer not found issue a bad table error..
										if (lIdx != -1)
										{
											bAdd = true;
											lWire.Data = lIdx.ToString();
											lWire.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectAnswerUpdate.Response;
										}
										else
											throw new ClientInterface.Misc.STGBadTableException(
												lRowNumber, lQuestion.StartColumn, 
												"Answer not found");
									}
									if (bAdd)
										lReturn.Add(lWire);
								}
								break;
							// The trimmed cell must equal the YesCoding or NoCoding string
							// exactly, and that string itself is sent as the response.
							case Logic.eQuestionType.eqtYesNo:
								if (!lQuestion.IsComment &&
									!lQuestion.IsOtherSpec && lRow[lQuestion.StartColumn, DataRowVersion.Original] != lRow[lQuestion.StartColumn, DataRowVersion.Current])
								{
									lSingleValue = lRow[lQuestion.StartColumn].ToString().Trim();
									lWire = new SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire();
									lWire.SubjectID = Int32.Parse(lRow["SubjectID"].ToString());
									lWire.QuestionID = lQuestion.QID;
									if (lQuestion.Question.MissingValue == lSingleValue)
									{
										lWire.Delete = true;
										lWire.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectAnswerUpdate.Delete;
										bAdd = true;
									}
									else if (lSingleValue == lQuestion.Question.YesCoding || lSingleValue == lQuestion.Question.NoCoding)
									{
										lWire.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectAnswerUpdate.Response;
										lWire.Data = lSingleValue;
										bAdd = true;
									}
									else
										throw new ClientInterface.Misc.STGBadTableException(
											lRowNumber, lQuestion.StartColumn, 
											"Answer is not No and not Yes");
									if (bAdd)
										lReturn.Add(lWire);
								}
								break;
							// Parsed as decimal; the trimmed text, not the parsed number, is what
							// gets sent.
							case Logic.eQuestionType.eqtNumeric:
								if (!lQuestion.IsComment &&
									!lQuestion.IsOtherSpec && lRow[lQuestion.StartColumn, DataRowVersion.Original] != lRow[lQuestion.StartColumn, DataRowVersion.Current])
								{
									lSingleValue = lRow[lQuestion.StartColumn].ToString().Trim();
									lWire = new SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire();
									lWire.SubjectID = Int32.Parse(lRow["SubjectID"].ToString());
									lWire.QuestionID = lQuestion.QID;
									if (lQuestion.Question.MissingValue == lSingleValue)
									{
										lWire.Delete = true;
										lWire.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectAnswerUpdate.Delete;
										bAdd = true;
									}
									else
									{
										decimal lNum;
										try
										{
											lNum = decimal.Parse(lSingleValue);
										}
										catch
										{
											throw new ClientInterface.Misc.STGBadTableException(
												lRowNumber, lQuestion.StartColumn, 
												"Answer is not in format");
										}
										// Range limits are inclusive and skipped when
										// inAllowOutOfRange. Example: limits 1..10 reject 10.5,
										// and 4.5 fails when AllowOnlyInteger. A value beyond the
										// int range makes the (int) cast throw OverflowException
										// rather than STGBadTableException.
										bool lIsInt = (lNum == (int) lNum);
										if ( (inAllowOutOfRange || (lNum >= lQuestion.Question.LowerLimit && lNum <= lQuestion.Question.UpperLimit) ) &&
											(lIsInt || ! lQuestion.Question.AllowOnlyInteger) )
										{
											lWire.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectAnswerUpdate.Response;
											lWire.Data = lSingleValue;
											bAdd = true;
										}
										else
											throw new ClientInterface.Misc.STGBadTableException(
												lRowNumber, lQuestion.StartColumn, 
												"Answer is not in range",
												true
												);
									}
									if (bAdd)
										lReturn.Add(lWire);
								}
								break;
							// For these types the cell is neither trimmed nor validated, and the
							// raw string is used both for the missing-value check and as the
							// response.
							case Logic.eQuestionType.eqtFreeText:
							case Logic.eQuestionType.eqtScale:
							case Logic.eQuestionType.eqtDateTime:
								if (!lQuestion.IsComment &&
									!lQuestion.IsOtherSpec && lRow[lQuestion.StartColumn, DataRowVersion.Original] != lRow[lQuestion.StartColumn, DataRowVersion.Current])
								{
									lSingleValue = lRow[lQuestion.StartColumn].ToString();
									lWire = new SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire();
									lWire.SubjectID = Int32.Parse(lRow["SubjectID"].ToString());
									lWire.QuestionID = lQuestion.QID;
									if (lQuestion.Question.MissingValue == lSingleValue)
									{
										lWire.Delete = true;
										lWire.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectAnswerUpdate.Delete;
									}
									else
									{
										lWire.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectAnswerUpdate.Response;
										lWire.Data = lSingleValue;
									}
									lReturn.Add(lWire);
								}
								break;
							case Logic.eQuestionType.eqtMultiTopics:
								// There must be one column per topic, each followed by its comment
								// column when comments are shown, or the whole table is rejected.
								int lStep = lQuestion.Question.ShowComments ? 2 : 1;
								// Example: ShowComments with 3 topics gives a 6-column run, and 6
								// / 2 = 3 matches Topics.Count. Each topic cell must be the
								// missing value or an answer coding; a missing topic is recorded
								// as -1, and a coding as its answer's zero-based index.
								int lSize = (lQuestion.EndColumn - lQuestion.StartColumn + 1) / lStep;
								string[] lAnsIdx = new string[lQuestion.Question.Topics.Count];
								bool lAnsweredQ = false; 
								bAdd = true;
								bool lDeleteQ = true;
								if (lSize != lAnsIdx.Length)
									throw new ClientInterface.Misc.STGBadTableException(
										lRowNumber, lQuestion.StartColumn, 
										"Wrong number of topics");
								for (int j = 0; j < lSize; j++)
								{
									lAnsweredQ = lAnsweredQ || ( lRow[lQuestion.StartColumn + j * lStep, DataRowVersion.Original] != 
										lRow[lQuestion.StartColumn + j * lStep, DataRowVersion.Current]);
									lSingleValue = lRow[lQuestion.StartColumn + j * lStep].ToString().Trim();
									if (lQuestion.Question.MissingValue == lSingleValue)
										lAnsIdx[j] = "-1";
									else
									{
										lDeleteQ = false;
										int lIdx = -1, lCode;
										try
										{
											lCode = Int32.Parse(lSingleValue);
										}
										catch
										{
											throw new ClientInterface.Misc.STGBadTableException(
												lRowNumber, lQuestion.StartColumn + j * lStep, 
												"Answer is not numeric");
										}
										// validate answer
										for (int k = 0; lIdx == -1 && k < lQuestion.Question.Answers.Count; k++)
										{
											if (lCode == lQuestion.Question.Answers[k].Coding)
												lIdx = k;
										}
										// if answer not found issue a bad table error..
										if (lIdx != -1)
											lAnsIdx[j] = lIdx.ToString();
										else
											throw new ClientInterface.Misc.STGBadTableException(
												lRowNumber, lQuestion.StartColumn + j * lStep, 
												"Answer not found");
									}
								}
								// A wire is built only when lAnsweredQ was set for at least one
								// topic cell. If every topic holds the missing value, a delete is
								// sent instead of a response.
								if (lAnsweredQ)
								{
									lWire = new SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire();
									lWire.SubjectID = Int32.Parse(lRow["SubjectID"].ToString());
									lWire.QuestionID = lQuestion.QID;
									if (lDeleteQ)
									{
										lWire.Delete = true;
										lWire.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectAnswerUpdate.Delete;
									}
									else
									{
										lWire.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectAnswerUpdate.Response;
										// Data lists one entry per topic as " idx,". Example:
										// indexes 2, -1, 0 give " 2, -1, 0,".
										System.Text.StringBuilder lData = new System.Text.StringBuilder(lAnsIdx.Length * 3);
										foreach (string lIdx in lAnsIdx)
											lData.AppendFormat(" {0},", lIdx);
										lWire.Data = lData.ToString();
									}
									lReturn.Add(lWire);
								}
								break;
							// These types abort the whole update with STGAPINotImplException once
							// a modified row reaches them. Types with no case here, such as multi
							// text and multi numeric, are passed over.
							case Logic.eQuestionType.eqtMatrix:
							case Logic.eQuestionType.eqtCounters:
							case Logic.eQuestionType.eqtStopper:
								// not supported
								throw new ClientInterface.Misc.STGAPINotImplException();
							case Logic.eQuestionType.eqtMassiveMultiSelect:
								// not supported
								throw new ClientInterface.Misc.STGAPINotImplException();
							case Logic.eQuestionType.eqtMultiSelect:
								// not supported
								throw new ClientInterface.Misc.STGAPINotImplException();
						}
					}
				}
				lRowNumber ++;
			}
			return (SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire []) lReturn.ToArray(typeof(SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire));
		}

		/// <summary>
		/// Reads the type tag from the table's extended properties. A missing tag makes the
		/// unboxing throw, which is caught, so untagged tables count as Unknown.
		/// </summary>
		private eSTGTableType GetTableType(DataTable inTable)
		{
			eSTGTableType lReturn = eSTGTableType.Unknown;
			try
			{
				lReturn = (eSTGTableType) inTable.ExtendedProperties[eResultTableProps.STGTableType.ToString()];
			}
			catch {}		
			return lReturn;
		}

		/// <summary>
		/// Builds a new results table from a compressed one and returns null on any exception.
		/// Static columns come first, then answer and score columns when data is wanted. The table
		/// is tagged Results or ResultsNoData so it can later be fed back to UpdateTable, and
		/// temporary data is cleared at the end.
		/// </summary>
		private ResultsTableImpl TransformToResultsTableInternal(
			System.Data.DataTable inCompressedTable, 
			string inColTitleFmt, 
			bool inNoData,
			bool inRespectExportAble,
			bool inRespectExportAsText)
		{
			ResultsTableImpl lReturn = new ResultsTableImpl();
			lReturn.mResultsTableData = new System.Data.DataTable("Results");
			try
			{
				lReturn.mStaticColumns = System.Enum.GetNames(typeof(ClientInterface.eCompressedStaticColumns));
				// use all fields besides ga_id;
				string[] lNewSCols = lReturn.mStaticColumns;
				// Only the last enum name is dropped, and the rest keep enum order. GenerateRow
				// copies the compressed row's first values into these columns by position, so the
				// order must match the compressed layout.
				lReturn.mStaticColumns = new string[lNewSCols.Length - 1];
				Array.Copy(lNewSCols, 0, lReturn.mStaticColumns, 0, lNewSCols.Length - 1);

				// if need to generate converter for compressed column indexes info
				// do it..
				if (inCompressedTable != null)
				{
					// The index maps from compressed column names are built only when data is
					// wanted.
					if ( !inNoData)
						CreateQIDToTableColumnsConvertor(lReturn, inCompressedTable);

					// calculate export scores flags
                    bool lShowScores = lReturn.mCIDScoreToCompressColumns.Count > 0 || lReturn.mQIDScoreToCompressColumns.Count > 0;
					// calculate export answers flags
					bool lShowAnswers = lReturn.mQIDToCompressColumns.Count > 0;

					// Rows are filled only when every column was created; otherwise the table
					// keeps its columns but gets no rows.
					if (GenerateTableColumns(lReturn, inColTitleFmt, inNoData, inRespectExportAble, inRespectExportAsText, lShowAnswers, lShowScores))
					{
						foreach (DataRow lOrginalDataRow in inCompressedTable.Rows)
						{
							GenerateRow(lReturn, lOrginalDataRow, inNoData, inRespectExportAble, inRespectExportAsText, lShowAnswers, lShowScores);
						}
						// AcceptChanges leaves every row Unchanged, so later caller edits show as
						// Modified, which is the only state the results-table update reader picks
						// up.
						lReturn.mResultsTableData.AcceptChanges();
					}
				}
				lReturn.mResultsTableData.ExtendedProperties.Add(ClientAPI.SurveyImpl.eResultTableProps.STGTableType.ToString(),
					inNoData ? SurveyImpl.eSTGTableType.ResultsNoData : SurveyImpl.eSTGTableType.Results);
				// SubjectID must be among the static columns. The key is set after the rows are
				// added, so duplicate SubjectIDs make this assignment throw and the whole
				// transform returns null.
				lReturn.mResultsTableData.PrimaryKey = new DataColumn[]{lReturn.mResultsTableData.Columns["SubjectID"]};
				lReturn.ClearTemp();
			}
			catch(Exception lException)
			{
				lException.ToString();
				lReturn = null;
			}
			return lReturn;
		}

		/// <summary>
		/// Parses compressed column names into three maps from ID to source ordinal: Q_n answers,
		/// Q_n_A additional text on the same entry, QS_n question scores and CS_n chapter scores.
		/// Example: Q_5 at ordinal 4 and Q_5_A at ordinal 5 give one entry for 5 with DataIndex 4
		/// and AdditionalTextIndex 5. A name that does not parse as an int stops the loop and
		/// returns false, keeping the entries made so far.
		/// </summary>
		private bool CreateQIDToTableColumnsConvertor(ResultsTableImpl ioTableImpl, DataTable inCompressedTable)
		{
			bool lReturn = false;
			try
			{
				ioTableImpl.mQIDToCompressColumns = new System.Collections.Hashtable();
				ioTableImpl.mCIDScoreToCompressColumns = new System.Collections.Hashtable();
				ioTableImpl.mQIDScoreToCompressColumns = new System.Collections.Hashtable();

				// qid intialize with dummy value..
				int lQID = -1;
				// intialize cs_ id with dummy value..
				int lCSID = -1;
				string lFieldName = string.Empty;
				bool lIsAdditional = false;
				// some code to parse the index out of the column name and insert to hashtable
				// columns are named "Q_{0}" or "Q_{0}_A" that is a bit problematic.
				foreach (DataColumn lDColumn in inCompressedTable.Columns)
				{
					lFieldName = lDColumn.ColumnName;
					if (lFieldName.IndexOf("Q_") != -1)
					{
						lFieldName = lFieldName.Replace("Q_",string.Empty);
						if (lFieldName.IndexOf("_A") != -1)
						{
							lFieldName = lFieldName.Replace("_A",string.Empty);
							lIsAdditional = true;
						}
						lQID = Int32.Parse(lFieldName);
						// Only the first column seen for an ID creates an entry. If Q_n_A comes
						// before Q_n, the additional column becomes the answer index and Q_n is
						// ignored.
						if (ioTableImpl.mQIDToCompressColumns.Contains(lQID) && lIsAdditional != false)
						{
							((CompressedColumnIndexes)ioTableImpl.mQIDToCompressColumns[lQID]).AdditionalTextIndex = lDColumn.Ordinal;
						}
						else if (!ioTableImpl.mQIDToCompressColumns.Contains(lQID))
						{
							ioTableImpl.mQIDToCompressColumns.Add(lQID, new CompressedColumnIndexes(lDColumn.Ordinal));
						}
						lIsAdditional = false;
					}
					else if(lFieldName.IndexOf("QS_") != -1)
					{
						lFieldName = lFieldName.Replace("QS_",string.Empty);
						lQID = Int32.Parse(lFieldName);
						if (!ioTableImpl.mQIDScoreToCompressColumns.Contains(lQID))
						{
							ioTableImpl.mQIDScoreToCompressColumns.Add(lQID, new CompressedColumnIndexes(lDColumn.Ordinal));
						}
					}
					// This is a separate test, not an else-if. Q_ and QS_ names already have their
					// prefix removed by now, so in practice it only matches CS_ names.
					if (lFieldName.IndexOf("CS_") != -1)
					{
						lFieldName = lFieldName.Replace("CS_", string.Empty);
						lCSID = Int32.Parse(lFieldName);
						if (!ioTableImpl.mCIDScoreToCompressColumns.Contains(lCSID))
						{
							ioTableImpl.mCIDScoreToCompressColumns.Add(lCSID, new CompressedColumnIndexes(lDColumn.Ordinal));
						}
					}
				}
				lReturn = true;
			}
			catch(Exception lException)
			{
				lException.ToString();
			}
			return lReturn;
		}

		/// <summary>
		/// Each overload maps its object to the seven eColTitleParts values in enum order, with an
		/// empty parent chapter name for items in the root chapter. For answers and topics, TT
		/// joins the question text and their own text with "_"; the question overload uses the
		/// question text for both T and TT.
		/// </summary>
		private string GetTitle(string inColTitleFmt, Logic.Answer inAnswer)
		{
			return GetTitle(inColTitleFmt, 
				inAnswer.ShortID,
				inAnswer.Text,
				inAnswer.VariableName,
				inAnswer.Question.Chapter.Name,
				inAnswer.Question.Chapter.IsRoot ? string.Empty : inAnswer.Question.Chapter.Parent.Name,
				inAnswer.Question.Chapter.FullPathExcludingRoot,
				inAnswer.Question.mText + "_" + inAnswer.Text);
		}

		private string GetTitle(string inColTitleFmt, Logic.Topic inTopic)
		{
			return GetTitle(inColTitleFmt, 
				inTopic.ShortID, 
				inTopic.Text,
				inTopic.VariableName,
				inTopic.Question.Chapter.Name,
				inTopic.Question.Chapter.IsRoot ? string.Empty : inTopic.Question.Chapter.Parent.Name,
				inTopic.Question.Chapter.FullPathExcludingRoot,
				inTopic.Question.mText + "_" + inTopic.Text);
		}

		private string GetTitle(string inColTitleFmt, Logic.Question inQuestion)
		{
			return GetTitle(inColTitleFmt,
				inQuestion.ShortID,
				inQuestion.mText,
				inQuestion.VariableName,
				inQuestion.Chapter.Name,
				inQuestion.Chapter.IsRoot ? string.Empty : inQuestion.Chapter.Parent.Name,
				inQuestion.Chapter.FullPathExcludingRoot,
				inQuestion.mText);
		}

		/// <summary>
		/// inColTitleFmt already holds {0}..{6} placeholders, whose numbers follow this argument
		/// order.
		/// </summary>
		private string GetTitle(string inColTitleFmt, 
			string inShortID, 
			string inText, 
			string inVariableName,
			string inChapterName, 
			string inParentChapterName, 
			string inPath,
			string inQuestionTextCombined)
		{
			return string.Format(inColTitleFmt, 
				inShortID,
				inText,
				inVariableName,
				inChapterName,
				inParentChapterName,
				inPath,
				inQuestionTextCombined);
		}

		/// <summary>
		/// Adds columns in a fixed order: static columns, then for each exportable question its
		/// answer, other-specify and comment columns, then chapter scores, then question scores.
		/// GenerateRow replays this order index by index, so any change in order or count here must
		/// be mirrored there. Returns false on any exception, which leaves the table without rows.
		/// </summary>
		private bool GenerateTableColumns(ResultsTableImpl ioTableImpl, 
			string inColTitleFmt, 
			bool inNoData,
			bool inRespectExportable,
			bool inRespectExportAsText,
			bool inShowAnswers, 
			bool inShowScores)
		{
			bool lReturn = false;
			try
			{
				Logic.Questions lQuestions = this.QuestionsLog;
				string lColTitle = string.Empty;
				// Titles default to the variable name when the caller gives no usable format.
				string lFormatTitle = kDefColTitle;
				if (inColTitleFmt != null && inColTitleFmt.Trim() != string.Empty)
					lFormatTitle = inColTitleFmt.Trim();
				// The replacement loop below runs from the last name down so longer names are
				// replaced before the shorter ones they begin with. Example: "$CC" becomes "{4}"
				// instead of "{3}C", and "$TT" becomes "{6}" instead of "{1}T".
				string [] lPartNames = System.Enum.GetNames(typeof(eColTitleParts));
				int i;
				// build a regular format string from the syntax I specified..
				for (i = lPartNames.Length - 1; i >= 0; i--)
					lFormatTitle = lFormatTitle.Replace("$" + lPartNames[i], "{" + i.ToString() + "}");
				// add static columns
				DataColumn lColumn;
				foreach (string lStaticColName in ioTableImpl.mStaticColumns)
				{
					// Static columns are read-only strings tagged as Subject columns.
					lColumn = ioTableImpl.mResultsTableData.Columns.Add(lStaticColName, typeof(string));
					lColumn.ExtendedProperties.Add(
						ClientInterface.Surveys.eResultTableColProps.ColType.ToString(),
						ClientInterface.Surveys.eResultTableColType.Subject);
					lColumn.ReadOnly = true;
				}
				// add the question columns as needed..
				if (!inNoData)
				{
					if (inShowAnswers)
					{
						foreach (Logic.Question lQ in lQuestions)
						{
							if (!inRespectExportable || lQ.Exportable)
							{
								switch(lQ.QuestionType) 
								{
									case Logic.eQuestionType.eqtAmerican:
									case Logic.eQuestionType.eqtMultiSelect:
									case Logic.eQuestionType.eqtMassiveMultiSelect:
										// A single choice not coded separately gets one column,
										// plus an other-specify column and a comment column when
										// flagged, and then leaves the switch.
										if (lQ.QuestionType == Logic.eQuestionType.eqtAmerican && !lQ.CodeAnsSepartly)
										{
											lColTitle = GetTitle(lFormatTitle, lQ);
											AddColumn(ioTableImpl, lQ, lColTitle, typeof(string), lQ.ID, lQ.QuestionType, - 1 , - 1, false, false);
											if (lQ.HasOtherSpecify)
												AddColumn(ioTableImpl, lQ, lQ.OtherSpecVarName, typeof(string), lQ.ID, lQ.QuestionType, - 1 , - 1, true, false);
											if (lQ.ShowAddComment)
												AddColumn(ioTableImpl, lQ, string.Format(kCommentTitleFormat, lColTitle), typeof(string), lQ.ID, lQ.QuestionType, - 1 , - 1, false, true);
											break;
										}
										// Separately coded answers get one column each, each
										// followed by an other-specify column when that answer is
										// flagged.
										if ( lQ.ExportBothWays || lQ.CodeAnsSepartly)
										{
											foreach (Logic.Answer lAns in lQ.Answers)
											{
												string lAnsTitle = GetTitle(lFormatTitle, lAns);
												AddColumn(ioTableImpl, lQ, lAnsTitle, typeof(string), lQ.ID, lQ.QuestionType, lAns.Index , -1, false, false);
												if (lAns.IsOtherSpecify)
													AddColumn(ioTableImpl, lQ,lQ.OtherSpecVarName, typeof(string),lQ.ID, lQ.QuestionType, lAns.Index, -1, true, false);
											}
										}
										if (lQ.QuestionType == Logic.eQuestionType.eqtMultiSelect || lQ.QuestionType == Logic.eQuestionType.eqtMassiveMultiSelect)
										{
											if (lQ.ExportBothWays || ! lQ.CodeAnsSepartly)
											{
												// Ordinal columns, one per selectable position, are
												// named VariableName_O1, _O2 and so on. When
												// mRangeMax is 1 or less the answer count is used
												// instead. Example: mRangeMax 3 gives _O1.._O3;
												// mRangeMax 0 with 5 answers gives _O1.._O5.
												int lLength = (int)lQ.mRangeMax;
												if (lQ.mRangeMax <= 1)
													lLength = lQ.Answers.Count;
												string lFormatResTitle = lQ.VariableName + "_O{0}";
												for (i = 0; i < lLength; i++)
												{
													lColTitle = string.Format(lFormatResTitle, i + 1);
													AddColumn(ioTableImpl, lQ, lColTitle, typeof(string), lQ.ID, lQ.QuestionType, i, -1 , false, false);
												}
											}
										}
										// The comment column comes last, after the ordinal columns, where GenerateRow
										// writes it.
										if(lQ.ShowAddComment)
											AddColumn(ioTableImpl, lQ, string.Format(kCommentTitleFormat, GetTitle(lFormatTitle, lQ)), typeof(string), lQ.ID, lQ.QuestionType, -1 , -1, false, true);
										break;
									// Single-value types get one column, plus a comment column
									// titled with the "_A" suffix when ShowAddComment.
									case Logic.eQuestionType.eqtYesNo:
									case Logic.eQuestionType.eqtNumeric:
									case Logic.eQuestionType.eqtFreeText:
									case Logic.eQuestionType.eqtScale:
									case Logic.eQuestionType.eqtDateTime:
										lColTitle = GetTitle(lFormatTitle, lQ);
										AddColumn(ioTableImpl, lQ, lColTitle, typeof(string), lQ.ID, lQ.QuestionType, - 1 , - 1, false, false);
										if (lQ.ShowAddComment)
											AddColumn(ioTableImpl, lQ, string.Format(kCommentTitleFormat, lColTitle), typeof(string), lQ.ID, lQ.QuestionType, - 1 , - 1, false, true);
										break;
									// Topic types get one column per topic, each followed by its
									// comment column when ShowAddComment. They are added through
									// the topic overload so each column also carries the topic
									// text and is indexed by topic key.
									case Logic.eQuestionType.eqtMatrix:
									case Logic.eQuestionType.eqtMultiTopics:
									case Logic.eQuestionType.eqtCounters:
									case Logic.eQuestionType.eqtStopper:
									case Logic.eQuestionType.eqtMultiText:
									case Logic.eQuestionType.eqtMultiNumeric:
										foreach (Logic.Topic lTopic in lQ.Topics)
										{
											lColTitle = GetTitle(lFormatTitle, lTopic);
											AddColumn(ioTableImpl, lTopic, lColTitle, typeof(string), lQ.ID, lQ.QuestionType, - 1 , lTopic.Index, false, false);
											if (lQ.ShowAddComment)
												AddColumn(ioTableImpl, lTopic, string.Format(kCommentTitleFormat, lColTitle), typeof(string), lQ.ID, lQ.QuestionType, - 1 , lTopic.Index, false, true);
										}
										break;
								}
							}
						}
					}
					// show scores if question exists
					if (inShowScores)
					{
						// create and remember score fields:
						// for chapters
						System.Collections.ArrayList lSChapters = new System.Collections.ArrayList();
						// A decimal score column is created for every chapter and question with a
						// non-blank ScoreName, even without a matching compressed column. Only
						// matching ones get a TargetRowIdx and an index entry; the rest stay
						// DBNull in every row.
						lSChapters = SurveyLog.RootChapter.GetAllSubChapters();
						foreach (Logic.Chapter lSChapter in lSChapters)
						{
							if (lSChapter.ScoreName != null && lSChapter.ScoreName.Trim() != string.Empty)
							{
								CompressedColumnIndexes lCCIndex = 
									ioTableImpl.mCIDScoreToCompressColumns[lSChapter.ID] as CompressedColumnIndexes;
								lColumn = new DataColumn(lSChapter.ScoreName, typeof(decimal));
								ioTableImpl.mResultsTableData.Columns.Add(lColumn);
								lColumn.ExtendedProperties.Add(
										ClientInterface.Surveys.eResultTableColProps.ChapterName.ToString(),
										lSChapter.Name);
								lColumn.ExtendedProperties.Add(
									ClientInterface.Surveys.eResultTableColProps.ColType.ToString(),
									ClientInterface.Surveys.eResultTableColType.ChapterScore);
								int lIndex = lColumn.Ordinal;
								if (lCCIndex != null)
								{
									ioTableImpl.mCIDToScore.Add(lSChapter.ID, lIndex);
									lCCIndex.TargetRowIdx = lIndex;
								}
							}
						}
						// for questions 
						foreach (Logic.Question lQuestion in lQuestions)
						{
							if (lQuestion.ScoreName != null && lQuestion.ScoreName.Trim() != string.Empty)
							{
								CompressedColumnIndexes lCCIndex = 
									ioTableImpl.mQIDScoreToCompressColumns[lQuestion.ID] as CompressedColumnIndexes;
								lColumn = new DataColumn(lQuestion.ScoreName, typeof(decimal));
								ioTableImpl.mResultsTableData.Columns.Add(lColumn);
								lColumn.ExtendedProperties.Add(
									ClientInterface.Surveys.eResultTableColProps.QuestionText.ToString(),
									lQuestion.mText);
								lColumn.ExtendedProperties.Add(
									ClientInterface.Surveys.eResultTableColProps.ColType.ToString(), 
									ClientInterface.Surveys.eResultTableColType.QuestionScore);

								int lIndex = lColumn.Ordinal;
								if (lCCIndex != null)
								{
									ioTableImpl.mQIDToScore.Add(lQuestion.ID, lIndex);
									lCCIndex.TargetRowIdx = lIndex;
								}
							}
						}
					}
				}
				lReturn = true;
			}
			catch(Exception lEx)
			{
				lEx.ToString();
			}
			return lReturn;
		}

		/// <summary>
		/// Adds the question-level properties first, then overrides ColType to Topic. Only the
		/// first plain column per topic key is indexed; other-specify and comment columns are
		/// skipped.
		/// </summary>
		private DataColumn AddColumn(ResultsTableImpl ioTableImpl,
			Logic.Topic inTopic, string inColumnName, Type inColumnType, int inID, Logic.eQuestionType inQType, int inAnsIdx, int inTopicIdx, bool isOtherSpec, bool isComment)
		{
			DataColumn lReturn = AddColumn(ioTableImpl,
				inTopic.Question, inColumnName, inColumnType, 
				inID, inQType, inAnsIdx, inTopicIdx, isOtherSpec, isComment);
			lReturn.ExtendedProperties.Add(
				ClientInterface.Surveys.eResultTableColProps.TopicText.ToString(), inTopic.Text);
			lReturn.ExtendedProperties[
				ClientInterface.Surveys.eResultTableColProps.ColType.ToString()] =
				ClientInterface.Surveys.eResultTableColType.Topic;

			// add to the index
			string lCombined = ResultsTableImpl.CreateTopicKey(inTopic);
			if (!isOtherSpec && !isComment && !ioTableImpl.mQIDTopicIdxToResultAnswer.ContainsKey(lCombined))
			{
				ioTableImpl.mQIDTopicIdxToResultAnswer.Add(lCombined, lReturn.Ordinal);
			}
			return lReturn;
		}

		/// <summary>
		/// Only the first plain column of each question ID goes into mQIDToResultAnswer. Later
		/// columns of that question, and any other-specify or comment column, are not indexed.
		/// Topic columns pass through here too, so a topic question indexes its first topic column.
		/// </summary>
		private DataColumn AddColumn(ResultsTableImpl ioTableImpl,
			Logic.Question inQuestion, string inColumnName, Type inColumnType, int inID, Logic.eQuestionType inQType, int inAnsIdx, int inTopicIdx, bool isOtherSpec, bool isComment)
		{
			DataColumn lReturn = InternalAddColumn(ioTableImpl, inColumnName, inColumnType,
				inID, inQType, inAnsIdx, inTopicIdx, isOtherSpec, isComment);
			lReturn.ExtendedProperties.Add(
				ClientInterface.Surveys.eResultTableColProps.ChapterName.ToString(),inQuestion.Chapter.Name);
			lReturn.ExtendedProperties.Add(
				ClientInterface.Surveys.eResultTableColProps.QuestionText.ToString(),inQuestion.mText);
			lReturn.ExtendedProperties.Add(
				ClientInterface.Surveys.eResultTableColProps.ColType.ToString(),
				ClientInterface.Surveys.eResultTableColType.Question);

			
			if (!isOtherSpec && !isComment && !ioTableImpl.mQIDToResultAnswer.ContainsKey(inQuestion.ID))
			{
				ioTableImpl.mQIDToResultAnswer.Add(inQuestion.ID, lReturn.Ordinal);
			}
			return lReturn;
		}

		/// <summary>
		/// Writes the extended properties that GetUpdateFromResultsTable reads back: QID, QType,
		/// IsComment and IsOtherSpecify. Answer and topic indexes are -1 where they do not apply.
		/// </summary>
		private DataColumn InternalAddColumn(ResultsTableImpl ioTableImpl,
			string inColumnName, Type inColumnType, int inID, Logic.eQuestionType inQType, int inAnsIdx, int inTopicIdx, bool isOtherSpec, bool isComment)
		{
			DataColumn lColumn = new DataColumn(inColumnName, inColumnType);
			lColumn.ExtendedProperties.Add(ClientInterface.Surveys.eResultTableColProps.QID.ToString(), 
				inID);
			lColumn.ExtendedProperties.Add(ClientInterface.Surveys.eResultTableColProps.QType.ToString(),
				inQType);
			lColumn.ExtendedProperties.Add(ClientInterface.Surveys.eResultTableColProps.AnswerIdx.ToString(),
				inAnsIdx);
			lColumn.ExtendedProperties.Add(ClientInterface.Surveys.eResultTableColProps.TopicIdx.ToString(),
				inTopicIdx);
			lColumn.ExtendedProperties.Add(ClientInterface.Surveys.eResultTableColProps.IsOtherSpecify.ToString(),
				isOtherSpec);
			lColumn.ExtendedProperties.Add(ClientInterface.Surveys.eResultTableColProps.IsComment.ToString(),
				isComment);
			ioTableImpl.mResultsTableData.Columns.Add(lColumn);
			
			return lColumn;
		}

		/// <summary>
		/// Fills the shared value buffer for one compressed row, walking the questions in the same
		/// order and with the same filters as GenerateTableColumns, and advancing lIndex by the
		/// number of columns that method created for each question. Each cell write has its own
		/// try, so a bad value leaves that cell empty while lIndex stays aligned. Any other
		/// exception drops only this row.
		/// </summary>
		private void GenerateRow(
			ResultsTableImpl ioTableImpl, 
			DataRow inDataRow,
			bool inNoData, 
			bool inRespectExportable,
			bool inRespectExportAsText,
			bool inShowAnswers, 
			bool inShowScores)
		{
			try
			{
				int lIndex = 0;
				object lCell = string.Empty;
				int lTopicIdx = 0;
				Logic.Questions lQuestions = this.QuestionsLog;
				SubjectAnswerValues lValues;
				bool bExistcomment = false;

				// intialize all values to empty
				if (InitializeValues(ioTableImpl)) // set value
				{
					// add data to static columns
					for (int i = 0; i < ioTableImpl.mStaticColumns.Length; i++)
					{
						// The compressed row's first columns fill the static columns by position.
						ioTableImpl.mTempValues[lIndex] = inDataRow[i].ToString();
						lIndex ++;
					}
					if (!inNoData)
					{
						// add data to dynamic columns
						lIndex = ioTableImpl.mStaticColumns.Length;
						if (inShowAnswers)
						{
							foreach (Logic.Question lQ in lQuestions)
							{
								if (!inRespectExportable || lQ.Exportable)
								{
									// Questions with no compressed column still get values built
									// from empty strings, so their columns are filled as
									// unanswered rather than skipped.
									lValues = GetCompressedValues(ioTableImpl, lQ.ID, inDataRow);
									if (lValues != null)
									{
										switch(lQ.QuestionType) 
										{
											case Logic.eQuestionType.eqtYesNo:
											case Logic.eQuestionType.eqtNumeric:
											case Logic.eQuestionType.eqtScale:
												try
												{
													// A missing answer shows the question's
													// MissingValue. SetCommentValue returns true only
													// when ShowAddComment is set, which matches whether
													// a comment column exists.
													lCell = lValues.IsNullAnswer ? lQ.MissingValue : lValues.TextAnswer;
													SetCell(ioTableImpl, lCell, typeof(double), lIndex);
												}
												catch {}
												lIndex ++;

												try
												{
													bExistcomment = SetCommentValue(ioTableImpl, lQ, lValues, lIndex);
												}
												catch {}
												if (!bExistcomment)
													break;
												lIndex ++;
												break;
											case Logic.eQuestionType.eqtFreeText:
												try
												{
													lCell = lValues.IsNullAnswer ? lQ.MissingValue : lValues.TextAnswer;
													SetCell(ioTableImpl, lCell, typeof(string), lIndex);
												}
												catch {}
												lIndex ++;
												try
												{
													bExistcomment = SetCommentValue(ioTableImpl, lQ, lValues, lIndex);
												}
												catch {}
												if (!bExistcomment)
													break;
												lIndex ++;
												break;
											// lTopicIdx counts answers here. Separately coded
											// columns show CodingChecked or CodingUnChecked per
											// answer. For an other-specify answer, the next column
											// gets AdditionalText when that answer was chosen,
											// otherwise an empty string.
											case Logic.eQuestionType.eqtMultiSelect:
											case Logic.eQuestionType.eqtMassiveMultiSelect:
												lTopicIdx = 0;
												if (lQ.ExportBothWays || lQ.CodeAnsSepartly)
												{
													foreach (Logic.Answer lAns in lQ.Answers)
													{
														try
														{
															lCell = lValues.ExistChoice(lTopicIdx) ? lAns.CodingChecked : lAns.CodingUnChecked;
															SetCell(ioTableImpl, lCell, typeof(double), lIndex);
														}
														catch {}
														lIndex ++;

														// add "  Other Specify support" - Get Answer's content for those choises.

														try
														{
															if (lAns.IsOtherSpecify)
															{
																if (lValues.ExistChoice(lTopicIdx))
																{
																	lCell = lValues.AdditionalText;
																	SetCell(ioTableImpl, lCell, typeof(string), lIndex);
																}
																else
																{
																	SetCell(ioTableImpl, string.Empty, typeof(string), lIndex);
																}
															}
															else
															{
																// No other-specify column exists for this answer, so
																// this decrement cancels the increment that follows.
																lIndex --;
															}
														}
														catch {}
														lIndex ++;

														lTopicIdx ++;
													}
												}
														
												// Each ordinal column takes the i-th answer index
												// from Choices and shows its Coding; positions past
												// Choices, out-of-range indexes or a null answer
												// show MissingValue. Example: Choices [2,0] with
												// codings 1,2,3 and three ordinal columns give 3, 1,
												// MissingValue.
												if (lQ.ExportBothWays || ! lQ.CodeAnsSepartly)
												{
													int lLength = (int)lQ.mRangeMax;
													if (lQ.mRangeMax <= 1)
														lLength = lQ.Answers.Count;
													for (int i = 0; i < lLength; i++)
													{
														try
														{
															double lC  = lValues.Choices.Length > i ?
																lValues.Choices[i] : -1;
															lC = lC == -1 ? -1 : lC;
															lCell = lQ.MissingValue;
															if (!lValues.IsNullAnswer && lC >= 0 && lC < lQ.Answers.Count)
																lCell = (double)lQ.Answers[(int)lC].Coding;
															SetCell(ioTableImpl, lCell, typeof(double), lIndex);
														}
														catch {}
														lIndex ++;
													}
												}
												// The comment value goes last, after the ordinal
												// columns, matching the column order.
												try
												{
													if (SetCommentValue(ioTableImpl, lQ, lValues, lIndex))
														lIndex ++;
												}
												catch {}
												break;
											// Each topic cell holds the raw choice number; both -1
											// and mRangeMax + 1 mean no answer. Example: mRangeMax
											// 5 and a choice of 6 show MissingValue. With
											// ShowAddComment the next column gets that topic's
											// entry from AdditionalChoices, and the decrement
											// guards the index if the write reports false.
											case Logic.eQuestionType.eqtMatrix:
												for (lTopicIdx = 0; lTopicIdx < lQ.Topics.Count; lTopicIdx ++)
												{
													try
													{
														double lC  = lValues.Choices.Length > lTopicIdx ?
															lValues.Choices[lTopicIdx] : -1;
														lC = lC == -1 || lC == (double)lQ.mRangeMax + 1 ? -1 : lC;
														lCell = lValues.IsNullAnswer || lC == -1 ? lQ.MissingValue : lC.ToString();
														SetCell(ioTableImpl, lCell, typeof(double), lIndex);
													}
													catch {}
													lIndex ++;
													if (lQ.ShowAddComment)
													{
														try
														{
															if (!SetCommentValue(ioTableImpl, lQ, lValues, lIndex, lTopicIdx))
																lIndex --;
														}
														catch {}
														lIndex ++;
													}
												}
												break;
											// Counter values are written as recorded; only -1 or a
											// null answer shows MissingValue.
											case Logic.eQuestionType.eqtCounters:
												for (lTopicIdx = 0; lTopicIdx < lQ.Topics.Count; lTopicIdx ++)
												{
													try
													{
														double lC  = lValues.Choices.Length > lTopicIdx ?
															lValues.Choices[lTopicIdx] : -1;
														lC = lC == -1 ? -1 : lC;
														lCell = lValues.IsNullAnswer || lC == -1 ? lQ.MissingValue : lC.ToString();
														SetCell(ioTableImpl, lCell, typeof(double), lIndex);
													}
													catch {}
													lIndex ++;
													if (lQ.ShowAddComment)
													{
														try
														{
															if (!SetCommentValue(ioTableImpl, lQ, lValues, lIndex, lTopicIdx))
																lIndex --;
														}
														catch {}
														lIndex ++;
													}
												}
												break;
											// Uses DecChoices, where decimal -1 marks an
											// unanswered topic.
											case Logic.eQuestionType.eqtMultiNumeric:
												for (lTopicIdx = 0; lTopicIdx < lQ.Topics.Count; lTopicIdx ++)
												{
													try
													{
														decimal lC = lValues.DecChoices.Length > lTopicIdx ?
															lValues.DecChoices[lTopicIdx] : new decimal(-1);
														lCell = lValues.IsNullAnswer || lC == new decimal(-1) ? lQ.MissingValue : lC.ToString();
														SetCell(ioTableImpl, lCell, typeof(decimal), lIndex);
													}
													catch {}
													lIndex ++;
													if (lQ.ShowAddComment)
													{
														try
														{
															if (!SetCommentValue(ioTableImpl, lQ, lValues, lIndex, lTopicIdx))
																lIndex --;
														}
														catch {}
														lIndex ++;
													}
												}
												break;
											// A null or empty topic string counts as unanswered
											// and shows MissingValue.
											case Logic.eQuestionType.eqtMultiText:
												for (lTopicIdx = 0; lTopicIdx < lQ.Topics.Count; lTopicIdx ++)
												{
													try
													{
														string lC = lValues.StringChoices.Length > lTopicIdx ?
															lValues.StringChoices[lTopicIdx] : string.Empty;
														lCell =
															lValues.IsNullAnswer || lC == null || lC == string.Empty ? lQ.MissingValue : lC;
														SetCell(ioTableImpl, lCell, typeof(string), lIndex);
													}
													catch {}
													lIndex ++;
													if (lQ.ShowAddComment)
													{
														try
														{
															if (!SetCommentValue(ioTableImpl, lQ, lValues, lIndex, lTopicIdx))
																lIndex --;
														}
														catch {}
														lIndex ++;
													}
												}
												break;
											// The answer is formatted with the question's
											// DateTimeFormat before it is written.
											case Logic.eQuestionType.eqtDateTime:
												try
												{
													lCell = lValues.IsNullAnswer ? lQ.MissingValue : 
														lValues.GetDateTime(lQ.DateTimeFormat);
													SetCell(ioTableImpl, lCell, typeof(string), lIndex);
												}
												catch {}
												lIndex ++;

												try
												{
													bExistcomment = SetCommentValue(ioTableImpl, lQ, lValues, lIndex);
												}
												catch {}
												if (!bExistcomment)
													break;
												lIndex ++;
												break;
											// A recorded choice is replaced by GetStopperTime for
											// that topic, and -1 shows MissingValue.
											case Logic.eQuestionType.eqtStopper:
												for (lTopicIdx = 0; lTopicIdx < lQ.Topics.Count; lTopicIdx ++)
												{
													try
													{
														double lC = lValues.Choices.Length > lTopicIdx ?
															lValues.Choices[lTopicIdx] : -1;
														lC = lC == -1 ? -1 : lValues.GetStopperTime(lTopicIdx);
														lCell = lValues.IsNullAnswer || lC == -1 ? lQ.MissingValue : lC;
														SetCell(ioTableImpl, lCell, typeof(double), lIndex);
													}
													catch {}
													lIndex ++;
													if (lQ.ShowAddComment)
													{
														try
														{
															if (!SetCommentValue(ioTableImpl, lQ, lValues, lIndex, lTopicIdx))
																lIndex --;
														}
														catch {}
														lIndex ++;
													}
												}
												break;
											// The choice is an answer index. It shows the answer
											// text when export-as-text applies, otherwise its
											// Coding; a negative choice or a null answer shows
											// MissingValue.
											case Logic.eQuestionType.eqtMultiTopics:
												for (lTopicIdx = 0; lTopicIdx < lQ.Topics.Count; lTopicIdx ++)
												{
													try
													{
														int lC = lValues.Choices.Length > lTopicIdx ?
															lValues.Choices[lTopicIdx] : -1;
														lC = lC == -1 ? -1 : lC;
														bool lUseText = false;
														if (lValues.IsNullAnswer || lC < 0 || lC > lQ.Answers.Count)
															lCell = lQ.MissingValue;
														else if (inRespectExportAsText && lQ.ExportAsText)
														{
															lCell= lQ.Answers[lC].Text;
															lUseText = true;
														}
														else
															lCell = (double) lQ.Answers[lC].Coding;
														SetCell(ioTableImpl, lCell, lUseText ? typeof(string):typeof(double), lIndex);
													}
													catch {}
													lIndex ++;
													if (lQ.ShowAddComment)
													{
														try
														{
															if (!SetCommentValue(ioTableImpl, lQ, lValues, lIndex, lTopicIdx))
																lIndex --;
														}
														catch {}
														lIndex ++;
													}
												}
												break;
											// Separately coded single choice: each answer column
											// shows CodingChecked only for the answer whose index
											// equals IntAnswer. The comment value follows the
											// answer columns, and continue moves straight to the
											// next question.
											case Logic.eQuestionType.eqtAmerican:
												if (lQ.CodeAnsSepartly)
												{
													int lChoice = -1;
													lTopicIdx = 0;
													foreach (Logic.Answer lAns in lQ.Answers)
													{
														try
														{
															lChoice = lValues.IntAnswer;
															lCell = lChoice == lTopicIdx ? lAns.CodingChecked : lAns.CodingUnChecked;
															SetCell(ioTableImpl, lCell, typeof(double), lIndex);
														}
														catch {}
														lIndex ++;

														// add "  Other Specify support" - Get Answer's content for those choises.

														try
														{
															if (lAns.IsOtherSpecify)
															{
																if (lChoice == lTopicIdx)
																{
																	lCell = lValues.AdditionalText;
																	SetCell(ioTableImpl, lCell, typeof(string), lIndex);
																}
																else
																{
																	SetCell(ioTableImpl, string.Empty, typeof(string), lIndex);
																}
															}
															else
															{
																lIndex --;
															}
														}
														catch {}
														lIndex ++;

														lTopicIdx ++;
													}
													try
													{
														if (SetCommentValue(ioTableImpl, lQ, lValues, lIndex))
															lIndex ++;
													}
													catch {}
													continue;
												}
												// Text output is used when export-as-text applies or
												// the question has special coded answers. In the
												// special case the sentinel codings select the
												// answer text or an empty string, and other codings
												// are written as their number in text form.
												bool hasOtherSpec = false;
												try
												{
													bool lUseText = false;
													if (lValues.IsNullAnswer)
														lCell = lQ.MissingValue;
													else
													{
														int lChoice = lValues.IntAnswer;
														if ( (inRespectExportAsText && lQ.ExportAsText) || lQ.IsSpecialCodedAnswers())
														{
															lUseText = true;
															if ((inRespectExportAsText && lQ.ExportAsText)  || lQ.Answers[lChoice].Coding == Logic.Answer.sCodingAnswerTextValue)
																lCell = lQ.Answers[lChoice].Text;
															else if (lQ.Answers[lChoice].Coding == Logic.Answer.sCodingEmptyValue)
																lCell = string.Empty;
															else
																lCell = lQ.Answers[lChoice].Coding.ToString();
														}
														else
															lCell = (double) lQ.Answers[lChoice].Coding;
														if(lQ.Answers[lChoice].IsOtherSpecify)
															hasOtherSpec = true;
													}
													SetCell(ioTableImpl, lCell, lUseText?typeof(string):typeof(double), lIndex);
												}
												catch {}
												lIndex ++;
												try
												{
													// The other-specify column exists when the question
													// HasOtherSpecify. It gets AdditionalText only if
													// the chosen answer is the other-specify one;
													// without the column, the decrement cancels the next
													// increment.
													if (hasOtherSpec || lQ.HasOtherSpecify)
													{
														if (hasOtherSpec)
														{ 
															SetCell(ioTableImpl, lValues.AdditionalText, typeof(string), lIndex);
														}
														else
															SetCell(ioTableImpl, string.Empty, typeof(string), lIndex);
													}
													else
														lIndex --;
												}
												catch {}
												lIndex ++;

												try
												{
													bExistcomment = SetCommentValue(ioTableImpl, lQ, lValues, lIndex);
												}
												catch {}
												if (!bExistcomment)
													break;
												lIndex ++;
												break;
										} // switch
									}
								}
							}
						}
						if (inShowScores)
						{
							// copy chapter score info from ref to new table
							foreach (CompressedColumnIndexes lCIndex in ioTableImpl.mCIDScoreToCompressColumns.Values)
							{
								// TargetRowIdx is set only when a score column was created for
								// that ID. Entries with no matching definition keep -1 and are
								// not copied.
								if (lCIndex.TargetRowIdx != -1)
									ioTableImpl.mTempValues[lCIndex.TargetRowIdx] = inDataRow[lCIndex.DataIndex];
							}
							// copy question score info from ref to new table
							foreach (CompressedColumnIndexes lCIndex in ioTableImpl.mQIDScoreToCompressColumns.Values)
							{
								if (lCIndex.TargetRowIdx != -1)
									ioTableImpl.mTempValues[lCIndex.TargetRowIdx] = inDataRow[lCIndex.DataIndex];
							}
						}
					}
					// Rows.Add copies the buffer's values into a new row, which is why the same
					// buffer can be reset and reused for the next row.
					ioTableImpl.mResultsTableData.Rows.Add(ioTableImpl.mTempValues);
				}
			}
			catch(Exception lEx)
			{
				lEx.ToString();
			}
		}

		/// <summary>
		/// The value buffer is allocated once, sized to the column count, and reset to empty
		/// strings (DBNull in the decimal score columns) before each row. Columns must therefore
		/// not be added after the first row.
		/// </summary>
		private bool InitializeValues(ResultsTableImpl ioTableImpl)
		{
			bool lReturn = false;
			try
			{
				// Allocated on the first row only, from the column count at that moment.
				if (ioTableImpl.mTempValues == null)
					ioTableImpl.mTempValues = new object[ioTableImpl.mResultsTableData.Columns.Count];
				for (int i = 0; i < ioTableImpl.mTempValues.Length; i ++)
				{
					ioTableImpl.mTempValues[i] = ioTableImpl.mResultsTableData.Columns[i].DataType == typeof(decimal) ? (object)DBNull.Value : string.Empty;
				}
				lReturn = true;
			}
			catch(Exception lEx)
			{
				lEx.ToString();
			}
			return lReturn;
		}

		/// <summary>
		/// Every value, numbers included, is stored as its ToString text. A null value throws, and
		/// the callers' try blocks catch it, leaving the cell empty.
		/// </summary>
		private void SetCell(ResultsTableImpl ioTableImpl, object inCellVal, System.Type inValType, int inIndex)
		{
			ioTableImpl.mTempValues[inIndex] = inCellVal.ToString();
		}

		/// <summary>
		/// The single-comment form reads AdditionalText; the indexed form reads the entry of
		/// AdditionalChoices at the given choice index.
		/// </summary>
		private bool SetCommentValue(ResultsTableImpl ioTableImpl, Logic.Question inQues, 
			SubjectAnswerValues inAnswer, int inIndex)
		{
			return SetCommentValue(ioTableImpl, inQues, inAnswer, inIndex, 0, false);
		}

		private bool SetCommentValue(ResultsTableImpl ioTableImpl, Logic.Question inQues , 
			SubjectAnswerValues inAnswer, int inIndex, int inChoiceIndex)
		{
			return SetCommentValue(ioTableImpl, inQues, inAnswer, inIndex, inChoiceIndex, true);
		}

		/// <summary>
		/// Returns true whenever the question shows comments, even if the write itself fails, so
		/// callers step past the comment column regardless. An index outside AdditionalChoices
		/// writes an empty string.
		/// </summary>
		private bool SetCommentValue(ResultsTableImpl ioTableImpl, Logic.Question inQues , 
			SubjectAnswerValues inAnswer, int inIndex, int inChoiceIndex, bool inMultiComment)
		{
			bool lReturn = false;
			try
			{
				if (inQues.ShowAddComment)
				{
					lReturn = true;
					if ( !inMultiComment)
					{
						if (!SetCommentValue(ioTableImpl, inAnswer.AdditionalText, typeof(string), inIndex))
						{}
					}
					else
					{
						if (inChoiceIndex >= 0 && inChoiceIndex < inAnswer.AdditionalChoices.Length)
						{
							if (!SetCommentValue(ioTableImpl, inAnswer.AdditionalChoices[inChoiceIndex], typeof(string), inIndex))
							{}
						}
						else
						{
							SetCommentValue(ioTableImpl, string.Empty, typeof(string), inIndex);
						}
					}

				}
			}
			catch{}
			return lReturn;
		}

		/// <summary>
		/// Being virtual, a derived class can override how a comment cell is written; this version
		/// reports false only if SetCell throws.
		/// </summary>
		virtual protected bool SetCommentValue(ResultsTableImpl ioTableImpl, 
			string inComment, System.Type inType, int inIndex)
		{
			bool lReturn = false;
			try
			{
				SetCell(ioTableImpl, inComment, inType, inIndex);
				lReturn = true;
			}
			catch{}
			return lReturn;
		}
		/// <summary>
		/// Returns values built from empty strings when the question has no compressed column, and
		/// null only if reading the row or building the values throws.
		/// </summary>
		private SubjectAnswerValues GetCompressedValues(ResultsTableImpl ioTableImpl, int inQuestionID, 
			System.Data.DataRow inDataRow)
		{
			SubjectAnswerValues lValues = null;
			try
			{
				string lSingleText =  string.Empty;
				string lAdditionalText =  string.Empty;
				// intelegently get index - check answers first and additional answers
				if (ioTableImpl.mQIDToCompressColumns.Contains(inQuestionID))
				{
					CompressedColumnIndexes lCIndex = 
						(CompressedColumnIndexes)ioTableImpl.mQIDToCompressColumns[inQuestionID];
					if (lCIndex.DataIndex != -1)
					{
						lSingleText = inDataRow[lCIndex.DataIndex].ToString();
					}
					if (lCIndex.AdditionalTextIndex != -1)
					{
						lAdditionalText = inDataRow[lCIndex.AdditionalTextIndex].ToString();
					}
				}
				lValues = new SubjectAnswerValues(lSingleText, lAdditionalText);
			}
			catch(Exception lEx)
			{
				lEx.ToString();
			}
			return lValues;
		}


		/// <summary>
		/// Prefers the assembly bytes already inside the model. A null or at most one-byte array
		/// counts as absent and triggers the one-time service fetch, whose cached result may itself
		/// be null.
		/// </summary>
		internal byte []	GetUserLogicBytes()
		{
			byte[]	lBytes = null;

			//	if its already loaded and is not null
			//	return it otherwise get it and store it if there is one
			if (SurveyLog.ULAssembly == null || SurveyLog.ULAssembly.Length <= 1)
			{
				LoadUserLogicData();
				lBytes = mUserLogic;
			}
			else
			{
				lBytes = SurveyLog.ULAssembly;
			}

			return lBytes;
		}

		/// <summary>
		/// A null or empty source in the model triggers the same one-time fetch as the assembly
		/// bytes.
		/// </summary>
		internal string GetUserLogicSource()
		{	
			string lSource = null;
			//	if its already loaded and is not null
			//	return it otherwise get it and store it if there is one
			if (SurveyLog.ULSource == null || SurveyLog.ULSource == string.Empty)
			{
				LoadUserLogicData();
				lSource = mULSource;
			}
			else
			{
				lSource = SurveyLog.ULSource;
			}

			return lSource;
		}

		/// <summary>
		/// One call fetches both the bytes and the source. The flag is set only after the call
		/// returns, so a failed call leaves it false and a later call retries.
		/// </summary>
		private void LoadUserLogicData()
		{
			if (!mUserLogicDataLoaded)
			{
				mUserLogic = 
					Provider.DBMainService.GetSurveyUserLogic(ID, out mULSource);
				mUserLogicDataLoaded = true;
			}
		}
		/// <summary>
		/// Returns the first table of the service's result set.
		/// </summary>
		public DataTable GetGlobalQuotaProgress()
		{
			DataSet lSet = Provider.DBMainService.GetGlobalQuotaProgress(ID);
			return lSet.Tables[0];
		}
		/// <summary>
		/// Each element must be a QuickBucketUpdate, or the cast throws; all wire buckets are sent
		/// together with this survey's ID.
		/// </summary>
		public bool QuickUpdateBuckets(ClientInterface.Surveys.IQuickBucketUpdate[] inQuickBuckets)
		{
			SurveyToGo.WebServices.Services.DBMain.QuickBucketUpdateWired[] lWireBuckets = 
				new SurveyToGo.WebServices.Services.DBMain.QuickBucketUpdateWired[inQuickBuckets.Length];
			for (int i = 0; i < inQuickBuckets.Length; i++)
				lWireBuckets[i] = ((QuickBucketUpdate)inQuickBuckets[i]).GetWireBucket();
			return Provider.DBMainService.QuickBucketTargetUpdate(
				lWireBuckets, this.ID);
		}
		public ClientInterface.Surveys.IQuickBucketUpdate GetEmptyQuickBucket()
		{
			return new QuickBucketUpdate();
		}
		private void Reload()
		{
		}

		/// <summary>
		/// Two wrappers are equal when their stores share ID, Deleted state and OrgID; otherwise
		/// the base comparison decides.
		/// </summary>
		public override bool Equals(object obj)
		{
			SurveyImpl lOther = obj as SurveyImpl;
			if (lOther != null && lOther.mSurveySInt.ID == this.mSurveySInt.ID
				&& lOther.mSurveySInt.Deleted == this.mSurveySInt.Deleted 
				&& lOther.mSurveySInt.OrgID == this.mSurveySInt.OrgID )
					return true;
			return base.Equals (obj);
		}
		
		/// <summary>
		/// Uses only the ID, so wrappers that Equals matches on ID, Deleted and OrgID hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return mSurveySInt.ID.GetHashCode();
		}

		/// <summary>
		/// Requested once per wrapper by survey ID and parent folder ID. Reading ParentImpl here
		/// may build the folder wrapper.
		/// </summary>
		internal UserDefinedFields.UDFObjectSet UDFObjectSet
		{
			get
			{
				if (mUDFObjectSet == null)
				{
					UserDefinedFields.UDFManager lUM = this.Provider.UDFManager;
					mUDFObjectSet = lUM.GetSetForSurvey(this.ID, this.ParentImpl.ID);
				}
				return mUDFObjectSet;
			}
		}

		/// <summary>
		/// The full model loads from the store on first access, after NoUserLogic is set; a deleted
		/// survey throws STGAPISurveyException instead. Every quick-info fallback and every
		/// question, score and chapter wrapper goes through here.
		/// </summary>
		internal Logic.Survey SurveyLog
		{
			get
			{
				if (mSurveyLog == null)
				{
					if (mSurveySInt.Deleted)
						throw new ClientInterface.Misc.STGAPISurveyException(mSurveySInt.ID, "Could not load survey data for a deleted survey");
					mSurveySInt.NoUserLogic = true;
					mSurveyLog = mSurveySInt.SurveyData;
				}
				return mSurveyLog;
			}
		}

		/// <summary>
		/// Takes the first score whose name matches exactly, case-sensitively, and gets its
		/// questions with their weights in outQuestionWeights. When a category is given, only
		/// questions whose scoring chapter has that ReportCategory are kept. A missing score or one
		/// with no parts gives null and "Scores are empty"; an exception gives null and its text.
		/// </summary>
		public ClientInterface.Surveys.IQuestions GetQuestionsByScore(string inScoreName, string inCategoryName, out Dictionary<int, int> outQuestionWeights, out string outErrors)
		{
			ClientInterface.Surveys.IQuestions lRetQuestions = null;
			outErrors = string.Empty;
			outQuestionWeights = new Dictionary<int, int>();
			try
			{
				// get the specific score from the scores by name
				ClientInterface.Surveys.IScore lScore = null;
				if(this.Scores != null && this.Scores.Count > 0)
				{
					for(int i=0; lScore == null && i<this.Scores.Count; i++)
					{
						if (string.Compare(this.Scores[i].Name, inScoreName) == 0)
							lScore = this.Scores[i];
					}
				}
				
				if (lScore != null && lScore.ScoreParts != null && lScore.ScoreParts.Count > 0)
				{
					// get the score
					Logic.Score lLogScore = ((ScoreImpl)lScore).Score;
					Logic.Question[] lArrQuestions = lLogScore.GetScoreQuestions(outQuestionWeights);
					// Matches are collected in a new Questions list bound to SurveyLog, which
					// becomes the returned wrapper.
					Logic.Questions lLogQuestions = new SurveyToGo.Logic.Questions(SurveyLog);
					if (lArrQuestions != null && lArrQuestions.Length > 0)
					{
						// scan the resulting questions for only those that belong to the
						// specified category name (if specified).
						// if not specified thake them all.
						foreach (Logic.Question lQuestion in lArrQuestions)
						{
							// if the category name is nothing, take all
							if (string.IsNullOrEmpty(inCategoryName))
								lLogQuestions.Add(lQuestion);
							// if the category apears on the chapter take it
							// else don't
							else if (lQuestion.ScoringChapter != null 
								&& string.Compare(lQuestion.ScoringChapter.ReportCategory, inCategoryName) == 0)
								lLogQuestions.Add(lQuestion);			
						}
					}
				
					// create the questions interface..
					lRetQuestions = new QuestionsImpl(lLogQuestions, this);
				}
				else
				{
					outErrors = "Scores are empty";
				}
			}
			catch (Exception e)
			{
				outErrors = e.ToString();
			}
			
			return lRetQuestions;
		}

		/// <summary>
		/// Casts the store to WSStoreSurvey to read QuickInfo; a null result makes the callers fall
		/// back to the full model.
		/// </summary>
		private Logic.SurveyInfoRow SurveyInfoRowLog
		{
			get
			{
				Logic.SurveyInfoRow lRetSurveyInfo = null;
				// if the survey interface exist
				if(mSurveySInt != null)
				{
					// try to get the quick info
					lRetSurveyInfo = ((Storing.WebService.WSStoreSurvey)mSurveySInt).QuickInfo;
				}
				return lRetSurveyInfo;
			}
		}

		public DateTime LastModifiedDate
		{
			get 
			{
				// get the value from from quick info if exists.
				if(SurveyInfoRowLog == null)
				{
					return SurveyLog.TimeModified;	
				}
				else
				{
					return SurveyInfoRowLog.TimeModified;
				}
			}
		}

		#endregion
	

		/// <summary>
		/// One run of consecutive results-table columns for a single question, with the first and
		/// last column ordinals and the flags read from the run's first column.
		/// </summary>
		private class ResultTableColumnInfo
		{
			public int StartColumn;
			public int EndColumn;
			public SurveyToGo.Logic.eQuestionType Type;
			public int		QID;
			public ClientInterface.Surveys.IQuestion		Question;
			public bool		IsComment;
			public bool IsOtherSpec;
		}
		private enum eResultTableProps
		{
			STGTableType
		}
		/// <summary>
		/// Tag values stored under eResultTableProps.STGTableType in a table's extended properties;
		/// Unknown stands for a missing or unreadable tag.
		/// </summary>
		private enum eSTGTableType
		{
			Compressed,
			CompressedNoData,
			Results,
			ResultsNoData,
			Unknown
		}
		
		/// <summary>
		/// Each name's position becomes its {n} placeholder in the title format, and GetTitle
		/// passes its values in this same order.
		/// </summary>
		private enum eColTitleParts
		{	/// SurveyImp dependent results table indexes for $commands.
			SID=0,			// $SID	  Short ID			/// unique Identifier in the survey structure.
			T,				// $T	  Title				/// for Questions and Topics, Answers 
			/// $T could be absolutlly similar with $Q or $TI in the same table.
			V,				// $V	  Variable Name		/// for Questions, Topics, Answers 
			C,				// $C	  Chapter Name		/// for chapters (exclude root)
			CC,				// $CC	  Parent Chapter	/// for chapters (exclude root)
			CR,				// $CR	  Full Chapter	Relation	Full path including chapter's parents.(exlude root)
			TT,				// $TT	  Question_Topic	Uniqe combination of topic + question.

		}

		/// <summary>
		/// Comment columns take the base title plus "_A". Example: a column titled Q1 gets a
		/// comment column titled Q1_A.
		/// </summary>
		private const string kCommentTitleFormat = "{0}_A";
		private const string kDefColTitle = "$V";

		#region membbers
		/// <summary>
		/// A null mFolderImpl means ParentImpl rebuilds the folder. mSurveyLog is shared by
		/// SurveyLog and SetSurveyMode. None of the cached wrapper fields below is reset, so each
		/// keeps its first computed value for the life of this object.
		/// </summary>
		private FolderImpl mFolderImpl;
		private Logic.Survey mSurveyLog;
		private Storing.ISurveyStoreSurvey mSurveySInt;
		private QuestionsImpl mQuestionsImpl;
		private ScoresImpl mScoresImpl;
		private ScoreImpl mRootScoreImpl;
		private ScoreGroupsImpl mScoreGroupsImpl;
		private ChapterImpl mRootChapter;
		private UserDefinedFields.UDFObjectSet mUDFObjectSet;
		private ClientInterface.Surveys.IQuestion[] mSelectedQuestions;
		private ClientInterface.Surveys.IUDFs mQuestionUdfsImpl;
		private ClientInterface.Surveys.IUDFs mInstanceUdfsImpl;
		private Logic.ScoreModel mScoreModel;
		private Guid[] mChildSurveyIds;
		private ClientInterface.Surveys.IChapter[] mQAChapters;
		private Logic.Chapter[] mReclSubdialog;

		#endregion

		#region User Logic
		/// <summary>
		/// mUserLogicDataLoaded guards the single service fetch, and mUserLogic and mULSource hold
		/// its two results.
		/// </summary>
		private bool	mUserLogicDataLoaded = false;
		private byte[]	mUserLogic = null;
		private string mULSource = null;
		#endregion	
	}
}
