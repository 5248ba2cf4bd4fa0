using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The data of a survey attachment for one platform.
	/// </summary>
	public interface ISrvAttachmentData
	{
		int ID { get; }
		int Version { get; }
		eClientPlatform Platform { get; }
		ISrvAttachmentHeader Header { get; }
		byte[] GetBytes();
	}
}
