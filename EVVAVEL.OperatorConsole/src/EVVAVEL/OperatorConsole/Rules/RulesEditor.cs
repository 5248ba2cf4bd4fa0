/*
 * Lets the user edit a project's rules through a generic list-and-editor base, with each rule
 * wrapped in RuleWrap so the list can show a name. Init wraps the rules it is given and passes
 * them to SetItems, and GetRules unwraps whatever items the base holds. The overridden hooks use
 * one shared RuleEdit control to fill, save and clear. CanLeaveItem copies the control's values
 * into the rule and then checks them. New rules come from the provider and are tied to the project
 * stored by Init, so Init must run before any rule is created.
 */
using System.Collections.Generic;
using SurveyToGo.ControlLib;
using EVVAVEL.OperatorConsole.Rules;
using ALVATRA;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole.Rules
{
    public partial class RulesEditor : EditItemBase<RulesEditor.RuleWrap>
    {

        #region InnerClass
        /// <summary>
        /// Pairs a rule with display text for the list: ToString shows the rule name, or "&lt;NEW
        /// RULE&gt;" while the name is null or empty.
        /// </summary>
        public class RuleWrap 
        {
            #region Members
            private SOProjectRule mRule;
            #endregion

            public RuleWrap(SOProjectRule inRule)
            {
                mRule = inRule;
            }

            public override string ToString()
            {
                if (!string.IsNullOrEmpty(mRule.RuleName))
                    return mRule.RuleName;
                else
                    return "<NEW RULE>";
            }

            public SOProjectRule Rule
            {
                get { return mRule; }
            }

        }
        #endregion

        #region Members

        private ALVATRAProvider mProv;
        private SOProject mProj;
        /// <summary>
        /// One editor control serves every item, and each Populate call overwrites its fields with
        /// the newly selected rule.
        /// </summary>
        private RuleEdit mControl = new RuleEdit();
        #endregion

        public RulesEditor()
        {
            InitializeComponent();
        }

        #region Virtual functions

        protected override UserControl GetMainControl()
        {
            return mControl;
        }

        protected override void Populate(RuleWrap inItem)
        {
            mControl.SetItem(inItem.Rule);
        }

        protected override void Save(RuleWrap inItem)
        {
            mControl.GetItem(inItem.Rule);
        }

        /// <summary>
        /// mProv and mProj are set only in Init, so a new rule can only be created after Init has
        /// run. The new rule starts out active.
        /// </summary>
        protected override RuleWrap CreateNewItem()
        {
            SOProjectRule aRule = mProv.CreateRule(mProj.ID);
            aRule.IsActive = true;
            return new RuleWrap(aRule);
        }

        protected override bool CanRemoveItem(RuleWrap inItem)
        {
            return base.CanRemoveItem(inItem);
        }

        protected override void ClearControl()
        {
            mControl.ClearValues();
        }

        protected override bool CanLeaveItem(RuleWrap inItem)
        {
            // The control's values are written into the rule before any check, so the rule holds
            // the user's edits even when leaving is refused. The code check runs only after the
            // name check passes, so the user sees at most one message.
            bool retVal = false;
            bool canLeave = true;
            mControl.GetItem(inItem.Rule);
            if (string.IsNullOrEmpty(inItem.Rule.RuleName))
            {
                MessageBox.Show("Please fill rule name");
                canLeave = false;
            }

            if (canLeave && !mControl.ValidateRuleCode())
            {
                MessageBox.Show("Rule code is not valid!. Please fix it before continue");
                canLeave = false;
            }
            retVal = canLeave;
            return retVal;
        }
        #endregion

        public void Init(ALVATRAProvider inProv, SOProject inProject, SOProjectRule[] inRules)
        {
            mProv = inProv;
            mProj = inProject;
            List<RuleWrap> aList = new List<RuleWrap>();
            // A null rule array leaves the list empty, so SetItems receives a zero-length array.
            if (inRules != null)
            {
                foreach (SOProjectRule aRule in inRules)
                {
                    aList.Add(new RuleWrap(aRule));
                }
            }
            SetItems(aList.ToArray());
        }

        internal SOProjectRule[] GetRules()
        {
            // The result is null only when GetItems returns null. Otherwise it lists the rules in
            // item order and may be empty.
            SOProjectRule[] retVal = null;
            List<SOProjectRule> newRules = new List<SOProjectRule>();
            RuleWrap[] aRules = GetItems();
            if (aRules != null)
            {
                foreach (RuleWrap aRule in aRules)
                {
                    newRules.Add(aRule.Rule);
                }
                retVal = newRules.ToArray();
            }
            return retVal;
        }





    }
}
