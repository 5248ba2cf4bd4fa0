using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using SurveyToGo.WebServices.Services.Assigner;

namespace SurveyToGo.Builder.Assigning
{
	/// <summary>
	/// A row of the assigning lists: one subject of a store with its execute (ticket) in the run.
	/// The check box holds the wanted state, Assigned the state on the server.
	/// </summary>
	public class SubjectItem : ListViewItem
	{
		protected AssignedSubject mSubject = new AssignedSubject();
		protected string mTicket = string.Empty;
		protected string mLinkFormat = string.Empty;
		protected bool mAssigned;

		public AssignedSubject Subject
		{
			get { return mSubject; }
		}

		public string Ticket
		{
			get { return mTicket; }
		}

		public string UserName
		{
			get { return mSubject.UserName; }
		}

		public string UserUnique
		{
			get { return mSubject.UserUnique; }
		}

		/// <summary>The subject's web link: its ticket in the link format of the run.</summary>
		public string Link
		{
			get { return string.Format(mLinkFormat, mTicket); }
		}

		public bool Assigned
		{
			get { return mAssigned; }
		}

		/// <summary>True while the check box differs from the state on the server.</summary>
		public bool Changed
		{
			get { return mAssigned != Checked; }
		}

		protected static string StatusText(int inStatus)
		{
			switch ((WebServices.Services.DBMain.eExecuteResult)inStatus)
			{
				case WebServices.Services.DBMain.eExecuteResult.Null:
					return "Not Started";
				case WebServices.Services.DBMain.eExecuteResult.Completed:
					return "Completed";
				case WebServices.Services.DBMain.eExecuteResult.Partial:
					return "Partial";
			}
			return "-";
		}

		/// <summary>Adds the columns every list ends with: notifications, date, status, mail opened and link.</summary>
		protected void AddExecuteColumns(int inNotifys, object inDate, int inStatus, bool inMailOpen)
		{
			bool hasExecute = mTicket.Length > 0;
			SubItems.Add(hasExecute ? inNotifys.ToString() : string.Empty);
			SubItems.Add((hasExecute && inDate is DateTime) ? ((DateTime)inDate).ToShortDateString() : string.Empty);
			SubItems.Add(hasExecute ? StatusText(inStatus) : string.Empty);
			SubItems.Add(hasExecute ? (inMailOpen ? "Yes" : "No") : string.Empty);
			SubItems.Add(hasExecute ? Link : string.Empty);
		}
	}

	/// <summary>A subject of a subject store: a row of the store's table with its execute columns.</summary>
	public class StoreSubj : SubjectItem
	{
		/// <summary>
		/// inAssignedSubjects (keys "StoreID_SubStoreID_UserUnique"), when given, says which
		/// subjects count as assigned; else the row's STG_Assigned does.
		/// </summary>
		public StoreSubj(DataRow inRow, STGSubStore inSubStore, Hashtable inAssignedSubjects, string inLinkFormat)
		{
			mLinkFormat = inLinkFormat;
			mSubject.StoreID = inSubStore.StoreID;
			mSubject.SubStoreID = inSubStore.SubStoreID;
			mSubject.UserUnique = Value(inRow, inSubStore.TagColName);
			mSubject.UserName = Value(inRow, inSubStore.NameColName);
			mTicket = Value(inRow, eExtraColNames.STG_Ticket.ToString());
			int status = Number(inRow, eExtraColNames.STG_Status.ToString());
			mSubject.Completed = status;
			if (inAssignedSubjects != null)
				mAssigned = inAssignedSubjects.ContainsKey(string.Format("{0}_{1}_{2}", mSubject.StoreID, mSubject.SubStoreID, mSubject.UserUnique));
			else
				mAssigned = Number(inRow, eExtraColNames.STG_Assigned.ToString()) == 1;

			// The store's own columns, as many as the list shows (up to its first execute column).
			bool first = true;
			foreach (DataColumn col in inRow.Table.Columns)
			{
				if ((col.ColumnName == eExtraColNames.STG_Date.ToString()) || (col.ColumnName == eExtraColNames.STGLinkStatus.ToString()))
					break;
				string text = Convert.ToString(inRow[col]);
				if (first)
					Text = text;
				else
					SubItems.Add(text);
				first = false;
			}
			object date = inRow.Table.Columns.Contains(eExtraColNames.STG_Date.ToString()) ? inRow[eExtraColNames.STG_Date.ToString()] : null;
			bool mailOpen = inRow.Table.Columns.Contains(eExtraColNames.STG_MailOpen.ToString()) && (inRow[eExtraColNames.STG_MailOpen.ToString()] is bool) && (bool)inRow[eExtraColNames.STG_MailOpen.ToString()];
			AddExecuteColumns(Number(inRow, eExtraColNames.STG_Notifys.ToString()), date, status, mailOpen);
			Checked = mAssigned;
		}

		private static string Value(DataRow inRow, string inColumn)
		{
			if (string.IsNullOrEmpty(inColumn) || !inRow.Table.Columns.Contains(inColumn) || inRow[inColumn] == DBNull.Value)
				return string.Empty;
			return Convert.ToString(inRow[inColumn], System.Globalization.CultureInfo.InvariantCulture);
		}

		private static int Number(DataRow inRow, string inColumn)
		{
			if (!inRow.Table.Columns.Contains(inColumn) || inRow[inColumn] == DBNull.Value)
				return 0;
			return Convert.ToInt32(inRow[inColumn]);
		}
	}

	/// <summary>A subject outside any store, known by its name and e-mail address (the free store).</summary>
	public class EmailSubj : SubjectItem
	{
		public enum eValidateStates
		{
			UnKnown,
			Good,
			Bad,
		}

		protected eValidateStates mValidateState = eValidateStates.UnKnown;

		public eValidateStates ValidateState
		{
			get { return mValidateState; }
			set { mValidateState = value; }
		}

		/// <summary>A subject the server holds an execute for.</summary>
		public EmailSubj(ExecuteInfo inExecute, string inLinkFormat)
		{
			mLinkFormat = inLinkFormat;
			mSubject.StoreID = inExecute.SubjStoreID;
			mSubject.SubStoreID = inExecute.SubSubjStoreID;
			mSubject.UserName = inExecute.UserName;
			mSubject.UserUnique = inExecute.UserUnique;
			mSubject.Completed = inExecute.Completed;
			mTicket = inExecute.Ticket ?? string.Empty;
			mAssigned = true;
			Text = inExecute.UserName;
			SubItems.Add(inExecute.UserUnique);
			AddExecuteColumns(inExecute.NotifyCount, inExecute.Date, inExecute.Completed, inExecute.MailOpen);
			Checked = true;
		}

		/// <summary>A new subject, to be assigned.</summary>
		public EmailSubj(string inName, string inEmail)
		{
			mSubject.StoreID = ServerClientEnums.eSpeicalSubjStoreID.STGFree.ToString();
			mSubject.SubStoreID = ServerClientEnums.eSpeicalSubjStoreID.STGFree.ToString();
			mSubject.UserName = inName;
			mSubject.UserUnique = inEmail;
			Text = inName;
			SubItems.Add(inEmail);
			Checked = true;
		}
	}

	/// <summary>An anonymous execute of the run: a name and the mailing list its link goes to.</summary>
	public class AnonymousSubj : SubjectItem
	{
		protected int mNotifys;
		protected object mDate;

		public string Name
		{
			get { return mSubject.UserName; }
			set { mSubject.UserName = value; }
		}

		public string MailingList
		{
			get { return mSubject.UserUnique; }
			set { mSubject.UserUnique = value; }
		}

		public AnonymousSubj(ExecuteInfo inExecute, string inLinkFormat) : this(inLinkFormat)
		{
			mSubject.StoreID = inExecute.SubjStoreID;
			mSubject.SubStoreID = inExecute.SubSubjStoreID;
			mSubject.UserName = inExecute.UserName;
			mSubject.UserUnique = inExecute.UserUnique;
			mSubject.Completed = inExecute.Completed;
			mTicket = inExecute.Ticket ?? string.Empty;
			mNotifys = inExecute.NotifyCount;
			mDate = inExecute.Date;
			mAssigned = true;
			BuildItem();
		}

		/// <summary>A new anonymous execute, to be assigned.</summary>
		public AnonymousSubj(string inLinkFormat)
		{
			mLinkFormat = inLinkFormat;
			mSubject.StoreID = ServerClientEnums.eSpeicalSubjStoreID.STGAnonymous.ToString();
			mSubject.SubStoreID = ServerClientEnums.eSpeicalSubjStoreID.STGAnonymous.ToString();
			mSubject.UserName = string.Empty;
			mSubject.UserUnique = string.Empty;
			Checked = true;
		}

		public void BuildItem()
		{
			SubItems.Clear();
			Text = mSubject.UserName;
			SubItems.Add(mSubject.UserUnique);
			bool hasExecute = mTicket.Length > 0;
			SubItems.Add(hasExecute ? mNotifys.ToString() : string.Empty);
			SubItems.Add((hasExecute && mDate is DateTime) ? ((DateTime)mDate).ToShortDateString() : string.Empty);
			SubItems.Add(hasExecute ? Link : string.Empty);
		}
	}
}
