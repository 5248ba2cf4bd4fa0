/*
 * Sets up the web-service clients and then builds, runs or imports survey exports. Init sets up
 * the DBMain, Assigner and Security services from one shared settings object. The other methods
 * fetch the survey through a WSStore. CreateExportInfo picks the provider class and loads settings
 * from a file, from the survey's cache or from fresh defaults. It then lays the caller's options
 * over those settings. Export wraps CreateExportInfo and runs the export with a console viewer.
 * Import takes the same settings path and hands the file to a ResultsImporter, with outcomes
 * reported as eExportResult codes plus error text.
 */
namespace SurveyToGo.ExportWizard
{
	using System;
	using System.Data;
	using SurveyToGo.Logic;
	using SurveyToGo.Providers;
	using SurveyToGo.Storing;
	using SurveyToGo.Storing.WebService;
	using SurveyToGo.WebServices;
	using SurveyToGo.WebServices.Services.DBMain;
	using ExportLogic;
	using SPSG = SPSGWrap;
	
	/// <summary>
	/// Summary description for ExportHelper.
	/// </summary>
	public class ExportHelper
	{
		#region Constructor

		/// <summary>
		/// Outcome codes returned by Export and Import and set through CreateExportInfo's out
		/// parameter. SuccessButChildFailed means the export call succeeded but reported a failed
		/// child.
		/// </summary>
		public enum eExportResult
		{
			Success,
			ErrorSurveyNotFound,
			ErrorProviderNotFound,
			ErrorSettingsFileNotFound,
			ErrorSettingsNotLoaded,
			ErrorSettingsNotRead,
			ErrorUnknown,
			SuccessButChildFailed
		}

		public enum eImportResult
		{
			Success,
			ErrorUnkown
		}

		/// <summary>
		/// Chooses the built-in provider class in CreateExportInfo. Only Custom keeps the DLL and
		/// class names the caller supplies.
		/// </summary>
		public enum eExportProvider
		{
			Excel,
			Excel2007,
			SPSS,
			Word,
			XML,
			Access,
			QuantumData,
			Custom,
			DataTable,
			QuantumMap,
			None
		}

		/// <summary>
		/// One date range that CreateExportInfo applies to the ExportInfo filter chosen by
		/// DateType. A filter whose type is Empty is skipped.
		/// </summary>
		public class DateFilter
		{
			public eDateFilterType DateType;
			public DateTime StartDate;
			public DateTime EndDate;

			public DateFilter()
			{
			}

			public DateFilter(eDateFilterType inDateType, DateTime inStartDate, DateTime inEndDate)
			{
				this.DateType = inDateType;
				this.StartDate = inStartDate;
				this.EndDate = inEndDate;
			}
		}

		public enum eDateFilterType
		{
			Empty,
			Submit,
			Upload,
			VisitStart,
			VisitEnd
		}

		#endregion //Constructor

		private static bool sInit;

		#region Static Methods

        /// <summary>
        /// Initialized the web services
        /// </summary>
        public static bool Init(string inUser, 
                                string inPassWord, 
                                string inOrg, 
                                bool inUseIE, 
                                bool inUseUserDefinedCredentials, 
                                string inURL, 
                                string inProxy, 
                                string inProxyUser, 
                                string inProxyPassword, 
                                string inProxyDomain, 
                                bool inUseDefaultTimeouts, 
                                int inTimeout)
		{
			// This one settings object is shared by all three services below, so they use the same
			// URL, proxy, credential and timeout choices.
			STDLocalSettings wSettings = new STDLocalSettings(inUseIE, 
														   inUseUserDefinedCredentials, 
														   inURL, 
														   inProxy, 
														   inProxyUser, 
														   inProxyPassword, 
														   inProxyDomain, 
														   inUseDefaultTimeouts, 
														   inTimeout, 
														   inUseUserDefinedCredentials,	//SPSG settings are not saved at this moment
														   String.Empty,
														   String.Empty,
														   String.Empty);
            // Initialize Storing WebServices
			DBMain.BaseInit(new STDLocalWSKeeper(), wSettings);
			DBMain.Init(new UserInfo(inOrg, inUser, inPassWord, String.Empty), 
				SurveyToGo.WebServices.Services.DBMain.eAuthClientType.Exporter, 
				String.Empty,
				"Exporter");

            //WL2088-57: we need to add the auth key for the srv to authenticate us.....
            SurveyToGo.WebServices.Assigner.BaseInit(new STDLocalWSKeeper(), wSettings);
            // Each service takes its own UserInfo and eAuthClientType types from its own
            // namespace, though the values passed are the same as for DBMain.
            SurveyToGo.WebServices.Assigner.Init(new SurveyToGo.WebServices.Services.Assigner.UserInfo(inOrg, 
                                                                                                      inUser, 
                                                                                                      inPassWord, 
                                                                                                      String.Empty), 
				                                 SurveyToGo.WebServices.Services.Assigner.eAuthClientType.Exporter, 
				                                 String.Empty,
				                                 "Exporter");

            Security.BaseInit(new STDLocalWSKeeper(), wSettings);
            Security.Init(new SurveyToGo.WebServices.Services.Security.UserInfo(inOrg, 
                                                                                inUser, 
                                                                                inPassWord, 
                                                                                String.Empty), 
				          SurveyToGo.WebServices.Services.Security.eAuthClientType.Exporter, 
				          String.Empty,
				          "Exporter");

			// Always returns true; no result of the calls above is checked.
			return true;
		}
		
		/// <summary>
		/// Returns a configured ExportInfo, or null with outResult and outError saying why. On
		/// success outResult is left as ErrorUnknown, so callers must test the returned object
		/// rather than the code.
		/// </summary>
		public static ExportInfo CreateExportInfo(Guid inSurveyID, 
			string inFilePath, 
			string inProvidersDir, 
			string inCacheDir, 
			eExportProvider inProvider, 
			string inCustomProviderDll,
			string inCustomProviderClass, 
			string inSettingsFile, 
			bool inUseCachedSettings, 
			DateFilter[] inDateFilters, 
			bool inWithChildren, 
			bool inChildrenDefaults, 
			bool inWithAttachments, 
			string inAttachmentDir, 
			bool inWithAttachmentList, 
			string inAttachmentList, 
			bool inDeleteAtEnd, 
			bool inWithQaResponsibleList,
			bool inSwapRowsCols,
			int[] inSubjectStatuses,
			eExportSubjectMode inExportSubjectMode,
			bool? inSeparateWordFiles,
			int inMoveToStatus,
			bool inHideNullAnswers,
			bool inAllLocationProps,
			bool inAllSubjectStore,
			bool? inWordEmbbedImages,
			bool? inFlattenChapters,
			string inQuantumMapFile,
			bool inDoNotExpText,
			bool inDoNotExpOtherSpec,
			string inRoundsFilter,
			bool inXMLSbjFieldNames,
			bool inXMLSbjFieldsAsExtra,
			out eExportResult outResult, 
			out string outError)
		{
			ExportInfo result = null;
			WSStore store = new WSStore(null, null);
			outResult = eExportResult.ErrorUnknown;
			outError = String.Empty;
			// A null lookup ends the method with ErrorSurveyNotFound and no provider or settings
			// work.
			WSStoreSurvey survey = (WSStoreSurvey)store.GetSurveyByID(inSurveyID);
			if (survey != null)
			{
				ExportInfo info = new ExportInfo();
				info.Init(inProvidersDir, inCacheDir);
				info.SetSurvey(survey);
				if (inProvider != eExportProvider.Custom)
				{
					// For every built-in choice the caller's DLL and class arguments are
					// overwritten. For example, SPSS gives BuiltInProviders.dll with
					// SurveyToGo.BuiltInProviders.SpssExportProvider.
					inCustomProviderDll = "BuiltInProviders.dll";
					inCustomProviderClass = "SurveyToGo.BuiltInProviders.";
					switch (inProvider)
					{
						case eExportProvider.Access:
							inCustomProviderClass += "AccessExportProvider";
							break;
						case eExportProvider.Excel:
							inCustomProviderClass += "ExcelExportProvider";
							break;
						case eExportProvider.SPSS:
							inCustomProviderClass += "SpssExportProvider";
							break;
						case eExportProvider.Word:
							inCustomProviderClass += "WordExportProvider";
							break;
						case eExportProvider.DataTable:
							inCustomProviderClass += "DataTableExport";
							break;
						case eExportProvider.XML:
							inCustomProviderClass += "XmlExportProvider";
							break;
						case eExportProvider.QuantumData:
							inCustomProviderClass += "QuantumExportProvider";
							break;
						case eExportProvider.Excel2007:
							inCustomProviderClass += "ExcelExport2007Provider";
							break;

						// Makes no sense to load the quantum map provider.
						case eExportProvider.QuantumMap:
							// QuantumMap, like None which has no case, leaves only the namespace
							// prefix as the class name, and LoadProvider is called with it as it
							// stands.
							break;
					}
				}
				
				// If the load fails, the result is ErrorProviderNotFound and the loader's message
				// stays in outError.
				if (info.LoadProvider(inCustomProviderDll, inCustomProviderClass, out outError))
				{
					bool isReady = false;
					
					// Settings come from one source, in this order: an explicit file, then the
					// survey's cache when requested and present, otherwise fresh defaults from
					// ReCreate. A named file that is missing or unreadable is an error; there is
					// no fallback to the cache.
					if (!String.IsNullOrEmpty(inSettingsFile))
					{
						if (System.IO.File.Exists(inSettingsFile))
						{
							DataSet settings = CacheSettingMgr.LoadSettings(inSettingsFile, out outError);
							
							if (settings != null)
							{
								if (info.DeSerialize(settings, false, out outError))
									isReady = true;
								else
									outResult = eExportResult.ErrorSettingsNotRead;
							}
							else
							{
								outResult = eExportResult.ErrorSettingsNotLoaded;
							}
						}
						else
						{
							// Gives a message here because File.Exists reports nothing itself.
							outError = "Settings File Not Found: " + inSettingsFile;
							outResult = eExportResult.ErrorSettingsFileNotFound;
						}
					}
					else if (inUseCachedSettings && (info.Cache != null) && (info.Cache.IsCacheExist(inSurveyID)))
					{
						// The cache is keyed by survey ID, so cached settings belong to this
						// survey only.
						DataSet settings = info.Cache.LoadSettings(inSurveyID);

						if (settings != null)
						{
							if (info.DeSerialize(settings, false, out outError))
								isReady = true;
							else
								outResult = eExportResult.ErrorSettingsNotRead;
						}
						else
						{
							outResult = eExportResult.ErrorSettingsNotLoaded;
						}
					}
					else
					{
						// With no file and no usable cache, defaults are rebuilt and the export
						// always proceeds.
						info.ReCreate();
						isReady = true;
					}

					// The options below are applied after the settings are loaded, so an option
					// that is assigned overrides the saved value. An option that is skipped keeps
					// the saved value.
					if (isReady)
					{
						// Each non-Empty filter is enabled with StartDate as its low bound and
						// EndDate as its high bound. When two filters share a type, the later one
						// in the array wins.
						if (inDateFilters != null)
						{
							foreach(DateFilter current in inDateFilters)
							{
								if (current.DateType != eDateFilterType.Empty)
								{
									SubmitDateFilter filter = new SubmitDateFilter();
									filter.DateHigh = current.EndDate;
									filter.DateLow = current.StartDate;
									filter.IsEnabled = true;

									switch (current.DateType)
									{
										case eDateFilterType.Submit:
											info.SubmitDateFilter = filter;
											break;
										case eDateFilterType.Upload:
											info.UploadDateFilter = filter;
											break;
										case eDateFilterType.VisitStart:
											info.VisitStartDateFilter = filter;
											break;
										case eDateFilterType.VisitEnd:
											info.VisitEndDateFilter = filter;
											break;
									}
								}
							}
						}

						// These are always assigned, replacing whatever the loaded settings held.
						info.ExportFile = inFilePath;
						info.ExportChildren = inWithChildren;
						info.ExportChildrenWithDefaults = inChildrenDefaults;
						info.DeleteResultsAfterExport = inDeleteAtEnd;
						info.XMLSbjFieldsAsExtra = inXMLSbjFieldsAsExtra;
						info.XMLSbjFieldNames = inXMLSbjFieldNames;
						info.DoNotExportTextQuestions = inDoNotExpText;
						info.DoNotExportOtherSpecify = inDoNotExpOtherSpec;
						info.QAResposibleList = inWithQaResponsibleList;
						info.SwapRowsCols = inSwapRowsCols;
						info.RoundsFilter = inRoundsFilter;

						// The extra property sets are loaded only when requested; a false argument
						// does not clear them.
						if (inAllLocationProps)
						{
							info.LoadAllLocationProps();
						}

						if (inAllSubjectStore)
						{
							info.LoadAllSubjectStoreProps();
						}

						// The attachment options are only switched on here, and a false argument
						// leaves the settings' choice in place.
						if (inWithAttachments)
						{
							info.ExportResultAttachments = true;
							info.ResultAttachmentsDirectory = inAttachmentDir;
						}

						if (inWithAttachmentList)
						{
							info.ExportResultAttachmentList = true;
							info.ResultAttachmentListPath = inAttachmentList;
						}

						// A null or empty status array keeps the statuses from the settings.
						if ((inSubjectStatuses != null) && (inSubjectStatuses.Length > 0))
						{
							info.FromStatusesInt = inSubjectStatuses;
						}

						info.ExportSubjectMode = inExportSubjectMode;
						info.HideNullAnswers = inHideNullAnswers;

						// Nullable options apply only when they carry a value; null keeps the
						// settings' value.
						if (inFlattenChapters.HasValue && (inFlattenChapters.HasValue == true))
						{
							info.FlatChapterHierarchy = inFlattenChapters.Value;
						}
		
						// A null or empty map file name keeps the one from the settings.
						if (!String.IsNullOrEmpty(inQuantumMapFile))
						{
							info.ExcelMapFileNameForQuantum = inQuantumMapFile;
						}

						// These Word options are ignored for every other provider, even when they
						// have values.
						if (inProvider == eExportProvider.Word)
						{
							if (inSeparateWordFiles.HasValue && (inSeparateWordFiles.HasValue == true))
							{
								info.SeparateWordFiles = inSeparateWordFiles.Value;
							}

							if (inWordEmbbedImages.HasValue && (inWordEmbbedImages.HasValue == true))
							{
								info.EmbbedImages = inWordEmbbedImages.Value;
							}
						}

						// Only positive numbers are cast to eSubjectStatus. For example, 3 becomes
						// (eSubjectStatus)3, while 0 or a negative number leaves MoveToStatus as
						// the settings had it.
						if (inMoveToStatus != 0 && (inMoveToStatus > 0))
						{
							info.MoveToStatus = (eSubjectStatus) inMoveToStatus;
						}

						result = info;
					}
				}
				else
				{
					outResult = eExportResult.ErrorProviderNotFound;
				}
			}
			else
			{
				outResult = eExportResult.ErrorSurveyNotFound;
			}

			return result;
		}
		
		/// <summary>
		/// Builds the ExportInfo, runs it with a ConsoleExportProgressViewer and disposes it at the
		/// end of the using block. If building fails, the code from CreateExportInfo is returned.
		/// </summary>
		public static eExportResult Export(Guid inSurveyID, 
			string inFilePath, 
			string inProvidersDir, 
			string inCacheDir, 
			eExportProvider inProvider, 
			string inCustomProviderDll, 
			string inCustomProviderClass,
			string inSettingsFile, 
			bool inUseCachedSettings, 
			DateFilter[] inDateFilters,  
			bool inWithChildren, 
			bool inChildrenDefaults, 
			bool inWithAttachments,
			string inAttachmentDir, 
			bool inWithAttachmentList, 
			string inAttachmentList, 
			bool inDeleteAtEnd, 
			bool inWithQaResponsibleList,
			bool inSwapRowsCols,
			int[] inSubjectStatuses,
			eExportSubjectMode inExportSubjectMode,
			bool? inSeparateWordFiles,
			int inMoveToStatus,
			bool inHideNullAnswers,
			bool inAllLocationProps,
			bool inAllSubjectStore,
			bool? inWordEmbbedImages,
			bool? inFlattenChapters,
			string inQuantumMapFile,
			bool inDoNotExpText,
			bool inDoNotExpOtherSpec,
			string inRoundsFilter,
			bool inXMLSbjFieldNames,
			bool inXMLSbjFieldsAsExtra,
			out string outError)
		{
			eExportResult result = eExportResult.ErrorUnknown;
			
			outError = String.Empty;
			// A null info is allowed here, because the using statement skips Dispose for null.
			using (ExportInfo info = CreateExportInfo(inSurveyID, 
				inFilePath, 
				inProvidersDir, 
				inCacheDir, 
				inProvider, 
				inCustomProviderDll, 
				inCustomProviderClass, 
				inSettingsFile, 
				inUseCachedSettings, 
				inDateFilters, 
				inWithChildren, 
				inChildrenDefaults, 
				inWithAttachments, 
				inAttachmentDir, 
				inWithAttachmentList, 
				inAttachmentList,
				inDeleteAtEnd,
				inWithQaResponsibleList,
				inSwapRowsCols,
				inSubjectStatuses,
				inExportSubjectMode,
				inSeparateWordFiles,
				inMoveToStatus,
				inHideNullAnswers,
				inAllLocationProps,
				inAllSubjectStore,
				inWordEmbbedImages,
				inFlattenChapters,
				inQuantumMapFile,
				inDoNotExpText,
				inDoNotExpOtherSpec,
				inRoundsFilter,
				inXMLSbjFieldNames,
				inXMLSbjFieldsAsExtra,
				out result, out outError))
			{
				if (info != null)
				{
					bool childFailed;

					// If the export returns false, result stays ErrorUnknown, as CreateExportInfo
					// left it, and outError carries the export's message.
					if (info.Export(new ConsoleExportProgressViewer(), out childFailed, out outError))
					{
						// A successful export that reports a failed child still returns a
						// success-type code, so callers must check for SuccessButChildFailed
						// separately.
						result = (childFailed == true) ? eExportResult.SuccessButChildFailed : eExportResult.Success;
					}
				}
			}

			return result;
		}

		
		public static eExportResult Import(string inVersion, 
			Guid inSurveyID, 
			string inCacheDir, 
			string inSettingsFile, 
			bool inUseCachedSettings, 
			string inFilePath,
			out string outError
            )
		{
			// Passes a null progress viewer on to the full overload.
			return Import(inVersion, inSurveyID, inCacheDir, inSettingsFile, inUseCachedSettings, inFilePath, null, out outError);
		}

		/// <summary>
		/// Follows CreateExportInfo's settings loading but loads no provider, since the providers
		/// directory is null, and applies no option arguments. The loaded settings and the survey
		/// data then go to ResultsImporter.
		/// </summary>
		public static eExportResult Import(string inVersion, 
			Guid inSurveyID, 
			string inCacheDir, 
			string inSettingsFile, 
			bool inUseCachedSettings, 
			string inFilePath, 
			IExportProgressViewer inProgressViewer,
			out string outError
            )
		{
			WSStore store = new WSStore(null, null);
			eExportResult result = eExportResult.ErrorUnknown;
			outError = String.Empty;
			WSStoreSurvey survey = (WSStoreSurvey)store.GetSurveyByID(inSurveyID);

			if (survey != null)
			{
				using (ExportInfo info = new ExportInfo())
				{
					info.Init(null, inCacheDir);
					info.SetSurvey(survey);

					ResultsImporter importer = new ResultsImporter();
					bool isReady = false;

					// Same order as in CreateExportInfo: explicit file, then cache, then defaults
					// from ReCreate.
					if (!String.IsNullOrEmpty(inSettingsFile))
					{
						if (System.IO.File.Exists(inSettingsFile))
						{
							DataSet settings = CacheSettingMgr.LoadSettings(inSettingsFile, out outError);
							
							if (settings != null)
							{
								if (info.DeSerialize(settings, false, out outError))
									isReady = true;
								else
									result = eExportResult.ErrorSettingsNotRead;
							}
							else
							{
								result = eExportResult.ErrorSettingsNotLoaded;
							}
						}
						else
						{
							outError = "Settings File Not Found: " + inSettingsFile;
							result = eExportResult.ErrorSettingsFileNotFound;
						}
					}
					else if (inUseCachedSettings && (info.Cache != null) && (info.Cache.IsCacheExist(inSurveyID)))
					{
						DataSet settings = info.Cache.LoadSettings(inSurveyID);
						
						if (settings != null)
						{
							if (info.DeSerialize(settings, false, out outError))
								isReady = true;
							else
								result = eExportResult.ErrorSettingsNotRead;
						}
						else
						{
							result = eExportResult.ErrorSettingsNotLoaded;
						}
					}
					else
					{
						info.ReCreate();
						isReady = true;
					}
					
					if (isReady)
					{
						// The viewer may be null when called through the shorter overload and is
						// passed on as it stands. Any importer failure becomes ErrorUnknown, with
						// its text in outError.
						if (importer.Import(inVersion, info, survey.SurveyData, inFilePath, inProgressViewer, out outError))
						{
							result = eExportResult.Success;
						}
						else
						{
							result = eExportResult.ErrorUnknown;
						}
					}
				}
			}
			else
			{
				// No ExportInfo is created when the survey is missing.
				result = eExportResult.ErrorSurveyNotFound;
			}

			return result;
		}

		#endregion //Static Methods
	}
}
