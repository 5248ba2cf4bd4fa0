/*
 * Reads a table that assigns survey variables to card numbers and column spans, then uses it in
 * two ways: to write axis definition lines for each survey question, and to lay each subject's
 * answers into fixed 80-character card records. The constructor fills mMap (card number to that
 * card's variables), mReverseMap (name to the first Var seen) and the sorted mCards list, and the
 * public methods read these. SetVarAsZeroPadded changes Var state that GetDataForSubject later
 * uses when it writes values. Multi-select rows that carry a Code are grouped under a
 * "QuestionIndex - IterationNumber" key with one SubVarForMultiSelect per answer, and the codes
 * chosen for each column are packed through IntsToAscii. ValidateTable is a separate static check
 * of a table's columns, ranges and overlaps, and GenerateTable builds an empty table with every
 * recognized column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
#region SurveyToGo
using SurveyToGo.Logic;
#endregion SurveyToGo

namespace SurveyToGo.BuiltInProviders
{
    /// <summary>
    /// Built once from a map table and then queried; it has no way to reload or remove entries, so
    /// a changed map needs a new instance.
    /// </summary>
    public class QuantumMap
    {
        #region fields

        /// <summary>
        /// The source table, kept as given; the parsed dictionaries below are what the methods
        /// actually read.
        /// </summary>
        private System.Data.DataTable mData;
        /// <summary>
        /// Card number to the variables placed on that card; GetDataForSubject writes one record
        /// per entry, in mCards order.
        /// </summary>
        private Dictionary<int, VariableMap> mMap;
        /// <summary>
        /// Variable name, or "QuestionIndex - IterationNumber" for coded multi-select groups, to
        /// its Var. When a name repeats across cards, only the first row's Var is kept here.
        /// </summary>
        private Dictionary<string, Var> mReverseMap;

        private Dictionary<string, Var> mMultiSelectVarsByQIdx;
        /// <summary>
        /// Passed to the Question text helpers so headers and answer rows use the requested kind of
        /// text.
        /// </summary>
        private eTextType mTextType;
        /// <summary>
        /// Card numbers in ascending order after construction, so each subject's records come out
        /// sorted by card.
        /// </summary>
        private List<int> mCards;

        /// <summary>
        /// When set, free-text questions and multi-text topic questions are left out of the axis
        /// output.
        /// </summary>
        private bool mDoNotExportText;
        /// <summary>
        /// When set, other-specify variables are left out of the axis output.
        /// </summary>
        private bool mDoNotExpOtherSpec;

        /// <summary>
        /// Format strings of zeros: as ToString formats they left-pad with zeros, so subject id 42
        /// becomes "00042" and card 7 becomes "007".
        /// </summary>
        private static readonly string kZerosForSubId = new string('0', 5);
        private static readonly string kZerosForCard = new string('0', 3);
        /// <summary>
        /// 10 to the power 5, that is 100000; the subject id is taken modulo this so it always fits
        /// the 5-character id field.
        /// </summary>
        private static readonly int kModFactorForSubId = Convert.ToInt32(Math.Pow(10, kSubjectIDMaxChars));


        public const string kVariableNameColumn = "VariableName";//var Name
        public const string kCardNumberColumn = "CardNumber";//cardnumber
        public const string kStartIndexColumn = "StartIndex";//startIndex
        public const string kEndIndexColumn = "EndIndex";//EndIndex

        public const string kQuestionTextColumn = "QuestionText";
        public const string kQuestionIndexColumn = "QuestionIndex";
        public const string kQuestionTypeColumn = "QuestionType";
        public const string kAnswerTextColumn = "AnswerText";
        public const string kTopicTextColumn = "TopicText";
        public const string kIsOtherSpecifyColumn = "IsOtherSpecify";
        public const string kIterationNumColumn = "IterationNumber";

        public const string kCodeColumn = "Code";

        public const string kRangeMinColumn = "RangeMin";
        public const string kRangeMaxColumn = "RangeMax";
        public const string kFlagsColumn = "Flags";

        /// <summary>
        /// Question type names compared exactly and case-sensitively against the QuestionType
        /// column; only these two types may carry multi-select codes.
        /// </summary>
        private const string kMultiSelectTypeString = "eqtMultiSelect";
        private const string kAmericanTypeString = "eqtAmerican";

        #endregion //fields

        #region error strings

        /// <summary>
        /// Each message ends with a newline so ValidateTable can append several into one report.
        /// </summary>
        private const string kErrorMissingColumnFormat = "A column with the name {0} is missing.\n";
        private const string kErrorValueNotNumericOrNotInLimitFormat = "Error at row:{0} - {1} must be a number between {2} and {3}.\n";
        private const string kErrorStartIsBiggerThanEnd = "Error at row:{0} - EndIndex must be larger or equal to StartIndex.\n";
        private const string kErrorRangesOverlap = "Error at row:{0} - the range of indices overlaps another range of indeces for CardNumber:{1}.\n";
        private const string kNoCardsError = "Error: There are no card numbers in the map file";

        private const string kErrorCodeForNotMultiSelect = "Error at row:{0} - MultiSelect Codes can only be entered for MultiSelect or American.\n";
        private const string kErrorMultiSelectHasMissingCodes = "Error at row:{0} - Same multi select question has some answers with codes and some answers without codes.\n";
        private const string kErrorStartIsDifferentThanEndForMultiSelectWithCode = "Error at row:{0} - The StartIndex and EndIndex must be equal in Multi select question with codes.\n";

        protected const string kAdditionalText = "Additional Text";

        private const string kErrorValueNotNumericOrNotInLimitFormatForMultiSelect = "Error at row:{0} - {1} must be a number between {2} and {3} or characters &,-.\n";
        #endregion

        #region max min values

        /// <summary>
        /// Card numbers must fit the 3-character card field, which gives 0 to 999.
        /// </summary>
        private const int kCardMinVal = 0;
        private const int kCardMaxVal = 999;

        /// <summary>
        /// Column positions are 1-based within the 80-character record; columns 1 to 8 hold the
        /// subject id and card number, so mapped data starts at column 9.
        /// </summary>
        private const int kIdxsMinVal = 9;
        private const int kIdxsMaxVal = 80;

        /// <summary>
        /// Single-digit codes; "&amp;" and "-" are accepted besides these and are stored internally
        /// as 12 and 11.
        /// </summary>
        private const int kCodeMinVal = 0;
        private const int kCodeMaxVal = 9;

        #endregion

        #region string spaces

        /// <summary>
        /// Blank template for one card record; GetDataForSubject copies it and overwrites the id,
        /// card and variable columns.
        /// </summary>
        private const string k80Spaces = "                                                                                "; //80 spaces
        #endregion

        #region lengths

        /// <summary>
        /// Width of the subject id field and of the card field; the id width also sets
        /// kModFactorForSubId.
        /// </summary>
        private const int kSubjectIDMaxChars = 5;
        private const int kCardMaxChars = 3;

        #endregion

        #region number strings

        /// <summary>
        /// Number format with no decimals, used to turn an answer's coding into the code text of an
        /// axis row.
        /// </summary>
        private const string kN0 = "n0";

        #endregion

        #region enums
        /// <summary>
        /// Parsed case-insensitively by name from the Flags column; AddN25 makes the axis writer
        /// add an extra n25 row after a plain variable.
        /// </summary>
        [Flags]
        public enum eFlags
        {
            AddN25 = 0x1,
        }
        #endregion //enums


        #region constructors and initialization

        /// <summary>
        /// Throws if the table has no rows or lacks any of VariableName, CardNumber, StartIndex,
        /// EndIndex, QuestionType, IterationNumber or QuestionIndex. Rows with an empty CardNumber
        /// are skipped, and a row whose parsing or insertion throws is dropped without notice, so
        /// ValidateTable is the place where bad rows get reported.
        /// </summary>
        public QuantumMap(System.Data.DataTable inDT, bool inDoNotExpOtherSpec, bool inDoNotExportText, eTextType inTextType)
        {
            mTextType = inTextType;
            mDoNotExportText = inDoNotExportText;
            mDoNotExpOtherSpec = inDoNotExpOtherSpec;

            // Each required column is checked up front so that the thrown message can name what
            // was found.
            bool lHasVarName = (inDT.Columns.IndexOf(kVariableNameColumn) != -1);
            bool lHasCdNum = (inDT.Columns.IndexOf(kCardNumberColumn) != -1);
            bool lHasStrtIdx = (inDT.Columns.IndexOf(kStartIndexColumn) != -1);
            bool lHasEndIdx = (inDT.Columns.IndexOf(kEndIndexColumn) != -1);

            bool lHasQstType = (inDT.Columns.IndexOf(kQuestionTypeColumn) != -1);
            bool lHasIterNum = (inDT.Columns.IndexOf(kIterationNumColumn) != -1);
            bool lHasQstIdx = (inDT.Columns.IndexOf(kQuestionIndexColumn) != -1);

            if ((inDT != null) && inDT.Rows.Count > 0)
            {
                // All seven columns are needed; Code, RangeMin, RangeMax and Flags stay optional
                // and are checked per row.
                if (lHasVarName && lHasCdNum && lHasStrtIdx && lHasEndIdx && lHasQstType && lHasIterNum && lHasQstIdx)
                {

                    mData = inDT;
                    mMap = new Dictionary<int, VariableMap>();
                    mReverseMap = new Dictionary<string, Var>();
                    mCards = new List<int>();

                    mMultiSelectVarsByQIdx = new Dictionary<string, Var>();
                    // Rows are processed in table order, which matters for reverse-map precedence
                    // and for how multi-select groups grow.
                    foreach (System.Data.DataRow lRow in inDT.Rows)
                    {
                        string lCardStr = lRow[kCardNumberColumn].ToString();
                        // An empty card number marks a row that is not placed on any card, such as
                        // a question kept only for reference.
                        if (!String.IsNullOrEmpty(lCardStr))
                        {
                            // Any exception below (non-numeric card or index, duplicate variable
                            // name on one card, bad code) ends work on this row only; a card entry
                            // created before the failure stays in place.
                            try
                            {
                                #region assign stuff in the row to local variables
                                // Strict parsing: a value such as "12a" throws and the row is
                                // dropped by the catch below.
                                int lCard = int.Parse(lCardStr);
                                string lVarName = lRow[kVariableNameColumn].ToString();
                                int lStartIdx = int.Parse(lRow[kStartIndexColumn].ToString());
                                int lEndIdx = int.Parse(lRow[kEndIndexColumn].ToString());
                                #endregion

                                VariableMap lMapForCard;
                                // The first row for a card creates that card's map and records the
                                // card number, so mCards holds each card once.
                                if (!mMap.TryGetValue(lCard, out lMapForCard))
                                {
                                    lMapForCard = new VariableMap(lCard, new Dictionary<string, Var>());
                                    mMap.Add(lCard, lMapForCard);
                                    mCards.Add(lCard);
                                }

                                // A row counts as a coded multi-select only when the Code column
                                // exists, the cell is not empty, and the type is exactly
                                // eqtMultiSelect or eqtAmerican; a code on any other type is
                                // ignored and the row is treated as a plain variable.
                                bool lIsMultiSelectWithCode = (inDT.Columns.IndexOf(kCodeColumn) != -1 && !String.IsNullOrEmpty(lRow[kCodeColumn].ToString()) &&
                                    (String.Compare(lRow[kQuestionTypeColumn].ToString(), kMultiSelectTypeString) == 0 ||
                                     (String.Compare(lRow[kQuestionTypeColumn].ToString(), kAmericanTypeString) == 0)));

                                if (!lIsMultiSelectWithCode)
                                {
                                    // Plain variable: occupies StartIndex to EndIndex on its card
                                    // and is keyed by its own VariableName.
                                    Var lVar = new Var(lVarName, lCard, lStartIdx, lEndIdx);

                                    int lMinPos = inDT.Columns.IndexOf(kRangeMinColumn);
                                    int lMaxPos = inDT.Columns.IndexOf(kRangeMaxColumn);
                                    int lFlagsPos = inDT.Columns.IndexOf(kFlagsColumn);

                                    // A numeric range is applied only when both range columns
                                    // exist and both cells parse; if either one is blank or not
                                    // numeric, the variable keeps HasMinMaxRange false.
                                    if (lMinPos != - 1 && lMaxPos != - 1)
                                    {
                                        int lMinVal = -1;
                                        int lMaxVal = -1;
                                        if (int.TryParse(lRow[lMinPos].ToString(), out lMinVal) && int.TryParse(lRow[lMaxPos].ToString(), out lMaxVal))
                                        {
                                            lVar.HasMinMaxRange = true;
                                            lVar.MinValue = lMinVal;
                                            lVar.MaxValue = lMaxVal;
                                        }
                                    }

                                    // A Flags value that does not parse is ignored and Flags stays
                                    // at its default of no flags.
                                    if (lFlagsPos != - 1)
                                    {
                                        string lFlags = lRow[lFlagsPos].ToString();
                                        if (!String.IsNullOrEmpty(lFlags))
                                        {
                                            try
                                            {
                                                lVar.Flags = (eFlags)Enum.Parse(typeof(eFlags), lFlags, true);
                                            }
                                            catch (Exception exc)
                                            {
                                                exc.ToString();
                                            }
                                        }
                                    }
                                    // Dictionary.Add throws on a duplicate name within one card,
                                    // which drops this row through the outer catch before the
                                    // reverse map is touched.
                                    lMapForCard.Vars.Add(lVarName, lVar);

                                    // The first Var stored under a name wins; later rows with the
                                    // same name on other cards stay reachable only through their
                                    // card's map.
                                    if (!mReverseMap.ContainsKey(lVarName))
                                    {
                                        mReverseMap.Add(lVarName, lVar);
                                    }
                                }
                                else
                                {
                                    // "-" and "&" are stored as 11 and 12 so IntsToAscii can give
                                    // them their own bits, apart from digits 0 to 9.
                                    int lCode = -1;

                                    if (String.Compare(lRow[kCodeColumn].ToString(), "-") == 0)
                                    {
                                        lCode = 11;
                                    }
                                    else if (String.Compare(lRow[kCodeColumn].ToString(), "&") == 0)
                                    {
                                        lCode = 12;
                                    }
                                    else
                                    {
                                        // Any other text must be an integer; otherwise the row is
                                        // dropped by the outer catch.
                                        lCode = int.Parse(lRow[kCodeColumn].ToString());
                                    }

                                    Var lVar;
                                    // Answers of one coded multi-select question share a group Var
                                    // keyed "QuestionIndex - IterationNumber", for example "7 -
                                    // 0", and each answer becomes a sub-variable under its own
                                    // VariableName.
                                    if (!lMapForCard.Vars.TryGetValue(lRow[kQuestionIndexColumn].ToString() + " - " + lRow[kIterationNumColumn].ToString(), out lVar))
                                    {
                                        // The group starts with the first answer's span; the
                                        // branch below widens it as more answers arrive.
                                        lVar = new Var(lRow[kQuestionIndexColumn].ToString() + " - " + lRow[kIterationNumColumn].ToString(), lCard, lStartIdx, lEndIdx);
                                        lVar.SubVars = new Dictionary<string, SubVarForMultiSelect>();
                                        lVar.SubVars.Add(lVarName, new SubVarForMultiSelect(lVarName, lStartIdx, lEndIdx, lCode));
                                        lMapForCard.Vars.Add(lRow[kQuestionIndexColumn].ToString() + " - " + lRow[kIterationNumColumn].ToString(), lVar);
                                    }
                                    else
                                    {
                                        // A second answer with the same VariableName in one group
                                        // throws here and is dropped by the catch.
                                        lVar.SubVars.Add(lVarName, new SubVarForMultiSelect(lVarName, lStartIdx, lEndIdx, lCode));
                                        // The group span is kept as the minimum start and maximum
                                        // end of its members, e.g. answers at columns 20 and 22
                                        // give a group of 20 to 22, three columns wide.
                                        if (lStartIdx < lVar.StartIdx)
                                        {
                                            lVar.StartIdx = lStartIdx;
                                        }
                                        if (lEndIdx > lVar.EndIdx)
                                        {
                                            lVar.EndIdx = lEndIdx;
                                        }
                                    }

                                    // Groups are registered under the same key, so the axis writer
                                    // can find them by question index and iteration.
                                    if (!mReverseMap.ContainsKey(lRow[kQuestionIndexColumn].ToString() + " - " + lRow[kIterationNumColumn].ToString()))
                                    {
                                        mReverseMap.Add(lRow[kQuestionIndexColumn].ToString() + " - " + lRow[kIterationNumColumn].ToString(), lVar);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    // Sorted so that record output follows ascending card number, whatever order
                    // the rows came in.
                    mCards.Sort();
                }
                else
                {
                    // Lists the required columns that were found, not the ones that are missing;
                    // the message text says missing.
                    List<string> lCols = new List<string>();
                    if (lHasVarName)
                    {
                        lCols.Add(kVariableNameColumn);//var Name
                    }
                    if (lHasCdNum)
                    {
                        lCols.Add(kCardNumberColumn);//cardnumber
                    }
                    if (lHasStrtIdx)
                    {
                        lCols.Add(kStartIndexColumn);//startIndex
                    }
                    if (lHasEndIdx)
                    {
                        lCols.Add(kEndIndexColumn);//EndIndex
                    }
                    if (lHasQstType)
                    {
                        lCols.Add(kQuestionTypeColumn);
                    }
                    if (lHasIterNum)
                    {
                        lCols.Add(kIterationNumColumn);
                    }
                    if (lHasQstIdx)
                    {
                        lCols.Add(kQuestionIndexColumn);
                    }

                    throw new Exception("Map file is missing columns: " + String.Join(",", lCols.ToArray()));
                }
            }
            else
            {
                // Also reached when the table has columns but no rows.
                throw new Exception("Map file is EMPTY");
            }
        }

        /// <summary>
        /// Every column is added with no type argument, so each holds strings; the order here is
        /// the column order of the blank map table.
        /// </summary>
        public static System.Data.DataTable GenerateTable()
        {
            System.Data.DataTable lRet = new System.Data.DataTable();

            lRet.Columns.Add(kQuestionIndexColumn);
            lRet.Columns.Add(kQuestionTypeColumn);
            lRet.Columns.Add(kQuestionTextColumn);
            lRet.Columns.Add(kTopicTextColumn);
            lRet.Columns.Add(kAnswerTextColumn);
            lRet.Columns.Add(kIsOtherSpecifyColumn);
            lRet.Columns.Add(kIterationNumColumn);

            lRet.Columns.Add(kVariableNameColumn);//var Name
            lRet.Columns.Add(kCardNumberColumn);//cardnumber
            lRet.Columns.Add(kStartIndexColumn);//startIndex
            lRet.Columns.Add(kEndIndexColumn);//EndIndex
            lRet.Columns.Add(kCodeColumn);

            lRet.Columns.Add(kRangeMinColumn);
            lRet.Columns.Add(kRangeMaxColumn);
            lRet.Columns.Add(kFlagsColumn);
            return lRet;
        }

        /// <summary>
        /// Case-insensitive match on "TRUE", "1" or "YES"; anything else, including an empty
        /// string, reads as false.
        /// </summary>
        private static bool GetIsTrueFromString(string inStr)
        {
            return ((String.Compare(inStr, "TRUE", true) == 0) ||
                    (String.Compare(inStr, "1", true) == 0) ||
                    (String.Compare(inStr, "YES", true) == 0));
        }

        #endregion   //constructors and initialization

        #region public methods

        /// <summary>
        /// Names not present in the reverse map are ignored. The flag makes GetDataForSubject
        /// right-align the value and fill the gap with '0'.
        /// </summary>
        public void SetVarAsZeroPadded(string inVarNam)
        {
            Var lRes = null;
            if (mReverseMap.TryGetValue(inVarNam, out lRes))
            {
                lRes.IsPadWithZeros = true;
            }
        }

        /// <summary>
        /// Returns the width in columns of a mapped variable or group, or -1 when the name is not
        /// mapped.
        /// </summary>
        public int GetAllocationSizeForVarName(string inVarNam)
        {
            int lRet = -1;
            Var lRes = null;
            if (mReverseMap.TryGetValue(inVarNam, out lRes))
            {
                // Both ends are inclusive, so StartIdx 10 and EndIdx 14 give 5.
                lRet = lRes.EndIdx - lRes.StartIdx + 1;                
            }
            return lRet;
        }

        #region validation

        /// <summary>
        /// Collects one message per missing required column instead of stopping at the first.
        /// QuestionIndex, VariableName, CardNumber, StartIndex, EndIndex, IterationNumber and
        /// QuestionType are checked; IsOtherSpecify is not checked here but is read per row later.
        /// </summary>
        private static bool ValidateTableColumns(System.Data.DataTable inDT, out string outError)
        {
            bool lRet = true;
            outError = string.Empty;

            if (inDT.Columns.IndexOf(kQuestionIndexColumn) == -1)
            {
                outError += string.Format(kErrorMissingColumnFormat, kQuestionIndexColumn);
                lRet = false;
            }
            if (inDT.Columns.IndexOf(kVariableNameColumn) == -1)
            {
                outError += string.Format(kErrorMissingColumnFormat, kVariableNameColumn);
                lRet = false;
            }
            if (inDT.Columns.IndexOf(kCardNumberColumn) == -1)
            {
                outError += string.Format(kErrorMissingColumnFormat, kCardNumberColumn);
                lRet = false;
            }
            if (inDT.Columns.IndexOf(kStartIndexColumn) == -1)
            {
                outError += string.Format(kErrorMissingColumnFormat, kStartIndexColumn);
                lRet = false;
            }
            if (inDT.Columns.IndexOf(kEndIndexColumn) == -1)
            {
                outError += string.Format(kErrorMissingColumnFormat, kEndIndexColumn);
                lRet = false;
            }
            if (inDT.Columns.IndexOf(kIterationNumColumn) == -1)
            {
                outError += string.Format(kErrorMissingColumnFormat, kIterationNumColumn);
                lRet = false;
            }
            if (inDT.Columns.IndexOf(kQuestionTypeColumn) == -1)
            {
                outError += string.Format(kErrorMissingColumnFormat, kQuestionTypeColumn);
                lRet = false;
            }

            return lRet;
        }

        #endregion //validation

        #region GetDataForAxisFile

        /// <summary>
        /// Returns one char array per output line. Each question, topic or other-specify variable
        /// that the map can place becomes a header block and its answer rows followed by an empty
        /// line; items that are not mapped add nothing.
        /// </summary>
        public List<char[]> GetDataForAxisFile(Survey inSurvey)
        {
            List<char[]> lRet = new List<char[]>();



            foreach (QuestionInfo lQuestInf in inSurvey.GetAllQuestions())
            {
                // Topic questions are written one block per topic, each keyed by that topic's
                // variable name.
                if (lQuestInf.Question.IsTopicsQuestion)
                {
                    // With mDoNotExportText set, a multi-text question loses all of its topic
                    // blocks, while other topic questions are still written.
                    if (!((lQuestInf.Question.QuestionType == eQuestionType.eqtMultiText) && mDoNotExportText))
                    {
                        foreach (Topic lTop in lQuestInf.Question.Topics)
                        {
                            AddQuestionOrTopicOrOtherSpecToCharList(lRet, FixVarNameWithIter(lQuestInf, lTop.VariableName), true, false, lQuestInf, lTop);
                        }
                    }
                }
                else if (!((lQuestInf.Question.QuestionType == eQuestionType.eqtFreeText) && (mDoNotExportText)))
                {
                    // Non-topic questions are written under the question's own variable name,
                    // except free text when mDoNotExportText is set.
                    AddQuestionOrTopicOrOtherSpecToCharList(lRet, FixVarNameWithIter(lQuestInf, lQuestInf.Question.VariableName), false, false, lQuestInf, null);
                }

                // An other-specify block is added after the main one, under its own variable name
                // and marked with the additional-text suffix.
                if ((!mDoNotExpOtherSpec) && lQuestInf.Question.HasOtherSpecify)
                {
                    AddQuestionOrTopicOrOtherSpecToCharList(lRet, FixVarNameWithIter(lQuestInf, lQuestInf.Question.OtherSpecVarName), false, true, lQuestInf, null);
                }
            }

            return lRet;
        }

        private string FixVarNameWithIter(QuestionInfo inQf, string inVarName)
        {
            string lRet = inVarName;

            // Iterated questions are looked up under the iteration prefix plus "_" plus the
            // variable name, matching how the map names them; a plain chapter inside an
            // iteration takes the prefix of its nearest iterated chapter. A negative iteration
            // means the question is not iterated.
            if(inQf.Iteration >= 0)
            {
                lRet = ResultsExporter.GetIterationNameForVariableGeneral(inQf.Chapter.GetIterationChapter(), inQf.Iteration) + "_" + inVarName;
            }

            return lRet;
        }

        /// <summary>
        /// Writes the block header: an "l" line with the key, a "ttl" title, an "n23" text line, an
        /// include line, and an "n03" line unless the question's own variable has a numeric range.
        /// </summary>
        void AddQuestionHeaderToCharList(List<char[]> ioLst, string inKey, bool inIsTopic, bool inIsOtherSpec, QuestionInfo inQuestionInf, Topic inTopic)
        {
            string lQ1 = "l " + inKey;
            ioLst.Add(lQ1.ToCharArray());

            // The question text is the same for every topic and for the other-specify block; the
            // suffixes below tell them apart.
            string lQstTxt = Question.GetQuestionText(mTextType, inQuestionInf.Question, inQuestionInf.Iteration);

            string lTopicTxt = String.Empty;
            if (inIsTopic && (inTopic != null))
            {
                lTopicTxt = Question.GetTopicText(mTextType, inTopic);
            }

            // Example: question "Brand" with topic "Price" gives "Brand - Price"; an other-specify
            // block then appends " - Additional Text".
            string lBothTxts = inIsTopic ? lQstTxt + " - " + lTopicTxt : lQstTxt;

            if (inIsOtherSpec)
            {
                lBothTxts += " - " + kAdditionalText;
            }

            // Iteration is shown 1-based, so iteration 0 appears as "Iteration 1".
            if (inQuestionInf.Iteration >= 0)
            {
                int lIter = inQuestionInf.Iteration + 1;
                lBothTxts += " - Iteration " + lIter;
            }
            // Texts are cut to 155 characters before being used in both the ttl and n23 lines.
            if (lBothTxts.Length > 155)
            {
                lBothTxts = lBothTxts.Substring(0, 155);
            }
            string lTtl = "ttl " + lBothTxts;
            ioLst.Add(lTtl.ToCharArray());

            //Question text 
            string lQTit = "n23" + lBothTxts + ";norow";
            ioLst.Add(lQTit.ToCharArray());

            // The same fixed include line is written into every block.
            ioLst.Add("*include ..\\standard\\layout".ToCharArray());

            // The lookup uses the question's own VariableName, not the key of this block, so for
            // topic or iterated keys the n03 line depends on the base question's mapping.
            Var lVar = null;
            if ((mReverseMap.TryGetValue(inQuestionInf.Question.VariableName, out lVar)) && lVar.HasMinMaxRange)
            {
                return;
            }

            ioLst.Add("n03".ToCharArray());
        }

        /// <summary>
        /// Emits an axis block when the key itself is mapped. Otherwise, numeric, American and
        /// multi-select questions fall back to per-answer variables, and then to the multi-select
        /// group. No line is written when none of these is found.
        /// </summary>
        void AddQuestionOrTopicOrOtherSpecToCharList(List<char[]> ioLst, string inKey, bool inIsTopic, bool inIsOtherSpec, QuestionInfo inQuestionInf, Topic inTopic)
        {
            Var lVar = null;
            if (mReverseMap.TryGetValue(inKey, out lVar))
            {
                AddQuestionHeaderToCharList(ioLst, inKey, inIsTopic, inIsOtherSpec, inQuestionInf, inTopic);

                // For yes/no, multi-select and American questions that are mapped directly, one
                // row is written per answer, all sharing the variable's span and told apart by the
                // answer's coding.
                if (!inIsOtherSpec &&
                    ((inQuestionInf.Question.QuestionType == eQuestionType.eqtYesNo) ||
                      (inQuestionInf.Question.QuestionType == eQuestionType.eqtMultiSelect) ||
                      (inQuestionInf.Question.QuestionType == eQuestionType.eqtAmerican)))
                {
                    // A one-column span takes the quoted single-column form in GetAnsRowForAxis; a
                    // wider span takes the range with ".eq.".
                    bool lOnlyOneCharAlloc = (lVar.StartIdx == lVar.EndIdx);
                    foreach (Answer lAns in inQuestionInf.Question.Answers)
                    {

                        string lAnsText = Question.GetAnswerText(mTextType, lAns, string.Empty, false);

                        // Answers whose text starts with "@@" or "@-@" are left out.
                        if (GetIsStringOKForExport(lAnsText))
                        {
                            // Start and end are formatted with at least two digits, so card 1,
                            // columns 9 to 10 give "109" and "110".
                            string lAnsForAx = GetAnsRowForAxis(lOnlyOneCharAlloc, lAnsText,
                                lVar.Card.ToString(), lVar.StartIdx.ToString("00"), lVar.EndIdx.ToString("00"), lAns.Coding.ToString(kN0), lVar);
                            ioLst.Add(lAnsForAx.ToCharArray());
                        }
                    }
                }
                else
                {
                    // Other types and other-specify blocks get a single row with no answer text or
                    // code; a ranged variable gives a "val" row instead.
                    bool lOnlyOneCharAlloc = (lVar.StartIdx == lVar.EndIdx);
                    string lAnsForAx = GetAnsRowForAxis(lOnlyOneCharAlloc, String.Empty,
                        lVar.Card.ToString(), lVar.StartIdx.ToString("00"), lVar.EndIdx.ToString("00"), String.Empty, lVar);
                    ioLst.Add(lAnsForAx.ToCharArray());

                    // AddN25 adds an extra n25 row over the same span right after the main row.
                    if ((lVar.Flags & eFlags.AddN25) != 0)
                    {
                        string lN25 = GetN25Row(lOnlyOneCharAlloc, lVar.Card.ToString(), lVar.StartIdx.ToString("00"), lVar.EndIdx.ToString("00"));
                        ioLst.Add(lN25.ToCharArray());
                    }
                }
                // An empty line closes each block.
                ioLst.Add("".ToCharArray());
            }
            else if (inQuestionInf.Question.QuestionType == eQuestionType.eqtNumeric ||
                     ((inQuestionInf.Question.QuestionType == eQuestionType.eqtAmerican || inQuestionInf.Question.QuestionType == eQuestionType.eqtMultiSelect) && !inIsOtherSpec))
            {
                // When the key itself is not mapped, numeric questions, and American or
                // multi-select questions outside other-specify, are tried first through per-answer
                // variables and then through a coded multi-select group.
                Var lMultiVar = null;
                bool lIsGood = false;
                // One mapped answer is enough to write a header; answers without a mapping are
                // skipped in the loop below.
                foreach (Answer lAns in inQuestionInf.Question.Answers)
                {
                    if (mReverseMap.ContainsKey(FixVarNameWithIter(inQuestionInf, lAns.VariableName)))
                    {
                        lIsGood = true;
                        break;
                    }
                }

                if (lIsGood)
                {
                    AddQuestionHeaderToCharList(ioLst, inKey, inIsTopic, inIsOtherSpec, inQuestionInf, inTopic);
                    foreach (Answer lAns in inQuestionInf.Question.Answers)
                    {
                        Var lVarSing = null;
                        // Answer variable names are adjusted for iteration the same way as
                        // question keys, so the map must use the prefixed names for iterated
                        // questions.
                        if (mReverseMap.TryGetValue(FixVarNameWithIter(inQuestionInf, lAns.VariableName), out lVarSing))
                        {
                            string lAnsText = Question.GetAnswerText(mTextType, lAns, string.Empty, false);

                            // Each answer here has its own span, and "1" is used as the code for
                            // every answer row.
                            if (GetIsStringOKForExport(lAnsText))
                            {
                                bool lOnlyOneCharAlloc = (lVarSing.StartIdx == lVarSing.EndIdx);

                                string lAnsForAx = GetAnsRowForAxis(lOnlyOneCharAlloc, lAnsText,
                                    lVarSing.Card.ToString(), lVarSing.StartIdx.ToString("00"), lVarSing.EndIdx.ToString("00"), "1", lVar);
                                ioLst.Add(lAnsForAx.ToCharArray());
                            }
                        }
                    }
                    ioLst.Add("".ToCharArray());
                }
                else if ((mReverseMap.TryGetValue((inQuestionInf.Question.mIdx + 1).ToString() + " - " + inQuestionInf.Iteration.ToString(), out lMultiVar)))//multi select
                {
                    // The group key is built from mIdx plus one and the iteration, so the map's
                    // QuestionIndex must hold that value; e.g. mIdx 6 at iteration 0 looks up "7 -
                    // 0".
                    AddQuestionHeaderToCharList(ioLst, inKey, inIsTopic, inIsOtherSpec, inQuestionInf, inTopic);
                    // A group with no sub-variables gets a header but no answer rows and no
                    // closing empty line.
                    if (lMultiVar.SubVars != null && lMultiVar.SubVars.Count > 0)
                    {
                        foreach (Answer lAns in inQuestionInf.Question.Answers)
                        {
                            SubVarForMultiSelect lSubVar;
                            // Sub-variables are keyed by the map's VariableName, so a match needs
                            // the iteration-adjusted answer name to equal that cell.
                            if (lMultiVar.SubVars.TryGetValue(FixVarNameWithIter(inQuestionInf, lAns.VariableName), out lSubVar))
                            {
                                string lAnsText = Question.GetAnswerText(mTextType, lAns, string.Empty, false);

                                if (GetIsStringOKForExport(lAnsText))
                                {
                                    bool lOnlyOneCharAlloc = (lSubVar.StartIdx == lSubVar.EndIdx);
                                    string lCodeStr = string.Empty;
                                    // 12 and 11 turn back into the "&" and "-" the map used;
                                    // digits print as themselves.
                                    if (lSubVar.Code == 12)
                                    {
                                        lCodeStr = "&";
                                    }
                                    else if (lSubVar.Code == 11)
                                    {
                                        lCodeStr = "-";
                                    }
                                    else
                                    {
                                        lCodeStr = lSubVar.Code.ToString();
                                    }
                                    // The card comes from the group while the columns come from
                                    // the sub-variable, which validation requires to be a single
                                    // column.
                                    string lAnsForAx = GetAnsRowForAxis(lOnlyOneCharAlloc, lAnsText,
                                        lMultiVar.Card.ToString(), lSubVar.StartIdx.ToString("00"), lSubVar.EndIdx.ToString("00"), lCodeStr, lVar);
                                    ioLst.Add(lAnsForAx.ToCharArray());
                                }
                            }
                        }
                        // Only groups with sub-variables end with an empty line.
                        ioLst.Add("".ToCharArray());
                    }
                }
            }
        }
        #endregion //GetDataForAxisFile

        #region GetAnsRowForAxis - return: n01[an shwr]; c=c[card][Startindx],[card][endindx].eq.Code for example:  n01yellow;c=c[10,0001 or 11 ]..eq.1 (if 10 -then Start!=end)
        /// <summary>
        /// Builds one answer row. A ranged Var gives "val
        /// c(&lt;card&gt;&lt;start&gt;,&lt;card&gt;&lt;end&gt;);i;&lt;min&gt;-&lt;max&gt;", or "val
        /// c&lt;card&gt;&lt;start&gt;;i;..." for one column; otherwise
        /// "n01&lt;text&gt;;c=c(&lt;card&gt;&lt;start&gt;,&lt;card&gt;&lt;end&gt;).eq.&lt;code&gt;"
        /// or "n01&lt;text&gt;;c=c&lt;card&gt;&lt;start&gt;'&lt;code&gt;'".
        /// </summary>
        private static string GetAnsRowForAxis(bool inOnlyOneCharAlloc, string inAnsText, string inCard, string inStart, string inEnd, string inCode, Var inVar)
        {
            string lRet = string.Empty;
            // A Var with a numeric range gets the same val row whatever the text and code are,
            // which are not used on this path.
            if ((inVar != null) && inVar.HasMinMaxRange)
            {
                string lRangeAnsForAx;
                if (!inOnlyOneCharAlloc)
                {
                    // Example: card 1, columns 12 to 13, range 1 to 10 gives "val
                    // c(112,113);i;1-10".
                    lRangeAnsForAx = "val c(" + inCard + inStart + "," + inCard + inEnd + ");i;" + inVar.MinValue + "-" + inVar.MaxValue;
                }
                else
                {
                    lRangeAnsForAx = "val c" + inCard + inStart + ";i;" + inVar.MinValue + "-" + inVar.MaxValue;
                }

                lRet = lRangeAnsForAx;
            }
            else
            {
                string lAnsForAx;
                if (!inOnlyOneCharAlloc)
                {
                    // Example: text "Yes", card 1, columns 12 to 13, code 2 gives
                    // "n01Yes;c=c(112,113).eq.2".
                    lAnsForAx = "n01" + inAnsText + ";c=c(" + inCard + inStart + "," + inCard + inEnd + ").eq." + inCode;
                }
                else
                {
                    // Example: text "Yes", card 1, column 12, code 2 gives "n01Yes;c=c112'2'".
                    lAnsForAx = "n01" + inAnsText + ";c=c" + inCard + inStart + "'" + inCode + "'";
                }
                lRet = lAnsForAx;
            }
            return lRet;
        }
        #endregion //GetAnsRowForAxis

        #region GetN25Row - returns:  n25;inc = c(card[StartIdx],card[EndIdx])

        /// <summary>
        /// Same column addressing as GetAnsRowForAxis; e.g. card 1, columns 12 to 13 give
        /// "n25;inc=c(112,113)", and column 12 alone gives "n25;inc=c112".
        /// </summary>
        static string GetN25Row(bool inOnlyOneCharAlloc, string inCard, string inStart, string inEnd)
        {
            if (!inOnlyOneCharAlloc)
            {
                return "n25;inc=c(" + inCard + inStart + "," + inCard + inEnd + ")";
            }
            else
            {
                return "n25;inc=c" + inCard + inStart;
            }
        }
        #endregion //GetN25Row

        #region GetIsStringOKForExport
        /// <summary>
        /// False when the text starts with "@@" or "@-@"; the axis writer uses it to leave such
        /// answers out.
        /// </summary>
        public static bool GetIsStringOKForExport(string inStr)
        {
            return (!inStr.StartsWith("@@") && !inStr.StartsWith("@-@"));
        }
        #endregion //GetIsStringOKForExport

        /// <summary>
        /// Builds one record per mapped card, in ascending card order, even when the subject has no
        /// values for it. Columns 1 to 5 hold the subject id, 6 to 8 the card number, and each
        /// variable's value goes into its own span; coded multi-select groups may add an extra tail
        /// after the 80 characters.
        /// </summary>
        public List<char[]> GetDataForSubject(Dictionary<string, string> inDicVals, int inSubjectID)
        {
            List<char[]> lRet = new List<char[]>();

            // Example: subject 1234567 gives 34567, and subject 42 gives "00042".
            int lMod = inSubjectID % kModFactorForSubId;
            string lSubId = lMod.ToString(kZerosForSubId);

            foreach (int lCardNum in mCards)
            {
                // A fresh copy of the blank template for each card, so one card's values never
                // leak into another.
                char[] lArr = k80Spaces.ToCharArray();
                string lCard = lCardNum.ToString(kZerosForCard);

                #region copy subject id and card num into lArr variable
                // The id string is always 5 characters after the modulo and zero-padding, so
                // indexes 0 to 4 are filled.
                for (int lIdx = 0; lIdx < 5; lIdx++) //GetDataForSubject
                {
                    lArr[lIdx] = lSubId[lIdx];
                }

                // Indexes 5 to 7 take the 3-digit card, e.g. card 7 fills them with "007".
                for (int lIdx = 5; lIdx < 8; lIdx++) //GetDataForSubject
                {
                    lArr[lIdx] = lCard[lIdx - 5];
                }
                #endregion //copy subject id and card num into lArr variable

                VariableMap lMapForCurrCard = mMap[lCardNum];

                #region go over all vars for current card and copy their value in the right place in the lArr variable
                StringBuilder lStarsDesc = new StringBuilder();
                foreach (Var lVar in lMapForCurrCard.Vars.Values)
                {
                    string lVal = string.Empty;
                    bool lGotIt = false;
                    // Groups with sub-variables build their value from the selected answers; every
                    // other Var is looked up by its name in the subject's values.
                    if (lVar.SubVars != null && lVar.SubVars.Count > 0)
                    {
                        lGotIt = true;
                        lVal = GetValueFromMultiSelectVar(lVar, inDicVals, lStarsDesc);
                    }
                    else
                        if (inDicVals.TryGetValue(lVar.VariableName, out lVal))
                        {
                            lGotIt = true;
                        }

                    // A missing or empty value leaves the span as spaces.
                    if (lGotIt && !String.IsNullOrEmpty(lVal))
                    {
                        // Map positions are 1-based, so column 10 is array index 9.
                        int lStartPos = lVar.StartIdx - 1;
                        int lEndPos = lVar.EndIdx - 1;

                        // With zero padding the value is right-aligned: span 10 to 14 and value
                        // "42" give "00042". Without it the value starts at the left of the span,
                        // giving "42" followed by three spaces.
                        int lStartToPadWith = lEndPos - lVal.Length + 1;
                        if (!lVar.IsPadWithZeros)
                        {
                            lStartToPadWith = lStartPos;
                        }

                        // A value longer than the span is cut to fit: with padding the rightmost
                        // characters remain ("1234567" in 5 columns gives "34567"), without
                        // padding the leftmost ("12345").
                        for (int lIdx = lStartPos; lIdx <= lEndPos; lIdx++)
                        {
                            if (lIdx < lStartToPadWith)
                            {
                                lArr[lIdx] = '0';
                            }
                            else if (lVal.Length >= (lIdx - lStartToPadWith + 1))
                            {
                                lArr[lIdx] = lVal[lIdx - lStartToPadWith];
                            }
                        }
                    }
                }
                #endregion //go over all vars for current card and copy their value in the right place in the lArr variable


                #region add the star desription to the lArray
                // The star descriptions of all groups on this card are appended after the 80
                // columns, behind one separator character of code 127, so such a record is longer
                // than 80.
                string lStarString = lStarsDesc.ToString();
                if (!String.IsNullOrEmpty(lStarString))
                {
                    char[] lBytesToAdd = lStarString.ToCharArray();
                    // One slot more than the two parts, for the separator.
                    char[] lHelper = new char[lArr.Length + lBytesToAdd.Length + 1];

                    for (int i = 0; i < lArr.Length; i++) //GetDataForSubject
                    {
                        lHelper[i] = lArr[i];
                    }
                    lHelper[lArr.Length] = (char)(Byte.Parse("127"));

                    for (int i = 0; i < lBytesToAdd.Length; i++) //GetDataForSubject
                    {
                        lHelper[lArr.Length + 1 + i] = lBytesToAdd[i];
                    }
                    lArr = lHelper;
                }
                #endregion //add the star desription to the lArray

                // The list keeps one array per card in mCards order.
                lRet.Add(lArr);
            }
            return lRet;
        }


        #region class IntsToAscii
        /// <summary>
        /// Collects the codes chosen in one record column and turns them into a single character.
        /// Each code sets one bit; one bit gives that code's character, several bits give '*', plus
        /// a two-character description of the bit pattern.
        /// </summary>
        private class IntsToAscii
        {
            /// <summary>
            /// Bit set of chosen codes: code 0 is bit 9 and code 9 is bit 0, "-" (11) is bit 10 and
            /// "&amp;" (12) is bit 11.
            /// </summary>
            int mInt;

            /// <summary>
            /// Characters 64 and up encode the upper bits (bits 6 and above) of the set.
            /// </summary>
            int FirstVal
            {
                get
                {
                    return (64 + (mInt >> 6));
                }
            }

            /// <summary>
            /// Characters 64 and up encode the low six bits (0 to 5) of the set.
            /// </summary>
            int SecondVal
            {
                get
                {
                    return (64 + (mInt & ((1 << 6) - 1)));
                }
            }

            /// <summary>
            /// Adds one code's bit by summation, e.g. code 3 adds 2^6 = 64 and code 11 adds 2^10 =
            /// 1024.
            /// </summary>
            public void Add(int inInt)
            {
                if (inInt >= 11)
                {
                    mInt += (int)Math.Pow(2, inInt - 1);
                }
                else
                {
                    mInt += (int)Math.Pow(2, 9 - inInt);
                }
            }

            /// <summary>
            /// Space for no codes, the code's own character for exactly one, and '*' for more than
            /// one.
            /// </summary>
            public char Value
            {
                get
                {
                    char lRet = (char)0;
                    if (mInt == 0)
                    {
                        lRet = ' ';
                    }
                    //is a power of 2 (and not zero)
                    else if ((mInt != 0) && (((mInt) & (mInt - 1)) == 0))
                    {
                        // Recovers the bit number of a single set bit; bits 11 and 10 map back to
                        // '&' and '-', and bit b below 10 maps to digit 9 - b.
                        int lMinusLog = (int)(Math.Log(mInt, 2));
                        if (lMinusLog == 11)
                        {
                            lRet = '&';
                        }
                        else if (lMinusLog == 10)
                        {
                            lRet = '-';
                        }
                        else
                        {
                            // Example: bit 6 (value 64) gives 9 - 6 = 3, the code that was added.
                            string lStr = (9 - lMinusLog).ToString();
                            lRet = lStr.ToCharArray()[0];
                        }
                    }
                    else//* - star
                    {
                        lRet = '*';
                    }
                    return lRet;
                }
            }

            /// <summary>
            /// True when more than one bit is set, the same test Value uses to choose '*'.
            /// </summary>
            public bool IsStar
            {
                get
                {
                    return (mInt != 0) && (((mInt) & (mInt - 1)) != 0);
                }
            }

            /// <summary>
            /// Two characters, 64 plus the upper bits and 64 plus the low six bits, or empty when
            /// not a star. Example: codes 1 and 2 set bits 8 and 7 (256 + 128 = 384); 384 &gt;&gt;
            /// 6 = 6 gives 'F' and 384 &amp; 63 = 0 gives '@', so "F@".
            /// </summary>
            public string AsciiCodeForStar
            {
                get
                {
                    string lRet = string.Empty;
                    if (IsStar)
                    {
                        char[] lChars = { (char)(FirstVal), (char)(SecondVal) };
                        lRet = new string(lChars);

                    }
                    return lRet;
                }
            }
        }
        #endregion //class IntsToAscii

        #region class Var
        /// <summary>
        /// One placed entry from the map: a name, a card and an inclusive 1-based column span, with
        /// an optional numeric range, flags and zero-padding flag. When SubVars is set it is a
        /// coded multi-select group and its span covers all its members.
        /// </summary>
        private class Var
        {
            string mVariableName;
            bool mHasMinMaxRange = false; //property: HasMinMaxRange
            int mMinValue; //property: MinValue
            int mMaxValue; //property: MaxValue
            eFlags mFlags;
            Dictionary<string, SubVarForMultiSelect> mSubVars;
            int mStartIdx;
            int mEndIdx;
            bool mIsPadWithZeros; //property: IsPadWithZeros
            int mCard; //property :Card

            public string VariableName
            {
                get { return mVariableName; }
            }

            public bool HasMinMaxRange
            {
                get { return mHasMinMaxRange; }
                set { mHasMinMaxRange = value; }
            }

            public int MinValue
            {
                get { return mMinValue; }
                set { mMinValue = value; }
            }

            public int MaxValue
            {
                get { return mMaxValue; }
                set { mMaxValue = value; }
            }

            public eFlags Flags
            {
                get { return mFlags; }
                set { mFlags = value; }
            }

            public Dictionary<string, SubVarForMultiSelect> SubVars
            {
                get { return mSubVars; }
                set { mSubVars = value; }
            }

            public int StartIdx
            {
                get { return mStartIdx; }
                set { mStartIdx = value; }
            }

            public int EndIdx
            {
                get { return mEndIdx; }
                set { mEndIdx = value; }
            }

            public bool IsPadWithZeros
            {
                get { return mIsPadWithZeros; }
                set { mIsPadWithZeros = value; }
            }

            public int Card
            {
                get { return mCard; }
            }

            /// <summary>
            /// The card and name are fixed after construction; span, range, flags and sub-variables
            /// can be set later by the constructor of QuantumMap.
            /// </summary>
            public Var(string inVarName, int inCard, int inStartIdx, int inEndIdx)
            {
                mVariableName = inVarName;
                mCard = inCard;
                mStartIdx = inStartIdx;
                mEndIdx = inEndIdx;
            }
        }
        #endregion //class Var

        #region class SubVarForMultiSelect - to optimize allocation for multi select
        /// <summary>
        /// One answer inside a coded multi-select group: the subject value name to read, the
        /// answer's column and the code to write there when it is chosen.
        /// </summary>
        private class SubVarForMultiSelect
        {
            string mSubVarName;
            int mStartIdx;
            int mEndIdx;
            int mCode; //property: Code

            public string SubVarName
            {
                get
                {
                    return mSubVarName;
                }
            }

            public int StartIdx
            {
                get
                {
                    return mStartIdx;
                }
            }

            public int EndIdx
            {
                get
                {
                    return mEndIdx;
                }
            }

            public int Code
            {
                get
                {
                    return mCode;
                }
            }

            public SubVarForMultiSelect(string inVarName, int inStartIdx, int inEndIdx, int inCode)
            {
                mSubVarName = inVarName;
                mStartIdx = inStartIdx;
                mEndIdx = inEndIdx;
                mCode = inCode;
            }
        }
        #endregion //class SubVarForMultiSelect - to optimize allocation for multi select

        #region class VariableMap
        /// <summary>
        /// All variables placed on one card, keyed by name, or by "QuestionIndex - IterationNumber"
        /// for groups.
        /// </summary>
        private class VariableMap
        {
            int mCardNum;
            Dictionary<string, Var> mVars;

            public int CardNum
            {
                get
                {
                    return mCardNum;
                }
            }

            public Dictionary<string, Var> Vars
            {
                get
                {
                    return mVars;
                }
                set
                {
                    mVars = value;
                }
            }

            public VariableMap(int inCardNum, Dictionary<string, Var> inVars)
            {
                mCardNum = inCardNum;
                mVars = inVars;
            }

        #endregion //class VariableMap
        }

        /// <summary>
        /// Builds a group's text, one character per column of the group's span. Answers whose
        /// subject value is exactly "1" add their code to their column, and the description of
        /// every column with more than one code is appended to ioStarsDescription, in column order.
        /// </summary>
        private string GetValueFromMultiSelectVar(Var inVar, Dictionary<string, string> inDicVals, StringBuilder ioStarsDescription)
        {
            string lRet = string.Empty;
            if (inVar.SubVars != null && inVar.SubVars.Count > 0)
            {
                // One collector per column of the group, e.g. a group spanning 20 to 22 gets
                // three.
                IntsToAscii[] lArrayToWork = new IntsToAscii[inVar.EndIdx - inVar.StartIdx + 1];
                for (int lSubVarIdx = 0; lSubVarIdx < lArrayToWork.Length; lSubVarIdx++)
                {
                    lArrayToWork[lSubVarIdx] = new IntsToAscii();
                }

                foreach (SubVarForMultiSelect lSubVar in inVar.SubVars.Values)
                {
                    string lCurr = string.Empty;
                    // Only the exact string "1" counts as chosen; "01", "true" or a missing value
                    // leave the code out.
                    if (inDicVals.TryGetValue(lSubVar.SubVarName, out lCurr) && String.Compare(lCurr, "1") == 0)
                    {
                        // The sub-variable's start column is offset from the group start to find
                        // its collector; two answers in one column share it.
                        lArrayToWork[lSubVar.StartIdx - inVar.StartIdx].Add(lSubVar.Code);
                    }
                }

                // Columns where no answer was chosen come out as spaces, because Value returns ' '
                // for an empty set.
                char[] lRetArr = new char[inVar.EndIdx - inVar.StartIdx + 1];
                {
                    for (int lSubVarIdx = 0; lSubVarIdx < lArrayToWork.Length; lSubVarIdx++)
                    {
                        if (lArrayToWork[lSubVarIdx].IsStar)
                        {
                            ioStarsDescription.Append(lArrayToWork[lSubVarIdx].AsciiCodeForStar);
                        }
                        lRetArr[lSubVarIdx] = lArrayToWork[lSubVarIdx].Value;
                    }
                    lRet = new string(lRetArr);
                }
            }
            return lRet;
        }

        #region ValidateTable
        /// <summary>
        /// Returns false with one message line per problem instead of throwing, reporting every bad
        /// row. Column problems stop the check early; otherwise each row with a card number is
        /// checked for numeric limits, code rules, StartIndex not greater than EndIndex, and
        /// overlap with earlier spans on the same card.
        /// </summary>
        public static bool ValidateTable(System.Data.DataTable inDT, out string outError)
        {
            bool lRes = true;
            bool lHasCardNumber = false;
            outError = string.Empty;

            // If a required column is missing, no row checks run, since they read those columns.
            lRes = ValidateTableColumns(inDT, out outError);
            if (lRes)
            {
                // Card number to the spans accepted so far, used for the overlap test.
                Dictionary<int, List<int[]>> lDicRanges = new Dictionary<int, List<int[]>>();
                // "QuestionIndex - IterationNumber" to whether the first checked row of that
                // question had a code, so later rows can be compared with it.
                Dictionary<string, bool> lQIdxToHadCode_IsMSMap = new Dictionary<string, bool>();
                for (int lIdx = 0; lIdx < inDT.Rows.Count; lIdx++)
                {
                    System.Data.DataRow lRow = inDT.Rows[lIdx];

                    string lCardStr = lRow[kCardNumberColumn].ToString();
                    string lStartStr = lRow[kStartIndexColumn].ToString();
                    string lEndStr = lRow[kEndIndexColumn].ToString();

                    string lCode = string.Empty;
                    if (inDT.Columns.IndexOf(kCodeColumn) != - 1)
                    {
                        lCode = lRow[kCodeColumn].ToString();
                    }

                    // Exact, case-sensitive type match, the same rule the constructor uses to
                    // treat a row as a coded multi-select.
                    bool lIsMultiSelect = (inDT.Columns.IndexOf(kQuestionTypeColumn) != -1) && ((String.Compare(lRow[kQuestionTypeColumn].ToString(), kMultiSelectTypeString) == 0) ||
                        ((String.Compare(lRow[kQuestionTypeColumn].ToString(), kAmericanTypeString) == 0)));

                    // Rows with an empty card are not checked; at least one row must have a card
                    // for the table to pass.
                    if (!string.IsNullOrEmpty(lCardStr))
                    {
                        lHasCardNumber = true;

                        int lCard = -1;
                        int lStart = -1;
                        int lEnd = -1;

                        bool lOK = true;
                        // Reported row numbers are the zero-based index plus 2, so the first data
                        // row appears as row 2.
                        if (!int.TryParse(lCardStr, out lCard) || lCard < kCardMinVal || lCard > kCardMaxVal)
                        {
                            lRes = false;
                            lOK = false;
                            outError += string.Format(kErrorValueNotNumericOrNotInLimitFormat, lIdx + 2, kCardNumberColumn, kCardMinVal, kCardMaxVal);
                        }

                        // StartIndex and EndIndex must lie in 9 to 80, the columns left after the
                        // subject id and card fields.
                        if (!int.TryParse(lStartStr, out lStart) || lStart < kIdxsMinVal || lStart > kIdxsMaxVal)
                        {
                            lRes = false;
                            lOK = false;
                            outError += string.Format(kErrorValueNotNumericOrNotInLimitFormat, lIdx + 2, kStartIndexColumn, kIdxsMinVal, kIdxsMaxVal);
                        }

                        if (!int.TryParse(lEndStr, out lEnd) || lEnd < kIdxsMinVal || lEnd > kIdxsMaxVal)
                        {
                            lRes = false;
                            lOK = false;
                            outError += string.Format(kErrorValueNotNumericOrNotInLimitFormat, lIdx + 2, kEndIndexColumn, kIdxsMinVal, kIdxsMaxVal);
                        }

                        // A code on a type other than multi-select or American is reported but
                        // leaves lOK true, so the checks below still run for that row.
                        if (!string.IsNullOrEmpty(lCode))
                        {
                            if (!lIsMultiSelect)
                            {
                                lRes = false;
                                outError += string.Format(kErrorCodeForNotMultiSelect, lIdx + 2);                                
                            }

                            int lCodeInt = - 1;
                            // "&" and "-" are accepted as they are; anything else must be an
                            // integer from 0 to 9.
                            if (String.Compare(lCode, "&") != 0 && String.Compare(lCode, "-") != 0)
                            {
                                if (!int.TryParse(lCode, out lCodeInt) || lCodeInt < 0 || lCodeInt > 9)
                                {
                                    lRes = false;
                                    lOK = false;
                                    outError += string.Format(kErrorValueNotNumericOrNotInLimitFormatForMultiSelect, lIdx + 2, kCodeColumn, 0, 9);
                                }
                            }
                        }

                        // Rows with a bad card, index or code value skip the consistency, order
                        // and overlap checks.
                        if (lOK)
                        {
                            // Coded rows must sit in one column and are not added to the overlap
                            // list, so several answers may share a column.
                            if (!string.IsNullOrEmpty(lCode))
                            {
                                bool lWasMissingCode;
                                // The consistency record is updated only when IsOtherSpecify reads
                                // as true; for other coded rows only the single-column rule below
                                // applies.
                                if (GetIsTrueFromString(lRow[kIsOtherSpecifyColumn].ToString()))
                                {
                                    // A stored false means an earlier row of the same question had
                                    // no code, so this coded row is reported as a mix.
                                    if (lQIdxToHadCode_IsMSMap.TryGetValue(lRow[kQuestionIndexColumn] + " - " + lRow[kIterationNumColumn], out lWasMissingCode))
                                    {
                                        if (!lWasMissingCode)
                                        {
                                            lRes = false;
                                            outError += string.Format(kErrorMultiSelectHasMissingCodes, lIdx + 2);
                                        }
                                    }
                                    else
                                    {
                                        lQIdxToHadCode_IsMSMap.Add(lRow[kQuestionIndexColumn] + " - " + lRow[kIterationNumColumn], true);
                                    }
                                }


                                // Example: a coded row with StartIndex 20 and EndIndex 21 is
                                // reported, while 20 and 20 passes.
                                if (lStart != lEnd)
                                {
                                    outError += string.Format(kErrorStartIsDifferentThanEndForMultiSelectWithCode, lIdx + 2);
                                    lRes = false;
                                }
                            }
                            else
                            {
                                // Uncoded rows take part in the mix check only when they are
                                // multi-select or American and IsOtherSpecify reads as true.
                                if (lIsMultiSelect && GetIsTrueFromString(lRow[kIsOtherSpecifyColumn].ToString()))
                                {
                                    bool lWasMissingCode;
                                    if (lQIdxToHadCode_IsMSMap.TryGetValue(lRow[kQuestionIndexColumn] + " - " + lRow[kIterationNumColumn], out lWasMissingCode))
                                    {
                                        if (lWasMissingCode)
                                        {
                                            lRes = false;
                                            outError += string.Format(kErrorMultiSelectHasMissingCodes, lIdx + 2);
                                        }
                                    }
                                    else
                                    {
                                        lQIdxToHadCode_IsMSMap.Add(lRow[kQuestionIndexColumn] + " - " + lRow[kIterationNumColumn], false);
                                    }
                                }


                                bool lContinue = true;
                                // A reversed span is reported and kept out of the overlap list.
                                if (lStart > lEnd)
                                {
                                    outError += string.Format(kErrorStartIsBiggerThanEnd, lIdx + 2);
                                    lRes = false;
                                    lContinue = false;
                                }

                                if (lContinue)
                                {
                                    // The first span on a card is stored as is; later spans are
                                    // checked against every earlier one on that card.
                                    if (lDicRanges.ContainsKey(lCard))
                                    {
                                        List<int[]> lRanges = lDicRanges[lCard];

                                        bool lIsGood = true;
                                        foreach (int[] lTmp in lRanges)
                                        {
                                            // Inclusive spans overlap when each starts no later
                                            // than the other ends: 10-12 and 12-14 overlap on
                                            // column 12, while 10-12 and 13-14 do not.
                                            if ((lTmp[0] <= lEnd) && (lTmp[1] >= lStart))
                                            {
                                                lIsGood = false;
                                                lRes = false;
                                                break;
                                            }
                                        }

                                        if (lIsGood)
                                        {
                                            lRanges.Add(new int[] { lStart, lEnd });
                                        }
                                        else
                                        {
                                            outError += string.Format(kErrorRangesOverlap, lIdx + 2, lCard);
                                        }
                                    }
                                    else
                                    {
                                        List<int[]> lRanges = new List<int[]>();
                                        lRanges.Add(new int[] { lStart, lEnd });
                                        lDicRanges.Add(lCard, lRanges);
                                    }
                                }
                            }
                        }
                    }
                }//for

                // A table whose rows all lack a card number fails even when nothing else is wrong.
                if (!lHasCardNumber)
                {
                    lRes = false;
                    outError += kNoCardsError;
                }
            }

            return lRes;
        }
        #endregion valid

        #endregion
    }
}
