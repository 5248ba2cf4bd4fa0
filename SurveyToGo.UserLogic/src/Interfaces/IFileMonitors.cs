using System;

namespace SurveyToGo.UserLogic.Interfaces
{
	/// <summary>
	/// These are flag values, so they combine bitwise; for example, Created | Changed is 5 and
	/// Deleted | Renamed is 10.
	/// </summary>
	[Flags]
	public enum FileChangeTypes
	{
		Created = 1,
		Deleted = 2,
		Changed = 4,
		Renamed = 8
	}

	/// <summary>
	/// Keyed monitors on a path and filter that can be set, paused, resumed, checked and removed;
	/// one SetMonitor overload adds a reactivate flag.
	/// </summary>
	public interface IFileMonitors
	{
		int Count{ get;}
		string[] Keys{ get;}

		void SetMonitor(string inKey, string inPath, string inFilter);
		void SetMonitor(string inKey, string inPath, string inFilter, bool inReactivate);
		void PauseMonitor(string inKey);
		void ResumeMonitor(string inKey);
		bool IsMonitorActive(string inKey);
		void RemoveMonitor(string inKey);
	}
}
