/*
 * Builds two in-memory sample tables when an instance is created and exposes them through
 * getter-only properties: a task table of customer survey rows and a location history table. The
 * constructor creates each empty table, stores it in its field, and only then calls the matching
 * fill method, because the row builders call NewRow on the field rather than on the table passed
 * in. Each fill method adds the columns, marks some read-only by position, and adds hard-coded
 * rows between BeginLoadData and EndLoadData. Nothing is read from outside; the month values are
 * computed from the clock at construction time.
 */
using System;
using System.Data;

namespace TaskDemo
{
	public class DataProvider
	{
		/// <summary>
		/// Task table with twelve columns and forty rows once construction finishes; FillNewRow2
		/// takes its schema from this field.
		/// </summary>
		private System.Data.DataTable mData;
		/// <summary>
		/// History table with three string columns and eight rows; FillNewRowLocationHistory takes
		/// its schema from this field.
		/// </summary>
		private System.Data.DataTable mLocationHistoryData;

		public System.Data.DataTable Data
		{
			// Returns the table itself, not a copy, so rows a caller adds or edits change the
			// table held by this provider.
			get { return mData; }
		}

		public System.Data.DataTable LocationHistoryData
		{
			get { return mLocationHistoryData; }
		}

		public DataProvider()
		{
			// The fields must hold the empty tables before the fill calls below, since the row
			// builders call NewRow on these fields; were they still null, NewRow would throw a
			// NullReferenceException.
			mData = new System.Data.DataTable();
			mLocationHistoryData = new System.Data.DataTable();
			// FillDataTable2 returns the same object it was given, so this assignment leaves mData
			// pointing at the table it already held, now with columns and rows.
			mData = FillDataTable2(mData);
			mLocationHistoryData = FillLocationHistory(mLocationHistoryData);
		}

		/// <summary>
		/// Adds the three history columns, makes all of them read-only, then loads eight fixed
		/// rows; the argument must be the same table as mLocationHistoryData.
		/// </summary>
		private System.Data.DataTable FillLocationHistory(System.Data.DataTable inData)
		{
			inData.Columns.Add(new System.Data.DataColumn("Castumer", typeof(string)));
			inData.Columns.Add(new System.Data.DataColumn("Location", typeof(string)));

			inData.Columns.Add(new System.Data.DataColumn("History", typeof(string)));

			// Indexes 0, 1 and 2 are Castumer, Location and History in the order they were added
			// above, so reordering the Add calls changes which columns are locked.
			inData.Columns[0].ReadOnly = true;
			inData.Columns[1].ReadOnly = true;
			inData.Columns[2].ReadOnly = true;

			// BeginLoadData suspends notifications, index maintenance and constraint checks while
			// the rows go in; EndLoadData turns them back on.
			inData.BeginLoadData();
			// Customer and location strings here reuse values from the task table, such as Castro
			// with Dizingof, so the two tables can be matched on those columns; no key is set, so
			// the repeated pair at the next rows is kept as separate rows.
			inData.Rows.Add(FillNewRowLocationHistory("Castro", "Dizingof", "Changed manager"));
			inData.Rows.Add(FillNewRowLocationHistory("Castro", "KanyonPt", "Called the police"));
			inData.Rows.Add(FillNewRowLocationHistory("TNT", "Manheten", "Bad smell"));
			inData.Rows.Add(FillNewRowLocationHistory("Castro", "Eifel", "Visited by alex"));
			inData.Rows.Add(FillNewRowLocationHistory("Castro", "Dizingof", "Visited by alex"));
			inData.Rows.Add(FillNewRowLocationHistory("Castro", "KanyonPt", "Visited by sam"));
			inData.Rows.Add(FillNewRowLocationHistory("TNT", "Manheten", "Nice"));
			inData.Rows.Add(FillNewRowLocationHistory("Castro", "Eifel", "OK"));
			inData.EndLoadData();

			return inData;
		}

		/// <summary>
		/// Builds a detached row with the history schema; it is only added to a table by the
		/// caller's Rows.Add.
		/// </summary>
		private System.Data.DataRow FillNewRowLocationHistory(string inCastumer, string inLocation, string inHistory)
		{
			System.Data.DataRow row = mLocationHistoryData.NewRow();
			row["Castumer"] = inCastumer;
			row["Location"] = inLocation;
			row["History"] = inHistory;

			return row;
		}

		/// <summary>
		/// Adds the twelve task columns, locks nine of them by position, then loads forty rows:
		/// nineteen for Round1 and twenty-one for Round2.
		/// </summary>
		private System.Data.DataTable FillDataTable2(System.Data.DataTable inData)
		{
			inData.Columns.Add(new System.Data.DataColumn("Castumer", typeof(string)));
			inData.Columns.Add(new System.Data.DataColumn("Project", typeof(string)));

			inData.Columns.Add(new System.Data.DataColumn("Round", typeof(string)));
			// Month and TaskDate are the only DateTime columns; every other column holds strings.
			inData.Columns.Add(new System.Data.DataColumn("Month", typeof(DateTime)));
			inData.Columns.Add(new System.Data.DataColumn("City", typeof(string))); 
			inData.Columns.Add(new System.Data.DataColumn("Location", typeof(string)));
			inData.Columns.Add(new System.Data.DataColumn("Surveyor", typeof(string))); 
			inData.Columns.Add(new System.Data.DataColumn("TaskDate", typeof(DateTime)));
			inData.Columns.Add(new System.Data.DataColumn("Script", typeof(string))); 
			inData.Columns.Add(new System.Data.DataColumn("RemarksAssigner", typeof(string)));
			inData.Columns.Add(new System.Data.DataColumn("RemarksSurveyor", typeof(string)));
			inData.Columns.Add(new System.Data.DataColumn("Status", typeof(string)));

			// By index these are Castumer, Project, Round, City, Location, Script, both remarks
			// columns and Status, leaving Month (3), Surveyor (6) and TaskDate (7) editable;
			// inserting a column earlier in the list shifts which ones are locked.
			inData.Columns[0].ReadOnly = true;
			inData.Columns[1].ReadOnly = true;
			inData.Columns[2].ReadOnly = true;
			inData.Columns[4].ReadOnly = true;
			inData.Columns[5].ReadOnly = true;
			inData.Columns[8].ReadOnly = true;
			inData.Columns[9].ReadOnly = true;
			inData.Columns[10].ReadOnly = true;
			inData.Columns[11].ReadOnly = true;

			inData.BeginLoadData();
			// Every row passes an empty Surveyor, DateTime.MinValue as TaskDate (stored as DBNull)
			// and Status "Open". Month is the current moment plus whole months, time of day
			// included; AddMonths clamps the day, so on January 31 adding one month gives the last
			// day of February.
			inData.Rows.Add(FillNewRow2("Castro", "Selling", "Round1", DateTime.Now.AddMonths(1), "TelAviv", "Dizingof", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Castro", "Selling", "Round1", DateTime.Now.AddMonths(1), "PetahTikva", "KanyonPt", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Castro", "Selling", "Round1", DateTime.Now.AddMonths(1), "Holon", "KanyonHolon", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Castro", "Service", "Round1", DateTime.Now.AddMonths(1), "Eilat", "Hashalom", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Castro", "Service", "Round1", DateTime.Now.AddMonths(1), "Paris", "Eifel", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("TNT", "Selling", "Round1", DateTime.Now.AddMonths(1), "NewYork", "Manheten", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("TNT", "Selling", "Round1", DateTime.Now.AddMonths(1), "JiserAZarka", "EtselAbed", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("TNT", "Cleaning", "Round1", DateTime.Now.AddMonths(1), "TelAviv", "IbenGabirol", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("TNT", "Cleaning", "Round1", DateTime.Now.AddMonths(2), "RamatGan", "Habursa", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("TNT", "Environment", "Round1", DateTime.Now.AddMonths(2), "TelAviv", "Hahagana", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Golf&Co", "Selling", "Round1", DateTime.Now.AddMonths(2), "TelAviv", "Dizingof", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Golf&Co", "Selling", "Round1", DateTime.Now.AddMonths(2), "PetahTikva", "KanyonPt", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Golf&Co", "Selling", "Round1", DateTime.Now.AddMonths(2), "Holon", "KanyonHolon", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Golf&Co", "Pricing", "Round1", DateTime.Now.AddMonths(2), "Eilat", "Hashalom", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Golf&Co", "Pushing", "Round1", DateTime.Now.AddMonths(2), "Paris", "Eifel", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Castro", "Honesty", "Round1", DateTime.Now.AddMonths(2), "NewYork", "Manheten", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Castro", "Honesty", "Round1", DateTime.Now.AddMonths(2), "JiserAZarka", "EtselAbed", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Golf&Co", "Pricing", "Round1", DateTime.Now.AddMonths(2), "TelAviv", "IbenGabirol", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Golf&Co", "Pricing", "Round1", DateTime.Now.AddMonths(2), "RamatGan", "Habursa", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			// This row is Round2 although it sits with the Round1 block, which is why Round1 has
			// nineteen rows rather than twenty.
			inData.Rows.Add(FillNewRow2("Golf&Co", "Pushing", "Round2", DateTime.Now.AddMonths(7), "TelAviv", "Hahagana", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));

			inData.Rows.Add(FillNewRow2("Castro", "Selling", "Round2", DateTime.Now.AddMonths(7), "TelAviv", "Dizingof", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Castro", "Selling", "Round2", DateTime.Now.AddMonths(7), "PetahTikva", "KanyonPt", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Castro", "Selling", "Round2", DateTime.Now.AddMonths(7), "Holon", "KanyonHolon", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Castro", "Service", "Round2", DateTime.Now.AddMonths(7), "Eilat", "Hashalom", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Castro", "Service", "Round2", DateTime.Now.AddMonths(7), "Paris", "Eifel", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("TNT", "Selling", "Round2", DateTime.Now.AddMonths(7), "NewYork", "Manheten", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("TNT", "Selling", "Round2", DateTime.Now.AddMonths(7), "JiserAZarka", "EtselAbed", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("TNT", "Cleaning", "Round2", DateTime.Now.AddMonths(7), "TelAviv", "IbenGabirol", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("TNT", "Cleaning", "Round2", DateTime.Now.AddMonths(7), "RamatGan", "Habursa", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			// From here the Round2 month offsets vary (9, 3, 0, 6, 8) instead of the uniform 7
			// used above.
			inData.Rows.Add(FillNewRow2("TNT", "Environment", "Round2", DateTime.Now.AddMonths(9), "TelAviv", "Hahagana", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Golf&Co", "Selling", "Round2", DateTime.Now.AddMonths(9), "TelAviv", "Dizingof", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Golf&Co", "Selling", "Round2", DateTime.Now.AddMonths(3), "PetahTikva", "KanyonPt", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			// AddMonths(0) leaves the value at the moment of construction, the earliest Month in
			// the table.
			inData.Rows.Add(FillNewRow2("Golf&Co", "Selling", "Round2", DateTime.Now.AddMonths(0), "Holon", "KanyonHolon", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Golf&Co", "Pricing", "Round2", DateTime.Now.AddMonths(6), "Eilat", "Hashalom", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Golf&Co", "Pushing", "Round2", DateTime.Now.AddMonths(8), "Paris", "Eifel", "", DateTime.MinValue, "Buy a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Castro", "Honesty", "Round2", DateTime.Now.AddMonths(9), "NewYork", "Manheten", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Castro", "Honesty", "Round2", DateTime.Now.AddMonths(3), "JiserAZarka", "EtselAbed", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Golf&Co", "Pricing", "Round2", DateTime.Now.AddMonths(3), "TelAviv", "IbenGabirol", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Golf&Co", "Pricing", "Round2", DateTime.Now.AddMonths(3), "RamatGan", "Habursa", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.Rows.Add(FillNewRow2("Golf&Co", "Pushing", "Round2", DateTime.Now.AddMonths(3), "TelAviv", "Hahagana", "", DateTime.MinValue, "Return a shirt", "GoodLuck", "GooooodLuck!!!", "Open"));
			inData.EndLoadData();

			return inData;
		}

		/// <summary>
		/// Builds a detached row with the task schema from mData; parameters follow the column
		/// order, and the caller adds the row to the table.
		/// </summary>
		private System.Data.DataRow FillNewRow2(string inCastumer, string inProject, string inRound, DateTime inMonth, string inCity, string inLocation, string inSurveyor, DateTime inTaskDate, string inScript, string inRemarksAssigner, string inRemarksSurveyor, string inStatus)
		{
			System.Data.DataRow row = mData.NewRow();
			row["Castumer"] = inCastumer;
			row["Project"] = inProject;
			row["Round"] = inRound;
			row["Month"] = inMonth;
			row["City"] = inCity;
			row["Location"] = inLocation;
			// An empty Surveyor string is stored as an empty string, not as DBNull, unlike the
			// TaskDate case below.
			row["Surveyor"] = inSurveyor;
			// DateTime.MinValue acts as the "no date" marker and is written as DBNull; since every
			// call above passes MinValue, all TaskDate cells start null, and a real MinValue date
			// could not be stored through this method.
			if (inTaskDate == DateTime.MinValue)
			{
				row["TaskDate"] = System.DBNull.Value;
			}
			else
			{
				row["TaskDate"] = inTaskDate;
			}
			row["Script"] = inScript;
			row["RemarksAssigner"] = inRemarksAssigner;
			row["RemarksSurveyor"] = inRemarksSurveyor;
			// Status is stored as given; no check limits it to a set of values.
			row["Status"] = inStatus;

			return row;
		}
	}
}
