using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// A survey attachment. Its data is kept per client platform (see ISrvAttachmentData).
	/// </summary>
	public interface ISrvAttachmentHeader
	{
		string Name { get; set; }
		ISrvAttachmentData[] GetAttachmentData();
		ISrvAttachmentData SetAttachmentData(byte[] inData, eClientPlatform inPlatform);
		void RemoveAttachmentData(ISrvAttachmentData inDataToRemove);
		bool Update();
		bool Delete();
	}
}
