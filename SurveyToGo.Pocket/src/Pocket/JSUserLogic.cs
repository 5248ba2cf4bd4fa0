using System;
using System.Collections.Generic;
using Lorbenix.GenericLib;
using System.IO;

namespace SurveyToGo.Pocket
{
    /// <summary>
    /// The JSUserLogic class implements the IUserLogic interface and
    /// interfaces to the Karma JS engine. The class is responsible for loading
    /// the different user JS functions and calling them dependent on the called 
    /// function.
    /// </summary>
    public class JSUserLogic : SurveyToGo.UserLogic.Interfaces.IUserLogic
    {
        private SurveyToGo.UserLogic.Impl.HData[] mDatas;
        private string mSource;
        private EcmaScript.NET.ScriptableObject mScope;
        private JSUserLogicImpl mImpl;
        private Dictionary<string, SurveyToGo.UserLogic.Impl.HData>[] mQuestionTable;
        private Dictionary<string, SurveyToGo.UserLogic.Impl.HData>[] mChapterTable;
        private Dictionary<string, SurveyToGo.UserLogic.Impl.HData>[] mCodeSnippetsTable;
        private SurveyToGo.UserLogic.Interfaces.IUserLogicSurveyInterface mSurvey;

        public static SurveyToGo.UserLogic.Interfaces.IUserLogic CreateUserLogic(Guid inSurveyID, int inSurveyVersion, string inULSource)
        {
            SurveyToGo.UserLogic.Impl.UserLogicContents contents;
            // The source string is deserialized into a UserLogicContents holding the handler list
            // and the script text. The survey ID and version are not used when building the
            // instance.
            GenSerializer.DeSerializeObjectFromString<SurveyToGo.UserLogic.Impl.UserLogicContents>(inULSource, out contents);
            return new JSUserLogic(contents);
        }

        /// <summary>
        /// Map that maps the missing functions.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, bool> mMissingFuncs = new Dictionary<string,bool>();


        /// <summary>
        /// Contructor, recieves all UL data from the survey
        /// </summary>
        /// <param name="inULContents">The user logic contents.</param>
        private JSUserLogic( SurveyToGo.UserLogic.Impl.UserLogicContents inULContents)
        {           
            mDatas = inULContents.Items;
            mSource = inULContents.Source;

            //
            // Setup a convertion of a DVar to an native C# type
            //
            EcmaScript.NET.Types.Cli.CliObject.SetConvertMaster(ConvertMasterImpl.Instance);

            
            // Assign all other data members (0 - or null)
            mImpl = new JSUserLogicImpl();
            // The JSUserLogicImpl object is wrapped as the global scope. Its members are therefore
            // visible to the script as globals, and every function defined by the script is looked
            // up on this same scope.
            mScope = new EcmaScript.NET.Types.Cli.CliObject(mImpl, typeof(JSUserLogicImpl), true);        

            //Create all the question mapping lists
            mQuestionTable = new Dictionary<string, SurveyToGo.UserLogic.Impl.HData>[6];
            for (int qType = 0; qType < 6; qType++)
            {
                mQuestionTable[qType] = new Dictionary<string, UserLogic.Impl.HData>();
            }

            //Create all the chapter mapping lists
            mChapterTable = new Dictionary<string,SurveyToGo.UserLogic.Impl.HData>[8];
            for (int chType = 0; chType < 8; chType++)
            {
                mChapterTable[chType] = new Dictionary<string, SurveyToGo.UserLogic.Impl.HData>();
            }

            //Create the code snippets mapping lists
            mCodeSnippetsTable = new Dictionary<string, SurveyToGo.UserLogic.Impl.HData>[4];
            for (int snippetType = 0; snippetType < 4; snippetType++)
            {
                mCodeSnippetsTable[snippetType] = new Dictionary<string, UserLogic.Impl.HData>();
            }

            //
            // This is the mapping phase.
            // The function goes over the Handlers datas and maps them
            // in the relevant mapping tables.
            //
            foreach (SurveyToGo.UserLogic.Impl.HData h in mDatas)
            {
                //
                // Check for functions with the same name chuck them out!
                //
                h.Fix();

                switch (h.HTp)
                {
                    case SurveyToGo.UserLogic.Impl.eHandlerType.ehtQuestion:
                        // Dictionary.Add throws ArgumentException when two handlers share a
                        // sub-type and key. That exception stops the constructor, so each key must
                        // be unique within its table. Handlers of any other HTp are ignored.
                        mQuestionTable[(int)h.QTp].Add(h.Key, h);
                        break;
                    case SurveyToGo.UserLogic.Impl.eHandlerType.ehtChapter:
                        mChapterTable[(int)h.CTp].Add(h.Key, h);
                        break;
                    case SurveyToGo.UserLogic.Impl.eHandlerType.ehtSnippet:
                        mCodeSnippetsTable[(int)h.STp].Add(h.Key, h);
                        break;
                }
            }
        }

        /// <summary>
        /// Function recieving an object that represents the script functions that are implmented 
        /// inside IUserLogic language. The returned IUserAccessiable is expected to be in use while
        /// All surveyWs are not disposed. If the IUserLogic have more resources to release 
        /// it should release them when it is disposed (by calling CoUninitialize() for instance ).
        /// </summary>
        public SurveyToGo.UserLogic.Interfaces.IUserAccessiable GetUA()
        {
            // The object returned is the same one that serves as the script's global scope, so
            // state the host sets on it is visible to the script.
            return mImpl;
        }

        /// <summary>
        /// The opposite to IUserLogic.GetUA():
        /// This function recieves the User logic interface from SurveyW.
        /// 
        /// </summary>
        /// <param name="inSurvey"></param>
        /// <returns>returns true if Ok and false if error have occured</returns>
        public bool Init(SurveyToGo.UserLogic.Interfaces.IUserLogicSurveyInterface inSurvey)
        {
            {
                // mSurvey is assigned before the script is evaluated because CallFunction only
                // reports errors when mSurvey is not null.
                mImpl.Init(inSurvey);
                mSurvey = inSurvey;
            }

            // 
            // Following is the JS engine specific block.
            // The Karma JS (ECMA script .NET) engine need to define a variable (context) 
            // each time before any operation on the engine.
            // 
            // First - the evaluate function should evalute the watch expressions.
            //
            using(EcmaScript.NET.Context context = EcmaScript.NET.Context.Enter())
            {
                context.InitStandardObjects(mScope);
                // The whole script is evaluated once into the shared scope, so its top-level
                // functions become properties of mScope. A syntax or runtime error here is not
                // caught and escapes from Init instead of returning false.
                context.EvaluateString(mScope, mSource, "ulscript", 1, null);

                //
                // Everythings work fine - init everything
                //
                
                {
                    // The init function is called as required, so a script without it is reported
                    // as missing through ReportError. mSurvey must already be set so that this
                    // report can be delivered.
                    CallFunction("JSDBLInitAllScript", false);
                }                

            }

            // Just if no errors were found
            return true;
        }

        /// <summary>
        /// Simple function for calling a JS function (as defined in the UL editor)
        /// and checking for success/failure.
        /// </summary>
        /// <param name="inFunctionName">The name of the function to call.</param>
        /// <param name="inParams">The parameters of the function to call.</param>
        /// <returns>The return value of the JS function</returns>
        private object CallFunction(string inFunctionName, bool inOptional, params object[] inParams)
        {
            object retVal = null;

            try
            {
                using (EcmaScript.NET.Context context = EcmaScript.NET.Context.Enter())
                {
                    // The function is looked up by name on the global scope at every call, so a
                    // script that reassigns a global function changes which code later calls run.
                    object funcObject = mScope.Get(inFunctionName, mScope);
                    EcmaScript.NET.IFunction func = funcObject as EcmaScript.NET.IFunction;
                    
                    if ( func != null)
                    {
                        retVal = func.Call(context, mScope, mScope, inParams);
                    }
                    else
                    {
                        // An optional function that is absent is skipped silently. A required one
                        // produces an error report, and the call still returns null.
                        if (!inOptional && mSurvey != null)
                            mSurvey.ReportError(String.Format("Function {0} is missing!", inFunctionName));
                    }
                }
            }
            catch (Exception ex)
            {
                if ( mSurvey != null )
                    mSurvey.ReportError(String.Format("Error in function: {0} [{1}]", inFunctionName, ex.Message));
            }

            return retVal;
        }

        // IUserLogic Implne member

        /// <summary>
        /// this function is called by SurveyW when a new
        /// survey started.
        /// </summary>
        public void StartSurvey()
        {
            try
            {
                // CallFunction already catches and reports errors, and the outer catch only guards
                // against a failure inside that reporting.
                CallFunction("StartSurvey", true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// this function is called by SurveyW when a new
        /// question gotes focus. if the script returns true - 
        /// SurveyW should present the question
        /// </summary>
        /// <param name="inQuestionIdx">The index of the question entering</param>
        /// <param name="outError">The execution error (string.Empty if no error)</param>
        /// <returns>The result of the function</returns>
        public SurveyToGo.UserLogic.Interfaces.eEnterQuestionResult  EnterQuestion(int inQuestionIdx, out string outError)
        {
            outError = string.Empty;            
            // SkipItem is returned when no enter handler exists for the question or when the
            // handler fails.
            SurveyToGo.UserLogic.Interfaces.eEnterQuestionResult retVal = SurveyToGo.UserLogic.Interfaces.eEnterQuestionResult.eeqrNotImpl;

            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtQuestion, SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtEntranceRule, inQuestionIdx.ToString());
            if (handler != null)
            {
                try
                {
                    // Fix index for setting live data
                    mImpl.SetQuesIdx(inQuestionIdx);
                    // The cast throws when the script returns null, a non-boolean value, or fails.
                    // outError then receives the exception text, and the result stays SkipItem.
                    bool out_param = (bool)CallFunction(handler.Name, false);
                    retVal = (out_param == true) ? SurveyToGo.UserLogic.Interfaces.eEnterQuestionResult.eeqrEnter : SurveyToGo.UserLogic.Interfaces.eEnterQuestionResult.eeqrSkip;
                }
                catch (Exception ex)
                {
                    outError = ex.ToString();
                }

                // Reset EXT_CUR
                mImpl.SetQuesIdx(-1);
            }

            return retVal;
        }

        /// <summary>
        /// This function returns a list of all the Questions and
        /// chapters that are depended upon in this question.
        /// When any of the items on the list are changed - the
        /// question should be checked again.
        /// </summary>
        /// <param name="inQuestionIdx">The index of the question</param>
        /// <param name="inType">The type of dependencies to return</param>
        /// <returns>An object that holds all the dependencie - and null in case nothing</returns>
        public SurveyToGo.UserLogic.Interfaces.IDependencies GetQuestionDependencies(int inQuestionIdx, SurveyToGo.UserLogic.Interfaces.eQuestionDependencyType inType)
        {
            SurveyToGo.UserLogic.Interfaces.IDependencies retVal = null;

            // Any dependency type not listed below falls back to the Enabled handler table.
            SurveyToGo.UserLogic.Impl.eQuestionHandlerType qhTp = SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtEntranceRule;
            switch (inType)
            {
                case SurveyToGo.UserLogic.Interfaces.eQuestionDependencyType.eqdtEntrance:
                    // The Enable dependency is read from the Enter handler, because that handler
                    // decides whether the question is shown.
                    qhTp = SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtEntranceRule;
                    break;
                case SurveyToGo.UserLogic.Interfaces.eQuestionDependencyType.eqdtJump:
                    qhTp = SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtJumpingRule;
                    break;
                case SurveyToGo.UserLogic.Interfaces.eQuestionDependencyType.eqdtStart:
                    qhTp = SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtStart;
                    break;
                case SurveyToGo.UserLogic.Interfaces.eQuestionDependencyType.eqdtValidation:
                    qhTp = SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtValidationRule;
                    break;
                case SurveyToGo.UserLogic.Interfaces.eQuestionDependencyType.eqdtEnd:
                    qhTp = SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtEnd;
                    break;
                case SurveyToGo.UserLogic.Interfaces.eQuestionDependencyType.eqdtExpression:
                    qhTp = SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtExpression;
                    break;
            }

            // Question handlers are keyed by the question index as a decimal string, for example
            // question 12 uses the key "12".
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtQuestion, qhTp, inQuestionIdx.ToString());
            if (handler != null)
            {
                // Only the dependency lists stored with the handler are returned. The script is
                // not run to work them out.
                retVal = new SurveyToGo.UserLogic.Impl.DependenciesImpl(handler.QDep, handler.CDep);
            }

            return retVal;
        }
        
        ///
        /// this function is called by SurveyW when the user presses the Jump button.
        /// SurveyW should set the question pointer to *outIdx if the function returns true 
        ///
        public SurveyToGo.UserLogic.Interfaces.eJumpQuestionResult JumpQuestion(int inQuestionIdx, out int outIdx)
        {
            outIdx = 0;
            SurveyToGo.UserLogic.Interfaces.eJumpQuestionResult retVal = SurveyToGo.UserLogic.Interfaces.eJumpQuestionResult.ejqrNone;
            bool specialMacroUsed = false;

            // First Check for special handler.
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtQuestion, SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtJumpingRule, SurveyToGo.UserLogic.Interfaces.ULConsts.kGeneralJumpIdx.ToString());
            if (handler != null)
            {
                try
                {
                    JumpRetVal jumpRetVal = new JumpRetVal();
                           
                    // Fix index for setting live data
                    mImpl.SetQuesIdx(inQuestionIdx);
                    CallFunction(handler.Name, false, jumpRetVal /* params */);
                    // The script fills the fields of the JumpRetVal passed to it, and the integer
                    // is read back as the result enum. If the script never sets retVal, the field
                    // stays 0. The outcome then depends on which enum member has the value 0.
                    retVal = (SurveyToGo.UserLogic.Interfaces.eJumpQuestionResult)jumpRetVal.retVal;

                    if( retVal != SurveyToGo.UserLogic.Interfaces.eJumpQuestionResult.ejqrNone )
                    {
                        outIdx = jumpRetVal.outIdx;
                        // The special handler reports a 1-based target, so it is shifted to
                        // 0-based here; any value of 0 or below becomes -1. For example, 5 becomes
                        // 4, and 0 or -3 become -1. The per-question handler further down has no
                        // such shift, so its index is passed through as the script set it.
                        outIdx = (jumpRetVal.outIdx > 0) ? (jumpRetVal.outIdx - 1) : (-1); // Index need to be decremented by 1
                        specialMacroUsed = true;
                    }
                }
                catch (Exception )
                {
                    // Return [[CD]] as false ( no jump ) on error.                    
                }

                // Reset EXT_CUR
                mImpl.SetQuesIdx(-1);
            }

            // The per-question jump handler runs only when the special handler was missing,
            // failed, or left the result at Default.
            if (!specialMacroUsed)
            {
                handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtQuestion, SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtJumpingRule, inQuestionIdx.ToString());
                if (handler != null)
                {
                    try
                    {
                        JumpRetVal jumpRetVal = new JumpRetVal();

                        // Fix index for setting live data
                        mImpl.SetQuesIdx(inQuestionIdx);
                        CallFunction(handler.Name, false, jumpRetVal /* params */);
                        retVal = (SurveyToGo.UserLogic.Interfaces.eJumpQuestionResult)jumpRetVal.retVal;

                        if (retVal != SurveyToGo.UserLogic.Interfaces.eJumpQuestionResult.ejqrNone)
                        {
                            outIdx = jumpRetVal.outIdx;
                        }
                    }
                    catch (Exception )
                    {
                        // Return [[CD]] as false ( no jump ) on error.
                        
                    }

                    // Reset EXT_CUR
                    mImpl.SetQuesIdx(-1);
                }
            }


            return retVal;
        }

        /// <summary>
        /// Returns the possible jump options of a specific question
        /// </summary>
        /// <param name="inQuestionIdx">The question</param>
        /// <returns>The destination options object</returns>
        public SurveyToGo.UserLogic.Interfaces.IDestinationOptions GetJumpOptions(int inQuestionIdx)
        {
            SurveyToGo.UserLogic.Interfaces.IDestinationOptions retVal = null;
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtQuestion, SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtJumpingRule, inQuestionIdx.ToString());

            if (handler != null)
            {
                // The jump options come from the jump handler's stored lists. The special -1977
                // handler is not consulted here.
                retVal = new SurveyToGo.UserLogic.Impl.DestinationOptionsImpl(handler.QJmp, handler.CJmp, handler.OJmp);
            }

            return retVal;
        }

        /// <summary>
        /// this function is called by SurveyW before leaving a question
        /// in case the question returns false - SurveyW should "not" leave
        /// the question and present it again
        /// </summary>
        /// <param name="inQuestionIdx">The question to validate</param>
        /// <param name="outID">The Language invariant ID of the string (the number rec in strings.xml)</param>
        /// <param name="outMessage">The message.</param>
        /// <returns>True if ok and False if problem with teh functions</returns>
        public bool ValidateQuestion(int inQuestionIdx, out int outID, out string outMessage)
        {
            outID = -1;
            outMessage = string.Empty;

            // Be default - the function return true (OK)
            bool retVal = true;

            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtQuestion, SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtValidationRule, inQuestionIdx.ToString());
            if (handler != null)
            {
                try
                {                    
                    ValidateRetVal validate = new ValidateRetVal();

                    // Fix index for setting live data
                    mImpl.SetQuesIdx(inQuestionIdx);

                    CallFunction(handler.Name, false, validate /* params */);
                    retVal = validate.retVal;
                    
                    // The ID and message are copied only on failure; on success outID stays -1 and
                    // the message stays empty.
                    if (retVal == false)
                    {
                        outID = validate.outID;
                        outMessage = validate.outMessage;
                    }
                }
                catch (Exception )
                {
                }

                // Reset EXT_CUR
                mImpl.SetQuesIdx(-1);
            }

            return retVal;
        }

        /// <summary>
        /// Calclutates a question expression value.
        /// </summary>
        /// <param name="inQuestionIdx">The question to get the value from.</param>
        /// <param name="outSuccessful">true if the calculation was succesful otherwise false</param>
        /// <param name="outError">If it wasn't succesful - the returning error otherwise empty string</param>
        /// <returns>A question type</returns>
        public SurveyToGo.UserLogic.Interfaces.DVar CalcQuestionExpression(int inQuestionIdx, out bool outSuccessful, out string outError)
        {
            SurveyToGo.UserLogic.Interfaces.DVar retVal = null;
            outSuccessful = true;
            outError = string.Empty;
            // The index is set before the lookup and reset after the catch, so it is restored even
            // when the handler throws.
            mImpl.SetQuesIdx(inQuestionIdx);
            try
            {
                SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtQuestion, SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtExpression, inQuestionIdx.ToString());
                if (handler != null)
                {
                    object val = CallFunction(handler.Name, false);
                    if (val != null)
                    {
                        // The registered converter normally turns the result into a DVar. A
                        // CliObject reaching here is unwrapped to the underlying .NET object
                        // before the DVar is built.
                        if (val is EcmaScript.NET.Types.Cli.CliObject)
                        {
                            // Support passing C# objects.
                            // We should reach here only in case conversion master could not convert the type
                            EcmaScript.NET.Types.Cli.CliObject obj = val as EcmaScript.NET.Types.Cli.CliObject;
                            retVal = SurveyToGo.UserLogic.Interfaces.DVar.Create(obj.Unwrap());
                        }
                        else
                        {
                            retVal = SurveyToGo.UserLogic.Interfaces.DVar.Create(val);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
                outSuccessful = false;
            }

            mImpl.SetQuesIdx(-1);

            // A missing handler, a null result or a failure all yield an empty DVar rather than
            // null, so callers always receive an object. outSuccessful is false only when an
            // exception was caught.
            if (retVal == null)
            {
                retVal = SurveyToGo.UserLogic.Interfaces.DVar.Create();
            }

            return retVal;
        }

        /// <summary>
        /// this function is called when question "change" focus in a chapter
        /// </summary>
        /// <param name="inQuestionIdx">The index of the question</param>
        /// <param name="outError">The error during function execution</param>
        public void StartQuestion(int inQuestionIdx, out string outError)
        {
            outError = string.Empty;
            mImpl.SetQuesIdx(inQuestionIdx);
            try
            {
                SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtQuestion, SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtStart, inQuestionIdx.ToString());
                if (handler != null)
                {
                    CallFunction(handler.Name, false);
                }
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
            }

            mImpl.SetQuesIdx(-1);
        }

        /// <summary>
        /// this function is called when question "exit" focus in a chapter
        /// </summary>
        /// <param name="inQuestionIdx">The index of the question</param>
        /// <param name="outError">The error during function execution</param>
        public void EndQuestion(int inQuestionIdx, out string outError)
        {
            outError = string.Empty;
            mImpl.SetQuesIdx(inQuestionIdx);
            try
            {
                SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtQuestion, SurveyToGo.UserLogic.Impl.eQuestionHandlerType.eqhtEnd, inQuestionIdx.ToString());
                if (handler != null)
                {
                    CallFunction(handler.Name, false);
                }
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
            }

            mImpl.SetQuesIdx(-1);
        }

        /// <summary>
        /// this function is called for calculating a bucket the can be used inside the quota
        /// definition.
        /// </summary>
        /// <param name="inBucketID">The bucket ID</param>
        /// <returns>Bucket ID if succeed or -1</returns>
        public int CalcBucket(int inBucketID)
        {
            int retVal = -1;
            try
            {
                // Quota buckets are stored as snippets keyed by the bucket ID as a string, and the
                // ID is also passed to the script as its argument.
                SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtSnippet, SurveyToGo.UserLogic.Impl.eSnippetType.estBucket, inBucketID.ToString());
                if (handler != null)
                {
                    SurveyToGo.UserLogic.Interfaces.DVar res = SurveyToGo.UserLogic.Interfaces.DVar.Create(CallFunction(handler.Name, false, inBucketID));
                    // The result is converted to an integer DVar. When that conversion gives null,
                    // -1 is returned.
                    SurveyToGo.UserLogic.Interfaces.DVar resToGet = res.GetAsType(SurveyToGo.UserLogic.Interfaces.DVar.eVT.Int);
                    if (resToGet != null)
                        retVal = (int)resToGet; // Do this two stage operation to avoid compilation warning ( as int )
                }
            }
            catch (Exception ex)
            {
                // The exception is discarded, so a failing bucket script yields -1 with no report.
                ex.ToString();
            }

            return retVal;
        }

        /// <summary>
        /// Get the available bucket ids
        /// </summary>
        /// <returns></returns>
        public int[] GetBuckets()
        {
            List<int> retVal = new List<int>();
            foreach(string stringKey in mCodeSnippetsTable[(int)SurveyToGo.UserLogic.Impl.eSnippetType.estBucket].Keys )
            {
                // Int32.Parse assumes every quota key is a decimal integer. A non-numeric key
                // throws FormatException out of GetBuckets. The order follows the dictionary's
                // enumeration.
                retVal.Add(Int32.Parse(stringKey));
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// Gets the bucket dependencies
        /// </summary>
        /// <param name="inBucketID">The bucket ID</param>
        /// <returns></returns>
        public SurveyToGo.UserLogic.Interfaces.IDependencies GetBucketDependencies(int inBucketID)
        {
            SurveyToGo.UserLogic.Interfaces.IDependencies retVal = null;
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtSnippet, SurveyToGo.UserLogic.Impl.eSnippetType.estBucket, inBucketID.ToString());
            if (handler != null)
            {
                retVal = new SurveyToGo.UserLogic.Impl.DependenciesImpl(handler.QDep, handler.CDep);
            }

            return retVal;
        }

        /// <summary>
        /// Gets the text replacement dependencies
        /// </summary>
        /// <param name="inTextReplacemnetID"></param>
        /// <returns></returns>
        public SurveyToGo.UserLogic.Interfaces.IDependencies GetTextReplacementDependencies(string inTextReplacemnetID)
        {
            SurveyToGo.UserLogic.Interfaces.IDependencies retVal = null;
            // Text replacements are keyed by their string ID as given, with no conversion to a
            // number.
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtSnippet, SurveyToGo.UserLogic.Impl.eSnippetType.estTextReplacement, inTextReplacemnetID);
            if (handler != null)
            {
                retVal = new SurveyToGo.UserLogic.Impl.DependenciesImpl(handler.QDep, handler.CDep);
            }

            return retVal;
        }

        /// <summary>
        /// this function is called for calculating a text replacemnt expression
        /// </summary>
        /// <param name="inTextReplacemnetID">The text replacemnet ID</param>
        /// <param name="inIteratorIdx">The 0 base iterator idx, -1 is outside the iterator context </param>
        /// <returns>Return value is the replacment or empty if error</returns>
        public string GetTextReplacement(string inTextReplacemnetID, int inIteratorIdx)
        {
            string retVal = string.Empty;

            try
            {
                SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtSnippet, SurveyToGo.UserLogic.Impl.eSnippetType.estTextReplacement, inTextReplacemnetID);
                if (handler != null)
                {
                    // When the script returns null, calling ToString throws. The catch then leaves
                    // the result as an empty string.
                    retVal = CallFunction(handler.Name, false, inIteratorIdx).ToString();
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            return retVal;
        }

        /// <summary>
        /// this function is called by SurveyW to get chapter depnedencies
        /// </summary>
        /// <param name="inChapterID">The chapter ID (note that ID != index...)</param>
        /// <param name="inType">The required dependencie type</param>
        /// <returns>The dependencies or null if none</returns>
        public SurveyToGo.UserLogic.Interfaces.IDependencies GetChapterDependencies(int inChapterID, SurveyToGo.UserLogic.Interfaces.eChapterDependencyType inType)
        {
            SurveyToGo.UserLogic.Interfaces.IDependencies retVal = null;

            // Chapter dependencies are always read from the BeginCrit handler, whatever inType
            // asks for.
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtChapter, SurveyToGo.UserLogic.Impl.eChapterHandlerType.echtEntranceRule, inChapterID.ToString());
            if (handler != null)
            {
                retVal = new SurveyToGo.UserLogic.Impl.DependenciesImpl(handler.QDep, handler.CDep);
            }

            return retVal;
        }

        /// <summary>
        /// this function is called by SurveyW to check if a chapter is enabled or not
        /// </summary>
        /// <param name="inChapterID">The chapter ID (note that ID != index...)</param>
        /// <param name="outError">The execution error (string.Empty if no error)</param>
        /// <returns>the result of the function</returns>
        public SurveyToGo.UserLogic.Interfaces.eEnterChapterResult EnterChapter(int inChapterID, out string outError)
        {
            outError = string.Empty;
            // Error is returned when no BeginCrit handler exists or the handler fails. That
            // differs from questions, which fall back to SkipItem.
            SurveyToGo.UserLogic.Interfaces.eEnterChapterResult retVal = SurveyToGo.UserLogic.Interfaces.eEnterChapterResult.eecrNotImpl;

            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtChapter, SurveyToGo.UserLogic.Impl.eChapterHandlerType.echtEntranceRule, inChapterID.ToString());
            if (handler != null)
            {
                try
                {
                    //
                    // Fix value for scope
                    //
                    mImpl.SetChapterID(inChapterID);

                    //
                    bool out_param = (bool)CallFunction(handler.Name, false);
                    retVal = (out_param == true) ? SurveyToGo.UserLogic.Interfaces.eEnterChapterResult.eecrEnter : SurveyToGo.UserLogic.Interfaces.eEnterChapterResult.eecrSkip;
                }
                catch (Exception ex)
                {
                    outError = ex.ToString();
                }

                // Reset EXT_CUR
                mImpl.SetChapterID(-1);
            }

            return retVal;
        }

        ///
        /// this function is called by SurveyW when it starts to execute a chapter
        ///
        public void StartChapter(int inChapterID, out string outError)
        {
            outError = string.Empty;
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtChapter, SurveyToGo.UserLogic.Impl.eChapterHandlerType.echtStart, inChapterID.ToString());
            if (handler != null)
            {
                try
                {
                    //
                    // Fix value for scope
                    //
                    mImpl.SetChapterID(inChapterID);

                    //
                    CallFunction(handler.Name, false);                    
                }
                catch (Exception ex)
                {
                    outError = ex.ToString();
                }

                // Reset EXT_CUR
                mImpl.SetChapterID(-1);
            }
        }

        ///
        /// this function is called by SurveyW when it stops to execute a chapter
        ///
        public void EndChapter(int inChapterID, out string outError)
        {
            outError = string.Empty;
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtChapter, SurveyToGo.UserLogic.Impl.eChapterHandlerType.echtEnd, inChapterID.ToString());
            if (handler != null)
            {
                try
                {
                    //
                    // Fix value for scope
                    //
                    mImpl.SetChapterID(inChapterID);

                    //
                    CallFunction(handler.Name, false);                   
                }
                catch (Exception ex)
                {
                    outError = ex.ToString();
                }

                // Reset EXT_CUR
                mImpl.SetChapterID(-1);
            }
        }
        
        /// <summary>
        /// this function is called by SurveyW when an iteration is starting
        /// </summary>
        /// <param name="inChapterID">The chapter ID (note that ID != index...)</param>
        /// <param name="outError">The execution error, empty string of no error </param>
        public void IterationStartScript(int inChapterID, out string outError)
        {
            outError = string.Empty;
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtChapter, SurveyToGo.UserLogic.Impl.eChapterHandlerType.echtStartIteration, inChapterID.ToString());
            if (handler != null)
            {
                try
                {
                    //
                    // Fix value for scope
                    //
                    mImpl.SetChapterID(inChapterID);

                    //
                    CallFunction(handler.Name, false);                    
                }
                catch (Exception ex)
                {
                    outError = ex.ToString();
                }

                // Reset EXT_CUR
                mImpl.SetChapterID(-1);
            }

        }

        /// <summary>
        /// this function is called by SurveyW when an iteration is ending
        /// </summary>
        /// <param name="outError">The execution error, empty string of no error </param>
        public void IterationEndScript(int inChapterID, out string outError)
        {
            outError = string.Empty;
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtChapter, SurveyToGo.UserLogic.Impl.eChapterHandlerType.echtEndIteration, inChapterID.ToString());
            if (handler != null)
            {
                try
                {
                    //
                    // Fix value for scope
                    //
                    mImpl.SetChapterID(inChapterID);

                    //
                    CallFunction(handler.Name, false);
                }
                catch (Exception ex)
                {
                    outError = ex.ToString();
                }

                // Reset EXT_CUR
                mImpl.SetChapterID(-1);
            }

        }

        /// <summary>
        /// this function is called by SurveyW when an iteration is breaking condition evaluation
        /// </summary>
        public bool BreakIteration(int inChapterID, out string outError)
        {
            outError = string.Empty;
            // Without a handler the iteration is not broken. When the handler fails, false is kept
            // and outError is set.
            bool retVal = false;
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtChapter, SurveyToGo.UserLogic.Impl.eChapterHandlerType.echtBreakIteration, inChapterID.ToString());
            if (handler != null)
            {
                try
                {
                    //
                    // Fix value for scope
                    //
                    mImpl.SetChapterID(inChapterID);

                    //
                    bool out_param = (bool)CallFunction(handler.Name, false);
                    retVal = out_param;
                }
                catch (Exception ex)
                {
                    outError = ex.ToString();
                }

                // Reset EXT_CUR
                mImpl.SetChapterID(-1);
            }

            return retVal;
        }

        /// <summary>
        /// this function is called by SurveyW before performing an iteration
        /// </summary>
        public bool EnterIteration(int inChapterID, out string outError)
        {
            outError = string.Empty;
            // Without a handler the iteration is entered. When the handler fails, true is kept and
            // outError is set.
            bool retVal = true;
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtChapter, SurveyToGo.UserLogic.Impl.eChapterHandlerType.echtEnterIteration, inChapterID.ToString());
            if (handler != null)
            {
                try
                {
                    //
                    // Fix value for scope
                    //
                    mImpl.SetChapterID(inChapterID);

                    //
                    bool out_param = (bool)CallFunction(handler.Name, false);
                    retVal = out_param;
                }
                catch (Exception ex)
                {
                    outError = ex.ToString();
                }

                // Reset EXT_CUR
                mImpl.SetChapterID(-1);
            }

            return retVal;
        }

        /// <summary>
        /// this function is called by SurveyW when checking for the dependencies of a ListSource
        ///  it is supposed to recieve an handle of some kind to a mechanism that allows it to monitor changes of this
        /// snippet, for example if it is a dependent - it will regiter the dependent questions
        /// this handle will be inserted to the watch functions
        /// </summary>
        /// <param name="inListSourceID">The List source ID</param>
        /// <returns>The dependencies</returns>
        public SurveyToGo.UserLogic.Interfaces.IDependencies GetListSourceDependencies(int inListSourceID)
        {
            SurveyToGo.UserLogic.Interfaces.IDependencies retVal = null;

            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtSnippet, SurveyToGo.UserLogic.Impl.eSnippetType.estListSource, inListSourceID.ToString());
            if (handler != null)
            {
                retVal = new SurveyToGo.UserLogic.Impl.DependenciesImpl(handler.QDep, handler.CDep);
            }

            return retVal;
        }

        /// <summary>
        /// this function is called by SurveyW when asking to get the ListSource (depends on the resourceType)
        /// </summary>
        /// <param name="inListSourceID">The List source ID</param>
        /// <param name="inQuestionIdx">The question index (note that the one that request values form <ExtFix idx>)</param>
        /// <returns></returns>
        public SurveyToGo.UserLogic.Interfaces.STGListItem[] GetListSource(int inListSourceID, int inQuestionIdx)
        {
            SurveyToGo.UserLogic.Interfaces.STGListItem[] retVal = null;

            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtSnippet, SurveyToGo.UserLogic.Impl.eSnippetType.estListSource, inListSourceID.ToString());
            if (handler != null)
            {
                try
                {                    
                    //
                    // Fix index for setting live data
                    //
                    mImpl.SetQuesIdx(inQuestionIdx);

                    SurveyToGo.UserLogic.Impl.UserLogicImpl.ListSourceImpl listSource = new SurveyToGo.UserLogic.Impl.UserLogicImpl.ListSourceImpl();

                    //
                    CallFunction(handler.Name, false, listSource);
                    
                    // Items are collected from the ListSourceImpl that the script filled. The
                    // result stays null when there is no handler or the script fails.
                    retVal = listSource.GetListItems();
                }
                catch (Exception )
                {
                }

                // Reset EXT_CUR
                mImpl.SetQuesIdx(-1);
            }

            return retVal;
        }

        #region Lists Queries

        /// <summary>
        /// Get the location list ( if not available return empty)
        /// </summary>
        /// <returns>list of items</returns>
        public SurveyToGo.UserLogic.Interfaces.STGListItem[] GetLocationList()
        {
            // These calls are delegated straight to the implementation object that the script
            // scope wraps, without running the script.
            return mImpl.Impl.GetLocationList();
        }

        /// <summary>
        /// Get the subject stores in the current location list ( if not available return empty)
        /// </summary>
        /// <returns>list of stores</returns>
        public SurveyToGo.UserLogic.Interfaces.STGListItem[] GetSubjectStoreList()
        {
            return mImpl.Impl.GetSubjectStoreList();
        }

        /// <summary>
        /// Get the stores by subject Ext-Ref-number ( if not available return empty)
        /// </summary>
        /// <param name="inExtRefNum">Ext-Ref-number</param>
        /// <returns>list of stores</returns>
        public SurveyToGo.UserLogic.Interfaces.STGListItem[] GetStoreList(int inExtRefNum)
        {
            return mImpl.Impl.GetStoreList(inExtRefNum);
        }

        /// <summary>
        /// this functions returns a list of all the existing list-sources
        /// </summary>
        /// <returns></returns>
        public SurveyToGo.UserLogic.Interfaces.ListSourceHeader[] GetListSources()
        {
            List<SurveyToGo.UserLogic.Interfaces.ListSourceHeader> retVal = new List<SurveyToGo.UserLogic.Interfaces.ListSourceHeader>();
            Dictionary<string, SurveyToGo.UserLogic.Impl.HData>.Enumerator en = mCodeSnippetsTable[(int)SurveyToGo.UserLogic.Impl.eSnippetType.estListSource].GetEnumerator();
            while (en.MoveNext())
            {
                // List source keys must parse as integers. A null display name is sent as an empty
                // string.
                retVal.Add(SurveyToGo.UserLogic.Impl.UserLogicImpl.CreateListSourceHeader(Int32.Parse(en.Current.Key), (en.Current.Value.DispName == null ? string.Empty : en.Current.Value.DispName)));
            }

            return retVal.ToArray();

        }

        /// <summary>
        /// this functions is called for getting the dependencies of a custom action
        /// </summary>
        /// <param name="inCustomActionID">The custom action ID (Note that ID != idx)</param>
        /// <returns>The dependencies or null if returns</returns>
        public SurveyToGo.UserLogic.Interfaces.IDependencies GetCustomActionDependencies(int inCustomActionID)
        {
            SurveyToGo.UserLogic.Interfaces.IDependencies retVal = null;
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtSnippet, SurveyToGo.UserLogic.Impl.eSnippetType.estCustomAction, inCustomActionID.ToString());
            if (handler != null)
            {
                retVal = new SurveyToGo.UserLogic.Impl.DependenciesImpl(handler.QDep, handler.CDep);
            }

            return retVal;
        }

        /// <summary>
        /// this functions allows the survey browser to get the list of all the custom actions dependend on the user logic
        /// </summary>
        /// <returns>The headers (ID,idx-name,DispName of each Custom-Action)</returns>
        public SurveyToGo.UserLogic.Interfaces.CustomActionHeader[] GetCustomActions()
        {
            List<SurveyToGo.UserLogic.Interfaces.CustomActionHeader> retVal = new List<SurveyToGo.UserLogic.Interfaces.CustomActionHeader>();
            Dictionary<string, SurveyToGo.UserLogic.Impl.HData>.Enumerator en = mCodeSnippetsTable[(int)SurveyToGo.UserLogic.Impl.eSnippetType.estCustomAction].GetEnumerator();
            while (en.MoveNext())
            {
                // Custom action keys must parse as integers. A null display name is sent as an
                // empty string.
                retVal.Add(SurveyToGo.UserLogic.Impl.UserLogicImpl.CreateCustomActionHeader(Int32.Parse(en.Current.Key), (en.Current.Value.DispName==null ? string.Empty : en.Current.Value.DispName)));
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// this function calls the script function to check if it is possibly to perform the custum action
        /// </summary>
        /// <param name="inID">The Custom action ID</param>
        /// <returns>Return true if the custum action visible by script</returns>
        public bool CheckCustomAction(Int32 inID)
        {
            bool retVal = false;
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtSnippet, SurveyToGo.UserLogic.Impl.eSnippetType.estCustomAction, inID.ToString());
            if (handler != null)
            {
                try
                {
                    
                    //
                    bool val_param = false;
                    // The boolean argument tells the script which mode to run in. false asks
                    // whether the action is available, and true, in DoCustomAction, asks it to
                    // perform the action. The same handler serves both.
                    bool ret = (bool)CallFunction(handler.Name, false, val_param);
                    retVal = ret;
                }
                catch (Exception ex)
                {
                    if (mSurvey != null)
                        mSurvey.ReportError("CheckCustomAction = " + ex.ToString());
                }
            }

            return retVal;
        }

        /// <summary>
        /// this function calls the script function to execute the custom action
        /// </summary>
        /// <param name="inID"></param>
        /// <returns></returns>
        public void DoCustomAction(Int32 inID)
        {
            SurveyToGo.UserLogic.Impl.HData handler = GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType.ehtSnippet, SurveyToGo.UserLogic.Impl.eSnippetType.estCustomAction, inID.ToString());
            if (handler != null)
            {
                try
                {
                    
                    //
                    bool val_param = true;
                    // The script's return value is ignored when the action is performed.
                    CallFunction(handler.Name, false, val_param);
                }
                catch (Exception ex)
                {
                    if (mSurvey != null )
                        mSurvey.ReportError("DoCustomAction = " + ex.ToString());
                }
            }
        }
        #endregion

        #region Scripts      
        /// <summary>
        /// this functions lets the user logic engine do something when the browser form onloaded
        /// </summary>
        public void OnLoadForm()
        {
            // These form events are optional, so a script without them runs nothing and reports
            // nothing.
            CallFunction("OnLoadForm", true);
        }

        /// <summary>
        /// this functions lets the user logic engine do something when the cancel button pressed 
        /// </summary>
        public void OnCancel()
        {
            CallFunction("OnCancel", true);
        }

        /// <summary>
        /// this functions lets the user logic engine do something when the save button pressed 
        /// </summary>
        public void OnSave()
        {
            CallFunction("OnSave", true);
        }

        /// <summary>
        /// this functions lets the user logic engine do something when the survey done with e.g. all questions have been entered
        /// </summary>
        public void OnSubmit()
        {
            CallFunction("OnSubmit", true);
        }
        #endregion

        #region Callbacks

        /// <summary>
        /// this functions lets the user logic engine do something on filter callback
        /// </summary>
        public void OnFilter()
        {
            CallFunction("OnFilter", true);
        }

        /// <summary>
        /// this functions lets the user logic engine do something after page was rendered
        /// </summary>
        public void OnPageRendered()
        {
            CallFunction("OnPageRendered", true);
        }

        /// <summary>
        /// this functions lets the user logic engine do something after quota filled event
        /// </summary>
        public SurveyToGo.UserLogic.Interfaces.eQuotaFilledResult OnQuotaFilled(string inQuotaName, int inBucketID, SurveyToGo.UserLogic.Interfaces.eQuotaExceedActionType inActionType, 
            SurveyToGo.UserLogic.Interfaces.eQuotaExceedType inExceedType, int inQuestionUserIndex)
        {
            SurveyToGo.UserLogic.Interfaces.eQuotaFilledResult retVal = SurveyToGo.UserLogic.Interfaces.eQuotaFilledResult.Default;
            try
            {
                // The enum arguments are handed to the script as they are. The optional flag means
                // a missing OnQuotaFilled gives Discard without any report.
                object result = CallFunction("OnQuotaFilled", true, inQuotaName, inBucketID, inActionType, inExceedType, inQuestionUserIndex);
                if (result != null)
                {
                    // A non-null result is cast to the enum. A value of any other type throws
                    // InvalidCastException, which is reported, and Discard is kept.
                    retVal = (SurveyToGo.UserLogic.Interfaces.eQuotaFilledResult)result;
                }
            }
            catch (Exception ex)
            {
                if (mSurvey != null)
                    mSurvey.ReportError("OnQuotaFilled - " + ex.ToString());
            }
            return retVal;
        }

        public int[] OnCreateIterationOrder(int inChapterIndex, int[] inIterationOrder)
        {
            // null is returned when the script is missing, returns nothing or fails.
            int[] retVal = null;

            try
            {
                object result = CallFunction("OnCreateIterationOrder", true, inChapterIndex, inIterationOrder);
                if (result != null)
                {
                    // A .NET array returned through the engine arrives wrapped. Each element
                    // passes through DVar and is then converted to int. Any other non-null result
                    // must already be an int[], or the cast throws and the error is reported.
                    if (result is EcmaScript.NET.Types.Cli.CliArray)
                    {
                        // Support C# arrays
                        EcmaScript.NET.Types.Cli.CliArray arr = result as EcmaScript.NET.Types.Cli.CliArray;
                        System.Array a = arr.Unwrap() as System.Array;
                        List<SurveyToGo.UserLogic.Interfaces.DVar> ls = new List<SurveyToGo.UserLogic.Interfaces.DVar>();
                        foreach (var item in a)
                        {
                            ls.Add(SurveyToGo.UserLogic.Interfaces.DVar.Create(item));
                        }

                        retVal = mImpl.Impl.ToArray<int>( ls.ToArray() );
                    }
                    else
                    {
                        retVal = (int[])result;
                    }
                }
            }
            catch (Exception ex)
            {
                if (mSurvey != null)
                    mSurvey.ReportError("OnCreateIterationOrder - " + ex.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// this functions lets the user logic engine do something after client timer event
        /// </summary>
        public void OnTimer(string inKey)
        {
            CallFunction("OnTimer", true, inKey);
        }

        /// <summary>
        /// this functions lets the user logic engine do something when the file monitor is informing about a change in a file
        /// </summary>
        /// <param name="inKey"></param>
        /// <param name="inFilePath"></param>
        /// <param name="inName"></param>
        /// <param name="inOldPath"></param>
        /// <param name="inOldName"></param>
        /// <param name="inChangeType"></param>
        public void OnFileMonitor(string inKey, string inFilePath, string inName, string inOldPath, string inOldName, SurveyToGo.UserLogic.Interfaces.FileChangeTypes inChangeType)
        {
        }
        #endregion

        /// <summary>
        /// The class returns a user logic data according to the parameters
        /// </summary>
        /// <param name="inType">Type of sub category handler.</param>
        /// <param name="inKey">The ID (as stored at the table)</param>
        /// <returns>The appropriate HData instance or null</returns>
        private SurveyToGo.UserLogic.Impl.HData GetHandlerData(SurveyToGo.UserLogic.Impl.eHandlerType inType, Enum inSubHandler, string inKey)
        {
            SurveyToGo.UserLogic.Impl.HData retVal = null;

            // Handler types other than the three mapped ones always return null.
            switch (inType)
            {
                case SurveyToGo.UserLogic.Impl.eHandlerType.ehtQuestion:
                    // The sub-handler enum is converted to its integer value to pick the table, so
                    // it must belong to the enum family that matches inType. A missing key leaves
                    // retVal null.
                    mQuestionTable[Convert.ToInt32(inSubHandler)].TryGetValue(inKey, out retVal);
                    break;
                case SurveyToGo.UserLogic.Impl.eHandlerType.ehtChapter:
                    mChapterTable[Convert.ToInt32(inSubHandler)].TryGetValue(inKey, out retVal);
                    break;
                case SurveyToGo.UserLogic.Impl.eHandlerType.ehtSnippet:
                    mCodeSnippetsTable[Convert.ToInt32(inSubHandler)].TryGetValue(inKey, out retVal);
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Class that implements a value converter from
        /// DVar to native C# type
        /// </summary>        
        private class ConvertMasterImpl : EcmaScript.NET.Types.Cli.IConvertMaster
        {
            // Singleton pattern
            private static ConvertMasterImpl sInstnace = new ConvertMasterImpl();
            public static ConvertMasterImpl Instance
            {
                get
                {                                        
                    return sInstnace;
                }
            }

            /// <summary>
            /// Only conversions to DVar or a subclass are claimed, and only for a non-null source
            /// that DVar.Create accepts. Every other target type is left to the engine's default
            /// conversion.
            /// </summary>
            public bool CanDoConversion(object fromObj, Type to)
            {
                bool retVal = false;
                if (fromObj != null)
                {
                    if (to == typeof(SurveyToGo.UserLogic.Interfaces.DVar) || to.IsSubclassOf(typeof(SurveyToGo.UserLogic.Interfaces.DVar)))
                    {
                        // In case anything but the DVar convert, simply try to see if DVar can support this from conversion.
                        SurveyToGo.UserLogic.Interfaces.DVar dVarResult = SurveyToGo.UserLogic.Interfaces.DVar.Create(fromObj);
                        retVal = (dVarResult == null) ? false : true;
                    }
                }

                return retVal;
            }
            /// <summary>
            /// Any target type other than DVar returns null. The engine should reach this only
            /// after CanDoConversion has returned true.
            /// </summary>
            public object Convert(Type desiredType, object value)
            {
                object retVal = null;
                if (desiredType == typeof(SurveyToGo.UserLogic.Interfaces.DVar) || desiredType.IsSubclassOf(typeof(SurveyToGo.UserLogic.Interfaces.DVar)))
                {
                    retVal = SurveyToGo.UserLogic.Interfaces.DVar.Create(value);
                }

                return retVal;
            }
        }

        /// <summary>
        /// Class to return from Jump handler
        /// </summary>
        private class JumpRetVal
        {
#pragma warning disable 649
            /// <summary>
            /// This value is read back as an eJumpQuestionResult. The default 0 stands for
            /// whichever member has that value.
            /// </summary>
            public int retVal;
            public int outIdx;                                  
#pragma warning restore 649
        }

        /// <summary>
        /// Class to return from Validate handler
        /// </summary>
        private class ValidateRetVal
        {
#pragma warning disable 649
            /// <summary>
            /// Renaming any of these fields breaks scripts that assign them by name.
            /// </summary>
            public bool retVal;
            public int outID;
            public string outMessage;               
#pragma warning restore 649
        }

    }
}
