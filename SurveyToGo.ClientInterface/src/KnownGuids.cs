using System;

namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// This class provides access to known GUIDs.  The usage of these GUIDS is contingent upon whatever is documented
	/// about them
	/// </summary>
	public class KnownGuids
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public KnownGuids()
		{
		}
		#endregion

		#region Public
		/// <summary>
		/// Get the GSF provider configuration guid
		/// </summary>
		public static readonly Guid kGSFProvider = new Guid("a878b013-829b-42b1-af5b-43e03816778d");
		#endregion
	}
}
