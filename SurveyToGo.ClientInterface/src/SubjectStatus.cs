namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// This class is used to return <i>per subject</i> status updated
	/// </summary>
	public class SubjectStatus
	{
		/// <summary>
		/// The subject id
		/// </summary>
		public int SubjectID;
		/// <summary>
		/// The subject status
		/// </summary>
		public int Status;
	}
}
