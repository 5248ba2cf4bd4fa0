/*
 * A group box that collapses to a strip holding only a centered toggle button, and expands back to
 * its original size. The size at the first run-time paint is recorded as the shown size, and the
 * hidden size is derived from it, so nothing can collapse before that paint. Each click reads
 * Action, the step the button will take next, then flips it, resizes the box and raises OnHide or
 * OnShow. CurrentMode is computed from Action, and StartMode decides whether the first paint
 * collapses the box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole.Tabulation.UI
{
	public class HideableGroupBox : System.Windows.Forms.GroupBox
	{
		public enum eAction 
		{
			Hide,
			Show
		};
		public enum eMode
		{
			Open,
			Hidden
		};
			
		private System.Windows.Forms.Button btnAction = new Button();

		/// <summary>
		/// The step the next click performs. It starts at Hide, the enum's default value, which
		/// matches the caption set in AddActionButton.
		/// </summary>
		private eAction mCurrAction;
		private eAction mStartMode = eAction.Show;

		private string kHide = String.Format("{0}",'\u00c3');
		private string kShow = String.Format("{0}",'\u00c4');

		/// <summary>
		/// Both stay 0x0 until the first run-time paint fills them in.
		/// </summary>
		private Size mShownSize = new Size(0,0);
		private Size mHiddenSize = new Size(0,0);

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public HideableGroupBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			AddActionButton();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion


		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public eAction Action
		{
			get{return mCurrAction;}
			set
			{
				mCurrAction = value;
				// Keeps the button caption in step with the pending action.
				switch(mCurrAction)
				{
					case eAction.Hide:
					{

						btnAction.Text = kHide;
						break;
					}

					case eAction.Show:
					{
						btnAction.Text= kShow;
						break;
					}
					default:
						break;
				}
			}
		}

		public eMode CurrentMode
		{
			get
			{
				eMode Result;

				// A pending Hide means the box is open now, and a pending Show means it is
				// collapsed.
				if(mCurrAction == eAction.Hide)
					Result = eMode.Open;
				else
					Result = eMode.Hidden;

				return Result;
			}
			
		}

		public eAction StartMode
		{
			get{return mStartMode;}
			set{mStartMode = value;}
		}

		public Size ShownSize
		{
			get{return mShownSize;}
		}

		public Size HiddenSize
		{
			get{return mHiddenSize;}
		}

		private void AddActionButton()
		{
			btnAction.Font = new Font("Wingdings 3", 12f, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			btnAction.Text = kHide;
			this.btnAction.Size = new System.Drawing.Size(96, 23);		

			this.btnAction.Click += new System.EventHandler(btnAction_Click);

			this.Controls.Add(btnAction);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);

			// Centers the button horizontally, 6 pixels from the top; for example, a width of 200
			// with the 96-wide button gives x = 52.
			this.btnAction.Location = 
				new Point((this.Size.Width - btnAction.Size.Width) / 2,
							6);
		}

		private void btnAction_Click(object sender, System.EventArgs e)
		{
			RunAction();
		}

		private void RunAction()
		{
			// Action is flipped before resizing, so OnHide and OnShow handlers already see the new
			// CurrentMode.
			switch(mCurrAction)
			{
				case eAction.Hide:
				{
					this.Action = eAction.Show;
					
					HideGroupBox();
					break;
				}
				case eAction.Show:
				{
					this.Action = eAction.Hide;
					ShowGroupBox();
					break;
				}
				default:
				{
					break;
				}
			}

		}

		private void ShowGroupBox()
		{
			this.Size     = this.mShownSize;

			if(OnShow != null)
				OnShow(this, new EventArgs());
		}

		private void HideGroupBox()
		{
			this.Size = this.mHiddenSize;

			if(OnHide != null)
				OnHide(this, new EventArgs());
		}

		private void SetHiddenSize()
		{
			int nWinHeight;
			int nWinWidth;
			// Room for the button plus 5 pixels (23 + 5 = 28), while the current width is kept.
			nWinHeight = this.btnAction.Size.Height + 5;
			nWinWidth  = this.Size.Width;

			this.mHiddenSize = new Size(nWinWidth, nWinHeight);
		}

		private bool mSizeSaved = false;
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			// Runs once. Sizes are never recorded in the designer.
			if((this.DesignMode==false)
				&& (this.mSizeSaved == false))
			{
				this.mShownSize = this.Size;
				this.mSizeSaved = true;
				SetHiddenSize();
				
				// Runs the pending action once; from the initial Hide this collapses the box right
				// after it is first drawn.
				if(mStartMode == eAction.Hide)
					RunAction();
			}
		}

		public event System.EventHandler OnHide;
		public event System.EventHandler OnShow;
	}
}
