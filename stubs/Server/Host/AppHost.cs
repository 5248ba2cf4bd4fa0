// Stand-in for the remote server: the object that lives in the ASP.NET application domain of the site
// and runs one request through HttpRuntime for the listener of Program.
using System;
using System.Web;

namespace STGServer.Host
{
	public class AppHost : MarshalByRefObject
	{
		/// <summary>Key of the application domain's data that names the folder where the services keep their storage.</summary>
		public const string DataFolderKey = "STGServer.DataFolder";

		[Serializable]
		public class Reply
		{
			public int Status;
			public string[] Headers;
			public byte[] Body;
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}

		public void SetDataFolder(string inFolder)
		{
			AppDomain.CurrentDomain.SetData(DataFolderKey, inFolder);
		}

		public Reply Process(string inVerb, string inPath, string inQuery, string[] inHeaders, byte[] inBody, string inRemoteAddress)
		{
			WorkerRequest request = new WorkerRequest(inVerb, inPath, inQuery, inHeaders, inBody, inRemoteAddress);
			HttpRuntime.ProcessRequest(request);
			request.WaitForEnd();
			Reply reply = new Reply();
			reply.Status = request.Status;
			reply.Headers = request.ResponseHeaders.ToArray();
			reply.Body = request.ResponseBody.ToArray();
			return reply;
		}
	}
}
