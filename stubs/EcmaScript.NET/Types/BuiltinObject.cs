// Stand-in for the EcmaScript.NET library (hands the work on to Jint), written from its callers
// (026 JSUserLogicImpl): base of .NET classes written to be hosted by scripts.
using Jint;
using Jint.Native;
using Jint.Runtime.Interop;

namespace EcmaScript.NET.Types
{
	/// <summary>
	/// A .NET object that is itself a script object: scripts see its public members (the ones its
	/// own class declares), and Get reads them.
	/// </summary>
	public abstract class BuiltinObject : ScriptableObject
	{
		protected BuiltinObject()
		{
		}

		internal override JsValue ToJs(Engine inEngine)
		{
			return ObjectWrapper.Create(inEngine, this, GetType());
		}
	}
}
