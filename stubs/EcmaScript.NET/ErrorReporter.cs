// Stand-in for the EcmaScript.NET library (hands the work on to Jint), written from its callers
// (045 JSCreator): where the syntax errors of a script go.
namespace EcmaScript.NET
{
	/// <summary>
	/// Set on a Context to receive the problems found in a script. Error is called for every syntax
	/// error found while compiling; the exception that RuntimeError returns is the one thrown to the
	/// code that asked for the compile or the run.
	/// </summary>
	public interface ErrorReporter
	{
		void Error(string message, string sourceName, int line, string lineSource, int lineOffset);

		EcmaScriptRuntimeException RuntimeError(string message, string sourceName, int line,
			string lineSource, int lineOffset);
	}
}
