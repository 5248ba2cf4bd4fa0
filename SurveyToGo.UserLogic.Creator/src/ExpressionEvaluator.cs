using System;
using System.CodeDom.Compiler;
using System.IO;
using Microsoft.CSharp;

namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// Evaluates an integer expression (such as a question index written as "5-1") by compiling it
	/// as C#, so it gives the same value as the generated survey code does. Each compiled
	/// expression is an assembly; unless sNoAppDomain is set, it is compiled and run in a separate
	/// application domain that is unloaded afterwards, so these assemblies do not pile up.
	/// </summary>
	public class ExpressionEvaluator : MarshalByRefObject
	{
		public static bool sNoAppDomain = false;

		const string kHolderClass = "ExpressionHolder";
		const string kHolderSource = "public static class ExpressionHolder {{ public static int Value() {{ return ({0}); }} }}";

		/// <summary>
		/// False (and -1) when the text is not a valid integer expression.
		/// </summary>
		public static bool EvaluateExpression(string inExpression, out int outValue)
		{
			if (sNoAppDomain)
			{
				return new ExpressionEvaluator().Evaluate(inExpression, out outValue);
			}

			AppDomainSetup lSetup = new AppDomainSetup();
			lSetup.ApplicationBase = Path.GetDirectoryName(typeof(ExpressionEvaluator).Assembly.Location);
			AppDomain lDomain = AppDomain.CreateDomain("ExpressionEvaluator", null, lSetup);
			try
			{
				ExpressionEvaluator lEvaluator = (ExpressionEvaluator)lDomain.CreateInstanceAndUnwrap(
					typeof(ExpressionEvaluator).Assembly.FullName, typeof(ExpressionEvaluator).FullName);
				return lEvaluator.Evaluate(inExpression, out outValue);
			}
			finally
			{
				AppDomain.Unload(lDomain);
			}
		}

		public bool Evaluate(string inExpression, out int outValue)
		{
			outValue = -1;

			CSharpCodeProvider lProvider = new CSharpCodeProvider();
			CompilerParameters lParams = new CompilerParameters();
			lParams.GenerateExecutable = false;
			lParams.GenerateInMemory = true;
			CompilerResults lResults = lProvider.CompileAssemblyFromSource(lParams, string.Format(kHolderSource, inExpression));
			if (lResults.Errors.HasErrors)
			{
				return false;
			}

			outValue = (int)lResults.CompiledAssembly.GetType(kHolderClass).GetMethod("Value").Invoke(null, null);
			return true;
		}
	}
}
