/*
 * Settable mail-sending settings: server, sender address and display name, credentials and a
 * reply-to address.
 */
namespace SurveyToGo.ClientInterface
{
    public interface IMailInfo
    {
        string Server { get; set; }
        string SenderAddress { get; set; }
        string SenderDisplayName { get; set; }
        string User { get; set; }
        string Password { get; set; }
        string ReplyTo { get; set; }
    }
}
