// Stand-in for the EcmaScript.NET library (hands the work on to Jint), written from its callers
// (011/026 JSUserLogic): a function of a script, called from .NET.
namespace EcmaScript.NET
{
	/// <summary>
	/// What ScriptableObject.Get returns for a script function. Call runs it with thisObj as its
	/// "this" and args handed in as script values (.NET objects are seen through their public
	/// members, .NET arrays as live views); the result comes back as ScriptableObject.Get gives values.
	/// Errors thrown by the script surface as EcmaScriptRuntimeException.
	/// </summary>
	public interface IFunction
	{
		object Call(Context cx, ScriptableObject scope, ScriptableObject thisObj, object[] args);
	}
}
