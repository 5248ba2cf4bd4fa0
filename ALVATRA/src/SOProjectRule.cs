/*
 * Project rule model that converts to and from ProjectRulesWire and can be copied into another
 * project. Identity and audit values (ProjectID, RuleID, Creator, Datecreated, Deleted) are
 * read-only from outside. They are set either by GetSOProjectRules when loading from the wire or
 * by SetProjectID when creating a new rule. Clone builds a new rule for another project through
 * SetProjectID and copies the editable values across. IsHidden and IsDefault are views over
 * individual bits of the shared Flags integer.
 */
namespace ALVATRA
{
    using System;
    using SOServices.Services.SOMain;

    /// <summary>
    /// Represents an SO ProjectRule
    /// </summary>
    public class SOProjectRule
    {
        /// <summary>
        /// Internal constructor, so outside code gets instances only from GetSOProjectRules or
        /// Clone.
        /// </summary>
        internal SOProjectRule()
        {
        }
        #region Public Properties

        private Guid mProjectID = Guid.Empty;
        private Guid mRuleID = Guid.Empty;
        private bool mIsActive;
        private bool mDeleted;
        private string mRuleName = string.Empty;
        private string mRuleDescription = string.Empty;
        /// <summary>
        /// Until a load or SetProjectID replaces it, Datecreated reads 1900-01-01 rather than
        /// DateTime.MinValue.
        /// </summary>
        private DateTime mDatecreated = new DateTime(1900, 1, 1);
        /// <summary>
        /// Shared bit field behind IsHidden and IsDefault. Assigning Flags overwrites both of them
        /// at once.
        /// </summary>
        private int mFlags;
        private string mFieldID = string.Empty;
        private string mFieldOperator = string.Empty;
        private string mFieldValue = string.Empty;
        private string mCreator = string.Empty;
        private string mRuleData = string.Empty;
        private int mOrder;
        private string mMessageData = string.Empty;
        private string mCompiledRule = string.Empty;
        private int mDefaultSeverity;
        private int mDefaultAction;

        /// <summary>
        /// The ID of the project this message is a part of.
        /// </summary>
        public Guid ProjectID
        {
            get { return mProjectID; }
        }

        /// <summary>
        /// The SO ID of this message as stored in the database.
        /// </summary>
        public Guid RuleID
        {
            get { return mRuleID; }
        }

        /// <summary>
        /// Gets or Sets whether or not this message is currently active, or whether it should be used and delivered.
        /// </summary>
        public bool IsActive
        {
            get { return mIsActive; }
            set { mIsActive = value; }
        }

        /// <summary>
        /// The deletion state of this item.
        /// </summary>
        public bool Deleted
        {
            get { return mDeleted; }
        }

        public string RuleName
        {
            get { return mRuleName; }
            set { mRuleName = value; }
        }

        public string RuleDescription
        {
            get { return mRuleDescription; }
            set { mRuleDescription = value; }
        }

        public DateTime Datecreated
        {
            get { return mDatecreated; }
        }

        public int Flags
        {
            get { return mFlags; }
            set { mFlags = value; }
        }

        public string FieldID
        {
            get { return mFieldID; }
            set { mFieldID = value; }
        }

        public string FieldOperator
        {
            get { return mFieldOperator; }
            set { mFieldOperator = value; }
        }

        public string FieldValue
        {
            get { return mFieldValue; }
            set { mFieldValue = value; }
        }

        public string Creator
        {
            get { return mCreator; }
        }

        public string RuleData
        {
            get { return mRuleData; }
            set { mRuleData = value; }
        }

        public string CompiledRule
        {
            get { return mCompiledRule; }
            set { mCompiledRule = value; }
        }

        public int Order
        {
            get { return mOrder; }
            set { mOrder = value; }
        }

        public bool IsHidden
        {
            get { return Utils.IsFlagSet(mFlags, (int)eSOProjectRuleFlags.Invisible); }
            // The field is passed by reference, so Utils.UpdateFlags changes mFlags itself. Only
            // the Invisible bit is passed in.
            set { Utils.UpdateFlags(ref mFlags, (int)eSOProjectRuleFlags.Invisible, value); }
        }

        public bool IsDefault
        {
            get { return Utils.IsFlagSet(mFlags, (int)eSOProjectRuleFlags.IsDefault); }
            // Same pattern as IsHidden, but for the IsDefault bit of the same mFlags field.
            set { Utils.UpdateFlags(ref mFlags, (int)eSOProjectRuleFlags.IsDefault, value); }
        }

        public string MessageData
        {
            get { return mMessageData; }
            set { mMessageData = value; }
        }

        public int DefaultSeverity
        {
            get { return mDefaultSeverity; }
            set { mDefaultSeverity = value; }
        }

        public int DefaultAction
        {
            get { return mDefaultAction; }
            set { mDefaultAction = value; }
        }
        #endregion Public Properties

        /// <summary>
        /// Gives the rule a fresh identity: the project, the creator, the current UTC time and a
        /// new random RuleID. Calling it twice gives two different RuleIDs.
        /// </summary>
        internal void SetProjectID(Guid inProjectID, string inUser) 
        { 
            mProjectID = inProjectID;
            mCreator = inUser;
            mDatecreated = DateTime.UtcNow;
            mRuleID = Guid.NewGuid();
        }

        #region Conversion Utilities

        /// <summary>
        /// Copies all eighteen wire values. Read-only members are written straight to their fields,
        /// and the rest go through the public setters. inProjectWire must be non-null.
        /// </summary>
        internal static SOProjectRule GetSOProjectRules(ProjectRulesWire inProjectWire)
        {
            SOProjectRule rule = new SOProjectRule();
            rule.mProjectID = inProjectWire.ProjectID;
            rule.mRuleID = inProjectWire.RuleID;
            rule.IsActive = inProjectWire.IsActive;
            rule.mDeleted = inProjectWire.Deleted;
            rule.RuleName = inProjectWire.RuleName;
            rule.RuleDescription = inProjectWire.RuleDescription;
            rule.mDatecreated = inProjectWire.Datecreated;
            // Flags is copied as a whole integer, so IsHidden and IsDefault reflect whatever bits
            // the wire object carried.
            rule.Flags = inProjectWire.Flags;
            rule.FieldID = inProjectWire.FieldID;
            rule.FieldOperator = inProjectWire.FieldOperator;
            rule.FieldValue = inProjectWire.FieldValue;
            rule.mCreator = inProjectWire.Creator;
            rule.RuleData = inProjectWire.RuleData;
            rule.CompiledRule = inProjectWire.CompiledRule;
            rule.Order = inProjectWire.Order;
            rule.MessageData = inProjectWire.MessageData;
            rule.DefaultSeverity = inProjectWire.DefaultSeverity;
            rule.DefaultAction = inProjectWire.DefaultAction;
            
            return rule;
        }

        /// <summary>
        /// Mirror of GetSOProjectRules. It fills the same eighteen members from the properties, so
        /// a rule loaded and written back keeps its RuleID, Creator and Datecreated.
        /// </summary>
        internal ProjectRulesWire GetWireObject()
        {
            ProjectRulesWire wire = new ProjectRulesWire();
            wire.ProjectID = ProjectID;
            wire.RuleID = RuleID;
            wire.IsActive = IsActive;
            wire.Deleted = Deleted;
            wire.RuleName = RuleName;
            wire.RuleDescription = RuleDescription;
            wire.Datecreated = Datecreated;
            wire.Flags = Flags;
            wire.FieldID = FieldID;
            wire.FieldOperator = FieldOperator;
            wire.FieldValue = FieldValue;
            wire.Creator = Creator;
            wire.RuleData = RuleData;
            wire.CompiledRule = CompiledRule;
            wire.Order = Order;
            wire.MessageData = MessageData;
            wire.DefaultSeverity = DefaultSeverity;
            wire.DefaultAction = DefaultAction;
            return wire;
        }

        #endregion Conversion Utilities

        /// <summary>
        /// Returns a copy bound to inProjectId with a new RuleID, the given user as Creator and the
        /// current UTC time. Every other value, including Deleted and Order, is copied from this
        /// rule, which stays unchanged.
        /// </summary>
        public SOProjectRule Clone(Guid inProjectId, string inUser)
        {
            SOProjectRule newR = new SOProjectRule();

            // SetProjectID touches only the four identity fields, and none of the copies that
            // follow overwrite them.
            newR.SetProjectID(inProjectId, inUser);
            newR.IsActive = IsActive;
            newR.mDeleted = Deleted;
            newR.RuleName = RuleName;
            newR.RuleDescription = RuleDescription;
            newR.Flags = Flags;
            newR.FieldID = FieldID;
            newR.FieldOperator = FieldOperator;
            newR.FieldValue = FieldValue;
            newR.RuleData = RuleData;
            newR.CompiledRule = CompiledRule;
            newR.Order = Order;
            newR.MessageData = MessageData;
            newR.DefaultSeverity = DefaultSeverity;
            newR.DefaultAction = DefaultAction;

            return newR;
        }

        public override string ToString()
        {
            return mRuleName;
        }
    }
}
