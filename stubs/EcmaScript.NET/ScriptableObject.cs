// Stand-in for the EcmaScript.NET library (hands the work on to Jint), written from its callers
// (011/026 JSUserLogic): an object that scripts see, e.g. the scope a script runs in.
using Jint;
using Jint.Native;

namespace EcmaScript.NET
{
	/// <summary>
	/// An object as scripts see it. Each one has a Jint engine of its own, made when first needed:
	/// a scope (a CliObject made as scope) is that engine's global object, so the functions and
	/// variables a script declares in it are read back through Get.
	/// </summary>
	public abstract class ScriptableObject
	{
		private Engine mEngine;

		internal ScriptableObject()
		{
		}

		internal ScriptableObject(Engine inEngine)
		{
			mEngine = inEngine;
		}

		internal Engine Engine
		{
			get
			{
				if (mEngine == null)
				{
					mEngine = JintBridge.CreateEngine();
					OnEngineCreated(mEngine);
				}
				return mEngine;
			}
		}

		/// <summary>Lets a scope put its members on the global object of its new engine.</summary>
		internal virtual void OnEngineCreated(Engine inEngine)
		{
		}

		/// <summary>This object as a value of scripts run by inEngine.</summary>
		internal abstract JsValue ToJs(Engine inEngine);

		/// <summary>
		/// The property name of this object, read as seen from start (the getters of host
		/// properties run on it). A script function comes back as an IFunction, a wrapped .NET
		/// object as a CliObject (a .NET array as a CliArray), a whole number as int, other numbers
		/// as double, booleans and strings as themselves; a missing or undefined property as null.
		/// </summary>
		public object Get(string name, ScriptableObject start)
		{
			Engine engine = Engine;
			JsValue self = ToJs(engine);
			JsValue receiver = (start == null) ? self : start.ToJs(engine);
			JsValue value = self.IsObject() ? self.AsObject().Get(name, receiver) : JsValue.Undefined;
			return JintBridge.FromJs(engine, value);
		}
	}
}
