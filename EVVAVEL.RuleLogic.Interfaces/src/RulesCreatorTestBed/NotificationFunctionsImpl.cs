/*
 * Stands in for the notification API in the dummy rule environment, which creates a new instance
 * on each NotificationAPI access. Every member, whether it builds a group or sends mail or SMS,
 * throws a plain System.Exception. A rule run here that reaches any notification call stops with
 * that exception, and a catch for NotImplementedException alone will not stop it.
 */
using System;
using EVVAVEL.RuleLogic.Interfaces;

namespace RulesCreatorTestBed
{
    /// <summary>
    /// Definition of the INotificationFunctions interface for the dummy rule run time environment.
    /// </summary>
    public class NotificationFunctionsImpl : INotificationFunctions
    {
        /// <summary>
        /// The group factories throw as well, so this class never yields a group to pass to its
        /// send methods.
        /// </summary>
        public INotifyGroups CreateLiteralGroup(string inEmails, string inPhones) { throw new Exception("The method or operation is not implemented."); }

        public INotifyGroups CreateEmptyGroup() { throw new Exception("The method or operation is not implemented."); }

        public INotifyGroups GetLocationNotifyGroup() { throw new Exception("The method or operation is not implemented."); }

        /// <summary>
        /// Parameter names differ from the interface's endLevel; arguments bind by position, so
        /// levelsUp receives the end level.
        /// </summary>
        public INotifyGroups GetLocationNotifyGroup(int levelsUp, bool includeSiblings) { throw new Exception("The method or operation is not implemented."); }

        public INotifyGroups GetLocationNotifyGroup(int levelsUp, bool includeSiblings, string notifyGroupName) { throw new Exception("The method or operation is not implemented."); }

        public INotifyGroups GetNotifyGroup(string notifyGroupName) { throw new Exception("The method or operation is not implemented."); }

        public void MailNotifyGroup(INotifyGroups group, string subject, string message, bool embedInReport, bool isHtml) { throw new Exception("The method or operation is not implemented."); }

        public void MailNotifyGroup(INotifyGroups group, string subject, string message, bool embedInReport, bool isHtml, string inBCC) { throw new Exception("The method or operation is not implemented."); }

        public void SMSNotifyGroup(INotifyGroups group, string message) { throw new Exception("The method or operation is not implemented."); }

        public INotifyGroups GetLocationNotifyGroup(int levelsUp, bool includeSiblings, string notifyGroupNamePrefix, bool inSkipPath) { throw new Exception("The method or operation is not implemented."); }

        /// <summary>
        /// levelEnd and levelStart take the positions of the interface's endLevel and startLevel;
        /// named arguments written against this class must use these names.
        /// </summary>
        public INotifyGroups GetLocationNotifyGroup(int levelEnd, bool includeSiblings, string notifyGroupNamePrefix, int levelStart, bool inIgnoreDefault) { throw new Exception("The method or operation is not implemented."); }

        /// <summary>
        /// No argument is read before the throw, so null groups or schedules produce the same
        /// exception.
        /// </summary>
        public void MailNotifyGroup(INotifyGroups group, string subject, string message, eMailSendFlags inFlags, DaysAndHours inSendJustOn, bool inDelayMessage, string inBCC) { throw new Exception("The method or operation is not implemented."); }

        public void MailNotifyGroup(INotifyGroups group, string subject, string message, eMailSendFlags inFlags, DaysAndHours inSendJustOn, bool inDelayMessage, string inBCC, string inReplyTo, string inSendFromDisplay) { throw new Exception("The method or operation is not implemented."); }

        public void SMSNotifyGroup(INotifyGroups group, string message, string inBCC, DaysAndHours inSendJustOn, bool inDelayMessage) { throw new Exception("The method or operation is not implemented."); }

        /// <summary>
        /// Even the widest overload, with show and hide part lists, throws the same exception.
        /// </summary>
        public void MailNotifyGroup(INotifyGroups group, string subject, string message, eMailSendFlags inFlags, DaysAndHours inSendJustOn, bool inDelayMessage,
                                    string inBCC, string inReplyTo, string inSendFromDisplay, SurveyPartsLists inFieldsToShow, SurveyPartsLists inFieldsToHide)
        { throw new Exception("The method or operation is not implemented."); }
    }
}
