/*
 * Keeps a project ID and a growable list of rule units, and persists both as binary-serial state
 * under "ProjectID" and "Rules". Saving copies the list into an array. Loading reads that array
 * into a temporary field, and OnDeserialization then appends it to the list and clears the field.
 * As a result, loaded rules only show up in Rules once deserialization has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Lorbenix.GenericLib;

namespace EVVAVEL.RuleLogic.Creator
{
    [Serializable()]
    public class ProjectRulesUnit : BaseBinSerial
    {
        /// <summary>
        /// Holds the loaded array between InitFromSerial and OnDeserialization; it is null at all
        /// other times.
        /// </summary>
        EventRuleUnit[] mRuleInfosTemp = null;
        Guid mProjectID;
        /// <summary>
        /// The initializer also runs for the serialization constructor, so the list exists before
        /// OnDeserialization appends to it.
        /// </summary>
        List<EventRuleUnit> mRuleList = new List<EventRuleUnit>();

        public ProjectRulesUnit(Guid inProjectID)
        {
            this.mProjectID = inProjectID;
        }

        public void AddRule(Guid inRuleID, string inRuleCode)
        {
            EventRuleUnit ruleUnit = new EventRuleUnit(inRuleID, inRuleCode);
            this.mRuleList.Add(ruleUnit);
        }

        public List<EventRuleUnit> Rules
        {
            get
            {
                // Returns the live list, not a copy, so callers' changes alter what gets
                // serialized.
                return this.mRuleList;
            }
        }


        #region BaseBinSerial Members

        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);
            // Appends rather than replaces, so rules added before this point are kept.
            mRuleList.AddRange(mRuleInfosTemp);
            mRuleInfosTemp = null;
        }

        protected override void InitFromSerial()
        {
            base.InitFromSerial();
            mProjectID = base.GetValueValue<Guid>("ProjectID").Value;
            mRuleInfosTemp = base.GetValueRef<EventRuleUnit[]>("Rules");
        }

        protected override void SetToSerial()
        {
            base.SetToSerial();
            base.SetValue<Guid>("ProjectID", mProjectID);
            // Serialized as an array snapshot of the current list.
            base.SetValue<EventRuleUnit[]>("Rules", mRuleList.ToArray());
        }

        protected ProjectRulesUnit(SerializationInfo inInfo, StreamingContext inContext)
            : base(inInfo, inContext)
        {
        }

        #endregion
    }
}
