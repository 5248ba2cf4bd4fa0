using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.Assigner;

namespace SurveyToGo.Builder.Notify
{
	/// <summary>
	/// The e-mail notifications of an instance (kept with the instance on the server), or, built
	/// without an engine, the notification templates (kept in the user's application data). One
	/// info is the current one; infos not yet committed carry ID -1.
	/// </summary>
	public class NotifyByEMail
	{
		public class NotifyInfoBaseTemplate
		{
			private decimal mID;
			private string mName;
			private NotifyInfo mInfo;

			public NotifyInfoBaseTemplate(decimal inID, string inName, NotifyInfo inInfo)
			{
				mID = inID;
				mName = inName;
				mInfo = inInfo;
			}

			public decimal ID { get { return mID; } }
			public string Name { get { return mName; } }
			public NotifyInfo Info { get { return mInfo; } }
		}

		private const string kLinkTag = "@_@LINK@_@";
		private const string kNotifyInfosTable = "NotifyInfos";
		private static readonly Regex sFieldTag = new Regex(@"\{(\d+)\}");

		private SurveyEngine mEngine;
		private NotifyInfos mInfos;
		private NotifyInfo mInfo;

		/// <summary>The notification templates.</summary>
		public NotifyByEMail()
		{
		}

		/// <summary>The notifications of the engine's instance.</summary>
		public NotifyByEMail(SurveyEngine inEngine)
		{
			mEngine = inEngine;
		}

		public NotifyInfos NotifyInfos
		{
			get { return mInfos; }
		}

		public NotifyInfo NotifyInfo
		{
			get { return mInfo; }
			set { mInfo = value; }
		}

		private decimal InstanceID
		{
			get { return (null == mEngine) ? -1 : mEngine.InstanceID; }
		}

		/// <summary>
		/// Loads the infos; with none stored a new unsaved one ("Default") is current.
		/// </summary>
		public void Init()
		{
			mInfos = new NotifyInfos(InstanceID);
			DataSet lData = (null == mEngine) ? ReadTemplates() : Assigner.Service.GetInstanceNotifyInfos(InstanceID);
			if (null != lData)
				mInfos.LoadFromDataSet(lData);
			if (mInfos.Count == 0)
				mInfos.AddNew().Name = "Default";
			mInfo = mInfos[0];
		}

		/// <summary>The stored templates a notification can be based on.</summary>
		public static List<NotifyInfoBaseTemplate> GetBaseTemplates()
		{
			List<NotifyInfoBaseTemplate> lRet = new List<NotifyInfoBaseTemplate>();
			NotifyInfos lTemplates = new NotifyInfos(-1);
			lTemplates.LoadFromDataSet(ReadTemplates());
			foreach (NotifyInfo lInfo in lTemplates)
				lRet.Add(new NotifyInfoBaseTemplate(lInfo.NotifyInfoID, lInfo.Name, lInfo));
			return lRet;
		}

		/// <summary>
		/// A new current info named inName: empty when inIsNew, else a copy of the current one.
		/// </summary>
		public void Create(bool inIsNew, string inName)
		{
			NotifyInfo lInfo = inIsNew ? new NotifyInfo(InstanceID) : mInfo.Clone();
			lInfo.Name = inName;
			mInfos.Add(lInfo);
			mInfo = lInfo;
		}

		/// <summary>Gives the current info an ID when it has none and stores all the infos.</summary>
		public void Commit()
		{
			if (mInfo.NotifyInfoID == -1)
			{
				decimal lMax = 0;
				foreach (NotifyInfo lInfo in mInfos)
					lMax = Math.Max(lMax, lInfo.NotifyInfoID);
				mInfo.NotifyInfoID = lMax + 1;
			}
			Store(mInfos);
		}

		/// <summary>Removes the current info from the store; the first remaining one becomes current.</summary>
		public bool Delete()
		{
			NotifyInfos lKept = new NotifyInfos(InstanceID);
			foreach (NotifyInfo lInfo in mInfos)
				if (lInfo != mInfo && lInfo.NotifyInfoID != -1)
					lKept.Add(lInfo);
			Store(lKept);
			RemoveFromList(mInfo);
			return true;
		}

		/// <summary>Drops an info from the list (not from the store).</summary>
		public void RemoveFromList(NotifyInfo inInfo)
		{
			mInfos.Remove(inInfo);
			if (mInfos.Count == 0)
				mInfos.AddNew().Name = "Default";
			if (mInfo == inInfo)
				mInfo = mInfos[0];
		}

		/// <summary>Throws when the message names a field {n} that the field list lacks.</summary>
		public void ValidateFields(string inHtml, string[] inFields)
		{
			int lCount = (null == inFields) ? 0 : inFields.Length;
			foreach (Match lMatch in sFieldTag.Matches(inHtml ?? string.Empty))
				if (int.Parse(lMatch.Groups[1].Value) >= lCount)
					throw new FormatException(string.Format("The field {0} is not in the field list ({1} fields).", lMatch.Value, lCount));
		}

		/// <summary>
		/// The mail as the subjects get it: the banner, the message (plain text kept as written) with
		/// the link at its link tag (or after it), and the SurveyToGo line when asked.
		/// </summary>
		public string GetMailHtml(string inBannerHtml, string inUrl, bool inWithSTGImage)
		{
			string lMessage = mInfo.Message ?? string.Empty;
			if (!mInfo.IsHTML)
				lMessage = System.Net.WebUtility.HtmlEncode(lMessage).Replace("\n", "<br>");
			string lLink = mInfo.NoUrls ? mInfo.LinkText : string.Format("<a href=\"{0}\">{1}</a>", inUrl, mInfo.LinkText);
			lMessage = (lMessage.IndexOf(kLinkTag) >= 0) ? lMessage.Replace(kLinkTag, lLink) : lMessage + "<br>" + lLink;
			StringBuilder lHtml = new StringBuilder();
			lHtml.Append(inBannerHtml);
			lHtml.AppendFormat("<div dir=\"{0}\">{1}</div>", mInfo.RTL ? "rtl" : "ltr", lMessage);
			if (inWithSTGImage)
				lHtml.Append("<p><small>Sent by SurveyToGo</small></p>");
			return lHtml.ToString();
		}

		/// <summary>
		/// Sends the current info to the instance's subjects that pass the filters; throws when none
		/// pass or the server refuses.
		/// </summary>
		public void Notify(bool inPartial, bool inNotStarted, bool inNotNotified)
		{
			List<AssignedSubject> lSubjects = new List<AssignedSubject>();
			foreach (ExecuteInfo lExecute in GetSubjects(mEngine, inNotStarted, inPartial, inNotNotified))
			{
				AssignedSubject lSubject = new AssignedSubject();
				lSubject.StoreID = lExecute.SubjStoreID;
				lSubject.SubStoreID = lExecute.SubSubjStoreID;
				lSubject.UserUnique = lExecute.UserUnique;
				lSubject.UserName = lExecute.UserName;
				lSubject.Completed = lExecute.Completed;
				lSubjects.Add(lSubject);
			}
			if (lSubjects.Count == 0)
				throw new InvalidOperationException("No subject matches the selection.");
			if (!Assigner.Service.NotifyAssignedSubjects(InstanceID, false, false, !inNotNotified, lSubjects.ToArray(), (int)mInfo.Type, mInfo.NotifyInfoID))
				throw new InvalidOperationException("The server did not send the notification.");
		}

		/// <summary>
		/// The instance's subjects that pass the filters: not started (no result yet), partial
		/// (a result not completed), and with inNotNotified only those never notified.
		/// </summary>
		public static List<ExecuteInfo> GetSubjects(SurveyEngine inEngine, bool inNotStarted, bool inPartial, bool inNotNotified)
		{
			List<ExecuteInfo> lRet = new List<ExecuteInfo>();
			foreach (ExecuteInfo lExecute in Assigner.Service.GetInstanceExecutes(inEngine.InstanceID) ?? new ExecuteInfo[0])
			{
				bool lNotStarted = lExecute.SubjectID == -1;
				bool lPartial = !lNotStarted && lExecute.Completed == 0;
				if (((inNotStarted && lNotStarted) || (inPartial && lPartial)) && (!inNotNotified || lExecute.NotifyCount == 0))
					lRet.Add(lExecute);
			}
			return lRet;
		}

		private void Store(NotifyInfos inInfos)
		{
			DataSet lData = new DataSet(kNotifyInfosTable);
			inInfos.SaveToDataSet(ref lData);
			if (null == mEngine)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(TemplatesFile));
				lData.WriteXml(TemplatesFile, XmlWriteMode.WriteSchema);
				return;
			}
			DataSet lInstance = DBMain.Service.GetInstance(InstanceID);
			if (null == lInstance)
				throw new InvalidOperationException("The survey's instance is not on the server.");
			if (lInstance.Tables.Contains(kNotifyInfosTable))
				lInstance.Tables.Remove(kNotifyInfosTable);
			lInstance.Tables.Add(lData.Tables[kNotifyInfosTable].Copy());
			if (DBMain.Service.SetInstance(mEngine.SurveyID, lInstance) == -1)
				throw new InvalidOperationException("The server did not keep the notification.");
		}

		private static string TemplatesFile
		{
			get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SurveyToGo"), "NotifyTemplates.xml"); }
		}

		private static DataSet ReadTemplates()
		{
			DataSet lData = new DataSet(kNotifyInfosTable);
			if (File.Exists(TemplatesFile))
				lData.ReadXml(TemplatesFile, XmlReadMode.ReadSchema);
			return lData;
		}
	}
}
