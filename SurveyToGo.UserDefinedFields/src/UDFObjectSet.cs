/*
 * Caches one survey's field descriptors and values, split by field type, and hands out per-object
 * value collections. Refresh loads both lists from the service and resets the collection cache.
 * The constructor calls Refresh, so a new set is either filled or throws. Collections and values
 * edit the same objects the set holds, and each change flags both the value and the set as dirty.
 * Set gathers every dirty value across all types and sends them in one call, clearing their flags
 * only if the server accepts.
 */
using System;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.UserDefinedFields
{
	public class UDFObjectSet
	{
		#region private fields

		private UDFManager mMgr;
		/// <summary>
		/// Indexed by (int)eUDFFieldType; each entry holds that type's descriptors, and mValues
		/// below is split the same way.
		/// </summary>
		private UDFDescriptor[][] mDescriptors;
		private System.Collections.ArrayList[] mValues;
		/// <summary>
		/// For each field type, caches collections by object key (question ID or instance ID), so
		/// repeated requests return the same collection and its edits.
		/// </summary>
		private System.Collections.Hashtable[] mLinks;
		private Guid mSurveyID;
		private int mSurveyFolderID;
		bool mDirty;
		#endregion

		#region ctor's and dtor
		internal UDFObjectSet(UDFManager inMgr,Guid inSurveyID,int inFolderID)
		{
			mMgr = inMgr;
			mSurveyID = inSurveyID;
			mSurveyFolderID = inFolderID;
			Refresh();
		}
		#endregion

		#region internal for return other holders.
		internal UDFDescriptor GetByName(string inName)
		{
			UDFDescriptor desc = null;
			// Tries each field type in enum order and returns the first match, so a name present
			// under two types resolves to the lower-numbered type.
			for(int i = 0; desc == null && i < mDescriptors.Length;i++)
				desc = GetByName((eUDFFieldType)i,inName);
			return desc;
		}

		internal UDFDescriptor GetByID(int inID)
		{
			UDFDescriptor desc = null;
			for(int i = 0; desc == null && i < mDescriptors.Length;i++)
				desc = GetByID((eUDFFieldType)i,inID);
			return desc;
		}

		internal bool AddValue(UDFValue inValue)
		{
			// Files the value under its own Type, so the Type must already be set.
			mValues[(int)inValue.Type].Add(inValue);
			return true;
		}
		#endregion

		#region Private methodss

		internal UDFDescriptor GetByName(eUDFFieldType inType, string inName)
		{
			UDFDescriptor rValue = null;
			UDFDescriptor[] descsToCheck = mDescriptors[(int)inType];
			for(int i = 0;rValue == null && i < descsToCheck.Length;i++)
				if(String.Compare(descsToCheck[i].Name,inName,true) == 0)
					rValue = descsToCheck[i];
			return rValue;
		}

		internal UDFDescriptor GetByID(eUDFFieldType inType, int inID)
		{
			UDFDescriptor rValue = null;
			UDFDescriptor[] descsToCheck = mDescriptors[(int)inType];
			for(int i = 0;rValue == null && i < descsToCheck.Length;i++)
				if(descsToCheck[i].ID == inID)
					rValue = descsToCheck[i];
			return rValue;
		}
		#endregion

		#region Public methods

		public UDFValueCollection GetQuestionValues(int inQuestionID)
		{
			// A Hashtable returns null for a missing key, which causes the collection to be built
			// and cached on first use.
			UDFValueCollection collection = mLinks[(int)eUDFFieldType.Question][inQuestionID] as UDFValueCollection;
			if(collection == null)
			{
				collection = new UDFValueCollection(this,mValues[(int)eUDFFieldType.Question],new QuestionUDFAttachment(mSurveyID,inQuestionID));
				mLinks[(int)eUDFFieldType.Question].Add(inQuestionID,collection);
			}
			return collection;
		}

		public UDFValueCollection GetInstanceValues(decimal inInstanceID)
		{
			UDFValueCollection collection = mLinks[(int)eUDFFieldType.Instance][inInstanceID] as UDFValueCollection;
			if(collection == null)
			{
				collection = new UDFValueCollection(this,mValues[(int)eUDFFieldType.Instance],new InstanceUDFAttachment(mSurveyID,inInstanceID));
				mLinks[(int)eUDFFieldType.Instance].Add(inInstanceID,collection);
			}
			return collection;
		}

		public void ClearValues()
		{
			// Reloading after the delete drops every cached value and collection, so collections
			// obtained earlier no longer reflect the set.
			DBMain.Service.DeleteUDFValuesForSurvey(mSurveyID);
			Refresh();
		}

		public UDFDescriptor[] QuestionDescriptors{get{return mDescriptors[(int)eUDFFieldType.Question];}}

		public UDFDescriptor[] InstanceDescriptors{get{return mDescriptors[(int)eUDFFieldType.Instance];}}

		public void Set()
		{
			bool res = false;
			UDFValue[] dirtyValues;
			// The list is built before the call so the same values can be cleared once the server
			// accepts them; with nothing dirty, an empty array is still sent.
			DBMainWire.UDFWireValue[] dirtyList = CreateDirtyList(out dirtyValues);
			int svcTimeout = DBMain.Service.Timeout;
			try
			{
				// The timeout is raised only for this call; finally restores the previous timeout
				// even if the call throws.
				DBMain.Service.Timeout = 5 * 60 * 1000; // 5 minutes
				res = DBMain.Service.SetValues(mSurveyID,dirtyList);
			}
			finally
			{
				DBMain.Service.Timeout = svcTimeout;
			}
			if(res)
			{
				mDirty = false;
				// Clears Dirty and isNew, so the next save sends these values as existing records.
				foreach(UDFValue value in dirtyValues)
					value.ClearDirty();
			}
			else
			{
				if(DBMain.AuthInfoHeader.NotAuthorized)
					throw new AuthFailedException("You are not authorized to set User Defined Field values");
				else if(DBMain.AuthInfoHeader.NotLoggedin)
					throw new NotLoggedinException(DBMain.AuthInfoHeader.ErrorMessage);
				else
					throw new Exception("Could not set user defined field values");
			}
		}

		public void Refresh()
		{
			DBMainWire.UDFWireDescriptor[] wireDescriptors = DBMain.Service.GetUDFDescriptors(true,true,mSurveyID,mSurveyFolderID);
			DBMainWire.UDFWireValue[] wireValues = DBMain.Service.GetUDFValuesForSurvey(mSurveyID);
			// Both lists must arrive; otherwise nothing is replaced and the cached state stays as
			// it was.
			if(wireValues != null && wireDescriptors != null)
			{
				mDirty = false;
				mDescriptors = SplitToTypesAndConvert(wireDescriptors);
				mValues = SplitToTypesAndConvert(wireValues);
				// Replacing the link tables detaches every collection handed out before, since
				// those collections still hold the old value objects.
				mLinks = new System.Collections.Hashtable[(int)eUDFFieldType.euftLast];
				for(int i = 0; i < (int)eUDFFieldType.euftLast; i++)
					mLinks[i] = new System.Collections.Hashtable();
			}
			else
			{
				if(DBMain.AuthInfoHeader.NotAuthorized)
					throw new AuthFailedException("You are not authorized to view the UDF set");
				else if(DBMain.AuthInfoHeader.NotLoggedin)
					throw new NotLoggedinException(DBMain.AuthInfoHeader.ErrorMessage);
				else
					throw new Exception("Could not retrieve UDF set");
			}
		}

		public bool IsSetComplete()
		{
			throw new Exception("Not implemented yet!!!");
		}

		public UDFDescriptor[] GetMissingDescriptors()
		{
			throw new Exception("Not implemented yet!!!");
		}

		public bool IsDirty{get{return mDirty;}}

		internal void SetDirty()
		{
			mDirty = true;
		}
		#region Private methods
		protected DBMainWire.UDFWireValue[] CreateDirtyList(out UDFValue[] outValues)
		{
			System.Collections.ArrayList wireValues = new System.Collections.ArrayList();
			System.Collections.ArrayList dirtyValues = new System.Collections.ArrayList();
			DBMainWire.UDFWireValue[] lReturn = new DBMainWire.UDFWireValue[0];
			for(int i = 0; i < (int)eUDFFieldType.euftLast; i++)
			{
				for(int x = 0; x < mValues[i].Count;x++)
				{
					UDFValue value = (UDFValue)mValues[i][x];
					if(value.Dirty)
					{
						wireValues.Add(value.WireValue);
						dirtyValues.Add(value);
					}
				}
			}
			// ToArray(Type) yields an array of that element type, so the cast holds; the null
			// check keeps the out value non-null.
			outValues = dirtyValues.ToArray(typeof(UDFValue)) as UDFValue[];
			if(outValues == null)
				outValues = new UDFValue[0];
			if(wireValues.Count > 0)	
				lReturn = wireValues.ToArray(typeof(DBMainWire.UDFWireValue)) as DBMainWire.UDFWireValue[];
			return lReturn;
		}

		protected UDFDescriptor[][] SplitToTypesAndConvert(DBMainWire.UDFWireDescriptor[] inFullList)
		{
			UDFDescriptor[][] rReturn = null;
			System.Collections.ArrayList[] lListsByType = new System.Collections.ArrayList[(int)eUDFFieldType.euftLast];
			for(int i = 0; i < (int)eUDFFieldType.euftLast; i++)
				lListsByType[i] = new System.Collections.ArrayList();
			// create descriptors and put in list
			for(int i = 0; i < inFullList.Length;i++)
				lListsByType[(int)inFullList[i].FieldType].Add(UDFDescriptor.FromWireFormat(inFullList[i]));

			rReturn = new UDFDescriptor[(int)eUDFFieldType.euftLast][];
			for(int i = 0; i < (int)eUDFFieldType.euftLast; i++)
				rReturn[i] = lListsByType[i].ToArray(typeof(UDFDescriptor)) as UDFDescriptor[];
			return rReturn;
		}

		protected System.Collections.ArrayList[] SplitToTypesAndConvert(DBMainWire.UDFWireValue[] inValues)
		{
			System.Collections.ArrayList[] rValue = new System.Collections.ArrayList[(int)eUDFFieldType.euftLast];
			for(int i = 0; i < (int)eUDFFieldType.euftLast; i++)
				rValue[i] = new System.Collections.ArrayList();
			// create values and put in list
			for(int i = 0; i < inValues.Length;i++)
				rValue[(int)inValues[i].type].Add(UDFValue.FromWireFormat(this,inValues[i]));
			return rValue;
		}
		#endregion

		#endregion
	} // UDFObjectSet
} // namespace SurveyToGo.UserDefinedFields
