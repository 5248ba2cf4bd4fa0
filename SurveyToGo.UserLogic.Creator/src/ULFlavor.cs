/*
 * Defines the supported script languages and the contract each language implementation follows to
 * turn survey logic into source code. An implementation builds body text for rules, snippets and
 * handlers, and wraps bodies into named handlers. It also names those handlers, emits constants
 * and the add-handler registration code, and compiles the result into an assembly.
 */
using System;
using System.CodeDom.Compiler;
using System.Reflection;
using SurveyToGo.UserLogic.Impl;
using System.Collections.Generic;
using System.Collections;
using System.IO.Compression;
using Microsoft.CSharp;

namespace SurveyToGo.UserLogic.Creator
{
    /// <summary>
    /// The Flags attribute treats the values as bits, so 1 and 2 can be combined as 3; AssemblyData
    /// still falls back to CSharp for such a combination.
    /// </summary>
    [Flags]
    public enum eFlavor
    {
        CSharp = 1,
        JavaScript = 2
    }

    /// <summary>
    /// The Create...Body methods return handler body text, while CreateSnippet,
    /// CreateQuestionHandler and CreateChapterHandler each take a handler name and a body string. A
    /// body produced here can therefore be passed into them along with a name from the matching
    /// Get...Name method.
    /// </summary>
    internal interface IULFlavor
    {
        List<string> CreateTemplate();
        string CreateBucketSnippetBody(string inName, string inCondition);
        string CreateListSourceSnippetBody(string inExpression);
        string CreateCustomActionSnippetBody(string inExpression, string inCheck);
        string CreateQuestionEntranceHandlerBody(string inCondition);
        string CreateQuestionJumpHandlerBody(JumpInfo inJumpInfo);
        string CreateQuestionValidationHandlerBody(ValidateInfo inValidInfo);
        string CreateQuestionExpressionHandlerBody(string inExpression, bool inIsShort);
        string CreateTextReplacementSnippetBody(string inExpression, bool inIsShort);
        string CreateChapterEntranceHandlerBody(string inCondition);
        string CreateChapterLoopHandlerBody(string inCondition);
        string CreateBreakIterationHandlerBody(string inCondition);
        string CreateEnterIterationHandlerBody(string inCondition);
        string CreateGeneralJumpHandlerBody(string inCode);
        string CreateActionHandlerBody(string inAction);
        string CreateSnippet(eSnippetType inHandlerType, string inHandlerName, string inHandlerBody);
        string CreateQuestionHandler(eQuestionHandlerType inHandlerType, string inHandlerName, string inHandlerBody);
        string CreateChapterHandler(eChapterHandlerType inHandlerType, string inHandlerName, string inHandlerBody);
        string GetQuestionHandlerName(QuestionInfo inInfo, int inQuestionIdx, eQuestionHandlerType inHandlerType);
        string GetChapterHandlerName(int inChapterID, eChapterHandlerType inHandlerType);
        string GetSnippetName(object inKey, eSnippetType inHandlerType);
        string CreateSurveyInitBody(string inCode);
        string GetConstBlock(System.Collections.ICollection inConstantCollection);

        string AddHandlerPartFirst { get; }

        string AddHandlerPartNextFmt { get; }

        string CallAddHandlerPartNextFmt { get; }

        int HandlerInPart { get; }

        void AddHandlersInit(List<string> ioCode, List<string> inAddHandlerCode);

        bool ShouldSetLogicContents { get; }

        string CompileHarness { get; }

        string[] Compile(string inSource, string inOutputFileName, string inKeyFileLocation, out Assembly outAssembly, int inLineOffset, string inLibPath);

        int StartOfConstCodeInCompileHarness { get; }

        int StartOfUserCodeInCompileHarness { get; }
    }
}
