/*
 * Shows one collected multimedia file inside a scrolling panel below clear and action buttons,
 * either as a picture in a picture box or in a sound control. The host sets CollectType, which
 * also sets the hint text and, for sound, creates the sound control. It then sets FileName and the
 * button captions and calls RefreshPanelView, which rebuilds the panel content for the current
 * type. Stop halts recording on the sound control when one exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;

namespace SurveyToGo.Pocket.ControlsV2
{
    public class MultimediaCollector : UserControl
    {
        /// <summary>
        /// Hint texts placed in lblComment by the CollectType setter.
        /// </summary>
        const string kTakePic = "You can also take pictures using the standard device button.";
        const string kTakeVid = "You can also record movies using the standard device button.";
        const string kTakeSound = "You can also record sound using the standard device button.";

        /// <summary>
        /// Disposes the designer container, then the base control and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private LorbenixButton btnClear;
        private LorbenixButton btnAction;
        private Panel pMainPanel;
        private Label lblComment;
        private eCollectType mCollectType;
        private string mFileName;
        /// <summary>
        /// Created once in the constructor and reused for every picture shown.
        /// </summary>
        private PictureBox mPicBox;
        /// <summary>
        /// Created only by BindSoundPlayer, so it stays null unless CollectType was set to Sound.
        /// </summary>
        private SurveyToGo.ControlLib.Pocket.SoundRecControl mSoundPlayer;
        private ObneVan mObneVan;
        private int mQuestionID;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pMainPanel = new Panel();
            btnAction = new LorbenixButton();
            btnClear = new LorbenixButton();
            lblComment = new Label();
            this.SuspendLayout();
            // 
            // pMainPanel
            // 
            pMainPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pMainPanel.AutoScroll = true;
            pMainPanel.Location = new Point(2, 40);
            pMainPanel.Name = "pMainPanel";
            pMainPanel.Size = new Size(317, 259);
            pMainPanel.TabIndex = 6;
            // 
            // btnAction
            // 
            btnAction.BackColor = Color.FromArgb(26, 126, 169);
            btnAction.Checked = false;
            btnAction.CornerRadius = 15;
            btnAction.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            btnAction.ForeColor = Color.White;
            btnAction.ImeMode = ImeMode.NoControl;
            btnAction.Location = new Point(136, 3);
            btnAction.Name = "btnAction";
            btnAction.RoundCorners = Corners.All;
            btnAction.Size = new Size(137, 28);
            btnAction.TabIndex = 5;
            btnAction.Text = "Take Action";
            btnAction.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnClear
            // 
            btnClear.BackColor = Color.FromArgb(26, 126, 169);
            btnClear.Checked = false;
            btnClear.CornerRadius = 15;
            btnClear.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            btnClear.ForeColor = Color.White;
            btnClear.ImeMode = ImeMode.NoControl;
            btnClear.Location = new Point(2, 3);
            btnClear.Name = "btnClear";
            btnClear.RoundCorners = Corners.All;
            btnClear.Size = new Size(92, 28);
            btnClear.TabIndex = 4;
            btnClear.Text = "Clear";
            btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lblComment
            // 
            lblComment.Location = new Point(25, 75);
            lblComment.Name = "lblComment";
            lblComment.Size = new Size(221, 124);
            lblComment.TabIndex = 0;
            // 
            // MultimediaCollector
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.pMainPanel);
            this.Controls.Add(this.btnAction);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lblComment);
            this.Name = "MultimediaCollector";
            this.Size = new Size(322, 302);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Builds the designer controls, then the single PictureBox, and stores the question
        /// context passed in.
        /// </summary>
        public MultimediaCollector(ObneVan inObneVan, int inQuesitoID)
        {
            InitializeComponent();
            mPicBox = new PictureBox();
            mObneVan = inObneVan;
            mQuestionID = inQuesitoID;
        }

        public string ClearText
        {
            get { return btnClear.Text; }
            set { btnClear.Text = value; }
        }

        public bool ShowActionButton
        {
            get { return btnAction.Visible; }
            set { btnAction.Visible = value; }
        }

        public string ActionText
        {
            get { return btnAction.Text; }
            set { btnAction.Text = value; }
        }

        public eCollectType CollectType
        {
            get { return mCollectType; }
            // Picture and Sound set the hint text, and Sound also ensures a sound control exists;
            // any other value keeps the previous hint. This must be set before RefreshPanelView,
            // which switches on it.
            set
            {
                mCollectType = value;
                switch (mCollectType)
                {
                    case eCollectType.Picture:
                        lblComment.Text = kTakePic;
                        break;
                    case eCollectType.Sound:
                        lblComment.Text = kTakeSound;
                        BindSoundPlayer();
                        break;
                }
            }
        }

        public string FileName
        {
            get { return mFileName; }
            // Setting the path does not redraw anything; the caller must call RefreshPanelView
            // afterwards.
            set { mFileName = value; }
        }

        private void btnAction_Click(object sender, EventArgs e)
        {
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds and configures the sound control only on the first call; later calls keep the
        /// existing instance.
        /// </summary>
        private void BindSoundPlayer()
        {
            if (mSoundPlayer == null)
            {
                mSoundPlayer = new SurveyToGo.ControlLib.Pocket.SoundRecControl();
                mSoundPlayer.View = SurveyToGo.ControlLib.Pocket.SoundRecControl.eView.PC;
                mSoundPlayer.ShowRecord = false;
                mSoundPlayer.Recorded = true;
            }           
        }

        private void RecordSound()
        {
        }

        private void TakeWebCamPic()
        {
        }

        public void Stop()
        {
            // Exceptions from StopRecording are swallowed, so Stop never throws to the host.
            try
            {            
                if (mSoundPlayer != null)
                {
                    mSoundPlayer.StopRecording();
                }
               
            }
            catch
            {
                // empty
            }
        }

        /// <summary>
        /// Reads the whole file into memory and copies the decoded image into a new Bitmap. GDI+
        /// needs the source stream kept open for as long as an image loaded from a stream is used,
        /// so the copy lets the image and stream be released here. An empty path, an empty file or
        /// any read or decode error leaves the panel cleared with no picture.
        /// </summary>
        private void PutImageInPanel()
        {
            try
            {
               
                pMainPanel.Controls.Clear();
                mPicBox.Location = new Point(0, 0);
                // AutoSize makes the picture box match the image, and the panel's AutoScroll lets
                // a large picture be scrolled.
                mPicBox.SizeMode = PictureBoxSizeMode.AutoSize;
                if (!string.IsNullOrEmpty(FileName))
                {
                    byte[] byteArray = File.ReadAllBytes(FileName);
                    if (byteArray!=null && byteArray.Length > 0)
                    {
                        MemoryStream stream = new MemoryStream(byteArray);
                        using (Image loaded = Image.FromStream(stream))
                        {
                            mPicBox.Image = new Bitmap(loaded);
                        }
                        pMainPanel.Controls.Add(mPicBox);
                        stream.Dispose();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stops any recording before pointing the control at the new path. Without a sound control
        /// the panel is simply left empty, and unlike the picture path, nothing here catches
        /// exceptions.
        /// </summary>
        private void PutSoundInPanel()
        {
            pMainPanel.Controls.Clear();
            if (mSoundPlayer != null)
            {
                mSoundPlayer.StopRecording();
                mSoundPlayer.SetPath(FileName);
                mSoundPlayer.Location = Scaler.CreatePoint(0, 0);
                pMainPanel.Controls.Add(mSoundPlayer);
            }
        }

        /// <summary>
        /// Collect types other than Picture and Sound leave the panel content unchanged.
        /// </summary>
        public void RefreshPanelView()
        {
            switch (CollectType)
            {
                case eCollectType.Picture:
                    PutImageInPanel();
                    break;
                case eCollectType.Sound:
                    PutSoundInPanel();
                    break;
            }
        }
    }
}
