/*
 * Stands in for the rule helper API in the dummy rule environment, which creates a new instance on
 * each RuleAPI access; every hit-count overload ignores its arguments and returns 0.
 */
using EVVAVEL.RuleLogic.Interfaces;
using SurveyToGo.UserLogic.Interfaces;

namespace RulesCreatorTestBed
{
    /// <summary>
    /// Definition of the IRuleFunctions interface for the dummy rule run time environment.
    /// </summary>
    public class RuleFunctionsImpl : IRuleFunctions
    {
        public RuleFunctionsImpl() {}
        public int GetHitCount(string fieldName, DVar fieldValue, int daysBack)
        {
            return 0;
        }
        public int GetHitCount(string fieldName, DVar fieldValue, string fieldName2, DVar fieldValue2, int daysBack)
        {
            return 0;
        }
        /// <summary>
        /// Null or empty search arrays and negative day counts still give 0, so rules tested here
        /// always see no earlier matches.
        /// </summary>
        public int GetHitCount(int inDaysBack, params SearchField[] inSearch ) 
        {
            return 0;
        }
        public int GetLocationHitCount(string fieldName, DVar fieldValue, int daysBack)
        {
            return 0;
        }
        public int GetLocationHitCount(int inDaysBack, params SearchField[] inSearch )
        {
            return 0;
        }
        public int GetHierarchyHitCount(string hierarchyName, string fieldName, DVar fieldValue, int daysBack)
        {
            return 0;
        }
        public int GetHierarchyHitCount(string hierarchyName, int inDaysBack, params SearchField[] inSearch )
        {
            return 0;
        }
    }
}
