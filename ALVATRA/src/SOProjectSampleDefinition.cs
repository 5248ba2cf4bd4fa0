/*
 * Keeps a sample definition wire together with the two objects deserialized from its string
 * fields, the file definition and the requirements. The constructor deserializes them, or creates
 * new empty objects when a string is null or empty; GetWire serializes them back into the wire
 * before returning it. IsDirty compares freshly serialized strings with those on the wire, so
 * edits made through FileDef or Requirements count as changes without setting a flag.
 */
using System;
using System.Collections.Generic;

using SOServices.Services.SOMain;
using Lorbenix.GenericLib;

namespace ALVATRA
{
	[Serializable]
	public class SOProjectSampleDefinition
	{
		private SOProjectSampleDefinitionWire mWire;
		private bool mDirty = false;
		private SampleFileDefinition mFileDef;
		private SampleFileRequrements mReq;

		internal SOProjectSampleDefinition(SOProjectSampleDefinitionWire inWire)
		{
			// A null wire is replaced by a new one, so the object always has a wire to read and
			// write.
			this.mWire = inWire != null ? inWire : new SOProjectSampleDefinitionWire();
			if (string.IsNullOrEmpty(mWire.FileDef))
			{
				mFileDef = new SampleFileDefinition();
			}
			else
			{
				GenSerializer.DeSerializeObjectFromString<SampleFileDefinition>(
					mWire.FileDef,out mFileDef);
			}
			if (string.IsNullOrEmpty(mWire.FileDef))
			{
				mFileDef = new SampleFileDefinition();
			}
			else
			{
				GenSerializer.DeSerializeObjectFromString<SampleFileDefinition>(
								mWire.FileDef, out mFileDef);
			}

			if (string.IsNullOrEmpty(mWire.SampleDef))
			{
				mReq = new SampleFileRequrements();
			}
			else
			{
				GenSerializer.DeSerializeObjectFromString<SampleFileRequrements>(
								mWire.SampleDef, out mReq);
			}

		}

		public int ID {get{return this.mWire.ID;}}

		private string GetReqDefString()
		{
			string s;
			GenSerializer.SerializeObjectToString<SampleFileRequrements>(this.mReq,out s);
			// Carriage returns are stripped both here and when GetWire stores the string, so
			// IsDirty compares like with like.
			s = s.Replace("\r",string.Empty);
			return s;
		}

		private string GetFileDefString()
		{
			string s;
			GenSerializer.SerializeObjectToString<SampleFileDefinition>(this.mFileDef, out s);
			s = s.Replace("\r", string.Empty);
			return s;
		}

		internal SOProjectSampleDefinitionWire GetWire()
		{
			this.mWire.FileDef = GetFileDefString();
			this.mWire.SampleDef = GetReqDefString();
			return mWire;
		}


		internal bool IsDirty {
			get 
			{
				GetReqDefString();
				return this.mDirty ||
						GetFileDefString() != this.mWire.FileDef ||
						GetReqDefString() != this.mWire.SampleDef; 
			}
		}

		public SampleFileDefinition FileDef { get { return this.mFileDef; } }

		public SampleFileRequrements Requirements {get{return mReq;}}


		/// <summary>
		/// Only constraints whose date range is not Current produce a request; the result is an
		/// empty array, not null, when none qualify.
		/// </summary>
		public SOHistoryRequest[] GetHistoryRequest()
		{
			List<SOHistoryRequest> coHRList = new List<SOHistoryRequest>();
			if (mReq != null && mReq.Constraints != null)
			{
				SOHistoryRequest oHR;
				foreach (SOConstraint oConst in mReq.Constraints)
				{
					if (oConst.DateRangeType != eHistoryDateRangeType.Current)
					{
						oHR = new SOHistoryRequest();
						oHR.ConstraintID = oConst.ID;
						oHR.DateRangeType = oConst.DateRangeType;
						oHR.DateRangeValue = oConst.DateRangeValue;
						oHR.HierarchyItemID = oConst.HierarchyItemID;
						coHRList.Add(oHR);
					}
				}
			}
		
			return coHRList.ToArray();
		}

        /// <summary>
        /// Stores the assigned ID and clears mDirty; IsDirty still reports changes found by the
        /// serialized comparison.
        /// </summary>
        internal void SetID(int inNewID)
        {
            mWire.ID = inNewID;
            mDirty = false;
        }
    }
}
