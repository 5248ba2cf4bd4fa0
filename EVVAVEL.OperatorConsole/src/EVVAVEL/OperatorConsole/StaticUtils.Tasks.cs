using System.Collections.Generic;
using System.Data;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Tasks;
using EVVAVEL.OperatorConsole.Tasks;

namespace EVVAVEL.OperatorConsole
{
	public static partial class StaticUtils
	{
		/// <summary>A task filter that selects just the tasks of the rows (by their TaskID).</summary>
		public static ITaskFilter SetFilterFromRows(DataRow[] inRows)
		{
			List<int> ids = new List<int>();
			foreach (DataRow row in inRows)
			{
				ids.Add(System.Convert.ToInt32(row[eTaskExecutionStaticColumns.TaskID.ToString()]));
			}
			ITaskFilter filter = (ITaskFilter)(object)STGAPI.CreateFilter(eFilterType.eftTaskFilter);
			filter.TaskIDs = ids.ToArray();
			return filter;
		}

		/// <summary>The name of a task status (eTaskStatus), as the task grids show it.</summary>
		public static string GetTaskStatusString(int inStatus)
		{
			return ((SurveyToGo.ClientInterface.eTaskStatus)inStatus).ToString();
		}
	}
}
