// Stand-in for the EcmaScript.NET library (hands the work on to Jint), written from its callers
// (011/026 JSUserLogic): a .NET object seen by scripts.
using System;
using Jint;
using Jint.Native;
using Jint.Runtime.Interop;

namespace EcmaScript.NET.Types.Cli
{
	/// <summary>
	/// Wraps a .NET object so that scripts see the public members of type. Made as scope, it is
	/// the global object of the scripts run in it: the object's members are globals there (methods
	/// callable by name, properties and fields read and written live), beside the standard objects
	/// and whatever the scripts declare. Values scripts hand back that are .NET objects come back
	/// as CliObject.
	/// </summary>
	public class CliObject : ScriptableObject
	{
		private static IConvertMaster sConvertMaster;

		private readonly object mTarget;
		private readonly Type mType;
		private readonly bool mIsScope;

		public CliObject(object obj, Type type, bool isScope)
		{
			mTarget = obj;
			mType = type ?? obj.GetType();
			mIsScope = isScope;
		}

		internal CliObject(Engine inEngine, object inTarget)
			: base(inEngine)
		{
			mTarget = inTarget;
			mType = inTarget.GetType();
		}

		/// <summary>
		/// Sets the conversions used for every script value handed to .NET from then on (one for
		/// all engines; null: only the engine's own).
		/// </summary>
		public static void SetConvertMaster(IConvertMaster master)
		{
			sConvertMaster = master;
		}

		internal static IConvertMaster ConvertMaster
		{
			get { return sConvertMaster; }
		}

		/// <summary>The wrapped .NET object.</summary>
		public object Unwrap()
		{
			return mTarget;
		}

		internal override void OnEngineCreated(Engine inEngine)
		{
			if (mIsScope)
				JintBridge.ExposeMembers(inEngine, (ObjectWrapper)ObjectWrapper.Create(inEngine, mTarget, mType), mType);
		}

		internal override JsValue ToJs(Engine inEngine)
		{
			if (mIsScope && inEngine == Engine)
				return inEngine.Global;
			return ObjectWrapper.Create(inEngine, mTarget, mType);
		}
	}
}
