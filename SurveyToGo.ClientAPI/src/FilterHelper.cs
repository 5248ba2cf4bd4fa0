using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Surveys;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Summary description for FilterHelper.
	/// </summary>
	internal class FilterHelper
	{
		public static bool ShouldInclude(eFilter inFilter, bool inValue)
		{
			// eFilter.All includes everything. Otherwise the item is included only if its validity
			// matches the filter.
			if (inFilter != eFilter.All)
			{
				if (!inValue)  // false, filter on invalid
				{
					return (inFilter == eFilter.No );
				}
				else  // is valid
				{
					return (inFilter == eFilter.Yes );
				}
			}
			
			// else all
			return true;
		}
	}
}
