/*
 * Exposes the survey user-logic API to scripts run by the EcmaScript.NET engine by wrapping one
 * UserLogicImpl, created in the constructor, and forwarding each interface member to it. Host code
 * reaches that same object through Impl, so script calls and host calls act on one set of state.
 * The adapter keeps no state of its own beyond that reference, so call-order rules such as calling
 * Init before other members belong to the implementation. The only transformation happens in the
 * two FixDoubleToDecimal overloads. Value comparisons that take object arguments send script
 * doubles, and double arrays, through them as decimals. Everything else, including DVar arguments,
 * params arrays, ref parameters and return values, passes through as received.
 */
using System;
using SurveyToGo.UserLogic.Impl;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.Pocket
{
	/// <summary>
	/// Script-facing adapter over UserLogicImpl. Deriving from BuiltinObject lets the script engine
	/// host it. Every member forwards to the one instance held in mImpl. The only logic of its own
	/// is turning script doubles into decimals before value comparisons.
	/// </summary>
	internal class JSUserLogicImpl : EcmaScript.NET.Types.BuiltinObject, IUserAccessiable
	{
		/// <summary>
		/// Set once in the constructor and never reassigned, so script calls and host code reading
		/// Impl work on the same logic state.
		/// </summary>
		private UserLogicImpl mImpl;
		/// <summary>
		/// Creates the implementation eagerly, so mImpl is non-null from construction onward and no
		/// forwarding member needs a null check. No survey is supplied here; that arrives later
		/// through Init.
		/// </summary>
		public JSUserLogicImpl()
		{
			// Each adapter builds its own UserLogicImpl, so two JSUserLogicImpl instances never
			// share logic state with each other.
			mImpl = new UserLogicImpl();
		}

		/// <summary>
		/// Hands host code the same instance that script calls forward to. Changes made through
		/// either path are seen by the other.
		/// </summary>
		internal UserLogicImpl Impl
		{
			get
			{
				// Returns the field itself rather than a copy or a wrapper, which is what lets
				// host code and scripts observe each other's changes.
				return mImpl;
			}
		}
		#region IUserAccessiable Members

		/// <summary>
		/// Forwarded to the implementation. The other members act on the survey state this call
		/// sets up.
		/// </summary>
		public void Init(SurveyToGo.UserLogic.Interfaces.IUserLogicSurveyInterface inSurvey)
		{
			// No check is made on inSurvey, so a null survey is handed to the implementation
			// unchanged and handled, or not, there.
			mImpl.Init(inSurvey);
		}

		/// <summary>
		/// Forwarded to the implementation, which uses this as the current question context.
		/// </summary>
		public void SetQuesIdx(int inQuestionIdx)
		{
			// The index is forwarded without a range check; an out-of-range value is for the
			// implementation to reject.
			mImpl.SetQuesIdx(inQuestionIdx);
		}

		/// <summary>
		/// This takes a chapter ID, while GetChapter, IsChapterVisible and SetChapterVisible take a
		/// chapter index; the two are not interchangeable as far as this adapter's parameter names
		/// show.
		/// </summary>
		public void SetChapterID(int inChapterID)
		{
			mImpl.SetChapterID(inChapterID);
		}

		/// <summary>
		/// Nothing is cached here, so each read returns whatever the implementation reports at the
		/// moment of the call.
		/// </summary>
		public SurveyToGo.UserLogic.Interfaces.IChapterInfo CurrChapter
		{
			get
			{
				return mImpl.CurrChapter;
			}
		}

		/// <summary>
		/// Read-only through this adapter; the current question is changed with SetQuesIdx, not by
		/// assigning this property.
		/// </summary>
		public int CurrQues
		{
			get
			{
				return mImpl.CurrQues;
			}
		}

		/// <summary>
		/// Forwarded without checking the iteration number against the values from
		/// GetChapterIterations or GetQuestionIterations.
		/// </summary>
		public void SetCurrentIteration(int inIteration)
		{
			mImpl.SetCurrentIteration(inIteration);
		}

		/// <summary>
		/// Read-only here; the adapter has no setter for the iteration name.
		/// </summary>
		public string CurrIterationName
		{
			get
			{
				return mImpl.CurrIterationName;
			}
		}

		/// <summary>
		/// Read on every access, like CurrQues, so it follows the latest SetCurrentIteration made
		/// through either the adapter or Impl.
		/// </summary>
		public int CurrIteration
		{
			get
			{
				return mImpl.CurrIteration;
			}
		}

		/// <summary>
		/// Takes a question index and a position, and returns an iteration ID. That ID is the kind
		/// of value AnswerIteration expects as inIterationId.
		/// </summary>
		public int GetIterationIdByIdx(int inQuesIdx, int inIdx)
		{
			return mImpl.GetIterationIdByIdx(inQuesIdx, inIdx);
		}

		/// <summary>
		/// Expects an iteration ID, for example one obtained from GetIterationIdByIdx, rather than
		/// a position in the iteration list.
		/// </summary>
		public DVar AnswerIteration(int inQuesIdx, int inIterationId)
		{
			return mImpl.AnswerIteration(inQuesIdx, inIterationId);
		}

        /// <summary>
        /// A generic pass-through. The element type is inferred at the call site and forwarded
        /// unchanged.
        /// </summary>
        public DVar[] ToDVar<T>(T[] inArray)
        {
            // Nothing is inspected on this side, so a null or empty array goes to the
            // implementation as it was given.
            return mImpl.ToDVar(inArray);
        }

        /// <summary>
        /// T must be given explicitly here because it cannot be inferred from the DVar[] argument.
        /// </summary>
        public T[] ToArray<T>(DVar[] inArray)
        {
            // The same T is passed on explicitly, so the implementation converts each DVar to the
            // type the caller named.
            return mImpl.ToArray<T>(inArray);
        }

		/// <summary>
		/// Getter only; scripts can read the count through this adapter but cannot set it.
		/// </summary>
		public int UserAttachmentCount
		{
			get
			{
				return mImpl.UserAttachmentCount;
			}
		}

		/// <summary>
		/// Read-only here, like IsEmulator, IsGoingBack and HasTask below.
		/// </summary>
		public bool IsReviewer
		{
			get
			{
				return mImpl.IsReviewer;
			}
		}

		public bool IsEmulator
		{
			get
			{
				return mImpl.IsEmulator;
			}
		}

		public bool IsGoingBack
		{
			get
			{
				return mImpl.IsGoingBack;
			}
		}

		/// <summary>
		/// HasTask and Task are forwarded separately; the adapter does not tie one to the other.
		/// </summary>
		public bool HasTask
		{
			get
			{
				return mImpl.HasTask;
			}
		}

        /// <summary>
        /// The implementation's array is returned directly, so the adapter makes no copy.
        /// </summary>
        public int[] CurrPageQuestions
        {
            get
            {
                return mImpl.CurrPageQuestions;
            }
        }

        public bool HasLocationID
        {
            get
            {
                return mImpl.HasLocationID;
            }
        }

		/// <summary>
		/// Returned as the interface reference the implementation holds, so any change a script
		/// makes through it bypasses this adapter.
		/// </summary>
		public ITask Task
		{
			get
			{
				return mImpl.Task;
			}
		}

        /// <summary>
        /// The only property in this group with a setter. The setter passes the value straight
        /// through, so a later read returns whatever the implementation kept.
        /// </summary>
        public bool ShowAddUserAttachment
        {
            get
            {
                return mImpl.ShowAddUserAttachment;
            }
            set
            {
                mImpl.ShowAddUserAttachment = value;
            }
        }

		/// <summary>
		/// An interface-typed result, so scripts work on the implementation's object directly
		/// rather than through forwarding members of this class.
		/// </summary>
		public ITopBanner TopBanner
		{
			get
			{
				return mImpl.TopBanner;
			}
		}

		/// <summary>
		/// The variables object comes back by reference; reads and writes on it are not routed
		/// through this adapter.
		/// </summary>
		public IVariables Vars
		{
			get
			{
				return mImpl.Vars;
			}
		}


		/// <summary>
		/// The meaning and bounds of inMax are decided by the implementation; the adapter passes
		/// the integer unchanged.
		/// </summary>
		public int Random(int inMax)
		{
			return mImpl.Random(inMax);
		}

		/// <summary>
		/// The identifier comes back as a string; the adapter does not format or cache it.
		/// </summary>
		public string CreateGUID()
		{
			return mImpl.CreateGUID();
		}

		/// <summary>
		/// The params DVar[] is forwarded as the same array without conversion.
		/// </summary>
		public SurveyToGo.UserLogic.Interfaces.DVar StoreFunc(int inStoreID, int inFuncCode, params DVar[] inParams)
		{
			// inFuncCode and inStoreID are forwarded without checking, so the implementation
			// decides what an unknown code does.
			return mImpl.StoreFunc(inStoreID, inFuncCode, inParams);
		}

		/// <summary>
		/// A plain string test; a null inTest reaches the implementation unchanged.
		/// </summary>
		public bool IsAllDigits(string inTest)
		{
			return mImpl.IsAllDigits(inTest);
		}

		public bool IsEMail(string inEmail)
		{
			return mImpl.IsEMail(inEmail);
		}

		/// <summary>
		/// The pattern is the first argument and the text to test is the second.
		/// </summary>
		public bool IsRegEx(string inRegEx, string inText)
		{
			return mImpl.IsRegEx(inRegEx, inText);
		}

		/// <summary>
		/// The value here is an int, so unlike Contains it skips FixDoubleToDecimal and reaches the
		/// implementation exactly as given.
		/// </summary>
		public bool ContainsSpecificRate(int inQuesIdx, int inValue, int inTopicIdx)
		{
			return mImpl.ContainsSpecificRate(inQuesIdx, inValue, inTopicIdx);
		}

		/// <summary>
		/// The parameter order (question, value, topic, iteration) is passed through unchanged.
		/// </summary>
		public bool ContainsSpecificRateIter(int inQuesIdx, int inValue, int inTopicIdx, int inIter)
		{
			// Also int-valued, so no decimal conversion takes place.
			return mImpl.ContainsSpecificRateIter(inQuesIdx, inValue, inTopicIdx, inIter);
		}

		/// <summary>
		/// The topic index comes before the value here, the reverse of ContainsSpecificRate.
		/// Arguments are forwarded in the same order they are received.
		/// </summary>
		public bool NotContainsSpecificRate(int inQuesIdx, int inTopicIdx, int inValue)
		{
			// Forwarded without reordering, so callers must follow this topic-before-value order,
			// not the one ContainsSpecificRate uses.
			return mImpl.NotContainsSpecificRate(inQuesIdx, inTopicIdx, inValue);
		}

		/// <summary>
		/// The topic comes before the value here as well, unlike ContainsSpecificRateIter.
		/// </summary>
		public bool NotContainsSpecificRateIter(int inQuesIdx, int inTopicIdx, int inValue, int inIter)
		{
			return mImpl.NotContainsSpecificRateIter(inQuesIdx, inTopicIdx, inValue, inIter);
		}

        /// <summary>
        /// Converts a script number to decimal before it reaches value comparisons. A double
        /// becomes a decimal, and a double[] becomes a new decimal[] of the same length; for
        /// example {1.5, 2} becomes {1.5m, 2m}, and an empty array gives an empty decimal[]. Null
        /// and every other type, including object[], pass through unchanged. Convert.ToDecimal
        /// throws OverflowException for NaN, infinity, or a value outside the decimal range.
        /// </summary>
        private object FixDoubleToDecimal(object inValue)
        {
            // A null value skips both type tests and reaches the final return unchanged, so the
            // implementation receives null.
            if (inValue != null)
            {
                // Only a boxed double matches here. An int, float or string argument stays as it
                // is, so only script numbers that arrive as double become decimal.
                if (inValue is double)
                {
                    // Assigning to the parameter affects only this local copy of the reference;
                    // the caller's variable still holds the boxed double. For example, 2.0 comes
                    // back as 2m.
                    inValue = Convert.ToDecimal(inValue);
                }
                else if (inValue is double[])
                {
                    // The source array is left untouched. The converted values go into a fresh
                    // array, so the caller's double[] keeps its doubles.
                    double[] vals = (double[])inValue;
                    // Allocated before the loop at the source length, so each converted value
                    // lands at the same index it had in vals.
                    decimal[] converted = new decimal[vals.Length];
                    // Write position for the converted values; it advances once per element, in
                    // step with the foreach, and ends equal to vals.Length.
                    int idx = 0;
                    foreach(var val in vals)
                    {
                        // If any element fails, for example NaN at the third position, the
                        // exception leaves the method before inValue is reassigned, so no partly
                        // filled array is returned.
                        converted[idx++] = Convert.ToDecimal(val);
                    }
                    // From here on the implementation receives a decimal[] in place of the
                    // double[], for example {2.5, 3} becomes {2.5m, 3m}.
                    inValue = converted;
                }
            }
            // Returns either the converted value or the original reference, depending on which
            // branch ran.
            return inValue;
        }
        /// <summary>
        /// Converts each top-level element in place, so the caller's array is modified and the same
        /// array is returned. Nested arrays other than double[] are not walked. A null array is
        /// returned as null.
        /// </summary>
        private object FixDoubleToDecimal(object[] inValues)
        {
            // A null params array, as when a script passes null explicitly, skips the loop and is
            // returned as null.
            if (inValues != null)
            {
                // Uses an index loop rather than foreach because each slot is written back while
                // the array is walked.
                for (int ii = 0; ii < inValues.Length; ii++)
                {
                    // The element is typed object, so this resolves to the single-value overload,
                    // not a recursive call to this one. For example {1.0, "a", new double[]{2}}
                    // becomes {1m, "a", decimal[]{2m}}.
                    inValues[ii] = FixDoubleToDecimal(inValues[ii]);
                }
            }
            // Returned as object, so callers cast back to object[]. That cast cannot fail, because
            // the value is the same array that came in, or null.
            return inValues;
        }

		/// <summary>
		/// A script number that arrives as the double 3 reaches the implementation as 3m. A string
		/// or int value is forwarded unchanged.
		/// </summary>
		public bool Contains(int inQuesIdx, object inValue)
		{
            // Goes through the object overload, so an object[] passed here as a single value is
            // not converted element by element.
            return mImpl.Contains(inQuesIdx, FixDoubleToDecimal(inValue));
		}

		/// <summary>
		/// For values {1.0, 2.0} the implementation receives the same array now holding {1m, 2m}.
		/// Mixed arrays convert only their double and double[] elements.
		/// </summary>
		public bool ContainsOneOf(int inQuesIdx, params object[] inValues)
		{
            // Goes through the object[] overload. The params array built for this call is
            // rewritten in place before forwarding.
            return mImpl.ContainsOneOf(inQuesIdx, (object[])FixDoubleToDecimal(inValues));
		}

		/// <summary>
		/// The iteration is forwarded as-is; only the value is converted.
		/// </summary>
		public bool ContainsIter(int inQuesIdx, object inValue, int inIter)
		{
            // inIter is an int and stays out of conversion; only inValue can change type before
            // the call.
            return mImpl.ContainsIter(inQuesIdx, FixDoubleToDecimal(inValue), inIter);
		}

		/// <summary>
		/// The iteration comes before the values here because params values must be the last
		/// parameter.
		/// </summary>
		public bool ContainsIterOneOf(int inQuesIdx, int inIter, params object[] inValues)
		{
            // The params array is converted in place, as in ContainsOneOf, before the
            // implementation sees it.
            return mImpl.ContainsIterOneOf(inQuesIdx, inIter, (object[])FixDoubleToDecimal(inValues));
		}

		/// <summary>
		/// The value is converted to decimal before forwarding.
		/// </summary>
		public bool ContainsAnyIter(int inQuesIdx, object inValue)
		{
            // An object[] passed as the single value is not converted element by element, because
            // this goes through the single-value overload.
            return mImpl.ContainsAnyIter(inQuesIdx, FixDoubleToDecimal(inValue));
		}

		/// <summary>
		/// The value is converted the same way as in Contains, so negated and plain checks compare
		/// alike.
		/// </summary>
		public bool NotContains(int inQuesIdx, object inValue)
		{
            // Keeps NotContains consistent with Contains: both see decimal where the script
            // supplied a double.
            return mImpl.NotContains(inQuesIdx, FixDoubleToDecimal(inValue));
		}

		/// <summary>
		/// The value is converted as in ContainsIter.
		/// </summary>
		public bool NotContainsIter(int inQuesIdx, object inValue, int inIter)
		{
            // Same conversion as NotContains, with the iteration passed through untouched.
            return mImpl.NotContainsIter(inQuesIdx, FixDoubleToDecimal(inValue), inIter);
		}

        /// <summary>
        /// This is an overload, not an override of object.Equals, because the signature differs.
        /// The value is converted to decimal first, like the other value comparisons.
        /// </summary>
        public bool Equals(int inQuesIdx, object inValue)
        {
            // Because this name overloads object.Equals, a call with two arguments binds here, and
            // a call with one argument binds to the inherited Equals.
            return mImpl.Equals(inQuesIdx, FixDoubleToDecimal(inValue));
        }

        /// <summary>
        /// The value is converted to decimal before forwarding, as in Equals.
        /// </summary>
        public bool EqualsAnyIter(int inQuesIdx, object inValue)
        {
            // Conversion matches Equals, so a double the script passes compares as decimal in
            // both.
            return mImpl.EqualsAnyIter(inQuesIdx, FixDoubleToDecimal(inValue));
        }		
		/// <summary>
		/// The single-argument form calls the implementation's single-argument overload; it does
		/// not supply a default for inTakeNullIntoAccount itself.
		/// </summary>
		public bool Answered(int inQuesIdx)
		{
			return mImpl.Answered(inQuesIdx);
		}

		/// <summary>
		/// Iteration-specific variant; the iteration number is forwarded without validation.
		/// </summary>
		public bool AnsweredIter(int inQuesIdx, int inIteration)
		{
			return mImpl.AnsweredIter(inQuesIdx, inIteration);
		}

		/// <summary>
		/// The flag is passed through, so how null answers count is decided entirely by the
		/// implementation.
		/// </summary>
		public bool Answered(int inQuesIdx, bool inTakeNullIntoAccount)
		{
            return mImpl.Answered(inQuesIdx, inTakeNullIntoAccount);
		}

		public bool AnsweredIter(int inQuesIdx, int inIteration, bool inTakeNullIntoAccount)
		{
            return mImpl.AnsweredIter(inQuesIdx, inIteration, inTakeNullIntoAccount);
		}

		/// <summary>
		/// Calls the implementation's own NotAnswered rather than negating Answered here, so its
		/// result is whatever that method defines.
		/// </summary>
		public bool NotAnswered(int inQuesIdx)
		{
			return mImpl.NotAnswered(inQuesIdx);
		}

		public bool NotAnsweredIter(int inQuesIdx, int inIteration)
		{
			return mImpl.NotAnsweredIter(inQuesIdx, inIteration);
		}

		/// <summary>
		/// Acts on the whole question; the next overload targets a single answer index.
		/// </summary>
		public void SetAnswerVisible(int inQuesIdx, bool inShow)
		{
			mImpl.SetAnswerVisible(inQuesIdx, inShow);
		}

		public void SetAnswerVisible(int inQuesIdx, int inAnswerIdx, bool inShow)
		{
			mImpl.SetAnswerVisible(inQuesIdx, inAnswerIdx, inShow);
		}

		/// <summary>
		/// With inReset, the params indices are forwarded as one array after the two flags.
		/// </summary>
		public void SetAnswerVisible(int inQuesIdx, bool inShow, bool inReset, params int[] inArray)
		{
			// The params indices arrive as one int[] and are forwarded as that same array, so an
			// empty list stays an empty array.
			mImpl.SetAnswerVisible(inQuesIdx, inShow, inReset, inArray);
		}

		public bool IsAnswerVisible(int inQuesIdx, int inAnserIdx)
		{
			// Answer index is forwarded as given; the parameter is spelled inAnserIdx in this
			// signature.
			return mImpl.IsAnswerVisible(inQuesIdx, inAnserIdx);
		}

		public bool AreAllAnswersVisible(int inQuesIdx)
		{
			// The all/any pair are separate implementation calls; this adapter does not derive one
			// from the other.
			return mImpl.AreAllAnswersVisible(inQuesIdx);
		}

		public bool IsAnyAnswerVisible(int inQuesIdx)
		{
			return mImpl.IsAnyAnswerVisible(inQuesIdx);
		}

		public void SetTopicVisible(int inQuesIdx, bool inShow)
		{
			// Whole-question topic visibility, mirroring the answer version above.
			mImpl.SetTopicVisible(inQuesIdx, inShow);
		}

		public void SetTopicVisible(int inQuesIdx, int inTopicIdx, bool inShow)
		{
			mImpl.SetTopicVisible(inQuesIdx, inTopicIdx, inShow);
		}

		/// <summary>
		/// Same parameter layout as the answer version: show flag, reset flag, then indices.
		/// </summary>
		public void SetTopicVisible(int inQuesIdx, bool inShow, bool inReset, params int[] inArray)
		{
			// The params int[] is forwarded unchanged, exactly as in the answer-visibility
			// counterpart.
			mImpl.SetTopicVisible(inQuesIdx, inShow, inReset, inArray);
		}

		public bool IsTopicVisible(int inQuesIdx, int inTopicIdx)
		{
			// Reads visibility for one topic; the index is not checked here.
			return mImpl.IsTopicVisible(inQuesIdx, inTopicIdx);
		}

		public bool AreAllTopicsVisible(int inQuesIdx)
		{
			return mImpl.AreAllTopicsVisible(inQuesIdx);
		}

		public bool IsAnyTopicVisible(int inQuesIdx)
		{
			return mImpl.IsAnyTopicVisible(inQuesIdx);
		}

		/// <summary>
		/// DVar values are forwarded as they are. Only object-typed arguments go through decimal
		/// conversion.
		/// </summary>
		public bool SetAnswer(int inQuesIdx, params DVar[] inValues)
		{
			// Returns the implementation's bool result unchanged, so callers should check it.
			return mImpl.SetAnswer(inQuesIdx, inValues);
		}

		public bool SetAnswerIter(int inQuesIdx, int inIter, params DVar[] inValues)
		{
			// The iteration comes before the params values, because params must be the last
			// parameter.
			return mImpl.SetAnswerIter(inQuesIdx, inIter, inValues);
		}

        public bool SetAnswerWithAdditional(int inQuesIdx, string inData, params DVar[] inValues)
        {
            // inData is forwarded as a plain string next to the DVar values; neither is converted.
            return mImpl.SetAnswerWithAdditional(inQuesIdx, inData, inValues);
        }

        public bool SetAnswerWithAdditionalIter(int inQuesIdx, int inIter, string inData, params DVar[] inValues)
        {
            return mImpl.SetAnswerWithAdditionalIter(inQuesIdx, inIter, inData, inValues);
        }

		public void ClearAnswer(int inQuesIdx)
		{
			// Clears through the implementation; the adapter keeps no copy of the answer that
			// needs clearing.
			mImpl.ClearAnswer(inQuesIdx);
		}

		public void SetTextFormat(int inQuesIdx, params DVar[] inValues)
		{
			// The params DVar values are handed over as one array for the implementation to use
			// with the question text.
			mImpl.SetTextFormat(inQuesIdx, inValues);
		}
		
		public void SetText(int inQuesIdx, string inText)
		{
			// SetText and GetText are separate calls; GetOriginalText is forwarded to its own
			// implementation method.
			mImpl.SetText(inQuesIdx, inText);
		}

		public string GetText(int inQuesIdx)
		{
			return mImpl.GetText(inQuesIdx);
		}

		public string GetOriginalText(int inQuesIdx)
		{
			return mImpl.GetOriginalText(inQuesIdx);
		}

		public void SetAnswerTextFormat(int inQuesIdx, int inAnswerIdx, params DVar[] inValues)
		{
			// Answer-level counterpart of SetTextFormat; the answer index precedes the params
			// values.
			mImpl.SetAnswerTextFormat(inQuesIdx, inAnswerIdx, inValues);
		}

		public void SetAnswerText(int inQuesIdx, int inTopicIdx, string inText)
		{
			// The second parameter is named inTopicIdx although this is the answer-text setter; it
			// is forwarded in the same position either way.
			mImpl.SetAnswerText(inQuesIdx, inTopicIdx, inText);
		}

		public void AppendAnswerText(int inQuesIdx, int inAnswerIdx, string inText)
		{
			// Appends through the implementation; the adapter neither reads nor concatenates the
			// text itself.
			mImpl.AppendAnswerText(inQuesIdx, inAnswerIdx, inText);
		}

		public string GetAnswerOriginalText(int inQuesIdx, int inAnswerIdx)
		{
			return mImpl.GetAnswerOriginalText(inQuesIdx, inAnswerIdx);
		}

		public void SetTopicTextFormat(int inQuesIdx, int inTopicIdx, params DVar[] inValues)
		{
			// Topic-level format call; the layout matches SetAnswerTextFormat.
			mImpl.SetTopicTextFormat(inQuesIdx, inTopicIdx, inValues);
		}

		public void SetTopicText(int inQuesIdx, int inTopicIdx, string inText)
		{
			mImpl.SetTopicText(inQuesIdx, inTopicIdx, inText);
		}

		public void AppendTopicText(int inQuesIdx, int inTopicIdx, string inText)
		{
			// Like AppendAnswerText, all concatenation happens in the implementation.
			mImpl.AppendTopicText(inQuesIdx, inTopicIdx, inText);
		}

		public string GetTopicOriginalText(int inQuesIdx, int inTopicIdx)
		{
			return mImpl.GetTopicOriginalText(inQuesIdx, inTopicIdx);
		}

		public string TopicText(int inQuesIdx, int inTopicIdx)
		{
			// TopicText and GetTopicOriginalText go to different implementation methods.
			return mImpl.TopicText(inQuesIdx, inTopicIdx);
		}

        /// <summary>
        /// Property values given as script numbers are compared as decimals, the same as answer
        /// values.
        /// </summary>
        public bool SubjectPropEquals(string inPropName, object inValue)
        {
            // A double value compares as decimal; a string property value is forwarded as the
            // string.
            return mImpl.SubjectPropEquals(inPropName, FixDoubleToDecimal(inValue));
        }

        /// <summary>
        /// Converted the same way as SubjectPropEquals, so the two stay consistent.
        /// </summary>
        public bool NotSubjectPropEquals(string inPropName, object inValue)
        {
            // The same conversion path as SubjectPropEquals, so the negated form cannot see a
            // different value type.
            return mImpl.NotSubjectPropEquals(inPropName, FixDoubleToDecimal(inValue));
        }

		public bool IsPlatform(ePlatform inPlatform)
		{
			// The enum value is passed as is; unknown enum values are not filtered here.
			return mImpl.IsPlatform(inPlatform);
		}

		public eSurveyStatus SubjectMode
		{
			get
			{
				// Read-only; the survey status cannot be set through this adapter.
				return mImpl.SubjectMode;
			}
		}

		public bool CheckTopicsValues(int inQuesIdx, params int[] inValues)
		{
			// The params values are ints, so no decimal conversion is applied, unlike the
			// object-typed comparisons.
			return mImpl.CheckTopicsValues(inQuesIdx, inValues);
		}
		public bool CheckTopicsNotValues(int inQuesIdx, params int[] inValues)
		{

            // Calls the implementation's dedicated negated check rather than negating
            // CheckTopicsValues.
            return mImpl.CheckTopicsNotValues(inQuesIdx, inValues);
		}

		public int GetNumOfTopicsWithValues(int inQuesIdx, params int[] inValues)
		{
			// Returns a count computed by the implementation; the adapter adds nothing.
			return mImpl.GetNumOfTopicsWithValues(inQuesIdx, inValues);
		}

		public int GetNumOfTopicsWithNotValues(int inQuesIdx, params int[] inValues)
		{
			return mImpl.GetNumOfTopicsWithNotValues(inQuesIdx, inValues);
		}

		public bool CheckTopicsMaxValue(int inQuesIdx, int inMinValue)
		{
			// The parameter is named inMinValue although the method is the max-value check; it is
			// forwarded in the same position regardless.
			return mImpl.CheckTopicsMaxValue(inQuesIdx, inMinValue);
		}

        public bool CheckTopicsMinValue(int inQuesIdx, int inMinValue)
		{
            return mImpl.CheckTopicsMinValue(inQuesIdx, inMinValue);
		}

		public int GetNumOfTopicsNotAboveValue(int inQuesIdx, int inMaxValue)
		{
			// Counting happens entirely in the implementation; the bound is passed unchanged.
			return mImpl.GetNumOfTopicsNotAboveValue(inQuesIdx, inMaxValue);
		}

		public int GetNumOfTopicsNotBelowValue(int inQuesIdx, int inMinValue)
		{
			return mImpl.GetNumOfTopicsNotBelowValue(inQuesIdx, inMinValue);
		}

		public int SumMulti(int inQuesIdx)
		{
			// The one-, two- and three-argument forms each call the matching implementation
			// overload; none forwards to another here.
			return mImpl.SumMulti(inQuesIdx);
		}

		public int SumMulti(int inQuesIdx, int inOffset)
		{
			return mImpl.SumMulti(inQuesIdx, inOffset);
		}

		public int SumMulti(int inQuesIdx, int inOffset, params int[] inIgnoreAnswers)
		{
			// inIgnoreAnswers is the params array handed on unchanged; an empty array means none
			// are listed.
			return mImpl.SumMulti(inQuesIdx, inOffset, inIgnoreAnswers);
		}

		public bool IsOtherSpecRepeated(int inQuesIdx, int inOtherSpec)
		{
			return mImpl.IsOtherSpecRepeated(inQuesIdx, inOtherSpec);
		}

		public bool SetAnswerMatchByCoding(int inQuesIdx, int inValue)
		{
			// The short form calls the implementation's short overload rather than supplying
			// values for the two flags.
			return mImpl.SetAnswerMatchByCoding(inQuesIdx, inValue);
		}

		public bool SetAnswerMatchByCoding(int inQuesIdx, int inValue, bool inMatchTopToBottom, bool inDefaultToLastAnswer)
		{
			// Both flags are forwarded in order: top-to-bottom matching first,
			// default-to-last-answer second.
			return mImpl.SetAnswerMatchByCoding(inQuesIdx, inValue, inMatchTopToBottom, inDefaultToLastAnswer);
		}

        public bool HasRepeatAnswers(int inQuesIdx)
        {
            return mImpl.HasRepeatAnswers(inQuesIdx);
        }

		public bool HasRepeatAnswers(int inQuesIdx, params int[] inIgnoreAnswers)
		{
			// The ignore list is handed over as the same int[] the caller built.
			return mImpl.HasRepeatAnswers(inQuesIdx, inIgnoreAnswers);
		}

		public DVar Today
		{
			get
			{
				// Today and Now are DVar values produced by the implementation at read time;
				// nothing is stored on this adapter.
				return mImpl.Today;
			}
		}

		public DVar Now
		{
			get
			{
				return mImpl.Now;
			}
		}

		public DVar Date(string inDate)
		{
			// The date string is not parsed here; parsing and its failures belong to the
			// implementation.
			return mImpl.Date(inDate);
		}

		public int NumOfChoices(int inQuesIdx)
		{
			// NumOfChoices and NumOfSelectedChoices are separate calls, so one is not derived from
			// the other in this class.
			return mImpl.NumOfChoices(inQuesIdx);
		}

		public int NumOfSelectedChoices(int inQuesIdx)
		{
			return mImpl.NumOfSelectedChoices(inQuesIdx);
		}

		public int NumOfSelectedChoicesIter(int inQuesIdx, int inIter)
		{
			return mImpl.NumOfSelectedChoicesIter(inQuesIdx, inIter);
		}

		public int AnswerChoiceIdx(int inQuesIdx, string inAnswerText)
		{
			// Lookup by answer text; the ByCode variant below looks up by code instead.
			return mImpl.AnswerChoiceIdx(inQuesIdx, inAnswerText);
		}

		public int AnswerChoiceIdxByCode(int inQuesIdx, string inAnswerText)
		{
			return mImpl.AnswerChoiceIdxByCode(inQuesIdx, inAnswerText);
		}

		public int GetAnswerChoiceIdx(int inQuesIdx, string inAnswerText)
		{
			// A distinct implementation method from AnswerChoiceIdx; the adapter does not alias
			// one to the other.
			return mImpl.GetAnswerChoiceIdx(inQuesIdx, inAnswerText);
		}

		public int GetAnswerChoiceIdxByCode(int inQuesIdx, string inAnswerCode)
		{
			return mImpl.GetAnswerChoiceIdxByCode(inQuesIdx, inAnswerCode);
		}

		public DVar AnswerChoice(int inQuesIdx, int inChoiceIdx)
		{
			// Returns the chosen value as a DVar; the iteration variant adds the iteration as a
			// third argument.
			return mImpl.AnswerChoice(inQuesIdx, inChoiceIdx);
		}

		public DVar AnswerChoiceIter(int inQuesIdx, int inChoiceIdx, int inIter)
		{
			return mImpl.AnswerChoiceIter(inQuesIdx, inChoiceIdx, inIter);
		}

		public string AnswerCode(int inQuesIdx, int inAnswerIdx)
		{
			return mImpl.AnswerCode(inQuesIdx, inAnswerIdx);
		}

		public string SelectedAnswerText(int inQuesIdx)
		{
			// The one-argument form calls the implementation's one-argument overload; no default
			// inUseOtherSpecText is supplied here.
			return mImpl.SelectedAnswerText(inQuesIdx);
		}

		public string SelectedAnswerTextIter(int inQuesIdx, int inIter)
		{
			return mImpl.SelectedAnswerTextIter(inQuesIdx, inIter);
		}

		public string SelectedAnswerText(int inQuesIdx, bool inUseOtherSpecText)
		{
			// The other-spec flag is passed through unchanged.
			return mImpl.SelectedAnswerText(inQuesIdx, inUseOtherSpecText);
		}

		public string SelectedAnswerTextIter(int inQuesIdx, int inIter, bool inUseOtherSpecText)
		{
			return mImpl.SelectedAnswerTextIter(inQuesIdx, inIter, inUseOtherSpecText);
		}

		public string SelectedAnswerChoiceText(int inQuesIdx, int inChoiceIdx)
		{
			return mImpl.SelectedAnswerChoiceText(inQuesIdx, inChoiceIdx);
		}

		public string SelectedAnswerChoiceTextIter(int inQuesIdx, int inChoiceIdx, int inIter)
		{
			return mImpl.SelectedAnswerChoiceTextIter(inQuesIdx, inChoiceIdx, inIter);
		}

		public string SelectedAnswerCode(int inQuesIdx)
		{
			// Code of the selected answer; SelectedAnswerChoiceCode narrows it to one choice
			// index.
			return mImpl.SelectedAnswerCode(inQuesIdx);
		}

		public string SelectedAnswerChoiceCode(int inQuesIdx, int inChoiceIdx)
		{
			return mImpl.SelectedAnswerChoiceCode(inQuesIdx, inChoiceIdx);
		}

		public string AnswerText(int inQuesIdx, int inAnswerIdx)
		{
			return mImpl.AnswerText(inQuesIdx, inAnswerIdx);
		}

		public string AdditionalText(int inQuesIdx)
		{
			// Text and value forms of the additional data are separate calls, each with an
			// iteration variant.
			return mImpl.AdditionalText(inQuesIdx);
		}

		public string AdditionalTextIter(int inQuesIdx, int inIter)
		{
			return mImpl.AdditionalTextIter(inQuesIdx, inIter);
		}

		public DVar AdditionalValue(int inQuesIdx)
		{
			return mImpl.AdditionalValue(inQuesIdx);
		}

		public DVar AdditionalValueIter(int inQuesIdx, int inIter)
		{
			return mImpl.AdditionalValueIter(inQuesIdx, inIter);
		}

		public DVar Answer(int inQuesIdx)
		{
			// Returns the answer as a DVar; the iteration form passes the iteration after the
			// question index.
			return mImpl.Answer(inQuesIdx);
		}

		public DVar AnswerIter(int inQuesIdx, int inIter)
		{
			return mImpl.AnswerIter(inQuesIdx, inIter);
		}

		public int GetTopicCount(int inQuesIdx)
		{
			// Total and visible counts come from separate implementation calls, so a caller should
			// not derive one from the other.
			return mImpl.GetTopicCount(inQuesIdx);
		}

		public int GetVisibleTopicCount(int inQuesIdx)
		{
			return mImpl.GetVisibleTopicCount(inQuesIdx);
		}

		public int GetAnswerCount(int inQuesIdx)
		{
			return mImpl.GetAnswerCount(inQuesIdx);
		}

		public int GetVisibleAnswerCount(int inQuesIdx)
		{
			return mImpl.GetVisibleAnswerCount(inQuesIdx);
		}

        public DVar SurveyName
		{
			get
			{
				// Read-only survey metadata, forwarded on each read.
				return mImpl.SurveyName;
			}
		}

        public DVar SurveyDescription
		{
			get
			{
				return mImpl.SurveyDescription;
			}
		}

        public System.Guid SurveyID
		{
			get
			{
				// The only identifier here typed as System.Guid rather than DVar.
				return mImpl.SurveyID;
			}
		}

        public DVar SurveyClientData
		{
			get
			{
				return mImpl.SurveyClientData;
			}
		}

        public DVar SurveyorExtRefID
		{
			get
			{
				return mImpl.SurveyorExtRefID;
			}
		}

        public DVar SurveyorName
		{
			get
			{
				return mImpl.SurveyorName;
			}
		}

        public DVar Ticket
		{
			get
			{
				// Read-only DVar, forwarded as it is like the other metadata above.
				return mImpl.Ticket;
			}
		}

		public SurveyToGo.UserLogic.Interfaces.DVar SubjectProp(string inPropName)
		{
			// Reads a single property by name; the whole set is available through GetSubjectProps.
			return mImpl.SubjectProp(inPropName);
		}

		public SurveyToGo.UserLogic.Interfaces.ISubjectProps GetSubjectProps()
		{
			return mImpl.GetSubjectProps();
		}

        public IBaseSubjectProps GetBaseSubjectProps()
        {
            return mImpl.GetBaseSubjectProps();
        }

		public ISubjectProps GetExternalSubjectProps(int inStoreID, string inSubStore, string inUserUnique)
		{
			// The store ID, sub-store and unique value are forwarded as three separate arguments
			// without checks.
			return mImpl.GetExternalSubjectProps(inStoreID, inSubStore, inUserUnique);
		}

		public SurveyToGo.UserLogic.Interfaces.DVar ExternParam(string inParamName)
		{
			return mImpl.ExternParam(inParamName);
		}

		public void SetSubjectLocationID(int inLocationID, int inLocationStoreID)
		{
			// The two-argument form also carries a location store ID; the one-argument form calls
			// the implementation's one-argument overload.
			mImpl.SetSubjectLocationID(inLocationID, inLocationStoreID);
		}

		public void SetSubjectLocationID(int inLocationID)
		{
			mImpl.SetSubjectLocationID(inLocationID);
		}

		public ILocationProps GetLocationProps()
		{
			return mImpl.GetLocationProps();
		}

		public ILocationProps FindLocationByID(int inLocationID)
		{
			// Lookup by ID; a result for an unknown ID is whatever the implementation returns.
			return mImpl.FindLocationByID(inLocationID);
		}

		public string SubjectData
		{
			get
			{
				// Getter and setter both forward, so a value written here is read back from the
				// implementation.
				return mImpl.SubjectData;
			}
			set
			{
				mImpl.SubjectData = value;
			}
		}

		public string ExtRefNum
		{
			get
			{
				// Same read-through and write-through pattern as SubjectData.
				return mImpl.ExtRefNum;
			}
			set
			{
				mImpl.ExtRefNum = value;
			}
		}

        public DVar VisitStart
		{
			get
			{
				// All the visit date properties below forward get and set to the implementation
				// without conversion.
				return mImpl.VisitStart;
			}
			set
			{
				mImpl.VisitStart = value;
			}
		}

        public DVar VisitEnd
		{
			get
			{
				return mImpl.VisitEnd;
			}
			set
			{
				mImpl.VisitEnd = value;
			}
		}

        public DVar VisitDay
		{
			get
			{
				return mImpl.VisitDay;
			}
			set
			{
				mImpl.VisitDay = value;
			}
		}

        public DVar VisitEndDay
		{
			get
			{
				return mImpl.VisitEndDay;
			}
			set
			{
				mImpl.VisitEndDay = value;
			}
		}

        public DVar VisitStartDay
		{
			get
			{
				return mImpl.VisitStartDay;
			}
			set
			{
				mImpl.VisitStartDay = value;
			}
		}

        public DVar TimeStamp
		{
			get
			{
				// TimeStamp, SubmitTime and UploadTime have no setter, so scripts can only read
				// them.
				return mImpl.TimeStamp;
			}
		}

        public DVar SubmitTime
		{
			get
			{
				return mImpl.SubmitTime;
			}
		}

        public DVar UploadTime
		{
			get
			{
				return mImpl.UploadTime;
			}
		}

		/// <summary>
		/// A double, forwarded without decimal conversion; only the comparison methods convert.
		/// </summary>
		public double QAScore
		{
			get
			{
				return mImpl.QAScore;
			}
			set
			{
				// The setter hands the double straight through; no rounding or range check occurs
				// here.
				mImpl.QAScore = value;
			}
		}

		public string SurveyorComment
		{
			get
			{
				return mImpl.SurveyorComment;
			}
			set
			{
				// Assignment replaces the comment through the implementation;
				// AppendSurveyorComment below is the adding form.
				mImpl.SurveyorComment = value;
			}
		}

		public string FreeScenarioName
		{
			get
			{
				return mImpl.FreeScenarioName;
			}
			set
			{
				// Read-through and write-through, like the other string properties.
				mImpl.FreeScenarioName = value;
			}
		}

		public void AppendSurveyorComment(string inAddition)
		{
			// Appending is left to the implementation; this adapter does not read the current
			// comment first.
			mImpl.AppendSurveyorComment(inAddition);
		}

		public bool IsChapterVisible(int inChapterIdx)
		{
			// Takes a chapter index, unlike SetChapterID which takes an ID.
			return mImpl.IsChapterVisible(inChapterIdx);
		}

		public void SetChapterVisible(int inChapterIdx, bool inShow)
		{
			mImpl.SetChapterVisible(inChapterIdx, inShow);
		}

		public IChapterInfo GetChapter(int inChapterIdx)
		{
			return mImpl.GetChapter(inChapterIdx);
		}

		public IChapterInfo QuestionChapter(int inQuesIdx)
		{
			return mImpl.QuestionChapter(inQuesIdx);
		}

		public IChapterInfo GetRootChapter()
		{
			return mImpl.GetRootChapter();
		}

		public IChapterInfo[] GetAllChapters()
		{
			// The array comes from the implementation; the adapter does not copy it.
			return mImpl.GetAllChapters();
		}

		public IChapterInfo[] GetNotCompletedChapters()
		{
			return mImpl.GetNotCompletedChapters();
		}

		public string GetNotCompletedChaptersAsString()
		{
			// The string form is a separate implementation call, not built here from
			// GetNotCompletedChapters.
			return mImpl.GetNotCompletedChaptersAsString();
		}

		public void UpdateTOC()
		{
			// Forwarded with no arguments; the adapter neither schedules nor batches the update.
			mImpl.UpdateTOC();
		}

		public string GetAttachment(string inAttahmentName)
		{
			// The attachment name is passed as given; the parameter is spelled inAttahmentName in
			// this file.
			return mImpl.GetAttachment(inAttahmentName);
		}

		/// <summary>
		/// The params DVar[] is forwarded unchanged. The result is a single DVar; use ExtFuncArray
		/// for an array result.
		/// </summary>
		public SurveyToGo.UserLogic.Interfaces.DVar ExtFunc(string inAttahmentName, int inFunctionCode, params SurveyToGo.UserLogic.Interfaces.DVar[] inParams)
		{
			return mImpl.ExtFunc(inAttahmentName, inFunctionCode, inParams);
		}

		public SurveyToGo.UserLogic.Interfaces.DVar[] ExtFuncArray(string inAttahmentName, int inFunctionCode, params SurveyToGo.UserLogic.Interfaces.DVar[] inParams)
		{
			// Array-returning counterpart of ExtFunc, with the same argument layout.
			return mImpl.ExtFuncArray(inAttahmentName, inFunctionCode, inParams);
		}

		public bool AttachFile(string inFilePath)
		{
			// AttachFile and AttachCopy are separate implementation calls; the adapter does not
			// decide between linking and copying.
			return mImpl.AttachFile(inFilePath);
		}

		public bool AttachCopy(string inFilePath)
		{
			return mImpl.AttachCopy(inFilePath);
		}

		public bool AttachFile(string inFilePath, string inDesc, string inName, bool inLinkToQuestion)
		{
			// The longer overload adds description, name and a link-to-question flag, forwarded in
			// that order.
			return mImpl.AttachFile(inFilePath, inDesc, inName, inLinkToQuestion);
		}

		public bool AttachCopy(string inFilePath, string inDesc, string inName, bool inLinkToQuestion)
		{
			return mImpl.AttachCopy(inFilePath, inDesc, inName, inLinkToQuestion);
		}

		public bool AttachLink(string inLink, string inDesc, string inName, bool inLinkToQuestion, string inExt)
		{
			// inExt is the fifth argument, after the link-to-question flag.
			return mImpl.AttachLink(inLink, inDesc, inName, inLinkToQuestion, inExt);
		}

		public int FillFromUL(IListSource ioList, string inListName)
		{
			// ioList is handed over by reference to the list object, so entries the implementation
			// adds appear in the caller's list; the int result is passed back unchanged.
			return mImpl.FillFromUL(ioList, inListName);
		}

		/// <summary>
		/// All query parts are forwarded as strings without changes.
		/// </summary>
		public ITable GetTableFromAttachment(string inAttahmentName, string inDBPass, string inTable, string inColumns, string inWhere, string inOrder)
		{
			// The password, table, columns, where and order strings go through without inspection
			// or escaping on this side.
			return mImpl.GetTableFromAttachment(inAttahmentName, inDBPass, inTable, inColumns, inWhere, inOrder);
		}

		public ITable GetTableFromAttachment(string inAttahmentName, string inDBPass, string inTable, string inColumns, string inWhere, string inOrder, string inGroup)
		{
			// Adds the group string as a seventh argument; otherwise identical to the previous
			// overload.
			return mImpl.GetTableFromAttachment(inAttahmentName, inDBPass, inTable, inColumns, inWhere, inOrder, inGroup);
		}

		public int FillFromAttachment(IListSource ioList, string inAttahmentName, string inDBPass, string inTable, string inTextExp, string inValExp, string inWhere, string inOrder)
		{
			// The text and value expressions come before the where and order strings.
			return mImpl.FillFromAttachment(ioList, inAttahmentName, inDBPass, inTable, inTextExp, inValExp, inWhere, inOrder);
		}

		/// <summary>
		/// The group and default-group flag are forwarded along with the rest of the query parts.
		/// </summary>
		public int FillFromAttachment(IListSource ioList, string inAttahmentName, string inDBPass, string inTable, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
		{
			// Every argument is forwarded in the received order; the adapter builds no query
			// itself.
			return mImpl.FillFromAttachment(ioList, inAttahmentName, inDBPass, inTable, inTextExp, inValExp, inWhere, inOrder, inGroup, inDefaultGroupBy);
		}

		public ITable GetTableFromLocation()
		{
			// The parameterless form calls the implementation's parameterless overload.
			return mImpl.GetTableFromLocation();
		}

		public ITable GetTableFromLocation(string inColumns, string inWhere, string inOrder)
		{
			return mImpl.GetTableFromLocation(inColumns, inWhere, inOrder);
		}

		public ITable GetTableFromLocation(string inColumns, string inWhere, string inOrder, string inGroup)
		{
			return mImpl.GetTableFromLocation(inColumns, inWhere, inOrder, inGroup);
		}

		public int FillFromLocation(IListSource ioList)
		{
			// The fill methods return the implementation's int result as it is.
			return mImpl.FillFromLocation(ioList);
		}

		public int FillFromLocationFilter(IListSource ioList, string inFilterColumn, DVar inCompare)
		{
			// The comparison value is a DVar, so it skips the decimal conversion used by the
			// object-typed comparisons.
			return mImpl.FillFromLocationFilter(ioList, inFilterColumn, inCompare);
		}

		public int FillFromLocationFilter(IListSource ioList, string inTextExp, string inValExp, string inFilterColumn, DVar inCompare)
		{
			return mImpl.FillFromLocationFilter(ioList, inTextExp, inValExp, inFilterColumn, inCompare);
		}

		public int FillFromLocationGroup(IListSource ioList, string inGroup)
		{
			// The group-only form has its own implementation method rather than an overload of
			// FillFromLocation.
			return mImpl.FillFromLocationGroup(ioList, inGroup);
		}

		public int FillFromLocation(IListSource ioList, string inWhere, string inOrder)
		{
			return mImpl.FillFromLocation(ioList, inWhere, inOrder);
		}

		public int FillFromLocation(IListSource ioList, string inTextExp, string inValExp, string inWhere, string inOrder)
		{
			return mImpl.FillFromLocation(ioList, inTextExp, inValExp, inWhere, inOrder);
		}

		/// <summary>
		/// The full overload adds grouping. The shorter overloads forward to their own matching
		/// implementation overloads.
		/// </summary>
		public int FillFromLocation(IListSource ioList, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
		{
			return mImpl.FillFromLocation(ioList, inTextExp, inValExp, inWhere, inOrder, inGroup, inDefaultGroupBy);
		}

		public ITable GetTableFromStore(string inStoreName)
		{
			// Store selected by name; later overloads also select by numeric ID and sub-store.
			return mImpl.GetTableFromStore(inStoreName);
		}

		public ITable GetTableFromStore(string inStoreName, string inColumns, string inWhere, string inOrder)
		{
			return mImpl.GetTableFromStore(inStoreName, inColumns, inWhere, inOrder);
		}

		public ITable GetTableFromStore(string inStoreName, string inColumns, string inWhere, string inOrder, string inGroup)
		{
			return mImpl.GetTableFromStore(inStoreName, inColumns, inWhere, inOrder, inGroup);
		}

		public int FillFromStore(IListSource ioList, string inStoreName)
		{
			return mImpl.FillFromStore(ioList, inStoreName);
		}

		public int FillFromStoreFilter(IListSource ioList, string inStoreName, string inFilterColumn, DVar inCompare)
		{
			// Same filter layout as FillFromLocationFilter, with the store name placed after
			// ioList.
			return mImpl.FillFromStoreFilter(ioList, inStoreName, inFilterColumn, inCompare);
		}

		public int FillFromStoreFilter(IListSource ioList, string inStoreName, string inTextExp, string inValExp, string inFilterColumn, DVar inCompare)
		{
			return mImpl.FillFromStoreFilter(ioList, inStoreName, inTextExp, inValExp, inFilterColumn, inCompare);
		}

		public int FillFromStoreGroup(IListSource ioList, string inStoreName, string inGroup)
		{
			// Group fill for a named store, forwarded unchanged.
			return mImpl.FillFromStoreGroup(ioList, inStoreName, inGroup);
		}

		public int FillFromStore(IListSource ioList, string inStoreName, string inWhere, string inOrder)
		{
			return mImpl.FillFromStore(ioList, inStoreName, inWhere, inOrder);
		}

		public int FillFromStore(IListSource ioList, string inStoreName, string inTextExp, string inValExp, string inWhere, string inOrder)
		{
			return mImpl.FillFromStore(ioList, inStoreName, inTextExp, inValExp, inWhere, inOrder);
		}

		public int FillFromStore(IListSource ioList, string inStoreName, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
		{
			return mImpl.FillFromStore(ioList, inStoreName, inTextExp, inValExp, inWhere, inOrder, inGroup, inDefaultGroupBy);
		}

		/// <summary>
		/// Selects the store by ID and sub-store instead of by name.
		/// </summary>
		public int FillFromStore(IListSource ioList, int inStoreID, string inSubStore, string inTextExp, string inValExp, string inWhere, string inOrder)
		{
			return mImpl.FillFromStore(ioList, inStoreID, inSubStore, inTextExp, inValExp, inWhere, inOrder);
		}

		public int FillFromStore(IListSource ioList, int inStoreID, string inSubStore, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup)
		{
			// Adds the group string; there is no default-group flag in the ID-based overloads.
			return mImpl.FillFromStore(ioList, inStoreID, inSubStore, inTextExp, inValExp, inWhere, inOrder, inGroup);
		}
		
		public ITable GetTableFromSubjectStore()
		{
			// Subject-store counterparts of the location methods, with the same overload shapes.
			return mImpl.GetTableFromSubjectStore();
		}

		public ITable GetTableFromSubjectStore(string inColumns, string inWhere, string inOrder)
		{
			return mImpl.GetTableFromSubjectStore(inColumns, inWhere, inOrder);
		}

		public ITable GetTableFromSubjectStore(string inColumns, string inWhere, string inOrder, string inGroup)
		{
			return mImpl.GetTableFromSubjectStore(inColumns, inWhere, inOrder, inGroup);
		}

		public int FillFromSubjectStore(IListSource ioList)
		{
			return mImpl.FillFromSubjectStore(ioList);
		}

		public int FillFromSubjectStoreFilter(IListSource ioList, string inFilterColumn, DVar inCompare)
		{
			// DVar comparison value forwarded unchanged, as in the other filter variants.
			return mImpl.FillFromSubjectStoreFilter(ioList, inFilterColumn, inCompare);
		}

		public int FillFromSubjectStoreFilter(IListSource ioList, string inTextExp, string inValExp, string inFilterColumn, DVar inCompare)
		{
			return mImpl.FillFromSubjectStoreFilter(ioList, inTextExp, inValExp, inFilterColumn, inCompare);
		}

		public int FillFromSubjectStoreGroup(IListSource ioList, string inGroup)
		{
			return mImpl.FillFromSubjectStoreGroup(ioList, inGroup);
		}

		public int FillFromSubjectStore(IListSource ioList, string inWhere, string inOrder)
		{
			return mImpl.FillFromSubjectStore(ioList, inWhere, inOrder);
		}

		public int FillFromSubjectStore(IListSource ioList, string inTextExp, string inValExp, string inWhere, string inOrder)
		{
			return mImpl.FillFromSubjectStore(ioList, inTextExp, inValExp, inWhere, inOrder);
		}

		public int FillFromSubjectStore(IListSource ioList, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup,  bool inDefaultGroupBy)
		{
			// The default-group flag is the last argument, as in the location and store versions.
			return mImpl.FillFromSubjectStore(ioList, inTextExp, inValExp, inWhere, inOrder, inGroup, inDefaultGroupBy);
		}

		public void ResetQuestion(int inQuesIdx)
		{
			// Reset is done by the implementation; the adapter clears no state of its own.
			mImpl.ResetQuestion(inQuesIdx);
		}

		public IListSource CreateEmptyList()
		{
			// The returned list can be passed as ioList to any of the Fill methods.
			return mImpl.CreateEmptyList();
		}

		/// <summary>
		/// Returns the implementation's Parent, not this adapter.
		/// </summary>
		public SurveyToGo.UserLogic.Interfaces.IUserAccessiable Parent
		{
			get
			{
				// Read-only; no setter exists on this adapter.
				return mImpl.Parent;
			}
		}

		public ISerial GetSerial(string inPort)
		{
			// The port name is passed through unchanged; the ISerial comes straight from the
			// implementation.
			return mImpl.GetSerial(inPort);
		}
		/// <summary>
		/// The same port argument as GetSerial, forwarded to the implementation's Try variant.
		/// </summary>
		public ISerial TryGetSerial(string inPort)
		{
			return mImpl.TryGetSerial(inPort);
		}

		public bool AttachUserFile(string inPrompt)
		{
			// The prompt string is forwarded; any user interaction happens in the implementation.
			return mImpl.AttachUserFile(inPrompt);
		}

		public bool AttachUserCopy(string inPrompt)
		{
			return mImpl.AttachUserCopy(inPrompt);
		}

		public bool AttachUserFile(string inPrompt, string inDesc, string inName, bool inLinkToQuestion)
		{
			// Adds description, name and link flag, in the same order as AttachFile.
			return mImpl.AttachUserFile(inPrompt, inDesc, inName, inLinkToQuestion);
		}

		public bool AttachUserCopy(string inPrompt, string inDesc, string inName, bool inLinkToQuestion)
		{
			return mImpl.AttachUserCopy(inPrompt, inDesc, inName, inLinkToQuestion);
		}

		public string CreateAttachment()
		{
			// Each CreateAttachment overload maps to the implementation overload with the same
			// parameters.
			return mImpl.CreateAttachment();
		}

		public string CreateAttachment(string inDir)
		{
			return mImpl.CreateAttachment(inDir);
		}

		public string CreateAttachment(string inDesc, string inName)
		{
			return mImpl.CreateAttachment(inDesc, inName);
		}

		public string CreateAttachment(string inDir, string inDesc, string inName, bool inLinkToQuestion)
		{
			// The directory comes first and the link flag last.
			return mImpl.CreateAttachment(inDir, inDesc, inName, inLinkToQuestion);
		}

		public string[] GetAttachedFiles()
		{
			// Paths and names come from two separate calls, so their ordering is not matched up
			// here.
			return mImpl.GetAttachedFiles();
		}

		public string[] GetAttachedFilesNames()
		{
			return mImpl.GetAttachedFilesNames();
		}

		public string GetAttachmentByName(string inName)
		{
			// Lookup by name; RemoveAttachmentByName below uses the same key.
			return mImpl.GetAttachmentByName(inName);
		}

		public void RemoveAttachment(string inFile)
		{
			// Removal by file string; the ByName variant takes a name instead.
			mImpl.RemoveAttachment(inFile);
		}

		public void RemoveAttachmentByName(string inName)
		{
			mImpl.RemoveAttachmentByName(inName);
		}

		public bool BrowseTo(string inURL)
		{
			// The URL is forwarded unchanged; the bool result comes from the implementation.
			return mImpl.BrowseTo(inURL);
		}

		public bool RunProcess(string inFile, string inParams)
		{
			// File and parameter strings reach the implementation unchanged; this adapter does not
			// inspect them.
			return mImpl.RunProcess(inFile, inParams);
		}

		public bool RunFile(string inFile, string inParams)
		{
			// Same arguments as RunProcess, sent to a different implementation method.
			return mImpl.RunFile(inFile, inParams);
		}

		public ISimpleCoordinates SubjectGPSLocation
		{
			get
			{
				// Both get and set forward, so an assigned coordinate object is stored by the
				// implementation.
				return mImpl.SubjectGPSLocation;
			}
			set
			{
				mImpl.SubjectGPSLocation = value;
			}
		}

		/// <summary>
		/// Longitude comes before latitude, which is the reverse of the usual lat/long wording.
		/// </summary>
		public ISimpleCoordinates CreateCoordinates(double inLongitude, double inLatitude)
		{
			// Arguments keep the longitude-first order when forwarded; no swap happens here.
			return mImpl.CreateCoordinates(inLongitude, inLatitude);
		}

		/// <summary>
		/// Both degree/minute/second overloads put longitude first.
		/// </summary>
		public ISimpleCoordinates CreateCoordinates(int inLongDegrees, int inLongMinutes, double inLongSeconds, int inLatDegrees, int inLatMinutes, double inLatSeconds)
		{
			return mImpl.CreateCoordinates(inLongDegrees, inLongMinutes, inLongSeconds, inLatDegrees, inLatMinutes, inLatSeconds);
		}

		public ICoordinates GetGPSLocation()
		{
			// GetGPSLocation and GetGPSInfo return different interfaces, each straight from the
			// implementation.
			return mImpl.GetGPSLocation();
		}

		public IGPSInfo GetGPSInfo()
		{
			return mImpl.GetGPSInfo();
		}

		public bool OpenGPS()
		{
			// OpenGPS, GPSOpen and CloseGPS are all forwarded; the adapter keeps no open or closed
			// flag of its own.
			return mImpl.OpenGPS();
		}

		public bool GPSOpen
		{
			get
			{
				return mImpl.GPSOpen;
			}
		}

		public bool CloseGPS()
		{
			return mImpl.CloseGPS();
		}

		/// <summary>
		/// The dates are forwarded in the given order, so swapping them may change the sign of the
		/// result.
		/// </summary>
		public double TimeDiffMilliSeconds(DVar inDate1, DVar inDate2)
		{
			return mImpl.TimeDiffMilliSeconds(inDate1, inDate2);
		}

		public double TimeDiffSeconds(DVar inDate1, DVar inDate2)
		{
			// Same argument order as TimeDiffMilliSeconds; the adapter does no arithmetic, so the
			// unit depends only on which implementation method is called.
			return mImpl.TimeDiffSeconds(inDate1, inDate2);
		}
		public double TimeDiffMinutes(DVar inDate1, DVar inDate2)
		{
			return mImpl.TimeDiffMinutes(inDate1, inDate2);
		}
		public double TimeDiffHours(DVar inDate1, DVar inDate2)
		{
			return mImpl.TimeDiffHours(inDate1, inDate2);
		}
		public double TimeDiffDays(DVar inDate1, DVar inDate2)
		{
			return mImpl.TimeDiffDays(inDate1, inDate2);
		}

		public void SetPageTextFormat(ePageType inPage, params DVar[] inValues)
		{
			// The page is selected by enum, and the params DVar values are forwarded as one array.
			mImpl.SetPageTextFormat(inPage, inValues);
		}

		public void SetPageText(ePageType inPage, string inText)
		{
			mImpl.SetPageText(inPage, inText);
		}

		public string GetPageText(ePageType inPage)
		{
			return mImpl.GetPageText(inPage);
		}

		public void Sleep(int inMilliSeconds)
		{
			// Forwarded synchronously, so this call returns only when the implementation's Sleep
			// returns.
			mImpl.Sleep(inMilliSeconds);
		}

		public void Prompt(string inPrompt)
		{
			// A string argument binds to this overload, and a DVar argument binds to the overload
			// further down.
			mImpl.Prompt(inPrompt);
		}

		public eAskResult Ask(string inPrompt, eAskButtons inButtons)
		{
			// The button set is an enum passed through; the result enum comes back unchanged.
			return mImpl.Ask(inPrompt, inButtons);
		}

		/// <summary>
		/// The DVar overload forwards to the implementation's DVar version, not to the string one.
		/// </summary>
		public void Prompt(DVar inPrompt)
		{
			mImpl.Prompt(inPrompt);
		}

		/// <summary>
		/// The DVar overload forwards to the implementation's DVar version, like Prompt.
		/// </summary>
		public eAskResult Ask(DVar inPrompt, eAskButtons inButtons)
		{
			return mImpl.Ask(inPrompt, inButtons);
		}

		public void DoCustomAction(string inActionName)
		{
			// The action name is forwarded as a string; unknown names are for the implementation
			// to handle.
			mImpl.DoCustomAction(inActionName);
		}

		public bool IsQuestionScored(int inQuesIdx)
		{
			return mImpl.IsQuestionScored(inQuesIdx);
		}

		public void SetQuestionScored(int inQuesIdx, bool inIncluded)
		{
			// The flag is forwarded to the implementation as given.
			mImpl.SetQuestionScored(inQuesIdx, inIncluded);
		}

		public string LastError
		{
			get
			{
				// Read-only; the error text comes from the implementation.
				return mImpl.LastError;
			}
		}

		public int QRef(int inQuesIdx)
		{
			// Forwarded as an int; the adapter does not map the reference itself.
			return mImpl.QRef(inQuesIdx);
		}

		public void FilterAnswersByAnswers(int inTargetQuesIdx, params int[] inSourceIndices)
		{
			// The params source indices arrive as one int[], forwarded unchanged.
			mImpl.FilterAnswersByAnswers(inTargetQuesIdx, inSourceIndices);
		}

		public void FilterTopicsByAnswers(int inTargetQuesIdx, params int[] inSourceIndices)
		{
			mImpl.FilterTopicsByAnswers(inTargetQuesIdx, inSourceIndices);
		}

		public void FilterAnswersByAnswers(int inTargetQuesIdx, bool inShow, params int[] inSourceIndices)
		{
			// The show flag sits before the params indices.
			mImpl.FilterAnswersByAnswers(inTargetQuesIdx, inShow, inSourceIndices);
		}

		public void FilterTopicsByAnswers(int inTargetQuesIdx, bool inShow, params int[] inSourceIndices)
		{
			mImpl.FilterTopicsByAnswers(inTargetQuesIdx, inShow, inSourceIndices);
		}

		/// <summary>
		/// The flags come before the params source indices. Overloads with fewer flags forward to
		/// their matching implementation overloads.
		/// </summary>
		public void FilterAnswersByAnswers(int inTargetQuesIdx, bool inShow, bool inReset, params int[] inSourceIndices)
		{
			mImpl.FilterAnswersByAnswers(inTargetQuesIdx, inShow, inReset, inSourceIndices);
		}

		public void FilterTopicsByAnswers(int inTargetQuesIdx, bool inShow, bool inReset, params int[] inSourceIndices)
		{
			mImpl.FilterTopicsByAnswers(inTargetQuesIdx, inShow, inReset, inSourceIndices);
		}

		public void FilterAnswersByTopics(int inTargetQuesIdx, int inSourceIdx, params int[] inValues)
		{
			// The source question index precedes the params values.
			mImpl.FilterAnswersByTopics(inTargetQuesIdx, inSourceIdx, inValues);
		}

		public void FilterTopicsByTopics(int inTargetQuesIdx, int inSourceIdx, params int[] inValues)
		{
			mImpl.FilterTopicsByTopics(inTargetQuesIdx, inSourceIdx, inValues);
		}

		public void FilterAnswersByTopics(int inTargetQuesIdx, bool inShow, int inSourceIdx, params int[] inValues)
		{
			// The show flag comes before the source index here.
			mImpl.FilterAnswersByTopics(inTargetQuesIdx, inShow, inSourceIdx, inValues);
		}

		public void FilterTopicsByTopics(int inTargetQuesIdx, bool inShow, int inSourceIdx, params int[] inValues)
		{
			mImpl.FilterTopicsByTopics(inTargetQuesIdx, inShow, inSourceIdx, inValues);
		}

		/// <summary>
		/// The source question index comes after the flags and before the params values.
		/// </summary>
		public void FilterAnswersByTopics(int inTargetQuesIdx, bool inShow, bool inReset, int inSourceIdx, params int[] inValues)
		{
			mImpl.FilterAnswersByTopics(inTargetQuesIdx, inShow, inReset, inSourceIdx, inValues);
		}

		public void FilterTopicsByTopics(int inTargetQuesIdx, bool inShow, bool inReset, int inSourceIdx, params int[] inValues)
		{
			mImpl.FilterTopicsByTopics(inTargetQuesIdx, inShow, inReset, inSourceIdx, inValues);
		}

		public void SortAnswers(int inQuesIdx)
		{
			// Sort and randomize are separate implementation calls; the adapter does not shuffle
			// anything.
			mImpl.SortAnswers(inQuesIdx);
		}

		public void RandomizeAnswers(int inQuesIdx)
		{
			// The no-array form lets the implementation choose the order.
			mImpl.RandomizeAnswers(inQuesIdx);
		}

		/// <summary>
		/// The caller supplies the order array, which is forwarded as-is.
		/// </summary>
		public void RandomizeAnswers(int inQuesIdx, int[] inRandomArray)
		{
			mImpl.RandomizeAnswers(inQuesIdx, inRandomArray);
		}

		public void SortTopics(int inQuesIdx)
		{
			mImpl.SortTopics(inQuesIdx);
		}

		public void RandomizeTopics(int inQuesIdx)
		{
			mImpl.RandomizeTopics(inQuesIdx);
		}

		public void RandomizeTopics(int inQuesIdx, int[] inRandomArray)
		{
			// Topic counterpart of RandomizeAnswers with a caller-supplied order array.
			mImpl.RandomizeTopics(inQuesIdx, inRandomArray);
		}

		/// <summary>
		/// ioResult and ioIdx are passed by ref through to the implementation, so values it writes
		/// reach the script caller.
		/// </summary>
		public bool DoCyclicJump(int[] inArrayQ, int inStart, int inEnd, int inJumpAtEnd, ref eJumpQuestionResult ioResult, ref int ioIdx)
		{
			// Both ref arguments alias the caller's variables directly, so no copy-back step is
			// needed after the call.
			return mImpl.DoCyclicJump(inArrayQ, inStart, inEnd, inJumpAtEnd, ref ioResult, ref ioIdx);
		}

		public int GetNextCyclicArrayPosition(int[] inArray, int inCurrPos)
		{
			// The array and the current position are forwarded; the next position is computed by
			// the implementation.
			return mImpl.GetNextCyclicArrayPosition(inArray, inCurrPos);
		}

		public int[] CreateRandomCyclicArray(int inSize)
		{
			// Size only; the start is chosen by the implementation, unlike CreateCyclicArray,
			// which takes inStart.
			return mImpl.CreateRandomCyclicArray(inSize);
		}

		public int[] CreateCyclicArray(int inSize, int inStart)
		{
			return mImpl.CreateCyclicArray(inSize, inStart);
		}

		public int[] CreateRandomArray(int inSize)
		{
			return mImpl.CreateRandomArray(inSize);
		}

		public int[] CreateRandomArray(int inSize, int inMinValue, int inMaxValue)
		{
			// The bounds are forwarded as given; any check that min is not above max belongs to
			// the implementation.
			return mImpl.CreateRandomArray(inSize, inMinValue, inMaxValue);
		}

		public int[] RandomizeArray(int[] inArray)
		{
			// Whether the input array is changed or copied depends on the implementation; the
			// adapter returns its result unchanged.
			return mImpl.RandomizeArray(inArray);
		}

		public int[] ExpandSeqArray(int[] inArray, int inLength)
		{
			return mImpl.ExpandSeqArray(inArray, inLength);
		}

		public string IntArrayToString(int[] inArray)
		{
			// IntArrayToString and StringToIntArray are forwarded separately; no format is defined
			// here.
			return mImpl.IntArrayToString(inArray);
		}

		public int[] StringToIntArray(string inString)
		{
			return mImpl.StringToIntArray(inString);
		}

		public int[] GetAnswers(int inQuesIdx)
		{
			// Three overloads, each sent to the implementation overload with the same parameters.
			return mImpl.GetAnswers(inQuesIdx);
		}

		public int[] GetAnswers(int inQuesIdx, bool inRandom)
		{
			return mImpl.GetAnswers(inQuesIdx, inRandom);
		}

		public int[] GetAnswers(int inQuesIdx, int inMaxSize, bool inRandom)
		{
			return mImpl.GetAnswers(inQuesIdx, inMaxSize, inRandom);
		}

		public bool InArray(int inValue, int[] inArray)
		{
			// The int form; a DVar form with a params array appears further down.
			return mImpl.InArray(inValue, inArray);
		}

		public ItemVisibleRef AVRef(int inAnsIdx, string inValues)
		{
			// AVRef takes an answer index and a values string; AVPosRef takes only the string.
			return mImpl.AVRef(inAnsIdx, inValues);
		}

		public ItemVisibleRef AVPosRef(string inValues)
		{
			return mImpl.AVPosRef(inValues);
		}
		
		public ItemVisibleRef TVRef(int inTopicIdx, string inValues)
		{
			// Topic counterparts of AVRef and AVPosRef.
			return mImpl.TVRef(inTopicIdx, inValues);
		}

		public ItemVisibleRef TVPosRef(string inValues)
		{
			return mImpl.TVPosRef(inValues);
		}

		/// <summary>
		/// The ItemVisibleRef values passed here are typically built with AVRef, AVPosRef, TVRef or
		/// TVPosRef.
		/// </summary>
		public void SetMultiTopicsVisible(int inQuesIdx, DVar inValue, params ItemVisibleRef[] inAVRefs)
		{
			mImpl.SetMultiTopicsVisible(inQuesIdx, inValue, inAVRefs);
		}

		public void SetMultiTopicsVisible(int inQuesIdx, DVar inValue, bool inShow, params ItemVisibleRef[] inAVRefs)
		{
			// The show flag is placed between the DVar value and the params references.
			mImpl.SetMultiTopicsVisible(inQuesIdx, inValue, inShow, inAVRefs);
		}

		public void SetMultiTopicsVisible(int inQuesIdx, DVar inValue, bool inShow, bool inReset, params ItemVisibleRef[] inAVRefs)
		{
			mImpl.SetMultiTopicsVisible(inQuesIdx, inValue, inShow, inReset, inAVRefs);
		}

		public void SetMultiAnswersVisible(int inQuesIdx, DVar inValue, params ItemVisibleRef[] inAVRefs)
		{
			// Answer counterpart of SetMultiTopicsVisible, with the same overload shapes.
			mImpl.SetMultiAnswersVisible(inQuesIdx, inValue, inAVRefs);
		}

		public void SetMultiAnswersVisible(int inQuesIdx, DVar inValue, bool inShow, params ItemVisibleRef[] inAVRefs)
		{
			mImpl.SetMultiAnswersVisible(inQuesIdx, inValue, inShow, inAVRefs);
		}

		public void SetMultiAnswersVisible(int inQuesIdx, DVar inValue, bool inShow, bool inReset, params ItemVisibleRef[] inAVRefs)
		{
			mImpl.SetMultiAnswersVisible(inQuesIdx, inValue, inShow, inReset, inAVRefs);
		}

		public bool IsMatch(string inValues, DVar inMatch)
		{
			// The two-argument form calls the implementation's two-argument overload rather than
			// supplying inMatchEmpty.
			return mImpl.IsMatch(inValues, inMatch);
		}

		public bool IsMatch(string inValues, DVar inMatch, bool inMatchEmpty)
		{
			return mImpl.IsMatch(inValues, inMatch, inMatchEmpty);
		}

		public bool InArray(DVar inValue, params DVar[] inArray)
		{
			// Unlike the int InArray, the value and list are DVar, and the list is a params array.
			return mImpl.InArray(inValue, inArray);
		}

		public int[] GetChapterIterations(int inChapterIndex)
		{
			// Iteration numbers for a chapter; the Names variants return the matching names from
			// separate calls.
			return mImpl.GetChapterIterations(inChapterIndex);
		}

		public int[] GetQuestionIterations(int inQuesIdx)
		{
			return mImpl.GetQuestionIterations(inQuesIdx);
		}


		public string[] GetChapterIterationsNames(int inChapterIndex)
		{
			return mImpl.GetChapterIterationsNames(inChapterIndex);
		}

		public string[] GetQuestionIterationsNames(int inQuesIdx)
		{
			return mImpl.GetQuestionIterationsNames(inQuesIdx);
		}

		public string IterationName
		{
			get
			{
				// Read-only, like IterationIndex below.
				return mImpl.IterationName;
			}
		}

		public int IterationIndex
		{
			get
			{
				return mImpl.IterationIndex;
			}
		}

		public int SID
		{
			get
			{
				// Read-only; forwarded unchanged on each read.
				return mImpl.SID;
			}
		}

		public int DeviceIndex
		{
			get
			{
				return mImpl.DeviceIndex;
			}
		}

		public int SurveyIndex
		{
			get
			{
				return mImpl.SurveyIndex;
			}
		}

		public string DisplaySurveyIndex
		{
			get
			{
				// The display forms are strings obtained from separate implementation properties,
				// not formatted here from the integer indexes.
				return mImpl.DisplaySurveyIndex;
			}
		}

		public string DisplayDeviceIndex
		{
			get
			{
				return mImpl.DisplayDeviceIndex;
			}
		}

		public IULValues ULValues
		{
			get
			{
				// The managers and collections below are returned by reference from the
				// implementation, so scripts use them directly.
				return mImpl.ULValues;
			}
		}

		public IUIMgr UIMgr
		{
			get
			{
				return mImpl.UIMgr;
			}
		}


		public IConnectionMgr ConnectionMgr
		{
			get
			{
				return mImpl.ConnectionMgr;
			}
		}

		public IExternalQuotaMgr GetQuotasForSurvey(Guid inSurveyID)
		{
			// The survey ID is a Guid, matching the type of SurveyID.
			return mImpl.GetQuotasForSurvey(inSurveyID);
		}

		public IQuotaMgr QuotaMgr
		{
			get
			{
				// Returned as the implementation holds it; the adapter does not wrap it.
				return mImpl.QuotaMgr;
			}
		}

		public IChildMgr ChildMgr
		{
			get
			{
				return mImpl.ChildMgr;
			}
		}


		public IExecutionMgr ExecutionMgr
		{
			get
			{
				return mImpl.ExecutionMgr;
			}
		}

		public ILanguageMgr LanguageMgr
		{
			get
			{
				return mImpl.LanguageMgr;
			}
		}


		public ITimers Timers
		{
			get
			{
				// Timers and FileMonitors are read-only references to the implementation's
				// objects.
				return mImpl.Timers;
			}
		}

		public IFileMonitors FileMonitors
		{
			get
			{
				return mImpl.FileMonitors;
			}
		}
		#endregion
	}
}
