/*
 * Read-only record of one outgoing message: recipient, time, subject and body, its sent and error
 * state with a message, the send method and an SMS count.
 */
using System;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface
{
    public interface IMailData
    {
        string SentTo { get; }
        DateTime SentAt { get; }
        string Subject { get; }
        string Body { get; }
        bool Sent { get; }
        bool Error { get; }
        eSendMethod SendMethod { get; }
        int SmsCount { get; }
        string ErrorMessage { get; }
    }
}
