/*
 * Builds C# source text for survey logic from user-written conditions, expressions, actions and
 * constants, and compiles it with the CodeDOM C# provider. The small Create*Body methods turn user
 * text into method bodies, CreateQuestionHandler, CreateChapterHandler and CreateSnippet wrap a
 * body in a full method declaration, and the Get*Name methods supply the method names.
 * GetConstBlock turns constants into readonly field declarations. The compile-harness format and
 * the template lines from CreateTemplate are handed out for callers to fill, and AddHandlersInit
 * inserts registration lines after a marker in those lines. Compile then builds the finished
 * source and shifts error line numbers back by a caller-given offset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Text;
using SurveyToGo.UserLogic.Impl;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.UserLogic.Creator {
	/// <summary>
	/// Every field is const or readonly, so calls share no mutable state and their order does not
	/// matter between these methods.
	/// </summary>
	internal class CSCreator : IULFlavor {

		/// <summary>
		/// These offsets return fixed constants; they are not computed from kCompileHarness, so
		/// editing the harness text does not update them.
		/// </summary>
		public int StartOfUserCodeInCompileHarness
		{
			get { return kStartOfUserCodeInCompileHarness; }
		}

		public int StartOfConstCodeInCompileHarness
		{
			get { return kStartOfConstCodeInCompileHarness; }
		}

		public bool ShouldSetLogicContents
		{
			get {return false;}
		}
	 
		/// <summary>
		/// Returns null on success, or one message per compiler error; warnings never count as
		/// failures.
		/// </summary>
		public string[] Compile(string inSource, string inOutputFileName, string inKeyFileLocation, out Assembly outAssembly,
			int inLineOffset, string inLibPath)
		{
			const string lKeyFileRepl = "_@_KEYFILE_@_";
			CSharpCodeProvider     lProvider = new CSharpCodeProvider();
			CompilerParameters     lParams = new CompilerParameters( new string[] {"UserLogicInt.Pocket.dll"} );
			List<String>           lErrors = new List<string>();

			// The placeholder is swapped for the key file location before compiling, so generated
			// source can refer to that path.
			inSource = inSource.Replace(lKeyFileRepl, inKeyFileLocation);
			outAssembly = null;

			lParams.GenerateExecutable = false;
			// A non-null file name sends the assembly to disk; null compiles in memory.
			if (inOutputFileName != null) {
				lParams.OutputAssembly = inOutputFileName;
				lParams.GenerateInMemory = false;
			}
			else
			{
				lParams.GenerateInMemory = true;
			}

			// The library path is passed as a /lib switch so the provider can find the referenced
			// assembly outside the working folder.
			if (inLibPath != string.Empty)
				lParams.CompilerOptions = string.Format("/lib:{0}", inLibPath);
			lParams.IncludeDebugInformation = false;
			CompilerResults lResults = lProvider.CompileAssemblyFromSource(lParams, new string[] {inSource});

			foreach(CompilerError lError in lResults.Errors)
			{
				if (!lError.IsWarning)
				{
					lErrors.Add(string.Format("Error at line {0} : {1}", lError.Line - inLineOffset, lError.ErrorText));
				}
			}


			// An assembly is returned only for in-memory builds with no errors; a build written to
			// a file leaves outAssembly null even when it succeeds.
			if (lParams.GenerateInMemory && lErrors.Count == 0 && lResults.CompiledAssembly != null)
			{
				outAssembly = lResults.CompiledAssembly;
			}

			return (lErrors.Count > 0) ? lErrors.ToArray() : null;
		}

		public string AddHandlerPartFirst
		{
			get { return kAddHandlerPartFirst; }
		}

		public string AddHandlerPartNextFmt
		{
			get { return kAddHandlerPartNextFmt; }
		}

		public string CallAddHandlerPartNextFmt
		{
			get { return kCallAddHandlerPartNextFmt; }
		}

		public int HandlerInPart
		{
			get { return kHandlerInPart; }
		}

		public List<string> CreateTemplate()
		{
			ASCIIEncoding lEncoding = new ASCIIEncoding();
			// The embedded template is decoded as ASCII and split into lines on '\n', so each line
			// keeps any trailing '\r' from CRLF text.
			Stream lStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.UserLogicCreator.SurveyLogicTempl.cs");
			byte[] lData = new byte[lStream.Length];
			lStream.Read(lData, 0, (int) lStream.Length);
			lStream.Close();
			string lContent = lEncoding.GetString(lData);
			return ToArray(lContent);
		}

		const string kKeyFileRepl = "_@_KEYFILE_@_";
		readonly string[] kQuestionTokenTypes = {"EC", "JR", "VC", "EX", "QS", "QE"};
		readonly string[] kChapterTokenTypes = {"EC", "JR", "VC", "EX", "SI", "EI", "IB", "IE"};

		//Compile Harness
		const string kConstVarDecl = "\t\treadonly {0} {1} = {2};\r\n";

		//Question Handler Body Fmt
		const string kQuestionEnterHandlerBodyTempl = "\t\t\treturn ({0}{1}{2});\r\n";

		/// <summary>
		/// Formats the start of a jump body: the default result and the default index become the
		/// initial values of retVal and outIdx.
		/// </summary>
		const string kQuestionJumpHandlerBodyStart = "\t\t\teJumpQuestionResult retVal = {1};\r\n\t\t\toutIdx = {2};\r\n";

		/// <summary>
		/// Doubled braces escape literal braces for string.Format. An exception thrown by the user
		/// code in {0} is swallowed and turned into no jump with index -1, so a faulty general jump
		/// never stops the survey.
		/// </summary>
		const string kGeneralJumpHandlerBodyFmt =
@"			eJumpQuestionResult jump = eJumpQuestionResult.ejqrNone;
			outIdx = -1;
			int idx = -1;
			try {{
				{0}
			}}
			catch (Exception ex){{
				//LastError = ""Error in General Jump: "" + ex.ToString();
				jump = eJumpQuestionResult.ejqrNone;
				idx = -1;
			}}

			outIdx = idx;

			return jump;
";
		/// <summary>
		/// The condition blocks are emitted in order and each one ends in goto eopLabel, so the
		/// first true condition decides the jump and later ones are not evaluated.
		/// </summary>
		const string kQuestionJumpHandlerBodyCondition =
@"			if ({0}) {{
				retVal = {2};
				outIdx = {3};
				goto eopLabel;
			}}
";
		const string kQuestionJumpHandlerBodyEnd =
@"		eopLabel:
			return retVal;
";
		/// <summary>
		/// The validation body starts out valid, with an empty message and ID -1; it keeps those
		/// values when no condition fires.
		/// </summary>
		const string kQuestionValidationHandlerBodyStart =
@"			outMessage = string.Empty;
			outID = -1;
			bool retVal = true;
";
		/// <summary>
		/// A true condition marks the answer invalid. {1} lands inside a string literal, so the
		/// message must already be escaped.
		/// </summary>
		const string kQuestionValidationHandlerBodyCondition =
@"			if ({0}) {{
				retVal = false;
				outMessage = ""{1}"";
				outID = {2};
				goto eopLabel;
			}}
";
		const string kQuestionValidationHandlerBodyEnd =
@"		eopLabel:
			return retVal;
";

		//Chapter Handler Body Fmt
		const string kChapterLoopHandlerBodyTempl = "\t\t\treturn ({0}{1}{2});\r\n";
		const string kChapterEnterHandlerBodyTempl = "\t\t\treturn ({0}{1}{2});\r\n";
		const string kBreakIterationHandlerBodyTempl = "\t\t\treturn ({0}{1}{2});\r\n";
		const string kEnterIterationHandlerBodyTempl = "\t\t\treturn ({0}{1}{2});\r\n";

		//Bucket Handler Body Fmt
		const string kBucketSnippetTempl =
@"			/*{0}*/
			return ({1}{2}{3}) ? 1 : 0;
";

		//Bucket GetBucketName Body Fmt
		const string kBucketNameTempl =
@"			case {0}:
				retVal = ""{1}"";
				break;
";
		/// <summary>
		/// {0} receives the case blocks built from kBucketNameTempl, each assigning one name to
		/// retVal for its bucket ID.
		/// </summary>
		const string kBucketNameBody =
@"		switch (inBucketID) {{
{0}		}}
";

		//Code block end in compile harness Offset
		const int kStartOfUserCodeInCompileHarness = 8;
		const int kStartOfConstCodeInCompileHarness = 7;

		/// <summary>
		/// Placeholders: {0} takes the constant declarations, {1} the code block and {2} text
		/// placed first in the class body. The class derives from UserLogicImpl, so generated
		/// members can use its base members.
		/// </summary>
		const string kCompileHarness=
@"using System;
using SurveyToGo.UserLogic.Impl;
using SurveyToGo.UserLogic.Interfaces;using System.Collections.Generic;
public class CompileHarness : UserLogicImpl 
{{
{2}
		// code block
{1}
		// constants
{0}
}}";

		//Begin and End Token Strings.

		const string kConstStartToken = "_@_Constants_@_";
		/// <summary>
		/// Paired begin and end markers bound regions of the template lines; FindTokenLine looks
		/// for them by substring.
		/// </summary>
		const string kBeginAddHandlerToken = "_@_AddHandler_@{";
		const string kEndAddHandlerToken = "_@_AddHandler_@}";

		const string kBeginHandlerZoneToken = "_@_HandlerZone_@{";
		const string kEndHandlerZoneToken = "_@_HandlerZone_@}";

		const string kHandlerAddTokenFormat = "";
		const string kHandlerStartTokenFormat = "";
		const string kHandlerEndTokenFormat = "";


		//Condition Tokens this is the code part
		const string kConditionStartToken = "";
		const string kConditionEndToken = "";

		//Condition Tokens section
		const string kConditionCountStartToken = "/*_@_CC_@{";
		const string kConditionCountEndToken = "}_@_CC_@*/";

		const string kJumpInfoCondStartTokenFormat = "";
		const string kJumpInfoCondEndTokenFormat = "";

		const string kJumpInfoJumpStartTokenFormat = "";
		const string kJumpInfoJumpEndTokenFormat = "";

		const string kJumpInfoIdxStartTokenFormat = "";
		const string kJumpInfoIdxEndTokenFormat = "";
		//End of Condition Tokens

		const string kLastQuestionStartToken = "/*_@_QC_@{";
		const string kLastQuestionEndToken = "}_@_QC_@*/";

		const string kSurveyInitStartToken = "/*_@_SS_START_@*/";
		const string kSurveyInitEndToken = "/*_@_SS_END_@*/";

		const string kSurveyBlockStartToken = "/*_@_USERCODE_START_@*/";
		const string kSurveyBlockEndToken = "/*_@_USERCODE_END_@*/";

		const string kBucketListStartToken = "/*_@_GBN_START_@*/";
		const string kBucketListEndToken = "/*_@_GBN_END_@*/";

		/// <summary>
		/// With 3, the next-part formats give "private void AddHandlers_3()" and
		/// "AddHandlers_3();"; each ends in '\r' alone.
		/// </summary>
		const string kAddHandlerPartFirst = "\t\tprotected override bool AddHandlers()\r";
		const string kAddHandlerPartNextFmt = "\t\tprivate void AddHandlers_{0}()\r";
		const string kCallAddHandlerPartNextFmt = "\t\t\tAddHandlers_{0}();\r";

		const int kHandlerInPart = 77;

		/// <summary>
		/// Indexed by the integer value of eQuestionHandlerType, so the order of entries must match
		/// that enum; a value outside the array throws IndexOutOfRangeException. The jump and
		/// validation entries declare the out parameters that their generated bodies assign.
		/// </summary>
		readonly string[] kQuestionHandlerTemplate = {
			"\t\tprotected bool\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected eJumpQuestionResult\r\n\t\t{0}(out int outIdx)\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected bool\r\n\t\t{0}(out int outID, out string outMessage)\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected DVar\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected void\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected void\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r"
	};

		/// <summary>
		/// Indexed by eChapterHandlerType in the same way; only the first entry takes an iteration
		/// argument.
		/// </summary>
		readonly string[] kChapterHandlerTemplate = {
			"\t\tprotected bool\r\n\t\t{0}(int iteration)\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected bool\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected void\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected void\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected void\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected void\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected bool\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected bool\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r"};

		/// <summary>
		/// Indexed by eSnippetType; each signature must match the body its Create*SnippetBody
		/// method produces, such as the int 1 or 0 from a bucket snippet.
		/// </summary>
		readonly string[] kSnippetTemplate = {
			"\t\tprotected int\r\n\t\t{0}()\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected string\r\n\t\t{0}(int iteration)\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected void\r\n\t\t{0}(IListSource list)\r\n\t\t{{\r\n{1}\t\t}}\r",
			"\t\tprotected bool\r\n\t\t{0}(bool inDo)\r\n\t\t{{\r\n{1}\t\t}}\r"
		};

		readonly string kSurveyInitTemplate = "\t\tpublic override void \r\n\t\tStartSurvey()\r\n\t\t{{\r\n{0}\r\n\t\t}}\r";

		readonly string kSurveyInitReplace = "_@_SS_REPLACEME_@";

		/// <summary>
		/// Name formats are indexed by the same enum as the matching template array, so both arrays
		/// must keep the same order.
		/// </summary>
		readonly string[] kQuestionHandlerNameFormat =new string[]
		{
			"HandleQuestionEnter_{0}",
			"HandleQuestionJump_{0}",
			"HandleQuestionValidate_{0}",
			"QuestionExpression_{0}",
			"QuestionStart_{0}",
			"QuestionEnd_{0}"
		};

		readonly string[] kChapterHandlerNameFormat = new string[]
		{
			"HandleChapterLoop_{0}",
			"HandleChapterEnter_{0}",
			"ChapterStart_{0}",
			"ChapterEnd_{0}",
			"IterationStart_{0}",
			"IterationEnd_{0}",
			"IterationBreak_{0}",
			"IterationEnter_{0}"
		};

		readonly string[] kSnippetNameFormat = new string[]
		{
			"GetBucketValue_{0}",
			"GetTextReplacement_{0}",
			"GetListSource_{0}",
			"DoCustomAction_{0}"
		};

		public string CreateQuestionEntranceHandlerBody(string inCondition)
		{
			return string.Format(kQuestionEnterHandlerBodyTempl, kConditionStartToken, inCondition, kConditionEndToken);
		}

		public string CreateGeneralJumpHandlerBody(string inCode)
		{
			StringBuilder lRetVal = new StringBuilder();
			lRetVal.AppendFormat(kGeneralJumpHandlerBodyFmt, inCode);
			return lRetVal.ToString();
		}

		public string CreateSurveyInitBody(string inCode)
		{
			StringBuilder lRetVal = new StringBuilder();
			lRetVal.AppendFormat(kSurveyInitTemplate, inCode);
			return lRetVal.ToString();
		}

		/// <summary>
		/// The generated method first writes the condition count marker, then sets retVal and
		/// outIdx to the defaults, then tests each condition in order.
		/// </summary>
		public string CreateQuestionJumpHandlerBody(JumpInfo inJumpInfo)
		{
			StringBuilder lRetVal = new StringBuilder();
			
			lRetVal.Append("\t\t\t");
			lRetVal.Append(kConditionCountStartToken);
			lRetVal.Append(inJumpInfo.conditions.Length);
			lRetVal.Append(kConditionCountEndToken);
			lRetVal.Append("\r\n");

            // A chapter jump keeps its index, while any other jump type writes the index minus
            // one. A default index of 5 gives outIdx = 4 for a question jump, but 5 for
            // ejqrChapter.
            lRetVal.Append(string.Format(kQuestionJumpHandlerBodyStart,
				string.Format(kJumpInfoCondStartTokenFormat, "*") +
				string.Format("eJumpQuestionResult.{0}", inJumpInfo.defJump) + 
				string.Format(kJumpInfoCondEndTokenFormat, "*"),

				string.Format("eJumpQuestionResult.{0}", inJumpInfo.defJump),
				string.Format(kJumpInfoIdxStartTokenFormat, "*") +
				(inJumpInfo.defJump == eJumpQuestionResult.ejqrChapter ? inJumpInfo.defIdx : inJumpInfo.defIdx - 1) +
				string.Format(kJumpInfoIdxEndTokenFormat, "*")));


			// Each condition gets the same index rule as the default: its idx minus one unless its
			// jump is ejqrChapter.
			for (int iCond = 0; iCond < inJumpInfo.conditions.Length; iCond++)
			{
				lRetVal.Append(string.Format(kQuestionJumpHandlerBodyCondition,

					string.Format(kJumpInfoCondStartTokenFormat, iCond) +
					(string)inJumpInfo.conditions[iCond].condition +
					string.Format(kJumpInfoCondEndTokenFormat, iCond),

					string.Format("eJumpQuestionResult.{0}", string.Format(kJumpInfoJumpStartTokenFormat, iCond)) +
					inJumpInfo.conditions[iCond].jump +
					string.Format(kJumpInfoJumpEndTokenFormat, iCond),

					string.Format("eJumpQuestionResult.{0}", inJumpInfo.conditions[iCond].jump),

					string.Format(kJumpInfoIdxStartTokenFormat, iCond) +
					(inJumpInfo.conditions[iCond].jump == eJumpQuestionResult.ejqrChapter ? inJumpInfo.conditions[iCond].idx : inJumpInfo.conditions[iCond].idx - 1) +
					string.Format(kJumpInfoIdxEndTokenFormat, iCond)));

			}

			lRetVal.Append(kQuestionJumpHandlerBodyEnd);

			return lRetVal.ToString();

		}

		/// <summary>
		/// Builds a body that returns false with the message and ID of the first true condition, or
		/// true when none fires; messages pass through FixString so that quotes and line breaks
		/// stay inside the literal.
		/// </summary>
		public string CreateQuestionValidationHandlerBody(ValidateInfo inValidInfo)
		{

			StringBuilder lRetVal = new StringBuilder();
			lRetVal.Append("\t\t\t");
			lRetVal.Append(kConditionCountStartToken);
			lRetVal.Append(inValidInfo.conditions.Length);
			lRetVal.Append(kConditionCountEndToken);
			lRetVal.Append("\r\n");

			lRetVal.Append(kQuestionValidationHandlerBodyStart);

			for (int iCond = 0; iCond < inValidInfo.conditions.Length; iCond++)
			{
				lRetVal.AppendFormat(kQuestionValidationHandlerBodyCondition, 
					inValidInfo.conditions[iCond].condition,
					FixString(inValidInfo.conditions[iCond].msg),
					inValidInfo.conditions[iCond].ID);
			}

			lRetVal.Append(kQuestionValidationHandlerBodyEnd);

			return lRetVal.ToString();
		}

		/// <summary>
		/// A short expression becomes a single return statement; a long one is copied as written
		/// and must contain its own return.
		/// </summary>
		public string CreateQuestionExpressionHandlerBody(string inExpression, bool inIsShort)
		{
            StringBuilder lRetVal = new StringBuilder();

			if(inIsShort)
			{
				lRetVal.Append("\t\t\t");
				lRetVal.Append("return " + inExpression + ";");
			}
			else
			{
				lRetVal.Append(inExpression);
			}

			lRetVal.Append("\r\n");

			return lRetVal.ToString();
		}

		public string CreateQuestionHandler(eQuestionHandlerType inHandlerType,
											string inHandlerName, string inHandlerBody)
		{
			return string.Format(
				kQuestionHandlerTemplate[(int) inHandlerType], 
				inHandlerName, 
				inHandlerBody);
		}

		public string GetQuestionHandlerName(QuestionInfo inInfo, int inQuestionIdx, 
											 eQuestionHandlerType inHandlerType)
		{
			return string.Format(kQuestionHandlerNameFormat[(int) inHandlerType], inInfo.GetHandlerNameForFormat());
		}

		public string CreateActionHandlerBody(string inAction)
		{
			StringBuilder lRetVal = new StringBuilder();
			lRetVal.Append(inAction);
			lRetVal.Append("\r\n");
			return lRetVal.ToString();
		}

		public string CreateChapterEntranceHandlerBody(string inCondition)
		{
			return string.Format(kChapterEnterHandlerBodyTempl, kConditionStartToken, inCondition, kConditionEndToken);
		}

		public string CreateChapterLoopHandlerBody(string inCondition)
		{
			return string.Format(kChapterLoopHandlerBodyTempl, kConditionStartToken, inCondition, kConditionEndToken);
		}

		public string CreateBreakIterationHandlerBody(string inCondition)
		{
			return string.Format(kBreakIterationHandlerBodyTempl, kConditionStartToken, inCondition, kConditionEndToken);
		}

		public string CreateEnterIterationHandlerBody(string inCondition)
		{
			return string.Format(kEnterIterationHandlerBodyTempl, kConditionStartToken, inCondition, kConditionEndToken);
		}

		public string CreateChapterHandler(eChapterHandlerType inHandlerType,
											string inHandlerName, string inHandlerBody)
		{
			return string.Format(
				kChapterHandlerTemplate[(int) inHandlerType], 
				inHandlerName, 
				inHandlerBody);
		}

		public string GetChapterHandlerName(int inChapterID,
											eChapterHandlerType inHandlerType)
		{
			return string.Format(kChapterHandlerNameFormat[(int) inHandlerType],
				inChapterID);
		}

		public string CreateBucketSnippetBody(string inName, string inCondition)
		{
			return string.Format(kBucketSnippetTempl, 
				inName, kConditionStartToken, inCondition, kConditionEndToken);
		}

		/// <summary>
		/// The short form wraps the expression in parentheses before ToString, so "a + 1" becomes
		/// "return (a + 1).ToString();" and the conversion applies to the whole sum.
		/// </summary>
		public string CreateTextReplacementSnippetBody(string inExpression, bool inIsShort)
		{
			StringBuilder lRetVal = new StringBuilder();

			if(inIsShort)
			{
				lRetVal.Append("\t\t\t");
				lRetVal.Append("return (" + inExpression + ").ToString();");
			}
			else
			{
				lRetVal.Append(inExpression);
			}

			lRetVal.Append("\r\n");

			return lRetVal.ToString();
		}

		/// <summary>
		/// When inDo is true the action runs and the method returns false. Otherwise the check code
		/// decides, and a null or blank check returns true.
		/// </summary>
		public string CreateCustomActionSnippetBody(string inExpression, string inCheck)
		{
			StringBuilder lRetVal = new StringBuilder();
			lRetVal.Append("if (inDo) {\r\n");
			lRetVal.Append(inExpression);
			lRetVal.Append("return false;}\r\n");
			lRetVal.Append("else {\r\n");
			if (inCheck == null || inCheck.Trim() == string.Empty)
				lRetVal.Append("return true;\r\n");
			else
				lRetVal.Append(inCheck);
			lRetVal.Append("}\r\n");
			lRetVal.Append("\r\n");
			return lRetVal.ToString();
		}

		public string CreateListSourceSnippetBody(string inExpression)
		{
			StringBuilder lRetVal = new StringBuilder();

			lRetVal.Append(inExpression);

			lRetVal.Append("\r\n");

			return lRetVal.ToString();
		}

		public string CreateSnippet(eSnippetType inHandlerType, string inHandlerName, string inHandlerBody)
		{
			return string.Format(kSnippetTemplate[(int)inHandlerType], 
				inHandlerName, inHandlerBody);
		}

		public string GetSnippetName(object inKey, eSnippetType inHandlerType)
		{
			return string.Format(kSnippetNameFormat[(int)inHandlerType], inKey.ToString());
		}

		/// <summary>
		/// Each item is cast to SurveyConstant and becomes one line such as "readonly int Max =
		/// 10;". An empty collection yields an empty string.
		/// </summary>
		public string GetConstBlock(ICollection inConstantCollection)
		{
			StringBuilder lRetVal = new StringBuilder();

			foreach (SurveyConstant lConstItem in inConstantCollection)
			{
				lRetVal.AppendFormat(kConstVarDecl, GetConstTypeName(lConstItem),
					lConstItem.mName, FormatConstValue(lConstItem));
			}

			return lRetVal.ToString();
		}

		/// <summary>
		/// A constant type outside these five cases gives an empty type name.
		/// </summary>
		protected string GetConstTypeName(SurveyConstant inConstant)
		{
			string lRetVal = string.Empty;

			switch (inConstant.mType)
			{
				case eSurveyConstantType.String:
					lRetVal = "string";
					break;
				case eSurveyConstantType.DateTime:
					lRetVal = "DateTime";
					break;
                case eSurveyConstantType.Integer:
                    lRetVal = "int";
                    break;
                case eSurveyConstantType.Decimal:
                    lRetVal = "decimal";
                    break;
                case eSurveyConstantType.Boolean:
                    lRetVal = "bool";
                    break;
            }

			return lRetVal;
		}

		protected string FormatConstValue(SurveyConstant inConstant)
		{
			string lRetVal = string.Empty;

			switch (inConstant.mType)
			{
				case eSurveyConstantType.String:
					// Strings are escaped and quoted so that the value compiles as a C# literal.
					lRetVal = '"' + FixString((string) inConstant.mValue) + '"';
					break;
				case eSurveyConstantType.DateTime:
					// The DateTime is rebuilt from its Ticks, so the generated value keeps the
					// full precision of the original.
					lRetVal = string.Format("new DateTime({0})", ((DateTime)inConstant.mValue).Ticks);
					break;
                case eSurveyConstantType.Integer:
                    lRetVal = inConstant.mValue.ToString();
                    break;
                case eSurveyConstantType.Decimal:
                    // Invariant culture keeps the decimal point a period, so 1.5 is written as
                    // 1.5M even where the current culture writes 1,5.
                    lRetVal = Convert.ToString(inConstant.mValue, CultureInfo.InvariantCulture) + 'M';
                    break;
                case eSurveyConstantType.Boolean:
                    lRetVal = (bool)inConstant.mValue ? "true" : "false";
                    break;
            }
			return lRetVal;
		}

		public string CompileHarness 
		{ 
			get { 
				return kCompileHarness; 
			}
		}

		/// <summary>
		/// Backslashes are doubled first, so the backslashes added by the later replacements are
		/// not doubled again. For example C:\a"b becomes C:\\a\"b. A null string becomes an empty
		/// string.
		/// </summary>
		private static string FixString(string inString)
		{
			string lRetVal = string.Empty;

			if (inString != null)
			{
				lRetVal = inString.Replace("\\", "\\\\");
				lRetVal = lRetVal.Replace("\r", "\\r");
				lRetVal = lRetVal.Replace("\n", "\\n");
				lRetVal = lRetVal.Replace("\"", "\\\"");
			}

			return lRetVal;
		}

		/// <summary>
		/// Returns the index of the first line that contains the token, or -1 when no line does;
		/// the loop stops as soon as it finds a match.
		/// </summary>
		protected int FindTokenLine(List<String> inCode, string inToken)
		{
			int lRetVal = -1;
			for (int lLineNo = 0; lRetVal == -1 && lLineNo < inCode.Count; lLineNo++)
			{
				string lLine = inCode[lLineNo];
				if (lLine.IndexOf(inToken) != -1)
				{
					lRetVal = lLineNo;
				}
			}

			return lRetVal;
		}

		/// <summary>
		/// Splits on '\n' only, so any '\r' stays at the end of its line.
		/// </summary>
		protected static List<string> ToArray(string inText)
		{
			string[] lList = inText.Split(new char[] {'\n'});

			return new List<string>(lList);
		}

		/// <summary>
		/// Adds a '\n' after every entry, including the last one.
		/// </summary>
		protected static string FromArray(ArrayList inArray)
		{
			StringBuilder lRetVal = new StringBuilder();

			for (int iLine = 0; iLine < inArray.Count; iLine++)
			{
				lRetVal.Append(inArray[iLine]);
				lRetVal.Append("\n");
			}

			return lRetVal.ToString();
		}

		public void AddHandlersInit(List<string> ioCode, List<string> inAddHandlerCode)
		{
			//Add handlers to Init function
			int lInsertionPoint = FindTokenLine(ioCode, kBeginAddHandlerToken);
			foreach (string lLine in inAddHandlerCode)
			{
				ioCode.Insert(++lInsertionPoint, lLine);
			}
		}
	}
}
