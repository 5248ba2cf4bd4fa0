/*
 * A read-only view of a chapter in a tree, with parent and child links, its questions, iteration
 * data and display state; only Visible can be set.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface IChapterInfo
	{
		bool IsRoot { get;}
		bool HasIterations { get;}
		int QuestionTick { get;}
		int SubChapterTick { get;}

		int[] GetIterations();
		string[] GetIterationsNames();
		string GetIterationName(int inIterationIdx);

		string Name { get;}
		int ID { get; }

		int Idx { get;}
		IChapterInfo Parent { get;}

		int[] Questions { get;}
		IChapterInfo[] Children { get;}

		bool Visible { get;set;}
		bool WillNeverBeShown { get;}
		bool Completed { get;}
	}
}
