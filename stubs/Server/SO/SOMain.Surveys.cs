// Stand-in for the remote SO server: the surveys of a project (each a survey of the survey server,
// under its ID there), the survey templates, and the transactions that take surveys' results.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using Mono.Data.Sqlite;
using SOServices.Services.SOMain;
using STGServer.Services;

namespace SOServer.Services
{
	public partial class SOMain
	{
		private const string kSOSurvey = "SOSurvey";
		private const string kSurveyTemplate = "SurveyTemplate";
		private const string kTransaction = "Transaction";
		/// <summary>The IDs of a transaction's surveys, one list per transaction.</summary>
		private const string kTransactionSurveys = "TransactionSurveys";
		private const string NoSurvey = "No such survey.";
		private const string NoTemplate = "No such survey template.";
		private const string NoTransaction = "No such transaction.";

		/// <summary>Answers a list of surveys (inList gives them, or why not).</summary>
		private bool ListSurveys(out SOSurveyWire[] outSurveys, out string outError, Func<Account, SqliteConnection, List<SOSurveyWire>, string> inList)
		{
			List<SOSurveyWire> surveys = new List<SOSurveyWire>();
			bool ok = Do(out outError, (account, connection) => inList(account, connection, surveys));
			outSurveys = ok ? surveys.ToArray() : null;
			return ok;
		}

		private bool ListTemplates(out SOSurveyTemplateWire[] outTemplates, out string outError, Func<Account, SqliteConnection, List<SOSurveyTemplateWire>, string> inList)
		{
			List<SOSurveyTemplateWire> templates = new List<SOSurveyTemplateWire>();
			bool ok = Do(out outError, (account, connection) => inList(account, connection, templates));
			outTemplates = ok ? templates.ToArray() : null;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsertSOSurvey(Guid inSTGSurveyID, int inVersion, int inSurveyTemplateID, Guid inProjectID, int inFlags, out SOSurveyWire outSurvey, out string outErrorMessage)
		{
			SOSurveyWire survey = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				if (SOStore.Exists(connection, kSOSurvey, account.OrgID, inSTGSurveyID))
					return "The survey is in a project already.";
				if (inSurveyTemplateID > 0 && !SOStore.Exists(connection, kSurveyTemplate, account.OrgID, inSurveyTemplateID))
					return NoTemplate;
				survey = new SOSurveyWire();
				survey.STGSurveyID = inSTGSurveyID;
				survey.Version = inVersion;
				survey.SurveyTemplateID = inSurveyTemplateID;
				survey.ProjectID = inProjectID;
				survey.Flags = inFlags;
				SOStore.Put(connection, kSOSurvey, account.OrgID, inSTGSurveyID, inProjectID, null, survey);
				return null;
			});
			outSurvey = survey;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpdateSOSurvey(Guid inSTGSurveyID, int inVersion, int inFlags, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				SOSurveyWire survey = SOStore.Get<SOSurveyWire>(connection, kSOSurvey, account.OrgID, inSTGSurveyID);
				if (survey == null)
					return NoSurvey;
				survey.Version = inVersion;
				survey.Flags = inFlags;
				SOStore.Put(connection, kSOSurvey, account.OrgID, inSTGSurveyID, survey.ProjectID, null, survey);
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DeleteSOSurvey(Guid inSTGSurveyID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) => SOStore.Delete(connection, kSOSurvey, account.OrgID, inSTGSurveyID) ? null : NoSurvey);
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetSOSurveysByProjectID(Guid inProjectID, out SOSurveyWire[] outSurveys, out string outErrorMessage)
		{
			return ListSurveys(out outSurveys, out outErrorMessage, (account, connection, surveys) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				surveys.AddRange(SOStore.List<SOSurveyWire>(connection, kSOSurvey, account.OrgID, inProjectID));
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetSOSurveysByIDs(Guid[] inSOSurveysIDs, out SOSurveyWire[] outSurveys, out string outErrorMessage)
		{
			return ListSurveys(out outSurveys, out outErrorMessage, (account, connection, surveys) =>
			{
				surveys.AddRange(SOStore.ListByIDs<SOSurveyWire>(connection, kSOSurvey, account.OrgID, inSOSurveysIDs));
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetSOSurveysBySurveyTemplateID(int inSurveyTemplateID, out SOSurveyWire[] outSurveys, out string outErrorMessage)
		{
			return ListSurveys(out outSurveys, out outErrorMessage, (account, connection, surveys) =>
			{
				surveys.AddRange(SOStore.List<SOSurveyWire>(connection, kSOSurvey, account.OrgID, null).FindAll(survey => survey.SurveyTemplateID == inSurveyTemplateID));
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetAllSOSurveyIDs(out SOSurveyTemplateWireHeader[] outSOSimples, out string outErrorMessage)
		{
			List<SOSurveyTemplateWireHeader> headers = new List<SOSurveyTemplateWireHeader>();
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				foreach (SOSurveyWire survey in SOStore.List<SOSurveyWire>(connection, kSOSurvey, account.OrgID, null))
				{
					SOSurveyTemplateWireHeader header = new SOSurveyTemplateWireHeader();
					header.STGSurveyID = survey.STGSurveyID;
					header.ProjectID = survey.ProjectID;
					headers.Add(header);
				}
				return null;
			});
			outSOSimples = ok ? headers.ToArray() : null;
			return ok;
		}

		/// <summary>Checks and stores a survey template; why not when it can't.</summary>
		private static string PutTemplate(SqliteConnection inConnection, string inOrgID, int inID, string inName, string inTransformationProperties, string inConfigurationProperties, Guid inProjectID, out SOSurveyTemplateWire outTemplate)
		{
			outTemplate = null;
			if (!SOStore.Exists(inConnection, kProject, inOrgID, inProjectID))
				return NoProject;
			if (string.IsNullOrEmpty(inName))
				return "A survey template needs a name.";
			outTemplate = new SOSurveyTemplateWire();
			outTemplate.ID = inID;
			outTemplate.Name = inName;
			outTemplate.TransformationProperties = inTransformationProperties;
			outTemplate.ConfigurationProperties = inConfigurationProperties;
			outTemplate.ProjectID = inProjectID;
			SOStore.Put(inConnection, kSurveyTemplate, inOrgID, inID, inProjectID, inName, outTemplate);
			return null;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsertSurveyTemplate(string inName, string inSurveyTransformationProperties, string inSurveyConfigurationProperties, Guid inProjectID, out SOSurveyTemplateWire outSurveyTemplate, out string outErrorMessage)
		{
			SOSurveyTemplateWire template = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
				PutTemplate(connection, account.OrgID, SOStore.NewID(connection, kSurveyTemplate), inName, inSurveyTransformationProperties, inSurveyConfigurationProperties, inProjectID, out template));
			outSurveyTemplate = template;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpdateSurveyTemplate(int inSurveyTemplateID, string inName, string inTransformationProperties, string inConfigurationProperties, Guid inProjectID, out string outErrorMessage)
		{
			SOSurveyTemplateWire template;
			return Do(out outErrorMessage, (account, connection) => !SOStore.Exists(connection, kSurveyTemplate, account.OrgID, inSurveyTemplateID) ? NoTemplate :
				PutTemplate(connection, account.OrgID, inSurveyTemplateID, inName, inTransformationProperties, inConfigurationProperties, inProjectID, out template));
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DeleteSurveyTemplate(int inSurveyTemplateID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) => SOStore.Delete(connection, kSurveyTemplate, account.OrgID, inSurveyTemplateID) ? null : NoTemplate);
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetSurveyTemplates(int[] inSurveyTemplateIDs, out SOSurveyTemplateWire[] outSurveyTemplate, out string outErrorMessage)
		{
			return ListTemplates(out outSurveyTemplate, out outErrorMessage, (account, connection, templates) =>
			{
				templates.AddRange(SOStore.ListByIDs<SOSurveyTemplateWire>(connection, kSurveyTemplate, account.OrgID, inSurveyTemplateIDs));
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetSurveyTemplatesByProjectID(Guid inProjectID, out SOSurveyTemplateWire[] outSurveyTemplate, out string outErrorMessage)
		{
			return ListTemplates(out outSurveyTemplate, out outErrorMessage, (account, connection, templates) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				templates.AddRange(SOStore.List<SOSurveyTemplateWire>(connection, kSurveyTemplate, account.OrgID, inProjectID));
				return null;
			});
		}

		/// <summary>The template of the project's survey that is the survey server's survey inSTGSurveyID (none when it has none).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetSurveyTemplatesBySTGSurveyID(Guid inSTGSurveyID, out SOSurveyTemplateWire[] outSurveyTemplate, out string outErrorMessage)
		{
			return ListTemplates(out outSurveyTemplate, out outErrorMessage, (account, connection, templates) =>
			{
				SOSurveyWire survey = SOStore.Get<SOSurveyWire>(connection, kSOSurvey, account.OrgID, inSTGSurveyID);
				if (survey == null)
					return NoSurvey;
				templates.AddRange(SOStore.ListByIDs<SOSurveyTemplateWire>(connection, kSurveyTemplate, account.OrgID, new int[] { survey.SurveyTemplateID }));
				return null;
			});
		}

		/// <summary>Checks and stores a transaction; why not when it can't.</summary>
		private static string PutTransaction(SqliteConnection inConnection, string inOrgID, int inID, string inName, string inProperties, Guid inProjectID, int inIntervalType, DateTime inTimeOfDay, int inHoursToRun, int inDaysToRun, DateTime inLastRun, string inTransactionParams, out SOTransactionWire outTransaction)
		{
			outTransaction = null;
			if (!SOStore.Exists(inConnection, kProject, inOrgID, inProjectID))
				return NoProject;
			outTransaction = new SOTransactionWire();
			outTransaction.ID = inID;
			outTransaction.ProjectID = inProjectID;
			outTransaction.Name = inName;
			outTransaction.Properties = inProperties;
			outTransaction.IntervalType = inIntervalType;
			outTransaction.TimeOfDay = inTimeOfDay;
			outTransaction.HoursToRun = inHoursToRun;
			outTransaction.DaysToRun = inDaysToRun;
			outTransaction.LastRun = inLastRun;
			outTransaction.TransactionParams = inTransactionParams;
			SOStore.Put(inConnection, kTransaction, inOrgID, inID, inProjectID, inName, outTransaction);
			return null;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsertTransaction(string inName, string inProperties, Guid inProjectID, int inIntervalType, DateTime inTimeOfDay, int inHoursToRun, int inDaysToRun, DateTime inLastRun, string inTransactionParams, out SOTransactionWire outTransaction, out string outErrorMessage)
		{
			SOTransactionWire transaction = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
				PutTransaction(connection, account.OrgID, SOStore.NewID(connection, kTransaction), inName, inProperties, inProjectID, inIntervalType, inTimeOfDay, inHoursToRun, inDaysToRun, inLastRun, inTransactionParams, out transaction));
			outTransaction = transaction;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpdateTransaction(int inTransactionID, string inName, string inProperties, int inIntervalType, DateTime inTimeOfDay, int inHoursToRun, int inDaysToRun, DateTime inLastRun, string inTransactionParams, out string outErrorMessage)
		{
			SOTransactionWire transaction;
			return Do(out outErrorMessage, (account, connection) =>
			{
				SOTransactionWire stored = SOStore.Get<SOTransactionWire>(connection, kTransaction, account.OrgID, inTransactionID);
				return stored == null ? NoTransaction : PutTransaction(connection, account.OrgID, inTransactionID, inName, inProperties, stored.ProjectID, inIntervalType, inTimeOfDay, inHoursToRun, inDaysToRun, inLastRun, inTransactionParams, out transaction);
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DeleteTransaction(int inTransactionID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Delete(connection, kTransaction, account.OrgID, inTransactionID))
					return NoTransaction;
				SOStore.Delete(connection, kTransactionSurveys, account.OrgID, inTransactionID);
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetTransactionsByProjectID(Guid inProjectID, out SOTransactionWire[] outTransactions, out string outErrorMessage)
		{
			SOTransactionWire[] transactions = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				transactions = SOStore.List<SOTransactionWire>(connection, kTransaction, account.OrgID, inProjectID).ToArray();
				return null;
			});
			outTransactions = transactions;
			return ok;
		}

		/// <summary>Adds surveys of the transaction's project to the transaction.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsertTransactionSurveys(int inTransactionID, Guid[] inSTGSurveyIDs, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				SOTransactionWire transaction = SOStore.Get<SOTransactionWire>(connection, kTransaction, account.OrgID, inTransactionID);
				if (transaction == null)
					return NoTransaction;
				List<Guid> ids = new List<Guid>(SOStore.Get<Guid[]>(connection, kTransactionSurveys, account.OrgID, inTransactionID) ?? new Guid[0]);
				foreach (Guid id in inSTGSurveyIDs ?? new Guid[0])
				{
					SOSurveyWire survey = SOStore.Get<SOSurveyWire>(connection, kSOSurvey, account.OrgID, id);
					if (survey == null || survey.ProjectID != transaction.ProjectID)
						return "The survey " + id + " is not one of the transaction's project.";
					if (!ids.Contains(id))
						ids.Add(id);
				}
				SOStore.Put(connection, kTransactionSurveys, account.OrgID, inTransactionID, transaction.ProjectID, null, ids.ToArray());
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetSOSurveysByTransactionID(int inTransactionID, out SOSurveyWire[] outSurveys, out string outErrorMessage)
		{
			return ListSurveys(out outSurveys, out outErrorMessage, (account, connection, surveys) =>
			{
				if (!SOStore.Exists(connection, kTransaction, account.OrgID, inTransactionID))
					return NoTransaction;
				surveys.AddRange(SOStore.ListByIDs<SOSurveyWire>(connection, kSOSurvey, account.OrgID, SOStore.Get<Guid[]>(connection, kTransactionSurveys, account.OrgID, inTransactionID)));
				return null;
			});
		}

		/// <summary>The surveys of the project that are in one of its transactions.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetSOTransactionSurveysByProjectID(Guid inProjectID, out SOSurveyWire[] outSurveys, out string outErrorMessage)
		{
			return ListSurveys(out outSurveys, out outErrorMessage, (account, connection, surveys) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				List<Guid> ids = new List<Guid>();
				foreach (Guid[] transactionSurveys in SOStore.List<Guid[]>(connection, kTransactionSurveys, account.OrgID, inProjectID))
					foreach (Guid id in transactionSurveys)
						if (!ids.Contains(id))
							ids.Add(id);
				surveys.AddRange(SOStore.ListByIDs<SOSurveyWire>(connection, kSOSurvey, account.OrgID, ids));
				return null;
			});
		}
	}
}
