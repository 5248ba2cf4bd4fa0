// Stand-in for the EcmaScript.NET library (hands the work on to Jint), written from its callers
// (045 JSCreator, 011/026 JSUserLogic): the error a script raises when compiled or run.
using System;

namespace EcmaScript.NET
{
	/// <summary>
	/// A syntax or run-time error of a script. The message names the place: the source name, the
	/// line (counted from the line number the script was handed in with) and the column (from 1).
	/// </summary>
	public class EcmaScriptRuntimeException : Exception
	{
		public EcmaScriptRuntimeException(string message, string sourceName, int line,
			string lineSource, int lineOffset)
			: this(message, sourceName, line, lineSource, lineOffset, null)
		{
		}

		internal EcmaScriptRuntimeException(string message, string sourceName, int line,
			string lineSource, int lineOffset, Exception inner)
			: base(Describe(message, sourceName, line, lineSource, lineOffset), inner)
		{
		}

		private static string Describe(string message, string sourceName, int line,
			string lineSource, int lineOffset)
		{
			string text = message;
			if (!string.IsNullOrEmpty(sourceName) || line > 0)
				text += string.Format(" ({0}#{1}, column {2})", sourceName, line, lineOffset);
			if (!string.IsNullOrEmpty(lineSource))
				text += ": " + lineSource.Trim();
			return text;
		}
	}
}
