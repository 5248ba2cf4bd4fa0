// Stand-in for Northwoods GoDiagram's GoView, written from its caller (009 SurveyVisualizer): a
// scrolling WinForms control that draws its document's nodes and links and makes new links of
// NewLinkClass.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Northwoods.Go
{
	public class GoView : ScrollableControl
	{
		private GoDocument mDocument = new GoDocument();
		private Type mNewLinkClass = typeof(GoLink);
		private int mTransactions;

		public GoView()
		{
			DoubleBuffered = true;
			AutoScroll = true;
			BackColor = Color.White;
		}

		public GoDocument Document
		{
			get { return mDocument; }
			set
			{
				if (mDocument != null)
					mDocument.Changed -= new EventHandler(Document_Changed);
				mDocument = value;
				if (mDocument != null)
					mDocument.Changed += new EventHandler(Document_Changed);
				Document_Changed(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The class of the links CreateLink makes (a GoLink).
		/// </summary>
		public Type NewLinkClass
		{
			get { return mNewLinkClass; }
			set { mNewLinkClass = value; }
		}

		public void StartTransaction()
		{
			mTransactions++;
		}

		public void FinishTransaction(string inName)
		{
			if (mTransactions > 0)
				mTransactions--;
			Document_Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Links two ports with a new NewLinkClass link, added to the document.
		/// </summary>
		public IGoLink CreateLink(IGoPort inFrom, IGoPort inTo)
		{
			GoLink lLink = (GoLink)Activator.CreateInstance(mNewLinkClass);
			lLink.FromPort = inFrom;
			lLink.ToPort = inTo;
			mDocument.Add(lLink);
			return lLink;
		}

		/// <summary>
		/// Nodes are sized to their texts and the scrolling area to the drawing.
		/// </summary>
		private void Document_Changed(object sender, EventArgs e)
		{
			if (mTransactions > 0 || mDocument == null)
				return;
			RectangleF lAll = RectangleF.Empty;
			using (Graphics lGraphics = CreateGraphics())
			{
				foreach (GoObject lObject in mDocument.Objects)
				{
					GoBasicNode lNode = lObject as GoBasicNode;
					if (lNode != null)
					{
						lNode.FitText(lGraphics);
						lAll = lAll.IsEmpty ? lNode.Bounds : RectangleF.Union(lAll, lNode.Bounds);
					}
				}
			}
			AutoScrollMinSize = new Size((int)lAll.Right + 40, (int)lAll.Bottom + 40);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (mDocument == null)
				return;
			e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			foreach (GoObject lObject in mDocument.Objects)
				if (lObject is GoLink)
					lObject.Paint(e.Graphics);
			foreach (GoObject lObject in mDocument.Objects)
				if (!(lObject is GoLink))
					lObject.Paint(e.Graphics);
		}
	}
}
