/*
 * Keyed timers with a timeout in milliseconds that can be set, paused, resumed, reset, checked and
 * removed; one SetTimer overload adds a reactivate flag.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface ITimers
	{
		int Count{ get;}
		string[] Keys{ get;}

		void SetTimer(string inKey, int inTimeoutMS);
		void SetTimer(string inKey, int inTimeoutMS, bool inReactivate);
		void PauseTimer(string inKey);
		void ResumeTimer(string inKey);
		void ResetTimer(string inKey);
		bool IsTimerActive(string inKey);
		void RemoveTimer(string inKey);
	}
}
