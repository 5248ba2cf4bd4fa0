/*
 * Shows a borderless modal editor for one string and returns the result. EditString reuses one
 * static instance, places it at the point from the GetEmulatorLocation handler and opens it owned
 * by the form from GetEmulatorForm, so both events need a handler before the first call. The OK
 * and Cancel buttons set the dialog result that decides which string comes back, and a one-shot
 * timer started on Load focuses the text box.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib.Pocket
{
	public class SmallEdit : Form
	{
		public delegate Form GetEmulatorFormDelegate();

		public delegate Point GetEmulatorLocationDelegate();

		public delegate Size GetEmulatorSizeDelegate();

		private Button btnCancel;

		private Button btnOK;

		private TextBox txtString;

		private Timer timer1;

		/// <summary>
		/// Created on the first EditString call and kept, so the text and alignment are reset on
		/// every call.
		/// </summary>
		private static SmallEdit sThis;

		private MainMenu mainMenu1;

		private bool mSIPEnabled;

		private static GetEmulatorLocationDelegate sGetEmulatorLocation;

		private static GetEmulatorSizeDelegate sGetEmulatorSize;

		private static GetEmulatorFormDelegate sGetEmulatorForm;

		public static event GetEmulatorLocationDelegate GetEmulatorLocation
		{
			// Synchronized on a static accessor locks on the type, so concurrent subscriptions to
			// these static delegates do not lose handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				sGetEmulatorLocation += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				sGetEmulatorLocation -= value;
			}
		}

		public static event GetEmulatorSizeDelegate GetEmulatorSize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				sGetEmulatorSize += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				sGetEmulatorSize -= value;
			}
		}

		public static event GetEmulatorFormDelegate GetEmulatorForm
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				sGetEmulatorForm += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				sGetEmulatorForm -= value;
			}
		}

		private SmallEdit()
		{
			InitializeComponent();
		}

		public static string EditString(string inString, bool inRightAlign)
		{
			if (sThis == null)
			{
				sThis = new SmallEdit();
			}
			sThis.StartPosition = FormStartPosition.Manual;
			sThis.Location = sGetEmulatorLocation();
			Form inOwner = sGetEmulatorForm();
			string result = inString;
			sThis.txtString.Text = inString;
			sThis.txtString.TextAlign = (inRightAlign ? HorizontalAlignment.Right : HorizontalAlignment.Left);
			// Only an OK result replaces the input; Cancel returns inString as passed. Null
			// characters are stripped from the edited text, so "a\0b" comes back as "ab".
			if (sThis.ShowDialog(inOwner) == DialogResult.OK)
			{
				result = sThis.txtString.Text.Replace("\0", "");
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			btnCancel = new System.Windows.Forms.Button();
			btnOK = new System.Windows.Forms.Button();
			txtString = new System.Windows.Forms.TextBox();
			timer1 = new System.Windows.Forms.Timer();
			mainMenu1 = new System.Windows.Forms.MainMenu();
			SuspendLayout();
			btnCancel.Location = new System.Drawing.Point(120, 88);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(72, 20);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "Cancel";
			btnCancel.Click += btnCancel_Click;
			btnOK.Location = new System.Drawing.Point(8, 88);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(72, 20);
			btnOK.TabIndex = 1;
			btnOK.Text = "OK";
			btnOK.Click += btnOK_Click;
			txtString.Location = new System.Drawing.Point(8, 8);
			txtString.Multiline = true;
			txtString.Name = "txtString";
			txtString.Size = new System.Drawing.Size(184, 72);
			txtString.TabIndex = 0;
			timer1.Interval = 50;
			timer1.Tick += timer1_Tick;
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			BackColor = System.Drawing.Color.CornflowerBlue;
			base.ClientSize = new System.Drawing.Size(200, 112);
			ControlBox = false;
			base.Controls.Add(txtString);
			base.Controls.Add(btnOK);
			base.Controls.Add(btnCancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.Location = new System.Drawing.Point(20, 50);
			MaximizeBox = false;
			Menu = mainMenu1;
			MinimizeBox = false;
			base.Name = "SmallEdit";
			Load += SmallEdit_Load;
			Paint += SmallEdit_Paint;
			ResumeLayout(false);
		}

		private void SmallEdit_Paint(object sender, PaintEventArgs e)
		{
			Pen pen = new Pen(Color.Black);
			Rectangle clientRectangle = base.ClientRectangle;
			// DrawRectangle outlines width+1 by height+1 pixels, so shrinking the 200x112 client
			// area to 199x111 keeps the right and bottom edges inside the form.
			clientRectangle.Height--;
			clientRectangle.Width--;
			e.Graphics.DrawRectangle(pen, clientRectangle);
			pen.Dispose();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		private void SmallEdit_Load(object sender, EventArgs e)
		{
			timer1.Enabled = true;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Disabling first makes the 50 ms timer fire once per Load, focusing the text box
			// after the form is up.
			timer1.Enabled = false;
			txtString.Focus();
		}
	}
}
