using System;

namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// Access rights on a folder item, as the security service returns them. Bit flags: test one
	/// right with a bitwise AND. Admin holds all rights; Deleted marks a removed access entry.
	/// </summary>
	[Flags]
	public enum eSTGAccessType
	{
		NONE = 0x0000,
		READ = 0x0001,
		WRITE = 0x0002,
		EXECUTE = 0x0004,
		RESULTS_READ = 0x0008,
		RESULTS_DELETE = 0x0010,
		RESULTS_AGGR_READ = 0x0020,
		Admin = 0x003F,
		Deleted = 0x8000
	}
}
