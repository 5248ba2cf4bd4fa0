using System;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.UserDefinedFields;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Read-only view of a user-defined field value. The typed getters convert the stored value
	/// and give the type's default when the value is null.
	/// </summary>
	internal class UDFValueImpl : IUDFValue
	{
		private UDFValue mValue;

		public UDFValueImpl(UDFValue inValue)
		{
			mValue = inValue;
		}

		public SurveyToGo.ClientInterface.eUDFValueType ValueType
		{
			get { return (SurveyToGo.ClientInterface.eUDFValueType)(int)mValue.ValueType; }
		}

		public bool BoolValue
		{
			get { return Value != null ? Convert.ToBoolean(Value) : false; }
		}

		public int IntValue
		{
			get { return Value != null ? Convert.ToInt32(Value) : 0; }
		}

		public decimal DecValue
		{
			get { return Value != null ? Convert.ToDecimal(Value) : 0m; }
		}

		public string StringValue
		{
			get { return Value != null ? Convert.ToString(Value) : string.Empty; }
		}

		public object Value
		{
			get { return mValue.Null ? null : mValue.GetValue(); }
		}
	}
}
