using System;
using System.Windows.Forms;
using SurveyToGo.Controls.Pocket.PopUpList;
using SurveyToGo.Logic;
using SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.Controls.Pocket.TwoLineListControl;
using SurveyToGo.Pocket;
using SurveyToGo.Resources;
using SurveyToGo.ExtraTools;
using ResultsDAL;

namespace SurveyToGo.Pocket.ExtraTools
{
	/// <summary>
	/// List row for one task; the row's icon and text come from the task, and rows sort by status
	/// and then by due date.
	/// </summary>
	public class TaskListItem : ListItem, IComparable
	{
		Task			mTask;
		Guid			mSurveyID;
		string			mSurveyName;

		public TaskListItem(Task inTask, string inSurveyName, Guid inSurveyID) : base()
		{
			mSurveyID = inSurveyID;
			mTask = inTask;
			mSurveyName = inSurveyName;
			Update();
		}
        
		string FormatText(string inSurveyName, string inLocationName, DateTime inDateTime, 
						int inTaskID, string inTaskName)
		{
			string	sFormat = "dd/MM";
			try
			{
				string	sFormatTmp = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern.ToUpper();
				// Finds whether the culture's short date puts the day or the month first. For
				// example, "M/d/yyyy" gives "MM/dd" with the culture's separator.
				int iFirstMatch = sFormatTmp.IndexOf("D");
				int iSecondMatch = sFormatTmp.IndexOf("M");

				if (iFirstMatch < iSecondMatch)
				{
					sFormat = "dd" + System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.DateSeparator + "MM";
				}
				else
				{
					sFormat = "MM" + System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.DateSeparator + "dd";
				}
			}
			catch {} // Will use default of dd/MM
            
			// Example: name "Visit", due 5 March, location "Main St", ID 42 and survey "S1" give
			// "Visit-05/03:Main St 42 S1". The day and month order follows the culture.
			return String.Format("{0}{1}:{2} {3} {4}", !String.IsNullOrEmpty(inTaskName) 
				? inTaskName + "-" : String.Empty, inDateTime.ToString(sFormat), inLocationName, inTaskID, inSurveyName);
		}

		public void Update()
		{
			// A status not listed here leaves the previous ImageIndex in place.
			switch (mTask.Status)
			{
				case eTaskStatus.NotStarted:
					ImageIndex = 0;
					break;
				case eTaskStatus.InProcess:
					ImageIndex = 1;
					break;
				case eTaskStatus.Completed:
					ImageIndex = 2;
					break;
				case eTaskStatus.Cancelled:
					ImageIndex = 3;
					break;
				case eTaskStatus.Upcoming:
					ImageIndex = 4;
					break;
			}

			// Call Update again after changing Task or SurveyName; the setters do not refresh the
			// icon or text.
			Text = FormatText(mSurveyName, mTask.LocationText, mTask.DueDate, mTask.TaskID,
				!String.IsNullOrEmpty(mTask.Name) ? mTask.Name : String.Empty);
		}

		public string SurveyName
		{
			get {	return mSurveyName;	}
			set
			{ 
				mSurveyName = value;
			}
		}
		public Guid SurveyID
		{
			get { return mSurveyID; }
			set
			{
				mSurveyID = value;
			}
		}

		public Task Task
		{
			get
			{
				return mTask;
			}
			set
			{
				mTask = value;
			}
		}
        
		/// <summary>
		/// Indexed by (int)Status, so lower values sort first. For example, entry 6 (0) sorts
		/// before entry 1 (1). Entries 0 and 5 share 99, so those tasks tie and sort last, ordered
		/// by the later keys. A status value of 7 or more is outside the table.
		/// </summary>
		static readonly int[]		kStatusOrder = new int[]{99, 1, 2, 3, 4, 99, 0}; 
		// Upcoming comes first, then not started and in process; completed and cancelled are last
		// If new state is added you need to edit this table

		/// <summary>
		/// Compare sort key with another object.
		/// </summary>
		/// <param name="obj">The reference to the object to compare with.</param>
		/// <returns>
		/// -1, if sortable element is less than passed object.
		/// 0, if sortable element is equal to passed object.
		/// 1, if sortable element is greater than passed object.
		/// </returns>
		public int CompareTo(object obj)
		{
			TaskListItem	theObj = obj as TaskListItem;
			// Remember, that completed and cancelled are of high values and we want to have them last
			int				iRet = kStatusOrder[(int)(Task.Status)].CompareTo(kStatusOrder[(int)(((TaskListItem)theObj).Task.Status)]); 
										
			// Tasks with equal status rank are ordered by due date, then by day order, then by
			// location text.
			if (iRet == 0)
				iRet = Task.DueDate.CompareTo(theObj.Task.DueDate);
			if (iRet == 0)
				iRet = Task.DayOrder.CompareTo(theObj.Task.DayOrder);
			if (iRet == 0)
				iRet = Task.LocationText.CompareTo(theObj.Task.LocationText);
			return iRet;
		}
	}
}
