/*
 * Wraps one EventRuleInfo and exposes its ID, rule code and extra data as properties. It stores
 * that info in binary-serial state under the key "EventRuleInfo". A unit is built either from a
 * rule ID with optional text, or from a base64 string through CreateUnit. Every property reads
 * through mRuleInfo, which a public constructor sets and InitFromSerial refills on rebuild.
 */
using System;
using System.Runtime.Serialization;
using Lorbenix.GenericLib;
using System.Reflection;

namespace EVVAVEL.RuleLogic.Creator
{
    [Serializable()]
    public class EventRuleUnit : BaseBinSerial
    {

        public static EventRuleUnit CreateUnit(string inBase64Code)
        {
            // A typed null variable, so the call resolves to the Deserialize overload that takes
            // an Assembly.
            Assembly noAssembly = null;
            return Deserialize<EventRuleUnit>(true, inBase64Code, noAssembly);
        }

        public EventRuleUnit(Guid inRuleID)
        {
            // Rule text defaults to an empty string rather than null.
            this.mRuleInfo = new EventRuleInfo(inRuleID, string.Empty);
        }

        public EventRuleUnit(Guid inRuleID, string inRuleText)
        {
            this.mRuleInfo = new EventRuleInfo(inRuleID, inRuleText);
        }

        public Guid RuleID
        {
            get { return this.mRuleInfo.ID; }
            set { this.mRuleInfo.ID = value; }
        }
        public string RuleCode
        {
            get { return this.mRuleInfo.RuleCode; }
            set { this.mRuleInfo.RuleCode = value; }
        }
        public Object AdditionalData
        {
            get { return this.mRuleInfo.AdditionalData; }
            set { this.mRuleInfo.AdditionalData = value; }
        }
        #region BaseBinSerial Members

        /// <summary>
        /// The unit's only state; the properties dereference it, so it must be set before any of
        /// them is used.
        /// </summary>
        EventRuleInfo mRuleInfo;

        protected override void InitFromSerial()
        {
            base.InitFromSerial();
            // The key must match the one written in SetToSerial, or the wrapped info comes back
            // missing.
            this.mRuleInfo = base.GetValueRef<EventRuleInfo>("EventRuleInfo");
        }

        protected override void SetToSerial()
        {
            base.SetToSerial();
            base.SetValue<EventRuleInfo>("EventRuleInfo", this.mRuleInfo);
        }

        protected EventRuleUnit(SerializationInfo inInfo, StreamingContext inContext)
            : base(inInfo, inContext)
        {
        }

        #endregion
    }
}
