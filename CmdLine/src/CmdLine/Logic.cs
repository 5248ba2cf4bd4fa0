/*
 * Runs a command-line client that logs in through an API provider, finds a survey, uploads
 * attachment data, and runs exports and imports through an export helper. Login must run first,
 * because it creates the mAPI object that every other instance method reads. Export turns many
 * string options into typed values through a chain of stages gated by one flag, so the first stage
 * that fails records a message in outErrors. It then passes the values to DoExport, which sets up
 * the helper, finds a providers directory and reports usage state. Import follows the same pattern
 * with fewer options, and static helpers zip output files and read yes/no and culture strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.RegistryServices;
using SurveyToGo.ClientInterface;
using SurveyToGo.ServerClientEnums;

namespace CmdLine
{
    /// <summary>
    /// Keeps the logged-in API provider between calls, so one instance serves a Login call followed
    /// by survey, attachment, export or import calls.
    /// </summary>
    class Logic
    {
        /// <summary>
        /// Only Login assigns this field, and it stays null until then. A null reference raised
        /// from it in the other public methods lands in each method's own catch block.
        /// </summary>
        private APIProvider mAPI;

        /// <summary>
        /// Fetches the API object, sets the four connection values, logs in under the client name
        /// "STGCmdLine", then checks the program version. The result is true only if every step
        /// returns without throwing. A failed login or any other exception gives false and prints
        /// nothing. The version status only changes what is printed, never the result.
        /// </summary>
        public bool Login(string inUserName, string inPass, string inOrg, string inURL)
        {
            bool success = false;
            try
            {
                // If GetAPI returns something that is not an APIProvider, the cast throws, the
                // catch below swallows it, and the method returns false.
                mAPI = (APIProvider)APIProvider.GetAPI();

                mAPI.UserName = inUserName;
                mAPI.Password = inPass;
                mAPI.Organization = inOrg;
                mAPI.URL = inURL;

                //Login

                mAPI.Login("STGCmdLine");


                // The version manager is built from the API's DBMain after the login call, so it
                // runs against the session just opened.
                SurveyToGo.About.VerUpdateMgr VerManager = new SurveyToGo.About.VerUpdateMgr(mAPI.DBMain);
                SurveyToGo.About.eVerStatuses T = VerManager.CheckForUpdates();
                switch (T)
                {
                    case SurveyToGo.About.eVerStatuses.UpToDate: Console.WriteLine("Version Is OK!"); break;
                    // A newer version prints a warning; the login still succeeds.
                    case SurveyToGo.About.eVerStatuses.NewVerOfProg: Console.WriteLine("************** Version Should be upgraded ****************"); break;
                    // Any other version status prints nothing and does not block the login.
                    default: break;
                }
                // Reached only when the login and the version check both returned normally.
                success = true;


            }
            catch (Exception ex)
            {
                string T_ex = ex.ToString();
            }
            catch
            {
            }            
            return success;
        }
        /// <summary>
        /// String overload: parses the platform name case-insensitively into eClientPlatform and
        /// forwards it to the typed overload. A null or unknown name makes Enum.Parse throw. The
        /// catch then returns false before any file is read or attachment touched. Enum.Parse also
        /// accepts a numeric string and turns it into that numeric value.
        /// </summary>
        public bool SetAttachData(string inAttachID, string inFileName, string inClientPlatform)
        {
            bool success = false;
            try
            {
                eClientPlatform tpl = (eClientPlatform)Enum.Parse(typeof(eClientPlatform), inClientPlatform, true);
                success = SetAttachData(inAttachID, inFileName, tpl);
            }
            catch
            {

            }
            return success;
        }
        /// <summary>
        /// The ID takes priority: a non-blank ID is the only thing used, even when a path is also
        /// given. Null comes back for a bad lookup, for an exception (which is printed) and when
        /// neither argument is given, so callers must check the result for null.
        /// </summary>
        public ISurvey GetSurvey(string inSurveyID, string inSurveyPath)
        {
            ISurvey SR = null;
            if(inSurveyID != null && inSurveyID.Trim() != string.Empty)
            {
                Console.WriteLine("Looking for survey by ID:" + inSurveyID + "...");
                try
                {
                    // The Guid constructor throws FormatException on text that is not a GUID, such
                    // as "abc". The message is printed and SR stays null.
                    Guid G = new Guid(inSurveyID);
                    SR = mAPI.GetSurveyByID(G);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception: " + ex.ToString());
                }
            }
            else if(inSurveyPath != null && inSurveyPath.Trim() != string.Empty)
            {
                Console.WriteLine("Looking for survey by Path:" + inSurveyPath+ "...");
                try
                {
                    SR = mAPI.GetSurveyFromPath(inSurveyPath);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception: " + ex.ToString());
                }
            }
            else
            {
                Console.WriteLine("SurveyID and SurveyPath were not provided...");
            }
            return SR;
        }
        /// <summary>
        /// Takes the attachment header with this ID from the GetAttachments collection, reads the
        /// whole file into memory and hands the bytes and platform to SetAttachmentData. The result
        /// is true only when that call returns a non-null value. Any exception returns false,
        /// whether from the lookup, a missing or unreadable file, or the upload.
        /// </summary>
        public bool SetAttachData(string inAttachID, string inFileName, eClientPlatform inClientPlatform)
        {
            bool success = false;
            try
            {
                ISrvAttachmentHeaders AHS = mAPI.SurveyAttachmentManager.GetAttachments();
                ISrvAttachmentHeader AH = AHS[inAttachID];
                // ReadAllBytes loads the whole file at once, so memory use grows with file size.
                byte[] arr = System.IO.File.ReadAllBytes(inFileName);
                if(AH.SetAttachmentData(arr, inClientPlatform) != null)
                {
                    success = true;
                }              
            }
            catch
            {

            }
            return success;
        }

        /// <summary>
        /// Every option arrives as a command-line string. Each stage below runs only while checker
        /// is still true. A stage that fails writes outErrors and clears checker, so only the first
        /// error is reported. Only four stages can stop the export: provider, output path, culture
        /// and subject mode. Bad dates, statuses, rounds or move-to status fall back silently.
        /// Boolean flags can never fail. The result mirrors DoExport, with the compression step
        /// added afterwards.
        /// </summary>
        public bool Export(ISurvey inSurvey, string inStart, string inEnd, string inDateType, string inDaysBack,
            string inExportProviderName, string inFilePath, string inFileDir, string inUseCachedSettings, string inWithChilds, string inUseChildCachedSetting, string inAttachDir,
            string inAttachListPath, string inSettingsPath, string inDeleteAtEnd, string inCompressFiles, string inMonthsBack, string inWithQAResponsibleList, string inSwapRowsCols,
            string inStatuses, string inSubjectMode, string inSeparateWordFile, string inMoveToStatus, string inCulture, string inHideNullAnswers, string inAllLocationProps,string inAllSubjectStoreProps,
            string inWordEmbbedImages, string inFlattenChapters, string inQuantumMapFile, string inDoNotExpText, string inDoNotExpOtherSpec, string inRoundsFilter, string inXMLSbjFieldNames,
            string inXMLSbjFieldsAsExtra, out string outErrors)
        {
            bool success = false;
            bool checker = true;
            outErrors = string.Empty;

            try
            {
                // The usage state is reported before any argument is checked, so it is sent even
                // when validation later rejects the call.
                mAPI.ReportState(SurveyToGo.WebServices.Services.DBMain.eUsageState.ExportingUsage, string.Empty);
                // Excel is only an initial value. If parsing fails, ProviderFound stays false and
                // the export stops.
                SurveyToGo.ExportWizard.ExportHelper.eExportProvider SelectedProvider = SurveyToGo.ExportWizard.ExportHelper.eExportProvider.Excel;
                bool ProviderFound = false;

                string ExportPath = null;
                bool UseCachedSettings = false;
                bool WithChilds = false;
                bool UseChildCachedSetting = false;
                bool WithAttachDir = false;
                bool WithAttachListPath = false;
                bool DeleteAtEnd = false;
                bool WithQAResponsibleList = false;
                bool SwapRowsCols = false;
                bool HideNullAnswers = false;
                bool AllLocationProps = false;
                bool AllSubjStore = false;
                bool DoNotExportText = false;
                bool DoNotExportOtherSpec = false;
                // Unlike the other flags, this one starts true and is read with
                // CheckBoolDeafultTrue. Only an explicit 0, false or no turns it off.
                bool XMLSbjFieldNames = true;
                bool XMLSbjFieldsAsExtra = false;

                // With no parsed dates, the range stays fully open from MinValue to MaxValue.
                DateTime StartDate = DateTime.MinValue;
                DateTime EndDate = DateTime.MaxValue;
                // DateType keeps the enum default unless a date option parses (which sets Submit)
                // or inDateType names a member.
                SurveyToGo.ExportWizard.ExportHelper.eDateFilterType DateType = default(SurveyToGo.ExportWizard.ExportHelper.eDateFilterType);

                // Null means no status filter is passed to DoExport.
                int[] Statuses = null;
                SurveyToGo.ExportWizard.eExportSubjectMode SubjectMode = default(SurveyToGo.ExportWizard.eExportSubjectMode);
                // These nullable flags stay null when the option is absent, so an absent option is
                // kept apart from an explicit false.
                bool? SeparateWordFile = null;
                bool? WordEmbbedImages = null;
                bool? FlattenChapters = null;

                // Stays 0 when no move-to status is given or when its name fails to parse.
                int MoveToStatus = 0;

                if (checker)
                {
                    try
                    {
                        // Matching ignores case, so "excel2007" selects Excel2007. A null name
                        // throws ArgumentNullException and is reported as "Provider not found".
                        SelectedProvider = (SurveyToGo.ExportWizard.ExportHelper.eExportProvider)Enum.Parse(typeof(SurveyToGo.ExportWizard.ExportHelper.eExportProvider), inExportProviderName, true);
                        ProviderFound = true;
                    }
                    catch
                    { }

                    if (!ProviderFound)
                    {
                        outErrors = "Provider not found: " + inExportProviderName;
                        checker = false;
                    }
                }




                //CHECK FILE PATH

                if (checker)
                {
                    // An existing directory takes precedence: a file name is generated inside it
                    // and inFilePath is ignored. A blank directory, or one that does not exist,
                    // falls through to inFilePath.
                    if (inFileDir != null && inFileDir.Trim() != string.Empty && Directory.Exists(inFileDir))
                    {
                        string EXT = string.Empty;
                        switch (SelectedProvider)
                        {
                            case SurveyToGo.ExportWizard.ExportHelper.eExportProvider.Access: EXT = ".mdb"; break;
                            case SurveyToGo.ExportWizard.ExportHelper.eExportProvider.Excel: EXT = ".xls"; break;
                            case SurveyToGo.ExportWizard.ExportHelper.eExportProvider.Excel2007: EXT = ".xlsx"; break;
                            case SurveyToGo.ExportWizard.ExportHelper.eExportProvider.SPSS: EXT = ".sav"; break;
                            case SurveyToGo.ExportWizard.ExportHelper.eExportProvider.Word: EXT = ".doc"; break;
                            case SurveyToGo.ExportWizard.ExportHelper.eExportProvider.XML: EXT = ".xml"; break;
                            // Quantum (CSV) output gets the ".dat" extension. A provider not listed here
                            // leaves EXT empty, so the file has no extension.
                            case SurveyToGo.ExportWizard.ExportHelper.eExportProvider.QuantumData: EXT = ".dat"; break;
                        }
                        // For example, a survey named "Poll" exported as Excel2007 gives "Poll_"
                        // plus the local year_month_day_hour_minute stamp plus ".xlsx". Two
                        // exports within the same minute produce the same name.
                        string FN = string.Format("{0}_{1:yyyy_MM_dd_HH_mm}{2}", inSurvey.Name, DateTime.Now, EXT);
                        // Removes every invalid file-name character from the whole name, for
                        // example a '/' inside the survey name, so Path.Combine gets a single file
                        // name.
                        char[] INVF = Path.GetInvalidFileNameChars();
                        foreach (char CH in INVF)
                        {
                            FN = FN.Replace(CH.ToString(), string.Empty);
                        }
                        ExportPath = System.IO.Path.Combine(inFileDir, FN);
                    }
                    else if (inFilePath != null && inFilePath.Trim() != string.Empty)
                    {
                        ExportPath = inFilePath;
                    }


                    // Catches the case where neither a usable directory nor a non-blank file path
                    // was given.
                    if (ExportPath == null || ExportPath.Trim() == string.Empty)
                    {
                        outErrors = "OutputPath or OutputDir are not defined";
                        checker = false;
                    }
                }

                //CHECK DATE PARAMETRS
                if (checker)
                {
                    // Only one branch sets the range: DaysBack first, then MonthsBack, then
                    // explicit start and end. Text that does not parse as an integer falls through
                    // to the next branch.
                    int DaysBack = 0;
                    int MonthsBack = 0;
                    // For example, DaysBack "7" gives StartDate today minus seven days and EndDate
                    // today, both at midnight. The date type is forced to Submit. A negative value
                    // puts the start after today.
                    if (inDaysBack != null && inDaysBack.Trim() != string.Empty && int.TryParse(inDaysBack, out DaysBack))
                    {
                        EndDate = System.DateTime.Today;
                        EndDate = DateTime.SpecifyKind(EndDate, DateTimeKind.Local);
                        StartDate = System.DateTime.Today.AddDays(DaysBack * -1);
                        StartDate = DateTime.SpecifyKind(StartDate, DateTimeKind.Local);
                        DateType = SurveyToGo.ExportWizard.ExportHelper.eDateFilterType.Submit;
                    }
                    else if (!string.IsNullOrEmpty(inMonthsBack) && int.TryParse(inMonthsBack, out MonthsBack))
                    {
                        // The months-back range also ends at today's midnight and uses the Submit
                        // date type.
                        EndDate = DateTime.Today;
                        EndDate = DateTime.SpecifyKind(EndDate, DateTimeKind.Local);
                        StartDate = EndDate.AddDays((EndDate.Day - 1) * -1);
                        // StartDate comes from EndDate.AddMonths. For example, 2 gives the same
                        // day of the month two months earlier, and AddMonths moves it back to the
                        // last day of a shorter month when needed.
                        StartDate = EndDate.AddMonths(MonthsBack * -1);
                        StartDate = DateTime.SpecifyKind(StartDate, DateTimeKind.Local);
                        DateType = SurveyToGo.ExportWizard.ExportHelper.eDateFilterType.Submit;
                    }
                    else
                    {
                        DateTime TestDate;
                        // Start and end are read with inCulture when it is a valid name, otherwise
                        // with the current thread culture, so the same text can give different
                        // dates. A missing or unparsable bound stays open. DateType becomes Submit
                        // if either bound parses.
                        if (DateTime.TryParse(inStart, GetParseCulture(inCulture), System.Globalization.DateTimeStyles.None, out TestDate))
                        {
                            StartDate = TestDate;
                            StartDate = DateTime.SpecifyKind(StartDate, DateTimeKind.Local);
                            DateType = SurveyToGo.ExportWizard.ExportHelper.eDateFilterType.Submit;
                        }
                        else
                        {
                            StartDate = DateTime.MinValue;
                        }

                        if (DateTime.TryParse(inEnd, GetParseCulture(inCulture), System.Globalization.DateTimeStyles.None, out TestDate))
                        {
                            EndDate = TestDate;
                            EndDate = DateTime.SpecifyKind(EndDate, DateTimeKind.Local);
                            DateType = SurveyToGo.ExportWizard.ExportHelper.eDateFilterType.Submit;
                        }
                        else
                        {
                            EndDate = DateTime.MaxValue;
                        }
                    }

                    // An explicit date type overrides the Submit type set above; a name that
                    // matches no member is ignored silently and the previous value is kept.
                    if (!string.IsNullOrEmpty(inDateType))
                    {
                        // Compares the name with each member's name, ignoring case. The first
                        // match wins and stops the loop.
                        foreach (SurveyToGo.ExportWizard.ExportHelper.eDateFilterType EF in Enum.GetValues(typeof(SurveyToGo.ExportWizard.ExportHelper.eDateFilterType)))
                        {
                            if (string.Compare(inDateType, EF.ToString(), true) == 0)
                            {
                                DateType = EF;
                                break;
                            }
                        }
                    }

                    // The thread culture is set only after the dates are parsed, which is why
                    // parsing used GetParseCulture. Here an invalid name stops the export with the
                    // exception text, while GetParseCulture fell back quietly. A successful change
                    // stays on this thread after Export returns.
                    if (!string.IsNullOrEmpty(inCulture))
                    {
                        try
                        {
                            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(inCulture);
                        }
                        catch (Exception ex)
                        {
                            checker = false;
                            outErrors = ex.ToString();
                        }
                    }
                }

                //CHECK USING SETTINGS
                if (checker)
                {
                    // CheckBool cannot fail, so this and the other flag stages never stop the
                    // export. Unrecognised text simply becomes false.
                    UseCachedSettings = CheckBool(inUseCachedSettings);
                }

                //CHECK WITH CHILDS
                if (checker)
                {
                    WithChilds = CheckBool(inWithChilds);
                }

                //CHECK USE CHILDs CACHED SETTING
                if (checker)
                {
                    UseChildCachedSetting = CheckBool(inUseChildCachedSetting);
                }
                //CHECK WITH ATTACH DIR
                if (checker && !string.IsNullOrEmpty(inAttachDir))
                {
                    // The attachment directory and list path turn their flags on just by being
                    // non-empty. Neither path is checked for existence here.
                    WithAttachDir = true;
                }

                //CHECK WITH ATTACH LIST PATH
                if (checker && !string.IsNullOrEmpty(inAttachListPath))
                {
                    WithAttachListPath = true;
                }

                //CHECK DELETE AT END
                if (checker)
                {
                    DeleteAtEnd = CheckBool(inDeleteAtEnd);
                }

                //CHECK WITH QA LIST
                if (checker)
                {
                    WithQAResponsibleList = CheckBool(inWithQAResponsibleList);
                }

                //CHECK SWAP ROWS AND COLS
                if (checker)
                {
                    SwapRowsCols = CheckBool(inSwapRowsCols);
                }

                //CHECK HIDE NULL ANSWERS
                if (checker)
                {
                    HideNullAnswers = CheckBool(inHideNullAnswers);
                }

                //CHECK X and Y
                if (checker)
                {
                    AllLocationProps = CheckBool(inAllLocationProps);

                }

                //CHECK Use All Subj Stores
                if (checker)
                {
                    AllSubjStore = CheckBool(inAllSubjectStoreProps);

                }

                //CHECK DO NOT EXPORT TEXT
                if (checker)
                {
                    DoNotExportText = CheckBool(inDoNotExpText);

                }

                //CHECK DO NOT EXPORT OTHER SPECIFY
                if (checker)
                {
                    DoNotExportOtherSpec = CheckBool(inDoNotExpOtherSpec);

                }

                string RoundFilter = string.Empty;
                // The rounds text is passed on only if CheckStringIsGoodIntArray accepts it.
                // Otherwise an empty string goes to the export without any error.
                if (checker && SurveyToGo.ExportWizard.ExportInfo.CheckStringIsGoodIntArray(inRoundsFilter))
                {
                    RoundFilter = inRoundsFilter;
                }

                if (checker && !string.IsNullOrEmpty(inXMLSbjFieldNames))
                {
                    XMLSbjFieldNames = CheckBoolDeafultTrue(inXMLSbjFieldNames);
                }

                if (checker && !string.IsNullOrEmpty(inXMLSbjFieldsAsExtra))
                {
                    XMLSbjFieldsAsExtra = CheckBool(inXMLSbjFieldsAsExtra);
                }
                //CHECK SUBJECT MODE
                if (checker)
                {
                    try
                    {
                        // An explicit subject mode wins; otherwise a Production survey exports only
                        // production subjects, and any other mode keeps the enum default.
                        if (!string.IsNullOrEmpty(inSubjectMode))
                        {
                            // An unknown subject mode name makes Enum.Parse throw. The catch below
                            // turns that into "Unknown Subject Mode" and stops the export.
                            SurveyToGo.ExportWizard.eExportSubjectMode M = (SurveyToGo.ExportWizard.eExportSubjectMode)Enum.Parse(typeof(SurveyToGo.ExportWizard.eExportSubjectMode), inSubjectMode, true);
                            SubjectMode = M;
                        }
                        else if (inSurvey.Mode == eSrvMode.Production)
                        {
                            SubjectMode = SurveyToGo.ExportWizard.eExportSubjectMode.Production;
                        }
                    }
                    catch
                    {
                        outErrors = "Unknown Subject Mode";
                        checker = false;
                    }


                }


                //CHECK SUBJECT STATUSES

                if (checker && !string.IsNullOrEmpty(inStatuses))
                {
                    List<SurveyToGo.ClientInterface.eSubjectStatus> _Statuses = new List<SurveyToGo.ClientInterface.eSubjectStatus>();
                    // Splits on commas and semicolons and parses each token case-insensitively,
                    // dropping tokens that do not match. For example, one valid name plus one
                    // unknown name gives a one-element array. If nothing parses, Statuses stays
                    // null, the same as leaving the option out.
                    string[] splitted = inStatuses.Split(new char[] { ',', ';' });
                    foreach (string s in splitted)
                    {
                        try
                        {
                            SurveyToGo.ClientInterface.eSubjectStatus SBJSTAT = (SurveyToGo.ClientInterface.eSubjectStatus)Enum.Parse(typeof(SurveyToGo.ClientInterface.eSubjectStatus), s, true);
                            _Statuses.Add(SBJSTAT);
                        }
                        catch
                        {
                        }
                    }

                    if (_Statuses.Count > 0)
                    {
                        Statuses = new int[_Statuses.Count];
                        for (int i = 0; i < _Statuses.Count; i++)
                        {
                            Statuses[i] = (int)_Statuses[i];
                        }
                    }

                }

                //CHECK Separate Word File
                if (checker && !string.IsNullOrEmpty(inSeparateWordFile))
                {
                    // A value that is given but not recognised becomes false here, not null.
                    SeparateWordFile = CheckBool(inSeparateWordFile);
                }

                if (checker)
                {
                    //CHECK WORD EMBBED IMAGES
                    if (!string.IsNullOrEmpty(inWordEmbbedImages))
                    {
                        WordEmbbedImages = CheckBool(inWordEmbbedImages);
                    }

                    //Flatten Chapters
                    if (!string.IsNullOrEmpty(inFlattenChapters))
                    {
                        FlattenChapters = CheckBool(inFlattenChapters);
                    }
                }
                //CHECK Move To Status
                if (checker && !string.IsNullOrEmpty(inMoveToStatus))
                {
                    // If parsing fails, MoveToStatus stays 0. The ObservationGood starting value
                    // is only copied into it by a successful parse.
                    SurveyToGo.ClientInterface.eSubjectStatus MoveToStatusVal = SurveyToGo.ClientInterface.eSubjectStatus.ObservationGood;
                    try
                    {
                        MoveToStatusVal = (SurveyToGo.ClientInterface.eSubjectStatus)Enum.Parse(typeof(SurveyToGo.ClientInterface.eSubjectStatus), inMoveToStatus, true);
                        MoveToStatus = (int)MoveToStatusVal;
                    }
                    catch
                    {
                    }
                }






                if (checker)
                {
                    // DoExport assigns outErrors through its out parameter, replacing whatever the
                    // stages above left there.
                    success = DoExport(inSurvey, StartDate, EndDate, DateType, SelectedProvider, ExportPath, UseCachedSettings,
                            WithChilds, UseChildCachedSetting, WithAttachDir, inAttachDir, WithAttachListPath, inAttachListPath, inSettingsPath,
                            DeleteAtEnd, WithQAResponsibleList, SwapRowsCols, Statuses, SubjectMode, SeparateWordFile, MoveToStatus,
                            HideNullAnswers, AllLocationProps, AllSubjStore, WordEmbbedImages, FlattenChapters, inQuantumMapFile,
                            DoNotExportText, DoNotExportOtherSpec, RoundFilter, XMLSbjFieldNames, XMLSbjFieldsAsExtra, out outErrors);
                    if(CheckBool(inCompressFiles) && File.Exists(ExportPath)) // Compress the output and delete the original, if the result is not a folder.
                    {
                        // This runs whenever a file exists at ExportPath, even if DoExport
                        // returned false. The zip takes the same name with a .zip extension, and
                        // the original is deleted only after the archive is finished.
                        CompressFile(ExportPath, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here replaces outErrors with the full exception text. If DoExport
                // had already succeeded, for example when a delete inside CompressFiles throws,
                // success stays true.
                outErrors = ex.ToString();
            }

            return success;
        }
        /// <summary>
        /// Sets up the helper with credentials and proxy values copied from mAPI and chooses a
        /// providers directory. It reports the start state, wraps the date range in a single
        /// DateFilter and runs the helper's Export. A success or fail state is reported at the end.
        /// On failure, outErrors starts with the result name.
        /// </summary>
        private bool DoExport(ISurvey inSurvey, DateTime inStart, DateTime inEnd, SurveyToGo.ExportWizard.ExportHelper.eDateFilterType inDateType, SurveyToGo.ExportWizard.ExportHelper.eExportProvider inExportProvider,
            string inFilePath, bool inUseCachedSettings, bool inWithChilds, bool inUseCachedChildSettings,
            bool inWithAttachDir, string inAttachDir, bool inWithAttachListPath, string inAttachListPath, string inSettingsPath,
            bool inDeleteAtEnd, bool inWithQaResponsibleList, bool inSwapRowsCols, int[] inStatuses, SurveyToGo.ExportWizard.eExportSubjectMode inSubjectExportMode, bool? inSeparateWordFile,
            int inMoveToStatus, bool inHideNullAnswers, bool inAllLocationProps, bool inAllSubjectStore, bool? inWordEmbbedAttachments, bool? inFlattenChapters,
            string inQuantumMapFile, bool inDoNotExportText, bool inDoNotExportOtherSpec, string inRoundsFilter, bool inXMLSbjFieldNames, bool inXMLSbjFieldsAsExtra, out string outErrors)
        {
            bool success = false;


            APIProvider API = mAPI;
            SurveyToGo.ExportWizard.ExportHelper.Init(API.UserName, API.Password, API.Organization, API.UseIE, API.UseUserDefinedCredentials, API.URL, API.Proxy, API.ProxyUser, API.ProxyPassword, API.ProxyDomain, true, 100);

            string ProvidersDir = null;
            try
            {
                // Looks for a "providers" folder next to the executable, then in its parent, then
                // in its grandparent, and the first one found wins. If GetParent reaches the root
                // and returns null, the exception is swallowed and the default path below is used.
                string TryLocal = Path.Combine(LocalDir, "providers");
                bool GOOD = false;
                if (Directory.Exists(TryLocal))
                {
                    GOOD = true;
                }
                else
                {
                    TryLocal = Path.Combine(Directory.GetParent(LocalDir).FullName, "providers");
                    if (Directory.Exists(TryLocal))
                    {
                        GOOD = true;
                    }
                    else
                    {
                        TryLocal = Path.Combine(Directory.GetParent(LocalDir).Parent.FullName, "providers");
                        if (Directory.Exists(TryLocal))
                        {
                            GOOD = true;
                        }
                    }
                }
                if (GOOD)
                {
                    Console.WriteLine("Using local providers...");
                    ProvidersDir = TryLocal;
                }
                                
            }
            catch
            {

            }

            if (ProvidersDir == null)
            {
                Console.WriteLine("Using default providers...");
                ProvidersDir = RegServices.GetCommonStoringPath(eCommonPaths.Providers);
            }

            // The export cache location comes from the common registry paths, and DoImport uses
            // the same location.
            string storagePath = RegServices.GetCommonStoringPath(eCommonPaths.ExportCache);

            string SRVINFO = inSurvey != null ? string.Format("Survey: {0} ({1})", inSurvey.Name, inSurvey.ID) : string.Empty;
            API.ReportState(SurveyToGo.WebServices.Services.DBMain.eUsageState.ExportingStartUsage, SRVINFO + " " + inExportProvider.ToString());
            // Only one filter is built, carrying the chosen date type and the start and end
            // bounds.
            SurveyToGo.ExportWizard.ExportHelper.DateFilter[] DFS = new SurveyToGo.ExportWizard.ExportHelper.DateFilter[1];
            DFS[0] = new SurveyToGo.ExportWizard.ExportHelper.DateFilter(inDateType, inStart, inEnd);

            SurveyToGo.ExportWizard.ExportHelper.eExportResult Result = SurveyToGo.ExportWizard.ExportHelper.Export(
                inSurvey.ID, inFilePath, ProvidersDir, storagePath, inExportProvider, null, null,inSettingsPath,
                inUseCachedSettings, DFS, inWithChilds, inUseCachedChildSettings, inWithAttachDir, inAttachDir,inWithAttachListPath,
                inAttachListPath, inDeleteAtEnd, inWithQaResponsibleList, inSwapRowsCols, inStatuses, inSubjectExportMode, inSeparateWordFile, inMoveToStatus,
                inHideNullAnswers, inAllLocationProps, inAllSubjectStore, inWordEmbbedAttachments, inFlattenChapters, inQuantumMapFile, inDoNotExportText, inDoNotExportOtherSpec,
                inRoundsFilter, inXMLSbjFieldNames, inXMLSbjFieldsAsExtra,
                out outErrors);
            if(Result == SurveyToGo.ExportWizard.ExportHelper.eExportResult.Success)
            {
                API.ReportState(SurveyToGo.WebServices.Services.DBMain.eUsageState.ExportingSuccessUsage, string.Empty);
                success = true;

            }
            else
            {
                // For example, a failed result gives its enum name, a space, then whatever message
                // the helper put in outErrors.
                outErrors = Result.ToString() + " " + outErrors;
                API.ReportState(SurveyToGo.WebServices.Services.DBMain.eUsageState.ExportingFailUsage, outErrors);
            }
            return success;
        }
        /// <summary>
        /// Checks the import file path, sets the thread culture, reads the cached-settings flag and
        /// calls DoImport. The culture step is not gated by checker. So with a missing path and an
        /// invalid culture, the culture exception text replaces the path message. In every case the
        /// import is skipped.
        /// </summary>
        public bool Import(string inVersion, ISurvey inSurvey, string inFilePath, string inUseCachedSettings, string inSettingsPath, string inCulture,  out string outErrors)
        {
            bool success = false;
            bool checker = true;

            outErrors = string.Empty;

            try
            {

                string ExportPath = null;

                //CHECK FILE PATH

                if (checker)
                {
                    if (inFilePath != null && inFilePath.Trim() != string.Empty)
                    {
                        ExportPath = inFilePath;
                    }

                    if (ExportPath == null || ExportPath.Trim() == string.Empty)
                    {
                        outErrors = "ImportFile is not defined";
                        checker = false;
                    }
                }

                if (!string.IsNullOrEmpty(inCulture))
                {
                    try
                    {
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(inCulture);
                    }
                    catch (Exception ex)
                    {
                        checker = false;
                        outErrors = ex.ToString();
                    }
                }

                bool UseCachedSettings = CheckBool(inUseCachedSettings);

                if (checker)
                {
                    // ExportPath here holds the file to import.
                    success = DoImport(inVersion, inSurvey, ExportPath, UseCachedSettings, inSettingsPath, out outErrors);
                }
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }

            return success;
        }
        /// <summary>
        /// Sets up the helper the same way as DoExport, but does no providers lookup and reports no
        /// usage state. It passes the version, survey ID, cache path, settings path,
        /// cached-settings flag and file path to the helper's Import, and on failure adds the
        /// result name in front of outErrors.
        /// </summary>
        private bool DoImport(string inVersion, ISurvey inSurvey, string inFilePath, bool inUseCachedSettings, string inSettingsPath, out string outErrors)
        {
            bool success = false;
     

            APIProvider API = mAPI;

            SurveyToGo.ExportWizard.ExportHelper.Init(API.UserName, API.Password, API.Organization, API.UseIE, API.UseUserDefinedCredentials, API.URL, API.Proxy, API.ProxyUser, API.ProxyPassword, API.ProxyDomain, true, 100);

            string SRVINFO = inSurvey != null ? string.Format("Survey: {0} ({1})", inSurvey.Name, inSurvey.ID) : string.Empty;
           
            string storagePath = RegServices.GetCommonStoringPath(eCommonPaths.ExportCache);

            SurveyToGo.ExportWizard.ExportHelper.eExportResult Result = SurveyToGo.ExportWizard.ExportHelper.Import(
                inVersion, inSurvey.ID, storagePath, inSettingsPath, inUseCachedSettings, inFilePath,
                out outErrors);
            if (Result == SurveyToGo.ExportWizard.ExportHelper.eExportResult.Success)
            {
                success = true;

            }
            else
            {
                outErrors = Result.ToString() + " " + outErrors;
            }
            return success;
        }

        

        /// <summary>
        /// Zips a single file next to itself with the extension changed. For example,
        /// "out/Poll.xlsx" becomes "out/Poll.zip". A file without an extension gets ".zip"
        /// appended, and an existing zip of that name is overwritten by File.Create.
        /// </summary>
        public static void CompressFile(string inSrc, bool inDeleteOrig)
        {
            string[] From = new string[] { inSrc };
            string To = Path.ChangeExtension(inSrc, ".zip");
            CompressFiles(From, To, inDeleteOrig);
        }
        public static void CompressFile(string inSrc, string inTrg, bool inDeleteOrig)
        {
            string[] From = new string[] { inSrc };
            CompressFiles(From, inTrg, inDeleteOrig);
        }

        /// <summary>
        /// Writes each source as an entry named by its file name only, so two sources with the same
        /// name in different folders give duplicate entry names. Data is copied in 4096-byte chunks
        /// at compression level 9. Any exception is printed and not rethrown, and a partly written
        /// target file stays on disk.
        /// </summary>
        public static void CompressFiles(string[] inSrc, string inTrg, bool inDeleteOrig)
        {
            bool compressed = false;
            try
            {
                using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream s = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(inTrg)))
                {

                    s.SetLevel(9); // 0 - store only to 9 - means best compression

                    byte[] buffer = new byte[4096];

                    foreach (string file in inSrc)
                    {
                        ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(Path.GetFileName(file));

                        entry.DateTime = DateTime.Now;
                        s.PutNextEntry(entry);

                        using (FileStream fs = File.OpenRead(file))
                        {
                            int sourceBytes;
                            do
                            {
                                // When Read returns 0 at end of file, a zero-length write is made
                                // and the loop ends.
                                sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                s.Write(buffer, 0, sourceBytes);
                            } while (sourceBytes > 0);
                        }
                    }

                    // Finish writes the closing zip structures. The compressed flag is set only
                    // after this point, so a failure earlier keeps the original files.
                    s.Finish();
                    s.Close();
                    compressed = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception during processing {0}", ex);
            }
            // The deletes run outside the try, so a file that cannot be deleted throws to the
            // caller.
            if (compressed && inDeleteOrig)
            {
                foreach (string s in inSrc)
                {
                    File.Delete(s);
                }
            }
        }




        /// <summary>
        /// Trims and uppercases the text, so "1", "true" and "yes" in any case are true. Null,
        /// empty and anything else are false, for example "y" or "on".
        /// </summary>
        private static bool CheckBool(string inString)
        {
            bool inFlag = false;
            if (!string.IsNullOrEmpty(inString))
            {
                string terms = inString.Trim().ToUpper();
                if (terms == "1" || terms == "TRUE" || terms == "YES")
                {
                    inFlag = true;
                }
            }
            return inFlag;
        }

        /// <summary>
        /// The reverse rule: only "0", "false" or "no" in any case give false. Null, empty and
        /// anything else give true, for example "n".
        /// </summary>
        private static bool CheckBoolDeafultTrue(string inString)
        {
            bool inFlag = true;
            if (!string.IsNullOrEmpty(inString))
            {
                string terms = inString.Trim().ToUpper();
                if (terms == "0" || terms == "FALSE" || terms == "NO")
                {
                    inFlag = false;
                }
            }
            return inFlag;
        }
        /// <summary>
        /// Returns the named culture. An empty or invalid name falls back to the current thread
        /// culture, because the CultureInfo constructor's exception is swallowed, so this never
        /// fails.
        /// </summary>
        private static IFormatProvider GetParseCulture(string inCulture)
        {
            try
            {
                if (!string.IsNullOrEmpty(inCulture))
                {
                    return new System.Globalization.CultureInfo(inCulture);
                }
            }
            catch
            {
            }
            return System.Threading.Thread.CurrentThread.CurrentCulture;
        }
        /// <summary>
        /// The folder of the first module file of the running assembly. DoExport starts its search
        /// for the providers folder here.
        /// </summary>
        public static string LocalDir
        {
            get
            {
                return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            }
        }
       
    }

    
}
