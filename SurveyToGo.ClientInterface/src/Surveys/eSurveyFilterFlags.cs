/*
 * Bit flags over uint for survey filtering; members can combine with bitwise OR.
 */
using System;

namespace SurveyToGo.ClientInterface.Surveys
{
	[Flags]
	public enum eSurveyFilterFlags : uint
	{
		AcceptMultimedia = 0x00000004,
		Review = 0x00000010
	};
}
