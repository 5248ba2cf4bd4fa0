namespace SurveyToGo.ExecuteEngines
{
	public class ScaleRandom
	{
		/// <summary>
		/// Plain data holder; the shown code sets none of these fields.
		/// </summary>
		public int ScaleID;
		public int[] RandomArray;
		public bool GroupRandom;
	} 
}
