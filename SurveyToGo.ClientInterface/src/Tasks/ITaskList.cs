/*
 * Mutable list of ITask items that can add, remove, create new, update all, and be turned into
 * ITasks or an array.
 */
namespace SurveyToGo.ClientInterface.Tasks
{
	public interface ITaskList
	{
		void Clear();
		int Count {get;}
		bool Add(ITask inTask);
		bool Remove(ITask inTask);
		ITask AddNew();
		bool UpdateAll();
		bool ExistingUpdateAll();
		ITasks GetTasks();
		ITask[] ToArray();		
	}
}
