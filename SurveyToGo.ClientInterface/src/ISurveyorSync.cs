using System;

namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// One synchronization of a surveyor's device with the server.
	/// </summary>
	public interface ISurveyorSync
	{
		string UserId { get; }
		string OrgID { get; }
		DateTime SyncDate { get; }
		string Ticket { get; }
		int BlockCount { get; }
		bool Completed { get; }
		string SyncData { get; }
	}
}
