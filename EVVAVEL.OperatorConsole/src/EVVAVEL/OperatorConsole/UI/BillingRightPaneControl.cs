/*
 * Pane listing an organization's billing transactions between two chosen dates, optionally with
 * the current balance, that can also live in a console tab. The constructor picks the account,
 * either the user's own or another organization's by ID and name, builds the layout, and loads the
 * last month up to today. The Get button reloads with whatever dates are set. As a tab it never
 * blocks closing, is never dirty, and stores only the organization's ID and name in its tab data.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// An organization's billing account: its transactions (results received, used, transferred
	/// ...) between two dates, with the balance after each, in a pane or a console tab.
	/// </summary>
	public class BillingRightPaneControl : UserControl, TabManager.IInnerTab
	{
		public event EventHandler Dirty_Changed = null;

		private IAccountManager mAccount;
		private string mOrgID;
		private string mOrgName;
		private bool mShowBalance;
		private Label lblTitle = new Label { AutoSize = true, Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold) };
		private Label lblBalance = new Label { AutoSize = true };
		private DateTimePicker dtpStart = new DateTimePicker { Width = 110, Format = DateTimePickerFormat.Short };
		private DateTimePicker dtpEnd = new DateTimePicker { Width = 110, Format = DateTimePickerFormat.Short };
		private Button btnGet = new Button { Text = "Get" };
		private ListView lvwTransactions = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

		/// <param name="inIsLocalOrg">the account of the user's own organization (else of the managed one named)</param>
		/// <param name="inShowOrgName">the organization's name as the title</param>
		/// <param name="inShowBalance">the current balance above the list</param>
		public BillingRightPaneControl(APIProvider inAPI, string inOrgID, string inOrgName, bool inIsLocalOrg, bool inShowOrgName, bool inShowBalance)
		{
			mOrgID = inOrgID;
			mOrgName = inOrgName;
			mShowBalance = inShowBalance;
			// The ID and name are not used for the account when inIsLocalOrg is true, but they are
			// still stored for the tab data.
			mAccount = inIsLocalOrg ? inAPI.GetAccountManager() : inAPI.GetAccountManager(inOrgID, inOrgName);

			FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 60, FlowDirection = FlowDirection.LeftToRight };
			lblTitle.Text = inShowOrgName ? "Account of " + inOrgName : "Account usage";
			top.Controls.Add(lblTitle);
			// The flow break puts the title on its own line above the date row.
			top.SetFlowBreak(lblTitle, true);
			top.Controls.AddRange(new Control[] { new Label { Text = "From:", AutoSize = true }, dtpStart, new Label { Text = "To:", AutoSize = true }, dtpEnd, btnGet, lblBalance });
			lvwTransactions.Columns.Add("Date", 130);
			lvwTransactions.Columns.Add("Action", 110);
			lvwTransactions.Columns.Add("Credit", 60);
			lvwTransactions.Columns.Add("Debit", 60);
			lvwTransactions.Columns.Add("Comment", 200);
			lvwTransactions.Columns.Add("Balance", 70);
			// The list is added before the top panel so the top panel docks first and the list
			// fills what remains.
			Controls.Add(lvwTransactions);
			Controls.Add(top);

			dtpEnd.Value = DateTime.Today;
			// Default range: if today is 15 Mar, from 15 Feb to 15 Mar.
			dtpStart.Value = DateTime.Today.AddMonths(-1);
			btnGet.Click += new EventHandler(btnGet_Click);
			FillTransactions();
		}

		private void btnGet_Click(object sender, EventArgs e)
		{
			FillTransactions();
		}

		/// <summary>The transactions of the chosen days (the end day included).</summary>
		private void FillTransactions()
		{
			// The list is cleared first, so a failed read never leaves rows from an earlier range.
			lvwTransactions.Items.Clear();
			try
			{
				// Both ends are cut to midnight, and the end passed is midnight after the To day,
				// e.g. To 15 Mar sends 16 Mar 00:00.
				IBillingInfos infos = mAccount.GetBillingInfos(dtpStart.Value.Date, dtpEnd.Value.Date.AddDays(1));
				if (infos != null)
				{
					foreach (IBillingInfo info in infos)
					{
						lvwTransactions.Items.Add(new BillingListViewItem(info));
					}
				}
				// The balance is a separate call made after the list; if it throws, the rows
				// already added stay.
				lblBalance.Visible = mShowBalance;
				if (mShowBalance)
				{
					lblBalance.Text = "Balance: " + mAccount.GetBalance();
				}
			}
			catch (Exception ex)
			{
				// Any failure from the account calls ends up here; the rows added before it stay
				// shown.
				MessageBox.Show(this, "Could not read the account.\n" + ex.Message, "SurveyToGo Management Console Error");
			}
		}

		#region IInnerTab

		/// <summary>
		/// Nothing here needs saving, so closing is always allowed.
		/// </summary>
		public bool TabClosing()
		{
			return true;
		}

		public void TabClosed()
		{
		}

		public bool IsDirty
		{
			// Always false; the setter discards what is given.
			get { return false; }
			set { }
		}

		public Control GetControl()
		{
			return this;
		}

		public void GetLocalMenus(out MenuStrip outMenuStrip, out ToolStrip outToolStrip)
		{
			outMenuStrip = null;
			outToolStrip = null;
		}

		/// <summary>
		/// Only the organization's ID and name are stored; the local-or-managed choice and the show
		/// flags are not.
		/// </summary>
		public TabManager.TabData GetTabData()
		{
			TabManager.TabData data = new TabManager.TabData();
			data.TabType = TabManager.eTabType.Billing;
			data.AddParam(TabManager.eTabParamNames.OrgID, mOrgID);
			data.AddParam(TabManager.eTabParamNames.OrgName, mOrgName);
			return data;
		}

		#endregion
	}
}
