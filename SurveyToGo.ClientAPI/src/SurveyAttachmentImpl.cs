/*
 * Gives access to survey attachments: the manager shares its provider through BaseObject and
 * passes itself to each new header or header collection it creates.
 */
using SurveyToGo.Logic;
using SurveyToGo.ClientInterface;
using SurveyToGo.Storing;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Results;

namespace SurveyToGo.ClientAPI
{
	internal class SurveyAttachmentMgrImpl : BaseObject, ISurveyAttachmentMgr
	{
		public SurveyAttachmentMgrImpl(BaseObject inObj) : base(inObj) {}
		public ISrvAttachmentHeader CreateNew()
		{
			return new SrvAttachmentHeaderImpl(this);
		}

		public ISrvAttachmentHeaders GetAttachments()
		{
			return new SrvAttachmentHeadersImpl(this);
		}
	}
}
