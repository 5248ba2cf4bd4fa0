/*
 * Wraps a sample data wire record, either as received or built from row IDs, row ID, sample ID,
 * status and user ID. Status is stored on the wire as an int and cast back to eSampleDataStatus
 * when read.
 */
using SOServices.Services.SOMain;

namespace ALVATRA
{
	public class SOProjectSampleData
	{
		private ProjectSampleDataWire mWire;

		internal SOProjectSampleData(ProjectSampleDataWire inWire)
		{
			mWire = inWire;
		}

		internal SOProjectSampleData(int[] inRowIDs,
									int inRowID,
									int inSampleID,
									eSampleDataStatus inStatus,
									string inUserID)

		{
			mWire = new ProjectSampleDataWire();
			mWire.RowIDs = inRowIDs;
			mWire.RowID = inRowID;
			mWire.SampleID = inSampleID;
			mWire.Status = (int)inStatus;
			mWire.UserID = inUserID;
		}

		internal ProjectSampleDataWire GetWire()
		{
			return this.mWire;
		}

		public int[] RowIDs {get{return mWire.RowIDs;}}
		public int RowID {get{return mWire.RowID;}}
		public int SampleID {get{return mWire.SampleID;}}
		public eSampleDataStatus Status {get {return (eSampleDataStatus)mWire.Status;}}
		public string UserID {get{return mWire.UserID;}}

		
	}
}
