/*
 * Wraps a project sample wire record, taken as received or built field by field from constructor
 * arguments, and exposes its values through properties that read the wire. ProjectID is the only
 * property with a setter, writing into the wrapped wire, which GetWire returns.
 */
using System;

using SOServices.Services.SOMain;

namespace ALVATRA
{
	public class SOProjectSample
	{
		private ProjectSampleWire mWire;

		internal SOProjectSample(ProjectSampleWire inWire)
		{
			mWire = inWire;
		}

		internal SOProjectSample(string inName,
									int inFlags,
									int inSampleDefID,
									int inSampleStoreID,
									string inCreatedBy,
									int inID,
									bool inIsActive,
                                    Guid inProjectID,
                                    string inSerializeData,
                                    int inHierarhcyID,
			                        string inLocationIDColumnName){
                            
			mWire = new ProjectSampleWire();
			mWire.Name = inName;
			mWire.Flags = inFlags;
			mWire.SampleDefID = inSampleDefID;
			mWire.SampleStoreID = inSampleStoreID;
			mWire.CreatedBy = inCreatedBy;
			mWire.ID = inID;
			mWire.IsActive = inIsActive;
            mWire.ProjectID = inProjectID;
            mWire.SerializeData = inSerializeData;
            mWire.HierarchyID = inHierarhcyID;
            mWire.LocationIDColumnName = inLocationIDColumnName;
            
		}

		internal ProjectSampleWire GetWire()
		{
			return this.mWire;
		}

		public int SampleStoreID {get{return mWire.SampleStoreID;}}
		
		/// <summary>
		/// A store ID of zero or below counts as unset, so the project's store is used:
		/// SampleStoreID 0 with project store 7 gives 7, while SampleStoreID 3 gives 3.
		/// </summary>
		public int GetSampleEffectiveStoreID(int inProjectStoreID)
		{
			if (SampleStoreID <=0)
				return inProjectStoreID;
			return SampleStoreID;
		}

		public int ID {get {return mWire.ID;}}
		public string Name {get {return mWire.Name;}}
		public int Flag{get{return mWire.Flags;}}
		public int SampleDefID {get{return mWire.SampleDefID;}}
		public string CreatedBy {get{return mWire.CreatedBy;}}
		public bool IsActive {get{return mWire.IsActive;}}
		public Guid ProjectID { get { return mWire.ProjectID; } set { mWire.ProjectID = value; } }
        public string SerializeData { get { return mWire.SerializeData; } }
        public int HierarcyID { get { return mWire.HierarchyID; } }
        public string LocationIDColumnName { get { return mWire.LocationIDColumnName; } }
		
	}
}
