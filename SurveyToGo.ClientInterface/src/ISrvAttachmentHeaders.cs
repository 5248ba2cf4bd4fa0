using System;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface
{
	public interface ISrvAttachmentHeaders : ISTGEnumBase
	{
		/// <summary>
		/// The string indexer looks an attachment up by name, ignoring case; the Guid indexer by
		/// its ID. Both return null when none matches.
		/// </summary>
		ISrvAttachmentHeader this[string name] { get; }
		ISrvAttachmentHeader this[Guid id] { get; }
	}
}
