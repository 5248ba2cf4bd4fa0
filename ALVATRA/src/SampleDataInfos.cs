/*
 * Carries a reason with its ID, constraint ID and requirement ID; the parameterless constructor
 * leaves the IDs at -1 and the reason empty.
 */
namespace ALVATRA
{
	public class SampleDataInfos
	{
		public int ID = -1;
		public string Reason = string.Empty;
		public int ConstarintID = -1;
		public int RequirementID = -1;

		public SampleDataInfos()
		{
			;
		}

		public SampleDataInfos(int inID,
						string inReason,
						int inContraintID,
						int inRequirementID)
						
		{
			this.ID = inID;
			this.Reason = inReason;
			this.ConstarintID = inContraintID;
			this.RequirementID = inRequirementID;
		}
		
	}
}
