using System;

namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// Platforms an instance runs on. Bit flags with the same bits as the logic's client types
	/// (Web 1, Windows 2, Pocket 4, Standalone 8); Any is all four.
	/// </summary>
	[Flags]
	public enum eDeploymentPlatforms
	{
		Web = 0x01,
		Windows = 0x02,
		Pocket = 0x04,
		Standalone = 0x08,
		Any = 0x0F
	}
}
