/*
 * Describes a history query for one hierarchy item and constraint. GetDateBoundries sets the start
 * to now and moves the end back from it by DateRangeValue units, e.g. Days with 3 gives an end
 * three days before now; Current and any other type leave the end at DateTime.MaxValue.
 */
using System;

namespace ALVATRA
{
	public class SOHistoryRequest
	{
		public int HierarchyItemID = -1;
		public eHistoryDateRangeType DateRangeType = eHistoryDateRangeType.Current;
		public int DateRangeValue = -1;
		public int ConstraintID = -1;

		public void GetDateBoundries(out DateTime outStart, out DateTime outEnd)
		{
			outStart = DateTime.Now;
			outEnd = DateTime.MaxValue;

			switch (this.DateRangeType)
			{
				case eHistoryDateRangeType.Years:
					outEnd = outStart.AddYears(-DateRangeValue);
					break;
				case eHistoryDateRangeType.Months:
					outEnd = outStart.AddMonths(-DateRangeValue);
					break;
				case eHistoryDateRangeType.Days:
					outEnd = outStart.AddDays(-DateRangeValue);
					break;
				case eHistoryDateRangeType.Hours:
					outEnd = outStart.AddHours(-DateRangeValue);
					break;
				case eHistoryDateRangeType.Current:
                default:
					break;

			}
		}

	}
}
