/*
 * Shows a captured picture or sound file in a bordered panel with two buttons and a hint label.
 * Setting CollectType fills the hint and, for Sound, creates the sound control; RefreshPanelView
 * then puts the picture viewer or that control into the panel according to CollectType and
 * FileName. Init hands over the ObneVan that TakePicture saves through and the question ID, and
 * Stop ends any sound recording.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic;

namespace SurveyToGo.Pocket.Controls
{
	public class MultimediaCollector : UserControl
	{

		private const string kTakePic = "You can also take pictures using the standard device button.";
		private const string kTakeVid = "You can also record movies using the standard device button.";
		private const string kTakeSound = "You can also record sound using the standard device button.";

		private eCollectType mCollectType;

		private string mFileName;

		private int mQuestionID = -1;

		private PicAttachmentViewer mPicBox;

		private SurveyToGo.ControlLib.Pocket.SoundRecControl mSoundPlayer;

		private ObneVan mObneVan;

		private IContainer components;

		private Button btnClear;

		private Button btnTakeAction;

		private Panel pMainPanel;

		private Label lblComment;

		public MultimediaCollector()
		{
			InitializeComponent();
			btnClear.FlatStyle = FlatStyle.Flat;
			btnTakeAction.FlatStyle = FlatStyle.Flat;
			mPicBox = new PicAttachmentViewer(true);
		}

		/// <summary>
		/// mQuestionID stays -1 until this is called. TakePicture saves through mObneVan, so
		/// call Init first.
		/// </summary>
		public void Init(ObneVan inObneVan, int inQuestionID)
		{
			mObneVan = inObneVan;
			mQuestionID = inQuestionID;
		}

		public string ClearText
		{
			get
			{
				return btnClear.Text;
			}
			set
			{
				btnClear.Text = value;
			}
		}

		public string ActionText
		{
			get
			{
				return btnTakeAction.Text;
			}
			set
			{
				btnTakeAction.Text = value;
			}
		}

		public bool ShowActionButton
		{
			get
			{
				return btnTakeAction.Visible;
			}
			set
			{
				btnTakeAction.Visible = value;
			}
		}

		public void Stop()
		{
			// Does nothing if CollectType was never set to Sound; any exception from stopping is
			// ignored.
			try {
				if (mSoundPlayer != null)
				{
					mSoundPlayer.StopRecording();
				}
			} catch {}
		}

		public eCollectType CollectType
		{
			get
			{
				return mCollectType;
			}
			set
			{
				mCollectType = value;
				// Picture and Sound set the hint text; any other value only stores the type.
				switch (mCollectType)
				{
				default:
					return;
				case eCollectType.Picture:
					lblComment.Text = "You can also take pictures using the standard device button.";
					return;
				case eCollectType.Sound:
					lblComment.Text = "You can also record sound using the standard device button.";
					BindSoundPlayer();
					return;
				}
			}
		}

		public string FileName
		{
			get
			{
				return mFileName;
			}
			set
			{
				mFileName = value;
			}
		}

		private void btnTakeAction_Click(object sender, EventArgs e)
		{
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
		}

		private void BindSoundPlayer()
		{
			// Created once, so setting Sound again keeps the same control and its state.
			if (mSoundPlayer == null)
			{
				mSoundPlayer = new SurveyToGo.ControlLib.Pocket.SoundRecControl();
				mSoundPlayer.View = SurveyToGo.ControlLib.Pocket.SoundRecControl.eView.PPC;
				mSoundPlayer.ShowRecord = false;
				mSoundPlayer.Recorded = true;
			}
		}

		private void RecordSound()
		{
		}

		private void TakePicture()
		{
			UILogic.SaveSurveyAndKeepOnRunning(mObneVan, false, false);
		}

		public void RefreshPanelView()
		{
			// Reads the current CollectType and FileName, so call it after both are set; other
			// types leave the panel untouched.
			switch (CollectType)
			{
			default:
				return;
			case eCollectType.Picture:
				PutImageInPanel();
				return;
			case eCollectType.Sound:
				PutSoundInPanel();
				return;
			}
		}

		private void PutSoundInPanel()
		{
			// Relies on the CollectType setter having created mSoundPlayer. The control is added
			// only once, at (10, 30) passed through Scaler.
			if (!pMainPanel.Controls.Contains(mSoundPlayer))
			{
				pMainPanel.Controls.Add(mSoundPlayer);
				mSoundPlayer.Location = Scaler.CreatePoint(10, 30);
			}
			// With a file name, recording is stopped before the player is pointed at that file.
			if (mSoundPlayer != null && !string.IsNullOrEmpty(FileName))
			{
				mSoundPlayer.StopRecording();
				mSoundPlayer.SetPath(FileName);
			}
		}

		private void PutImageInPanel()
		{
			// Exceptions from loading or fitting are swallowed, leaving the panel as far as it
			// got.
			try {
				lblComment.Visible = false;
				// Clearing first drops any earlier viewer, so an empty FileName leaves a blank
				// panel with the hint hidden.
				pMainPanel.Controls.Clear();
				if (string.IsNullOrEmpty(FileName)) {
					return;
				}
				mPicBox.Dock = DockStyle.Fill;
				mPicBox.Load(FileName);
				pMainPanel.AutoScroll = true;
				pMainPanel.Controls.Add(mPicBox);
				mPicBox.FitToScreen(true);
			} catch (Exception) {}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurveyToGo.Pocket.Controls.MultimediaCollector));
			this.btnClear = new System.Windows.Forms.Button();
			this.btnTakeAction = new System.Windows.Forms.Button();
			this.pMainPanel = new System.Windows.Forms.Panel();
			this.lblComment = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// btnClear
			resources.ApplyResources(this.btnClear, "btnClear");
			this.btnClear.Name = "btnClear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// btnTakeAction
			resources.ApplyResources(this.btnTakeAction, "btnTakeAction");
			this.btnTakeAction.Name = "btnTakeAction";
			this.btnTakeAction.Click += new System.EventHandler(this.btnTakeAction_Click);
			// pMainPanel
			resources.ApplyResources(this.pMainPanel, "pMainPanel");
			this.pMainPanel.Name = "pMainPanel";
			// lblComment
			resources.ApplyResources(this.lblComment, "lblComment");
			this.lblComment.Name = "lblComment";
			// MultimediaCollector
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.btnTakeAction);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.pMainPanel);
			this.Controls.Add(this.lblComment);
			this.Name = "MultimediaCollector";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
	}
}
