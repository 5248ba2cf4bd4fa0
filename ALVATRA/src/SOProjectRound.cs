/*
 * Copies round wire records into ID and name pairs; CreateFromWire returns an empty array for null
 * or empty input, and if copying throws it returns the array as filled so far.
 */
using SOServices.Services.SOMain;


namespace ALVATRA
{
	public class SOProjectRound
	{
		public int ID;
		public string Name;

		internal static SOProjectRound[] CreateFromWire(RoundWire[] inWire)
		{
			SOProjectRound[] aoRet = null;

			try
			{
				if (inWire != null && inWire.Length > 0)
				{
					aoRet = new SOProjectRound[inWire.Length];
					for (int i=0;i<inWire.Length;i++)
					{
						aoRet[i] = new SOProjectRound();
						aoRet[i].Name = inWire[i].Name;
						aoRet[i].ID = inWire[i].ID;
					}
				}
			}
			catch{;}

			if (aoRet != null)
			{
				return aoRet;
			}
			return new SOProjectRound[0];
		

				
		}
	}
}
