/*
 * Runs a survey's scripted logic by loading one script text into a script engine and calling its
 * functions by name when the survey reaches questions, chapters, buckets, list sources, custom
 * actions and form events. The constructor sorts the deserialised handler records into per-kind
 * lookup tables, keyed by a string such as a question index or snippet ID. Init must run first: it
 * evaluates the whole script so its functions exist in the shared scope, and it attaches the
 * survey used for error reports. Each public entry point finds its handler record and sets the
 * current question index or chapter ID on the host object. It then calls the script function
 * through CallFunction, which turns script failures into reports and null results, and resets the
 * index or ID to -1 afterwards.
 */
using System;
using System.Collections.Generic;

using SurveyToGo.UserLogic.Impl;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.Pocket
{
	public class JSUserLogic : IUserLogic
	{
		/// <summary>
		/// Lets the script engine turn script values into DVar arguments when a script calls a host
		/// method that expects a DVar or a subclass of it.
		/// </summary>
		class ConvertMasterImpl : EcmaScript.NET.Types.Cli.IConvertMaster
		{
			/// <summary>
			/// One shared instance; the constructor registers it with the engine's static
			/// SetConvertMaster, so every JSUserLogic installs the same converter.
			/// </summary>
			static ConvertMasterImpl sInstnace = new ConvertMasterImpl();
			public static ConvertMasterImpl Instance { get { return sInstnace; } }

			/// <summary>
			/// Reports a conversion as possible only for a non-null value, a DVar target type and a
			/// non-null DVar.Create result, so the value is converted once here as a test and again
			/// in Convert.
			/// </summary>
			public bool CanDoConversion(object fromObj, Type to)
			{
				bool res = false;
				if (fromObj != null && (to == typeof(SurveyToGo.UserLogic.Interfaces.DVar) || to.IsSubclassOf(typeof(SurveyToGo.UserLogic.Interfaces.DVar))))
				{
					DVar conv = DVar.Create(fromObj);
					res = conv != null;
				}

				return res;
			}

			/// <summary>
			/// Returns null for any target that is not DVar or derived from it; for a DVar target
			/// the result is whatever DVar.Create makes of the value.
			/// </summary>
			public object Convert(Type desiredType, object value)
			{
				object res = null;
				if (desiredType == typeof(SurveyToGo.UserLogic.Interfaces.DVar) || desiredType.IsSubclassOf(typeof(SurveyToGo.UserLogic.Interfaces.DVar)))
				{
					res = DVar.Create(value);
				}

				return res;
			}
		}

        /// <summary>
        /// Turns the serialised user-logic string into UserLogicContents, which supplies the
        /// handler records and the script source for the new instance.
        /// </summary>
        public static IUserLogic CreateUserLogic(Guid inSurveyID, int inSurveyVersion, string inULSource)
		{
			UserLogicContents ulc;
			Lorbenix.GenericLib.GenSerializer.DeSerializeObjectFromString(inULSource, out ulc);
			return new JSUserLogic(ulc);
		}
		/// <summary>
		/// Handler records from the contents; each is also filed into one of the three lookup
		/// tables below.
		/// </summary>
		private HData[] mDatas;
		/// <summary>
		/// Full script text, evaluated once in Init to define the functions that the handler
		/// records name.
		/// </summary>
		private string mSource;
		private Dictionary<string, bool> mMissingFuncs = new Dictionary<string, bool>();
		/// <summary>
		/// Global script scope that wraps mImpl, so script code can reach the host object's members
		/// as globals.
		/// </summary>
		private EcmaScript.NET.ScriptableObject mScope;
		/// <summary>
		/// Host object shared with the script; the index and ID setters on it tell the running
		/// script which question or chapter it serves.
		/// </summary>
		private JSUserLogicImpl mImpl;

		//HData[QuesIdx]
		private Dictionary<string, HData>[] mQuestionTable;
		//HData[ChapterID]
		private Dictionary<string, HData>[] mChapterTable;
		//HData[eSnippetType]
		private Dictionary<string, HData>[] mCodeSnippetsTable;

		/// <summary>
		/// Stays null until Init; while it is null, CallFunction and the custom action and quota
		/// paths drop their error reports silently.
		/// </summary>
		private IUserLogicSurveyInterface mSurvey = null;
		
		private JSUserLogic(UserLogicContents inULContents)
		{
			mDatas = inULContents.Items;
			mSource = inULContents.Source;
			// The converter must be registered before the script scope is built, so that
			// conversions made during later script calls find it.
			EcmaScript.NET.Types.Cli.CliObject.SetConvertMaster(ConvertMasterImpl.Instance);
			mImpl = new JSUserLogicImpl();
			mScope = new EcmaScript.NET.Types.Cli.CliObject(mImpl, typeof(JSUserLogicImpl), true);


			// One dictionary per sub-handler kind, indexed by the enum value cast to int; Count
			// sizes the array and is not a valid index.
			mQuestionTable = new Dictionary<string, HData>[(int)eQuestionHandlerType.Count];
			for (int i = 0; i < (int)eQuestionHandlerType.Count; ++i)
			{
				mQuestionTable[i] = new Dictionary<string, HData>();
			}
			mChapterTable = new Dictionary<string, HData>[(int)eChapterHandlerType.Count];
			for (int i = 0; i < (int)eChapterHandlerType.Count; ++i)
			{
				mChapterTable[i] = new Dictionary<string, HData>();
			}
			mCodeSnippetsTable = new Dictionary<string, HData>[(int)eSnippetType.Count];
			for (int i = 0; i < (int)eSnippetType.Count; ++i)
			{
				mCodeSnippetsTable[i] = new Dictionary<string, HData>();
			}
			for (int i = 0; i < mDatas.Length; ++i)
			{
				HData d = mDatas[i];
				// Fix runs before the record's type fields and Key are read, so those reads see
				// the fixed values.
				d.Fix();
				// Records whose HTp is none of the three cases are not put in any table and cannot
				// be found by GetHandlerData.
				switch (d.HTp)
				{
					case eHandlerType.Question:
						// Dictionary.Add throws on a repeated key, so two records with the same
						// sub-type and key make the constructor fail.
						mQuestionTable[(int)d.QTp].Add(d.Key, d);
						break;
					case eHandlerType.Chapter:
						mChapterTable[(int)d.CTp].Add(d.Key, d);
						break;
					case eHandlerType.CodeSnippet:
						mCodeSnippetsTable[(int)d.STp].Add(d.Key, d);
						break;
				}
			}

		}


		#region IUserLogic Members

		/// <summary>
		/// Gives callers the same host object that the script sees through mScope.
		/// </summary>
		public IUserAccessiable GetUA()
		{
			return this.mImpl;
		}
		/// <summary>
		/// The order matters: mImpl gets the survey first, the standard script objects are
		/// installed, the whole source is evaluated to define its functions, and then
		/// JSDBLInitAllScript runs. Exceptions from evaluating the source are not caught here; when
		/// the method returns, it returns true.
		/// </summary>
		public bool Init(IUserLogicSurveyInterface inSurvey)
		{
			mImpl.Init(inSurvey);
			mSurvey = inSurvey;

			using (EcmaScript.NET.Context cx = EcmaScript.NET.Context.Enter())
			{
				cx.InitStandardObjects(mScope);
				cx.EvaluateString(mScope, mSource, "ulscript", 1, null);
				// The function is not optional, so if the script does not define it, the survey
				// receives a "missing" report because mSurvey was set just above.
				this.CallFunction("JSDBLInitAllScript", false);
			}
			return true;
		}

		#region CallFunction

		/// <summary>
		/// Looks the name up in mScope and calls it with the scope as both its scope and this,
		/// passing inParams as script arguments. The result is null when the name is not a function
		/// or when the call throws. A missing function is reported unless inOptional is true, and a
		/// thrown error is reported only while a survey is attached. Callers that unbox the result
		/// therefore see null as a failure.
		/// </summary>
		object CallFunction(String inFunctionName, bool inOptional, params object[] inParams)
		{
			object res = null;
			try
			{
				// A context is entered for each call and disposed on exit, so this also works when
				// it is called from Init's own context.
				using (EcmaScript.NET.Context cx = EcmaScript.NET.Context.Enter())
				{
					object fobj = mScope.Get(inFunctionName, mScope);
					EcmaScript.NET.IFunction f = fobj as EcmaScript.NET.IFunction;
					if (f != null)
					{
						res = f.Call(cx, mScope, mScope, inParams);
					}
					else
					{
						if (!inOptional && mSurvey != null)
						{
							mSurvey.ReportError(String.Format("Function {0} is missing!", inFunctionName));
						}
					}
				}

			}
			catch (Exception exc)
			{
				if (mSurvey != null)
				{
					mSurvey.ReportError(String.Format("Error in function: {0} [{1}]", inFunctionName, exc.Message));
				}
			}
			return res;
		}
		#endregion // CallFunction

		public void StartSurvey()
		{
			try
			{
				this.CallFunction("StartSurvey", true);
			}
			catch
			{
			}
		}


        /// <summary>
        /// Returns Error when no handler exists or the call fails. A script error makes
        /// CallFunction return null, and unboxing that null to bool throws, which lands the
        /// exception text in outError. For example, a handler that returns true gives
        /// QuestionRequired.
        /// </summary>
        public eEnterQuestionResult EnterQuestion(int inQuestionIdx, out String outError)
		{
			outError = String.Empty;
            eEnterQuestionResult res = eEnterQuestionResult.Error;

            HData hd = GetHandlerData(eHandlerType.Question, eQuestionHandlerType.EnterQuestion, inQuestionIdx.ToString());
			if (hd != null)
			{
				try
				{
					mImpl.SetQuesIdx(inQuestionIdx);
					bool ret = (bool)CallFunction(hd.Name, false);
                    res = ret ? eEnterQuestionResult.QuestionRequired : eEnterQuestionResult.QuestionNotRequired;
				}
				catch (Exception exc)
				{
					outError = exc.ToString();
				}
				// Resetting to -1 keeps the next script call from seeing this question's index.
				mImpl.SetQuesIdx(-1);
			}
			return res;
		}



		#region GetQuestionDependencies
        /// <summary>
        /// Maps the dependency kind to the matching question handler kind. An unmatched kind leaves
        /// Count, which is one past the last table, and the lookup then throws
        /// IndexOutOfRangeException.
        /// </summary>
        public IDependencies GetQuestionDependencies(int inQuestionIdx, eQuestionDependencyType inType)
		{
			IDependencies res = null;
			eQuestionHandlerType eht = eQuestionHandlerType.Count;
			switch (inType)
			{
                case eQuestionDependencyType.EnterQuestion:
					eht = eQuestionHandlerType.EnterQuestion;
					break;
                case eQuestionDependencyType.JumpQuestion:
					eht = eQuestionHandlerType.JumpQuestion;
					break;
                case eQuestionDependencyType.Validate:
					eht = eQuestionHandlerType.Validate;
					break;
                case eQuestionDependencyType.Calc:
					eht = eQuestionHandlerType.Calc;
					break;
                case eQuestionDependencyType.Start:
					eht = eQuestionHandlerType.Start;
					break;
                case eQuestionDependencyType.End:
					eht = eQuestionHandlerType.End;
					break;
			}
			HData hd = GetHandlerData(eHandlerType.Question, eht, inQuestionIdx.ToString());
			if (hd != null)
			{
				// The dependencies are the question and chapter lists stored on the handler
				// record.
				res = new DependenciesImpl(hd.QDep, hd.CDep);
			}
			return res;
		}
		#endregion //GetQuestionDependencies

		#region Question Jump (Custom and Original)

        /// <summary>
        /// Tries two handlers in turn. The first is a jump handler filed under a fixed key and used
        /// for any question. If it is missing, throws, or sets an Error result, the question's own
        /// jump handler is tried. Both scripts fill a JumpRetVal instead of returning a value, and
        /// res stays Error when neither handler exists.
        /// </summary>
        public eJumpQuestionResult JumpQuestion(int inQuestionIdx, out int outIdx)
		{
			outIdx = 0;
            eJumpQuestionResult res = eJumpQuestionResult.Error;
			bool hasCustomJump = false;
			HData hd;

			//if we have the explicit JS jump function we will run it
			hd = GetHandlerData(eHandlerType.Question, eQuestionHandlerType.JumpQuestion, (-1977).ToString());
			if (hd != null)
			{
				try
				{
					JumpRetVal jRet = new JumpRetVal();
					mImpl.SetQuesIdx(inQuestionIdx);
					CallFunction(hd.Name, false, jRet);
                    // Casts the int that the script stored to the result enum; the field is 0 if
                    // the script never set it.
                    res = (eJumpQuestionResult)jRet.retVal;
                    if (res != eJumpQuestionResult.Error)
					{
						outIdx = jRet.outIdx;
                        // The fixed-key handler reports 1-based positions: a script value of 5
                        // becomes index 4, and 0 or any negative value becomes -1.
                        outIdx = jRet.outIdx > 0 ? jRet.outIdx - 1 : -1; // we are sending index [1..x] but need to convert it to [0..x-1]
						hasCustomJump = true;
					}
				}
				catch (Exception)
				{
					;
				}
				mImpl.SetQuesIdx(-1);
			}


			//if no custom jump was done, we will check the original API custom jump script
			if (!hasCustomJump)
			{
				hd = GetHandlerData(eHandlerType.Question, eQuestionHandlerType.JumpQuestion, inQuestionIdx.ToString());
				if (hd != null)
				{
					try
					{
						JumpRetVal jRet = new JumpRetVal();
						mImpl.SetQuesIdx(inQuestionIdx);
						CallFunction(hd.Name, false, jRet);
                        res = (eJumpQuestionResult)jRet.retVal;
                        if (res != eJumpQuestionResult.Error)
						{
							// The per-question handler's outIdx is passed through unchanged, with
							// no 1-based shift.
							outIdx = jRet.outIdx;
						}
					}
					catch (Exception)
					{
						;
					}
					mImpl.SetQuesIdx(-1);
				}
			}
			return res;
		}

		/// <summary>
		/// Mutable holder passed into the script, so the script can set both fields through the
		/// engine's binding to host objects; both fields start at 0.
		/// </summary>
		class JumpRetVal
		{
			public int retVal = 0;
			public int outIdx = 0;
		}
		#endregion //Question Jump (Custom and Original)

		#region GetJumpOptions
		/// <summary>
		/// Reads only the per-question jump handler; its stored question, chapter and other jump
		/// targets describe where the jump may lead.
		/// </summary>
		public IDestinationOptions GetJumpOptions(int inQuestionIdx)
		{
			IDestinationOptions res = null;
			HData hd = GetHandlerData(eHandlerType.Question, eQuestionHandlerType.JumpQuestion, inQuestionIdx.ToString());

			if (hd != null)
			{
				res = new DestinationOptionsImpl(hd.QJmp, hd.CJmp, hd.OJmp);
			}

			return res;
		}
		#endregion //GetJumpOptions


		#region ValidateQuestion

		public bool ValidateQuestion(int inQuestionIdx, out int outID, out string outMessage)
		{
			outID = -1;
			outMessage = string.Empty;
			// With no validation handler the question passes.
			bool res = true;

			HData hd = GetHandlerData(eHandlerType.Question, eQuestionHandlerType.Validate, inQuestionIdx.ToString());
			if (hd != null)
			{
				try
				{
					ValidateRetVal vRet = new ValidateRetVal();
					mImpl.SetQuesIdx(inQuestionIdx);
					CallFunction(hd.Name, false, vRet);
					// ValidateRetVal.retVal starts false, so a script that never sets it, or a
					// call that failed inside CallFunction, fails validation with outID 0 and a
					// null message.
					res = vRet.retVal;
					if (!res)
					{
						outID = vRet.outID;
						outMessage = vRet.outMessage;
					}
				}
				catch (Exception)
				{
					;
				}
				mImpl.SetQuesIdx(-1);
			}
			return res;
		}

		class ValidateRetVal
		{
			public bool retVal = false;
			public int outID = 0;
			public string outMessage = null;
		}
		#endregion ValidateQuestion

		#region CalcQuestionExpression

		/// <summary>
		/// Unlike EnterQuestion, this sets the question index before looking for a handler and
		/// resets it even when none exists. It never returns null: a missing handler or a null
		/// script result yields DVar.Create().
		/// </summary>
		public DVar CalcQuestionExpression(int inQuestionIdx, out bool outSuccessful, out string outError)
		{
			DVar res = null;
			outSuccessful = true;
			outError = String.Empty;
			mImpl.SetQuesIdx(inQuestionIdx);
			try
			{
				HData hd = GetHandlerData(eHandlerType.Question, eQuestionHandlerType.Calc, inQuestionIdx.ToString());
				if (hd != null)
				{
					object retVal = this.CallFunction(hd.Name, false);

					if (retVal != null)
					{
						// Wrapped host objects are unwrapped first, so the DVar is built from the
						// underlying value instead of the wrapper.
						if (retVal is EcmaScript.NET.Types.Cli.CliObject)
						{
							EcmaScript.NET.Types.Cli.CliObject clio = (EcmaScript.NET.Types.Cli.CliObject)retVal;
							res = DVar.Create(clio.Unwrap());
						}
						else
						{
							res = DVar.Create(retVal);
						}
					}
				}
			}
			catch (Exception exc)
			{
				outError = exc.ToString();
				outSuccessful = false;
			}
			mImpl.SetQuesIdx(-1);
			if (res == null)
			{
				res = DVar.Create();
			}
			return res;
		}
		#endregion CalcQuestionExpression


		#region StartQuestion
		/// <summary>
		/// Runs the question's start handler if one exists; a missing handler is not an error and
		/// leaves outError empty.
		/// </summary>
		public void StartQuestion(int inQuestionIdx, out String outError)
		{
			outError = String.Empty;
			mImpl.SetQuesIdx(inQuestionIdx);
			try
			{
				HData hd = GetHandlerData(eHandlerType.Question, eQuestionHandlerType.Start, inQuestionIdx.ToString());
				if (hd != null)
				{
					CallFunction(hd.Name, false);
				}
			}
			catch (Exception exc)
			{
				outError = exc.ToString();
			}
			mImpl.SetQuesIdx(-1);
		}
		#endregion //StartQuestion


		#region EndQuestion
		public void EndQuestion(int inQuestionIdx, out String outError)
		{
			outError = String.Empty;
			mImpl.SetQuesIdx(inQuestionIdx);
			try
			{
				HData hd = GetHandlerData(eHandlerType.Question, eQuestionHandlerType.End, inQuestionIdx.ToString());
				if (hd != null)
				{
					CallFunction(hd.Name, false);
				}
			}
			catch (Exception exc)
			{
				outError = exc.ToString();
			}
			mImpl.SetQuesIdx(-1);
		}
		#endregion //EndQuestion

		#region Bucket
		#region CalcBucket
		/// <summary>
		/// Passes the bucket ID to the script and converts the result to an integer through DVar.
		/// It returns -1 when no handler exists, when the conversion gives null, or when an
		/// exception is thrown.
		/// </summary>
		public int CalcBucket(int inBucketID)
		{
			int res = -1;
			try
			{
				HData hd = GetHandlerData(eHandlerType.CodeSnippet, eSnippetType.Bucket, inBucketID.ToString());
				if (hd != null)
				{
					DVar dVal =DVar.Create(CallFunction(hd.Name, false, inBucketID));						
					DVar dIntVal = dVal.GetAsType(DVar.eVT.Integer);
					if (dIntVal != null)
					{
						res = (int)dIntVal;
					}

				}
			}
			catch (Exception exc)
			{
				exc.ToString();
			}
			return res;
		}
		#endregion //CalcBucket

		#region GetBuckets
		/// <summary>
		/// Bucket IDs are the table keys parsed back to int, so a key that is not numeric throws
		/// FormatException; the order follows the dictionary's enumeration.
		/// </summary>
		public int[] GetBuckets()
		{
			List<int> res = new List<int>();
			foreach (String key in mCodeSnippetsTable[(int)eSnippetType.Bucket].Keys)
			{
				res.Add(Int32.Parse(key));
			}
			return res.ToArray();
		}
		#endregion // GetBuckets


		public IDependencies GetBucketDependencies(int inBucketID)
		{
			IDependencies res = null;
			HData hd = GetHandlerData(eHandlerType.CodeSnippet, eSnippetType.Bucket, inBucketID.ToString());

			if (hd != null)
			{
				res = new DependenciesImpl(hd.QDep, hd.CDep);
			}

			return res;
		}
		#endregion

		#region TextReplacement

		/// <summary>
		/// Text replacement handlers are keyed by the ID string itself, with no number conversion.
		/// </summary>
		public IDependencies GetTextReplacementDependencies(String inTextReplacemnetID)
		{
			IDependencies res = null;
			HData hd = GetHandlerData(eHandlerType.CodeSnippet, eSnippetType.TextReplacement, inTextReplacemnetID); 

			if (hd != null)
			{
				res = new DependenciesImpl(hd.QDep, hd.CDep);
			}

			return res;
		}

		public String GetTextReplacement(String inTextReplacemnetID, int inIteratorIdx)
		{
			String res = String.Empty;
			try
			{
				HData hd = GetHandlerData(eHandlerType.CodeSnippet, eSnippetType.TextReplacement, inTextReplacemnetID);
				if (hd != null)
				{
					// A failed or missing script function yields null, and ToString on it throws;
					// the catch then leaves the result as the empty string.
					res = CallFunction(hd.Name, false, inIteratorIdx).ToString();
				}
			}
			catch (Exception exc)
			{
				exc.ToString();
			}
			return res;
		}
		#endregion //GetTextReplacement


		#region Chapter
		#region GetChapterDependencies

        /// <summary>
        /// Always reads the EnterChapter handler, whatever inType is.
        /// </summary>
        public IDependencies GetChapterDependencies(int inChapterID, eChapterDependencyType inType)
		{
			IDependencies res = null;
			HData hd = GetHandlerData(eHandlerType.Chapter, eChapterHandlerType.EnterChapter, inChapterID.ToString());

			if (hd != null)
			{
				res = new DependenciesImpl(hd.QDep, hd.CDep);
			}

			return res;
		}
		#endregion //GetChapterDependencies

        /// <summary>
        /// A true script result enters the chapter and any other bool skips it. With no handler, or
        /// when the result cannot be unboxed to bool, the result is Error.
        /// </summary>
        public eEnterChapterResult EnterChapter(int inChapterID, out string outError)
		{
			outError = string.Empty;
            eEnterChapterResult res = eEnterChapterResult.Error;
			HData hd = GetHandlerData(eHandlerType.Chapter, eChapterHandlerType.EnterChapter, inChapterID.ToString());

			if (hd != null)
			{
				try
				{
					mImpl.SetChapterID(inChapterID);
					bool ret = (bool)CallFunction(hd.Name, false);
                    res = ret ? eEnterChapterResult.EnterChapter : eEnterChapterResult.SkipChapter;
				}
				catch (Exception exc)
				{
					outError = exc.ToString();
				}
				mImpl.SetChapterID(-1);
			}
			return res;
		}

        /// <summary>
        /// The start, end and iteration chapter hooks share one pattern: set the chapter ID, call
        /// the handler, copy any exception text to outError, then reset the ID to -1.
        /// </summary>
        public void StartChapter(int inChapterID, out string outError)
		{
			outError = string.Empty;
			HData hd = GetHandlerData(eHandlerType.Chapter, eChapterHandlerType.StartChapter, inChapterID.ToString());

			if (hd != null)
			{
				try
				{
					mImpl.SetChapterID(inChapterID);
					CallFunction(hd.Name, false);
				}
				catch (Exception exc)
				{
					outError = exc.ToString();
				}
				mImpl.SetChapterID(-1);
			}
		}

        public void EndChapter(int inChapterID, out string outError)
		{
			outError = string.Empty;
			HData hd = GetHandlerData(eHandlerType.Chapter, eChapterHandlerType.EndChapter, inChapterID.ToString());

			if (hd != null)
			{
				try
				{
					mImpl.SetChapterID(inChapterID);
					CallFunction(hd.Name, false);
				}
				catch (Exception exc)
				{
					outError = exc.ToString();
				}
				mImpl.SetChapterID(-1);
			}
		}

		public void IterationStartScript(int inChapterID, out string outError)
		{
			outError = string.Empty;
			HData hd = GetHandlerData(eHandlerType.Chapter, eChapterHandlerType.IterationStart, inChapterID.ToString());

			if (hd != null)
			{
				try
				{
					mImpl.SetChapterID(inChapterID);
					CallFunction(hd.Name, false);
				}
				catch (Exception exc)
				{
					outError = exc.ToString();
				}
				mImpl.SetChapterID(-1);
			}
		}

		public void IterationEndScript(int inChapterID, out string outError)
		{
			outError = string.Empty;
			HData hd = GetHandlerData(eHandlerType.Chapter, eChapterHandlerType.IterationEnd, inChapterID.ToString());

			if (hd != null)
			{
				try
				{
					mImpl.SetChapterID(inChapterID);
					CallFunction(hd.Name, false);
				}
				catch (Exception exc)
				{
					outError = exc.ToString();
				}
				mImpl.SetChapterID(-1);
			}
		}

		/// <summary>
		/// Defaults to false, meaning no break, both when no handler exists and when the call
		/// fails.
		/// </summary>
		public bool BreakIteration(int inChapterID, out string outError)
		{
			outError = string.Empty;
			bool res = false;
			HData hd = GetHandlerData(eHandlerType.Chapter, eChapterHandlerType.Break, inChapterID.ToString());

			if (hd != null)
			{
				try
				{
					mImpl.SetChapterID(inChapterID);
					bool ret = (bool)CallFunction(hd.Name, false);
					res = ret;
				}
				catch (Exception exc)
				{
					outError = exc.ToString();
				}
				mImpl.SetChapterID(-1);
			}
			return res;

		}


		/// <summary>
		/// Defaults to true, so a chapter with no handler, or whose handler fails before a bool is
		/// read, still enters the iteration.
		/// </summary>
		public bool EnterIteration(int inChapterID, out string outError)
		{
			outError = string.Empty;
			bool res = true;
			HData hd = GetHandlerData(eHandlerType.Chapter, eChapterHandlerType.EnterIteration, inChapterID.ToString());

			if (hd != null)
			{
				try
				{
					mImpl.SetChapterID(inChapterID);
					bool ret = (bool)CallFunction(hd.Name, false);
					res = ret;
				}
				catch (Exception exc)
				{
					outError = exc.ToString();
				}
				mImpl.SetChapterID(-1);
			}
			return res;

		}



		#endregion //Chapter

		#region ListSources
		#region GetListSourceDependencies
		public IDependencies GetListSourceDependencies(int inListSourceID)
		{
			IDependencies res = null;
			HData hd = GetHandlerData(eHandlerType.CodeSnippet, eSnippetType.ListSource, inListSourceID.ToString());

			if (hd != null)
			{
				res = new DependenciesImpl(hd.QDep, hd.CDep);
			}

			return res;
		}
		#endregion //GetListSourceDependencies
		#region GetListSource
		/// <summary>
		/// The list source ID selects the handler and the question index is exposed to the script,
		/// which fills the ListSourceImpl passed to it. Returns null when no handler exists or when
		/// reading the items throws.
		/// </summary>
		public STGListItem[] GetListSource(int inListSourceID, int inQuestionIdx)
		{
			STGListItem[] res = null;
			HData hd = GetHandlerData(eHandlerType.CodeSnippet, eSnippetType.ListSource, inListSourceID.ToString());

			if (hd != null)
			{
				try
				{
					mImpl.SetQuesIdx(inQuestionIdx);
					UserLogicImpl.ListSourceImpl lsi = new UserLogicImpl.ListSourceImpl();
					CallFunction(hd.Name, false, lsi);
					res = lsi.GetListItems();
				}
				catch (Exception)
				{
					;
				}
				mImpl.SetQuesIdx(-1);
			}
			return res;
		}
		#endregion //GetListSource

		#region GetLocationList
		/// <summary>
		/// These lookups go straight to the host implementation and do not use any script handler.
		/// </summary>
		public STGListItem[] GetLocationList()
		{
			return mImpl.Impl.GetLocationList();
		}
		#endregion

		#region GetStoreSubjectList
		public STGListItem[] GetSubjectStoreList()
		{
			return mImpl.Impl.GetSubjectStoreList();
		}
		#endregion

		#region GetStoreList
		public STGListItem[] GetStoreList(int inExtRefNum)
		{
			return mImpl.Impl.GetStoreList(inExtRefNum);
		}
		#endregion

		#region



		/// <summary>
		/// Lists every list source handler with its numeric key; a null display name becomes the
		/// empty string.
		/// </summary>
		public ListSourceHeader[] GetListSources()
		{
			List<ListSourceHeader> res = new List<ListSourceHeader>();
			foreach (KeyValuePair<String, HData> kvp in mCodeSnippetsTable[(int)eSnippetType.ListSource])
			{
                res.Add(UserLogicImpl.CreateListSourceHeader(Int32.Parse(kvp.Key), kvp.Value.DispName == null ? String.Empty : kvp.Value.DispName));
			}

			return res.ToArray();
		}
		#endregion
		#endregion //ListSources

		#region CustomAction

		#region GetCustomActionDependencies
		public IDependencies GetCustomActionDependencies(int inCustomActionID)
		{
			IDependencies res = null;
			HData hd = GetHandlerData(eHandlerType.CodeSnippet, eSnippetType.CustomAction, inCustomActionID.ToString());

			if (hd != null)
			{
				res = new DependenciesImpl(hd.QDep, hd.CDep);
			}

			return res;
		}
		#endregion

		#region GetCustomActions
		public CustomActionHeader[] GetCustomActions()
		{
			List<CustomActionHeader> res = new List<CustomActionHeader>();
			foreach (KeyValuePair<String, HData> kvp in mCodeSnippetsTable[(int)eSnippetType.CustomAction])
			{
                res.Add(UserLogicImpl.CreateCustomActionHeader(Int32.Parse(kvp.Key), kvp.Value.DispName == null ? String.Empty : kvp.Value.DispName));
			}

			return res.ToArray();
		}
		#endregion
		#region CheckCustomAction
		/// <summary>
		/// The same script function serves both checking and running a custom action; the boolean
		/// argument is false here and true in DoCustomAction.
		/// </summary>
		public bool CheckCustomAction(int inID)
		{
			bool res = false;
			HData hd = GetHandlerData(eHandlerType.CodeSnippet, eSnippetType.CustomAction, inID.ToString());
			if (hd != null)
			{
				try
				{
					// A null result from a failed call cannot be unboxed to bool, so it throws, is
					// reported, and leaves res false.
					res = (bool)CallFunction(hd.Name, false, false);
				}
				catch (Exception exc)
				{
					if (mSurvey != null)
					{
						mSurvey.ReportError("CheckCustomAction = " + exc.ToString());
					}
				}
			}

			return res;
		}
		#endregion
		#region DoCustomAction
		public void DoCustomAction(int inID)
		{
			HData hd = GetHandlerData(eHandlerType.CodeSnippet, eSnippetType.CustomAction, inID.ToString());
			if (hd != null)
			{
				try
				{
					CallFunction(hd.Name, false, true);
				}
				catch (Exception exc)
				{
					if (mSurvey != null)
					{
						mSurvey.ReportError("DoCustomAction = " + exc.ToString());
					}
				}
			}
		}
		#endregion

		#endregion //CustomAction

		#region OnLoadForm
		/// <summary>
		/// Called before the survey form appears
		/// </summary>
		public void OnLoadForm()
		{
			// The form event hooks call fixed script function names as optional, so a script
			// without them produces no report.
			CallFunction("OnLoadForm", true);
		}
		#endregion

		#region OnCancel
		/// <summary>
		/// Called before the survey form begins cancel procedures
		/// </summary>
		public void OnCancel()
		{
			CallFunction("OnCancel", true);
		}
		#endregion

		#region OnSave
		/// <summary>
		/// Called before the survey form begins save procedures
		/// </summary>
		public void OnSave()
		{
			CallFunction("OnSave", true);
		}
		#endregion

		#region OnSubmit
		/// <summary>
		/// Called before the survey form begins submit procedures
		/// </summary>
		public void OnSubmit()
		{
			CallFunction("OnSubmit", true);
		}
		#endregion

		#region OnFilter
		/// <summary>
		/// Called when the survey is filtered
		/// </summary>
		public void OnFilter()
		{
			CallFunction("OnFilter", true);
		}
		#endregion

		#region OnPageRendered
		/// <summary>
		/// Called once the survey form is rendered, any survey runtime updates will be avialable for use
		/// </summary>
		public void OnPageRendered()
		{
			CallFunction("OnPageRendered", true);
		}
		#endregion

		#region OnQuotaFilled
		/// <summary>
		/// Return values: 0-terminate; 1-continue; 2-jump
		/// </summary>
		/// <param name="inQuotaName">Quota Name</param>
		/// <param name="inBucketID">Bucket ID</param>
		/// <param name="inActionType">Action type</param>
		/// <param name="inExceedType">Exceed Type</param>
		public eQuotaFilledResult OnQuotaFilled(string inQuotaName, int inBucketID, eQuotaExceedActionType inActionType, eQuotaExceedType inExceedType, int inQuestionUserIndex)
		{
			// TerminateSurvey stays the result when the function is missing or returns null.
			eQuotaFilledResult res = eQuotaFilledResult.TerminateSurvey;
			try
			{
				object o = CallFunction("OnQuotaFilled", true, inQuotaName, inBucketID, inActionType, inExceedType, inQuestionUserIndex);
				if (o != null)
				{
					// Unboxing works only when the boxed value is the enum itself or its
					// underlying integer type; any other type throws, is reported, and leaves
					// TerminateSurvey.
					res = (eQuotaFilledResult)o;
				}
			}
			catch (Exception exc)
			{
				if (mSurvey != null)
				{
					mSurvey.ReportError("OnQuotaFilled - " + exc.ToString());
				}
			}
			return res;
		}
		#endregion
		#region OnCreateIterationOrder
		/// <summary>
		/// Return values: modified iteration order indexes
		/// </summary>
		/// <param name="inChapterIndex">Chapter Index</param>
		/// <param name="inIterationOrder">Chapter Order int[]</param>

		public int[] OnCreateIterationOrder(int inChapterIndex, int[] inIterationOrder)
		{
			// Returns null when the script has no such function, returns null, or fails; otherwise
			// it returns the order the script produced.
			int[] res = null;
			try
			{
				object ret = CallFunction("OnCreateIterationOrder", true, inChapterIndex, inIterationOrder);
				if (ret != null)
				{
					if (ret is EcmaScript.NET.Types.Cli.CliArray)
					{
						// A script array arrives wrapped. It is unwrapped to a System.Array, and
						// each element is wrapped in a DVar so that ToArray<int> can convert the
						// elements together.
						System.Array arr = ((EcmaScript.NET.Types.Cli.CliObject)((EcmaScript.NET.Types.Cli.CliArray)ret)).Unwrap() as System.Array;
						List<DVar> dVals = new List<DVar>();
						foreach (object o in arr)
						{
							dVals.Add(DVar.Create(o));
						}
						res = mImpl.Impl.ToArray<int>(dVals.ToArray());
					}
					else
					{
						// Any other non-null result must already be an int array, or the cast
						// throws and the error is reported.
						res = (int[])ret;
					}
				}
			}
			catch (Exception exc)
			{
				if (mSurvey != null)
				{
					mSurvey.ReportError("OnCreateIterationOrder - " + exc.ToString());
				}
			}
			return res;
		}
		#endregion

        #region OnTimer
        public void OnTimer(string inKey)
        {
            // The timer key is passed to the script's OnTimer function.
            this.CallFunction("OnTimer", true, inKey);
        }
        #endregion //OnTimer

        #region OnFileMonitor

        public void OnFileMonitor(String inKey, string inFilePath, string inName, string inOldPath, string inOldName, FileChangeTypes inChangeType)
        {
        }
        #endregion //OnFileMonitor

		#region Utils
		/// <summary>
		/// Picks the table by handler type and the dictionary by the sub-handler enum's integer
		/// value, then looks up the key. Returns null when the key is absent or the type is not one
		/// of the three. A sub-handler value of Count indexes past the array and throws.
		/// </summary>
		HData GetHandlerData(eHandlerType inType, Enum inSubHandler, String inKey)
		{
			HData hd = null;
			switch (inType)
			{
				case eHandlerType.Question:
					mQuestionTable[Convert.ToInt32(inSubHandler)].TryGetValue(inKey, out hd);
					break;
				case eHandlerType.Chapter:
					mChapterTable[Convert.ToInt32(inSubHandler)].TryGetValue(inKey, out hd);
					break;
				case eHandlerType.CodeSnippet:
					mCodeSnippetsTable[Convert.ToInt32(inSubHandler)].TryGetValue(inKey, out hd);
					break;
			}


			return hd;
		}
		#endregion //Utils

		#endregion //IUserLogic Members
	}
}
