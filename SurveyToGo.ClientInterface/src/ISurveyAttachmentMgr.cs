namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The organization's survey attachments (files a survey uses on the devices).
	/// </summary>
	public interface ISurveyAttachmentMgr
	{
		ISrvAttachmentHeader CreateNew();
		ISrvAttachmentHeaders GetAttachments();
	}
}
