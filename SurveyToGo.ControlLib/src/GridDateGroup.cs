using System;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// Groups dates by how long ago they are: later than today, today, yesterday, earlier this
	/// week, last week, earlier this month, older, and no date. Values that are not dates are
	/// read as text dates.
	/// </summary>
	public class GridDateGroup : GridDefaultGroup
	{
		private enum ePeriod
		{
			NoDate,
			Older,
			EarlierThisMonth,
			LastWeek,
			EarlierThisWeek,
			Yesterday,
			Today,
			Later
		}

		private static ePeriod PeriodOf(object inValue)
		{
			DateTime date;
			if (inValue is DateTime)
				date = (DateTime)inValue;
			else if (inValue == null || inValue == DBNull.Value || !DateTime.TryParse(inValue.ToString(), out date))
				return ePeriod.NoDate;

			DateTime today = DateTime.Today;
			DateTime weekStart = today.AddDays(-(int)today.DayOfWeek);
			date = date.Date;

			if (date > today)
				return ePeriod.Later;
			if (date == today)
				return ePeriod.Today;
			if (date == today.AddDays(-1))
				return ePeriod.Yesterday;
			if (date >= weekStart)
				return ePeriod.EarlierThisWeek;
			if (date >= weekStart.AddDays(-7))
				return ePeriod.LastWeek;
			if (date.Year == today.Year && date.Month == today.Month)
				return ePeriod.EarlierThisMonth;
			return ePeriod.Older;
		}

		protected override string DefaultText
		{
			get
			{
				switch (PeriodOf(Value))
				{
					case ePeriod.Later: return "Later";
					case ePeriod.Today: return "Today";
					case ePeriod.Yesterday: return "Yesterday";
					case ePeriod.EarlierThisWeek: return "Earlier this week";
					case ePeriod.LastWeek: return "Last week";
					case ePeriod.EarlierThisMonth: return "Earlier this month";
					case ePeriod.Older: return "Older";
					default: return "No date";
				}
			}
		}

		/// <summary>
		/// 0 when the value falls in the same period as the group's value.
		/// </summary>
		public override int CompareTo(object obj)
		{
			IGridGroup other = obj as IGridGroup;
			return PeriodOf(Value).CompareTo(PeriodOf((other != null) ? other.Value : obj));
		}
	}
}
