using System;

namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// Report flags of a question. The four low bits come from the question's distribution
	/// settings; the question's stored report flags (0x10 and up) are passed through as well.
	/// SummarizeOtherSpecify is a bit of its own above them.
	/// </summary>
	[Flags]
	public enum eQuestionReportFlags
	{
		None = 0,
		IgnoreInDistrib = 0x1,
		DoNotIncludeAsVisit = 0x2,
		DoNotSmoothDistrib = 0x4,
		DoNotBreakToRanges = 0x8,
		SummarizeOtherSpecify = 0x40000000
	}
}
