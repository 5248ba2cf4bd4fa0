/*
 * Holds a survey's user-logic rules in an AssemblyData object: question, chapter and survey-wide
 * code, buckets, text replacements, list sources, custom actions and constants. Each rule is
 * test-compiled through the selected flavor when it is set. The whole set can be turned into one
 * generated source file that the flavor compiles. Create or Load must run before anything else,
 * since nearly every member reads mAssemblyData. Setters raise mDirty and mErrorsAreDirty, which
 * IsDirty, ErrorsIndices and Save read back. To renumber questions, a replace mode is set first;
 * then rule tables and the index literals inside rule text are rewritten through regular
 * expressions.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Collections;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using SurveyToGo.UserLogic.Impl;
using SurveyToGo.UserLogic.Interfaces;
namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// Most state is per instance. The regex cache, LibPath, KeyFilePath and DontDereference are
	/// static, so they apply to every creator in the process at once.
	/// </summary>
	public class UserLogicCreator
	{
        /// <summary>
        /// Selects what the question-change methods update. References rewrites index literals
        /// inside stored rule text and survey code. Handlers rekeys the question rule tables and,
        /// on removal, drops the removed question's rules. Default sets both bits, value 3.
        /// </summary>
        [Flags]
        public enum eChangeRefFlags
        {
            None        = 0x00000000,
            References  = 0x00000001,
            Handlers    = 0x00000002,
            Default = 0x00000001 | 0x00000002
        }

        /// <summary>
        /// Used only for dependency scanning. Group 1 is the optional Not prefix, group 2 the
        /// function name and group 3 the whole first argument, which may mix digits, CurrQues and +
        /// - * / operators. In "Answer(CurrQues-1, 2)" group 3 is "CurrQues-1". Setter names such
        /// as ClearAnswer or SetText are absent here and appear only in kQuestionIndicesRegEx, so
        /// those calls add no dependency but are still renumbered.
        /// </summary>
        private const string kQuestionExpressionRegEx = @"(Not)?(GetEEQ|GotoQuestion|SetAnswerMatchByCoding|GetSelectedAnsULStr|GetSelectedAnsULInt|GetSelectedAnsULDec|GetAllTopULStr|GetAllTopULInt|GetAllTopULDec|GetAllAnsULStr|GetAllAnsULInt|GetAllAnsULDec|GetQuesByULValueAll|GetQuesAnsByULValueAll|GetQuesTopByULValueAll|GetQuesByULValueAny|GetQuesAnsByULValueAny|GetQuesTopByULValueAny|GetQuesULStr|GetAnsULStr|GetTopicULStr|GetQuesULInt|GetAnsULInt|GetTopicULInt|GetQuesULDec|GetAnsULDec|GetTopicULDec|FilterAnswersByTopics|FilterAnswersByAnswers|FilterTopicsByTopics|FilterTopicsByAnswers|QRef|IsQuestionScored|IsTopicVisible|IsAnswerVisible|AreAllAnswersVisible|AreAllTopicsVisible|GetText|SetAnswerWithAdditionalIter|SetAnswerWithAdditional|SelectedAnswerTextIter|SelectedAnswerChoiceTextIter|SelectedAnswerChoiceText|SelectedAnswerChoiceCode|SelectedAnswerText|SelectedAnswerCode|NumOfSelectedChoicesIter|NumOfSelectedChoices|GetText|GetAnswerChoiceIdxByCode|GetAnswerChoiceIdx|AnswerChoiceIdxByCode|AnswerChoiceIdx|ContainsOneOf|ContainsIterOneOf|ContainsSpecificRateIter|ContainsSpecificRate|ContainsAnyIter|ContainsIter|Contains|EqualsAnyIter|Equals|AnswerText|TopicText|AnswerCode|AnswerChoiceIter|AnswerChoice|AnsweredIter|Answered|AnswerIter|Answer|SetAnswerIter|SetAnswer|NumOfChoices|ServerAnswerCount|AdditionalTextIter|AdditionalText|AdditionalValueIter|AdditionalValue|SumMulti|CheckTopicsValues|CheckTopicsNotValues|GetNumOfTopicsWithNotValues|GetNumOfTopicsWithValues|CheckTopicsMaxValue|CheckTopicsMinValue|GetNumOfTopicsNotAboveValue|GetNumOfTopicsNotBelowValue|GetQuestionIterationsNames|GetQuestionIterations|GetAnswers|GetVisibleAnswerCount|GetVisibleTopicCount|IsAnyAnswerVisible|IsOtherSpecRepeated|HasRepeatAnswers)" + @"\s*\(\s*" + @"(((\d|CurrQues)\s*(\+|-|\*|/)*\s*)+)" + @"(\s*,)?";

        /// <summary>
        /// Used for renumbering and by ValidateCondition. Group 3 is a plain, possibly negative,
        /// integer first argument and group 4 the optional comma with its leading spaces. An
        /// argument that starts with CurrQues has no digit after the parenthesis, so it doesn't
        /// match and renumbering leaves it as written.
        /// </summary>
        internal const string kQuestionIndicesRegEx = @"(Not)?(GetEEQ|GotoQuestion|SetAnswerMatchByCoding|GetSelectedAnsULStr|GetSelectedAnsULInt|GetSelectedAnsULDec|GetAllTopULStr|GetAllTopULInt|GetAllTopULDec|GetAllAnsULStr|GetAllAnsULInt|GetAllAnsULDec|GetQuesByULValueAll|GetQuesAnsByULValueAll|GetQuesTopByULValueAll|GetQuesByULValueAny|GetQuesAnsByULValueAny|GetQuesTopByULValueAny|ClearAnswer|GetQuesULStr|GetAnsULStr|GetTopicULStr|GetQuesULInt|GetAnsULInt|GetTopicULInt|GetQuesULDec|GetAnsULDec|GetTopicULDec|SetMultiTopicsVisible|SetMultiAnswersVisible|SortAnswers|SortTopics|RandomizeAnswers|RandomizeTopics|GetOriginalText|FilterAnswersByTopics|FilterAnswersByAnswers|FilterTopicsByTopics|FilterTopicsByAnswers|QRef|SetQuestionScored|IsQuestionScored|IsTopicVisible|IsAnswerVisible|AreAllAnswersVisible|AreAllTopicsVisible|GetText|SetAnswerWithAdditionalIter|SetAnswerWithAdditional|SetTopicVisible|SelectedAnswerTextIter|SelectedAnswerChoiceTextIter|SelectedAnswerChoiceText|SelectedAnswerChoiceCode|SelectedAnswerText|SelectedAnswerCode|SetAnswerTextFormat|SetAnswerText|AppendAnswerText|ResetQuestion|NumOfSelectedChoicesIter|NumOfSelectedChoices|QuestionChapter|SetTextFormat|SetText|AnswerChoiceIdxByCode|AnswerChoiceIdx|SetAnswerVisible|SetAnswerIter|SetAnswer|ContainsOneOf|ContainsIterOneOf|ContainsSpecificRateIter|ContainsSpecificRate|ContainsAnyIter|ContainsIter|Contains|EqualsAnyIter|Equals|GetAnswerOriginalText|SetTopicTextFormat|SetTopicText|AppendTopicText|GetTopicOriginalText|AnswerText|TopicText|AnswerCode|AnswerChoiceIter|AnswerChoice|AnsweredIter|Answered|AnswerIter|Answer|SetAnswer|NumOfChoices|ServerAnswerCount|GetTopicCount|GetAnswerCount|AdditionalTextIter|AdditionalText|AdditionalValueIter|AdditionalValue|SumMulti|CheckTopicsValues|CheckTopicsNotValues|GetNumOfTopicsWithNotValues|GetNumOfTopicsWithValues|CheckTopicsMaxValue|CheckTopicsMinValue|GetNumOfTopicsNotAboveValue|GetNumOfTopicsNotBelowValue|GetQuestionIterationsNames|GetQuestionIterations|GetAnswers|GetVisibleAnswerCount|GetVisibleTopicCount|IsAnyAnswerVisible|IsOtherSpecRepeated|HasRepeatAnswers)" + @"\s*\(\s*(-?\d+)(\s*,)?";
        /// <summary>
        /// Group 3 is the unsigned chapter number as written in the text; GetChapterDependencies
        /// turns it into a zero-based index.
        /// </summary>
        internal const string kChapterIndicesRegEx = @"(Not)?(GotoChapter|IsChapterVisible|SetChapterVisible|GetChapterIterationsNames|GetChapterIterations|GetChapter)" + @"\s*\(\s*(\d+)(\s*,)?";

        /// <summary>
        /// Raised at the end of ChangeRefrences when its inSendEvent argument is true:
        /// QuestionInserted and QuestionRemoved pass true, ShiftQuestions passes false.
        /// </summary>
        public event UserLogicUpdatedHandler Updated;

        /// <summary>
        /// Process-wide switch read by GetQuestionDependencies. When true, CurrQues arguments are
        /// not replaced, so they fail int.TryParse there and add no dependency.
        /// </summary>
        public static bool DontDereference
        {
            get
            {
                return sDontDereference;
            }
            set
            {
                sDontDereference = value;
            }
        }

        private static bool sDontDereference = false;

        /// <summary>
        /// Chooses the mapping GetReplacedQuestionIndex applies. SetIndexReplaceMode stores it in
        /// mMode together with the single argument that the mode needs.
        /// </summary>
        private enum eReplaceMode
        {
            ermInserted,
            ermDeleted,
            ermOffset,
            ermDict
        };

        /// <summary>
        /// Threshold for splitting the add-handler code into chained parts. With the post-increment
        /// test in AddHanlerLine, the first part takes 78 lines and each later part 79.
        /// </summary>
        private const int kHandlerInPart = 77;

        /// <summary>
        /// Marker that BuildConsts looks for in the template; the constant block is inserted on the
        /// line after the first line that contains it.
        /// </summary>
        private const string kConstStartToken = "_@_Constants_@_";

        /// <summary>
        /// Handler bodies and snippets are inserted right after the line holding this marker, so
        /// each newly added one lands above those added before it.
        /// </summary>
        private const string kBeginHandlerZoneToken = "_@_HandlerZone_@{";
        private const string kEndHandlerZoneToken = "_@_HandlerZone_@}";

        private const string kHandlerAddTokenFormat = "";
        private const string kHandlerStartTokenFormat = "";
        private const string kHandlerEndTokenFormat = "";

        private const string kConditionStartToken = "";
        private const string kConditionEndToken = "";

        private const string kJumpInfoCondStartTokenFormat = "";
        private const string kJumpInfoCondEndTokenFormat = "";

        private const string kJumpInfoJumpStartTokenFormat = "";
        private const string kJumpInfoJumpEndTokenFormat = "";

        private const string kJumpInfoIdxStartTokenFormat = "";
        private const string kJumpInfoIdxEndTokenFormat = "";

        private const string kConditionCountStartToken = "/*_@_CC_@{";
        private const string kConditionCountEndToken = "}_@_CC_@*/";

        private const string kLastQuestionStartToken = "/*_@_QC_@{";
        private const string kLastQuestionEndToken = "}_@_QC_@*/";

        /// <summary>
        /// GenerateCode inserts the stored survey init code on the line right after the template
        /// line holding the start marker.
        /// </summary>
        private const string kSurveyInitStartToken = "/*_@_SS_START_@*/";
        private const string kSurveyInitEndToken = "/*_@_SS_END_@*/";

        /// <summary>
        /// GenerateCode inserts the stored survey block code on the line right after the template
        /// line holding the start marker.
        /// </summary>
        private const string kSurveyBlockStartToken = "/*_@_USERCODE_START_@*/";
        private const string kSurveyBlockEndToken = "/*_@_USERCODE_END_@*/";

        private const string kBucketListStartToken = "/*_@_GBN_START_@*/";
        private const string kBucketListEndToken = "/*_@_GBN_END_@*/";

        /// <summary>
        /// Indexes the static sRegEx cache; Last is not a pattern but the array length, 3.
        /// </summary>
        private enum eRegExType
        {
            QuestionExpressionRegEx,
            ChapterIndicesRegEx,
            QuestionIndicesRegEx,
            Last
        }

		#region Fields

        /// <summary>
        /// Set by rule changes, RemoveAll and Create; cleared by Load and by a Save whose compile
        /// reports no errors. Read through IsDirty.
        /// </summary>
        private bool mDirty;

        /// <summary>
        /// Indexed by the integer value of eQuestionHandlerType in AddQuestionHandler, so the six
        /// entries must stay in enum order and cover every value below eqhtLast.
        /// </summary>
        private string[] kQuestionTokenTypes = new string[] { "EC", "JR", "VC", "EX", "QS", "QE" };
        /// <summary>
        /// Indexed by the integer value of eChapterHandlerType in AddChapterHandler, so the eight
        /// entries must stay in enum order and cover every value below echtLast.
        /// </summary>
        private string[] kChapterTokenTypes = new string[] { "EC", "JR", "VC", "EX", "SI", "EI", "IB", "IE" };

        /// <summary>
        /// Generated source as a list of lines. It exists only while GenerateCode runs and is
        /// nulled at its end, so FindTokenLine and the Add helpers work only from inside that
        /// method.
        /// </summary>
        private List<string> mCode = null;
        /// <summary>
        /// Lines of the add-handler method or methods. They are kept apart from mCode while
        /// handlers are added and handed to the flavor's AddHandlersInit at the end of generation.
        /// </summary>
        private List<string> mAddHandlerCode = null;
        /// <summary>
        /// Lines in the current add-handler part. AddHanlerLine resets it to 0 at each split.
        /// </summary>
        private int mHandlerCount;
        /// <summary>
        /// Number of add-handler parts opened after the first. It stays 0 when no split happens,
        /// which GenerateCode checks to decide where "return true;" goes.
        /// </summary>
        private int mAddHandlerPartCount;

        /// <summary>
        /// All stored rules, keyed by question index, chapter ID or snippet key. It is null until
        /// Create or Load runs, and GetAssemblyData and Save serialize it.
        /// </summary>
        private AssemblyData mAssemblyData;
        /// <summary>
        /// Cache behind ErrorsIndices, rebuilt on the next read after mErrorsAreDirty is set.
        /// </summary>
        private int[] mErrorIndices;
        private bool mErrorsAreDirty;

        /// <summary>
        /// Constant declarations that the flavor builds from SurveyConsts. RefreshConstBlock
        /// rebuilds it. Every Check method except CheckConstants puts it into its compile harness,
        /// and BuildConsts inserts it into generated code.
        /// </summary>
        private string mConstantBlock;
        /// <summary>
        /// Survey block code embedded in the Check harnesses. SetSurveyBlockCode and Load set it
        /// from SurveyBlockCode.
        /// </summary>
        private string mCodeBlock;

        #endregion

        #region Public Properties

        /// <summary>
        /// Stores the flavor in the rule data, so it is serialized with the rules, and swaps the
        /// code generator: JavaScript selects JSCreator and any other value CSCreator.
        /// mAssemblyData must already exist. mConstantBlock keeps the text built by the previous
        /// flavor until RefreshConstBlock runs, which Load calls right after this.
        /// </summary>
        public void SetFlavor(eFlavor inFlavor)
        {
            mAssemblyData.Flavor = inFlavor;
            if (inFlavor == eFlavor.JavaScript)
                mFlavor = new JSCreator();
            else
                mFlavor = new CSCreator();
        }

        public eFlavor Flavor
        {
            // Read from the rule data rather than from mFlavor, so after Load it reports the
            // flavor the data was saved with.
            get { return mAssemblyData.Flavor; }
        }

        #endregion

        /// <summary>
        /// Passing -1 as the current question turns off CurrQues replacement, so only plain numeric
        /// first arguments become dependencies.
        /// </summary>
        internal static void GetQuestionDependenciesNoQuestion(string inCondition, List<int> ioList)
        {
            GetQuestionDependencies(-1, inCondition, ioList);
        }

        #region Static Methods

        /// <summary>
        /// Builds each pattern once on first use and keeps it in the static sRegEx array, so later
        /// calls from any instance reuse the same Regex.
        /// </summary>
        private static Regex GetRegEx(eRegExType inType)
        {
            Regex re = sRegEx[(int)inType];
            if (re == null)
            {
                re = sRegEx[(int)inType] = CreateRegEx(inType);
            }
            return re;
        }

        /// <summary>
        /// Maps the enum value to its pattern constant. The Regex is built with default options, so
        /// function names match case-sensitively.
        /// </summary>
        private static Regex CreateRegEx(eRegExType inType)
        {
            string pattern = string.Empty;

            switch (inType)
            {
                case eRegExType.QuestionExpressionRegEx:
                    pattern = kQuestionExpressionRegEx;
                    break;
                case eRegExType.ChapterIndicesRegEx:
                    pattern = kChapterIndicesRegEx;
                    break;
                case eRegExType.QuestionIndicesRegEx:
                    pattern = kQuestionIndicesRegEx;
                    break;
            }

            return new Regex(pattern);
        }


        /// <summary>
        /// Collects the zero-based indices of questions named in the first argument of the
        /// functions in kQuestionExpressionRegEx, appending each index to ioList only once.
        /// inCurrQuesIdx is zero-based while text references are one-based. Example: inCurrQuesIdx
        /// 4 and "Answer(CurrQues-1)" give "5-1"; if the evaluator returns 4, index 3 is added. A
        /// result equal to the current question's number, 5, or a failed evaluation, -1, adds
        /// nothing.
        /// </summary>
        internal static void GetQuestionDependencies(int inCurrQuesIdx, string inCondition, List<int> ioList)
        {
            int index;
            // CurrQues is replaced only when a current question is known, the text mentions
            // CurrQues and DontDereference is off. Otherwise CurrQues arguments reach int.TryParse
            // below, fail and are skipped.
            bool replaceCurrques = inCurrQuesIdx != -1 && inCondition.IndexOf("CurrQues") != -1 && !sDontDereference;
            Regex re = GetRegEx(eRegExType.QuestionExpressionRegEx);
            Match match = re.Match(inCondition);
            string expression;
            // Caches evaluated expressions for this call only, so a repeated argument such as
            // "CurrQues+1" is evaluated once.
            Dictionary<string, int> dic = new Dictionary<string, int>();

            while (match.Success)
            {

                if (replaceCurrques && match.Groups[3].Value.IndexOf("CurrQues") != -1)
                {
                    // CurrQues becomes the one-based number of the current question; index 4 gives
                    // "5".
                    expression = match.Groups[3].Value.Replace("CurrQues", (inCurrQuesIdx + 1).ToString());

                    if (!dic.TryGetValue(expression, out index))
                    {
                        index = CalcQuestionIdxExp(expression);
                        dic.Add(expression, index);
                    }

                    // Skips failed evaluations and references to the current question itself, then
                    // stores the zero-based index.
                    if (index != -1 && index != inCurrQuesIdx + 1 && !ioList.Contains(index - 1))
                    {
                        ioList.Add(index - 1);
                    }
                }
                else if (int.TryParse(match.Groups[3].Value, out index))
                {
                    // Numbers in the text are one-based, so "Answer(3" adds index 2. Arithmetic
                    // without CurrQues, such as "2+1", fails the TryParse above and adds nothing.
                    index--;
                    if (!ioList.Contains(index))
                        ioList.Add(index);
                }
                match = match.NextMatch();
            }
        }

        /// <summary>
        /// Adds, once each, the zero-based index of every chapter named in the first argument of
        /// the chapter functions; "GotoChapter(2" adds 1. Unlike questions, chapters have no
        /// CurrQues form here.
        /// </summary>
        internal static void GetChapterDependencies(string inCondition, List<int> ioList)
        {

            Regex re = GetRegEx(eRegExType.ChapterIndicesRegEx);
            Match match = re.Match(inCondition);

            while (match.Success)
            {
                int index = int.Parse(match.Groups[3].Value);
                --index;
                if (!ioList.Contains(index))
                    ioList.Add(index);
                match = match.NextMatch();
            }
        }

        /// <summary>
        /// Returns -1 both when the evaluator reports failure and when it throws.
        /// GetQuestionDependencies treats -1 as no dependency.
        /// </summary>
        private static int CalcQuestionIdxExp(string inExp)
        {
            int index = -1;

            try
            {
                if (!ExpressionEvaluator.EvaluateExpression(inExp, out index))
                    index = -1;
            }
            catch
            {
            }
            return index;
        }

        #endregion

        #region Initialization & Loading & Saving

        /// <summary>
        /// Process-wide folder passed to every flavor Compile call. The setter stores the Windows
        /// short form of the path, which GetShortPathName writes into a buffer of up to 255
        /// characters.
        /// </summary>
        public static string LibPath
        {
            get
            {
                return sLibPath;
            }
            set
            {
                StringBuilder shortPath = new StringBuilder(255);
                GetShortPathName(value, shortPath, shortPath.Capacity);

                sLibPath = shortPath.ToString();		
            }
        }

        /// <summary>
        /// Runs before any instance exists. It sets LibPath to the folder of this assembly's first
        /// module and KeyFilePath to empty.
        /// </summary>
        static UserLogicCreator()
        {
            LibPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            sKeyFilePath = string.Empty;
        }

        /// <summary>
        /// Passed by Save to the compiler as the key file location; the Check methods pass an empty
        /// location instead.
        /// </summary>
        public static string KeyFilePath
        {
            get
            {
                return sKeyFilePath;
            }
            set
            {
                sKeyFilePath = value;
            }
        }

        /// <summary>
        /// Filled lazily by GetRegEx, one slot per eRegExType value below Last.
        /// </summary>
        private static Regex[] sRegEx = new Regex[(int)eRegExType.Last]; 

        /// <summary>
        /// Code generator and compiler for the current language; the Check methods, GenerateCode
        /// and every Compile call go through it. It starts as CSCreator and is replaced by
        /// SetFlavor, which Load also calls.
        /// </summary>
        private IULFlavor mFlavor = new CSCreator();
        private static string sLibPath;
        private static string sKeyFilePath;
        /// <summary>
        /// Win32 import used by the LibPath setter; it writes the short form of path into
        /// shortPath, up to shortPathLength characters.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(
            [MarshalAs(UnmanagedType.LPTStr)]
            string path,
            [MarshalAs(UnmanagedType.LPTStr)]
            StringBuilder shortPath,
            int shortPathLength);

		/// <summary>
		/// Leaves mAssemblyData null, so Create or Load has to follow before any rule, flavor or
		/// code method is used.
		/// </summary>
		public UserLogicCreator()
		{
		}

        public bool IsDirty
        {
            get { return mDirty; }
        }

        /// <summary>
        /// Runs full code generation and drops the handler list, returning the same source that
        /// Compile and Save build.
        /// </summary>
        public string GetCurrentCode()
        {
            SurveyToGo.UserLogic.Impl.UserLogicContents contents;
            return GenerateCode(out contents);
        }

        #region IULManagement Implementation

        /// <summary>
        /// Renumbers after a question is inserted before zero-based index inIdxInsertedBefore:
        /// rules and references at that index or above move up by one. Inserting before 2 turns key
        /// 2 into 3 and "Answer(3" into "Answer(4". Raises Updated when done.
        /// </summary>
        public void QuestionInserted(int inIdxInsertedBefore, eChangeRefFlags inFlags)
        {
            SetIndexReplaceMode(eReplaceMode.ermInserted, inIdxInsertedBefore);
            ChangeRefrences(true, inFlags);
        }

        /// <summary>
        /// Removes the removed question's rules before renumbering, so no rule is rekeyed to -1;
        /// later indices move down by one. A text reference to the removed question becomes "(-1",
        /// which ValidateCondition detects. Removing index 2 turns "Answer(3" into "Answer(-1" and
        /// "Answer(5" into "Answer(4".
        /// </summary>
        public void QuestionRemoved(int inRemovedQuestion, eChangeRefFlags inFlags)
        {
            SetIndexReplaceMode(eReplaceMode.ermDeleted, inRemovedQuestion);

            for (int i = 0; i < (int)eQuestionHandlerType.eqhtLast; i++)
            {
                if ((inFlags & eChangeRefFlags.Handlers) != 0)
                    RemoveQuestionRule(inRemovedQuestion, (eQuestionHandlerType)i);
            }
            ChangeRefrences(true, inFlags);
        }

        public void QuestionAppended(int inNewQuestionIdx)
        {
        }

        /// <summary>
        /// Moves questions by a zero-based old-to-new map; indices missing from inDict stay where
        /// they are. A map {3→5} rekeys question 3's rules to 5 and turns "Answer(4" into
        /// "Answer(6". No Updated event is raised.
        /// </summary>
        public void ShiftQuestions(Dictionary<int, int> inDict, eChangeRefFlags inFlags)
        {
            SetIndexReplaceMode(eReplaceMode.ermDict, inDict);
            ChangeRefrences(false, inFlags);
            // A single null argument reaches SetIndexReplaceMode as a null array, which its
            // ermDict branch turns into a null mMoveDict.
            SetIndexReplaceMode(eReplaceMode.ermDict, null);
        }

        /// <summary>
        /// Copies the eight chapter rule kinds from one chapter ID to another within this creator,
        /// skipping the compile checks. A source rule that is null or empty removes the target's
        /// rule of that kind. Chapter numbers inside the copied text are not changed, and a
        /// different creator as source does nothing.
        /// </summary>
        public void CopyChapterRules(UserLogicCreator inSource, int inSourceChapterID, int inTargetChapterID)
        {
            if (inSource.Equals(this))
            {
                SetChapterCondition(inTargetChapterID, GetChapterCondition(inSourceChapterID), true);
                SetChapterActionStart(inTargetChapterID, GetChapterActionStart(inSourceChapterID), true);
                SetChapterActionEnd(inTargetChapterID, GetChapterActionEnd(inSourceChapterID), true);

                SetChapterLoop(inTargetChapterID, GetChapterLoop(inSourceChapterID), true);
                SetIterationEnter(inTargetChapterID, GetIterationEnter(inSourceChapterID), true);
                SetIterationActionEnd(inTargetChapterID, GetIterationActionEnd(inSourceChapterID), true);
                SetIterationActionStart(inTargetChapterID, GetIterationActionStart(inSourceChapterID), true);
                SetIterationBreak(inTargetChapterID, GetIterationBreak(inSourceChapterID), true);
            }
        }

        /// <summary>
        /// Copies the six question rule kinds from one question to another within this creator,
        /// skipping the compile checks; a missing source rule removes the target's. Validation and
        /// jump infos are cloned before storing. Skip behaviours come from the source rule, or
        /// ecsbDefault when it has none.
        /// </summary>
        public void CopyQuestionRules(UserLogicCreator inSource,  int inSourceQuesIdx, int inTargetQuesIdx, bool inOffsetIndices)
        {
            if (inSource.Equals(this))
            {
                ValidateInfo info1 = GetValidation(inSourceQuesIdx);
                if (info1 != null)
                {
                    info1 = (ValidateInfo)info1.Clone();
                }
                this.SetValidation(inTargetQuesIdx, info1, true);

                JumpInfo info2 = GetJump(inSourceQuesIdx);
                if (info2 != null)
                {
                    info2 = (JumpInfo)info2.Clone();
                }
                QuestionJumpInfo lSourceJump = (QuestionJumpInfo)mAssemblyData.JumpRules[inSourceQuesIdx];
                SetJump(inTargetQuesIdx, info2, null == lSourceJump ? eULSkipBehavior.ecsbDefault : lSourceJump.behavior, true);

                this.SetExpression(inTargetQuesIdx, GetExpression(inSourceQuesIdx), IsExpressionShort(inSourceQuesIdx), true);
                QuestionCondition lSourceCondition = (QuestionCondition)mAssemblyData.EntranceRules[inSourceQuesIdx];
                this.SetCondition(inTargetQuesIdx, GetCondition(inSourceQuesIdx), null == lSourceCondition ? eULSkipBehavior.ecsbDefault : lSourceCondition.behavior, true);
                this.SetQuestionActionStart(inTargetQuesIdx, GetQuestionActionStart(inSourceQuesIdx), true);
                this.SetQuestionActionEnd(inTargetQuesIdx, GetQuestionActionEnd(inSourceQuesIdx), true);

                // Shifts literal question numbers in the target's rules by the distance between
                // the two questions. Copying from 3 to 7 sets offset 4, so "Answer(5" becomes
                // "Answer(9". mMode stays ermOffset afterwards.
                if (inOffsetIndices)
                {
                    IInfo[] infos = GetQuestionInfos(inTargetQuesIdx);
                    SetIndexReplaceMode(eReplaceMode.ermOffset, inTargetQuesIdx - inSourceQuesIdx);
                    foreach (IInfo info in infos)
                    {
                        info.UpadteConditionReference(this);
                    }
                }
            }
        }

        public void ChapterInserted(int inIdxInsertedBefore)
        {
        }

        /// <summary>
        /// Drops every rule of the removed chapter when Handlers is set. Other chapter IDs and the
        /// chapter numbers in rule text are left as they are.
        /// </summary>
        public void ChapterRemoved(int inRemovedChapterID, eChangeRefFlags inFlags)
        {
            for (int i = 0; i < (int)eChapterHandlerType.echtLast; i++)
            {
                if ((inFlags & eChangeRefFlags.Handlers) != 0)
                    RemoveChapterRule(inRemovedChapterID, (eChapterHandlerType)i);
            }
        }

        public void ChapterAppended(int inNewChapterIdx)
        {
        }

        public void ChapterMoved(int inOldIdx, int inNewIdx)
        {
        }

        public void ChaptersMoved(int[] inOldIndices, int inNewIdx)
        {
        }

        #endregion

        #region Validation & Compilation

        /// <summary>
        /// True when at least one question rule is flagged with an error; reading it may rebuild
        /// the ErrorsIndices cache.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return ErrorsIndices != null && ErrorsIndices.Length > 0;
            }
        }

        /// <summary>
        /// Lazily lists, once each, the indices of questions that have any question rule with
        /// HasError set; chapter rules and snippets are not scanned. The array is rebuilt only
        /// after a change sets mErrorsAreDirty. Right after Create it is null, which HasErrors
        /// treats as no errors.
        /// </summary>
        public int[] ErrorsIndices
        {
            get 
            {
                if (mErrorsAreDirty)
                {
                    ArrayList indeces = new ArrayList();
                    for (int i = 0; i < (int)eQuestionHandlerType.eqhtLast; i++)
                    {
                        foreach (QuestionInfo info in mAssemblyData.GetQuestionHandlers((eQuestionHandlerType)i).Values)
                        {
                            if (info.HasError && !indeces.Contains(info.QuestionIdx))
                                indeces.Add(info.QuestionIdx);
                        }
                    }
                    mErrorIndices = (int[])indeces.ToArray(typeof(int));
                    mErrorsAreDirty = false;
                }
                return mErrorIndices;
            }
        }

        /// <summary>
        /// The Check methods share one pattern: the flavor's CompileHarness format receives the
        /// constant block, the survey block code and the wrapped text under test, and Compile
        /// returns the error list or null. Here null or empty input returns null without compiling,
        /// and the Set methods read null as a pass.
        /// </summary>
        public string[] CheckSurveyInit(string inSurveyInitCode)
        {
            string[] ret = null;
            if (!String.IsNullOrEmpty(inSurveyInitCode))
            {
                string source = string.Empty;
                source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateSurveyInitBody(inSurveyInitCode));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        /// <summary>
        /// The block under test goes into the user-code slot with an empty code-block slot, and the
        /// line offset is three less than for the other checks.
        /// </summary>
        public string[] CheckSurveyBlock(string inSurveyBlockCode)
        {
            string[] ret = null;
            String source = string.Empty;

            if (!String.IsNullOrEmpty(inSurveyBlockCode))
            {
                source = String.Format(mFlavor.CompileHarness, mConstantBlock, string.Empty, inSurveyBlockCode);

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness - 3);
            }
            return ret;
        }

        /// <summary>
        /// Wraps the validation body in a validation-rule handler named kuku and compiles it with
        /// the current constants and survey block code; a null info returns null.
        /// </summary>
        public string[] CheckValidationCondition(ValidateInfo inInfo)
        {
            string[] ret = null;
            string source = string.Empty;
            if (inInfo != null)
            {
                source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateQuestionHandler(eQuestionHandlerType.eqhtValidationRule, "kuku", mFlavor.CreateQuestionValidationHandlerBody(inInfo)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        /// <summary>
        /// Builds the per-question jump body from the JumpInfo. A null info returns null, and
        /// SetJump handles null by removing the rule before calling this.
        /// </summary>
        public string[] CheckJumpCondition(JumpInfo inInfo)
        {
            string[] ret = null;
            string source = string.Empty;

            if (inInfo != null)
            {
                source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateQuestionHandler(eQuestionHandlerType.eqhtJumpingRule, "kuku", mFlavor.CreateQuestionJumpHandlerBody(inInfo)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        /// <summary>
        /// The free-form jump is wrapped as a jumping-rule handler like a per-question jump, but
        /// with the general jump body builder and a line offset 4 above the user-code start.
        /// </summary>
        public string[] CheckGeneralJumpCondition(string inCondition)
        {
            string[] ret = null;
            string source = string.Empty;

            if (!String.IsNullOrEmpty(inCondition))
            {
                source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateQuestionHandler(eQuestionHandlerType.eqhtJumpingRule, "kuku", mFlavor.CreateGeneralJumpHandlerBody(inCondition)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness + 4);
            }
            return ret;
        }

        /// <summary>
        /// Compiles an entrance condition as an entrance-rule handler body; null or empty text
        /// returns null.
        /// </summary>
        public string[] CheckCondition(string inConditionText)
        {
            string[] ret = null;
            if (!String.IsNullOrEmpty(inConditionText))
            {
                string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateQuestionHandler(eQuestionHandlerType.eqhtEntranceRule, "kuku", mFlavor.CreateQuestionEntranceHandlerBody(inConditionText)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        /// <summary>
        /// inIsShort goes to the flavor's expression body builder; it is the same flag that
        /// SetExpression stores and BuildQuestionHandlers passes again at generation time.
        /// </summary>
        public string[] CheckExpression(string inExpression, bool inIsShort)
        {
            string[] ret = null;
            if (!String.IsNullOrEmpty(inExpression))
            {
                string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateQuestionHandler(eQuestionHandlerType.eqhtExpression, "kuku", mFlavor.CreateQuestionExpressionHandlerBody(inExpression, inIsShort)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        /// <summary>
        /// Question start and end actions share CreateActionHandlerBody; only the handler type
        /// differs, both here and in generated code.
        /// </summary>
        public string[] CheckQuestionStart(string inAction)
        {
            string[] ret = null;
            if (!String.IsNullOrEmpty(inAction))
            {
                string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateQuestionHandler(eQuestionHandlerType.eqhtStart, "kuku", mFlavor.CreateActionHandlerBody(inAction)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        public string[] CheckQuestionEnd(string inAction)
        {
            string[] ret = null;
            if (!String.IsNullOrEmpty(inAction))
            {
                string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateQuestionHandler(eQuestionHandlerType.eqhtEnd, "kuku", mFlavor.CreateActionHandlerBody(inAction)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        /// <summary>
        /// Compiles only the candidate constant block, with empty code-block and user-code slots,
        /// so the current mConstantBlock plays no part. The line offset is the constant-code start.
        /// Null or empty arrays return null.
        /// </summary>
        public string[] CheckConstants(SurveyConstant[] inConstants)
        {
            string[] ret = null;
            if (inConstants != null && inConstants.Length > 0)
            {
                string source = String.Format(mFlavor.CompileHarness, mFlavor.GetConstBlock(inConstants), string.Empty, string.Empty);

                ret = Compile(source, mFlavor.StartOfConstCodeInCompileHarness);
            }
            return ret;
        }

        /// <summary>
        /// Chapter checks wrap the text with CreateChapterHandler instead of CreateQuestionHandler;
        /// otherwise they follow the question checks.
        /// </summary>
        public string[] CheckChapterEntranceRule(string inConditionText)
        {
            string[] ret = null;
            if (!String.IsNullOrEmpty(inConditionText))
            {
                string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateChapterHandler(eChapterHandlerType.echtEntranceRule, "kuku", mFlavor.CreateChapterEntranceHandlerBody(inConditionText)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        /// <summary>
        /// The loop condition has its own body builder, the same one BuildChapterHandlers uses for
        /// stored loop rules.
        /// </summary>
        public string[] CheckChapterLoop(string inConditionText)
        {
            string[] ret = null;
            if (!String.IsNullOrEmpty(inConditionText))
            {
                string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateChapterHandler(eChapterHandlerType.echtLoopCondition, "kuku", mFlavor.CreateChapterLoopHandlerBody(inConditionText)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        /// <summary>
        /// Chapter start and end, like iteration start and end, use the shared action body builder
        /// and differ only in handler type.
        /// </summary>
        public string[] CheckChapterStart(string inAction)
        {
            string[] ret = null;
            if (!String.IsNullOrEmpty(inAction))
            {
                string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateChapterHandler(eChapterHandlerType.echtStart, "kuku", mFlavor.CreateActionHandlerBody(inAction)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        public string[] CheckChapterEnd(string inAction)
        {
            string[] ret = null;
            if (!String.IsNullOrEmpty(inAction))
            {
                string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateChapterHandler(eChapterHandlerType.echtEnd, "kuku", mFlavor.CreateActionHandlerBody(inAction)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        public string[] CheckIterationStart(string inAction)
        {
            string[] ret = null;
            if (!String.IsNullOrEmpty(inAction))
            {
                string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateChapterHandler(eChapterHandlerType.echtStartIteration, "kuku", mFlavor.CreateActionHandlerBody(inAction)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        public string[] CheckIterationEnd(string inAction)
        {
            string[] ret = null;
            if (!String.IsNullOrEmpty(inAction))
            {
                string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateChapterHandler(eChapterHandlerType.echtEndIteration, "kuku", mFlavor.CreateActionHandlerBody(inAction)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        /// <summary>
        /// Break conditions use CreateBreakIterationHandlerBody rather than the action builder,
        /// matching what BuildChapterHandlers emits.
        /// </summary>
        public string[] CheckIterationBreak(string inAction)
        {
            string[] ret = null;
            if (!String.IsNullOrEmpty(inAction))
            {
                string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateChapterHandler(eChapterHandlerType.echtBreakIteration, "kuku", mFlavor.CreateBreakIterationHandlerBody(inAction)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        /// <summary>
        /// Enter conditions use CreateEnterIterationHandlerBody, matching what BuildChapterHandlers
        /// emits for stored enter rules.
        /// </summary>
        public string[] CheckIterationEnter(string inAction)
        {
            string[] ret = null;
            if (!String.IsNullOrEmpty(inAction))
            {
                string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateChapterHandler(eChapterHandlerType.echtEnterIteration, "kuku", mFlavor.CreateEnterIterationHandlerBody(inAction)));

                ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);
            }
            return ret;
        }

        /// <summary>
        /// Compiles all given bucket conditions in one harness, each as a snippet named kuku_0,
        /// kuku_1 and so on, separated by CRLF, so one call reports the errors of every condition.
        /// A null array compiles a harness with no bucket.
        /// </summary>
        public string[] CheckBuckets(string[] inConditionText)
        {
            string[] ret = null;
            StringBuilder buff = new StringBuilder();
            int i;
            for (i = 0; inConditionText != null && ret == null && i < inConditionText.Length; i++)
            {
                buff.Append(mFlavor.CreateSnippet(eSnippetType.estBucket, "kuku_" + i.ToString(), mFlavor.CreateBucketSnippetBody("kuku_" + i.ToString(), inConditionText[i])));
                buff.Append("\r\n");
            }

            string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, buff.ToString());

            ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);

            return ret;
        }

        /// <summary>
        /// Has no null or empty guard, so every call compiles. SetBucket treats a null result as
        /// success.
        /// </summary>
        public string[] CheckBucket(string inConditionText)
        {
            string[] ret = null;

            string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateSnippet(eSnippetType.estBucket, "kuku", mFlavor.CreateBucketSnippetBody("kuku", inConditionText)));

            ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);

            return ret;
        }

        /// <summary>
        /// Compiles the text replacement body built from the expression and its short flag, under
        /// the snippet name kuku.
        /// </summary>
        public string[] CheckTextReplacement(string inConditionText, bool inIsShort)
        {
            string[] ret = null;

            string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateSnippet(eSnippetType.estTextReplacement, "kuku", mFlavor.CreateTextReplacementSnippetBody(inConditionText, inIsShort)));

            ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);

            return ret;
        }

        /// <summary>
        /// Checks one source at a time and stops at the first one that returns errors, returning
        /// only those. A null array returns null.
        /// </summary>
        public string[] CheckListSources(string[] inExpressionText)
        {
            string[] ret = null;
            for (int i = 0; inExpressionText != null && ret == null && i < inExpressionText.Length; i++)
            {
                ret = CheckListSource(inExpressionText[i]);
            }

            return ret;
        }

        public string[] CheckListSource(string inConditionText)
        {
            string[] ret = null;

            string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateSnippet(eSnippetType.estListSource, "kuku", mFlavor.CreateListSourceSnippetBody(inConditionText)));

            ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness);

            return ret;
        }

        /// <summary>
        /// Pairs each expression with the check text at the same position and stops at the first
        /// failure. A null in either array returns null.
        /// </summary>
        public string[] CheckCustomActions(string[] inExpressionText, string[] inCheckText)
        {
            string[] ret = null;
            for (int i = 0; inExpressionText != null && inCheckText != null && ret == null && i < inExpressionText.Length; i++)
            {
                ret = CheckCustomAction(inExpressionText[i], inCheckText[i]);
            }

            return ret;
        }

        /// <summary>
        /// Tests only the check part by pairing it with a bare ";" expression; the line offset is
        /// the user-code start plus 3.
        /// </summary>
        public string[] CheckCustomActionCheck(string inCheckText)
        {
            string[] ret = null;

            string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateSnippet(eSnippetType.estCustomAction, "kuku", mFlavor.CreateCustomActionSnippetBody(";", inCheckText)));

            ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness + 3);

            return ret;
        }

        /// <summary>
        /// Compiles an expression with no check text. The line offset is the user-code start plus
        /// 1, as in the two-argument form.
        /// </summary>
        public string[] CheckCustomAction(string inConditionText)
        {
            string[] ret = null;

            string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateSnippet(eSnippetType.estCustomAction, "kuku", mFlavor.CreateCustomActionSnippetBody(inConditionText, null)));

            ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness + 1);

            return ret;
        }

        public string[] CheckCustomAction(string inConditionText, string inCheckText)
        {
            string[] ret = null;

            string source = String.Format(mFlavor.CompileHarness, mConstantBlock, mCodeBlock, mFlavor.CreateSnippet(eSnippetType.estCustomAction, "kuku", mFlavor.CreateCustomActionSnippetBody(inConditionText, inCheckText)));

            ret = Compile(source, mFlavor.StartOfUserCodeInCompileHarness + 1);

            return ret;
        }
        #endregion

        #region Properties & Rules
        
        public string GetSurveyBlockCode()
        {
            return mAssemblyData.SurveyBlockCode;
        }

        /// <summary>
        /// Null removes the block. Any other text is compiled unless inNoCheck is set, and on a
        /// pass it is stored both in the rule data and in mCodeBlock, which later Check harnesses
        /// embed. An empty string passes without compiling because CheckSurveyBlock skips empty
        /// input.
        /// </summary>
        public bool SetSurveyBlockCode(string inSurveyBlockCode, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inSurveyBlockCode)
            {
                this.RemoveSurveyBlockCode();
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckSurveyBlock(inSurveyBlockCode));
                if (bRet)
                {
                    mCodeBlock = mAssemblyData.SurveyBlockCode = inSurveyBlockCode;
                    mErrorsAreDirty = true;
                    mDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveSurveyBlockCode()
        {
            mAssemblyData.SurveyBlockCode = string.Empty;
            mErrorsAreDirty = true;
            mDirty = true;
        }
        
        public string GetSurveyInitCode()
        {
            return mAssemblyData.SurveyInitCode;
        }

        /// <summary>
        /// Same flow as SetSurveyBlockCode, but init code is not kept in a field: GenerateCode
        /// reads it from the rule data, and CheckSurveyInit compiles it alone against the current
        /// block code.
        /// </summary>
        public bool SetSurveyInitCode(string inSurveyInitCode, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inSurveyInitCode)
            {
                this.RemoveSurveyInitCode();
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckSurveyInit(inSurveyInitCode));
                if (bRet)
                {
                    mAssemblyData.SurveyInitCode = inSurveyInitCode;
                    mErrorsAreDirty = true;
                    mDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveSurveyInitCode()
        {
            mAssemblyData.SurveyInitCode = string.Empty;
            mErrorsAreDirty = true;
            mDirty = true;
        }
        /// <summary>
        /// Returns null when the question has no validation rule; the table is looked up by
        /// zero-based question index.
        /// </summary>
        public ValidateInfo GetValidation(int inQuestionIdx)
        {
            ValidateInfo ret = null;
            QuestionValidateInfo info = (QuestionValidateInfo)mAssemblyData.ValidationRules[inQuestionIdx];
            if (info != null)
            {
                ret = info.validateInfo;
            }
            return ret;
        }

        public bool SetValidation(int inQuestionIdx, ValidateInfo inValidInfo)
        {
            return SetValidation(inQuestionIdx, inValidInfo, false);
        }

        /// <summary>
        /// Setter pattern shared by the rule methods below. Null removes the rule and reports
        /// success. Otherwise the rule is compiled unless inNoCheck is set, and only on a null
        /// result does a new info replace the previous one under the key, run Validate against this
        /// creator and set both dirty flags. A false return leaves the previous rule in place.
        /// </summary>
        public bool SetValidation(int inQuestionIdx, ValidateInfo inValidInfo, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inValidInfo)
            {
                RemoveValidation(inQuestionIdx);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckValidationCondition(inValidInfo));
                if (bRet)
                {
                    QuestionValidateInfo info = new QuestionValidateInfo(inQuestionIdx, inValidInfo);
                    mAssemblyData.ValidationRules[inQuestionIdx] = info;
                    info.Validate(this);
                    mErrorsAreDirty = true;
                    mDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveValidation(int inQuestionIdx)
        {
            this.RemoveQuestionRule(inQuestionIdx, eQuestionHandlerType.eqhtValidationRule);
        }

        /// <summary>
        /// Reads from the same table as the general jump; the general jump entry is stored with a
        /// null JumpInfo, so looking up its index here gives null.
        /// </summary>
        public JumpInfo GetJump(int inQuestionIdx)
        {
            JumpInfo ret = null;
            QuestionJumpInfo info = (QuestionJumpInfo)mAssemblyData.JumpRules[inQuestionIdx];
            if (info != null)
            {
                ret = info.jumpInfo;
            }
            return ret;
        }

        public bool SetGeneralJump(string inJumpCode)
        {
            return SetGeneralJump(inJumpCode, false);
        }

        /// <summary>
        /// Stores a free-form jump under ULConsts.kGeneralJumpIdx in the per-question jump table,
        /// marked general so that BuildQuestionHandlers uses CreateGeneralJumpHandlerBody. An empty
        /// string is not removed: its check returns null, so it is stored.
        /// </summary>
        public bool SetGeneralJump(string inJumpCode, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inJumpCode)
            {
                RemoveGeneralJump();
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckGeneralJumpCondition(inJumpCode));
                if (bRet)
                {
                    QuestionJumpInfo info = new QuestionJumpInfo(ULConsts.kGeneralJumpIdx, null, eULSkipBehavior.ecsbDefault, true, inJumpCode);
                    mAssemblyData.JumpRules[ULConsts.kGeneralJumpIdx] = info;
                    info.Validate(this);
                    mErrorsAreDirty = true;
                    mDirty = true;

                }
            }
            return bRet;
        }

        public void RemoveGeneralJump()
        {
            RemoveJump(ULConsts.kGeneralJumpIdx);
        }

        /// <summary>
        /// Returns null when no general jump is stored.
        /// </summary>
        public string GetGeneralJump()
        {
            string ret = null;
            QuestionJumpInfo info = (QuestionJumpInfo)mAssemblyData.JumpRules[ULConsts.kGeneralJumpIdx];
            if (info != null)
            {
                ret = info.genJump;
            }
            return ret;
        }

        public bool SetJump(int inQuestionIdx, JumpInfo inJumpInfo)
        {
            return SetJump(inQuestionIdx, inJumpInfo, eULSkipBehavior.ecsbDefault, false);
        }

        public bool SetJump(int inQuestionIdx, JumpInfo inJumpInfo, bool inNoCheck)
        {
            return SetJump(inQuestionIdx, inJumpInfo, eULSkipBehavior.ecsbDefault, inNoCheck);
        }

        public bool SetJump(int inQuestionIdx, JumpInfo inJumpInfo, eULSkipBehavior inSkipBehavior)
        {
            return SetJump(inQuestionIdx, inJumpInfo, inSkipBehavior, false);
        }

        /// <summary>
        /// inSkipBehavior is kept on the QuestionJumpInfo; CopyQuestionRules reads it back from
        /// there when copying.
        /// </summary>
        public bool SetJump(int inQuestionIdx, JumpInfo inJumpInfo, eULSkipBehavior inSkipBehavior, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inJumpInfo)
            {
                RemoveJump(inQuestionIdx);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckJumpCondition(inJumpInfo));
                if (bRet)
                {
                    QuestionJumpInfo info = new QuestionJumpInfo(inQuestionIdx, inJumpInfo, inSkipBehavior, false, null);
                    mAssemblyData.JumpRules[inQuestionIdx] = info;
                    info.Validate(this);
                    mErrorsAreDirty = true;
                    mDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveJump(int inQuestionIdx)
        {
            this.RemoveQuestionRule(inQuestionIdx, eQuestionHandlerType.eqhtJumpingRule);
        }

        /// <summary>
        /// False when the question has no expression.
        /// </summary>
        public bool IsExpressionShort(int inQuestionIdx)
        {
            bool bRet = false;
            QuestionExpression info = (QuestionExpression)mAssemblyData.Expressions[inQuestionIdx];
            if (info != null)
            {
                bRet = info.shortExp;
            }
            return bRet;
        }

        public string GetExpression(int inQuestionIdx)
        {
            string ret = null;
            QuestionExpression info = (QuestionExpression)mAssemblyData.Expressions[inQuestionIdx];
            if (info != null)
            {
                ret = info.exp;
            }
            return ret;
        }

        public bool SetExpression(int inQuestionIdx, string inExpression, bool inIsShort)
        {
            return SetExpression(inQuestionIdx, inExpression, inIsShort, false);
        }

        /// <summary>
        /// Unlike SetValidation and SetJump, an empty string also removes the rule here.
        /// </summary>
        public bool SetExpression(int inQuestionIdx, string inExpression, bool inIsShort, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inExpression || inExpression == string.Empty)
            {
                RemoveExpression(inQuestionIdx);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckExpression(inExpression, inIsShort));
                if (bRet)
                {
                    QuestionExpression info = new QuestionExpression(inQuestionIdx, inExpression, inIsShort);
                    mAssemblyData.Expressions[inQuestionIdx] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveExpression(int inQuestionIdx)
        {
            this.RemoveQuestionRule(inQuestionIdx, eQuestionHandlerType.eqhtExpression);
        }

        /// <summary>
        /// The stored Condition is cast back to string; null when the question has no entrance
        /// rule.
        /// </summary>
        public string GetCondition(int inQuestionIdx)
        {
            string ret = null;
            QuestionCondition info = (QuestionCondition)mAssemblyData.EntranceRules[inQuestionIdx];
            if (info != null)
            {
                ret = (string)info.condition;
            }
            return ret;
        }

        public bool SetCondition(int inQuestionIdx, string inConditionText)
        {
            return SetCondition(inQuestionIdx, inConditionText, eULSkipBehavior.ecsbDefault, false);
        }

        public bool SetCondition(int inQuestionIdx, string inConditionText, bool inNoCheck)
        {
            return SetCondition(inQuestionIdx, inConditionText, eULSkipBehavior.ecsbDefault, inNoCheck);
        }

        public bool SetCondition(int inQuestionIdx, string inConditionText, eULSkipBehavior inSkipBehavior)
        {
            return SetCondition(inQuestionIdx, inConditionText, inSkipBehavior, false);
        }

        /// <summary>
        /// The text is stored cast to Condition. inSkipBehavior is kept on the rule, as in SetJump,
        /// and CopyQuestionRules reads it from there.
        /// </summary>
        public bool SetCondition(int inQuestionIdx, string inConditionText, eULSkipBehavior inSkipBehavior, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inConditionText || inConditionText == string.Empty)
            {
                RemoveCondition(inQuestionIdx);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckCondition(inConditionText));
                if (bRet)
                {
                    QuestionCondition info = new QuestionCondition(inQuestionIdx, (Condition)inConditionText, inSkipBehavior);
                    mAssemblyData.EntranceRules[inQuestionIdx] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveCondition(int inQuestionIdx)
        {
            this.RemoveQuestionRule(inQuestionIdx, eQuestionHandlerType.eqhtEntranceRule);
        }

        public string GetQuestionActionStart(int inQuestionIdx)
        {
            string ret = null;
            QuestionAction info = (QuestionAction)mAssemblyData.QuestionStarts[inQuestionIdx];
            if (info != null)
            {
                ret = info.mAction;
            }
            return ret;
        }

        public bool SetQuestionActionStart(int inQuestionIdx, string inAction)
        {
            return SetQuestionActionStart(inQuestionIdx, inAction, false);
        }

        /// <summary>
        /// Null or empty removes the start action; otherwise it follows the shared setter pattern
        /// with CheckQuestionStart.
        /// </summary>
        public bool SetQuestionActionStart(int inQuestionIdx, string inAction, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inAction || string.Empty == inAction)
            {
                RemoveQuestionActionStart(inQuestionIdx);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckQuestionStart(inAction));
                if (bRet)
                {
                    QuestionAction info = new QuestionAction(inQuestionIdx, inAction);
                    mAssemblyData.QuestionStarts[inQuestionIdx] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveQuestionActionStart(int inQuestionIdx)
        {
            this.RemoveQuestionRule(inQuestionIdx, eQuestionHandlerType.eqhtStart);
        }

        public string GetQuestionActionEnd(int inQuestionIdx)
        {
            string ret = null;
            QuestionAction info = (QuestionAction)mAssemblyData.QuestionEnds[inQuestionIdx];
            if (info != null)
            {
                ret = info.mAction;
            }
            return ret;
        }

        public bool SetQuestionActionEnd(int inQuestionIdx, string inAction)
        {
            return SetQuestionActionEnd(inQuestionIdx, inAction, false);
        }

        /// <summary>
        /// Same as SetQuestionActionStart but stored in QuestionEnds and checked as an end handler.
        /// </summary>
        public bool SetQuestionActionEnd(int inQuestionIdx, string inAction, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inAction || string.Empty == inAction)
            {
                RemoveQuestionActionEnd(inQuestionIdx);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckQuestionEnd(inAction));
                if (bRet)
                {
                    QuestionAction info = new QuestionAction(inQuestionIdx, inAction);
                    mAssemblyData.QuestionEnds[inQuestionIdx] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveQuestionActionEnd(int inQuestionIdx)
        {
            this.RemoveQuestionRule(inQuestionIdx, eQuestionHandlerType.eqhtEnd);
        }

        /// <summary>
        /// Chapter tables are keyed by chapter ID, not by position, and no renumbering is applied
        /// to them.
        /// </summary>
        public string GetChapterCondition(int inChapterID)
        {
            string ret = null;
            ChapterCondition info = (ChapterCondition)mAssemblyData.ChapterEntranceRules[inChapterID];
            if (info != null)
            {
                ret = (string)info.condition;
            }
            return ret;
        }

        public bool SetChapterCondition(int inChapterID, string inAction)
        {
            return SetChapterCondition(inChapterID, inAction, false);
        }

        /// <summary>
        /// Null or empty removes the chapter's entrance rule; otherwise it follows the shared
        /// setter pattern with CheckChapterEntranceRule.
        /// </summary>
        public bool SetChapterCondition(int inChapterID, string inConditionText, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inConditionText || inConditionText == string.Empty)
            {
                RemoveChapterCondition(inChapterID);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckChapterEntranceRule(inConditionText));
                if(bRet)
                {
                    ChapterCondition info = new ChapterCondition(inChapterID, (Condition)inConditionText);
                    mAssemblyData.ChapterEntranceRules[inChapterID] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveChapterCondition(int inChapterID)
        {
            this.RemoveChapterRule(inChapterID, eChapterHandlerType.echtEntranceRule);
        }

        public string GetIterationBreak(int inChapterID)
        {
            string ret = null;
            BreakIterationCondition info = (BreakIterationCondition)mAssemblyData.IterationBreak[inChapterID];
            if (info != null)
            {
                ret = (string)info.condition;
            }
            return ret;
        }

        /// <summary>
        /// The first argument is passed on and used as the chapter ID.
        /// </summary>
        public bool SetIterationBreak(int inQuestionIdx, string inAction)
        {
            return SetIterationBreak(inQuestionIdx, inAction, false);
        }

        /// <summary>
        /// Stores the break condition in IterationBreak under the chapter ID after
        /// CheckIterationBreak passes.
        /// </summary>
        public bool SetIterationBreak(int inChapterID, string inConditionText, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inConditionText || string.Empty == inConditionText)
            {
                RemoveIterationBreak(inChapterID);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckIterationBreak(inConditionText));
                if (bRet)
                {
                    BreakIterationCondition info = new BreakIterationCondition(inChapterID, (Condition)inConditionText);
                    mAssemblyData.IterationBreak[inChapterID] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveIterationBreak(int inChapterID)
        {
            this.RemoveChapterRule(inChapterID, eChapterHandlerType.echtBreakIteration);
        }

        public string GetIterationEnter(int inChapterID)
        {
            string ret = null;
            EnterIterationCondition info = (EnterIterationCondition)mAssemblyData.IterationEnter[inChapterID];
            if (info != null)
            {
                ret = (string)info.condition;
            }
            return ret;
        }

        /// <summary>
        /// The first argument is passed on and used as the chapter ID.
        /// </summary>
        public bool SetIterationEnter(int inQuestionIdx, string inAction)
        {
            return SetIterationEnter(inQuestionIdx, inAction, false);
        }

        /// <summary>
        /// Stores the enter condition in IterationEnter under the chapter ID after
        /// CheckIterationEnter passes.
        /// </summary>
        public bool SetIterationEnter(int inChapterID, string inConditionText, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inConditionText || string.Empty == inConditionText)
            {
                RemoveIterationEnter(inChapterID);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckIterationEnter(inConditionText));
                if (bRet)
                {
                    EnterIterationCondition info = new EnterIterationCondition(inChapterID, (Condition)inConditionText);
                    mAssemblyData.IterationEnter[inChapterID] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveIterationEnter(int inChapterID)
        {
            this.RemoveChapterRule(inChapterID, eChapterHandlerType.echtEnterIteration);
        }

        public string GetChapterLoop(int inChapterID)
        {
            string ret = null;
            ChapterLoopCondition info = (ChapterLoopCondition)mAssemblyData.ChapterLoopRules[inChapterID];
            if (info != null)
            {
                ret = (string)info.condition;
            }
            return ret;
        }

        public bool SetChapterLoop(int inChapterID, string inConditionText)
        {
            return SetChapterLoop(inChapterID, inConditionText, false);
        }

        /// <summary>
        /// Stores the loop condition in ChapterLoopRules; null or empty removes it.
        /// </summary>
        public bool SetChapterLoop(int inChapterID, string inConditionText, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inConditionText || string.Empty == inConditionText)
            {
                RemoveChapterLoop(inChapterID);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckChapterLoop(inConditionText));
                if (bRet)
                {
                    ChapterLoopCondition info = new ChapterLoopCondition(inChapterID, (Condition)inConditionText);
                    mAssemblyData.ChapterLoopRules[inChapterID] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveChapterLoop(int inChapterID)
        {
            this.RemoveChapterRule(inChapterID, eChapterHandlerType.echtLoopCondition);
        }

        public string GetChapterActionStart(int inChapterID)
        {
            string ret = null;
            ChapterAction info = (ChapterAction)mAssemblyData.ChapterStarts[inChapterID];
            if (info != null)
            {
                ret = info.mAction;
            }
            return ret;
        }

        public bool SetChapterActionStart(int inChapterID, string inAction)
        {
            return SetChapterActionStart(inChapterID, inAction, false);
        }

        /// <summary>
        /// Chapter start actions go into ChapterStarts as ChapterAction objects; the end and
        /// iteration actions below use the same type in other tables.
        /// </summary>
        public bool SetChapterActionStart(int inChapterID, string inAction, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inAction || inAction == string.Empty)
            {
                RemoveChapterActionStart(inChapterID);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckChapterStart(inAction));
                if (bRet)
                {
                    ChapterAction info = new ChapterAction(inChapterID, inAction);
                    mAssemblyData.ChapterStarts[inChapterID] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveChapterActionStart(int inChapterID)
        {
            this.RemoveChapterRule(inChapterID, eChapterHandlerType.echtStart);
        }

        public string GetChapterActionEnd(int inChapterID)
        {
            string ret = null;
            ChapterAction info = (ChapterAction)mAssemblyData.ChapterEnds[inChapterID];
            if (info != null)
            {
                ret = info.mAction;
            }
            return ret;
        }

        public bool SetChapterActionEnd(int inChapterID, string inAction)
        {
            return SetChapterActionEnd(inChapterID, inAction, false);
        }

        public bool SetChapterActionEnd(int inChapterID, string inAction, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inAction || inAction == string.Empty)
            {
                RemoveChapterActionEnd(inChapterID);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckChapterEnd(inAction));
                if (bRet)
                {
                    ChapterAction info = new ChapterAction(inChapterID, inAction);
                    mAssemblyData.ChapterEnds[inChapterID] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveChapterActionEnd(int inChapterID)
        {
            this.RemoveChapterRule(inChapterID, eChapterHandlerType.echtEnd);
        }

        public string GetIterationActionEnd(int inChapterID)
        {
            string ret = null;
            ChapterAction info = (ChapterAction)mAssemblyData.IterationEnd[inChapterID];
            if (info != null)
            {
                ret = info.mAction;
            }
            return ret;
        }

        public bool SetIterationActionEnd(int inChapterID, string inAction)
        {
            return SetIterationActionEnd(inChapterID, inAction, false);
        }

        /// <summary>
        /// Iteration end actions are stored in IterationEnd and checked with the iteration-end
        /// handler type.
        /// </summary>
        public bool SetIterationActionEnd(int inChapterID, string inAction, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inAction || inAction == string.Empty)
            {
                RemoveIterationActionEnd(inChapterID);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckIterationEnd(inAction));
                if (bRet)
                {
                    ChapterAction info = new ChapterAction(inChapterID, inAction);
                    mAssemblyData.IterationEnd[inChapterID] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveIterationActionEnd(int inChapterID)
        {
            this.RemoveChapterRule(inChapterID, eChapterHandlerType.echtEndIteration);
        }

        public string GetIterationActionStart(int inChapterID)
        {
            string ret = null;
            ChapterAction info = (ChapterAction)mAssemblyData.IterationStart[inChapterID];
            if (info != null)
            {
                ret = info.mAction;
            }
            return ret;
        }

        public bool SetIterationActionStart(int inChapterID, string inAction)
        {
            return SetIterationActionStart(inChapterID, inAction, false);
        }

        /// <summary>
        /// Iteration start actions are stored in IterationStart and checked with the
        /// iteration-start handler type.
        /// </summary>
        public bool SetIterationActionStart(int inChapterID, string inAction, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inAction || inAction == string.Empty)
            {
                RemoveIterationActionStart(inChapterID);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckIterationStart(inAction));
                if (bRet)
                {
                    ChapterAction info = new ChapterAction(inChapterID, inAction);
                    mAssemblyData.IterationStart[inChapterID] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveIterationActionStart(int inChapterID)
        {
            this.RemoveChapterRule(inChapterID, eChapterHandlerType.echtStartIteration);
        }

        /// <summary>
        /// Copies the bucket keys in the table's enumeration order, which need not be sorted by ID.
        /// </summary>
        public int[] GetBucketsIDs()
        {
            int[] ret = new int[mAssemblyData.Buckets.Keys.Count];
            mAssemblyData.Buckets.Keys.CopyTo(ret, 0);
            return ret;
        }

        public string GetBucketName(int inBucketID)
        {
            string ret = null;
            BucketInfo info = (BucketInfo)mAssemblyData.Buckets[inBucketID];
            if (info != null)
            {
                ret = info.Name;
            }
            return ret;
        }

        public string GetBucketCondition(int inBucketID)
        {
            string ret = null;
            BucketInfo info = (BucketInfo)mAssemblyData.Buckets[inBucketID];
            if (info != null)
            {
                ret = (string)info.condition;
            }
            return ret;
        }

        /// <summary>
        /// Returns -1 for an unknown bucket ID.
        /// </summary>
        public int GetBucketDefaultQuota(int inBucketID)
        {
            int ret = -1;
            BucketInfo info = (BucketInfo)mAssemblyData.Buckets[inBucketID];
            if (info != null)
            {
                ret = info.DefaultQuota;
            }
            return ret;
        }

        /// <summary>
        /// Returns the newly assigned ID, or -1 when the condition is null or fails its check; this
        /// path always compiles the condition.
        /// </summary>
        public int AddBucket(string inBucketName, string inConditionText, int inDefaultQuota, string inMessage, bool inUserVisible)
        {
            int generatedValue = -1;
            SetBucket(-1, inBucketName, inConditionText, inDefaultQuota, inMessage, inUserVisible, out generatedValue);
            return generatedValue;
        }

        public bool SetBucket(int inBucketID, string inBucketName, string inConditionText, int inDefaultQuota, string inMessage, bool inUserVisible)
        {
            int id;
            return SetBucket(inBucketID, inBucketName, inConditionText, inDefaultQuota, inMessage, inUserVisible, out id, false);
        }

        /// <summary>
        /// In this overload only, inNoCheck comes before inUserVisible; the update call in
        /// SetBuckets relies on that order.
        /// </summary>
        public bool SetBucket(int inBucketID, string inBucketName, string inConditionText, int inDefaultQuota, string inMessage, bool inNoCheck, bool inUserVisible)
        {
            int id;
            return SetBucket(inBucketID, inBucketName, inConditionText, inDefaultQuota, inMessage, inUserVisible, out id, inNoCheck);
        }

        public bool SetBucket(int inBucketID, string inBucketName, string inConditionText, int inDefaultQuota, string inMessage, bool inUserVisible, out int outID)
        {
            return SetBucket(inBucketID, inBucketName, inConditionText, inDefaultQuota, inMessage, inUserVisible, out outID, false);
        }

        /// <summary>
        /// Returns an ID from the same source SetBucket uses when it receives ID -1.
        /// </summary>
        public int AllocateNewBucketID()
        {
            return mAssemblyData.GetBucketID();
        }

        public bool SetBucket(int inBucketID, string inBucketName, string inConditionText, int inDefaultQuota, string inMessage, bool inUserVisible, out int outID, bool inNoCheck)
        {
            bool bRet = false;
            outID = -1;
            // Because && binds before ||, removal happens for null text or for empty text on an
            // existing ID. Empty text with ID -1 still goes to the check, and if that passes a
            // bucket with an empty condition is added.
            if (null == inConditionText || inConditionText == string.Empty && inBucketID != -1)
            {
                RemoveBucket(inBucketID);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckBucket(inConditionText));
                if (bRet)
                {
                    // ID -1 means a new bucket: the ID comes from GetBucketID and is reported
                    // through outID. On removal or a failed check outID stays -1.
                    if (inBucketID == -1)
                    {
                        //generate an id (always)
                        inBucketID = mAssemblyData.GetBucketID();
                    }
                    outID = inBucketID;
                    BucketInfo info = new BucketInfo(inBucketName, inBucketID, (Condition)inConditionText, inDefaultQuota, inUserVisible, inMessage);
                    mAssemblyData.Buckets[inBucketID] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveBucket(int inBucketID)
        {
            RemoveSnippet(inBucketID, eSnippetType.estBucket);
        }

        /// <summary>
        /// Builds new BucketData objects in table order, each carrying the bucket's ID, so the
        /// result can be edited and passed back to SetBuckets.
        /// </summary>
        public BucketData[] GetBuckets()
        {
            int i = 0;
            BucketData[] ret = new BucketData[mAssemblyData.Buckets.Values.Count];
            foreach (BucketInfo info in mAssemblyData.Buckets.Values)
            {
                ret[i++] = new BucketData(info.Name, (string)info.condition, info.DefaultQuota, info.UserVisible, info.Message, (int)info.Key);
            }
            return ret;
        }

        /// <summary>
        /// Makes the stored buckets match inBuckets. Entries with ID -1 are added and get their new
        /// ID written back into the passed object; other entries overwrite the bucket with that ID;
        /// stored IDs not named are removed. A null array removes all buckets.
        /// </summary>
        public void SetBuckets(BucketData[] inBuckets, bool inNoCheck)
        {
            List<int> toRemove = new List<int>(GetBucketsIDs());

            if(inBuckets!=null)
            {
                int outID;
                foreach (BucketData data in inBuckets)
                {
                    if (data.ID == -1)
                    {
                        // A new entry that fails its check gets -1 written back and nothing is
                        // stored; the loop continues with the next entry.
                        SetBucket(-1, data.Name, data.Expression, data.DefaultQuota, data.Message, data.UserVisible, out outID, inNoCheck);
                        data.ID = outID;
                    }
                    else
                    {
                        // Taking the ID off the removal list before the update keeps the bucket
                        // even if the update fails its check.
                        toRemove.Remove(data.ID);
                        SetBucket(data.ID, data.Name, data.Expression, data.DefaultQuota, data.Message, inNoCheck, data.UserVisible);
                    }
                }
            }
            foreach (int id in toRemove)
            {
                RemoveBucket(id);
            }
        }
        
        #region Text Replacements

        /// <summary>
        /// Text replacements are keyed by their name string instead of a numeric ID.
        /// </summary>
        public bool IsTextReplacmentShort(string inTextName)
        {
            bool bRet = false;
            TextReplacementInfo info = (TextReplacementInfo)mAssemblyData.TextReplacements[inTextName];

            if (info != null)
            {
                bRet = info.shortExp;
            }
            return bRet;
        }

        public string GetTextReplacment(string inTextName)
        {
            string ret = null;
            TextReplacementInfo info = (TextReplacementInfo)mAssemblyData.TextReplacements[inTextName];

            if (info != null)
            {
                ret = info.exp;
            }
            return ret;
        }

        public bool SetTextReplacment(string inTextName, string inExpression, bool inIsShort)
        {
            return SetTextReplacment(inTextName, inExpression, inIsShort, false);
        }

        /// <summary>
        /// Setting an existing name replaces its rule; null or empty removes it.
        /// </summary>
        public bool SetTextReplacment(string inTextName, string inExpression, bool inIsShort, bool inNoCheck)
        {
            bool bRet = false;
            if (null == inExpression || inExpression == string.Empty)
            {
                RemoveTextReplacment(inTextName);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckTextReplacement(inExpression, inIsShort));
                if (bRet)
                {
                    TextReplacementInfo info = new TextReplacementInfo(inTextName, inExpression, inIsShort);
                    mAssemblyData.TextReplacements[inTextName] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveTextReplacment(string inTextName)
        {
            RemoveSnippet(inTextName, eSnippetType.estTextReplacement);
        }

        #endregion

        #region List Sources

        public int[] GetListSourceIDs()
        {
            int[] ret = new int[mAssemblyData.ListSources.Keys.Count];
            mAssemblyData.ListSources.Keys.CopyTo(ret, 0);
            return ret;
        }

        /// <summary>
        /// Finds the entry by its list name, since SetListSource keys the table by integer ID.
        /// </summary>
        public string GetListSource(string inListSourceName)
        {
            string ret = null;
            // When several sources share a name, the first one met in table order wins; null when
            // none matches.
            foreach (ListSourceInfo info in mAssemblyData.ListSources.Values)
            {
                if (info.listName == inListSourceName)
                {
                    ret = info.exp;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the new ID, or -1 when the expression is null, empty or fails its check.
        /// </summary>
        public int AddListSource(string inListName, string inExp)
        {
            int id;
            SetListSource(-1, inListName, inExp, out id);
            return id;
        }

        public bool SetListSource(int inListSourceID, string inListSourceName, string inExpression)
        {
            int outID;
            return SetListSource(inListSourceID, inListSourceName, inExpression, false, out outID);
        }
        
        public bool SetListSource(int inListSourceID, string inListSourceName, string inExpression, bool inNoCheck)
        {
            int outID;
            return SetListSource(inListSourceID, inListSourceName, inExpression, inNoCheck, out outID);
        }

        public bool SetListSource(int inListSourceID, string inListSourceName, string inExpression, out int outID)
        {
            return SetListSource(inListSourceID, inListSourceName, inExpression, false, out outID);
        }

        /// <summary>
        /// Same flow as SetBucket, except that null or empty always removes, even with ID -1, and
        /// outID then stays -1.
        /// </summary>
        public bool SetListSource(int inListSourceID, string inListSourceName, string inExpression, bool inNoCheck, out int outID)
        {
            bool bRet = false;
            outID = -1;
            if (null == inExpression || inExpression == string.Empty)
            {
                RemoveListSource(inListSourceID);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckListSource(inExpression));
                if (bRet)
                {
                    if (inListSourceID == -1)
                    {
                        //generate an id (always)
                        inListSourceID = mAssemblyData.GetListSourceID();
                    }
                    outID = inListSourceID;
                    ListSourceInfo info = new ListSourceInfo(inListSourceID, inListSourceName, inExpression);
                    mAssemblyData.ListSources[inListSourceID] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveListSource(int inListSourceID)
        {
            RemoveSnippet(inListSourceID, eSnippetType.estListSource);
        }

        public ListSourceData[] GetListSources()
        {
            int i = 0;
            ListSourceData[] ret = new ListSourceData[mAssemblyData.ListSources.Values.Count];
            foreach (ListSourceInfo info in mAssemblyData.ListSources.Values)
            {
                ret[i++] = new ListSourceData(info.listName, info.exp, (int)info.Key);
            }
            return ret;
        }

        /// <summary>
        /// Same syncing as SetBuckets: new entries get their ID written back, named IDs are
        /// updated, and stored IDs not named are removed.
        /// </summary>
        public void SetListSources(ListSourceData[] inLists, bool inNoCheck)
        {
            List<int> toRemove = new List<int>(GetListSourceIDs());

            if (inLists != null)
            {
                int outID;
                foreach (ListSourceData data in inLists)
                {
                    if (data.ID == -1)
                    {
                        SetListSource(-1, data.Name, data.Expression, inNoCheck, out outID);
                        data.ID = outID;
                    }
                    else
                    {
                        toRemove.Remove(data.ID);
                        SetListSource(data.ID, data.Name, data.Expression, inNoCheck);
                    }
                }
            }
            foreach (int id in toRemove)
            {
                RemoveListSource(id);
            }
        }

        #endregion
        #region Custom Actions

        public int[] GetCustomActionIDs()
        {
            int[] ret = new int[mAssemblyData.CustomActions.Keys.Count];
            mAssemblyData.CustomActions.Keys.CopyTo(ret, 0);
            return ret;
        }

        /// <summary>
        /// Finds the entry by its action name, since SetCustomAction keys the table by integer ID.
        /// </summary>
        public bool GetCustomAction(string inActionName, out string outExp, out string outCheck)
        {
            bool bRet = false;
            outExp = null;
            outCheck = null;
            // Returns false with both outputs null when no action has that name; with duplicate
            // names the first met in table order wins.
            foreach (CustomActionInfo info in mAssemblyData.CustomActions.Values)
            {
                if (info.actionName == inActionName)
                {
                    outExp = info.exp;
                    outCheck = info.check;
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Returns the new ID, or -1 when the expression is null, empty or fails its check together
        /// with inCheck.
        /// </summary>
        public int AddCustomAction(string inActioName, string inExp, string inCheck)
        {
            int id;
            SetCustomAction(-1, inActioName, inExp, inCheck, out id);
            return id;
        }

        public bool SetCustomAction(int inID, string inName, string inExpression, string inCheck)
        {
            int outID;
            return SetCustomAction(inID, inName, inExpression, inCheck, false, out outID);
        }

        public bool SetCustomAction(int inID, string inName, string inExpression, string inCheck, bool inNoCheck)
        {
            int outID;
            return SetCustomAction(inID, inName, inExpression, inCheck, inNoCheck, out outID);
        }

        public bool SetCustomAction(int inID, string inName, string inExpression, string inCheck, out int outID)
        {
            return SetCustomAction(inID, inName, inExpression, inCheck, false, out outID);
        }

        /// <summary>
        /// The expression and its check text are compiled together in one snippet. A null inCheck
        /// is accepted and passed to the flavor as it is.
        /// </summary>
        public bool SetCustomAction(int inID, string inName, string inExpression, string inCheck, bool inNoCheck, out int outID)
        {
            bool bRet = false;
            outID = -1;
            if (null == inExpression || inExpression == string.Empty)
            {
                RemoveCustomAction(inID);
                bRet = true;
            }
            else
            {
                bRet = inNoCheck || (null == CheckCustomAction(inExpression, inCheck));
                if (bRet)
                {
                    if (inID == -1)
                    {
                        //generate an id (always)
                        inID = mAssemblyData.GetCustomActionID();
                    }
                    outID = inID;
                    CustomActionInfo info = new CustomActionInfo(inID, inName, inExpression, inCheck);
                    mAssemblyData.CustomActions[inID] = info;
                    info.Validate(this);
                    mDirty = true;
                    mErrorsAreDirty = true;
                }
            }
            return bRet;
        }

        public void RemoveCustomAction(int inID)
        {
            RemoveSnippet(inID, eSnippetType.estCustomAction);
        }

        public CustomActionData[] GetCustomActions()
        {
            int i = 0;
            CustomActionData[] ret = new CustomActionData[mAssemblyData.CustomActions.Values.Count];
            foreach (CustomActionInfo info in mAssemblyData.CustomActions.Values)
            {
                ret[i++] = new CustomActionData(info.actionName, info.exp, info.check, (int)info.Key);
            }
            return ret;
        }

        /// <summary>
        /// Same syncing as SetBuckets, applied to custom actions.
        /// </summary>
        public void SetCustomActions(CustomActionData[] inActions, bool inNoCheck)
        {
            List<int> toRemove = new List<int>(GetCustomActionIDs());

            if (inActions != null)
            {
                int outID;
                foreach (CustomActionData data in inActions)
                {
                    if (data.ID == -1)
                    {
                        SetCustomAction(-1, data.Name, data.Expression, data.Check, inNoCheck, out outID);
                        data.ID = outID;
                    }
                    else
                    {
                        toRemove.Remove(data.ID);
                        SetCustomAction(data.ID, data.Name, data.Expression, data.Check, inNoCheck);
                    }
                }
            }
            foreach (int id in toRemove)
            {
                RemoveCustomAction(id);
            }
        }

        #endregion

        /// <summary>
        /// Copies the constants in the table's value order.
        /// </summary>
        public SurveyConstant[] GetConstantList()
        {
            SurveyConstant[] ret = new SurveyConstant[mAssemblyData.SurveyConsts.Values.Count];
            mAssemblyData.SurveyConsts.Values.CopyTo(ret, 0);
            return ret;
        }

        /// <summary>
        /// Null or empty clears all constants. Otherwise the whole list replaces the current one
        /// only if it compiles or inNoCheck is set, and a failing list leaves the old constants. In
        /// both cases the constant block is rebuilt afterwards.
        /// </summary>
        public void SetConstantList(SurveyConstant[] inConstancts, bool inNoCheck)
        {
            if (inConstancts == null || inConstancts.Length == 0)
            {
                mAssemblyData.SurveyConsts.Clear();
            }
            else if (inNoCheck || CheckConstants(inConstancts) == null)
            {
                mAssemblyData.SurveyConsts.Clear();
                for (int i = 0; i < inConstancts.Length; i++)
                {
                    mAssemblyData.SurveyConsts.Add(inConstancts[i].mName, inConstancts[i]);
                }
            }
            RefreshConstBlock();
        }

        #endregion

        #region Remove Generic Rule Methods

        /// <summary>
        /// Both dirty flags are set even when no rule existed under the key.
        /// </summary>
        public void RemoveQuestionRule(int inQuestionIdx, eQuestionHandlerType inType)
        {
            mAssemblyData.GetQuestionHandlers(inType).Remove(inQuestionIdx);
            mErrorsAreDirty = true;
            mDirty = true;
        }
        
        public void RemoveChapterRule(int inChapterID, eChapterHandlerType inType)
        {
            mAssemblyData.GetChapterHandlers(inType).Remove(inChapterID);
            mErrorsAreDirty = true;
            mDirty = true;
        }
        
        public void RemoveSnippet(object inKey, eSnippetType inType)
        {
            mAssemblyData.GetSnippets(inType).Remove(inKey);
            mErrorsAreDirty = true;
            mDirty = true;
        }

        #endregion

        /// <summary>
        /// Clears the question rule tables only; chapter rules, snippets, constants and survey code
        /// stay.
        /// </summary>
        public void RemoveAll()
        {
            mDirty = true;
            mErrorsAreDirty = true;

            for (int i = 0; i < (int)eQuestionHandlerType.eqhtLast; i++)
            {
                mAssemblyData.GetQuestionHandlers((eQuestionHandlerType)i).Clear();
            }
        }
        
        /// <summary>
        /// Starts an empty rule set with empty constant and code blocks. mDirty is set, so IsDirty
        /// is true until a Save succeeds, and ErrorsIndices returns null until a change marks
        /// errors dirty.
        /// </summary>
        public bool Create()
        {
            mDirty = true;
            mErrorsAreDirty = false;
            mErrorIndices = null;
            mAssemblyData = AssemblyData.InitNew();
            mConstantBlock = string.Empty;
            mCodeBlock = string.Empty;
            
            return true;
        }

        /// <summary>
        /// Null, empty or single-byte data starts a fresh rule set. Otherwise the flavor is
        /// restored before returning, so later checks compile with the language the data was saved
        /// in. The constant block is built by the restored flavor.
        /// </summary>
        public bool Load(byte[] inAssemblyData)
        {
            if (inAssemblyData == null || inAssemblyData.Length <= 1)
            {
                return Create();
            }

            // A freshly loaded set counts as clean, but its error list is stale, so the first
            // ErrorsIndices read scans all question rules.
            mDirty = false;
            mErrorsAreDirty = true;
            
            mAssemblyData = AssemblyData.Deserialize(inAssemblyData);
            SetFlavor(mAssemblyData.Flavor);
            RefreshConstBlock();
            
            // Taken from the loaded data so that later Check harnesses include the loaded block
            // code.
            mCodeBlock = mAssemblyData.SurveyBlockCode;
            return true;
        }

        /// <summary>
        /// Compiles the full generated source in memory with line offset 0 and returns only the
        /// errors.
        /// </summary>
        public string[] Compile()
        {
            SurveyToGo.UserLogic.Impl.UserLogicContents contents;
            string source = GenerateCode(out contents);
            return Compile(source, 0);
        }

        /// <summary>
        /// Serializes the rule data, not compiled code; Load accepts this byte form back.
        /// </summary>
        public byte[] GetAssemblyData()
        {
            return mAssemblyData.Serialize();
        }
        
        public SurveyLogic Save()
        {
            string[] errors;
            return Save(out errors);
        }

		/// <summary>
		/// XML-serializes any reference type into a string with XmlSerializer. Any exception is
		/// caught, and the method then returns false with outXML empty.
		/// </summary>
		static bool SerializeObjectToString<T>(T inObject, out string outXML) where T : class
		{
			bool bResult = false;
			StringWriter outStream = null;
			System.Text.StringBuilder buff = null;
			System.Xml.Serialization.XmlSerializer ser = null;
			outXML = string.Empty;

			try
			{
				buff = new System.Text.StringBuilder();
				outStream = new StringWriter(buff);

				ser = new XmlSerializer(typeof(T));
				ser.Serialize(outStream, inObject);
				outStream.Flush();
				outStream.Close();
				outXML = buff.ToString();
				bResult = true;
			}
			catch (Exception ex)
			{
			    ex.ToString();
			}
			finally
			{
				if (outStream != null)
					outStream.Close();
			}
			return bResult;
		}

        /// <summary>
        /// Generates the source and compiles it into a temporary file with KeyFilePath as key
        /// location. Only when no errors come back does it build a SurveyLogic with the serialized
        /// rules, the compiled bytes read back from that file and a fixed main class name, delete
        /// the file and clear mDirty. Otherwise it returns null with the errors in
        /// outCompileErrors.
        /// </summary>
        public SurveyLogic Save(out string[] outCompileErrors)
        {
            SurveyLogic ret = null;
            // Path.GetTempFileName creates an empty file under a new unique name, and that name is
            // handed to the compiler as the output file.
            string tempName = Path.GetTempFileName();
            SurveyToGo.UserLogic.Impl.UserLogicContents contents;
            string source = GenerateCode(out contents);
            outCompileErrors = Compile(source, tempName, sKeyFilePath);
            if (outCompileErrors == null || outCompileErrors.Length == 0)
            {
                ret = new SurveyLogic();

                ret.assemblyData = mAssemblyData.Serialize();
                FileStream inFile = new FileStream(tempName, FileMode.Open);
                // The generated source and handler list are attached as XML only for flavors that
                // ask for it; otherwise assemblySourceAndInfo isn't filled here.
                if (mFlavor.ShouldSetLogicContents)
                {
                    SerializeObjectToString(contents, out ret.assemblySourceAndInfo);
                }
                ret.compiledAssembly = new byte[inFile.Length];
                inFile.Read(ret.compiledAssembly, 0, (int)inFile.Length);
                inFile.Close();
                File.Delete(tempName);
                ret.mainClassName = "SurveyToGo.UserLogic.Creator.SurveyLogicTempl";
                mDirty = false;
            }
            return ret;
        }

        #endregion
        #region Serializable Class Definitions

        #region Index Replacing

        /// <summary>
        /// Stores the mode and its one argument: the move map for ermDict, the insertion point for
        /// ermInserted, the removed index for ermDeleted, the offset for ermOffset. A missing or
        /// wrong-typed argument, such as a string for ermInserted, is rethrown as FormatException.
        /// mMode is set before the argument is read, so it stays changed even then.
        /// </summary>
        private void SetIndexReplaceMode(eReplaceMode inMode, params object[] list)
        {
            mMode = inMode;
            try
            {
                switch (mMode)
                {
                    case eReplaceMode.ermDict:
                        mMoveDict = list != null ? list[0] as Dictionary<int, int> : null;
                        break;
                    case eReplaceMode.ermInserted:
                        mNewQuestionIdx = (int)list[0];
                        break;
                    case eReplaceMode.ermDeleted:
                        mDeletedIdx = (int)list[0];
                        break;
                    case eReplaceMode.ermOffset:
                        mQuestionOffset = (int)list[0];
                        break;
                }
            }
            catch(Exception ex)
            {
                throw new FormatException("wrong arguments", ex);
            }
        }

        /// <summary>
        /// Wraps GetReplacedQuestionIndex for one-based numbers. With zero-based question 2
        /// removed, 5 maps to 4 and 3 maps to -1; -1 passes through unchanged.
        /// </summary>
        internal int GetReplacedQuestionIndexOneBased(int inIndex)
        {
            if (inIndex != -1)
            {
                inIndex = GetReplacedQuestionIndex(inIndex - 1);
                if (inIndex != -1)
                    inIndex++;
            }
            return inIndex;
        }

        internal int GetReplacedQuestionIndex(int inIndex)
        {
            bool bChanged;

            return GetReplacedQuestionIndex(inIndex, out bChanged);
        }


        /// <summary>
        /// Maps a zero-based index under the current mode and reports whether it changed; -1 is
        /// never mapped. ermDict needs mMoveDict set, and keys missing from it stay. ermInserted
        /// moves indices at or above the insertion point up; ermDeleted maps the removed index to
        /// -1 and moves higher ones down. ermOffset reports a change even for offset 0.
        /// </summary>
        internal int GetReplacedQuestionIndex(int inIndex, out bool outChanged)
        {
            int index = inIndex;
            outChanged = false;

            if (inIndex != -1)
            {
                switch (mMode)
                {
                    case eReplaceMode.ermDict:
                        int val;
                        if (mMoveDict.TryGetValue(inIndex, out val))
                        {
                            index = val;
                            outChanged = true;
                        }
                        break;
                    case eReplaceMode.ermInserted:
                        if (inIndex >= mNewQuestionIdx)
                        {
                            index = inIndex + 1;
                            outChanged = true;
                        }
                        break;
                    case eReplaceMode.ermDeleted:
                        if (inIndex == mDeletedIdx)
                        {
                            index = -1;
                            outChanged = true;
                        }
                        else if (inIndex > mDeletedIdx)
                        {
                            index = inIndex - 1;
                            outChanged = true;
                        }
                        break;
                    case eReplaceMode.ermOffset:
                        index = inIndex + mQuestionOffset;
                        outChanged = true;
                        break;
                }
            }
            return index;
        }


        internal int GetReplacedChapterIndexOneBased(int inIndex)
        {
            if (inIndex != -1)
            {
                inIndex = GetReplacedChapterIndex(inIndex - 1);
                if (inIndex != -1)
                    inIndex++;
            }
            return inIndex;
        }

        internal int GetReplacedChapterIndex(int inIndex)
        {
            bool bChanged;

            return GetReplacedChapterIndex(inIndex, out bChanged);
        }


        internal int GetReplacedChapterIndex(int inIndex, out bool outChanged)
        {
            int index = inIndex;
            outChanged = false;

            return index;
        }


        /// <summary>
        /// Asks each info in the table to rewrite its own references, passing this creator, whose
        /// mapping methods read the mode set by SetIndexReplaceMode.
        /// </summary>
        private void ChangeInnerRefences(Hashtable inTable)
        {
            foreach (IInfo info in inTable.Values)
            {
                info.UpadteConditionReference(this);
            }
        }

        /// <summary>
        /// Collects, in handler-type order, one info per question rule type that exists for the
        /// index; null tables are skipped.
        /// </summary>
        private IInfo[] GetQuestionInfos(int inIdx)
        {
            ArrayList infos = new ArrayList();

            for (int i = 0; i < (int)eQuestionHandlerType.eqhtLast; i++)
            {
                Hashtable table = mAssemblyData.GetQuestionHandlers((eQuestionHandlerType)i);
                if (table != null)
                {
                    IInfo info = table[inIdx] as IInfo;
                    if (info != null)
                        infos.Add(info);
                }
            }
            return (IInfo[])infos.ToArray(typeof(IInfo)); 
        }

        /// <summary>
        /// Rebuilds a question rule table under mapped keys and updates each info's QuestionIdx.
        /// The old table is emptied afterwards, so only the returned table, which the caller
        /// stores, holds the rules. Hashtable.Add throws if two rules map to the same new key.
        /// </summary>
        private Hashtable ChangeQuestion(Hashtable inTable)
        {
            Hashtable newTable = new Hashtable();
            int newIdx;
            mDirty = true;
            mErrorsAreDirty = true;
            int[] keys = new int[inTable.Keys.Count];
            bool bChanged;

            inTable.Keys.CopyTo(keys, 0);
            foreach (int key in keys)
            {
                QuestionInfo info = (QuestionInfo)inTable[key];
                newIdx = GetReplacedQuestionIndex(key, out bChanged);
                if (bChanged)
                {
                    info.QuestionIdx = newIdx;
                    newTable.Add(newIdx, info);
                }
                else
                {
                    newTable.Add(key, info);
                }
            }
            inTable.Clear();
            return newTable;
        }


        /// <summary>
        /// Applies the mode set by SetIndexReplaceMode. With References, rule text in every
        /// question, chapter and snippet table and the survey init and block code are rewritten.
        /// With Handlers, only question tables are rekeyed; chapter IDs and snippet keys stay. For
        /// each question type, references are rewritten before the table is rekeyed.
        /// </summary>
        private void ChangeRefrences(bool inSendEvent, eChangeRefFlags inFlags)
        {
            try
            {
                for (int i = 0; i < (int)eQuestionHandlerType.eqhtLast; i++)
                {
                    if ((inFlags & eChangeRefFlags.References) != 0)
                        ChangeInnerRefences(mAssemblyData.GetQuestionHandlers((eQuestionHandlerType)i));
                    if ((inFlags & eChangeRefFlags.Handlers) != 0)
                        mAssemblyData.SetQuestionHandlers((eQuestionHandlerType)i, ChangeQuestion(mAssemblyData.GetQuestionHandlers((eQuestionHandlerType)i)));
                }
                for (int i = 0; i < (int)eChapterHandlerType.echtLast; i++)
                {
                    if ((inFlags & eChangeRefFlags.References) != 0)
                        ChangeInnerRefences(mAssemblyData.GetChapterHandlers((eChapterHandlerType)i));
                }
                for (int i = 0; i < (int)eSnippetType.estLast; i++)
                {
                    if ((inFlags & eChangeRefFlags.References) != 0)
                        ChangeInnerRefences(mAssemblyData.GetSnippets((eSnippetType)i));
                }
                if ((inFlags & eChangeRefFlags.References) != 0)
                {
                    bool bAddedError;
                    // The deleted-reference flag is discarded for survey code, so a reference to a
                    // removed question there just becomes "(-1".
                    mAssemblyData.SurveyInitCode = ChangeConditionQuestionReference(mAssemblyData.SurveyInitCode, out bAddedError);
                    mAssemblyData.SurveyBlockCode = ChangeConditionQuestionReference(mAssemblyData.SurveyBlockCode, out bAddedError);
                }
                // An exception in any earlier step skips this event and is not passed on to the
                // caller.
                if (inSendEvent && Updated != null)
                    Updated();
		    }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Index Changing

        /// <summary>
        /// Arguments for the current replace mode; each is read only while its own mode is set.
        /// </summary>
        private Dictionary<int, int> mMoveDict = null;
        private int mNewQuestionIdx;
        private int mBeforeMoveIdx;
        private int mAfterMoveIdx;
        private int mDeletedIdx;
        /// <summary>
        /// Set by ReplaceQuestionReference when a reference maps to a removed question; reset at
        /// the start of each ChangeConditionQuestionReference call, which returns it.
        /// </summary>
        private bool mAddedError = false;
        private int mQuestionOffset;
        private eReplaceMode mMode; 

        /// <summary>
        /// Regex callback. It converts the one-based number to zero-based, maps it and writes it
        /// back one-based; a -1 in the text stays -1. Only changed matches are rewritten, as $1$2(
        /// plus the number plus $4, which drops spaces after the parenthesis: "Answer( 5 ," with
        /// question 2 removed becomes "Answer(4 ,".
        /// </summary>
        private string ReplaceQuestionReference(Match m)
        {
            int index;
            string val = m.ToString(), replacement = null;
            bool changed = false;

            index = int.Parse(m.Groups[3].Value);
            if (index != -1)
                --index;

            index = this.GetReplacedQuestionIndex(index, out changed);
            if (changed)
            {
                if (index == -1)
                {
                    mAddedError = true;
                }
                else
                {
                    index++;
                }
                replacement = m.Result("$1$2(" + index.ToString() + "$4");
                val = replacement;
            }
            return val;
        }

        /// <summary>
        /// Rewrites every plain numeric first argument in the text under the current replace mode.
        /// outAddedError reports whether any of them mapped to a removed question. Null or empty
        /// text is returned as it is, with outAddedError false.
        /// </summary>
        internal string ChangeConditionQuestionReference(string inCondition, out bool outAddedError)
        {
            string val = inCondition;
            outAddedError = mAddedError = false;

            if (!string.IsNullOrEmpty(inCondition))
            {
                Regex re = GetRegEx(eRegExType.QuestionIndicesRegEx);

                val = re.Replace(inCondition, new MatchEvaluator(ReplaceQuestionReference));

                outAddedError = mAddedError;
            }
            return val;
        }

        /// <summary>
        /// True only when the text has a match and the first matched reference is -1, the value
        /// ReplaceQuestionReference writes for a removed question; later matches are not examined.
        /// Null text makes IsMatch throw.
        /// </summary>
        internal bool ValidateCondition(string inCondition)
        {
            Regex re = GetRegEx(eRegExType.QuestionIndicesRegEx);

            return re.IsMatch(inCondition) && int.Parse(re.Match(inCondition).Groups[3].Value) == -1;
        }

        #endregion

        #region Code Generation

        /// <summary>
        /// Builds the complete source from the flavor's template lines. Survey init code, block
        /// code and constants go in after their marker lines. Then each question, chapter and
        /// snippet rule adds an HData entry, an add-handler line and a body in the handler zone.
        /// The add-handler code is closed and merged by the flavor, and lines are joined with \n;
        /// the lines added here end in \r, so they come out CRLF-terminated.
        /// </summary>
        protected string GenerateCode(out SurveyToGo.UserLogic.Impl.UserLogicContents outContents)
        {
            mCode = mFlavor.CreateTemplate();
            mAddHandlerCode = new List<string>();
            mAddHandlerCode.Add(mFlavor.AddHandlerPartFirst);
            mAddHandlerCode.Add("\t\t{\r");

            mHandlerCount = 0;
            mAddHandlerPartCount = 0;

            int idx = FindTokenLine(kSurveyInitStartToken);
            mCode.Insert(idx + 1, mAssemblyData.SurveyInitCode);

            idx = FindTokenLine(kSurveyBlockStartToken);
            mCode.Insert(idx + 1, mAssemblyData.SurveyBlockCode);

            BuildConsts();
            List<HData> handlerList = new List<HData>();
            BuildQuestionHandlers(handlerList);
            BuildChapterHandlers(handlerList);
            BuildSnippets(handlerList);
            // Of the lines added here, "return true;" goes only into the first add-handler part:
            // here when no split happened, otherwise in AddHanlerLine when that part was closed.
            if (mAddHandlerPartCount == 0)
            {
                mAddHandlerCode.Add("\t\t\treturn true;\r");
            }
            mAddHandlerCode.Add("\t\t}\r");

            mFlavor.AddHandlersInit(mCode, mAddHandlerCode);
            string retVal = FromArray(mCode);
            // mCode is dropped, so the next generation starts again from a fresh template.
            mCode.Clear();
            mCode = null;
            outContents = new UserLogicContents();
            outContents.Source = retVal;
            outContents.Items = handlerList.ToArray();

            return retVal;
        }


        /// <summary>
        /// For every question rule type and every stored rule, asks the flavor for the body that
        /// matches the rule kind and hands it to AddQuestionHandler. General jumps get the general
        /// body. Table enumeration order decides the order in which handlers are emitted.
        /// </summary>
        private void BuildQuestionHandlers(List<HData> ioHandlerList)
        {
            string handlerBody = "";
            for (int e = 0; e < (int)eQuestionHandlerType.eqhtLast; e++)
            {
                foreach (QuestionInfo info in mAssemblyData.GetQuestionHandlers((eQuestionHandlerType)e).Values)
                {
                    switch ((eQuestionHandlerType)e)
                    {
                        case eQuestionHandlerType.eqhtEntranceRule:
                            handlerBody = mFlavor.CreateQuestionEntranceHandlerBody((string)((QuestionCondition)info).condition);
                            break;
                        case eQuestionHandlerType.eqhtJumpingRule:
                            if (((QuestionJumpInfo)info).isGeneral)
                                handlerBody = mFlavor.CreateGeneralJumpHandlerBody(((QuestionJumpInfo)info).genJump);
                            else
                                handlerBody = mFlavor.CreateQuestionJumpHandlerBody(((QuestionJumpInfo)info).jumpInfo);
                            break;
                        case eQuestionHandlerType.eqhtValidationRule:
                            handlerBody = mFlavor.CreateQuestionValidationHandlerBody(((QuestionValidateInfo)info).validateInfo);
                            break;
                        case eQuestionHandlerType.eqhtExpression:
                            handlerBody = mFlavor.CreateQuestionExpressionHandlerBody(((QuestionExpression)info).exp, ((QuestionExpression)info).shortExp);
                            break;
                        case eQuestionHandlerType.eqhtStart:
                            handlerBody = mFlavor.CreateActionHandlerBody(((QuestionAction)info).mAction);
                            break;
                        case eQuestionHandlerType.eqhtEnd:
                            handlerBody = mFlavor.CreateActionHandlerBody(((QuestionAction)info).mAction);
                            break;
                    }
                    AddQuestionHandler(info, (eQuestionHandlerType)e, info.QuestionIdx, handlerBody, ioHandlerList);
                }
            }
        }

        /// <summary>
        /// Adds the HData entry, the add-handler line and the handler with start and end lines
        /// around it. The three inserts use the same position in reverse, so the final order is
        /// start line, handler, end line.
        /// </summary>
        private void AddQuestionHandler(QuestionInfo inInfo, eQuestionHandlerType inHandlerType, int inQuestionIdx, string inHandlerBody, List<HData> ioHandlerList)
        {
            string name = mFlavor.GetQuestionHandlerName(inInfo, inQuestionIdx, inHandlerType);
            HData data;
            string line = inInfo.CreateAddHandlerLine(inHandlerType, name, out data);
            ioHandlerList.Add(data);

            line = "\t\t\t" + line + String.Format(kHandlerAddTokenFormat, kQuestionTokenTypes[(int)inHandlerType], inQuestionIdx) + "\r";

            AddHanlerLine(line);
            string handler = mFlavor.CreateQuestionHandler(inHandlerType, name, inHandlerBody);
            int idx = FindTokenLine(kBeginHandlerZoneToken);
            mCode.Insert(idx + 1, "\t\t" + String.Format(kHandlerEndTokenFormat, kQuestionTokenTypes[(int)inHandlerType], inQuestionIdx) + "\r");
            mCode.Insert(idx + 1, handler);
            mCode.Insert(idx + 1, "\t\t" + String.Format(kHandlerStartTokenFormat, kQuestionTokenTypes[(int)inHandlerType], inQuestionIdx) + "\r");

        }

        private void AddHanlerLine(string inLine)
        {
            if (mHandlerCount++ > kHandlerInPart)
            {
                mAddHandlerCode.Add(string.Format(mFlavor.CallAddHandlerPartNextFmt, mAddHandlerPartCount + 1));
                if (mAddHandlerPartCount == 0)
                {
                    mAddHandlerCode.Add("\t\t\treturn true;\r");
                }
                mAddHandlerCode.Add("\t\t}\r");
                mAddHandlerPartCount++;
                mAddHandlerCode.Add(string.Format(mFlavor.AddHandlerPartNextFmt, mAddHandlerPartCount));
                mAddHandlerCode.Add("\t\t{\r");
                mHandlerCount = 0;
            }
            mAddHandlerCode.Add(inLine);
        }

        /// <summary>
        /// Same walk over chapter tables keyed by chapter ID. The four action kinds share
        /// CreateActionHandlerBody, while loop, entrance, break and enter conditions each have
        /// their own builder.
        /// </summary>
        private void BuildChapterHandlers(List<HData> ioHandlerList)
        {
            string handlerBody = "";
            for (int e = 0; e < (int)eChapterHandlerType.echtLast; e++)
            {
                foreach (ChapterInfo info in mAssemblyData.GetChapterHandlers((eChapterHandlerType)e).Values)
                {
                    switch ((eChapterHandlerType)e)
                    {
                        case eChapterHandlerType.echtLoopCondition:
                            handlerBody = mFlavor.CreateChapterLoopHandlerBody((string)((ChapterLoopCondition)info).condition);
                            break;
                        case eChapterHandlerType.echtEntranceRule:
                            handlerBody = mFlavor.CreateChapterEntranceHandlerBody((string)((ChapterCondition)info).condition);
                            break;
                        case eChapterHandlerType.echtStart:
                            handlerBody = mFlavor.CreateActionHandlerBody(((ChapterAction)info).mAction);
                            break;
                        case eChapterHandlerType.echtEnd:
                            handlerBody = mFlavor.CreateActionHandlerBody(((ChapterAction)info).mAction);
                            break;
                        case eChapterHandlerType.echtStartIteration:
                            handlerBody = mFlavor.CreateActionHandlerBody(((ChapterAction)info).mAction);
                            break;
                        case eChapterHandlerType.echtEndIteration:
                            handlerBody = mFlavor.CreateActionHandlerBody(((ChapterAction)info).mAction);
                            break;
                        case eChapterHandlerType.echtBreakIteration:
                            handlerBody = mFlavor.CreateBreakIterationHandlerBody((string)((BreakIterationCondition)info).condition);
                            break;
                        case eChapterHandlerType.echtEnterIteration:
                            handlerBody = mFlavor.CreateEnterIterationHandlerBody((string)((EnterIterationCondition)info).condition);
                            break;
                    }
                    AddChapterHandler(info, (eChapterHandlerType)e, info.ChapterID, handlerBody, ioHandlerList);
                }
            }
        }

        /// <summary>
        /// Unlike AddQuestionHandler, the chapter handler is inserted without start and end lines
        /// around it.
        /// </summary>
        private void AddChapterHandler(ChapterInfo inInfo, eChapterHandlerType inHandlerType, int inChapterId, string inHandlerBody, List<HData> ioHandlerList)
        {
            string name = mFlavor.GetChapterHandlerName(inChapterId, inHandlerType);
            HData data;
            string line = inInfo.CreateAddHandlerLine(inHandlerType, name, out data);
            ioHandlerList.Add(data);

            line = "\t\t\t" + line + String.Format(kHandlerAddTokenFormat, kChapterTokenTypes[(int)inHandlerType], inChapterId) + "\r";

            AddHanlerLine(line);
            string handler = mFlavor.CreateChapterHandler(inHandlerType, name, inHandlerBody);
            int idx = FindTokenLine(kBeginHandlerZoneToken);
            mCode.Insert(idx + 1, handler);
        }


        /// <summary>
        /// Emits buckets, text replacements, list sources and custom actions. Each snippet's key,
        /// an int ID or a name string, is passed to the flavor's GetSnippetName to name its code.
        /// </summary>
        private void BuildSnippets(List<HData> ioHandlerList)
        {
            string handlerBody = "";
            for (int e = 0; e < (int)eSnippetType.estLast; e++)
            {
                foreach (SnippetInfo info in mAssemblyData.GetSnippets((eSnippetType)e).Values)
                {
                    switch ((eSnippetType)e)
                    {
                        case eSnippetType.estBucket:
                            handlerBody = mFlavor.CreateBucketSnippetBody(((BucketInfo)info).Name, (string)((BucketInfo)info).condition);
                            break;
                        case eSnippetType.estTextReplacement:
                            handlerBody = mFlavor.CreateTextReplacementSnippetBody(((TextReplacementInfo)info).exp, ((TextReplacementInfo)info).shortExp);
                            break;
                        case eSnippetType.estListSource:
                            handlerBody = mFlavor.CreateListSourceSnippetBody(((ListSourceInfo)info).exp);
                            break;
                        case eSnippetType.estCustomAction:
                            handlerBody = mFlavor.CreateCustomActionSnippetBody(((CustomActionInfo)info).exp, ((CustomActionInfo)info).check);
                            break;
                    }
                    AddSnippet(info, (eSnippetType)e, info.Key, handlerBody, ioHandlerList);
                }
            }
        }

        /// <summary>
        /// Snippets share the add-handler splitting with handlers and are inserted after the
        /// handler-zone marker without start and end lines.
        /// </summary>
        private void AddSnippet(SnippetInfo inInfo, eSnippetType inHandlerType, object inKey, string inHandlerBody, List<HData> ioHandlerList)
        {
            string name = mFlavor.GetSnippetName(inKey, inHandlerType);
            HData data;
            string line = inInfo.CreateAddHandlerLine(inHandlerType, name, out data);
            ioHandlerList.Add(data);

            string handler = mFlavor.CreateSnippet(inHandlerType, name, inHandlerBody);
            int idx = FindTokenLine(kBeginHandlerZoneToken);

            line = "\t\t\t" + line + String.Format(kHandlerAddTokenFormat, kQuestionTokenTypes[(int)inHandlerType], inKey) + "\r";

            AddHanlerLine(line);

            idx = FindTokenLine(kBeginHandlerZoneToken);
            mCode.Insert(idx + 1, handler);
        }

        /// <summary>
        /// Skipped when there are no constants, so the marker line then stays without a block after
        /// it.
        /// </summary>
        private void BuildConsts()
        {
            if (mConstantBlock != null && mConstantBlock != string.Empty)
            {
                int idx = FindTokenLine(kConstStartToken);
                mCode.Insert(idx + 1, mConstantBlock);
            }
        }

        /// <summary>
        /// Rebuilds the constant text with the current flavor from the stored constants; it has to
        /// run after the constants or the flavor change.
        /// </summary>
        protected void RefreshConstBlock()
        {
            mConstantBlock = mFlavor.GetConstBlock(mAssemblyData.SurveyConsts.Values);
        }
        #endregion
		#region Serializable Class Definitions - Compilation
        /// <summary>
        /// In-memory check compile with no output file and no key; inSrcOffset goes to the flavor
        /// as the line offset.
        /// </summary>
        protected string[] Compile(string inSource, int inSrcOffset)
        {
			System.Reflection.Assembly ignored;
			return Compile(inSource, null, string.Empty, out ignored, inSrcOffset);
		}

        /// <summary>
        /// Compiles to a file with the given key file location and offset 0; Save uses this
        /// overload.
        /// </summary>
        protected string[] Compile(string inSource, string inOutputFileName, string inKeyFileLocation)
        {
            System.Reflection.Assembly ignored;
            return Compile(inSource, inOutputFileName, inKeyFileLocation, out ignored, 0);
        }

        /// <summary>
        /// Compiles in memory with offset 0 and hands the resulting assembly back to the caller.
        /// </summary>
        protected string[] Compile(string inSource, out System.Reflection.Assembly outAssembly)
        {
            return Compile(inSource, null, string.Empty, out outAssembly, 0);
        }

		/// <summary>
		/// Every compile path ends here; the process-wide LibPath is added as the last argument.
		/// </summary>
		protected string[] Compile(string inSource, string inOutputFileName, string inKeyFileLocation, out System.Reflection.Assembly outAssembly, int inLineOffset)
		{
		    return mFlavor.Compile(inSource, inOutputFileName, inKeyFileLocation, out outAssembly, inLineOffset, sLibPath);
		}
        #endregion

        #region Utility

        private static string FixString(string inString)
        {
            string ret = string.Empty;
            if (inString != null)
            {
                ret = inString.Replace(@"\", @"\\");
                ret = ret.Replace("\r", @"\r");
                ret = ret.Replace("\n", @"\n");
                ret = ret.Replace("\"", @"\" + "\"");
            }

            return ret;
        }

        /// <summary>
        /// Builds an array initializer in source form. For "int" the items are written as they are;
        /// for any other type name each is prefixed with the type, so items A and B with "eX" give
        /// "new eX[]{eX.A, eX.B}". A null list gives an empty initializer; the doubled brace in the
        /// format yields a single literal brace.
        /// </summary>
        internal static string CreateArrayInitString(ArrayList inArray, string inTypeName)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("new {0}[]{{", inTypeName);

            for (int i = 0; inArray != null && i < inArray.Count; i++)
            {
                if (inTypeName != "int")
                {
                    sb.AppendFormat("{0}.{1}", inTypeName, inArray[i]);
                }
                else 
                {
                    sb.Append(inArray[i]);
                }

                if (i + 1 < inArray.Count)
                {
                    sb.Append(", ");
                }
            }

            sb.Append("}");

            return sb.ToString();
        }

        internal static string CreateArrayInitString(ArrayList inArray)
        {
            return CreateArrayInitString(inArray, "int");
        }

        /// <summary>
        /// Returns the index of the first line in mCode that contains the token as a substring, or
        /// -1. It works only while mCode exists, that is during GenerateCode.
        /// </summary>
        protected int FindTokenLine(string inToken)
        {
            int res = -1;
            string str;
            for (int i = 0; res == -1 && i < mCode.Count; i++)
            {
                str = mCode[i];
                if (str.IndexOf(inToken) != -1)
                {
                    res = i;
                }
            }
            return res;
        }

        /// <summary>
        /// Joins with \n only; any \r comes from the lines themselves.
        /// </summary>
        protected static string FromArray(List<string> inArray)
        {
            return string.Join("\n", inArray.ToArray());
        }

        #endregion
    }
}
#endregion
