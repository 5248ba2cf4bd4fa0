// Stand-in for the EcmaScript.NET library (hands the work on to Jint), written from its callers
// (045 JSCreator, 011/026 JSUserLogic): the per-thread context that compiles and runs scripts.
using System;
using Acornima;
using Acornima.Ast;
using Jint;
using Jint.Native;
using Jint.Runtime;

namespace EcmaScript.NET
{
	/// <summary>
	/// Entered on a thread before scripts are compiled or run there and left by Dispose. Entering
	/// again on the same thread (e.g. a function called while a script is being evaluated) gives
	/// the same context; the thread leaves it when the outermost user disposes it.
	/// </summary>
	public sealed class Context : IDisposable
	{
		[ThreadStatic]
		private static Context sCurrent;

		private int mDepth;

		private Context()
		{
		}

		public static Context Enter()
		{
			if (sCurrent == null)
				sCurrent = new Context();
			sCurrent.mDepth++;
			return sCurrent;
		}

		public void Dispose()
		{
			if (mDepth > 0 && --mDepth == 0 && sCurrent == this)
				sCurrent = null;
		}

		/// <summary>
		/// Kept as set; Jint interprets every script the same way, whatever the level.
		/// </summary>
		public int OptimizationLevel { get; set; }

		/// <summary>
		/// When set, every syntax error is handed to its Error method and the exception its
		/// RuntimeError method returns is thrown; when not set, an EcmaScriptRuntimeException is.
		/// </summary>
		public ErrorReporter ErrorReporter { get; set; }

		/// <summary>
		/// Gives scope the standard objects of the language (Object, Math, Date, JSON ...): it
		/// gets its engine here, if it has none yet. Returns scope.
		/// </summary>
		public ScriptableObject InitStandardObjects(ScriptableObject scope)
		{
			Engine engine = scope.Engine;
			return scope;
		}

		/// <summary>
		/// Checks the syntax of source without running it. Line numbers in the errors count the
		/// first line of source as lineno. Every error the parser can step over is reported, then
		/// the one it stops at (if any) is reported and thrown.
		/// </summary>
		public void CompileString(string source, string sourceName, int lineno, object securityDomain)
		{
			CollectingErrorHandler handler = new CollectingErrorHandler();
			ParserOptions options = new ParserOptions { Tolerant = true, ErrorHandler = handler };
			ParseError fatal = null;
			try
			{
				new Parser(options).ParseScript(source, sourceName);
			}
			catch (ParseErrorException e)
			{
				fatal = e.Error;
			}
			if (fatal != null)
				handler.Errors.Add(fatal);
			if (handler.Errors.Count > 0)
			{
				foreach (ParseError error in handler.Errors)
					ReportSyntaxError(error, source, sourceName, error.LineNumber, error.LineNumber + lineno - 1);
				ParseError last = handler.Errors[handler.Errors.Count - 1];
				throw SyntaxException(last, source, sourceName, last.LineNumber, last.LineNumber + lineno - 1);
			}
		}

		/// <summary>
		/// Runs source in scope (its functions and variables stay there) and returns the value of
		/// its last statement, converted as ScriptableObject.Get converts values. Syntax errors are
		/// reported and thrown as CompileString does; errors raised while it runs are thrown as
		/// EcmaScriptRuntimeException.
		/// </summary>
		public object EvaluateString(ScriptableObject scope, string source, string sourceName, int lineno,
			object securityDomain)
		{
			Engine engine = scope.Engine;
			Prepared<Script> script;
			try
			{
				// Jint counts the lines of the errors (syntax and run-time) from the offset line.
				ScriptParsingOptions parsing = new ScriptParsingOptions { SourceOffset = Position.From(Math.Max(lineno, 1), 0) };
				script = Engine.PrepareScript(source, sourceName, false, new ScriptPreparationOptions { ParsingOptions = parsing });
			}
			catch (ScriptPreparationException e) when (e.InnerException is ParseErrorException)
			{
				ParseError error = ((ParseErrorException)e.InnerException).Error;
				int rawLine = error.LineNumber - Math.Max(lineno, 1) + 1;
				ReportSyntaxError(error, source, sourceName, rawLine, error.LineNumber);
				throw SyntaxException(error, source, sourceName, rawLine, error.LineNumber);
			}

			JsValue result;
			try
			{
				result = engine.Evaluate(script);
			}
			catch (JavaScriptException e)
			{
				throw RuntimeException(ErrorReporter, e, sourceName);
			}
			return JintBridge.FromJs(engine, result);
		}

		/// <summary>The error a failed run of a script is thrown as.</summary>
		internal static Exception RuntimeException(ErrorReporter reporter, JavaScriptException e, string sourceName)
		{
			SourceLocation where = e.Location;
			string name = string.IsNullOrEmpty(where.SourceFile) ? sourceName : where.SourceFile;
			int line = where.Start.Line;
			int column = where.Start.Column + 1;
			if (reporter != null)
				return reporter.RuntimeError(e.Message, name, line, null, column);
			return new EcmaScriptRuntimeException(e.Message, name, line, null, column, e);
		}

		/// <summary>rawLine: the line in source (from 1); line: as reported.</summary>
		private void ReportSyntaxError(ParseError error, string source, string sourceName, int rawLine, int line)
		{
			if (ErrorReporter != null)
				ErrorReporter.Error(error.Description, sourceName, line, SourceLine(source, rawLine), error.Column + 1);
		}

		private Exception SyntaxException(ParseError error, string source, string sourceName, int rawLine, int line)
		{
			string lineSource = SourceLine(source, rawLine);
			if (ErrorReporter != null)
				return ErrorReporter.RuntimeError(error.Description, sourceName, line, lineSource, error.Column + 1);
			return new EcmaScriptRuntimeException(error.Description, sourceName, line, lineSource, error.Column + 1);
		}

		/// <summary>The text of line number inLine (from 1) of inSource, or null.</summary>
		private static string SourceLine(string inSource, int inLine)
		{
			if (inSource == null || inLine < 1)
				return null;
			string[] lines = inSource.Replace("\r\n", "\n").Split('\n', '\r');
			return (inLine <= lines.Length) ? lines[inLine - 1] : null;
		}

		/// <summary>Keeps the errors the parser steps over in tolerant mode.</summary>
		private sealed class CollectingErrorHandler : ParseErrorHandler
		{
			public readonly System.Collections.Generic.List<ParseError> Errors =
				new System.Collections.Generic.List<ParseError>();

			protected override void RecordError(ParseError error)
			{
				Errors.Add(error);
			}
		}
	}
}
