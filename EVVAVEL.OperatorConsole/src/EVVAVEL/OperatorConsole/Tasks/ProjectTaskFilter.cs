using System.Collections.Generic;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Tasks;

namespace EVVAVEL.OperatorConsole.Tasks
{
	/// <summary>
	/// A project's task filter: the task criteria of the organisation's filter (statuses, due dates,
	/// surveyors) and the project's batches (TaskBatchFilter); the tasks got are the project's tasks in
	/// the batches that match. SetSpecialBatchFilter narrows it to one batch until the filter is cleared.
	/// </summary>
	public class ProjectTaskFilter : UserControl
	{
		private TaskBatchFilter batchFilter = new TaskBatchFilter();
		private OrgTaskFilter taskFilter = new OrgTaskFilter();
		private ALVATRA.SOProject mProject;
		private int mSpecialBatchID = -1;

		public ProjectTaskFilter()
		{
			batchFilter.Dock = DockStyle.Left;
			taskFilter.Dock = DockStyle.Fill;
			Controls.Add(taskFilter);
			Controls.Add(batchFilter);
		}

		public void InitProject(ALVATRA.SOProject inProject)
		{
			mProject = inProject;
			batchFilter.Init(inProject);
		}

		public void InitUI()
		{
			ClearFilter();
		}

		/// <summary>Only the tasks of the given batch, whatever the batch criteria say.</summary>
		public void SetSpecialBatchFilter(int inBatchID)
		{
			mSpecialBatchID = inBatchID;
		}

		/// <summary>The project's batches the filter takes (the one batch set apart, when set).</summary>
		public ITaskBatches GetBatchesInFilter()
		{
			ITaskBatchesFilter filter = batchFilter.GetFilter();
			if (mSpecialBatchID != -1)
			{
				filter = (ITaskBatchesFilter)StaticUtils.STGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftTaskBatchFilter);
				filter.BatchIDs = new int[] { mSpecialBatchID };
			}
			return StaticUtils.STGAPI.TaskManager.GetTaskBatches(filter);
		}

		public ITaskFilter GetFilter()
		{
			ITaskFilter filter = taskFilter.GetFilter();
			if (mProject != null)
			{
				filter.ExtRefNums = new string[] { mProject.ID.ToString() };
			}
			List<int> ids = new List<int>();
			if (mSpecialBatchID != -1)
			{
				ids.Add(mSpecialBatchID);
			}
			else
			{
				ITaskBatches batches = GetBatchesInFilter();
				if (batches != null)
				{
					foreach (ITaskBatch batch in batches)
					{
						ids.Add(batch.ID);
					}
				}
			}
			filter.BatchIDs = ids.ToArray();
			return filter;
		}

		public void ClearFilter()
		{
			mSpecialBatchID = -1;
			batchFilter.ClearFilter();
			taskFilter.ClearFilter();
		}
	}
}
