using System;
using SurveyToGo.ServerClientEnums;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.UserDefinedFields
{
	/// <summary>
	/// Describes one user defined field: its name, the kind of object its values belong to (field
	/// type), the type of its values, and the scope it is defined in. Typed wrapper around the
	/// wire descriptor that the service exchanges.
	/// </summary>
	public class UDFDescriptor
	{
		private DBMainWire.UDFWireDescriptor mWireDescriptor;

		protected UDFDescriptor(DBMainWire.UDFWireDescriptor inWireDescriptor)
		{
			mWireDescriptor = inWireDescriptor;
		}

		public static UDFDescriptor FromWireFormat(DBMainWire.UDFWireDescriptor inDescriptor)
		{
			return new UDFDescriptor(inDescriptor);
		}

		/// <summary>
		/// A new field of one survey. It has no ID until the service saves it, and its field type
		/// and value type are unset until the caller sets them.
		/// </summary>
		public static UDFDescriptor CreateSurveyDescriptor(Guid inSurveyID)
		{
			DBMainWire.UDFWireDescriptor wire = new DBMainWire.UDFWireDescriptor();
			wire.Name = String.Empty;
			wire.Scope = (byte)eUDFScope.Survey;
			wire.ObjectID = inSurveyID.ToString();
			wire.FieldType = (byte)eUDFFieldType.euftNone;
			wire.ValueType = (byte)eUDFValueType.euvtNone;
			return new UDFDescriptor(wire);
		}

		public DBMainWire.UDFWireDescriptor WireFormat
		{
			get
			{
				return mWireDescriptor;
			}
		}

		public int ID
		{
			get
			{
				return mWireDescriptor.ID;
			}
		}

		/// <summary>
		/// Takes the ID the service assigned when it saved the descriptor.
		/// </summary>
		internal void SetID(int inID)
		{
			mWireDescriptor.ID = inID;
		}

		public string Name
		{
			get
			{
				return mWireDescriptor.Name;
			}
			set
			{
				mWireDescriptor.Name = value;
			}
		}

		public eUDFFieldType FieldType
		{
			get
			{
				return (eUDFFieldType)mWireDescriptor.FieldType;
			}
			set
			{
				mWireDescriptor.FieldType = (byte)value;
			}
		}

		public eUDFValueType ValueType
		{
			get
			{
				return (eUDFValueType)mWireDescriptor.ValueType;
			}
			set
			{
				mWireDescriptor.ValueType = (byte)value;
			}
		}

		public bool Nullable
		{
			get
			{
				return mWireDescriptor.Nullable;
			}
			set
			{
				mWireDescriptor.Nullable = value;
			}
		}

		public eUDFScope Scope
		{
			get
			{
				return (eUDFScope)mWireDescriptor.Scope;
			}
		}

		/// <summary>
		/// The type of the field's values, as its UDFValue returns them from GetValue; null for an
		/// unset value type.
		/// </summary>
		public Type SystemType
		{
			get
			{
				Type rValue = null;
				switch(ValueType)
				{
					case eUDFValueType.String:
					case eUDFValueType.ShortString:
					case eUDFValueType.List:
						rValue = typeof(string);
						break;
					case eUDFValueType.Boolean:
						rValue = typeof(bool);
						break;
					case eUDFValueType.DateTime:
						rValue = typeof(DateTime);
						break;
					case eUDFValueType.Decimal:
						rValue = typeof(decimal);
						break;
					case eUDFValueType.Integer:
						rValue = typeof(int);
						break;
				}
				return rValue;
			}
		}
	}
}
