/*
 * Turns survey logic pieces into JavaScript source text and checks that source with the
 * EcmaScript.NET engine. A caller gets the base script from CreateTemplate as a list of lines. It
 * builds handler and snippet bodies with the Create…Body methods, then wraps each body in a named
 * function with CreateQuestionHandler, CreateChapterHandler or CreateSnippet, using names from the
 * Get…Name methods. Compile runs a whole script through a compiler context and returns the error
 * text that the shared reporter collected. Constants become plain var declarations through
 * GetConstBlock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.UserLogic.Impl;

namespace SurveyToGo.UserLogic.Creator
{
	class JSCreator : IULFlavor
	{
		//----------------------------------------------------------------------
		#region constants
		//----------------------------------------------------------------------

		private const string kKeyFileRepl = "_@_KEYFILE_@_";
		/// <summary>
		/// Per-constant line used by GetConstBlock; only the name and value slots appear, so an
		/// Integer constant Max = 5 becomes "\t\tvar Max = 5;\r\n".
		/// </summary>
		private const string kConstVarDecl = "\t\tvar {1} = {2};\r\n";

		private string[] kQuestionTokenTypes =
        {
			"EC",
			"JR",
			"VC",
			"EX",
			"QS",
			"QE",
        };
		private string[] kChapterTokenTypes =
        {	
			"EC",
			"JR",
			"VC",
			"EX",
			"SI",
			"EI",
			"IB",
			"IE",
        };
		/// <summary>
		/// Indexed by the integer value of eQuestionHandlerType, so entry order must follow that
		/// enum; doubled braces survive string.Format as single braces around the body.
		/// </summary>
		private string[] kQuestionHandlerTemplate =
        {
			"\t\tfunction {0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction {0}(ioJump)\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction {0}(ioValid)\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction {0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction {0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction {0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
        };
		/// <summary>
		/// Entrance bodies return the bare condition, so a condition "x &gt; 3" yields "return (x
		/// &gt; 3);".
		/// </summary>
		private string kQuestionEnterHandlerBodyTempl = "\t\t\treturn ({0}{1}{2});\r\n";
		/// <summary>
		/// Indexed by the integer value of eChapterHandlerType; only the first entry takes a
		/// parameter, the iteration argument.
		/// </summary>
		private string[] kChapterHandlerTemplate =
        {
			"\t\tfunction\r\n\t\t{0}(iteration)\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
        };
		/// <summary>
		/// Run through string.Format with no arguments, which turns the doubled braces into a real
		/// JavaScript object literal; jump handlers compare against these numbers.
		/// </summary>
		private const string kEnums = "var eJumpQuestionResult = {{ejqrNext:0, ejqrSubmit:1,ejqrCancel:2,ejqrFilter:3,ejqrNone:4,ejqrIndex:5,ejqrChapter:6}};\r\n";
		/// <summary>
		/// Indexed by eSnippetType; the parameters iteration, list and inDo are the names the
		/// generated snippet bodies read.
		/// </summary>
		private string[] kSnippetTemplate =
        {
			"\t\tfunction\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction\r\n\t\t{0}(iteration)\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction\r\n\t\t{0}(list)\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tfunction\r\n\t\t{0}(inDo)\r\n\t\t{{\r\n{1}\t\t}}\r",
        };
		/// <summary>
		/// The inserted user code may assign jump and idx; when it does not, ioJump gets ejqrNone
		/// and -1.
		/// </summary>
		private const string kGeneralJumpHandlerBodyFmt =
@"			var jump = eJumpQuestionResult.ejqrNone;
			var idx = -1;
				{0}

				ioJump.retVal = jump;
				ioJump.outIdx = idx;

";
		/// <summary>
		/// Slot {1} is the numeric result, {0} the readable enum name kept only in a trailing
		/// comment, and {2} the index.
		/// </summary>
		private const string kQuestionJumpHandlerBodyStart = 
@"			ioJump.retVal = {1};//{0}
			ioJump.outIdx = {2};
			if (1 < 0) {{
			}}
";
		/// <summary>
		/// Each condition returns at once, so the first true condition decides the jump and later
		/// ones are skipped.
		/// </summary>
		private const string kQuestionJumpHandlerBodyCondition =
@"			if ({0}) {{
				ioJump.retVal = {2};//{1}
				ioJump.outIdx = {3};
				return;
			}}
";
		private const string kQuestionJumpHandlerBodyEnd =
@"			
";
		/// <summary>
		/// The defaults mean valid, no message and ID -1, unless a following condition block
		/// overrides them.
		/// </summary>
		private const string kQuestionValidationHandlerBodyStart =
@"			ioValid.outMessage = """";
			ioValid.outID = -1;
			ioValid.retVal = true;
			if (1 < 0) {{
			}}
";
		/// <summary>
		/// Slot {1} lands inside a double-quoted JavaScript string, which is why the message goes
		/// through FixString first.
		/// </summary>
		private const string kQuestionValidationHandlerBodyCondition =
@"			if ({0}) {{
				ioValid.retVal = false;
				ioValid.outMessage = ""{1}"";
				ioValid.outID = {2};
				return;
			}}
";
		private const string kQuestionValidationHandlerBodyEnd =
@"			
";
		private string kChapterLoopHandlerBodyTempl = "\t\t\treturn ({0}{1}{2});\r\n";
		private string kChapterEnterHandlerBodyTempl = "\t\t\treturn ({0}{1}{2});\r\n";
		private string kBreakIterationHandlerBodyTempl = "\t\t\treturn ({0}{1}{2});\r\n";
		private string kEnterIterationHandlerBodyTempl = "\t\t\treturn ({0}{1}{2});\r\n";
		/// <summary>
		/// The bucket name goes into a block comment; the condition result is turned into 1 or 0.
		/// </summary>
		private string kBucketSnippetTempl =
@"			/*{0}*/
			return ({1}{2}{3}) ? 1 : 0;
";
		/// <summary>
		/// One case per bucket ID; the cases are collected into kBucketNameBody's switch on
		/// inBucketID.
		/// </summary>
		private string kBucketNameTempl =
@"			case {0}:
				retVal = ""{1}"";
				break;
";
		private string kBucketNameBody =
@"		switch (inBucketID) {{
{0}		}}
";
		
		#region compile harness

		
		private const int kStartOfUserCodeInCompileHarness = 5;

		/// <summary>
		/// {2}, {1} and {0} take extra text, user code and constants in that order; the enum object
		/// comes last so the code can refer to it.
		/// </summary>
		private const string kCompileHarness =
@"
{2}
		// code block
{1}
		// constants
{0}
var eJumpQuestionResult = {{ejqrNext:0, ejqrSubmit:1,ejqrCancel:2,ejqrFilter:3,ejqrNone:4,ejqrIndex:5,ejqrChapter:6}};
";
		/// <summary>
		/// Line positions within the harness, returned as they are by the StartOf…CompileHarness
		/// properties.
		/// </summary>
		private const int kStartOfConstCodeInCompileHarness = 7;

		#endregion compile harness

		private string kConstStartToken = "_@_Constants_@_";
		private string kBeginAddHandlerToken = "_@_AddHandler_@{";
		private string kEndAddHandlerToken = "_@_AddHandler_@}";
		private string kBeginHandlerZoneToken = "_@_HandlerZone_@{";
		private string kEndHandlerZoneToken = "_@_HandlerZone_@}";
		private string kHandlerAddTokenFormat = "";
		private string kHandlerStartTokenFormat = "";
		private string kHandlerEndTokenFormat = "";
		private string kConditionStartToken = "";
		private string kConditionEndToken = "";
		private string kJumpInfoCondStartTokenFormat = "";
		private string kJumpInfoCondEndTokenFormat = "";
		private string kJumpInfoJumpStartTokenFormat = "";
		private string kJumpInfoJumpEndTokenFormat = "";
		private string kJumpInfoIdxStartTokenFormat = "";
		private string kJumpInfoIdxEndTokenFormat = "";

		/// <summary>
		/// The count of jump or validation conditions is written between these markers inside a
		/// JavaScript comment, so it stays inert when the script runs.
		/// </summary>
		private string kConditionCountStartToken = "/*_@_CC_@{";
		private string kConditionCountEndToken = "}_@_CC_@*/";
		
		private string kLastQuestionStartToken = "/*_@_QC_@{";
		private string kLastQuestionEndToken = "}_@_QC_@*/";


		/// <summary>
		/// Indexed by eQuestionHandlerType like kQuestionHandlerTemplate, so both arrays need the
		/// same order.
		/// </summary>
		private string[] kQuestionHandlerNameFormat =
        {
			"HandleQuestionEnter_{0}", 
			"HandleQuestionJump_{0}",
			"HandleQuestionValidate_{0}",
			"QuestionExpression_{0}",
			"QuestionStart_{0}",
			"QuestionEnd_{0}",
        };
		private string[] kChapterHandlerNameFormat =
        {
			"HandleChapterLoop_{0}", 
			"HandleChapterEnter_{0}",
			"ChapterStart_{0}",
			"ChapterEnd_{0}",
			"IterationStart_{0}",
			"IterationEnd_{0}",
			"IterationBreak_{0}",
			"IterationEnter_{0}",
        };
		private string[] kSnippetNameFormat =
        {
			"GetBucketValue_{0}", 
			"GetTextReplacement_{0}",
			"GetListSource_{0}",
			"DoCustomAction_{0}",
		};

		private string kSurveyInitStartToken = "/*_@_SS_START_@*/";
		private string kSurveyInitEndToken = "/*_@_SS_END_@*/";
		/// <summary>
		/// Doubled braces become the StartSurvey function's braces after CreateSurveyInitBody
		/// formats it.
		/// </summary>
		private string kSurveyInitTemplate = "\t\tfunction StartSurvey()\r\n\t\t{{\r\n{0}\r\n\t\t}}\r";
		private string kSurveyInitReplace = "_@_SS_REPLACEME_@";

		private string kSurveyBlockStartToken = "/*_@_USERCODE_START_@*/";
		private string kSurveyBlockEndToken = "/*_@_USERCODE_END_@*/";

		private string kBucketListStartToken = "/*_@_GBN_START_@*/";
		private string kBucketListEndToken = "/*_@_GBN_END_@*/";


		private const string kAddHandlerPartFirst =
	"\t\tprotected override bool AddHandlers()\r";
		private const string kAddHandlerPartNextFmt =
	"\t\tprivate void AddHandlers_{0}()\r";
		private const string kCallAddHandlerPartNextFmt =
	"\t\t\tAddHandlers_{0}();\r";
		private const int kHandlerInPart = 77;
		
		#endregion constants

		//----------------------------------------------------------------------
		#region IULFlavor Members
		//----------------------------------------------------------------------

		public int StartOfUserCodeInCompileHarness
		{
			get 
			{
				return kStartOfUserCodeInCompileHarness;
			}
		}
		public int StartOfConstCodeInCompileHarness
		{
			get 
			{
				return kStartOfConstCodeInCompileHarness;
			}
		}
		public bool ShouldSetLogicContents
		{
			get
			{
				return true;
			}
		}


		/// <summary>
		/// Only syntax is checked: the source is compiled but never run, and outAssembly is always
		/// null.
		/// </summary>
		public string[] Compile(string inSource, string inOutputFileName, 
								string inKeyFileLocation, out System.Reflection.Assembly outAssembly,
								int inLineOffset, string inLibPath)
		{
			outAssembly = null;

			try 
			{
				// mRep is one reporter shared by all calls, so clearing it here drops messages
				// from the previous compile.
				mRep.Clear();

				using (EcmaScript.NET.Context cx = EcmaScript.NET.Context.Enter())
				{
					cx.OptimizationLevel = 1;
					cx.ErrorReporter = mRep;

					// compile source into script
					cx.CompileString(inSource, "Script", inLineOffset, null);
				}
			}
			catch (Exception e) 
			{
				e.ToString();
			}

			// An exception from the compile is caught above and does not escape; the caller still
			// gets the reporter's errors, or null when there are none.
			return mRep.GetErrors();
		}

		public string AddHandlerPartFirst
		{
			get 
			{
				return kAddHandlerPartFirst;
			}
		}
		public string AddHandlerPartNextFmt
		{
			get 
			{
				return kAddHandlerPartNextFmt;
			}
		}
		public string CallAddHandlerPartNextFmt
		{
			get 
			{
				return kCallAddHandlerPartNextFmt;
			}
		}
		public int HandlerInPart
		{
			get 
			{
				return kHandlerInPart;
			}
		}
		/// <summary>
		/// Reads the embedded template as ASCII, appends the enum object and splits into lines;
		/// each line except possibly the last keeps its trailing '\r'.
		/// </summary>
		public System.Collections.Generic.List<string> CreateTemplate()
		{
			System.Text.Encoding enc = new ASCIIEncoding();
			System.IO.Stream read = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.UserLogicCreator.SurveyLogicTempl.js");
			byte[] bytes = new byte[read.Length];
			read.Read(bytes, 0, (int)read.Length);
			read.Close();
			string strTemplate = enc.GetString(bytes) +
						string.Format(kEnums);

			return ToArray(strTemplate);
		}

		public string CreateQuestionEntranceHandlerBody(string inCondition)
		{
			return string.Format(kQuestionEnterHandlerBodyTempl, 
				"",
				inCondition,
				""
				);
		}
		/// <summary>
		/// Wraps user code between default jump values and the writes to ioJump.
		/// </summary>
		public string CreateGeneralJumpHandlerBody(string inCode)
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat(kGeneralJumpHandlerBodyFmt, inCode);

			return sb.ToString();
		}
		public string CreateSurveyInitBody(string inCode)
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat(kSurveyInitTemplate, inCode);

			return sb.ToString();
		}
		/// <summary>
		/// Example: defJump ejqrIndex with defIdx 3 writes outIdx = 2, because non-chapter indexes
		/// are shifted from 1-based to 0-based; ejqrChapter keeps its index unchanged.
		/// </summary>
		public string CreateQuestionJumpHandlerBody(JumpInfo inJumpInfo)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("\t\t\t");
			sb.Append(kConditionCountStartToken);
			sb.Append(inJumpInfo.conditions.Length);
			sb.Append(kConditionCountEndToken);
			sb.Append("\r\n");
			sb.Append(string.Format(kQuestionJumpHandlerBodyStart,
				"eJumpQuestionResult." + inJumpInfo.defJump.ToString(),
				((int)inJumpInfo.defJump).ToString(),
				inJumpInfo.defJump == eJumpQuestionResult.ejqrChapter ? 
				inJumpInfo.defIdx : (inJumpInfo.defIdx - 1)
				)
				);
			// Conditions are emitted in array order, and that order is their priority at run time;
			// an empty array leaves only the default assignments.
			for (int iCntr = 0; iCntr < inJumpInfo.conditions.Length; iCntr++)
			{
				sb.Append(string.Format(kQuestionJumpHandlerBodyCondition,
				inJumpInfo.conditions[iCntr].condition,
				"eJumpQuestionResult." + inJumpInfo.conditions[iCntr].jump.ToString(),
				((int)inJumpInfo.conditions[iCntr].jump).ToString(),
					inJumpInfo.conditions[iCntr].jump == eJumpQuestionResult.ejqrChapter ? 
				inJumpInfo.conditions[iCntr].idx : (inJumpInfo.conditions[iCntr].idx - 1)
				)
				);
			}

			sb.Append("\t\t\t\r\n");

			return sb.ToString();
		}
		/// <summary>
		/// Built like the jump body: a condition-count marker, defaults, then one early-return
		/// block per condition in array order.
		/// </summary>
		public string CreateQuestionValidationHandlerBody(ValidateInfo inValidInfo)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("\t\t\t");
			sb.Append(kConditionCountStartToken);
			sb.Append(inValidInfo.conditions.Length);
			sb.Append(kConditionCountEndToken);
			sb.Append("\r\n");

			sb.Append(kQuestionValidationHandlerBodyStart);

			for (int iCntr = 0; iCntr < inValidInfo.conditions.Length; iCntr++)
			{
				sb.AppendFormat(kQuestionValidationHandlerBodyCondition,
					inValidInfo.conditions[iCntr].condition,
					FixString(inValidInfo.conditions[iCntr].msg),
					inValidInfo.conditions[iCntr].ID);
			}
			sb.Append("\t\t\t\r\n");

			return sb.ToString();
		}
		/// <summary>
		/// The short form makes the expression a return statement, so "a+b" becomes "\t\t\treturn
		/// a+b;\r\n"; the long form is inserted verbatim and must contain its own return.
		/// </summary>
		public string CreateQuestionExpressionHandlerBody(string inExpression, bool inIsShort)
		{
			StringBuilder sb = new StringBuilder();

			if (inIsShort)
			{
				sb.Append("\t\t\t");
				sb.Append("return " + inExpression + ";");
			}
			else
			{
				sb.Append(inExpression);
			}
			sb.Append("\r\n");
			return sb.ToString();
		}

		public string CreateQuestionHandler(eQuestionHandlerType inHandlerType,
												string inHandlerName, string inHandlerBody)
		{
			// Example: jump type with name HandleQuestionJump_7 gives "function
			// HandleQuestionJump_7(ioJump)" wrapping the body; an enum value beyond the array
			// throws IndexOutOfRangeException.
			return string.Format(kQuestionHandlerTemplate[(int)inHandlerType],
				inHandlerName, inHandlerBody);
		}

		/// <summary>
		/// The name suffix comes from inInfo.GetHandlerNameForFormat().
		/// </summary>
		public string GetQuestionHandlerName(QuestionInfo inInfo, int inQuestionIdx,
												eQuestionHandlerType inHandlerType)
		{
			return string.Format(kQuestionHandlerNameFormat[(int)inHandlerType],
									inInfo.GetHandlerNameForFormat());
		}

		public string CreateActionHandlerBody(string inAction)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append(inAction);
			sb.Append("\r\n");
			return sb.ToString();
		}
		
		public string CreateChapterEntranceHandlerBody(string inCondition)
		{
			return string.Format(kQuestionEnterHandlerBodyTempl, 
				"",
				inCondition,
				""
				);
		}
		public string CreateChapterLoopHandlerBody(string inCondition)
		{
			return string.Format(kChapterLoopHandlerBodyTempl, 
				"",
				inCondition,
				""
				);
		}
		public string CreateBreakIterationHandlerBody(string inCondition)
		{
			return string.Format(kBreakIterationHandlerBodyTempl, 
				"",
				inCondition,
				""
				);
		}
		public string CreateEnterIterationHandlerBody(string inCondition)
		{
			return string.Format(kEnterIterationHandlerBodyTempl, 
				"",
				inCondition,
				""
				);
		}
		public string CreateChapterHandler(eChapterHandlerType inHandlerType,
												string inHandlerName, string inHandlerBody)
		{
			return string.Format(kChapterHandlerTemplate[(int)inHandlerType],
				inHandlerName, inHandlerBody);
		}
		public string GetChapterHandlerName(int inChapterID, 
												eChapterHandlerType inHandlerType)
		{
			return string.Format(kChapterHandlerNameFormat[(int)inHandlerType],
									inChapterID);
		}

		public string CreateBucketSnippetBody(string inName, string inCondition)
		{
			return string.Format(kBucketSnippetTempl, 
				inName,
				"",
				inCondition,
				""
				);
		}
		
		/// <summary>
		/// The short form converts the result to text, so "n*2" becomes "return (n*2).ToString();".
		/// </summary>
		public string CreateTextReplacementSnippetBody(string inExpression, bool inIsShort)
		{
			StringBuilder sb = new StringBuilder();

			if (inIsShort)
			{
				sb.Append("\t\t\t");
				sb.Append("return (" + inExpression + ").ToString();");
			}
			else
			{
				sb.Append(inExpression);
			}
			sb.Append("\r\n");
			return sb.ToString();
		}
		
		/// <summary>
		/// The generated function takes inDo: when true it runs the action and returns false,
		/// otherwise it runs the check code.
		/// </summary>
		public string CreateCustomActionSnippetBody(string inExpression, string inCheck)
		{
			StringBuilder sb = new StringBuilder();

			//
			// run same snippet with form=show/hide
			// with appropriate parameter
			sb.Append("if (inDo) {\r\n");
			sb.Append(inExpression);
			sb.Append("return false;}\r\n");
 
			//
			// while we have an empty expression,
			// respond yes to in list.
			// so, fake a true now.
			sb.Append("else {\r\n");

			// A null, empty or whitespace-only check makes the else branch return true.
			if ((inCheck == null) || (inCheck.Trim() == string.Empty))
				sb.Append("return true;\r\n");
			else
				sb.Append(inCheck);

			sb.Append("}\r\n");
			sb.Append("\r\n");

			return sb.ToString();
		}

		public string CreateListSourceSnippetBody(string inExpression)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append(inExpression);
			sb.Append("\r\n");
			return sb.ToString();
		}

		public string CreateSnippet(eSnippetType inHandlerType,
								    string inHandlerName, string inHandlerBody)
		{
			return string.Format(kSnippetTemplate[(int)inHandlerType],
				inHandlerName, inHandlerBody);
		}

		public string GetSnippetName(object inKey, eSnippetType inHandlerType)
		{
			return string.Format(kSnippetNameFormat[(int)inHandlerType],
									inKey.ToString());
		}

		/// <summary>
		/// Every element is cast to SurveyConstant, so any other element type throws
		/// InvalidCastException.
		/// </summary>
		public string GetConstBlock(ICollection inConstantCollection)
		{
			StringBuilder sb = new StringBuilder();

			foreach(SurveyConstant cnst in inConstantCollection)
			{
				sb.AppendFormat(kConstVarDecl, 
					GetConstTypeName(cnst),
					cnst.mName,
					FormatConstValue(cnst)
				);
			}

			return sb.ToString();
		}

		public string CompileHarness
		{
			get 
			{
				return kCompileHarness;
			}
		}

		#endregion IULFlavor Members

		//----------------------------------------------------------------------
		#region Operations
		//----------------------------------------------------------------------

		static string FixString(string inString)
		{
			//as string, we need to have double escape things like quotes
			//and control characters.
			string	retVal = string.Empty;

			// A null input gives an empty string rather than null.
			if (inString != null)
			{
				retVal = inString;

				// Backslashes must be doubled first; otherwise the backslashes added by the later
				// replacements would be doubled again, so a"b becomes a\"b and not a\\"b.
				retVal = retVal.Replace ("\\", "\\\\");
				retVal = retVal.Replace ("\r", "\\r");
				retVal = retVal.Replace ("\n", "\\n");
				retVal = retVal.Replace("\"", "\\\"");
			}

			return retVal;
		}


		/// <summary>
		/// helper to find a token point
		/// </summary>
		protected int FindTokenLine(List <string> inCode, string inToken)
		{
			int retVal = -1;
			// The loop stops at the first line containing the token, so later occurrences are
			// ignored; -1 means no line matched.
			for (int iCntr = 0; (retVal == -1) && (iCntr < inCode.Count); iCntr++)
			{
				string str = inCode[iCntr];
				if (str.IndexOf(inToken) != -1)
					retVal = iCntr;
			}
			return retVal;
		}

		#endregion operations
		//----------------------------------------------------------------------
		#region helpers
		//----------------------------------------------------------------------

		protected static List<string> ToArray(string inText)
		{
			// Splitting only on '\n' keeps any '\r', so "a\r\nb" becomes ["a\r", "b"].
			string[] ret = inText.Split(new char [] {'\n'});
			return new List <string>(ret);
		}
		/// <summary>
		/// A '\n' is appended after every element, the last included, so ["a\r", "b"] becomes
		/// "a\r\nb\n".
		/// </summary>
		protected static string FromArray(System.Collections.ArrayList inArray)
		{
			StringBuilder ret = new StringBuilder();
			for (int iCntr = 0; iCntr < inArray.Count; iCntr++)
			{
				ret.Append(inArray[iCntr]);
				ret.Append('\n');
			}
			return ret.ToString();
		}

		/// <summary>
		/// Unhandled constant types give an empty type name.
		/// </summary>
		protected string GetConstTypeName(SurveyConstant inConstant)
		{
			string ret = string.Empty;
			switch (inConstant.mType)
			{
				case eSurveyConstantType.String:
					ret = "string";
					break;
				case eSurveyConstantType.DateTime:
					ret = "DateTime";
					break;
				case eSurveyConstantType.Integer:
					ret = "int";
					break;
				case eSurveyConstantType.Decimal:
					ret = "decimal";
					break;
				case eSurveyConstantType.Boolean:
					ret = "bool";
					break;
			}

			return ret;
		}
		protected string FormatConstValue(SurveyConstant inConstant)
		{
			string ret = string.Empty;
			switch (inConstant.mType)
			{
				case eSurveyConstantType.String:
					ret = '"' + FixString((string) inConstant.mValue) + '"';
					break;
				case eSurveyConstantType.DateTime:
					// A DateTime is written as a constructor call on its tick count, so the exact
					// instant is kept.
					ret = string.Format("new DateTime({0})", ((DateTime)inConstant.mValue).Ticks);
					break;
				case eSurveyConstantType.Integer:
					ret = inConstant.mValue.ToString();
					break;
				case eSurveyConstantType.Decimal:
					// Decimal constants are written as plain numbers using the invariant culture,
					// so the decimal separator is always a dot.
					ret = Convert.ToString(inConstant.mValue, System.Globalization.CultureInfo.InvariantCulture);
					break;
				case eSurveyConstantType.Boolean:
					// Written explicitly because bool.ToString gives "True" and "False", which are
					// not JavaScript literals.
					ret = ((bool)inConstant.mValue) ? "true" : "false";
					break;
			}

			return ret;
		}

		#endregion helpers
		//----------------------------------------------------------------------
		#region change management
		//----------------------------------------------------------------------

		public void AddHandlersInit(List <string> ioCode, List <string> inAddHandlerCode)
		{

		}

		#endregion change management

		#region error crap
		/// <summary>
		/// Collects engine diagnostics as "message at line: L column: C"; warnings are stored but
		/// never returned.
		/// </summary>
		class MyReporter : EcmaScript.NET.ErrorReporter
		{
			private List<string> mWarnings = new List<string>();
			private List<string> mErrors = new List<string>();

			/// <summary>
			/// Returns null, not an empty array, when there are no errors, so callers must test for
			/// null.
			/// </summary>
			public string[] GetErrors()
			{
				if (mErrors.Count > 0)
					return mErrors.ToArray();
				return null;
			}
			public void Clear()
			{
				mWarnings.Clear();
				mErrors.Clear();
			}
			
			public void Warning(string message, string sourceName, int line, 
				string lineSource, int lineOffset)
			{
				mWarnings.Add(string.Format("{0} at line: {1} column: {2}",
					message, line, lineOffset));
			}
			
			public void Error(string message, string sourceName, int line, 
				string lineSource, int lineOffset)
			{
				mErrors.Add(string.Format("{0} at line: {1} column: {2}", 
					message, line, lineOffset));
			}
			
			/// <summary>
			/// Builds the exception for the engine to throw; nothing is recorded in the lists.
			/// </summary>
			public EcmaScript.NET.EcmaScriptRuntimeException RuntimeError(
				string message, string sourceName, int line, 
				string lineSource, int lineOffset)
			{
				return new EcmaScript.NET.EcmaScriptRuntimeException(
					message, sourceName, line, lineSource, lineOffset);
			}
		}

		/// <summary>
		/// A single instance per creator that Compile reuses and clears, so overlapping Compile
		/// calls on the same object would mix their messages.
		/// </summary>
		private MyReporter mRep = new MyReporter();

		#endregion error crap
	}
}
