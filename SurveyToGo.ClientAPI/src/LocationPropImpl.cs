/*
 * Holds one location property definition on the client, built either from a LocationPropsInfoWire
 * record or from typed values, and turned back into a wire record by GetWire. Flags, field type
 * and known type are stored as the raw integers of the wire format and cast to their enums only
 * when read.
 */
#region Using Directives
using System;
using SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.ClientInterface;
#endregion
namespace SurveyToGo.ClientAPI
{
	internal class LocationPropImpl : SurveyToGo.ClientInterface.ILocationPropInfo
	{
		private int mID;
		private string mPropName;
		private string mCodeName;
		private int mFlags;
		private int mPropType;
		private int mValueListID;
		private short mKnownType;
		private bool mActive;
		#region Constructors
		/// <summary>
		/// Overwrites the ID after construction; it is the only field that can change once the
		/// object is built.
		/// </summary>
		internal void SetID(int inID)
		{
			mID = inID;
		}
		#endregion
		#region ILocationPropInfo Members

		public int ID
		{
			get
			{
				return mID;
			}
		}

		public string PropName
		{
			get
			{
				return mPropName;
			}
		}

		public string CodeName
		{
			get { return mCodeName; }
		}

		public eSTGLocationPropsFlags Flags
		{
			get
			{
				// A flag combination with no named member passes through the cast unchanged,
				// because C# enum casts do not check the value.
				return (eSTGLocationPropsFlags)mFlags;
			}
		}

		public eSTGPropFieldType PropType
		{
			get
			{
				return (eSTGPropFieldType)mPropType;
			}
		}

		public int ValueListID
		{
			get
			{
				return mValueListID;
			}
		}

		public eSTGPropKnownType KnownType
		{
			get { return (eSTGPropKnownType)mKnownType; }
		}

		public bool Active
		{
			get
			{
				return mActive;
			}
		}
		#endregion

		#region Constructors

		internal LocationPropImpl(LocationPropsInfoWire inData)
		{
			mID = inData.ID;
			mPropName = inData.PropName;
			mCodeName = inData.CodeName;
			mFlags = inData.Flags;
			mPropType = inData.PropType;
			mValueListID = inData.ValueListID;
			mKnownType = inData.KnownType;
			mActive = inData.Active;
		}

		internal LocationPropImpl(int inID, string inPropName, string inCodeName, eSTGLocationPropsFlags inFlags, 
									eSTGPropFieldType inPropType, int inValueList, eSTGPropKnownType inKnownType, bool inActive)
		{
			mID = inID;
			mPropName = inPropName;
			mCodeName = inCodeName;
			mFlags = (int)inFlags;
			mPropType = (int)inPropType;
			mValueListID = inValueList;
			// Kept as a short to match the wire record's KnownType field.
			mKnownType = (short)inKnownType;
			mActive = inActive;
		}
		#endregion
		#region Functions

		/// <summary>
		/// Copies the current field values into a new wire record on each call, including any ID
		/// set through SetID.
		/// </summary>
		public LocationPropsInfoWire GetWire()
		{
			return new LocationPropsInfoWire()
			{
				ID = mID,
				PropName = mPropName,
				CodeName = mCodeName,
				Flags = mFlags,
				PropType = mPropType,
				ValueListID = mValueListID,
				KnownType= mKnownType,
				Active = mActive
			};
		}

		#endregion
	}
}
