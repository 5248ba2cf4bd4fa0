namespace EVVAVEL.RuleLogic.Interfaces
{
    /// <summary>
    /// Functions in the notification system API avaliable to rule constructs.
    /// </summary>
    public interface INotificationFunctions
    {
        #region general

        /// <summary>
        /// Get a simple empty notification group
        /// </summary>
        /// <returns>An empty group</returns>
        INotifyGroups CreateEmptyGroup();

        /// <summary>
        /// Create a notify group fro emails and phone numbers, seperate emails and phones with ';' char.
        /// </summary>
        /// <param name="inEmails">the literal emails</param>
        /// <param name="inPhones">thel literal phones</param>
        /// <returns></returns>
        INotifyGroups CreateLiteralGroup(string inEmails, string inPhones);

        #endregion

        #region get notification groups

        /// <summary>
        /// Gets the ee-mail and phone of the location where the subject is.
        /// </summary>
        /// <returns>NotifyGroups of the found mails/phones</returns>
        INotifyGroups GetLocationNotifyGroup();

        /// <summary>
        /// Gets the ee-mail and phone of the location where the subject is.
        /// </summary>
        /// <param name="endLevel">The number of levels to go back from the location of the subject:
        /// 0 use the location of the subject, 1 its parent, 2 its paren't parent..., only positive values</param>
        /// <param name="includeSiblings">if true any location of that level will be used, not just the parent
        /// of the subject's location.</param>
        /// <returns>NotifyGroups of the found mails/phones</returns>
        INotifyGroups GetLocationNotifyGroup(int endLevel, bool includeSiblings);

        /// <summary>
        /// Gets the ee-mail and phone of the location where the subject is.
        /// </summary>
        /// <param name="endLevel">The number of levels to go back from the location of the subject:
        /// 0 use the location of the subject, 1 its parent, 2 its paren't parent..., only positive values</param>
        /// <param name="includeSiblings">if true any location of that level will be used, not just the parent
        /// of the subject's location.</param>
        /// <param name="notifyGroupNamePrefix">if not empty and length>3, will limit the notification group to
        /// be filtered with both this prefix given and the default in code prefix ("Daylight.")</param>
        /// <returns>NotifyGroups of the found mails/phones</returns>
        INotifyGroups GetLocationNotifyGroup(int endLevel, bool includeSiblings, string notifyGroupNamePrefix);

        /// <summary>
        /// Gets the ee-mail and phone of the location where the subject is.
        /// </summary>
        /// <param name="endLevel">The number of levels to go back from the location of the subject:
        /// 0 use the location of the subject, 1 its parent, 2 its paren't parent..., only positive values</param>
        /// <param name="includeSiblings">if true any location of that level will be used, not just the parent
        /// of the subject's location.</param>
        /// <param name="notifyGroupNamePrefix">if not empty and length>3, will limit the notification group to
        /// be filtered with both this prefix given and the default in code prefix ("Daylight.")</param>
        /// <param name="inSkipPath">if true will comoiute path name based on like compare (true) - i.e use path
        /// like '/LAME/RAWR/%/Notifications', and not include any location in RAWR.</param>
        /// <returns>NotifyGroups of the found mails/phones</returns>
        INotifyGroups GetLocationNotifyGroup(int endLevel, bool includeSiblings, string notifyGroupNamePrefix, bool inSkipPath);

        /// <summary>
        /// Gets the ee-mail and phone of the location where the subject is.
        /// </summary>
        /// <param name="endLevel">The number of levels to go back from the location of the subject:
        /// 0 use the location of the subject, 1 its parent, 2 its paren't parent..., only positive values</param>
        /// <param name="includeSiblings">if true any location of that level will be used, not just the parent
        /// of the subject's location.</param>
        /// <param name="notifyGroupNamePrefix">if not empty and length>3, will limit the notification group to
        /// be filtered with both this prefix given and the default in code prefix ("Daylight.")</param>
        /// <param name="startLevel">The first level of the locations the search will be done on.</param>
        /// <param name="inIgnoreDefault">If true, will ignore the default in code prefix ("Daylight.")</param>
        /// <returns>NotifyGroups of the found mails/phones</returns>
        INotifyGroups GetLocationNotifyGroup(int endLevel, bool includeSiblings, string notifyGroupNamePrefix, int startLevel, bool inIgnoreDefault);

        /// <summary>
        /// Gets the ee-mail and phones of notification group of the given name.
        /// </summary>
        /// <param name="notifyGroupName">the fully qualified name beggining with the profile name.</param>
        /// <returns>NotifyGroups of the found mails/phones</returns>
        INotifyGroups GetNotifyGroup(string notifyGroupName);

        #endregion

        #region Send IMails and ISMS
		
		/// <summary>
        /// Sends a mail to all mails in the notification group, and cc to all BCC addresses.
		/// If replyToAddress was not specified, no address is used.
        /// </summary>
        /// <param name="group">the group to mail to (only uses the mails)</param>
        /// <param name="subject">the subject of the mail</param>
        /// <param name="message">the body of the mail</param>
        /// <param name="embedInReport">if true, the visit report will be embeded in text, ignores isHtml</param>
        /// <param name="isHtml">true if body is in HTML form</param>
        void MailNotifyGroup(INotifyGroups group, string subject, string message, bool embedInReport, bool isHtml);

		/// <summary>
        /// Sends a mail to all mails in the notification group, and cc to all BCC addresses.
		/// If replyToAddress was not specified, no address is used.
        /// </summary>
        /// <param name="group">the group to mail to (only uses the mails)</param>
        /// <param name="subject">the subject of the mail</param>
        /// <param name="message">the body of the mail</param>
        /// <param name="embedInReport">if true, the visit report will be embeded in text, ignores isHtml</param>
        /// <param name="isHtml">true if body is in HTML form</param>
        /// <param name="inBCC">a semi-colon seperated list of bcc mails.</param>
        void MailNotifyGroup(INotifyGroups group, string subject, string message, bool embedInReport, bool isHtml, string inBCC);

        /// <summary>
        /// Sends an SMS to all the phones in the notification group, and cc to all BCC number, 
		/// send immediatly up to twice per day, starting with the first notification. last notification
		/// is delayed by about 1.5 hours max.
        /// </summary>
        /// <param name="group">the group to send to (only uses the phones)</param>
        /// <param name="message">the body of the SMS</param>
        void SMSNotifyGroup(INotifyGroups group, string message);

		/// <summary>
        /// Sends a mail to all mails in the notification group, and cc to all BCC addresses.
		/// If replyToAddress was not specified, no address is used.
        /// </summary>
        /// <param name="group">the group to mail to (only uses the mails)</param>
        /// <param name="subject">the subject of the mail</param>
        /// <param name="message">the body of the mail</param>
        /// <param name="inFlags">Bit flags that determine some mail topics.</param>
        /// <param name="inSendJustOn">in this hours and amount the send can take place</param>
        /// <param name="inDelayMessage">if true will delay the notification in accordance with notification profiles MaxMailTriesPerDay etc.</param>
		/// <param name="inBCC">a semi-colon seperated list of bcc mails.</param>
		void MailNotifyGroup(INotifyGroups group, string subject, string message, eMailSendFlags inFlags, DaysAndHours inSendJustOn, bool inDelayMessage, string inBCC);

		/// <summary>
        /// Sends a mail to all mails in the notification group, and cc to all BCC addresses.
		/// If replyToAddress was not specified, no address is used.
        /// </summary>
        /// <param name="group">the group to mail to (only uses the mails)</param>
        /// <param name="subject">the subject of the mail</param>
        /// <param name="message">the body of the mail</param>
        /// <param name="inFlags">Bit flags that determine some mail topics.</param>
        /// <param name="inSendJustOn">in this hours and amount the send can take place</param>
        /// <param name="inDelayMessage">if true will delay the notification in accordance with notification profiles MaxMailTriesPerDay etc.</param>
		/// <param name="inBCC">a semi-colon seperated list of bcc mails.</param>
		/// <param name="inReplyTo">a mail to reply, empty is ok, string.Empty is not</param>
		void MailNotifyGroup(INotifyGroups group, string subject, string message, eMailSendFlags inFlags, DaysAndHours inSendJustOn, bool inDelayMessage, string inBCC, string inReplyTo, string inSendFromDisplay);

		/// <summary>
        /// Sends a mail to all mails in the notification group, and cc to all BCC addresses.
		/// If replyToAddress was not specified, no address is used.
        /// </summary>
        /// <param name="group">the group to mail to (only uses the mails)</param>
        /// <param name="subject">the subject of the mail</param>
        /// <param name="message">the body of the mail</param>
        /// <param name="inFlags">Bit flags that determine some mail topics.</param>
        /// <param name="inSendJustOn">in this hours and amount the send can take place</param>
        /// <param name="inDelayMessage">if true will delay the notification in accordance with notification profiles MaxMailTriesPerDay etc.</param>
		/// <param name="inBCC">a semi-colon seperated list of bcc mails.</param>
		/// <param name="inReplyTo">a mail to reply, empty is ok, string.Empty is not</param>
        /// <param name="inFieldsToShow">send only partial questions to be shown in the embedded doc</param>
        /// <param name="inFieldsToHide">send only partial questions to not be shown to clients</param>
		void MailNotifyGroup(INotifyGroups group, string subject, string message, eMailSendFlags inFlags, DaysAndHours inSendJustOn, bool inDelayMessage, string inBCC, string inReplyTo, string inSendFromDisplay, SurveyPartsLists inFieldsToShow, SurveyPartsLists inFieldsToHide);
		
        /// <summary>
        /// Sends an SMS to all the phones in the notification group, and cc to all BCC number.
        /// </summary>
        /// <param name="group">the group to send to (only uses the phones)</param>
        /// <param name="message">the body of the SMS</param>
		/// <param name="inBCC">a semi-colon seperated list of bcc phone numbers.</param>
		/// <param name="inSendJustOn">in this hours and amount the send can take place</param>
		/// <param name="inDelayMessage">if true will delay the notification in accordance with notification profiles MaxMailTriesPerDay etc.</param>
		void SMSNotifyGroup(INotifyGroups group, string message, string inBCC, DaysAndHours inSendJustOn, bool inDelayMessage);

        #endregion
    }
}
