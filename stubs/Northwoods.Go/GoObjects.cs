// Stand-in for Northwoods GoDiagram's document objects, written from its caller (009 SurveyVisualizer):
// nodes (a text in a filled rounded box, with a port), labelled links between ports, and the document
// that holds them. GoView draws them.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Northwoods.Go
{
	/// <summary>
	/// Anything the document holds or a node/link is made of.
	/// </summary>
	public class GoObject
	{
		private RectangleF mBounds;
		private Color mColor = Color.White;

		public virtual RectangleF Bounds
		{
			get { return mBounds; }
			set { mBounds = value; }
		}

		/// <summary>
		/// The fill of a node, the pen of a link.
		/// </summary>
		public Color Color
		{
			get { return mColor; }
			set { mColor = value; }
		}

		public virtual void Paint(Graphics inGraphics)
		{
		}
	}

	public class GoText : GoObject
	{
		private string mText = string.Empty;
		private Color mTextColor = Color.Black;
		private float mFontSize = 9;

		public string Text
		{
			get { return mText; }
			set { mText = (value != null) ? value : string.Empty; }
		}

		public Color TextColor
		{
			get { return mTextColor; }
			set { mTextColor = value; }
		}

		public float FontSize
		{
			get { return mFontSize; }
			set { mFontSize = value; }
		}

		public SizeF Measure(Graphics inGraphics)
		{
			using (Font lFont = new Font(FontFamily.GenericSansSerif, mFontSize))
				return inGraphics.MeasureString(mText, lFont);
		}

		public override void Paint(Graphics inGraphics)
		{
			using (Font lFont = new Font(FontFamily.GenericSansSerif, mFontSize))
			using (Brush lBrush = new SolidBrush(mTextColor))
				inGraphics.DrawString(mText, lFont, lBrush, Bounds.Location);
		}
	}

	public interface IGoPort
	{
		GoBasicNode Node { get; }
	}

	public class GoPort : GoObject, IGoPort
	{
		private GoBasicNode mNode;

		public GoPort(GoBasicNode inNode)
		{
			mNode = inNode;
		}

		public GoBasicNode Node
		{
			get { return mNode; }
		}

		public override RectangleF Bounds
		{
			get { return mNode.Bounds; }
			set { }
		}
	}

	public interface IGoLink
	{
		IGoPort FromPort { get; set; }
		IGoPort ToPort { get; set; }
	}

	/// <summary>
	/// A node: its text in a box sized to the text, at a location; links attach to its port.
	/// </summary>
	public class GoBasicNode : GoObject
	{
		private GoText mLabel = new GoText();
		private GoPort mPort;
		private bool mShadowed;

		public GoBasicNode()
		{
			mPort = new GoPort(this);
			Bounds = new RectangleF(0, 0, 60, 24);
		}

		public GoText Label
		{
			get { return mLabel; }
		}

		public string Text
		{
			get { return mLabel.Text; }
			set { mLabel.Text = value; }
		}

		public GoPort Port
		{
			get { return mPort; }
		}

		public bool Shadowed
		{
			get { return mShadowed; }
			set { mShadowed = value; }
		}

		public PointF Location
		{
			get { return Bounds.Location; }
			set { Bounds = new RectangleF(value, Bounds.Size); }
		}

		/// <summary>
		/// Sizes the box around its text (GoView calls it when the node is added).
		/// </summary>
		public void FitText(Graphics inGraphics)
		{
			SizeF lSize = mLabel.Measure(inGraphics);
			Bounds = new RectangleF(Bounds.Location, new SizeF(lSize.Width + 16, lSize.Height + 10));
		}

		public override void Paint(Graphics inGraphics)
		{
			RectangleF lBox = Bounds;
			if (mShadowed)
			{
				using (Brush lShadow = new SolidBrush(Color.FromArgb(96, Color.Gray)))
					inGraphics.FillRectangle(lShadow, lBox.X + 3, lBox.Y + 3, lBox.Width, lBox.Height);
			}
			using (Brush lFill = new SolidBrush(Color))
				inGraphics.FillRectangle(lFill, lBox);
			inGraphics.DrawRectangle(Pens.Black, lBox.X, lBox.Y, lBox.Width, lBox.Height);
			mLabel.Bounds = new RectangleF(lBox.X + 8, lBox.Y + 5, lBox.Width - 16, lBox.Height - 10);
			mLabel.Paint(inGraphics);
		}
	}

	/// <summary>
	/// A link from one port to another, drawn as a line with an arrow head and a label in the middle.
	/// </summary>
	public class GoLink : GoObject, IGoLink
	{
		private IGoPort mFrom;
		private IGoPort mTo;
		private GoText mMidLabel = new GoText();

		public GoLink()
		{
			Color = Color.Black;
		}

		public IGoPort FromPort
		{
			get { return mFrom; }
			set { mFrom = value; }
		}

		public IGoPort ToPort
		{
			get { return mTo; }
			set { mTo = value; }
		}

		public GoObject MidLabel
		{
			get { return mMidLabel; }
		}

		private static PointF Center(RectangleF inRect)
		{
			return new PointF(inRect.X + inRect.Width / 2, inRect.Y + inRect.Height / 2);
		}

		/// <summary>
		/// Where the line from the box's centre towards inTarget leaves the box.
		/// </summary>
		private static PointF Edge(RectangleF inBox, PointF inTarget)
		{
			PointF lCenter = Center(inBox);
			float dx = inTarget.X - lCenter.X, dy = inTarget.Y - lCenter.Y;
			if (dx == 0 && dy == 0)
				return lCenter;
			float sx = (dx != 0) ? (inBox.Width / 2) / Math.Abs(dx) : float.MaxValue;
			float sy = (dy != 0) ? (inBox.Height / 2) / Math.Abs(dy) : float.MaxValue;
			float s = Math.Min(sx, sy);
			return new PointF(lCenter.X + dx * s, lCenter.Y + dy * s);
		}

		public override void Paint(Graphics inGraphics)
		{
			if (mFrom == null || mTo == null)
				return;
			RectangleF lFrom = mFrom.Node.Bounds, lTo = mTo.Node.Bounds;
			PointF lStart = Edge(lFrom, Center(lTo)), lEnd = Edge(lTo, Center(lFrom));
			using (Pen lPen = new Pen(Color, 1.5f))
			{
				lPen.CustomEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(4, 5);
				if (mFrom.Node == mTo.Node)
					inGraphics.DrawEllipse(lPen, lFrom.Right - 6, lFrom.Top - 14, 20, 20);
				else
					inGraphics.DrawLine(lPen, lStart, lEnd);
			}
			mMidLabel.Bounds = new RectangleF((lStart.X + lEnd.X) / 2 + 2, (lStart.Y + lEnd.Y) / 2 - 10, 200, 20);
			mMidLabel.Paint(inGraphics);
		}
	}

	/// <summary>
	/// Records that the document was changed; nothing is undone here (no caller undoes).
	/// </summary>
	public class GoUndoManager
	{
	}

	/// <summary>
	/// The nodes and links of a diagram.
	/// </summary>
	public class GoDocument
	{
		private List<GoObject> mObjects = new List<GoObject>();
		private bool mAllowEdit = true;
		private bool mAllowLink = true;
		private bool mIsModified;
		private GoUndoManager mUndoManager;

		public event EventHandler Changed;

		public bool AllowEdit
		{
			get { return mAllowEdit; }
			set { mAllowEdit = value; }
		}

		public bool AllowLink
		{
			get { return mAllowLink; }
			set { mAllowLink = value; }
		}

		public bool IsModified
		{
			get { return mIsModified; }
			set { mIsModified = value; }
		}

		public GoUndoManager UndoManager
		{
			get { return mUndoManager; }
			set { mUndoManager = value; }
		}

		public IList<GoObject> Objects
		{
			get { return mObjects; }
		}

		public virtual void Add(GoObject inObject)
		{
			mObjects.Add(inObject);
			mIsModified = true;
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
