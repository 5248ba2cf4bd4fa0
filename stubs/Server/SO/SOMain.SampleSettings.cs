// Stand-in for the remote SO server: a project's current sample definition (the sample wizard's source file
// and requirements, serialized by the console), kept in the stand-in's store, one a project.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using SOServices.Services.SOMain;

namespace SOServer.Services
{
	public partial class SOMain
	{
		private const string kSampleSetting = "ProjectSampleSetting";

		/// <summary>The project's current sample definition; a project that has none yet gets an empty one (ID 0).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetProjectCurrentSampleSetting(Guid inProjectID, out SOProjectSampleDefinitionWire outSampleDef, out string outError)
		{
			SOProjectSampleDefinitionWire def = null;
			bool ok = Do(out outError, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				List<SOProjectSampleDefinitionWire> list = SOStore.List<SOProjectSampleDefinitionWire>(connection, kSampleSetting, account.OrgID, inProjectID);
				def = list.Count > 0 ? list[list.Count - 1] : new SOProjectSampleDefinitionWire();
				return null;
			});
			outSampleDef = def;
			return ok;
		}

		/// <summary>Keeps the definition as the project's current one; a new definition (ID 0) is numbered by the server (outID).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool SetProjectCurrentSampleSetting(Guid inProjectID, SOProjectSampleDefinitionWire inSampleDef, out int outID, out string outError)
		{
			int id = 0;
			bool ok = Do(out outError, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				if (inSampleDef == null)
					return "No sample definition.";
				List<SOProjectSampleDefinitionWire> list = SOStore.List<SOProjectSampleDefinitionWire>(connection, kSampleSetting, account.OrgID, inProjectID);
				inSampleDef.ID = list.Count > 0 ? list[list.Count - 1].ID : SOStore.NewID(connection, kSampleSetting);
				SOStore.Put(connection, kSampleSetting, account.OrgID, inSampleDef.ID, inProjectID, null, inSampleDef);
				id = inSampleDef.ID;
				return null;
			});
			outID = id;
			return ok;
		}
	}
}
