using SurveyToGo.ClientInterface.Tasks;

namespace EVVAVEL.OperatorConsole.Tasks
{
	/// <summary>A task batch in a list or combo, shown by its name.</summary>
	public class TaskBatchListItem
	{
		private ITaskBatch mTaskBatch;

		public TaskBatchListItem(ITaskBatch inTaskBatch)
		{
			mTaskBatch = inTaskBatch;
		}

		public ITaskBatch TaskBatch
		{
			get { return mTaskBatch; }
		}

		public override string ToString()
		{
			return mTaskBatch.Name;
		}
	}
}
