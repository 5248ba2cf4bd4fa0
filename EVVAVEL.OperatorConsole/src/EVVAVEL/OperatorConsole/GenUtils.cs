/*
 * Shared static helpers for the operator console: cleaning file names, formatting sizes and
 * scores, setting up date filters for result queries, saving window and grid preferences through
 * RegServices, e-mail checks, bit flags and mapping statuses to colours. Most methods stand alone.
 * SetDatesForResultFilter passes each date through FixDate, and SetDefaultDates steps back with
 * IsWorkingDay. The window-size pair depends on GetSizeString and GetSize agreeing on a
 * "width,height" text. The static constructor fills the QA-status table before any member is used,
 * and the settings readers fall back to a default when a stored value is missing or cannot be
 * parsed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.RegistryServices;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientAPI;
using SurveyToGo.SubjectStore.SubjStoreInterface;
using EVVAVEL.OperatorConsole;
using EVVAVEL.OperatorConsole.Operations;

namespace EVVAVEL.OperatorConsole
{
    public static class GenUtils
    {
        #region Public Event
        /// <summary>
        /// Raised only through CallEditColumns, with a null sender; subscribers find the project in
        /// the event args.
        /// </summary>
        public static event EventHandler<ProjectGridEventArgs> EditColumns = null;
        #endregion

        #region Sizes

        /// <summary>
        /// Binary size units used by GetFileSizeString: 2^40, 2^30, 2^20 and 2^10 bytes.
        /// </summary>
        public const long kTerra = 1099511627776L;
        public const long kGiga = 1073741824L;
        public const long kMega = 1048576L;
        public const long kKilo = 1024L;

        #endregion Sizes

        #region Messages

        public static string sLongOperation = "This operation can take few minutes since the filter you have chosen is too wide.\r\nYou can press Cancel to select a new filter (limit by date or status)\r\nOr press OK to continue.";

        #endregion Messages
    
        #region Helper Methods

        /// <summary>
        /// Removes every character the platform rejects in file names and in paths, so the result
        /// can serve as a single file name. Null comes back as null, and a name made only of such
        /// characters becomes an empty string.
        /// </summary>
        public static string ClearBadFileNameChars(string inFileName)
        {
            if (inFileName != null)
            {
                foreach (char ch in Path.GetInvalidFileNameChars())
                {
                    inFileName = inFileName.Replace(ch.ToString(), String.Empty);
                }
                foreach (char ch in Path.GetInvalidPathChars())
                {
                    inFileName = inFileName.Replace(ch.ToString(), String.Empty);
                }
            }
            return inFileName;
        }

        public static void CallEditColumns(Guid inProjectID)
        {
            // Does nothing for an empty project ID or when no handler is attached; testing for
            // null first avoids invoking an event with no subscribers.
            if (inProjectID != Guid.Empty && GenUtils.EditColumns != null)
            {
                ProjectGridEventArgs x = new ProjectGridEventArgs();
                x.ProjectID = inProjectID;
                GenUtils.EditColumns(null, x);
            }
        }

        /// <summary>
        /// Formats the topic score as text followed by any bonuses. A score of -1 shows as "N/S". A
        /// NaN score gives an empty string even when bonuses exist. Each bonus whose type is not
        /// None and whose value is not NaN is listed as "Type (value)", separated by commas.
        /// Example: score 7 with one valid bonus of value 2 gives "7 - &lt;type&gt; (2)". A null
        /// answer gives an empty string.
        /// </summary>
        public static string GetScoreTextWithBonus(IResultAnswer inAnswer, int inTopicIdx)
        {
            string result = string.Empty;
            if (inAnswer != null)
            {
                eAnswerScoreBonus[] bonuesType;
                double[] bonuesValues;
                double score = inAnswer.GetScoreValue(inTopicIdx, out bonuesType, out bonuesValues);
                bool isBonues = false;
                string bonuesStr = string.Empty;
                if (bonuesType != null)
                {
                    for (int i = 0; i < bonuesType.Length; i++)
                    {
                        // The type and value arrays are read in parallel by index, so the values
                        // array must be at least as long as the types array.
                        if (bonuesType[i] != eAnswerScoreBonus.None && !Double.IsNaN(bonuesValues[i]))
                        {
                            isBonues = true;
                            if(bonuesStr != string.Empty)
                                bonuesStr += ", ";

                            bonuesStr += String.Format("{0} ({1})", bonuesType[i], bonuesValues[i]);
                        }
                    }
                }
                // The -1 test comes before the NaN test, so -1 is never printed as a number.
                if(score == -1)
                    result = "N/S" + (isBonues ? " - " + bonuesStr : string.Empty);
                else if(!Double.IsNaN(score))
                    result = score.ToString() + (isBonues ? " - " + bonuesStr : string.Empty);
            }
            return result;
        }

        /// <summary>
        /// Loads the location's header items and returns the code name of the first one flagged as
        /// a tag. Null comes back when the headers cannot be loaded or none of them is a tag.
        /// </summary>
        public static string GetLocationIDColumnName(APIProvider inProvider, int inLocationID)
        {
            string result = null;
            HeaderItem[] locations = GenUtils.GetLocationHeaderItems(inProvider, inLocationID);
            if (locations != null)
            {
                foreach (HeaderItem headerItem in locations)
                {
                    if (headerItem.isTag)
                    {
                        result = headerItem.codeName;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Asks the subject store for the location's header XML and parses it into items. Null
        /// comes back when the service reports failure or when anything throws, such as a null
        /// provider or unreadable XML, because the empty catch swallows every exception.
        /// </summary>
        public static HeaderItem[] GetLocationHeaderItems(APIProvider inProvider, int inLocationID)
        {
            HeaderItem[] result = null;
            try
            {                
                string locationHeaderXml = string.Empty;
                string errorMessage = string.Empty;
                if (inProvider.STGSubjStoreService.GetHeaders(inLocationID, out locationHeaderXml, out errorMessage)) 
                {
                    result = HeaderItem.ToArray(locationHeaderXml);
                }
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Picks the largest unit the size strictly exceeds and prints two decimals in the current
        /// culture. Because the comparisons are strict, exactly 1024 prints as "1024 B" while 1536
        /// prints as "1.50 KB". Zero and negative sizes fall through to plain bytes.
        /// </summary>
        public static string GetFileSizeString(long inSize)
        {
            string result = string.Empty;
            if (inSize > kTerra)
                result = string.Format("{0:F2} TB", inSize / (float)(kTerra));
            else if (inSize > kGiga)
                result = string.Format("{0:F2} GB", inSize / (float)(kGiga));
            else if (inSize > kMega)
                result = string.Format("{0:F2} MB", inSize / (float)(kMega));
            else if(inSize > kKilo)
                result = string.Format("{0:F2} KB", inSize / (float)(kKilo));
            else
                result = string.Format("{0} B", inSize);
            return result;
        }
        /// <summary>
        /// Keeps only ASCII letters and digits from the name, in order, and succeeds when at least
        /// inMinNumOfLetters of them remain; a positive running index is then appended. Example:
        /// "Ünit 7-b" with minimum 3 and index 2 reduces to "nit7b" and returns "nit7b2". On
        /// failure outLatin is empty and false is returned. inName must not be null, since it is
        /// enumerated directly.
        /// </summary>
        public static bool MakeIntoLatin(string inName, int inMinNumOfLetters, int inRunningIndex, out string outLatin)
        {
            outLatin = string.Empty;
            bool result = false;
            string latinName = string.Empty;
            foreach (char letter in inName)
            {
                if ((letter >= 'a' && letter <= 'z') || (letter >= 'A' && letter <= 'Z') || (letter >= '0' && letter <= '9'))
                {
                    latinName += letter;
                }
            }
            if (latinName.Length >= inMinNumOfLetters)
            {
                if (inRunningIndex > 0)
                {
                    latinName += inRunningIndex.ToString();
                }
                result = true;
                outLatin = latinName;
            }
            return result;
        }

        /// <summary>
        /// Clone copies only the schema, so the result starts empty. Copies of the first inTopCount
        /// rows are then imported. A shorter source yields all of its rows, a count of zero or less
        /// yields an empty table, and the source table is not changed.
        /// </summary>
        public static DataTable SelectTopN(DataTable inData, int inTopCount)
        {
            DataTable result = null;
            result = inData.Clone();
            for (int i = 0; i < inTopCount; i++)
            {
                if (i >= inData.Rows.Count)
                    break;

                result.ImportRow(inData.Rows[i]);
            }
            return result;
        }
        #endregion Helper Methods

        #region Ask QA status

        /// <summary>
        /// Runs once before any static member is used, so CheckNeedToAskQAScore always sees a
        /// filled table.
        /// </summary>
        static GenUtils()
        {
            InitAskQaStatuses();
        }

        /// <summary>
        /// Normalises line breaks to CRLF. Collapsing CRLF to LF first keeps the second replace
        /// from turning an existing CRLF into CR CR LF. For example "a\r\nb\nc" becomes "a\nb\nc"
        /// and then "a\r\nb\r\nc". A lone CR is left as it is.
        /// </summary>
        public static string GetStringWithCR(string inString)
        {
            string result = inString;
            if (!string.IsNullOrEmpty(result))
            {
                result = result.Replace("\r\n", "\n");
                result = result.Replace("\n", "\r\n");
            }
            return result;
        }

        /// <summary>
        /// Maps a from-status name, or "*" for any status, to the target status names that require
        /// asking for a QA score.
        /// </summary>
        private static readonly Dictionary<string, List<string>> sAskQAStatuses = new Dictionary<string, List<string>>();
        /// <summary>
        /// Resets the table to a single rule: moving from any status to QA asks for a score.
        /// </summary>
        private static void InitAskQaStatuses()
        {
            sAskQAStatuses.Clear();
            sAskQAStatuses.Add("*", new List<string>());
            sAskQAStatuses["*"].Add(eSubjectStatus.QA.ToString());
        }
        /// <summary>
        /// Looks in the from-status row first, accepting either the exact target or "*" in its
        /// list, and then falls back to the "*" row. InitAskQaStatuses builds only the "*" row, so
        /// the result is true exactly when the target is QA. For example, Pass to QA gives true and
        /// QA to Pass gives false.
        /// </summary>
        public static bool CheckNeedToAskQAScore(eSubjectStatus inFromStatus, eSubjectStatus inToStatus)
        {
            bool result = false;

            if (sAskQAStatuses.ContainsKey(inFromStatus.ToString()))
            {
                if (sAskQAStatuses[inFromStatus.ToString()].Contains(inToStatus.ToString()))
                {
                    result = true;
                }
                else //check if can be done from any status, without checking current
                {
                    result = sAskQAStatuses[inFromStatus.ToString()].Contains("*");
                }
            }
            if (!result && sAskQAStatuses.ContainsKey("*"))
            {
                result = sAskQAStatuses["*"].Contains(inToStatus.ToString());
            }

            return result;
        }

        #endregion Ask QA status

        #region Dates
        public static void SetDatesForResultFilter(IResultFilter ioFilter, DateTimePicker inDtpStart, DateTimePicker inDtpEnd,
            eSubjectExecutionDateColumns inColumFilter)
        {
            // Start is midnight of the chosen start day; end is midnight of the day after the
            // chosen end day, so the whole end day is covered. An end of the 5th at 14:30 becomes
            // the 6th at 00:00. Both values pass through FixDate, and a column value not listed
            // here leaves the filter unchanged.
            switch (inColumFilter)
            {
                case eSubjectExecutionDateColumns.SubmitTime: 
                    ioFilter.SubmitDateStart = FixDate(inDtpStart.Value.Date);
                    ioFilter.SubmitDateEnd = FixDate(inDtpEnd.Value.AddDays(1).Date);
                    break;
                case eSubjectExecutionDateColumns.UploadTime: 
                    ioFilter.UploadDateStart = FixDate(inDtpStart.Value.Date);
                    ioFilter.UploadDateEnd = FixDate(inDtpEnd.Value.AddDays(1).Date);
                    break;
                case eSubjectExecutionDateColumns.VisitStart:
                    ioFilter.VisitStartStart = FixDate(inDtpStart.Value.Date);
                    ioFilter.VisitStartEnd = FixDate(inDtpEnd.Value.AddDays(1).Date);
                    break;
                case eSubjectExecutionDateColumns.VisitEnd:
                    ioFilter.VisitEndStart = FixDate(inDtpStart.Value.Date);
                    ioFilter.VisitEndEnd = FixDate(inDtpEnd.Value.AddDays(1).Date);
                    break;
            }
        }
        public static void SetDefaultDates(DateTimePicker inFirstStart, DateTimePicker inFirstEnd, CheckBox inFirstCheck,
            DateTimePicker inSecondStart, DateTimePicker inSecondEnd, CheckBox inSecondCheck, int inDaysBack,
            eSubjectExecutionDateColumns inFilters, eSubjectExecutionDateColumns inFiltersDefault, 
            out eSubjectExecutionDateColumns outFirst, out eSubjectExecutionDateColumns outSecond)
        {
            // Both ranges end today and start inDaysBack days back. The first two flags found in
            // inFilters, in ascending enum order, label the two check boxes and are returned. A
            // check box and its pickers start checked and enabled only when inFiltersDefault also
            // holds that flag. With fewer than two flags, the missing side stays None, unchecked
            // and disabled.
            inSecondEnd.Value = inFirstEnd.Value = DateTime.Today;
            
            outSecond = outFirst = eSubjectExecutionDateColumns.None;

            DateTime fromTime = DateTime.Today.AddDays(-inDaysBack);
            // Steps back one day at a time while IsWorkingDay is true, that is, while the weekday
            // is listed in CommonSettings.NonWorkingDays. With Saturday and Sunday listed, a
            // Sunday start moves back to the preceding Friday.
            while (GenUtils.IsWorkingDay(fromTime))
            {
                fromTime = fromTime.AddDays(-1);
            }
            
            bool firstCheck = false;
            bool secondCheck = false;

            inSecondStart.Value = inFirstStart.Value = fromTime;
            bool isFirst = true;
            
            foreach (eSubjectExecutionDateColumns item in Enum.GetValues(typeof(eSubjectExecutionDateColumns)))
            {
                if (item != eSubjectExecutionDateColumns.None)
                {
                    if ((inFilters & item) != 0)
                    {
                        if (isFirst)
                        {
                            // Labels are indexed by the flag's bit position: flag 4 gives log2(4)
                            // = 2. Each flag must therefore be a single bit whose position fits
                            // within ColumnDateStrings.
                            inFirstCheck.Text = OperationGridV2.ColumnDateStrings[(int)Math.Log((int)item, 2)];
                            outFirst = item;
                            firstCheck = ((inFiltersDefault & item) != 0);                            
                            isFirst = false;
                        }
                        else
                        {
                            inSecondCheck.Text = OperationGridV2.ColumnDateStrings[(int)Math.Log((int)item, 2)];
                            outSecond = item;
                            secondCheck = ((inFiltersDefault & item) != 0);
                            // Stops after the second flag; any further flags in inFilters are
                            // ignored.
                            break;
                        }
                    }
                }
            }
            inFirstStart.Enabled = inFirstEnd.Enabled = inFirstCheck.Checked = firstCheck;
            inSecondStart.Enabled = inSecondEnd.Enabled = inSecondCheck.Checked = secondCheck;
        }
        #endregion Dates

        #region Form State / Position / Size

        /// <summary>
        /// Reads the stored "width,height" text for the window and parses it with GetSize; a
        /// missing or malformed value gives Size.Empty.
        /// </summary>
        public static Size GetWindowSize(eWindow inWindow)
        {                        
            Size result = Size.Empty;
            string sizeString = (string)RegServices.GetReviewerValue(inWindow.ToString());
            result = GetSize(sizeString);
            return result;
        }

        /// <summary>
        /// Stores the size in the text form that GetSize parses back.
        /// </summary>
        public static void SetWindowSize(eWindow inWindow, Size inWindowSize)
        {
            RegServices.SetReviewerValue(inWindow.ToString(), GetSizeString(inWindowSize));
        }

        public static void SetWindowState(eWindow inWindow, FormWindowState inWindowState)
        {
            RegServices.SetReviewerValue(inWindow.ToString(), inWindowState);
        }

        /// <summary>
        /// Parses the stored value back into a window state by name or by number. A missing value
        /// or a parse failure leaves Normal.
        /// </summary>
        public static FormWindowState GetWindowState(eWindow inWindow)
        {
            FormWindowState result = FormWindowState.Normal; 
            try
            {
                object stateRead = RegServices.GetReviewerValue(inWindow.ToString());
                if (stateRead != null)
                {
                    result = (FormWindowState)Enum.Parse(typeof(FormWindowState), stateRead.ToString());
                }
            }
            catch(Exception x)
            {
                x.ToString();
            }
            return result;
        }
        #endregion Form State / Position / Size

        #region Misc

        /// <summary>
        /// The stored text goes through bool.Parse, so only "True" or "False" in any letter case
        /// succeeds. A null or unparsable value leaves false.
        /// </summary>
        public static bool GetFullRowSelectionMode()
        {
            bool result = false;
            try
            {
                object fullRowSelection = RegServices.GetCommonOperatorConsole(eOperatorConsole.FullRowSelection, true.ToString());
                if (fullRowSelection != null)
                {
                    result = bool.Parse(fullRowSelection.ToString());
                }                
            }
            catch (Exception x)
            {
                x.ToString();
            }
            return result;
        }

        public static void SetFullRowSelectionMode(bool inFullRowSelectionMode)
        {
            RegServices.SetCommonOperatorConsole(eOperatorConsole.FullRowSelection, inFullRowSelectionMode.ToString());     
        }

        /// <summary>
        /// Returns the stored tab index, or 0 when the value is missing or is not an integer.
        /// </summary>
        public static int GetObservationDetailsTab()
        {
            int result = 0;
            try
            {
                object selectedTab = RegServices.GetCommonOperatorConsole(eOperatorConsole.ObservationDetailsTab, 0);
                if (selectedTab != null)
                {
                    result = int.Parse(selectedTab.ToString());
                }
            }
            catch 
            {
            }
            return result;
        }

        public static void SetObservationDetailsTab(int inSelectedTab)
        {
            RegServices.SetCommonOperatorConsole(eOperatorConsole.ObservationDetailsTab, inSelectedTab.ToString());
        }

        /// <summary>
        /// Reads the group-by setting in the same way as GetFullRowSelectionMode: false when the
        /// value is missing or unparsable.
        /// </summary>
        public static bool GetGroupByMode()
        {
            bool result = false;
            try
            {
                object fullRowSelection = RegServices.GetCommonOperatorConsole(eOperatorConsole.GroupByMode, true.ToString());
                if (fullRowSelection != null)
                {
                    result = bool.Parse(fullRowSelection.ToString());
                }
            }
            catch (Exception x)
            {
                x.ToString();
            }
            return result;
        }

        public static void SetGroupByMode(bool inGroupByMode)
        {
            RegServices.SetCommonOperatorConsole(eOperatorConsole.GroupByMode, inGroupByMode.ToString());
        }
        #endregion Misc

        #region Helper Methods

        private static string GetSizeString(Size inSize)
        {
            return String.Format("{0},{1}", inSize.Width, inSize.Height); 
        }

        /// <summary>
        /// Accepts exactly two comma-separated integers; "800,600" gives 800 by 600. A null or
        /// empty string, any other number of parts, or a non-numeric part gives Size.Empty, and the
        /// parse exception is discarded.
        /// </summary>
        private static Size GetSize(string inSizeString)
        {
            Size result = Size.Empty;
            try
            {
                string[] sizes = null;
                int width = -1;
                int height = -1;
                if (inSizeString != null && inSizeString != String.Empty)
                {
                    sizes = inSizeString.Split(new char[] { ',' });
                    if (sizes.Length == 2)
                    {
                        width = Int32.Parse(sizes[0]);
                        height = Int32.Parse(sizes[1]);
                        result = new Size(width, height);
                    }
                }
            }
            catch (Exception x)
            {
                x.ToString();
            }
            return result;
        }

        /// <summary>
        /// Returns true only when the date's weekday appears in CommonSettings.NonWorkingDays. A
        /// null or empty list gives false for every date.
        /// </summary>
        public static bool IsWorkingDay(DateTime inDate)
        {
            bool result = false;
            if (CommonSettings.NonWorkingDays != null && CommonSettings.NonWorkingDays.Length > 0)
            {            
                //Weekends
                foreach (DayOfWeek item in CommonSettings.NonWorkingDays)
                {
                    if (inDate.DayOfWeek == item)
                    {
                        result = true;
                        break;
                    }
                }
            }           
            return result;
        }
        #endregion Helper Methods

        /// <summary>
        /// Only the kind is changed to Local and the clock value is not converted, so 10:00 stays
        /// 10:00 whatever kind it had before.
        /// </summary>
        public static DateTime FixDate(DateTime inDateTime)
        {
            //mandatory fix to print times correctly in grid
            return DateTime.SpecifyKind(inDateTime, DateTimeKind.Local);
        }

        #region Validation
        /// <summary>
        /// A null or empty address passes only when inAllowEmpty is set. Otherwise the address goes
        /// to IsRegEx, which returns false for empty text.
        /// </summary>
        public static bool IsValidEMail(string inEmail, bool inAllowEmpty)
        {
            bool result = false;
            if (inAllowEmpty && string.IsNullOrEmpty(inEmail))
            {
                result = true;
            }
            else
            {
                result = GenUtils.IsRegEx(@"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$", inEmail);
            }
            return result;
        }

        /// <summary>
        /// Builds the pattern on each call and reports whether it matches anywhere in the text.
        /// Null or empty text gives false, and so does an invalid pattern, because the exception is
        /// discarded.
        /// </summary>
        public static bool IsRegEx(string inRegEx, string inText)
        {
            bool result = false;
            try
            {
                System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(inRegEx);
                if (inText != null && inText != String.Empty)
                {
                    System.Text.RegularExpressions.Match m = regEx.Match(inText);
                    if (m.Success)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception x)
            {
                x.ToString();
            }
            return result;
        }
        #endregion Validation

        #region Flags

        /// <summary>
        /// True when any bit of inFlag is set in inFlags, so a multi-bit mask passes when just one
        /// of its bits is present.
        /// </summary>
        public static bool IsFlagSet(int inFlags, int inFlag)
        {
            return (inFlags & inFlag) != 0;
        }

        /// <summary>
        /// Clears the flag's bits first, then sets them again only when inAdd is true. Flags 6
        /// (binary 110) with flag 2 gives 4 when inAdd is false and stays 6 when it is true.
        /// </summary>
        public static void UpdateFlags(ref int ioFlags, int inFlag, bool inAdd)
        {
            ioFlags &= ~inFlag;
            if (inAdd)
            {
                ioFlags = (ioFlags | inFlag);
            }
        }
        #endregion Flags

        #region Status
        /// <summary>
        /// A status not listed keeps the White default.
        /// </summary>
        public static System.Drawing.Color GetTaskStatusColor(eTaskStatus inStatus)
        {            
            System.Drawing.Color result = Color.White;
            switch (inStatus)
            {
                case eTaskStatus.Ready: result = Color.Khaki; break;
                case eTaskStatus.Processing: result = Color.Orange; break;
                case eTaskStatus.Finished: result = Color.LightGreen; break;
                case eTaskStatus.Error: result = Color.Tomato; break;
                case eTaskStatus.CancelApplication: result = Color.Yellow; break;
                case eTaskStatus.Canceled: result = Color.Salmon; break;
                case eTaskStatus.Skipped: result = Color.Silver; break;
            }
            return result;
        }

        /// <summary>
        /// A batch status not listed keeps the White default.
        /// </summary>
        public static System.Drawing.Color GetTaskBatchStatusColor(eTaskBatchStatus inStatus)
        {
            System.Drawing.Color result = Color.White;
            switch (inStatus)
            {
                case eTaskBatchStatus.Pending: result = Color.LightGreen; break;
                case eTaskBatchStatus.Error: result = Color.Tomato; break;
                case eTaskBatchStatus.Finished: result = Color.Silver; break;
            }
            return result;
        }

        /// <summary>
        /// A status not listed keeps the White default.
        /// </summary>
        public static System.Drawing.Color GetSubjectStatusColor(eSubjectStatus inStatus)
        {
            System.Drawing.Color result = Color.White;
            switch (inStatus)
            {
                case eSubjectStatus.Rejected: result = Color.Tomato; break;
                case eSubjectStatus.TechnicalProblem: result = Color.Yellow; break;
                case eSubjectStatus.Pass: result = Color.MediumSeaGreen; break;
                case eSubjectStatus.PrePass: result = Color.SandyBrown; break;
                case eSubjectStatus.Conditional_Pass: result = Color.SandyBrown; break;
                case eSubjectStatus.FutureRelease: result = Color.Salmon; break;
                case eSubjectStatus.QA: result = Color.LightGreen; break;                
                case eSubjectStatus.Check: result = Color.LightGray; break;
                case eSubjectStatus.SURPASS: result = Color.MediumPurple; break;
                case eSubjectStatus.ToBeResurveyed: result = Color.Orange; break;
                // SystemDisqualified falls through and shares Silver with SecondPass.
                case eSubjectStatus.SystemDisqualified:
                case eSubjectStatus.SecondPass: result = Color.Silver; break;
                case eSubjectStatus.Not_Qualified: result = Color.Khaki; break;                
            }
            return result;
        }
        #endregion  Status

        #region Key Pressing

        /// <summary>
        /// Reads the modifier keys at the moment of the call. True only when both Ctrl and Shift
        /// are held, whatever other modifiers are also down.
        /// </summary>
        public static bool IsShiftCtrlDown
        {
            get 
            {
                return ((Control.ModifierKeys & Keys.Control) != 0 && (Control.ModifierKeys & Keys.Shift) != 0);
            }
        }
        #endregion Key Pressing
    }
}
