/*
 * Collects a free-text comment in one shared control with a yellow text box and a save/cancel
 * toolbar. EditComment creates that instance on first use and prefills the box with the earlier
 * comment, a time stamp and an optional question number. It also sets the text direction.
 * CommentForm_Load then fills the client area with the box and puts the caret at the end. Comment
 * returns the trimmed text. The static members read the shared instance, so EditComment must run
 * before them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.Pocket.Forms
{
  public class CommentForm : System.Windows.Forms.UserControl
  {
    private MainMenu mainMenu1;
    private ToolBarButton tbbSave;
    private ToolBarButton tbbCancel;
    private ImageList imglTB;
    private TextBox txtComment;
    /// <summary>
    /// Created once by EditComment and reused afterwards, so an earlier comment's text is
    /// overwritten on each call.
    /// </summary>
    private static CommentForm sForm;

    private ToolBar toolBar;

    public bool GoBackReached()
    {
      return false;
    }

    /// <summary>
    /// outSet always starts false, and the returned string is inComment exactly as passed in; the
    /// prefilled text lives only in the shared text box.
    /// </summary>
    public static string EditComment(System.Windows.Forms.Form inParent,
      bool inRightAlign, int inCurrQuesIdx, string inComment, out bool outSet)
    {
      outSet = false;
      string ret = inComment;

      if (sForm == null)
        sForm = new CommentForm();

      // Example: "Note  " with index 3 becomes "Note\r\n", then "Note\r\n<long time>: [3] ",
      // leaving the caret on a fresh stamped line.
      if (string.IsNullOrEmpty(inComment))
        sForm.txtComment.Text = string.Empty;
      else
        sForm.txtComment.Text = inComment.Trim() + "\r\n";

      sForm.txtComment.Text += DateTime.Now.ToLongTimeString() + ": ";
      // An index of 0 or below adds no bracketed number, only the time stamp.
      if (inCurrQuesIdx > 0)
        sForm.txtComment.Text += String.Format("[{0}] ", inCurrQuesIdx);
      string tmp = sForm.txtComment.Text;

      sForm.txtComment.RightToLeft = 
        inRightAlign ? RightToLeft.Yes : RightToLeft.No;

      return ret;
    }

    private CommentForm()
    {
      InitializeComponent();

      // ImageSize is set before any image is added; adding save first and cancel second matches
      // ImageIndex 0 and 1 below.
      imglTB.ImageSize = Scaler.SmallIconSize;
      imglTB.Images.Add(new Bitmap(
        Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.ToolbarSave16.bmp")));
      imglTB.Images.Add(new Bitmap(
        Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.icoCancelSurvey.bmp")));
      tbbSave.ImageIndex = 0;
      tbbCancel.ImageIndex = 1;
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommentForm));
      this.txtComment = new System.Windows.Forms.TextBox();
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.toolBar = new System.Windows.Forms.ToolBar();
      this.tbbSave = new System.Windows.Forms.ToolBarButton();
      this.tbbCancel = new System.Windows.Forms.ToolBarButton();
      this.imglTB = new System.Windows.Forms.ImageList();
      this.SuspendLayout();
      // 
      // txtComment
      // 
      resources.ApplyResources(this.txtComment, "txtComment");
      this.txtComment.BackColor = System.Drawing.Color.Yellow;
      this.txtComment.Name = "txtComment";
      // 
      // toolBar
      // 
      this.toolBar.Buttons.Add(this.tbbSave);
      this.toolBar.Buttons.Add(this.tbbCancel);
      this.toolBar.ImageList = this.imglTB;
      this.toolBar.Name = "toolBar";
      this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
      // 
      // tbbSave
      // 
      resources.ApplyResources(this.tbbSave, "tbbSave");
      // 
      // tbbCancel
      // 
      resources.ApplyResources(this.tbbCancel, "tbbCancel");
      // 
      // imglTB
      // 
      resources.ApplyResources(this.imglTB, "imglTB");
      // 
      // CommentForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.txtComment);
      this.Controls.Add(this.toolBar);
      this.Name = "CommentForm";
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Select(TextLength, 0) puts an empty selection at the end, so typing continues after the
    /// stamp instead of replacing text.
    /// </summary>
    public static void CommentForm_Load(object sender, System.EventArgs e)
    {
      sForm.txtComment.Location = new Point(0, 0);
      sForm.txtComment.Size = sForm.ClientSize;

      sForm.txtComment.Focus();
      sForm.txtComment.Select(sForm.txtComment.TextLength, 0);
    }

    public static string Comment
    {
      // Trim also drops the trailing space left by an unused "time: " prefix.
      get { return sForm.txtComment.Text.Trim(); }
    }

    public void SetForground()
    {
    }

    public bool ReadyToReLaunch()
    {
      return true;
    }

    public bool AppReLaunched()
    {
      return true;
    }

    private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
    {
    }

    /// <summary>
    /// Null until EditComment has run once.
    /// </summary>
    public static Control Control
    {
      get { return sForm; }
    }
    public bool IdleTimeReached()
    {
      return true;
    }
  }
}
