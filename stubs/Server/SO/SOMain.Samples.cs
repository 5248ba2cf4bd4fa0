// Stand-in for the remote SO server: a project's samples (the subjects picked for it, with each row's
// status), kept in the stand-in's store.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using SOServices.Services.SOMain;

namespace SOServer.Services
{
	public partial class SOMain
	{
		private const string kSample = "ProjectSample";
		private const string kSampleData = "ProjectSampleData";
		private const string NoSample = "No such sample in the project.";

		/// <summary>
		/// Adds a sample (and its rows) to the project; with inDeactivateOlder the project's other samples
		/// stop being active. The server numbers it (outSampleID).
		/// </summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool AddProjectSample(Guid inProjectID, ProjectSampleWire inSample, ProjectSampleDataWire inSampleData, bool inDeactivateOlder, out int outSampleID, out string outErrors)
		{
			int id = 0;
			bool ok = Do(out outErrors, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				if (inSample == null || string.IsNullOrEmpty(inSample.Name))
					return "A sample needs a name.";
				if (inDeactivateOlder)
					foreach (ProjectSampleWire older in SOStore.List<ProjectSampleWire>(connection, kSample, account.OrgID, inProjectID))
					{
						older.IsActive = false;
						SOStore.Put(connection, kSample, account.OrgID, older.ID, inProjectID, older.Name, older);
					}
				id = SOStore.NewID(connection, kSample);
				inSample.ID = id;
				inSample.ProjectID = inProjectID;
				inSample.CreatedBy = account.UserName;
				SOStore.Put(connection, kSample, account.OrgID, id, inProjectID, inSample.Name, inSample);
				ProjectSampleDataWire data = inSampleData ?? new ProjectSampleDataWire();
				data.SampleID = id;
				SOStore.Put(connection, kSampleData, account.OrgID, id, inProjectID, null, data);
				return null;
			});
			outSampleID = id;
			return ok;
		}

		/// <summary>The project's samples in the order they were added; their serialized data only when asked for.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetProjectSamples(Guid inProjectID, bool inIsGetSerializedData, out ProjectSampleWire[] outSamples, out string outError)
		{
			ProjectSampleWire[] samples = null;
			bool ok = Do(out outError, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				List<ProjectSampleWire> list = SOStore.List<ProjectSampleWire>(connection, kSample, account.OrgID, inProjectID);
				if (!inIsGetSerializedData)
					list.ForEach(sample => sample.SerializeData = null);
				samples = list.ToArray();
				return null;
			});
			outSamples = samples;
			return ok;
		}

		private static ProjectSampleWire FindSample(Mono.Data.Sqlite.SqliteConnection inConnection, string inOrgID, Guid inProjectID, int inSampleID)
		{
			ProjectSampleWire sample = SOStore.Get<ProjectSampleWire>(inConnection, kSample, inOrgID, inSampleID);
			return sample != null && sample.ProjectID == inProjectID ? sample : null;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetProjectSampleByID(Guid inProjectID, int inSampleID, out ProjectSampleWire outSample, out string outError)
		{
			ProjectSampleWire sample = null;
			bool ok = Do(out outError, (account, connection) =>
			{
				sample = FindSample(connection, account.OrgID, inProjectID, inSampleID);
				return sample == null ? NoSample : null;
			});
			outSample = sample;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetProjectSampleData(Guid inProjectID, int inSampleID, out ProjectSampleDataWire outSampleData, out string outError)
		{
			ProjectSampleDataWire data = null;
			bool ok = Do(out outError, (account, connection) =>
			{
				if (FindSample(connection, account.OrgID, inProjectID, inSampleID) == null)
					return NoSample;
				data = SOStore.Get<ProjectSampleDataWire>(connection, kSampleData, account.OrgID, inSampleID) ?? new ProjectSampleDataWire();
				data.SampleID = inSampleID;
				return null;
			});
			outSampleData = data;
			return ok;
		}

		/// <summary>Sets the status of one row of a sample (the row is added to the sample when it is not in it yet); the caller is kept as the row's user.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpdateSampleRowStatus(Guid inProjectID, int inSampleID, int inNewRowID, int inStatus, out string outErrors)
		{
			return Do(out outErrors, (account, connection) =>
			{
				if (FindSample(connection, account.OrgID, inProjectID, inSampleID) == null)
					return NoSample;
				ProjectSampleDataWire data = SOStore.Get<ProjectSampleDataWire>(connection, kSampleData, account.OrgID, inSampleID) ?? new ProjectSampleDataWire();
				List<int> rows = new List<int>(data.RowIDs ?? new int[0]);
				if (!rows.Contains(inNewRowID))
					rows.Add(inNewRowID);
				data.SampleID = inSampleID;
				data.RowIDs = rows.ToArray();
				data.RowID = inNewRowID;
				data.Status = inStatus;
				data.UserID = account.UserID;
				SOStore.Put(connection, kSampleData, account.OrgID, inSampleID, inProjectID, null, data);
				return null;
			});
		}
	}
}
