// Stand-in for the EcmaScript.NET library (hands the work on to Jint), written from its callers
// (011/026 JSUserLogic): the host's own conversions of script values for .NET calls.
using System;

namespace EcmaScript.NET.Types.Cli
{
	/// <summary>
	/// Set with CliObject.SetConvertMaster. Whenever a script value is handed to .NET (a method
	/// argument, a field or property set) and the target type is to, the engine first asks
	/// CanDoConversion; when it answers true, Convert makes the value. Whole numbers come in as
	/// int, other numbers as double, .NET objects unwrapped.
	/// </summary>
	public interface IConvertMaster
	{
		bool CanDoConversion(object fromObj, Type to);

		object Convert(Type desiredType, object value);
	}
}
