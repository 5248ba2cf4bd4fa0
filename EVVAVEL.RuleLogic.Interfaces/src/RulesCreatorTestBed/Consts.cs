using System;

namespace RulesCreatorTestBed
{
    /// <summary>
    /// A class to hold some needed constansts by the rule runner : default code file and defeault rule.
    /// </summary>
    public class Consts
    {
        /// <summary>
        /// Default code for rule assemblies.
        /// </summary>
        public const string kDefaultRule = "/*\r\na rule can change the following:eRuleResult ioRuleResult\r\nint ioSeverity \r\nstring ioName \r\nstring ioDescription\r\neRuleResult possible values are:\r\neRuleResult.Error\r\neRuleResult.NoAction\r\neRuleResult.Alert\r\neRuleResult.SendMessageAndStop\r\neRuleResult.Stop\r\n\r\nyou can use RuleAPI.XXX (below) functions or CurrentData[fieldName]\r\n\r\n\tint GetHitCount(string fieldName, DVar fieldValue, int daysBack);\t\r\n\r\nyou can use NotificationAPI.XXX (below) functions \r\n        INotifyGroups GetLocationNotifyGroup();\r\n        INotifyGroups GetLocationNotifyGroup(int levelsUp, bool includeSiblings);\r\n        INotifyGroups GetLocationNotifyGroup(int levelsUp, bool includeSiblings, string notifyGroupName);\r\n        INotifyGroups GetNotifyGroup(string notifyGroupName);\r\n\r\n        void MailNotifyGroup(INotifyGroups group, string subject, string message, bool embedInReport, bool isHtml);\r\n        void MailNotifyGroup(INotifyGroups group, string subject, string message, bool embedInReport, bool isHtml, string inBCC);\r\n        void SMSNotifyGroup(INotifyGroups group, string message);\r\n*/\r\n\r\n\r\nioRuleResult = eRuleResult.NoAction;";
    }
}
