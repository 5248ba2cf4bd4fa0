/*
 * Models one stored field value on top of the service's wire record, which holds its type, key,
 * null flag and data. Loaded values are built by FromWireFormat and new ones by FromDescriptor;
 * both choose a subclass from the value type. Subclasses keep integers and decimals in the
 * record's decimal slot, booleans there as 1 or 0, and dates there as ticks; text goes in the
 * string slot. A change that alters stored state marks the value dirty and tells its set, which
 * later collects dirty values for saving.
 */
using System;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.UserDefinedFields
{
	public abstract class UDFValue
	{
		protected DBMainWire.UDFWireValue mWireValue;
		private UDFDescriptor mDescriptor;
		private UDFObjectSet mSet;
		private bool mDirty = false;
		
		protected UDFValue()
		{}

		internal static UDFValue FromWireFormat(UDFObjectSet inSet,DBMainWire.UDFWireValue inValue)
		{
			// For an unlisted value type, InstanciateByType returns null, and the next line then
			// throws NullReferenceException.
			UDFValue value = InstanciateByType((eUDFValueType)inValue.valueType);
			value.mWireValue = inValue;
			value.mSet = inSet;
			return value;
		}

		internal static UDFValue FromDescriptor(UDFObjectSet inSet,UDFDescriptor inDesc)
		{
			UDFValue value = InstanciateByType(inDesc.ValueType);
			value.mSet = inSet;
			value.mDescriptor = inDesc;
			// The new record is marked new and null and the value dirty, so the next save sends it
			// even before data is set; the set's own IsDirty flag is not raised here.
			value.mWireValue = new DBMainWire.UDFWireValue();
			value.mWireValue.UDFID = inDesc.ID;
			value.mWireValue.type = (byte)inDesc.FieldType;
			value.mWireValue.isNew = true;
			value.mWireValue.valueType = (byte)inDesc.ValueType;
			value.mWireValue.isNull = true;
			value.mDirty = true;
			return value;
		}

		private static UDFValue InstanciateByType(eUDFValueType inType)
		{
			UDFValue value = null;
			switch(inType)
			{
				case eUDFValueType.String:
				// List fields are stored as plain strings.
				case eUDFValueType.List:
					value = new UDFStringValue();
					break;
				case eUDFValueType.Boolean:
					value = new UDFBoolValue();
					break;
				case eUDFValueType.DateTime:
					value = new UDFDateValue();
					break;
				case eUDFValueType.Decimal:
					value = new UDFDecimalValue();
					break;
				case eUDFValueType.Integer:
					value = new UDFIntValue();
					break;
			}
			return value;
		}

		internal DBMainWire.UDFWireValue WireValue
		{
			get
			{
				return mWireValue;
			}
		}

		internal eUDFFieldType Type
		{
			get
			{
				return (eUDFFieldType)mWireValue.type;
			}
			set
			{
				mWireValue.type = (byte)value;
			}
		}

		internal Byte[] TypeData
		{
			get
			{
				return mWireValue.typeID;
			}
			set
			{
				mWireValue.typeID = value;
			}
		}

		#region Overridable's
		public abstract void SetValue(object inValue);
		public abstract object GetValue();

		#endregion

		public int UDFID
		{
			get
			{
				return mWireValue.UDFID;
			}
		}

		public UDFDescriptor Descriptor
		{
			get
			{
				// Looked up from the set by UDFID on first use and then cached; for an unknown ID
				// null is returned, and the lookup is repeated on the next read.
				if(mDescriptor == null)
					mDescriptor = mSet.GetByID(mWireValue.UDFID);
				return mDescriptor;
			}
		}

		/// <summary>
		/// Returns the value type stored in the wire value, so the ValueType check in Equals
		/// rejects values of different kinds.
		/// </summary>
		public eUDFValueType ValueType
		{
			get
			{
				return (eUDFValueType)mWireValue.valueType;
			}
		}

		public bool Null
		{
			get
			{
				return mWireValue.isNull;
			}
			set
			{
				// Marks dirty only on an actual change, so setting the same null state twice does
				// nothing.
				if(mWireValue.isNull != value)
				{
					mWireValue.isNull = value;
					SetDirty();
				}
			}
		}

		internal bool Dirty
		{
			get
			{
				return mDirty;
			}
		}

		internal void SetDirty()
		{
			mSet.SetDirty();
			mDirty = true;
		}

		internal void ClearDirty()
		{
			mDirty = false;
			mWireValue.isNew = false;
		}

		public override bool Equals(object obj)
		{
			bool rValue = false;
			try
			{
				// A descriptor matches by ID alone, while another value matches by ID, field type,
				// value type and the same key array; an exception during the checks leaves false
				// before the reference fallback.
				if(obj != null)
				{
					UDFDescriptor desc = obj as UDFDescriptor;
					if(desc != null)
						rValue = desc.ID == mWireValue.UDFID;
					else
					{
						UDFValue value = obj as UDFValue;
						if(value != null)
							rValue = value.UDFID == UDFID && value.Type == Type && value.ValueType == ValueType && value.TypeData == TypeData;
					}
				}
			}
			catch{}
			return rValue || base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class UDFIntValue : UDFValue	
	{
		internal UDFIntValue()
		{}

		public int Value
		{
			get
			{
				// The cast truncates any fraction; for example, a stored 3.7 reads back as 3.
				return (int)mWireValue.decimalVal;
			}
			set
			{
				// The check uses the truncated int, so on a new record, setting 0 changes nothing
				// here.
				if((int)mWireValue.decimalVal != value)
				{
					mWireValue.decimalVal = value;
					Null = false;
					SetDirty();
				}
			}
		}

		public override string ToString()
		{
			string rValue;
			if(!Null)
				rValue = mWireValue.decimalVal.ToString();
			else
				rValue = "(null)";
			return rValue;
		}

		public override bool Equals(object obj)
		{
			bool rValue = base.Equals(obj);
			if(rValue)
			{
				if(obj is UDFIntValue)
					rValue = (obj as UDFIntValue).Value == Value;
			}
			return rValue;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SetValue(object inValue)
		{
			if(inValue == null)
			{
				Null = true;
			}
			else
			{
				// Null is cleared first because the Value setter skips a value equal to the stored
				// one; this way, setting 0 on a new record still makes it non-null and dirty.
				Null = false;
				Value = (int)inValue;
			}
		}
		public override object GetValue()
		{
			return Value;
		}
	}

	public class UDFDecimalValue : UDFValue	
	{
		internal UDFDecimalValue()
		{}

		public Decimal Value
		{
			get
			{
				// A null value reads as Decimal.MinValue, not as the stored number.
				return Null == false ? mWireValue.decimalVal : Decimal.MinValue;
			}
			set
			{
				if(mWireValue.decimalVal != value)
				{
					mWireValue.decimalVal =  value;
					Null = false;
					SetDirty();
				}
			}
		}

		public override string ToString()
		{
			string rValue;
			if(!Null)
				rValue = mWireValue.decimalVal.ToString();
			else
				rValue = "(null)";
			return rValue;
		}

		public override bool Equals(object obj)
		{
			bool rValue = base.Equals(obj);
			if(rValue)
			{
				if(obj is UDFDecimalValue)
					rValue = (obj as UDFDecimalValue).mWireValue.decimalVal == mWireValue.decimalVal;
			}
			return rValue;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SetValue(object inValue)
		{
			if(inValue == null)
			{
				Null = true;
			}
			else
			{
				Null = false;
				Value = (Decimal)inValue;
			}
		}
		public override object GetValue()
		{
			return Value;
		}
	}

	public class UDFBoolValue : UDFValue
	{
		internal UDFBoolValue()
		{}

		public bool Value
		{
			get
			{
				// Any stored number other than exactly 1 reads as false, and so does a null value.
				return mWireValue.decimalVal == 1;
			}
			set
			{
				if(Value != value)
				{
					mWireValue.decimalVal =  value == true ? 1 : 0;
					Null = false;
					SetDirty();
				}
			}
		}

		public override bool Equals(object obj)
		{
			bool rValue = base.Equals(obj);
			if(rValue)
			{
				if(obj is UDFBoolValue)
					rValue = (obj as UDFBoolValue).Value == Value;
			}
			return rValue;
		}

		public override string ToString()
		{
			string rValue;
			if(!Null)
				rValue = (mWireValue.decimalVal == 1).ToString();
			else
				rValue = "(null)";
			return rValue;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SetValue(object inValue)
		{
			if(inValue == null)
			{
				Null = true;
			}
			else
			{
				Null = false;
				Value = (bool)inValue;
			}
		}
		public override object GetValue()
		{
			return Value;
		}
	}

	public class UDFStringValue : UDFValue
	{
		internal UDFStringValue()
		{}

		public String Value
		{
			get
			{
				return Null == false ? mWireValue.stringVal : null;
			}
			set
			{
				// Null input empties the text and sets the null flag; strings of up to 255
				// characters are accepted, and longer ones throw ArgumentException.
				if(value == null)
				{
					mWireValue.stringVal = String.Empty;
					Null = true;
				}
				else if(value.Length <= 255)
				{
					if(mWireValue.stringVal != value)
					{
						mWireValue.stringVal =  value;
						Null = false;
						SetDirty();
					}
				}
				else
					throw new ArgumentException("string is too long");
			}
		}

		public override string ToString()
		{
			string rValue;
			if(!Null)
				rValue = mWireValue.stringVal;
			else
				rValue = "(null)";
			return rValue;
		}

		public override bool Equals(object obj)
		{
			bool rValue = base.Equals(obj);
			if(rValue)
			{
				if(obj is UDFStringValue)
					rValue = (obj as UDFStringValue).Value == Value;
			}
			return rValue;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SetValue(object inValue)
		{
			// Null is set first, so a string equal to the stored one still becomes non-null; for
			// null input, the Value setter repeats the null handling.
			Null = inValue == null;
			Value = inValue == null ? null : (string)inValue;
		}
		public override object GetValue()
		{
			return Value;
		}
	}

	public class UDFDateValue : UDFValue
	{
		internal UDFDateValue()
		{}

		public DateTime Value
		{
			get
			{
				// Values are stored as ticks, so a null value reads as DateTime.MinValue, and so
				// does a stored 0 with Null clear.
				return Null == false ? new DateTime((long)mWireValue.decimalVal) : DateTime.MinValue;
			}
			set
			{
				// The comparison goes through the getter, so setting DateTime.MinValue on a null
				// value counts as no change here; SetValue clears Null first so that case still
				// takes effect.
				if(Value != value)
				{
					mWireValue.decimalVal =  value.Ticks;
					Null = false;
					SetDirty();
				}
			}
		}

		public override string ToString()
		{
			string rValue;
			if(!Null)
				rValue = new DateTime((long)mWireValue.decimalVal).ToString();
			else
				rValue = "(null)";
			return rValue;
		}

		public override bool Equals(object obj)
		{
			bool rValue = base.Equals(obj);
			if(rValue)
			{
				if(obj is UDFDateValue)
					rValue = (obj as UDFDateValue).Value == Value;
			}
			return rValue;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SetValue(object inValue)
		{
			if(inValue == null)
			{
				Null = true;
			}
			else
			{
				Null = false;
				Value = (DateTime)inValue;
			}
		}
		public override object GetValue()
		{
			return Value;
		}
	}
}
