using SurveyToGo.ServerSideLoader;
using System.Web.Mail;

namespace SurveyToGo.Notifier
{
	/// <summary>
	/// Summary description for INotifier.
	/// </summary>
	public interface INotifier : IServerSideDll
	{
		/// <summary>
		/// Opens a send batch for one instance; the same store, sub store and instance IDs are
		/// passed to each send in it and to EndSendingNotification.
		/// </summary>
		bool BeginSendingNotification(string inStoreID, string inSubStoreID, decimal inInstanceID);
		/// <summary>
		/// Sends notification with custom parameters
		/// </summary>
		/// <param name="inSubStoreID">inSubStoreID - current subject sub store ID</param>
		/// <param name="inUserTag">inUserTag - current subject user tag(identifier)</param>
		/// <param name="inSubjectFields">inSubjectFields - fields of current subject, array's size and structure is equial to a array of fields, gotten by LogicStoreFunction(2,...)(get the fields of current logic store) </param>
		/// <param name="inMailMessage">inMailMessage - ready filled mail message with subject, body, "mail from" and "mail to" (with mail attach)</param>
		/// <param name="inLink">inLink - link for survey launch</param>
		/// <param name="outError">outError - out parameter, filled directly by notifier, if error return false, else return true</param>
		/// <returns>Notifiers return type - if error, return false, else return true</returns>
		bool SendingNotification(string inStoreID,string inSubStoreID, decimal inInstanceID, string inUserTag, string[] inSubjectFields, MailMessage inMailMessage,string inLink, out string outError );
		/// <summary>
		/// Closes the batch opened by BeginSendingNotification with the same store, sub store and
		/// instance IDs.
		/// </summary>
		void EndSendingNotification(string inStoreID,string inSubStoreID, decimal inInstanceID);
	}
}
