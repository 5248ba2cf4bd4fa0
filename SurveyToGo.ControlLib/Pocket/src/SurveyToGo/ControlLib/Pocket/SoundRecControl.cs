/*
 * A user control with record, play, stop and elapsed-time buttons that records a wave file to one
 * path and plays it back. SetPath must be called before Record or Play, since both open mPath
 * directly. Record and Play enable only the stop button, set mState and mStartTime, and start a
 * 900 ms timer that refreshes the mm:ss text. Stop puts the buttons, timer, text and state back to
 * idle. It is reached from the stop button, from StopRecording, from the recorder's done event and
 * from the player's done event, which is marshalled to the UI thread. Layout and image set depend
 * on mView.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;

using OpenNETCF.Multimedia.Audio;

namespace SurveyToGo.ControlLib.Pocket
{
    public class SoundRecControl : System.Windows.Forms.UserControl
    {
        private SurveyToGo.ControlLib.Pocket.ImageButton btnTimeText;
        private SurveyToGo.ControlLib.Pocket.ImageButton btnPlay;
        private SurveyToGo.ControlLib.Pocket.ImageButton btnRec;
        private SurveyToGo.ControlLib.Pocket.ImageButton btnStop;

        /// <summary>
        /// Held in mState; Stop switches on it to decide whether the player or the recorder needs
        /// stopping.
        /// </summary>
        public enum eRecorderState
        {
            Stopped = 0,
            Playing = 1,
            Recording = 2
        }

        /// <summary>
        /// Chooses spacing, time font and size, and whether the "Big" image resources are loaded.
        /// </summary>
        public enum eView
        {
            PC,
            PPC
        }

        private eRecorderState mState;
        private string mPath;
        /// <summary>
        /// Set when recording or playback starts; each timer tick shows the time since this moment.
        /// </summary>
        private DateTime mStartTime;
        private DateTime mLastUpdate;
        /// <summary>
        /// Play does nothing while this is false; Record sets it, and outside code can set it so an
        /// existing file at mPath can be played.
        /// </summary>
        private bool mRecorded;

        private eView mView;

        #region properties
        public eRecorderState State
        {
            get { return mState; }
        }

        public bool Recorded
        {
            get { return mRecorded; }
            set { mRecorded = value; }
        }

        /// <summary>
        /// Setting the view lays the control out again at once.
        /// </summary>
        public eView View
        {
            set
            {
                mView = value;
                SetControls();
            }
        }

        /// <summary>
        /// Hides only the record button; SetControls still reserves its space, so the other buttons
        /// keep their places.
        /// </summary>
        public bool ShowRecord
        {
            get
            {
                return btnRec.Visible;
            }
            set
            {
                btnRec.Visible = value;
            }
        }
        #endregion

        private System.ComponentModel.IContainer components;

        public SoundRecControl()
            : this(eView.PPC)
        {

        }
        /// <summary>
        /// Resource name prefixes; LoadButtonImages adds "Enabled", "Pressed" or "Disabled" and the
        /// view suffix.
        /// </summary>
        private string kStop = "StopButton";
        private string kPlay = "PlayButton";
        private string kRec = "RecButton";

        /// <summary>
        /// Stop swaps in a new Player after each playback, so the DonePlaying handler that Play
        /// adds sits on a fresh instance every time.
        /// </summary>
        Player mPlayer = new Player();
        Recorder mRecorder = new Recorder();
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and may touch the buttons directly.
        /// </summary>
        Timer mTimer = new Timer();


        public SoundRecControl(eView inView)
        {
            InitializeComponent();

            this.BackColor = Color.White;

            mView = inView;

            // The buttons are created here rather than in InitializeComponent, and must exist
            // before SetControls runs.
            this.btnPlay = new SurveyToGo.ControlLib.Pocket.ImageButton();
            this.btnRec = new SurveyToGo.ControlLib.Pocket.ImageButton();
            this.btnStop = new SurveyToGo.ControlLib.Pocket.ImageButton();
            this.btnTimeText = new SurveyToGo.ControlLib.Pocket.ImageButton();

            this.btnTimeText.Text = "00:00";
            this.btnRec.TabIndex = 0;
            this.btnRec.TabStop = true;
            this.btnPlay.TabIndex = 1;
            this.btnPlay.TabStop = true;
            this.btnTimeText.TabIndex = 2;
            this.btnTimeText.TabStop = true;
            this.btnStop.TabIndex = 3;
            this.btnStop.TabStop = true;

            this.Controls.Add(this.btnRec);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.btnTimeText);
            this.Controls.Add(this.btnStop);

            SetControls();

            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            this.btnRec.Click += new System.EventHandler(this.btnRec_Click);

            // Stop stays disabled until Record or Play starts something.
            btnStop.Enabled = false;

            // Ticks a little more often than once a second; mTimer_Tick repaints only when the
            // mm:ss text has changed.
            mTimer.Interval = 900;
            mTimer.Tick += new EventHandler(mTimer_Tick);
        }

        /// <summary>
        /// Lays the buttons out left to right as record, play, time, stop, with gap x (5 for PC, 2
        /// for PPC) and 10 * x around the time text. For PPC with a 30 px record button at x 2,
        /// play starts at 2 + 30 + 2 = 34. The control ends up x wider than the stop button's right
        /// edge and x taller than the stop button.
        /// </summary>
        public void SetControls()
        {
            int x;

            if (mView == eView.PC)
            {
                x = 5;
            }
            else
            {
                x = 2;
            }

            // PPC keeps whatever font the time button already has.
            this.btnTimeText.Font = (mView == eView.PC ? new Font("Tahoma", 14, FontStyle.Bold) : this.btnTimeText.Font);
            this.btnTimeText.Size = (mView == eView.PC ? SurveyToGo.ControlLib.Pocket.Scaler.CreateSize(65, 23) : SurveyToGo.ControlLib.Pocket.Scaler.CreateSize(34, 13));
            this.btnTimeText.BackColor = Color.White;

            LoadButtonImages(this.btnPlay, kPlay);
            LoadButtonImages(this.btnStop, kStop);
            LoadButtonImages(this.btnRec, kRec);

            // Sizes come from the enabled image, so the images must be loaded first.
            this.btnPlay.Size = this.btnPlay.Image.Size;
            this.btnStop.Size = this.btnStop.Image.Size;
            this.btnRec.Size = this.btnRec.Image.Size;


            this.btnRec.Location = SurveyToGo.ControlLib.Pocket.Scaler.CreatePoint(x, 0);

            this.btnPlay.Location = new Point(btnRec.Location.X + btnRec.Size.Width + x, 0);
            // Centres the time text against the play button; with a 30 px button and a 13 px text
            // the top is (30 - 13) / 2 = 8.
            this.btnTimeText.Location = new Point(btnPlay.Location.X + btnPlay.Size.Width + (10 * x), (btnPlay.Size.Height - btnTimeText.Size.Height) / 2);
            this.btnStop.Location = new Point(btnTimeText.Location.X + btnTimeText.Size.Width + (10 * x), 0);
            this.Size = new Size(btnStop.Location.X + btnStop.Size.Width + x, btnStop.Size.Height + x);
        }

        public void SetPath(string inPath)
        {
            mPath = inPath;
        }

        /// <summary>
        /// Passes false, but in the Recording state Stop stops the recorder whatever the flag is.
        /// </summary>
        private void recording_Ended()
        {
            Stop(false);
        }

        /// <summary>
        /// The player's done event can arrive off the UI thread; Invoke runs DoStopped on it
        /// because Stop changes controls.
        /// </summary>
        private void mPlayer_Stopped(Object sender, IntPtr wParam, IntPtr lParam)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(DoStopped), new object[] { sender, new EventArgs() });
            }
            else
            {
                DoStopped(sender, new EventArgs());
            }
        }

        private void DoStopped(Object sender, EventArgs e)
        {
            Stop(false);
        }

        public void StopRecording()
        {
            Stop(true);
        }

        private void mTimer_Tick(Object sender, EventArgs e)
        {
            TimeSpan aTimeSpan = GetTimePassed();

            // Hours are dropped; 75 s shows "01:15" and 61 minutes shows "01:00".
            String aString = aTimeSpan.Minutes.ToString("d2") + ":" + aTimeSpan.Seconds.ToString("d2");
            if (!String.Equals(this.btnTimeText.Text, aString))
            {
                this.btnTimeText.Text = aString;
                this.btnTimeText.Invalidate();
            }
        }

        /// <summary>
        /// inFromUser matters only during playback: the player is told to stop only when the user
        /// asked, since otherwise it has already finished. In both cases it is replaced by a new
        /// Player. Any exception is caught and ignored, and mState then keeps its old value.
        /// </summary>
        private void Stop(bool inFromUser)
        {
            try
            {
                btnStop.Enabled = false;
                btnPlay.Enabled = true;
                btnRec.Enabled = true;

                mTimer.Enabled = false;

                btnTimeText.Text = "00:00";
                btnTimeText.Invalidate();

                switch (this.mState)
                {
                    case eRecorderState.Playing:
                        if (this.mPlayer != null)
                        {
                            if (inFromUser)
                            {
                                this.mPlayer.Stop();
                            }
                            this.mPlayer = new Player();
                        }
                        break;
                    case eRecorderState.Recording:
                        if (this.mRecorder != null)
                        {
                            this.mRecorder.Stop();
                        }
                        break;
                }

                this.mState = eRecorderState.Stopped;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Public entry point that starts recording the same way the record button does.
        /// </summary>
        public void StratRecord()
        {
            Record();
        }

        /// <summary>
        /// Sets mRecorded and the button states before touching the file. If the inner block
        /// throws, Stop(true) resets the control and the rethrown exception is caught by the outer
        /// catch, so callers see none.
        /// </summary>
        private void Record()
        {
            try
            {
                mRecorded = true;

                btnStop.Enabled = true;
                btnPlay.Enabled = false;
                btnRec.Enabled = false;

                try
                {
                    // File.OpenWrite does not truncate an existing file, so deleting it first
                    // keeps old bytes from trailing the new recording.
                    if (File.Exists(mPath))
                    {
                        File.Delete(mPath);
                    }

                    mStartTime = System.DateTime.Now;
                    mTimer.Enabled = true;

                    this.mState = eRecorderState.Recording;
                    this.mRecorder = new Recorder();
                    this.mRecorder.RecordFor(File.OpenWrite(mPath), 300);
                    // The handler is attached to the new Recorder created just above, so each
                    // recording has its own subscription.
                    this.mRecorder.DoneRecording += new WaveFinishedHandler(this.recording_Ended);
                }
                catch (Exception)
                {
                    Stop(true);
                    throw;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Requires mRecorded and a non-empty path. A failure while opening or starting playback
        /// resets the control through Stop(false).
        /// </summary>
        private void Play()
        {
            if (mRecorded == true)
            {
                try
                {
                    if (!String.IsNullOrEmpty(this.mPath))
                    {
                        btnStop.Enabled = true;
                        btnPlay.Enabled = false;
                        btnRec.Enabled = false;

                        mStartTime = System.DateTime.Now;
                        mTimer.Enabled = true;

                        this.mState = eRecorderState.Playing;
                        this.mPlayer.DonePlaying += new WaveDoneHandler(this.mPlayer_Stopped);
                        this.mPlayer.Play(File.OpenRead(this.mPath));
                    }
                }
                catch (Exception ex)
                {
                    Stop(false);
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// Uses the local clock, so a clock change during recording moves the displayed time.
        /// </summary>
        private TimeSpan GetTimePassed()
        {
            DateTime aDateTime = System.DateTime.Now;
            return aDateTime - mStartTime;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            Stop(true);
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            Play();
        }

        private void btnRec_Click(object sender, EventArgs e)
        {
            Record();
        }

        /// <summary>
        /// On PC the play button's normal image is "PlayButtonEnabledBig"; on PPC it is
        /// "PlayButtonEnabled".
        /// </summary>
        private void LoadButtonImages(SurveyToGo.ControlLib.Pocket.ImageButton button, string imageName)
        {
            string imageApendix = mView == eView.PPC ? string.Empty : "Big";
            button.Image = LoadButtonImage(imageName + "Enabled", imageApendix);
            button.PressedImage = LoadButtonImage(imageName + "Pressed", imageApendix);
            button.DisabledImage = LoadButtonImage(imageName + "Disabled", imageApendix);
            button.BackColor = Color.White;

        }

        /// <summary>
        /// Reads an embedded PNG such as
        /// "SurveyToGo.ControlLib.Pocket.Graphics.PlayButtonEnabledBig.png" and passes the bitmap
        /// to ControlUtil.ResizeBitmapFactor.
        /// </summary>
        static Image LoadButtonImage(string imageName, string imageApendix)
        {
            Bitmap tempImage = null;
            string imagePath = "SurveyToGo.ControlLib.Pocket.Graphics." + imageName + imageApendix + ".png";
            Stream myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(imagePath);
            Bitmap buttonBmp = new Bitmap(myStream);

            tempImage = SurveyToGo.ControlLib.Pocket.ControlUtil.ResizeBitmapFactor(buttonBmp);

            return tempImage;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SoundRecControl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Name = "SoundRecControl";
            this.Size = new System.Drawing.Size(216, 32);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
