/*
 * Pairs a sample ID, -1 until set, with an array of alternatives.
 */
using SOServices.Services.SOMain;

namespace ALVATRA
{
	public class SampleData
	{
		public int ID = -1;
		public int[] Alternatives;
	}
}
