/*
 * Holds one surveyor property definition, filled from a SurveyorPropsInfoWire record or from
 * explicit values, and converted back to a wire record by GetWire. Flags, field type and known
 * type stay raw integers on the public interface, so callers read them without enum casts.
 */
#region Using Directives
using System;
using SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.ClientInterface;

#endregion

namespace SurveyToGo.ClientAPI
{
	internal class SurveyorPropImpl : SurveyToGo.ClientInterface.ISurveyorPropInfo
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
		/// Replaces the ID after construction; no other field changes once a constructor has run.
		/// </summary>
		internal void SetID(int inID)
		{
			mID = inID;
		}

		#endregion
		#region ISurveyorPropInfo Members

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
			get
			{
				return mCodeName;
			}
		}

		public int Flags
		{
			get
			{
				return mFlags;
			}
		}

		public int PropType
		{
			get
			{
				return mPropType;
			}
		}

		public int ValueListID
		{
			get
			{
				return mValueListID;
			}
		}

		public short KnownType
		{
			get
			{
				return mKnownType;
			}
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

		/// <summary>
		/// Copies each wire field one to one, with no checks or conversions.
		/// </summary>
		internal SurveyorPropImpl(SurveyorPropsInfoWire inData)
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

		internal SurveyorPropImpl(int inID, string inPropName, string inCodeName, int inFlags, 
									int inPropType, int inValueList, short inKnownType, bool inActive)
		{
			mID = inID;
			mPropName = inPropName;
			mCodeName = inCodeName;
			mFlags = inFlags;
			mPropType = inPropType;
			mValueListID = inValueList;
			mKnownType = inKnownType;
			mActive = inActive;
		}
		#endregion
		#region Functions

		/// <summary>
		/// Builds a new wire record from the current fields on every call, so any ID set through
		/// SetID is included.
		/// </summary>
		public SurveyorPropsInfoWire GetWire()
		{
			return new SurveyorPropsInfoWire()
			{
				ID = mID,
				PropName = mPropName,
				CodeName = mCodeName,
				Flags = mFlags,
				PropType = mPropType,
				ValueListID = mValueListID,
				KnownType = mKnownType,
				Active = mActive
			};
		}

		#endregion
	}
}
