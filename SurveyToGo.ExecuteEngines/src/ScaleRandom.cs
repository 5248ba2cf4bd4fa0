namespace SurveyToGo.ExecuteEngines
{
	public class ScaleRandom
	{
		/// <summary>
		/// One scale's stored answer order, as ExecuteData keeps it.
		/// </summary>
		public int ScaleID;
		public int[] RandomArray;
		public bool GroupRandom;
	} 
}
