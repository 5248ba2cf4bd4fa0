/*
 * Turns survey lines read by a SurveyXMLHandler into questions, chapters, jumps, validations and
 * script snippets on the base MiniBuilder. It also attaches user-defined field (UDF) values and
 * creates the UDF descriptors those values need. Most builders create a question through a base
 * Add method and then call mCurrUL to wire jumps and start/end actions. Many of them take another
 * question's mIdx, so the questions they point to must already exist. Scripts refer to questions
 * by mIdx + 1, and the templates are string.Format patterns in which doubled braces stand for
 * literal script braces. Attachment files collect in a shared table through AddAttachemnt and are
 * uploaded only when SetSurveyAttachments is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.IO;
using System.Data;

using SurveyToGo.Logic;
using SurveyToGo.MiniBuilder;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.UserDefinedFields;
using SurveyToGo.Storing.WebService;
using SurveyToGo.ServerClientEnums;
using static SurveyToGo.WebServices.DBMain;


namespace Main
{
	public class BravaVio : MiniBuilder
	{
		/// <summary>
		/// Callback for user-facing text; SetSpecialFields calls it for each attachment file name
		/// that does not exist on disk.
		/// </summary>
		public delegate void ShowMessageHandler ( string inMessage );

		protected const string kSubjectDataCalculation = "SubjectData = \"5\";";

		/// <summary>
		/// Default mark that AddQuesProduct uses when the handler's AnswerMark is null or empty.
		/// </summary>
		protected const string kDefAnswerMark = "*";
		/// <summary>
		/// Placeholders are {0} the 1-based list question number, {1} the 1-based answer number and
		/// {2} the mark text. For example, list question index 4, answer index 2 and mark "*" give
		/// AppendAnswerText(5, 3, "*").
		/// </summary>
		protected const string kMarkIfAnsweredFmt = @"if(Answered(CurrQues)) {{
	AppendAnswerText({0}, {1}, ""{2}"");
	ResetQuestion({0});
}}
";

		/// <summary>
		/// {0} is the point expression constant and {1} is the not-found message. {1} is inserted
		/// as script code, so a text message must already carry its own quotes.
		/// </summary>
		protected const string kPOSRequiredForObservationCondition = "(Answer({0}) == {1})";
		/// <summary>
		/// Display fragment for every column after the first: a space followed by column {0} of the
		/// first table row.
		/// </summary>
		protected const string kDisplayInPointExp = "+ \" \" + tbl[0][{0}].ToString()";
		/// <summary>
		/// Display fragment for the first column, with no leading separator.
		/// </summary>
		protected const string kDisplayInPointExpFirst = "tbl[0][{0}].ToString() ";
		/// <summary>
		/// {0} is the 1-based number of the question whose answer sets the upper bound for the
		/// current answer.
		/// </summary>
		protected const string kNotHigherThenCondition = "Answer(CurrQues) > Answer({0})";

		// in: location number question id, max iterations
		protected const string kAvailabilityExpressionInnerIter = @"for (int i = 1; i <= {1} && retVal == 1; ++i) {{
	retVal = AnswerIteration({0}, GetIterationIdByIdx({0}, i)) > 0 ? 0 : 1;
}}
";

		/// <summary>
		/// JavaScript form of the iteration check above; it declares the loop variable with var.
		/// </summary>
		protected const string kAvailabilityExpressionInnerIterJS = @"var i;
 for (i = 1; i <= {1} && retVal == 1; ++i) {{
	retVal = AnswerIteration({0}, GetIterationIdByIdx({0}, i)) > 0 ? 0 : 1;
}}
";

		// in: location number question id
		protected const string kAvailabilityExpressionInner = @"if (Answer({0}) > 0) retVal = 0;
";

		/// <summary>
		/// Used for linked questions listed as availability questions: the result drops to 0 when
		/// such a question's answer is 0.
		/// </summary>
		protected const string kAvailabilityExpressionInnerForExpression = @"if (Answer({0}) == 0) retVal = 0;
";
		// in: inner
		protected const string kAvailabilityExpression = @"int retVal = 1;
 {0}
return retVal;";

		/// <summary>
		/// JavaScript form of the availability wrapper.
		/// </summary>
		protected const string kAvailabilityExpressionJS = @"var retVal = 1;
 {0}
return retVal;";

    /// <summary>
    /// Older point lookup template built around ExtFuncArray. Its placeholders are {0} the DLL
    /// name, {1} the function code, {2} the attachment name, {3} the DB columns, {4} the
    /// point-number question, {5} the defaults, {6} the password, {7} the display expression, {8}
    /// the not-found message, {9} the constants and {10} the post expression. A positive status
    /// gives the display text, zero gives the not-found message and a negative status gives an
    /// error code.
    /// </summary>
    protected const string kPointFindExpression =
@"string retVal = string.Empty;
int status = -999;
try {{
	DVar[] props = (DVar[])ExtFuncArray(""{0}"",{1}, ""{2}"", {3}, Answer({4}).ToString(), {5}, {6});
   if (props != null) {{ 
		status = (int)props[0];
		if (status > 0) {{ 
			retVal = {7};
		}} 
		else if (status == 0) {{ 
			retVal = {8};
		}} 
		else if (status < 0) {{ 
			retVal = ""Error Code: "" + status.ToString();
		}} 
		{9}
 		{10}	}}	else {{
		retVal = status.ToString();
	}} 
}}
catch {{}}
return retVal;";

    /// <summary>
    /// Table-based point lookup template. Its placeholders are {1} the quoted column list, {2} the
    /// key column, {3} the point-number constant, {4} the not-found expression, {5} the SetAnswer
    /// lines, {6} the post expression and {7} the display expression. Exactly one returned row
    /// yields the display text; any other row count yields {4}.
    /// </summary>
    protected const string kPointFindExpressionNew =
@"string retVal = string.Empty;
int status = -999;
try {{
	ITable tbl = GetTableFromLocation(
		{1},
		""{2} = "" + Answer({3}).ToString(),
		null);
	if (tbl != null) {{
		if (tbl.RowCount == 1) {{
			int count = tbl.ColumnCount;
{5}
			{6}
			retVal = {7};
		}} else {{
			retVal = {4};
		}}
	}} else {{
		retVal = ""Unknown exception while retrieving table"";
	}}
}} catch{{}}
return retVal;";

		/// <summary>
		/// JavaScript form of the table-based lookup, with var declarations and catch(ex).
		/// </summary>
		protected const string kPointFindExpressionNewJS =
@"var retVal = '';
var status = -999;
try {{
	var tbl = GetTableFromLocation(
		{1},
		""{2} = "" + Answer({3}),
		null);
	if (tbl != null) {{
		if (tbl.RowCount == 1) {{
			var count = tbl.ColumnCount;
{5}
			{6}
			retVal = {7};
		}} else {{
			retVal = {4};
		}}
	}} else {{
		retVal = ""Unknown exception while retrieving table"";
	}}
}} catch(ex) {{}}
return retVal;";
		/// <summary>
		/// SetAnswer line for the props-array form; {0} and {2} take the same DB index and {1} the
		/// constant to fill.
		/// </summary>
		protected const string kPointFindExpressionSetAnswerFormat = "if (props.Length > {0}) SetAnswer({1}, (string)props[{2}]);\r\n ";
		/// <summary>
		/// SetAnswer line for the table form; the count guard skips columns beyond what the
		/// returned row holds.
		/// </summary>
		protected const string kPointFindExpressionSetAnswerFormatNew = "\t\t\tif (count > {0}) SetAnswer({1}, tbl[0][{2}]);\r\n";

		/// <summary>
		/// Set only by the second constructor; every method that reads resource strings needs it to
		/// be non-null.
		/// </summary>
		private ResMgr mResourceManager;

		private Regex mReg = new Regex(@"(?:(?:\s*|\S*))(\[@\S*\])");
		/// <summary>
		/// Maps the trimmed, upper-cased file path to the attachment GUID; the entries stay here
		/// until SetSurveyAttachments uploads them.
		/// </summary>
		private Dictionary<string, Guid> mAttachments = new Dictionary<string, Guid>();

		#region Constructors
		public BravaVio(UDFManager inUDFManager, WSStoreSurvey inCurrStoringSurvey,
							  Survey inCurrSurvey, UDFObjectSet inCurrUDFs, SurveyToGo.UserLogic.Creator.UserLogicCreator inCurrUL) :
			base(inUDFManager, inCurrStoringSurvey, inCurrSurvey, inCurrUDFs, inCurrUL)
		{
		}

		/// <summary>
		/// Use this overload when any resource text is needed, for example Yes/No options, jump
		/// option texts or the date format.
		/// </summary>
		public BravaVio(UDFManager inUDFManager, WSStoreSurvey inCurrStoringSurvey,
							  Survey inCurrSurvey, UDFObjectSet inCurrUDFs, SurveyToGo.UserLogic.Creator.UserLogicCreator inCurrUL, ResMgr inResourceManager) :
			base(inUDFManager, inCurrStoringSurvey, inCurrSurvey, inCurrUDFs, inCurrUL)
		{
			mResourceManager = inResourceManager;
		}
		#endregion

		/// <summary>
		/// Write-only access that swaps the UDF set read by SetNetworkUDFs, SetIterationUDFs,
		/// SetUDFs and the Create methods.
		/// </summary>
		public UDFObjectSet CurrUDFs
		{
			set
			{
				mCurrUDFs = value;
			}
		}

		/// <summary>
		/// Returns a stable GUID string per file: the same path, even with different case or
		/// surrounding spaces, gets the GUID it was first given.
		/// </summary>
		public string AddAttachemnt ( string inFileName )
		{
			// Normalizing the key makes "a.jpg " and "A.JPG" one entry, so the file is uploaded
			// once.
			string lookup = inFileName.Trim().ToUpper();
			Guid guid;

			if ( !mAttachments.ContainsKey ( lookup ) )
			{
				guid = Guid.NewGuid();
				mAttachments.Add ( lookup, guid );
			}
			else
			{
				guid = mAttachments [ lookup ];
			}

			return guid.ToString();
		}

		// insert the images in the header and the data stuff
		public void SetSurveyAttachments ()
		{
			// With no registered attachments the call does nothing and makes no service calls.
			if ( mAttachments.Count > 0 )
			{
				SrvAttachHeaders newAttachmentHeaders = new SrvAttachHeaders();
				foreach ( KeyValuePair<string, Guid> attachment in mAttachments )
				{
					Guid guid = attachment.Value;
					string fileName = guid.ToString();

					// Each header is named by the GUID string rather than the file name, and the
					// survey attachment uses the same name.
					SrvAttachHeader header = newAttachmentHeaders.AddNew();

					header.AttachID = attachment.Value;
					header.DoNotCopy = true;
					header.Name = fileName;
					string ext = Path.GetExtension( attachment.Key );
					// Extensions are compared upper-case because the key was upper-cased in
					// AddAttachemnt. Any extension other than .JPG or .GIF is registered as Video.
					header.Type =
						( ext == ".JPG" ||
						  ext == ".GIF" ) ?
						  eSurveyAttachmentType.Picture :
						  eSurveyAttachmentType.Video;


					// temp for upload
					Attachment survAttachment = mCurrSurvey.Attachments.AddNew ();
					survAttachment.AttachID = guid;
					survAttachment.Deleted = false;
					survAttachment.Name = fileName;
				}

				// All headers are sent in one DataSet before any file content is sent.
				DataSet attachments = new DataSet ();
				newAttachmentHeaders.SaveToDataSet ( ref attachments );

				SurveyToGo.WebServices.DBMain.Service.UpdateSurveyAttachmentHeaders ( attachments );
				// Second pass uploads each file's bytes under its GUID; ReadAllBytes throws if a
				// file became unreadable after it was registered.
				foreach ( KeyValuePair<string, Guid> attachment in mAttachments )
				{
					byte[] buffer = File.ReadAllBytes ( attachment.Key );

					SurveyToGo.WebServices.DBMain.Service.SetSurveyAttachment (
						attachment.Value,
						63,
						buffer
						);
				}
			}
		}


		/// <summary>
		/// inNetworkUDFs needs at least one entry per network UDF enum value, because
		/// SetNetworkUDFs indexes it by enum position.
		/// </summary>
		public Question AddNumericQues(string inQuesText, Chapter inParent, SurveyXMLHandler inSurveyXMLHandler, decimal inMin, decimal inMax, decimal[] inNetworkUDFs, string inEnterRule)
		{
			Question q =  base.AddNumericQues(inQuesText, inParent, inSurveyXMLHandler.RTL, inMin, inMax, inEnterRule);
			SetNetworkUDFs(q, inNetworkUDFs, inSurveyXMLHandler);
			return q;
		}
		
		
		/// <summary>
		/// Same pattern as AddNumericQues: the base builds the question, then its network UDF
		/// values are stored.
		/// </summary>
		public Question AddExpressionQues(string inQuesText, Chapter inParent, SurveyXMLHandler inSurveyXMLHandler, string inExpression, bool inShortExpression, decimal[] inNetworkUDFs, string inEnterRule)
		{
			Question q = base.AddExpressionQues(inQuesText, inParent, inSurveyXMLHandler.RTL, inExpression, inShortExpression, inEnterRule);
			SetNetworkUDFs(q, inNetworkUDFs, inSurveyXMLHandler);
			return q;
		}

		/// <summary>
		/// For each network enum value in order, looks up the descriptor whose name equals the enum
		/// name and stores inUdfs at the same position. Unlike SetUDFs, there is no
		/// decimal.MaxValue check here.
		/// </summary>
		protected void SetNetworkUDFs(Question inQuestion, decimal[] inUdfs, SurveyXMLHandler inSurveyXMLHandler)
		{
			UDFValueCollection udfValues = mCurrUDFs.GetQuestionValues(inQuestion.ID);
			UDFDescriptor[] udfDescriptors = mCurrUDFs.QuestionDescriptors;
			System.Collections.Hashtable nameDescriptorTable = new System.Collections.Hashtable();

			// Later descriptors with a duplicate name overwrite earlier ones in the lookup table.
			foreach (UDFDescriptor descr in udfDescriptors)
				nameDescriptorTable[descr.Name] = descr;


			//Network UDFs
			for (int i = 0; i < (int)eUDFNetworkFields.enfLast; i++)
			{
				// A missing descriptor gives null from the Hashtable, which is then passed to
				// AddNew.
				UDFDescriptor descr = (UDFDescriptor)nameDescriptorTable[((eUDFNetworkFields)i).ToString()];
				UDFValue val = udfValues.AddNew(descr);
				val.SetValue((decimal)inUdfs[i]);
			}
		}

		/// <summary>
		/// Stores the values for one iteration. Descriptor names carry the suffix "_" + iteration
		/// ID, matching the names CreateUserUdfs builds per LocationID, so inIterationID is
		/// expected to be a LocationID.
		/// </summary>
		public void SetIterationUDFs(int inIterationID, Question inQuestion, decimal[] inUdfs, SurveyXMLHandler inSurveyXMLHandler)
		{
			UDFValueCollection udfValues = mCurrUDFs.GetQuestionValues(inQuestion.ID);
			UDFDescriptor[] udfDescriptors = mCurrUDFs.QuestionDescriptors;
			System.Collections.Hashtable nameDescriptorTable = new System.Collections.Hashtable();

			foreach (UDFDescriptor descr in udfDescriptors)
				nameDescriptorTable[descr.Name] = descr;

			UDFDescriptor udfDescr;

			//location
			udfDescr = (UDFDescriptor)nameDescriptorTable[((eUDFProductFields.eudfLocation).ToString() + "_" + inIterationID)];
			// The location UDF holds the iteration ID itself, for example 17 under
			// "eudfLocation_17".
			UDFValue udfValue = udfValues.AddNew(udfDescr);
			udfValue.SetValue((decimal)inIterationID);

			// product UDFs
			foreach (ProductUDF pUdf in inSurveyXMLHandler.ProductUDFs)
			{
				// Only product UDFs flagged HasIterations have per-iteration descriptors; the
				// others are skipped here and written by SetUDFs.
				if (pUdf.HasIterations)
				{
					udfDescr = (UDFDescriptor)nameDescriptorTable[(
						pUdf.Name + "_" + inIterationID)];
					udfValue = udfValues.AddNew(udfDescr);
					// Product UDF values begin at offset 3 in the line's UDF array, so the first
					// product UDF reads inUdfs[3]. decimal.MaxValue marks an empty cell and is
					// stored as null.
					if (inUdfs[inSurveyXMLHandler.GetProductUDFIdxByName(pUdf.Name)] != decimal.MaxValue)
						udfValue.SetValue((decimal)inUdfs[inSurveyXMLHandler.GetProductUDFIdxByName(pUdf.Name)]);
					else
						udfValue.SetValue(null); // null
				}
			}
		}

		/// <summary>
		/// Writes every standard product field by enum position, then every product UDF by its
		/// plain name. These names match the descriptors made by CreateStandardUdfs and
		/// CreateUserUdfs.
		/// </summary>
		private void SetUDFs(Question inQuestion, decimal[] inUdfs, SurveyXMLHandler inSurveyXMLHandler)
		{
			UDFValueCollection udfValues = mCurrUDFs.GetQuestionValues(inQuestion.ID);
			UDFDescriptor[] udfDescriptors = mCurrUDFs.QuestionDescriptors; 
			System.Collections.Hashtable nameDescriptorTable = new System.Collections.Hashtable();

			foreach (UDFDescriptor descr in udfDescriptors) 
				nameDescriptorTable[descr.Name] = descr;

			UDFDescriptor udfDescr;
			UDFValue udfValue;

			// The standard fields occupy inUdfs[0] up to eafLast - 1; a cell holding
			// decimal.MaxValue is stored as null.
			for (int i=0; i < (int)eUDFProductFields.eafLast; i++)
			{
				UDFDescriptor descr = (UDFDescriptor)nameDescriptorTable[((eUDFProductFields)i).ToString()];
				UDFValue val = udfValues.AddNew(descr);
				if (inUdfs[i] != decimal.MaxValue)
					val.SetValue((decimal)inUdfs[i]);
				else
					val.SetValue(null); // null
			}

			// product UDFs
			foreach ( ProductUDF pUdf in inSurveyXMLHandler.ProductUDFs )
			{
				// Product UDFs are read through GetProductUDFIdxByName, so their position in
				// inUdfs comes from the handler, not from this loop's order.
				udfDescr = (UDFDescriptor)nameDescriptorTable[( pUdf.Name )];
				udfValue = udfValues.AddNew(udfDescr);
				if (inUdfs[inSurveyXMLHandler.GetProductUDFIdxByName(pUdf.Name)] != decimal.MaxValue)
					udfValue.SetValue((decimal)inUdfs[inSurveyXMLHandler.GetProductUDFIdxByName(pUdf.Name)]);
				else
					udfValue.SetValue(null); // null
			}
		}

		/// <summary>
		/// Builds the per-chapter product menu. Its answers are, in order, Change location, Finish
		/// survey, optionally Return to starting questions, then one answer per product. Each
		/// answer jumps to its target.
		/// </summary>
		public Question AddQuesProductsList(string inQuesText, Chapter inParent, ChapterProducts inProducts, Question inQuesChangeLocation, Question inQuesEndOfSurvey, bool inIncludeGoToStartQuestions, bool inLocationHasEndQuestions, bool inRTL, eProductListType inListType, bool inUseIterations, out int outStartOfProductAnswers)
		{
			// outStartOfProductAnswers tells callers the 0-based option index where product
			// answers begin: 3 with the return option, 2 without.
			int numOfOptions = inIncludeGoToStartQuestions ? 3 : 2;
			outStartOfProductAnswers = numOfOptions;

			string[] optionsTexts = new string[inProducts.Count + numOfOptions];
			optionsTexts[0] = mResourceManager.GetString(ResMgr.eMessage.ChangeLocation);
			optionsTexts[1] = mResourceManager.GetString(ResMgr.eMessage.FinishSurvey);
			// The return option always lands in slot 2, because numOfOptions is 3 in this branch.
			if (inIncludeGoToStartQuestions)
				optionsTexts[numOfOptions - 1] = mResourceManager.GetString(ResMgr.eMessage.ReturnToStartingQuestions);
			int i = numOfOptions;

			// Product names come from the first entry of each key's list, in OrderedProductKeys
			// order; the conditions below rely on that same order.
			foreach (string key in inProducts.OrderedProductKeys)
			{
				optionsTexts[i] = inProducts[key][0].Name;
				++i;
			}

			// Answer values are passed as null, so the jump conditions below compare against the
			// base method's defaults.
			Question newQues = base.AddMultiChoiceQues(inQuesText, inParent, inRTL, optionsTexts, null, null);
			if (inUseIterations)
			{
				// The variable name is taken while the text still has "{0}"; the placeholder is
				// removed here and only later replaced with the iteration token.
				newQues.VariableName = newQues.mText.Replace("{0}", "");
			}
			// The conditions array has one slot per option, so every answer gets exactly one
			// condition.
			newQues.QuesStartsANewPage = true;

			// Creating Jump-Conactions
			JumpInfo.JumpCondition[] conditions = new JumpInfo.JumpCondition[optionsTexts.Length];

			// changeLocation, if location has end questions - first cond is to the location's end questions
			conditions[0] = inLocationHasEndQuestions ? new JumpInfo.JumpCondition("Answer (CurrQues) == 1", eJumpQuestionResult.ejqrIndex, newQues.mIdx + 3 + inProducts.QuestionCount) :
														new JumpInfo.JumpCondition("Answer (CurrQues) == 1", eJumpQuestionResult.ejqrIndex, inQuesChangeLocation.mIdx + 1);
			// finishSurvey, if there el location's end questions - second cond is to the location's end questions
			conditions[1] = inLocationHasEndQuestions ? new JumpInfo.JumpCondition("Answer (CurrQues) == 2", eJumpQuestionResult.ejqrIndex, newQues.mIdx + 2 + inProducts.QuestionCount) :
														new JumpInfo.JumpCondition("Answer (CurrQues) == 2", eJumpQuestionResult.ejqrIndex, inQuesEndOfSurvey.mIdx + 1);
			// The return option jumps to target 1. AddQuesVariableQuestionStart later rewrites
			// this condition to point at the first starting question.
			if (inIncludeGoToStartQuestions)
				conditions[2] = new JumpInfo.JumpCondition("Answer (CurrQues) == 3", eJumpQuestionResult.ejqrIndex, 1);
			// pp counts the product questions already passed. For example, with mIdx 10, three
			// fixed options and products of 2 and 1 questions, answer 4 jumps to 12 and answer 5
			// to 14.
			int pp = 0;
			for (i=0; i < inProducts.Count; i++)
			{
				conditions[numOfOptions + i] = new JumpInfo.JumpCondition(
					("Answer (CurrQues) == " + (numOfOptions + 1 + i).ToString()), eJumpQuestionResult.ejqrIndex, (newQues.mIdx + 2 + pp));
				// Adds this product's question count, so the next product's first question follows
				// all of this product's questions.
				pp += inProducts[inProducts.OrderedProductKeys[i]].Count;
			}

			// The -1 default with ejqrNone is used when no condition matches.
			mCurrUL.SetJump(newQues.mIdx, new JumpInfo(conditions, eJumpQuestionResult.ejqrNone, -1), true);

			// With iterations the text holds an iteration token instead of a runtime-formatted
			// chapter name.
			if (inUseIterations)
			{
				mCurrUL.SetQuestionActionStart(newQues.mIdx, @"SetAnswerVisible(CurrQues, true);
");
				newQues.mText = newQues.mText.Replace("{0}", "@_@ITERNAME@_@");
			}
			else
			{
				// Here inUseIterations is false, so {0} in the text is filled at runtime with
				// CurrChapter.Name.
				mCurrUL.SetQuestionActionStart(newQues.mIdx, string.Format(@"SetTextFormat(CurrQues, {0}); SetAnswerVisible(CurrQues, true);
",
					inUseIterations ? "CurrIterationName" : "CurrChapter.Name"));
			}

			// A full list is rendered as a list; otherwise the answer is reset before each show
			// and entered with auto-complete.
			if (inListType == eProductListType.FullList)
			{
				newQues.RenderList = true;
			}
			else
			{
				newQues.AlwaysResetBeforeShow = true;
				newQues.AutoComplete = true;
			}

			return newQues;
		}


		/// <summary>
		/// Builds one product question from its line, names it, marks the product on the list when
		/// answered, and returns to the list after the product's last question. outEntranceRule
		/// receives the parsed entrance rule.
		/// </summary>
		public Question AddQuesProduct(string inQuesText, string inProduct, Chapter inParent, 
			Question inProductListQues, bool inIsFirst, bool inIsLast, int inProductQuestionIndex, 
			int inChapterProductListQuestionIdx, int inChapterProductListAnswerIdx, bool inRTL,
			SurveyXMLHandler inSurveyXMLHandler, LineInfo inLineInfo,
			ShowMessageHandler inMessageHandler, out string outEntranceRule)
		{
			outEntranceRule = null;
			// Passing null as the validate-on question means no "not higher than" check is added.
			Question newQues = AddQuesVariableQuestion(inQuesText, inParent, null, inRTL, inSurveyXMLHandler, inLineInfo, inMessageHandler, out outEntranceRule);
			// With iterations the name omits the chapter, because the same chapter repeats per
			// iteration. The review text gets the same value.
			if (inSurveyXMLHandler.UseIterations)
			{
				newQues.VariableName = inProduct + "_" + inProductQuestionIndex.ToString();
				newQues.ReviewText = inProduct + "_" + inProductQuestionIndex.ToString();
			}
			else
			{
				newQues.VariableName = inParent.Name + "_" + inProduct + "_" + inProductQuestionIndex.ToString();
			}




			// Only the product's first question carries the mark action. The action is appended
			// after any action end already present.
			if (inIsFirst && inSurveyXMLHandler.MarkWhenAnswered)
			{
				string actionEnd = string.Empty;
				actionEnd += mCurrUL.GetQuestionActionEnd(newQues.mIdx);

				string mark = string.IsNullOrEmpty(inSurveyXMLHandler.AnswerMark) ? kDefAnswerMark : inSurveyXMLHandler.AnswerMark;
				// Both indexes are turned into 1-based script numbers here.
				actionEnd += string.Format(kMarkIfAnsweredFmt,
					(inChapterProductListQuestionIdx + 1), (inChapterProductListAnswerIdx + 1), mark);
				mCurrUL.SetQuestionActionEnd(newQues.mIdx, actionEnd, true);
			}

			// After the product's last question the survey jumps back to the list question, with
			// no conditions.
			if (inIsLast)
			{
				mCurrUL.SetJump(
					newQues.mIdx,
					new JumpInfo(
						new JumpInfo.JumpCondition[0],
						eJumpQuestionResult.ejqrIndex,
						inProductListQues.mIdx + 1),						
					true);
			}

			return newQues;
		}

		/// <summary>
		/// Creates the submit page. It makes the end-of-survey question continue to it, and the
		/// page itself submits.
		/// </summary>
		public Question AddQuesSubmit(string inQuesText, Question inEndOfSurvey, Chapter inParent, bool inRTL)
		{
			Question q = AddEmptyQues (inQuesText, inParent, inRTL, null);
			q.QuesStartsANewPage = true;

			// This changes inEndOfSurvey's jump. AddQuesVariableQuestionEnd also sets a jump on
			// that question when it is given one as inEndSurveyQuestion.
			mCurrUL.SetJump (
				inEndOfSurvey.mIdx, 
				new JumpInfo (
					new JumpInfo.JumpCondition[0],
					eJumpQuestionResult.ejqrIndex,
					q.mIdx + 1), 
				true
				);
			mCurrUL.SetJump(
				q.mIdx,
				new JumpInfo(
					new JumpInfo.JumpCondition [0],
					eJumpQuestionResult.ejqrSubmit,
					-1),
				true);

			// Runs when the submit page ends.
			mCurrUL.SetQuestionActionEnd (q.mIdx, kSubjectDataCalculation, true);

			return q;
		}

		/// <summary>
		/// Location picker for iteration mode. It always jumps to inChapterNoLocations, whatever
		/// the answer.
		/// </summary>
		public Question AddQuesLocationIterations(string inQuesText, Chapter inParent, LocationInfo [] inLocations, Chapter inChapterNoLocations, bool inRTL)
		{
			string[] options = new string[inLocations.Length];
			decimal[] values = new decimal[inLocations.Length];
			for (int i=0; i < inLocations.Length; i++)
			{
				options[i] = inLocations[i].Name;
				values[i] = inLocations[i].LocationID;
			}
			// Options are location names and values are LocationIDs. AddQuesLocation uses the same
			// scale name.
			CreateScale("sclLocation", options, values, null);
			Question newQues = base.AddMultiChoiceQues(inQuesText, inParent, inRTL, null, null, null);
			SetQuestionAnswerScale(newQues, "sclLocation");
			// Clearing at start forces a fresh choice each time the page is shown; back navigation
			// is hidden.
			mCurrUL.SetQuestionActionStart(newQues.mIdx, @"ClearAnswer(CurrQues);", true);
			newQues.QuesStartsANewPage = true;
			newQues.HideNavBack = true;
			mCurrUL.SetJump(newQues.mIdx, new JumpInfo(
				new JumpInfo.JumpCondition[0], eJumpQuestionResult.ejqrChapter, inChapterNoLocations.ID), true);

			return newQues;
		}

		/// <summary>
		/// Location picker without iterations: the i-th answer jumps to inChapterLocations[i]. That
		/// array needs at least as many entries as inLocations, in the same order.
		/// </summary>
		public Question AddQuesLocation(string inQuesText, Chapter inParent, LocationInfo[] inLocations, Chapter[] inChapterLocations, bool inRTL)
		{
			string[] options = new string[inLocations.Length];
			decimal[] values = new decimal[inLocations.Length];
			for (int i=0; i < inLocations.Length; i++)
			{
				options[i] = inLocations[i].Name;
				values[i] = inLocations[i].LocationID;
			}
			CreateScale("sclLocation", options, values, null);
			Question newQues = base.AddMultiChoiceQues(inQuesText, inParent, inRTL, null, null, null);
			SetQuestionAnswerScale(newQues, "sclLocation");
			newQues.QuesStartsANewPage = true;

			JumpInfo.JumpCondition[] conditions = new JumpInfo.JumpCondition[inLocations.Length];
			
			for (int i=0; i < inLocations.Length; i++)
			{
				conditions[i] = new JumpInfo.JumpCondition("Answer (CurrQues) == " + (1 + i).ToString(),
					eJumpQuestionResult.ejqrChapter, inChapterLocations[i].ID);
			}

			// ejqrNone with -1 is the fallback when no condition matches.
			mCurrUL.SetJump(newQues.mIdx, new JumpInfo(conditions, eJumpQuestionResult.ejqrNone, -1), true);

			return newQues;
		}


		// Adding a question with a point retrieval expression 
		public Question AddQuesPointExpression(string inQuesText, Chapter inParentChapter, 
			string inStoreName, PointDescriptor[] inPointDescriptors,
			string inPointNoQuestionConstant, string inPkColumn, string inPOSNotFoundMessage,
			bool inRTL)
		{
			// Table-based overload: it fills kPointFindExpressionNew and creates an expression
			// question on its own page.
			Question newQuestion = null;

			StringBuilder strDbSelectColumns = new StringBuilder();
			string inDBColumnsString = string.Empty;
			string inConstantsString = string.Empty;
			string inDefaultValuesString = string.Empty;
			string inPostExpression = string.Empty;
			// Sorts the descriptor array in place by DB index. GetDisplayInPointExpression then
			// re-sorts the same array by display order, so callers see it in display order
			// afterwards.
			GetDBStringsInPointExpression (
				inPointDescriptors, 
				out inDBColumnsString, 
				out inConstantsString, 
				out inDefaultValuesString,
				out inPostExpression);
			string inDisplayInPointExp = GetDisplayInPointExpression (inPointDescriptors);
			string strExpression = string.Empty;
			// inStoreName becomes argument {0}, which this template does not read.
			string format = kPointFindExpressionNew;

			{
				strExpression = string.Format(format,
					inStoreName, inDBColumnsString, inPkColumn, inPointNoQuestionConstant,
					inPOSNotFoundMessage, inConstantsString, inPostExpression,
					inDisplayInPointExp);
			}
			// The expression question gets no entrance rule.
			newQuestion = base.AddExpressionQues(inQuesText, inParentChapter, inRTL, strExpression, false, null);
			newQuestion.QuesStartsANewPage = true;

			return newQuestion;
		}

    // Adding a question with a point retrieval expression 
    public Question AddQuesPointExpression(string inQuesText, Chapter inParent, PointDescriptor[] inPointDescriptors,
      string inPointNoQuestionConstant, string inExtansionDllName, int inFunctionCode, string inAttachmentName, string inPOSDBPassword,
      string inPOSNotFoundMessage, bool inRTL)
    {
      // Extension-function overload: the same descriptor strings are fed into kPointFindExpression
      // with DLL, function code, attachment and password arguments.
      StringBuilder strDbSelectColumns = new StringBuilder();
      string inDBColumnsString = string.Empty;
      string inConstantsString = string.Empty;
      string inDefaultValuesString = string.Empty;
      string inPostExpression = string.Empty;
      GetDBStringsInPointExpression(inPointDescriptors, out inDBColumnsString, out inConstantsString, out inDefaultValuesString, out inPostExpression);
      string inDisplayInPointExp = GetDisplayInPointExpression(inPointDescriptors);
      string strExpression = string.Empty;
      string format;
      {
        format = kPointFindExpression;
        // The default-values string becomes {5}. The constants string becomes {9} and holds the
        // lines built from kPointFindExpressionSetAnswerFormatNew.
        strExpression = string.Format(format, inExtansionDllName, inFunctionCode, inAttachmentName, inDBColumnsString, inPointNoQuestionConstant,
          inDefaultValuesString, inPOSDBPassword, inDisplayInPointExp, inPOSNotFoundMessage, inConstantsString, inPostExpression);
      }

      Question newQuestion = base.AddExpressionQues(inQuesText, inParent, inRTL, strExpression, false, null);
      newQuestion.QuesStartsANewPage = true;
      return newQuestion;
    }

	/// <summary>
	/// Builds four code fragments from descriptors sorted by DB index. The quoted column list and
	/// the defaults list cover descriptors with a DB index. SetAnswer lines cover those that also
	/// have a constant, and the post lines come from expression descriptors.
	/// </summary>
	private void GetDBStringsInPointExpression(PointDescriptor[] inPointDescriptors, out string outSelectInPointQuestion, out string outSetAnswersInPointQuestion, out string outDefaultValuesInPointQuestion, out string outPostExpression)
	{
		// Separates default values within the quoted defaults string.
		char cDelim = '§';
		outSelectInPointQuestion = string.Empty;
		outSetAnswersInPointQuestion = string.Empty;
		outDefaultValuesInPointQuestion = string.Empty;
		StringBuilder sel = new StringBuilder();
		StringBuilder setAns = new StringBuilder();
		StringBuilder def = new StringBuilder();
		StringBuilder post = new StringBuilder();

		bool bStop = false;
		PointDescriptor descriptor = null;

		// we must make sure they're sorted as expected.
		PointDescriptor.DBIndexSorter dbIdxSorter = new PointDescriptor.DBIndexSorter();
		Array.Sort(inPointDescriptors, dbIdxSorter);

		// Both lists are wrapped in double quotes so they go into the script as string literals.
		sel.Append("\"");
		def.Append("\"");
		for (int i = 0; i < inPointDescriptors.Length && !bStop; ++i)
		{
			descriptor = inPointDescriptors[i];
			// Descriptors with DBIndex -1 add no column, default or SetAnswer line.
			if (descriptor.DBIndex != -1)
			{
				// The separator depends on i, not on whether anything was appended yet. For
				// example, "Name" and "City" give "\"Name, City\"".
				sel.AppendFormat((i == 0) ? "{0}" : ", {0}", descriptor.Name);
				def.AppendFormat((i == 0) ? "{0}" : cDelim + "{0}", descriptor.DefaultValue);
				// A ConstantName equal to string.Empty means the column is fetched but copied to
				// no question.
				if (descriptor.ConstantName != string.Empty)
					setAns.AppendFormat(kPointFindExpressionSetAnswerFormatNew,
					   descriptor.DBIndex, descriptor.ConstantName, descriptor.DBIndex);
			}

			// Expression descriptors add their line whether or not they have a DB index.
			if (descriptor.IsExpression)
				post.AppendLine(descriptor.ExpressionValue);
		}
		sel.Append("\"");
		def.Append("\"");

		outSelectInPointQuestion = sel.ToString();
		outSetAnswersInPointQuestion = setAns.ToString();
		outDefaultValuesInPointQuestion = def.ToString();
		outPostExpression = post.ToString();
	}

	/// <summary>
	/// Builds the display expression joining columns in display order. For example, DB indexes 2
	/// and 5 give tbl[0][2].ToString() + " " + tbl[0][5].ToString().
	/// </summary>
	private string GetDisplayInPointExpression (PointDescriptor[] inPointDescriptors)
	{
		string retval = string.Empty;
		StringBuilder display = new StringBuilder();
		
		bool stop = false;
		PointDescriptor descriptor = null;

		// we must make sure they're sorted as expected.
		PointDescriptor.DisplayOrderSorter displayOrderSorter = new PointDescriptor.DisplayOrderSorter();
		Array.Sort(inPointDescriptors, displayOrderSorter);

		for (int i=0; i < inPointDescriptors.Length && !stop; ++i)
		{
			descriptor = inPointDescriptors[i];
			// The first descriptor with DisplayOrder -1 ends the loop, so any later descriptors
			// are not displayed.
			if (descriptor.DisplayOrder == -1) // done
				stop = true;
			else  if (descriptor.DBIndex != -1)
				display.AppendFormat(((i == 0) ? kDisplayInPointExpFirst : kDisplayInPointExp), descriptor.DBIndex);
		
		}

		retval = display.ToString();
		return retval;
	}

		// in: location varibale expression
		public Question AddQuesPointDetails(string inQuesText, Chapter inParent, string inPointExpressionConstant, string inCondition, bool inRTL, bool inPOSRequiredForObservation, string inPOSNotFoundMessage)
		{
				// Confirmation page showing the point lookup result, with validations that the
				// lookup and the caller's condition must pass.
				Question q = AddEmptyQues(inQuesText, inParent, inRTL, null);
				q.QuesStartsANewPage = true;

				// setting tex to the pointexpresssion so the user can assure she's choice is right.
				mCurrUL.SetQuestionActionStart(q.mIdx, "SetTextFormat (CurrQues,Answer(" + inPointExpressionConstant + ").ToString());", true);

				// inCondition is used as script text without ParseRule.
				string failureCondition = inCondition;
				string failureMessage = mResourceManager.GetString(ResMgr.eMessage.PointConditionMessage);
				ValidateInfo.ValidateCondition[] vcs = null;
				// When POS is required there are two conditions with IDs 1 and 2, otherwise one
				// with ID 1. Both show PointConditionMessage.
				if (inPOSRequiredForObservation)
				{
					vcs = new ValidateInfo.ValidateCondition[2];
					// For example, constant Q_PT and message "\"None\"" give (Answer(Q_PT) ==
					// "None").
					vcs[0] = new ValidateInfo.ValidateCondition(string.Format(kPOSRequiredForObservationCondition, inPointExpressionConstant, inPOSNotFoundMessage), failureMessage);
					vcs[0].ID = 1;
					vcs[1] = new ValidateInfo.ValidateCondition(failureCondition, failureMessage);
					vcs[1].ID = 2;
				}
				else
				{
					vcs = new ValidateInfo.ValidateCondition[1];
					vcs[0] = new ValidateInfo.ValidateCondition(failureCondition, failureMessage);
					vcs[0].ID = 1;
				}

				// nextID is one past the highest condition ID.
				ValidateInfo vi = new ValidateInfo(vcs);
				vi.nextID = vcs.Length + 1;

				mCurrUL.SetValidation(q.mIdx, vi, true);

				return q;
		}
		
		/// <summary>
		/// Overload for callers that don't need the entrance rule.
		/// </summary>
		protected Question AddQuesVariableQuestion(string inQuesText, Chapter inParent, Question inValidateOnQuestion, bool inRTL, SurveyXMLHandler inSurveyXMLHandler, LineInfo inLineInfo, ShowMessageHandler inMessageHandler)
		{
			string dummy;
			return AddQuesVariableQuestion(inQuesText, inParent, inValidateOnQuestion, inRTL, inSurveyXMLHandler, inLineInfo, inMessageHandler, out dummy);
		}


		/// <summary>
		/// Central builder for a spreadsheet line. It reads the type, limits, rules and flags from
		/// fixed slots of LineInfo, creates the question by type and stores UDFs. It then applies
		/// overrides and validations, and finally text replacements and special fields, in that
		/// order.
		/// </summary>
		protected Question AddQuesVariableQuestion(string inQuesText, Chapter inParent, Question inValidateOnQuestion, bool inRTL, SurveyXMLHandler inSurveyXMLHandler, LineInfo inLineInfo, ShowMessageHandler inMessageHandler, out string outEntranceRule)
		{
			// Slot 0 holds the message that replaces the default "not higher than" text.
			string misRule	= inLineInfo.MiscStringFields [ 0 ];
			eQType	qType	= (eQType)(int)inLineInfo.UDFProductFields [ 0 ];
			int		max		= (int)inLineInfo.MiscDecFields    [ 1 ];
			int		min		= (int)inLineInfo.MiscDecFields    [ 0 ];
			outEntranceRule	= inLineInfo.MiscStringFields [ 2 ]; // rule for active/ availability
			// Entrance and validation rules have their [@Name] tokens replaced with this line's
			// product UDF values.
			outEntranceRule = ParseRule(inSurveyXMLHandler, inLineInfo, outEntranceRule);

			decimal[] udfs	 = inLineInfo.UDFProductFields;
			decimal[] misdecs = inLineInfo.MiscDecFields;
			string missing	= inLineInfo.MiscStringFields[3];

			// Slot 6 holds the message for the slot-5 validation rule.
			string key		= inLineInfo.MiscStringFields[5]; // valiDateRule
			key = ParseRule(inSurveyXMLHandler, inLineInfo, key);
			string keyText	= inLineInfo.MiscStringFields[6];
			
			Question q = null;
			// Unlisted types fall to default and leave q null.
			switch(qType)
			{
				// Count questions stay alone on their page, hide back navigation and accept empty
				// input.
				case eQType.NumericCount:
					q = base.AddNumericQues(inQuesText, inParent, inRTL, (decimal)min, (decimal)max, outEntranceRule);
					q.QuesStartsANewPage = true;
					q.MissingValue = "0"; // for this purpose we will always have a missing value of 0
					q.ShowAsCalc = true;
					q.HideNavBack = true; 
					q.AllowNull = true;
					EnsureOneQuesInPage(q);
					break;
				// Yes/No stores 1 for Yes and 2 for No.
				case eQType.YesNo:
					string[] options = new string[2];
					options[0] = mResourceManager.GetString(ResMgr.eMessage.Yes);
					options[1] = mResourceManager.GetString(ResMgr.eMessage.No);
					decimal[] values  = new decimal[2];
					values[0]  = 1m; 
					values[1]  = 2m;
					q = base.AddMultiChoiceQues(inQuesText, inParent, inRTL, options, values, outEntranceRule);
					break;
				case eQType.Numeric:
					q = base.AddNumericQues(inQuesText, inParent, inRTL, (decimal)min, (decimal)max, outEntranceRule);
					q.ShowNumericPanel = true;
					EnsureOneQuesInPage(q);
					break;
				case eQType.Empty:
					q = base.AddEmptyQues(inQuesText, inParent, inRTL, outEntranceRule);
					EnsureOneQuesInPage(q);
					break;
				case eQType.FreeText:
					q = base.AddFreeTextQues(inQuesText, inParent, inRTL, outEntranceRule);
					EnsureOneQuesInPage(q);
					break;
				case eQType.NumericFloat:
					q = base.AddNumericQues(inQuesText, inParent, inRTL, (decimal)min, (decimal)max, outEntranceRule);
					q.ShowNumericPanel = true;
					q.mAllowFloat = true;
					EnsureOneQuesInPage(q);
					break;
				// Starts with a placeholder expression that returns 0.
				case eQType.Expression:
					q = base.AddExpressionQues(inQuesText, inParent, inRTL, "return 0;", false, outEntranceRule);
					break;
				default:
					break;
			}

			// UDFs are stored before the variable name is set.
			SetUDFs(q, udfs, inSurveyXMLHandler);

			Random random = new Random();
			// Provisional name of the chapter, a random number from 0 to 1999 and the text.
			// SetSpecialFields or AddQuesProduct may replace it.
			q.VariableName = inParent.Name + "_" + random.Next(2000) + q.mText;
			
			// -1 leaves the question's current setting; 1 means true and any other value false.
			// The same rule applies to navBack.
			decimal allowNull = misdecs[3];
			if (allowNull != (-1m))
				q.AllowNull = (allowNull == 1 ? true : false);
			
			decimal navBack = misdecs[4];
			if (navBack != (-1m))
				q.HideNavBack = (navBack == 1 ? true : false);

			if (missing != null && missing.Length > 0)
				q.MissingValue = missing;

			ArrayList validations = new ArrayList();

			// The condition compares the current answer with the answer of inValidateOnQuestion.
			if ( inValidateOnQuestion != null )
			{
					// addValidations and setStuff
				string invalidSumCondition = string.Format(kNotHigherThenCondition, (inValidateOnQuestion.mIdx + 1).ToString());
				string invalidSumMessage = string.Format(mResourceManager.GetString(ResMgr.eMessage.NotHigherThenConditionFormat), inValidateOnQuestion.mText);
				// Any non-null slot-0 text replaces the resource message, even an empty one.
				if (misRule != null) // missing rule message
					invalidSumMessage = misRule;
				validations.Add(new ValidateInfo.ValidateCondition(invalidSumCondition, invalidSumMessage));
			}

			// Needs a rule and non-empty message text; a rule without message text is ignored.
			if ( key != null && keyText != string.Empty )
				validations.Add(new ValidateInfo.ValidateCondition(key, keyText));

			// IDs are numbered 1 to n in the order added, and nextID is n + 1.
			if (validations.Count > 0)
			{
				ValidateInfo.ValidateCondition[] vcs = new ValidateInfo.ValidateCondition[validations.Count];
				for (int i=0; i < validations.Count; ++i)
				{
					vcs[i] = (ValidateInfo.ValidateCondition)validations[i];
					vcs[i].ID = i+1;
				}
				ValidateInfo vi = new ValidateInfo(vcs);
				vi.nextID = vcs.Length + 1;
				mCurrUL.SetValidation(q.mIdx, vi, true);
			}

			// SetTextReplacements runs first, so a date action start is set before
			// SetSpecialFields appends the line's own start action.
			SetTextReplacements(q);
			SetSpecialFields(inSurveyXMLHandler, inLineInfo, q, inMessageHandler);

			return q;
		}
		
		private string ParseRule(SurveyXMLHandler inSurveyXMLHandler, LineInfo inLineInfo, string inRule)
		{
			string retstring = inRule;

			if (!string.IsNullOrEmpty(retstring))
			{
				// Null or empty rules are returned unchanged.
				Match matchrule = mReg.Match(inRule);
				if (matchrule.Success)
				{
					List<string> results = new List<string>();
					string token = string.Empty;
					// All tokens are collected before any replacement, so the replacements do not
					// affect the matching.
					for (; matchrule.Success; matchrule = matchrule.NextMatch())
					{
						token = matchrule.Groups[1].Value;
						results.Add(token);
					}

					foreach (string result in results)
					{
						// Strips the leading "[@" and the trailing "]" of each token, so
						// a token of the form "[@Name]" yields the lookup name "Name".
						token = result.Substring(2, result.Length - 3);
						// Replace changes every occurrence of the token, so a token repeated in
						// the rule is replaced each time.
						int index = inSurveyXMLHandler.GetProductUDFIdxByName(token);
						if (index != -1)
							retstring = retstring.Replace(result, inLineInfo.UDFProductFields[index].ToString());
					}
				}
			}
			return retstring;
		}

		/// <summary>
		/// Every "Date" in the text becomes {0}, and the start action fills it with the current
		/// date in the resource date format.
		/// </summary>
		private void SetTextReplacements(Question ioQuestion)
		{
			if (ioQuestion.mText.IndexOf("Date") != -1)
			{
				// text replacements?
				ioQuestion.mText = ioQuestion.mText.Replace("Date",
					"{0}");
				mCurrUL.SetQuestionActionStart(ioQuestion.mIdx, 
					"SetTextFormat (CurrQues,DateTime.Now.ToString(\"" + mResourceManager.GetString (ResMgr.eMessage.DateFormat) + "\"));",
					true);
			}
		}

		/// <summary>
		/// Applies optional slots: 9 the variable name, 10 the short ID, 8 attachment files, 11 an
		/// appended start action and 12 an appended end action.
		/// </summary>
		private void SetSpecialFields(SurveyXMLHandler inSurveyXMLHandler, LineInfo inLineInfo, Question ioQuestion, ShowMessageHandler inMessageHandler)
		{
			string variableName = inLineInfo.MiscStringFields[9]; // VariableName
			if (variableName != null && variableName != String.Empty)
				ioQuestion.VariableName = variableName;

			string shortText = inLineInfo.MiscStringFields[10]; // shortText
			if (shortText != null && shortText != String.Empty)
				ioQuestion.ShortID = shortText;

			// Attachment
			string[] filenames;
			string filename = inLineInfo.MiscStringFields[8];
			if ( filename != null && filename != String.Empty )
			{
				// Paths are separated by ';'. Each existing file is registered through
				// AddAttachemnt, so its GUID is shared with other questions using the same file.
				filenames = filename.Split(';');
				List<string> attachmentIDs = new List<string>();
				for ( int i = 0; i < filenames.Length; ++i )
				{
					// Exceptions from the existence check, the registration or the handler are
					// swallowed, and the remaining files are still processed.
					try
					{
						if ( File.Exists ( filenames[i] ) )
							attachmentIDs.Add ( AddAttachemnt ( filenames[i] ) );
						else
							inMessageHandler ("*************Error finding file: " + filenames[i]);
					}
					catch
					{}
				}
				// The question keeps a ';'-joined GUID list and is left unchanged when no file was
				// found.
				if ( attachmentIDs.Count > 0 )
					ioQuestion.Attachments = string.Join ( ";", attachmentIDs.ToArray() );
			}

			// Action Start
			string actionstart = inLineInfo.MiscStringFields[11]; // actionStart
			string temp;
			if (actionstart != null && actionstart != string.Empty)
			{
				// The custom start action goes after any existing action, such as the date
				// formatting.
				actionstart = ParseRule(inSurveyXMLHandler, inLineInfo, actionstart);
				// Starting from null and using += turns a null existing action into an empty
				// prefix.
				temp = null;
				temp += mCurrUL.GetQuestionActionStart(ioQuestion.mIdx);
				temp += actionstart;
				mCurrUL.SetQuestionActionStart(ioQuestion.mIdx, temp, true);
			}

			// Action END
			string actionEnd = inLineInfo.MiscStringFields[12]; // actionEnd
			// Same append rule as the start action, applied to the end action.
			if (actionEnd != null && actionEnd != string.Empty)
			{
				actionEnd = ParseRule(inSurveyXMLHandler, inLineInfo, actionEnd);
				temp = null;
				temp += mCurrUL.GetQuestionActionEnd(ioQuestion.mIdx);
				temp += actionEnd;
				mCurrUL.SetQuestionActionEnd(ioQuestion.mIdx, temp, true);
			}
		}

		/// <summary>
		/// Builds a location end question. After the last one it adds a check question that jumps
		/// based on inIsJumpToEndExpressionQuestion's answer: "0" back to the locations question,
		/// "1" to the end of the survey, otherwise to the locations question.
		/// </summary>
		public Question AddQuesLocationQuestionEnd(string inQuesText, Chapter inParent,
			Question inStartSurveyQuestion, Question inLocationsQuestion,
			Question inValidateOnQuestion, bool inFirst, bool inLast,
			Question inIsJumpToEndExpressionQuestion, Question inEndSurveyQuestion, bool inRTL, SurveyXMLHandler inSurveyXMLHandler, LineInfo inLineInfo, ShowMessageHandler inMessageHandler)
		{
			Question ques = AddQuesVariableQuestion(inQuesText, inParent, inValidateOnQuestion, inRTL, inSurveyXMLHandler, inLineInfo, inMessageHandler);
   
			if (inLast)
			{
				JumpInfo.JumpCondition[] conds = new JumpInfo.JumpCondition[2];
				// For example, an expression question at mIdx 7 gives Answer(8) == "0".
				string cond = @"Answer({0}) == ""{1}""";
				conds[0] = new JumpInfo.JumpCondition(string.Format(cond, (inIsJumpToEndExpressionQuestion.mIdx + 1), 0),
					 eJumpQuestionResult.ejqrIndex, inLocationsQuestion.mIdx + 1);
				conds[1] = new JumpInfo.JumpCondition(string.Format(cond, (inIsJumpToEndExpressionQuestion.mIdx + 1), 1),
					 eJumpQuestionResult.ejqrIndex, inEndSurveyQuestion.mIdx + 1);
				
				// Short expression question with an empty expression and no entrance rule; it
				// exists only to carry the jump.
				Question checkQuestion = base.AddExpressionQues(mResourceManager.GetString(ResMgr.eMessage.EndStartQuestions),
					inParent, inRTL, string.Empty, true, null);
				mCurrUL.SetJump(checkQuestion.mIdx, new JumpInfo(conds,
					eJumpQuestionResult.ejqrIndex, inLocationsQuestion.mIdx + 1), true);
			}
			
			return ques;
		}

		/// <summary>
		/// Builds a starting question. The first one becomes the target of the start question and
		/// of each product list's return option. After the last one, a check question leads to the
		/// locations question.
		/// </summary>
		public Question AddQuesVariableQuestionStart(string inQuesText, Chapter inParent,
			Question inStartSurveyQuestion, Question inLocationsQuestion,
			Question inValidateOnQuestion, bool inFirst, bool inLast,
			List<Question> inProductListQuestions, bool inRTL, SurveyXMLHandler inSurveyXMLHandler, LineInfo inLineInfo, ShowMessageHandler inMessageHandler)
		{
			Question ques = AddQuesVariableQuestion(inQuesText, inParent, inValidateOnQuestion, inRTL, inSurveyXMLHandler, inLineInfo, inMessageHandler);

			if (inLast)
			{
				Question checkQuestion = base.AddExpressionQues(mResourceManager.GetString(ResMgr.eMessage.EndStartQuestions),
					inParent, inRTL, string.Empty, true, null);
				mCurrUL.SetJump(checkQuestion.mIdx,
					new JumpInfo(new JumpInfo.JumpCondition[0], eJumpQuestionResult.ejqrIndex, inLocationsQuestion.mIdx + 1), true);
			}

			if (inFirst)
			{
				mCurrUL.SetJump(inStartSurveyQuestion.mIdx, 
					new JumpInfo(new JumpInfo.JumpCondition [0], eJumpQuestionResult.ejqrIndex, ques.mIdx + 1), true);

				// Each list must have been built with the return option, because condition slot 2
				// is overwritten with a jump to this first starting question.
				foreach (Question q in inProductListQuestions)
				{
					JumpInfo jumpinfo = mCurrUL.GetJump(q.mIdx);
					jumpinfo.conditions[2] = new JumpInfo.JumpCondition("Answer (CurrQues) == 3",
						eJumpQuestionResult.ejqrIndex, ques.mIdx + 1);
					mCurrUL.SetJump(q.mIdx, jumpinfo, true);
				}
			}

			return ques;
		}

		/// <summary>
		/// Builds an end-of-survey question. The first one becomes the end question's target, and
		/// the last one jumps to the submit question.
		/// </summary>
		public Question AddQuesVariableQuestionEnd(string inQuesText, Chapter inParent,
			Question inEndSurveyQuestion, Question inSubmitQuestion, Question inLocationsQuestion,
			Question inValidateOnQuestion, bool inFirst, bool inLast,
			bool inRTL, SurveyXMLHandler inSurveyXMLHandler, LineInfo inLineInfo, ShowMessageHandler inMessageHandler)
		{
			Question ques = AddQuesVariableQuestion(inQuesText, inParent, inValidateOnQuestion, inRTL, inSurveyXMLHandler, inLineInfo, inMessageHandler);
			if (inLast)
			{
				mCurrUL.SetJump(ques.mIdx,
					new JumpInfo(new JumpInfo.JumpCondition[0], eJumpQuestionResult.ejqrIndex,
					inSubmitQuestion.mIdx + 1),
					true);
			}

			if (inFirst)
			{
				mCurrUL.SetJump(inEndSurveyQuestion.mIdx,
					new JumpInfo(new JumpInfo.JumpCondition[0], eJumpQuestionResult.ejqrIndex, ques.mIdx + 1), true);
			}

			return ques;
		}

		/// <summary>
		/// Builds an expression question that returns 1 unless a linked question rules it out, and
		/// places it between the submit step and the final submit. Linked questions in
		/// inListOfAvailabiltyQuestionIDs zero the result when unanswered. The others zero it when
		/// answered, per iteration if iterations are on.
		/// </summary>
		public Question AddQuesAvailabilityExpression(string inQuesText, 
			Chapter inParent, Question[] inLinkedQuestions, Question inSubmitQuestion,
			bool inFirst, bool inLast, 
			bool inRTL, SurveyXMLHandler inSurveyXMLHandler, LineInfo inLineInfo, 
			ShowMessageHandler inMessageHandler, List<int> inListOfAvailabiltyQuestionIDs)
		{
			decimal[] udfs = inLineInfo.UDFProductFields;
			// Slot 2 is passed as the entrance rule without ParseRule, unlike in
			// AddQuesVariableQuestion.
			string misRule	= inLineInfo.MiscStringFields [ 2 ]; // availibility rule
			string key		= inLineInfo.MiscStringFields[5];
			string keyText	= inLineInfo.MiscStringFields[6];

			string availabilityExpression = string.Empty;
			string inner = string.Empty;
			// For example, question mIdx 4 (plain) and mIdx 7 (listed) add "if (Answer(5) > 0)
			// retVal = 0;" and "if (Answer(8) == 0) retVal = 0;".
			foreach (Question nextQuestion in inLinkedQuestions)
			{
				if (inListOfAvailabiltyQuestionIDs.Contains(nextQuestion.ID))
				{
					inner += string.Format(kAvailabilityExpressionInnerForExpression, (nextQuestion.mIdx + 1).ToString());
				}
				else if (inSurveyXMLHandler.UseIterations)
				{
					// The iteration loop checks iterations 1 to Locations.Length and stops once
					// retVal becomes 0.
					inner += string.Format(kAvailabilityExpressionInnerIter,
													 (nextQuestion.mIdx + 1).ToString(),
													 inSurveyXMLHandler.Locations.Length.ToString());
				}
				else
				{
					inner += string.Format(kAvailabilityExpressionInner,
													 (nextQuestion.mIdx + 1).ToString());
				}
			}

			string expression = string.Format(kAvailabilityExpression, inner);

			Question retVal = base.AddExpressionQues(inQuesText, inParent, inRTL, expression, false, misRule);
			retVal.QuesStartsANewPage = true;

			SetUDFs(retVal, udfs, inSurveyXMLHandler);

			// The last availability question submits the survey.
			if (inLast)
			{
				mCurrUL.SetJump(
					retVal.mIdx,
					new JumpInfo(
						new JumpInfo.JumpCondition[0],
						eJumpQuestionResult.ejqrSubmit,
						-1),
					true);
			}

			// The first one becomes the submit question's next step.
			if ( inFirst )
			{
				mCurrUL.SetJump(inSubmitQuestion.mIdx,
					new JumpInfo(new JumpInfo.JumpCondition[0], eJumpQuestionResult.ejqrIndex,
					retVal.mIdx + 1), true);
			}
				

			// The rule in slot 5 is used without ParseRule, and its message comes from slot 6.
			if ( key != null && key != string.Empty )
			{
				ValidateInfo.ValidateCondition[] vcs = new ValidateInfo.ValidateCondition[1];
				vcs[0] = new ValidateInfo.ValidateCondition(key, keyText);
				vcs[0].ID = 1;
				ValidateInfo vi = new ValidateInfo(vcs);
				vi.nextID = 2;
				mCurrUL.SetValidation(retVal.mIdx, vi, true);
			}

			return retVal;

		}

		/// <summary>
		/// Adds a chapter whose start action sets the given expression question's answer to "1";
		/// for example, mIdx 9 gives SetAnswer (10,"1").
		/// </summary>
		public Chapter AddChapterProducts(string inChapterText, Chapter inParent, Question inChapterExpression, bool inRTL)
		{
			Chapter newChapter = base.AddChapter(inChapterText, inParent, inRTL);
			string actionStart = string.Format("SetAnswer ({0},\"1\")", (inChapterExpression.mIdx + 1).ToString());
			mCurrUL.SetChapterActionStart(newChapter.ID, actionStart, true);
			return newChapter;
		}

		/// <summary>
		/// Creates a nullable decimal question descriptor for every network and standard product
		/// field name that does not exist yet, and sends only the new ones to the UDF manager.
		/// outErrorString lists duplicate and skipped names, one per line.
		/// </summary>
		public void CreateStandardUdfs(Guid inSurvey, out string outErrorString)
		{
			StringBuilder errors = new StringBuilder();
			Hashtable existingDescriptors = new Hashtable();

			// Duplicate existing names keep the first descriptor and are only reported.
			foreach (UDFDescriptor descr in mCurrUDFs.QuestionDescriptors)
			{
				if (!existingDescriptors.Contains(descr.Name))
					existingDescriptors.Add(descr.Name, descr);
				else
					errors.AppendFormat("Duplicate UDF name: {0}\r\n", descr.Name);
			}

			ArrayList newDescriptors = new ArrayList();
			string udfName = string.Empty;

			//Network UDFs
			for (int i = 0; i < (int)eUDFNetworkFields.enfLast; i++)
			{
				udfName = ((eUDFNetworkFields)i).ToString();
				// New names are added to the lookup table, so a name shared by both enums is
				// created once.
				if (!existingDescriptors.Contains(udfName))
				{
					UDFDescriptor newDescr = UDFDescriptor.CreateSurveyDescriptor(inSurvey);
					newDescr.Nullable = true;
					newDescr.FieldType = eUDFFieldType.Question;
					newDescr.Name = udfName;
					newDescr.ValueType = eUDFValueType.Decimal;
					newDescriptors.Add(newDescr);
					existingDescriptors.Add(udfName, newDescr);
				}
				else
				{
					errors.AppendFormat("Skipped over UDF name: {0}\r\n", udfName);
				}
			}

			// product UDFs
			for (int i = 0; i < (int)eUDFProductFields.eafLast; i++)
			{
				udfName = ((eUDFProductFields)i).ToString();
				if (!existingDescriptors.Contains(udfName))
				{
					UDFDescriptor newDescr = UDFDescriptor.CreateSurveyDescriptor(inSurvey);
					newDescr.Nullable = true;
					newDescr.FieldType = eUDFFieldType.Question;
					newDescr.Name = udfName;
					newDescr.ValueType = eUDFValueType.Decimal;
					newDescriptors.Add(newDescr);
					existingDescriptors.Add(udfName, newDescr);
				}
				else
				{
					errors.AppendFormat("Skipped over UDF name: {0}\r\n", udfName);
				}
			}

			// Called even when nothing is new, with an empty array.
			mUDFManager.SetUDF((UDFDescriptor[])newDescriptors.ToArray(typeof(UDFDescriptor)));
			outErrorString = errors.ToString();
		}

		/// <summary>
		/// Creates descriptors for per-location iteration UDFs and user product UDFs. The names are
		/// the ones SetIterationUDFs and SetUDFs look up.
		/// </summary>
		public void CreateUserUdfs(bool inHasIterations, Guid inSurvey, ProductUDF[] inProductUDFs, LocationInfo[] inLocationData, out string outErrorString)
		{
			StringBuilder errors = new StringBuilder();
			Hashtable existingDescriptors = new Hashtable();

			foreach (UDFDescriptor descr in mCurrUDFs.QuestionDescriptors)
			{
				if (!existingDescriptors.Contains(descr.Name))
					existingDescriptors.Add(descr.Name, descr);
				else
					errors.AppendFormat("Duplicate UDF name: {0}\r\n", descr.Name);
			}

			List<UDFDescriptor> newDescriptors = new List<UDFDescriptor>();
			string udfName = string.Empty;
			UDFDescriptor newDescr;

			//location per iteration
			if (inHasIterations)
			{
				// One "eudfLocation_<LocationID>" descriptor per location.
				foreach (LocationInfo location in inLocationData)
				{
					newDescr = UDFDescriptor.CreateSurveyDescriptor(inSurvey);
					newDescr.Nullable = true;
					newDescr.FieldType = eUDFFieldType.Question;
					newDescr.Name = eUDFProductFields.eudfLocation.ToString() + "_" + location.LocationID.ToString();
					newDescr.ValueType = eUDFValueType.Decimal;
					if (!existingDescriptors.ContainsKey(newDescr.Name))
					{
						newDescriptors.Add(newDescr);
						existingDescriptors.Add(newDescr.Name, newDescr);
					}
					else
					{
						errors.AppendFormat("Skipped over UDF name: {0}\r\n", newDescr.Name);
					}
				}
			}

			// product UDFs
			for (int i = 0; i < inProductUDFs.Length; i++)
			{
				// A descriptor is built before the existence check and is discarded when the name
				// already exists.
				udfName = inProductUDFs[i].Name;
				newDescr = UDFDescriptor.CreateSurveyDescriptor(inSurvey);
				newDescr.Nullable = true;
				newDescr.FieldType = eUDFFieldType.Question;
				newDescr.Name = udfName;
				newDescr.ValueType = eUDFValueType.Decimal;
				if (!existingDescriptors.ContainsKey(udfName))
				{
					newDescriptors.Add(newDescr);
					existingDescriptors.Add(udfName, newDescr);
				}
				else
				{
					errors.AppendFormat("Skipped over UDF name: {0}\r\n", udfName);
				}

				// Iterated product UDFs also get "<Name>_<LocationID>" descriptors, one for each
				// location.
				if (inProductUDFs[i].HasIterations)
				{
					foreach (LocationInfo location in inLocationData)
					{
						newDescr = UDFDescriptor.CreateSurveyDescriptor(inSurvey);
						newDescr.Nullable = true;
						newDescr.FieldType = eUDFFieldType.Question;
						newDescr.Name = udfName + "_" + location.LocationID.ToString();
						newDescr.ValueType = eUDFValueType.Decimal;
						if (!existingDescriptors.ContainsKey(newDescr.Name))
						{
							newDescriptors.Add(newDescr);
							existingDescriptors.Add(newDescr.Name, newDescr);
						}
						else
						{
							errors.AppendFormat("Skipped over UDF name: {0}\r\n", udfName);
						}
					}
				}
			}

			// Only the descriptors created in this call are sent; existing ones are left as they
			// are.
			mUDFManager.SetUDF(newDescriptors.ToArray());
			outErrorString = errors.ToString();
		}
	}
}
