/*
 * Holds one date filter's on/off flag and its low and high bounds; it starts disabled with both
 * bounds set to DateTime.Today at creation, and each setter simply stores its value.
 */
using System;

namespace SurveyToGo.Providers
{
	public class SubmitDateFilter
	{
		protected bool mIsEnabled;
		public bool IsEnabled
		{
			get { return mIsEnabled; }
			set { mIsEnabled = value; }
		}

		protected DateTime mDateLow = DateTime.Today;
		public DateTime DateLow
		{
			get { return mDateLow; }
			set { mDateLow = value; }			
		}

		protected DateTime mDateHigh = DateTime.Today;
		public DateTime DateHigh
		{
			get { return mDateHigh; }
			set { mDateHigh = value; }
		}
	}
}
