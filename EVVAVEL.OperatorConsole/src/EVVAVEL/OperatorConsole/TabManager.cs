using System;
using System.Collections;
using System.Windows.Forms;
using Lorbenix.CoolTabControl;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Keeps the console's right pane tabs: each tab hosts one inner tab control and the data
	/// (type and parameters) that names it, so an open tab is found again instead of opened twice.
	/// </summary>
	public partial class TabManager
	{
		public enum eTabType
		{
			FolderOperation,
			FolderSurveyOperation,
			SurveyOperation,
			SubjectStore,
			LocationNode,
			OperationNode,
			WebTab,
			ViewSurveyData,
			TasksOrgWide,
			TasksForProject,
			TABULATION_DATA,
			StorageUsage,
			SMSUsage,
			ResultAttachmentReport,
			PROJECT_PAYMENT,
			GlobalSurveyDataManagement,
			FavoritesTab,
			Billing,
			UsageByPeriod,
			MonthlyUsageReport,
			eEditQuotasTab,
			PaymentInfos,
			PaymentData,
			MonthlyPayments,
			SurveyPayments
		}

		public enum eTabParamNames
		{
			SurveyName,
			SurveyID,
			ProjectID,
			StoreID,
			StoreName,
			OrgName,
			OrgID,
			FolderName,
			FolderID,
			ClientName,
			ClientID,
			eProjectName,
			eProjectID,
			TabParamProjectName,
			TabParamProjectGuid,
			PROJECT_ID
		}

		public enum eWebTabSubType
		{
			Purchase
		}

		/// <summary>What a tab shows: its type and the parameters (IDs, names) of its subject.</summary>
		public class TabData
		{
			private eTabType mTabType;
			private Hashtable mParams = new Hashtable();

			public eTabType TabType
			{
				get { return mTabType; }
				set { mTabType = value; }
			}

			public void AddParam(eTabParamNames inName, object inValue)
			{
				mParams[inName] = inValue;
			}

			public object GetParam(eTabParamNames inName)
			{
				return mParams[inName];
			}

			/// <summary>Same type and the same parameter values.</summary>
			public bool SameAs(TabData inOther)
			{
				if (inOther == null || inOther.mTabType != mTabType || inOther.mParams.Count != mParams.Count)
				{
					return false;
				}
				foreach (DictionaryEntry entry in mParams)
				{
					if (!object.Equals(entry.Value, inOther.mParams[entry.Key]))
					{
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>A control shown inside a console tab.</summary>
		public interface IInnerTab
		{
			event EventHandler Dirty_Changed;
			bool TabClosing();
			void TabClosed();
			bool IsDirty { get; set; }
			Control GetControl();
			void GetLocalMenus(out MenuStrip outMenuStrip, out ToolStrip outToolStrip);
			TabData GetTabData();
		}

		private FATabStrip mTabStrip;

		public TabManager(FATabStrip inTabStrip)
		{
			mTabStrip = inTabStrip;
		}

		public FATabStrip TabStrip
		{
			get { return mTabStrip; }
		}

		/// <summary>Shows the tab for the inner tab's data: the one already open, else a new tab titled inTitle.</summary>
		public FATabStripItem OpenTab(string inTitle, IInnerTab inInnerTab)
		{
			TabData data = inInnerTab.GetTabData();
			FATabStripItem tab = FindTab(data);
			if (tab == null)
			{
				tab = new FATabStripItem(inTitle);
				Control control = inInnerTab.GetControl();
				control.Dock = DockStyle.Fill;
				tab.Controls.Add(control);
				tab.Tag = inInnerTab;
				mTabStrip.TabPages.Add(tab);
			}
			mTabStrip.SelectedTab = tab;
			return tab;
		}

		/// <summary>Closes a tab unless its inner tab refuses (unsaved data).</summary>
		public bool CloseTab(FATabStripItem inTab)
		{
			IInnerTab inner = GetInnerTab(inTab);
			if (inner != null && !inner.TabClosing())
			{
				return false;
			}
			mTabStrip.TabPages.Remove(inTab);
			if (inner != null)
			{
				inner.TabClosed();
			}
			return true;
		}

		public FATabStripItem FindTab(TabData inData)
		{
			foreach (TabPage page in mTabStrip.TabPages)
			{
				IInnerTab inner = page.Tag as IInnerTab;
				if (inner != null && inData.SameAs(inner.GetTabData()))
				{
					return page as FATabStripItem;
				}
			}
			return null;
		}

		/// <summary>The open tab of the subject store with the given ID; null when it is not open.</summary>
		public FATabStripItem GetSubjectStoreTab(int inStoreID)
		{
			foreach (TabPage page in mTabStrip.TabPages)
			{
				IInnerTab inner = page.Tag as IInnerTab;
				if (inner != null)
				{
					TabData data = inner.GetTabData();
					if (data.TabType == eTabType.SubjectStore && object.Equals(data.GetParam(eTabParamNames.StoreID), inStoreID))
					{
						return page as FATabStripItem;
					}
				}
			}
			return null;
		}

		public IInnerTab GetInnerTab(FATabStripItem inTab)
		{
			return inTab == null ? null : inTab.Tag as IInnerTab;
		}
	}
}
