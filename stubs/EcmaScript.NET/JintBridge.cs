// Stand-in for the EcmaScript.NET library (hands the work on to Jint): how the stand-in's objects
// and values meet Jint's.
using System;
using System.Collections.Generic;
using System.Reflection;
using EcmaScript.NET.Types.Cli;
using Jint;
using Jint.Native;
using Jint.Native.Function;
using Jint.Runtime;
using Jint.Runtime.Descriptors;
using Jint.Runtime.Interop;

namespace EcmaScript.NET
{
	internal static class JintBridge
	{
		/// <summary>
		/// An engine for one scope: exceptions of .NET code called by scripts become script errors
		/// (scripts can catch them), and script values handed to .NET pass the convert master first.
		/// </summary>
		internal static Engine CreateEngine()
		{
			return new Engine(options =>
			{
				options.CatchClrExceptions();
				options.SetTypeConverter(e => new MasterTypeConverter(e));
			});
		}

		/// <summary>A script value as the callers get it (see ScriptableObject.Get).</summary>
		internal static object FromJs(Engine inEngine, JsValue inValue)
		{
			if (inValue == null || inValue.IsNull() || inValue.IsUndefined())
				return null;
			if (inValue.IsBoolean())
				return inValue.AsBoolean();
			if (inValue.IsNumber())
				return Number(inValue.AsNumber());
			if (inValue.IsString())
				return inValue.AsString();

			IObjectWrapper wrapper = inValue as IObjectWrapper;
			if (wrapper != null)
			{
				if (wrapper.Target is Array)
					return new CliArray(inEngine, (Array)wrapper.Target);
				return new CliObject(inEngine, wrapper.Target);
			}
			if (inValue is Function)
				return new ScriptFunction(inEngine, inValue);
			if (inValue.IsArray())
			{
				Jint.Native.JsArray array = inValue.AsArray();
				object[] items = new object[array.Length];
				for (uint i = 0; i < items.Length; i++)
					items[i] = FromJs(inEngine, array.Get(i));
				return items;
			}
			return inValue.ToObject();
		}

		/// <summary>A .NET value as scripts of inEngine see it.</summary>
		internal static JsValue ToJs(Engine inEngine, object inValue)
		{
			if (inValue == null)
				return JsValue.Null;
			ScriptableObject scriptable = inValue as ScriptableObject;
			if (scriptable != null)
				return scriptable.ToJs(inEngine);
			return JsValue.FromObject(inEngine, inValue);
		}

		/// <summary>Whole numbers in the range of int as int, others as double.</summary>
		internal static object Number(double inValue)
		{
			if (inValue >= int.MinValue && inValue <= int.MaxValue && Math.Floor(inValue) == inValue)
				return (int)inValue;
			return inValue;
		}

		/// <summary>
		/// Puts the public instance members of inType (other than those of object and of this
		/// library) on the global object: methods as functions called on the wrapped object,
		/// properties and fields as accessors reading and writing it live. Scripts may redeclare them.
		/// </summary>
		internal static void ExposeMembers(Engine inEngine, ObjectWrapper inWrapper, Type inType)
		{
			HashSet<string> done = new HashSet<string>();
			foreach (MemberInfo member in inType.GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				if (member.DeclaringType == typeof(object) || member.DeclaringType.Assembly == typeof(JintBridge).Assembly)
					continue;
				MethodInfo method = member as MethodInfo;
				PropertyInfo property = member as PropertyInfo;
				FieldInfo field = member as FieldInfo;
				if ((method == null || method.IsSpecialName) && field == null &&
					(property == null || property.GetIndexParameters().Length > 0))
					continue;
				string name = member.Name;
				if (!done.Add(name))
					continue;

				if (method != null)
				{
					JsValue function = inWrapper.Get(name);
					ClrFunction call = new ClrFunction(inEngine, name,
						(thisObj, args) => inEngine.Call(function, inWrapper, args));
					inEngine.Global.DefineOwnProperty(name, new PropertyDescriptor(call, true, false, true));
				}
				else
				{
					bool writable = (field != null) ? !field.IsInitOnly && !field.IsLiteral : property.GetSetMethod() != null;
					ClrFunction getter = new ClrFunction(inEngine, "get " + name,
						(thisObj, args) => inWrapper.Get(name));
					ClrFunction setter = !writable ? null : new ClrFunction(inEngine, "set " + name,
						(thisObj, args) =>
						{
							inWrapper.Set(name, args.Length > 0 ? args[0] : JsValue.Undefined);
							return JsValue.Undefined;
						});
					inEngine.Global.DefineOwnProperty(name, new GetSetPropertyDescriptor(getter, setter, true, true));
				}
			}
		}

		/// <summary>Asks the convert master (CliObject.SetConvertMaster) before Jint's own conversions.</summary>
		private sealed class MasterTypeConverter : DefaultTypeConverter
		{
			public MasterTypeConverter(Engine inEngine)
				: base(inEngine)
			{
			}

			public override object Convert(object value, Type type, IFormatProvider formatProvider)
			{
				object converted;
				if (TryMaster(value, type, out converted))
					return converted;
				return base.Convert(value, type, formatProvider);
			}

			public override bool TryConvert(object value, Type type, IFormatProvider formatProvider, out object converted)
			{
				if (TryMaster(value, type, out converted))
					return true;
				return base.TryConvert(value, type, formatProvider, out converted);
			}

			private static bool TryMaster(object value, Type type, out object converted)
			{
				converted = null;
				IConvertMaster master = CliObject.ConvertMaster;
				if (master == null)
					return false;
				object from = (value is double) ? Number((double)value) : value;
				if (!master.CanDoConversion(from, type))
					return false;
				converted = master.Convert(type, from);
				return true;
			}
		}
	}

	/// <summary>A script function handed to .NET.</summary>
	internal sealed class ScriptFunction : ScriptableObject, IFunction
	{
		private readonly JsValue mFunction;

		internal ScriptFunction(Engine inEngine, JsValue inFunction)
			: base(inEngine)
		{
			mFunction = inFunction;
		}

		internal override JsValue ToJs(Engine inEngine)
		{
			return mFunction;
		}

		/// <summary>
		/// Runs the function in the scope it was declared in (scope names that one for the callers)
		/// with thisObj as "this".
		/// </summary>
		public object Call(Context cx, ScriptableObject scope, ScriptableObject thisObj, object[] args)
		{
			Engine engine = Engine;
			JsValue self = (thisObj == null) ? JsValue.Undefined : thisObj.ToJs(engine);
			JsValue[] arguments = new JsValue[args == null ? 0 : args.Length];
			for (int i = 0; i < arguments.Length; i++)
				arguments[i] = JintBridge.ToJs(engine, args[i]);
			try
			{
				return JintBridge.FromJs(engine, engine.Call(mFunction, self, arguments));
			}
			catch (JavaScriptException e)
			{
				throw Context.RuntimeException(cx == null ? null : cx.ErrorReporter, e, null);
			}
		}
	}
}
