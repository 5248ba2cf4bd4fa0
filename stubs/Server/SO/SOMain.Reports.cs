// Stand-in for the remote SO server: the reports of a project (their files kept beside them), the
// point-of-sale templates of an organisation and the projects' uses of them, and the notify groups of
// a client.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Lorbenix.GenLib.WebServices.Extensions;
using SOServices.Services.SOMain;

namespace SOServer.Services
{
	public partial class SOMain
	{
		private const string kReport = "Report";
		private const string kReportFile = "ReportFile";
		private const string kPOSTemplate = "POSTemplate";
		private const string kPOSProject = "POSProject";
		private const string kNotifyGroup = "NotifyGroup";
		private const string NoReport = "No such report.";
		private const string NoPOSTemplate = "No such point-of-sale template.";

		/// <summary>The project's reports of a type (every type for -1).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetReportsByProjectID(Guid inProjectID, int inType, out ReportWire[] outReports, out string outErrorMessage)
		{
			ReportWire[] reports = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				reports = SOStore.List<ReportWire>(connection, kReport, account.OrgID, inProjectID).FindAll(report => inType == -1 || report.Type == inType).ToArray();
				return null;
			});
			outReports = reports;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetReportsByReportIDs(Guid[] inReportIDs, out ReportWire[] outReports, out string outErrorMessage)
		{
			ReportWire[] reports = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				reports = SOStore.ListByIDs<ReportWire>(connection, kReport, account.OrgID, inReportIDs).ToArray();
				return null;
			});
			outReports = reports;
			return ok;
		}

		/// <summary>Keeps a report of a project and its file; replaces a report of the same ID only when inOverride.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UploadReport(bool inOverride, ReportWire inReport, [XmlElement(DataType = "base64Binary")] byte[] inFileData, out ReportWire outReport, out string outErrorMessage)
		{
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (inReport == null || !SOStore.Exists(connection, kProject, account.OrgID, inReport.ProjectID))
					return NoProject;
				ReportWire stored = SOStore.Get<ReportWire>(connection, kReport, account.OrgID, inReport.ID);
				if (stored != null && !inOverride)
					return "The report exists.";
				inReport.OrganizationID = account.OrgID;
				inReport.CreatedDate = stored == null ? DateTime.Now : stored.CreatedDate;
				inReport.LastModify = DateTime.Now;
				SOStore.Put(connection, kReport, account.OrgID, inReport.ID, inReport.ProjectID, inReport.Name, inReport);
				SOStore.Put(connection, kReportFile, account.OrgID, inReport.ID, inReport.ProjectID, null, inFileData ?? new byte[0]);
				return null;
			});
			outReport = ok ? inReport : null;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool DownloadReport(ReportWire inReport, [XmlElement(DataType = "base64Binary")] out byte[] outFileData, out string outErrorMessage)
		{
			byte[] data = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				data = inReport == null ? null : SOStore.Get<byte[]>(connection, kReportFile, account.OrgID, inReport.ID);
				return data == null ? NoReport : null;
			});
			outFileData = data;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool RemoveReport(Guid inReportID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Delete(connection, kReport, account.OrgID, inReportID))
					return NoReport;
				SOStore.Delete(connection, kReportFile, account.OrgID, inReportID);
				return null;
			});
		}

		/// <summary>Changes what is kept about a report (not its file, nor its project).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpdateReportProperties(ReportWire inReport, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				ReportWire stored = inReport == null ? null : SOStore.Get<ReportWire>(connection, kReport, account.OrgID, inReport.ID);
				if (stored == null)
					return NoReport;
				inReport.ProjectID = stored.ProjectID;
				inReport.OrganizationID = account.OrgID;
				inReport.CreatedDate = stored.CreatedDate;
				inReport.LastModify = DateTime.Now;
				SOStore.Put(connection, kReport, account.OrgID, inReport.ID, inReport.ProjectID, inReport.Name, inReport);
				return null;
			});
		}

		private bool PutPOSTemplate(bool inNew, Guid inPOSID, string inName, string inProperties, out POSTemplateWire outTemplate, out string outErrorMessage)
		{
			POSTemplateWire template = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (SOStore.Exists(connection, kPOSTemplate, account.OrgID, inPOSID) != !inNew)
					return inNew ? "The point-of-sale template exists." : NoPOSTemplate;
				template = new POSTemplateWire();
				template.ID = inPOSID;
				template.OrganizationID = account.OrgID;
				template.Name = inName;
				template.PointOfSaleTransformationProperties = inProperties;
				SOStore.Put(connection, kPOSTemplate, account.OrgID, inPOSID, null, inName, template);
				return null;
			});
			outTemplate = template;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsertPOSTemplate(Guid inPOSID, string inPOSName, string inPOSTransformationProperties, out POSTemplateWire outPOSTemplate, out string outErrorMessage)
		{
			return PutPOSTemplate(true, inPOSID, inPOSName, inPOSTransformationProperties, out outPOSTemplate, out outErrorMessage);
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpdatePOSTemplate(Guid inPOSID, string inName, string inPOSTransformationProperties, out string outErrorMessage)
		{
			POSTemplateWire template;
			return PutPOSTemplate(false, inPOSID, inName, inPOSTransformationProperties, out template, out outErrorMessage);
		}

		/// <summary>Removes a point-of-sale template that no project uses.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DeletePOSTemplate(Guid inPOSID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				if (SOStore.List<POSProjectWire>(connection, kPOSProject, account.OrgID, null).Exists(use => use.POSTemplate.ID == inPOSID))
					return "A project uses the point-of-sale template.";
				return SOStore.Delete(connection, kPOSTemplate, account.OrgID, inPOSID) ? null : NoPOSTemplate;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetPOSTemplatesByPOSTemplateIDs(Guid[] inPOSTemplatesIDs, out POSTemplateWire[] outPOSTemplates, out string outErrorMessage)
		{
			POSTemplateWire[] templates = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				templates = SOStore.ListByIDs<POSTemplateWire>(connection, kPOSTemplate, account.OrgID, inPOSTemplatesIDs).ToArray();
				return null;
			});
			outPOSTemplates = templates;
			return ok;
		}

		/// <summary>The point-of-sale templates that the project uses, each once.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetPOSTemplatesByProjectID(Guid inProjectID, out POSTemplateWire[] outPOSTemplates, out string outErrorMessage)
		{
			POSTemplateWire[] templates = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				List<Guid> ids = new List<Guid>();
				foreach (POSProjectWire use in SOStore.List<POSProjectWire>(connection, kPOSProject, account.OrgID, inProjectID))
					if (!ids.Contains(use.POSTemplate.ID))
						ids.Add(use.POSTemplate.ID);
				templates = SOStore.ListByIDs<POSTemplateWire>(connection, kPOSTemplate, account.OrgID, ids).ToArray();
				return null;
			});
			outPOSTemplates = templates;
			return ok;
		}

		/// <summary>The project's uses of point-of-sale templates, each with its template as it is now.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetPOSProjectsByProjectID(Guid inProjectID, out POSProjectWire[] outPOSProjects, out string outErrorMessage)
		{
			POSProjectWire[] uses = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				uses = SOStore.List<POSProjectWire>(connection, kPOSProject, account.OrgID, inProjectID).ToArray();
				foreach (POSProjectWire use in uses)
					use.POSTemplate = SOStore.Get<POSTemplateWire>(connection, kPOSTemplate, account.OrgID, use.POSTemplate.ID) ?? use.POSTemplate;
				return null;
			});
			outPOSProjects = uses;
			return ok;
		}

		/// <summary>A use of a point-of-sale template by a project, under the ID of the item that the survey server keeps for it.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsertPOSProject(Guid inPOSID, Guid inProjectID, Guid inSTGAttachID, out POSProjectWire outPOSProject, out string outErrorMessage)
		{
			POSProjectWire use = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				POSTemplateWire template = SOStore.Get<POSTemplateWire>(connection, kPOSTemplate, account.OrgID, inPOSID);
				if (template == null)
					return NoPOSTemplate;
				if (SOStore.Exists(connection, kPOSProject, account.OrgID, inSTGAttachID))
					return "The item is in use already.";
				use = new POSProjectWire();
				use.POSTemplate = template;
				use.ProjectID = inProjectID;
				use.STGAttachID = inSTGAttachID;
				SOStore.Put(connection, kPOSProject, account.OrgID, inSTGAttachID, inProjectID, null, use);
				return null;
			});
			outPOSProject = use;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DeletePOSProjectBySTGAttachID(Guid inSTGAttachID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
				SOStore.Delete(connection, kPOSProject, account.OrgID, inSTGAttachID) ? null : "No project uses the item.");
		}

		/// <summary>The client's notify groups, but those with a flag of inNotFlagMask.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetClientNotifyGroups(Guid inClientID, int inNotFlagMask, out NotifyGroupWire[] outSONotifyGroups, out string outErrorMessage)
		{
			NotifyGroupWire[] groups = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kClient, account.OrgID, inClientID))
					return NoClient;
				groups = SOStore.List<NotifyGroupWire>(connection, kNotifyGroup, account.OrgID, inClientID).FindAll(group => (group.Flags & inNotFlagMask) == 0).ToArray();
				return null;
			});
			outSONotifyGroups = groups;
			return ok;
		}

		/// <summary>Stores notify groups: those with no ID yet (0 or less) are added under a new one.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpdateNotifyGroups(NotifyGroupWire[] inNotifyGroups, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				foreach (NotifyGroupWire group in inNotifyGroups ?? new NotifyGroupWire[0])
				{
					if (!SOStore.Exists(connection, kClient, account.OrgID, group.ClientId))
						return NoClient;
					if (group.NotifyGroupID <= 0)
						group.NotifyGroupID = SOStore.NewID(connection, kNotifyGroup);
					else if (!SOStore.Exists(connection, kNotifyGroup, account.OrgID, group.NotifyGroupID))
						return "No such notify group.";
					SOStore.Put(connection, kNotifyGroup, account.OrgID, group.NotifyGroupID, group.ClientId, group.GroupName, group);
				}
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool RemoveNotifyGroupByIDs(int[] ids, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				foreach (int id in ids ?? new int[0])
					SOStore.Delete(connection, kNotifyGroup, account.OrgID, id);
				return null;
			});
		}
	}
}
