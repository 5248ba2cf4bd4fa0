// Stand-in for the remote server: a SimpleWorkerRequest that also hands ASP.NET the request's verb,
// headers and body (a SOAP POST) and keeps the response's status, headers and body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace STGServer.Host
{
	public class WorkerRequest : SimpleWorkerRequest
	{
		private readonly string mVerb;
		private readonly string[] mHeaders;
		private readonly byte[] mBody;
		private readonly string mRemoteAddress;
		private readonly ManualResetEvent mEnded = new ManualResetEvent(false);

		public int Status = 200;
		public readonly List<string> ResponseHeaders = new List<string>();
		public readonly MemoryStream ResponseBody = new MemoryStream();

		public WorkerRequest(string inVerb, string inPath, string inQuery, string[] inHeaders, byte[] inBody, string inRemoteAddress)
			: base(inPath, inQuery, TextWriter.Null)
		{
			mVerb = inVerb;
			mHeaders = inHeaders;
			mBody = inBody;
			mRemoteAddress = inRemoteAddress;
		}

		public void WaitForEnd()
		{
			mEnded.WaitOne();
		}

		public override string GetHttpVerbName() { return mVerb; }
		public override string GetRemoteAddress() { return mRemoteAddress; }

		public override string GetKnownRequestHeader(int index)
		{
			return FindHeader(GetKnownRequestHeaderName(index));
		}

		public override string GetUnknownRequestHeader(string name)
		{
			return FindHeader(name);
		}

		public override string[][] GetUnknownRequestHeaders()
		{
			List<string[]> unknown = new List<string[]>();
			for (int i = 0; i + 1 < mHeaders.Length; i += 2)
				if (GetKnownRequestHeaderIndex(mHeaders[i]) < 0)
					unknown.Add(new string[] { mHeaders[i], mHeaders[i + 1] });
			return unknown.ToArray();
		}

		private string FindHeader(string inName)
		{
			for (int i = 0; i + 1 < mHeaders.Length; i += 2)
				if (string.Equals(mHeaders[i], inName, StringComparison.OrdinalIgnoreCase))
					return mHeaders[i + 1];
			return null;
		}

		public override byte[] GetPreloadedEntityBody() { return mBody; }
		public override int GetPreloadedEntityBodyLength() { return mBody.Length; }
		public override int GetTotalEntityBodyLength() { return mBody.Length; }
		public override bool IsEntireEntityBodyIsPreloaded() { return true; }
		public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

		public override void SendStatus(int statusCode, string statusDescription)
		{
			Status = statusCode;
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			ResponseHeaders.Add(GetKnownResponseHeaderName(index));
			ResponseHeaders.Add(value);
		}

		public override void SendUnknownResponseHeader(string name, string value)
		{
			ResponseHeaders.Add(name);
			ResponseHeaders.Add(value);
		}

		public override void SendResponseFromMemory(byte[] data, int length)
		{
			ResponseBody.Write(data, 0, length);
		}

		public override void FlushResponse(bool finalFlush) { }

		public override void EndOfRequest()
		{
			mEnded.Set();
		}
	}
}
