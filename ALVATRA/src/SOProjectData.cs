/*
 * Pairs a project with its client; both start null and are set only through the internal setters.
 */
namespace ALVATRA
{
	public class SOProjectData
	{
		private SOProject mSOProject;
		private SOClient mSOClient;

		public SOProjectData()	{	}

		public SOProject SOProject  {get {return mSOProject;}}
		public SOClient SOClient    {get {return mSOClient;}}

		internal void SetSOProject(SOProject inSOProject)
		{
			mSOProject = inSOProject;
		}

		internal void SetSOClient(SOClient inSOClient)
		{
			mSOClient = inSOClient;
		}


	
		
	}
}
