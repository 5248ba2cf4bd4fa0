// Stand-in for the EcmaScript.NET library (hands the work on to Jint), written from its callers
// (011/026 JSUserLogic): a .NET array seen by scripts.
using Jint;

namespace EcmaScript.NET.Types.Cli
{
	/// <summary>
	/// What a script hands back when its value is a .NET array (scripts see .NET arrays as live
	/// views: indexes and length, writes go to the array). Unwrap gives the array itself.
	/// </summary>
	public class CliArray : CliObject
	{
		internal CliArray(Engine inEngine, System.Array inArray)
			: base(inEngine, inArray)
		{
		}
	}
}
