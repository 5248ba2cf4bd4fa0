using SurveyToGo.ClientInterface.Tasks;

namespace EVVAVEL.OperatorConsole.Tasks
{
	/// <summary>A task batch in a list or combo, shown by its name.</summary>
	public class TaskBatchListItem : System.IComparable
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

		/// <summary>Lists sort by the shown name.</summary>
		public int CompareTo(object inOther)
		{
			return string.Compare(ToString(), inOther == null ? null : inOther.ToString(), System.StringComparison.CurrentCultureIgnoreCase);
		}

		public override string ToString()
		{
			return mTaskBatch.Name;
		}
	}
}
