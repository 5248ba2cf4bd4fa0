/*
 * The payments branch of the tree: a fixed node with three children, each a BillingNodesBase that
 * opens its own tab. Each child's ShowCustomTab passes OpenPaymentTab a tab type, its title and a
 * delegate that builds and initialises the tab's control. KnowTab tells which tab type belongs to
 * the node, matching on type alone. The root node itself has no verbs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ALVATRA;
using STG.CommonControls.UI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.SMC.UI;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// Payments of the organisation (accounting feature).
	/// </summary>
	public class PaymentMainNode : SnappyNode
	{
		public PaymentMainNode()
		{
			this.Text = "Payments";
			this.ImageIndex = (int)eImageID.Purchase;
			this.SelectedImageIndex = (int)eImageID.Purchase;
		}

		public override string ID
		{
			get { return "Payment"; }
		}

		public override SnappyNode[] CreateInitialList()
		{
			// The children are always these three in this order, created new on each call.
			List<SnappyNode> nodes = new List<SnappyNode>();
			nodes.Add(new PaymentInfoNode());
			nodes.Add(new PaymentDataNode());
			nodes.Add(new TotalMonthlyPaymentsNode());
			return nodes.ToArray();
		}

		public override bool HasChildren()
		{
			return true;
		}

		public override eSnappyShowMode ShowMode
		{
			get { return eSnappyShowMode.eList; }
		}

		public override bool LeaveCustomGUI()
		{
			return true;
		}

		public override void RefreshNode()
		{
			SnappyTree.IWasRefreshed(this);
		}

		public override SnappyNodeVerb[] GetVerbs()
		{
			return null;
		}

		public override Hashtable GetAvailableVerbs()
		{
			return new Hashtable();
		}

		public override void DoVerb(int inID)
		{
		}
	}

	/// <summary>The organisation's payment schemes (PaymentInfoEditor): add, edit and delete them.</summary>
	public class PaymentInfoNode : BillingNodesBase
	{
		public PaymentInfoNode()
		{
			Text = "Payment Schemes";
			ImageIndex = SelectedImageIndex = (int)eImageID.Payment;
		}

		public override string ID
		{
			get { return eConstantNodesID.PaymentInfo.ToString(); }
		}

		public override void ShowCustomTab()
		{
			// Building the editor is left to the delegate given to OpenPaymentTab, and MyInit runs
			// before the delegate returns the control.
			GlobalTabCreatorCommon.Instance.OpenPaymentTab(TabManager.eTabType.PaymentInfos, Text, delegate
			{
				PaymentInfoEditor editor = new PaymentInfoEditor();
				editor.MyInit();
				return editor;
			});
		}

		protected override bool KnowTab(TabManager.eTabType inType, object inKey)
		{
			// Any tab of type PaymentInfos counts as this node's, whatever inKey holds.
			return inType == TabManager.eTabType.PaymentInfos;
		}
	}

	/// <summary>A payment to a surveyor for a result, entered by hand (AddPaymentData).</summary>
	public class PaymentDataNode : BillingNodesBase
	{
		public PaymentDataNode()
		{
			Text = "Add Payment Data";
			ImageIndex = SelectedImageIndex = (int)eImageID.Payment;
		}

		public override string ID
		{
			get { return eConstantNodesID.PaymentData.ToString(); }
		}

		public override void ShowCustomTab()
		{
			GlobalTabCreatorCommon.Instance.OpenPaymentTab(TabManager.eTabType.PaymentData, Text, delegate
			{
				AddPaymentData control = new AddPaymentData();
				// Unlike the other two payment controls, this one is given the node's ALVATRAConn.
				control.MyInit(ALVATRAConn);
				return control;
			});
		}

		protected override bool KnowTab(TabManager.eTabType inType, object inKey)
		{
			// Any tab of type PaymentData counts as this node's, whatever inKey holds.
			return inType == TabManager.eTabType.PaymentData;
		}
	}

	/// <summary>The month's payments of the organisation, per surveyor (MonthlyPaymentsForOrgPerUserReportControl).</summary>
	public class TotalMonthlyPaymentsNode : BillingNodesBase
	{
		public TotalMonthlyPaymentsNode()
		{
			Text = "Monthly Payments Report";
			ImageIndex = SelectedImageIndex = (int)eImageID.Report;
		}

		public override string ID
		{
			get { return eConstantNodesID.TotalMonthlyPayments.ToString(); }
		}

		public override void ShowCustomTab()
		{
			GlobalTabCreatorCommon.Instance.OpenPaymentTab(TabManager.eTabType.MonthlyPayments, Text, delegate
			{
				// The report control is created and initialised inside the delegate, like the
				// other two payment tabs.
				PaymentsUI.MonthlyPaymentsForOrgPerUserReportControl report = new PaymentsUI.MonthlyPaymentsForOrgPerUserReportControl();
				report.MyInit();
				return report;
			});
		}

		protected override bool KnowTab(TabManager.eTabType inType, object inKey)
		{
			// Any tab of type MonthlyPayments counts as this node's, whatever inKey holds.
			return inType == TabManager.eTabType.MonthlyPayments;
		}
	}
}
