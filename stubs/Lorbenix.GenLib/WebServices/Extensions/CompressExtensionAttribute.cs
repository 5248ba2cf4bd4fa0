// Stand-in for the maker's Lorbenix.GenLib library (not in the tree, not served), written from its
// callers: the SOAP proxies of SurveyToGo.WebServices and the server stand-in mark web methods with
// [CompressExtension(true)] so that both ends gzip the SOAP message.
using System;
using System.Web.Services.Protocols;

namespace Lorbenix.GenLib.WebServices.Extensions
{
	/// <summary>
	/// Puts CompressExtension on a web method (client proxy method or server web method).
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class CompressExtensionAttribute : SoapExtensionAttribute
	{
		private int mPriority;
		private bool mCompress;

		/// <param name="inCompress">true: the messages this end writes are gzipped; incoming messages
		/// are unzipped whenever they arrive gzipped.</param>
		public CompressExtensionAttribute(bool inCompress)
		{
			mCompress = inCompress;
		}

		public bool Compress
		{
			get { return mCompress; }
		}

		public override Type ExtensionType
		{
			get { return typeof(CompressExtension); }
		}

		public override int Priority
		{
			get { return mPriority; }
			set { mPriority = value; }
		}
	}
}
