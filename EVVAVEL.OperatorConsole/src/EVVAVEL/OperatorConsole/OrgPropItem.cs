/*
 * Wraps an organization properties object so that anything displaying it through ToString shows
 * the organization name, while OrgProp still gives back the wrapped object.
 */
using System.Collections.Generic;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Summary description for OrgProp List Item.
    /// </summary>
    public class OrgPropItem
    {
        private IOrgProps mOrgProp;
        public OrgPropItem(IOrgProps inOrgProp)
        {
            mOrgProp = inOrgProp;
        }

        /// <summary>
        /// Returns the name as stored; the wrapper adds no formatting.
        /// </summary>
        public override string ToString()
        {
            return mOrgProp.OrgName;
        }

        public IOrgProps OrgProp
        {
            get { return mOrgProp; }
        }
    }
}
