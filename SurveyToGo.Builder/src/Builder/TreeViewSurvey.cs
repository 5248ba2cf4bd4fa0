/*
 * Shows a SurveyEngine's survey as a Windows Forms tree and turns user actions in that tree into
 * engine commands. The tree has one survey node holding the root chapter, with nested chapter and
 * question nodes below it. Init subscribes to engine events, and their handlers either rebuild the
 * whole tree or patch single nodes. Clicks, keys, the context menu and drag-and-drop call back
 * into the engine. Multi-selection is kept in mSelectedNodes and painted by hand, apart from
 * TreeView.SelectedNode, and cut/copy/paste/delete first trim it to a minimum selection. The flags
 * mAfterNodeCheckEnabled and mSendAfterSelect mute the check and select handlers while the code
 * changes nodes itself, so engine-driven changes are not echoed back.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms; 
using SurveyToGo.SurveyModel;
using SurveyToGo.Logic;
using System.Runtime.InteropServices;

namespace SurveyToGo.Builder
{
  /// <summary>
  /// Every handler below uses mSurveyEngine, so Init must run before the control handles user input
  /// or engine events.
  /// </summary>
  public class TreeViewSurvey : TreeView
  {
    #region Members
    /// <summary>
    /// Win32 MessageBeep from user32; PasteSelectedQuestions calls it to signal that the engine
    /// refused a paste.
    /// </summary>
    [DllImport("user32.dll")]
    protected static extern int MessageBeep (uint n);

    /// <summary>
    /// Set in Init; the source of survey data and the receiver of every navigation and edit
    /// command.
    /// </summary>
    protected SurveyEngine mSurveyEngine;
    /// <summary>
    /// Question node last selected through OnAfterSelect or after a move; the Reset Question menu
    /// acts only while it is non-null, and Rebuild clears it.
    /// </summary>
    protected QuestionNode mCurrQuesNode;
    /// <summary>
    /// Chapter node last selected through OnAfterSelect; Rebuild clears it.
    /// </summary>
    protected ChapterNode mCurrChapNode;
    /// <summary>
    /// The single top-level node, recreated by Rebuild; selection, menu and drag code treat it as
    /// unselectable together with other nodes.
    /// </summary>
    protected SurveyNode mSurveyNode;
    /// <summary>
    /// Built from the survey in Rebuild; the selection, menu and drag rules handle it the same way
    /// as the survey node.
    /// </summary>
    protected SurveyEndNode mSurveyEndNode;
    /// <summary>
    /// Direct child of the survey node and the start point of every chapter or question lookup by
    /// ID.
    /// </summary>
    protected ChapterNode mRootChapterNode;
    /// <summary>
    /// Nodes currently drawn in cut state; assign through CuttedNodes so the old nodes are
    /// un-marked first.
    /// </summary>
    protected List<STGNode> mCuttedNodes;
    private bool mShowShortID = false;
    private bool mShowReportIdx = false;

    /// <summary>
    /// Screen point used to place the drag image; set on mouse down over a question or chapter and
    /// on every drag enter or drag over.
    /// </summary>
    protected Point mDragLocation = new Point();
    /// <summary>
    /// While false, OnAfterCheck ignores checkbox changes; cleared during Rebuild, UpdateAll and
    /// the forced re-check of non-question nodes.
    /// </summary>
    protected bool mAfterNodeCheckEnabled = true;
    /// <summary>
    /// While false, OnAfterSelect updates the selection but does not call the engine's Goto
    /// methods; used when the tree is only mirroring the engine's current item.
    /// </summary>
    protected bool mSendAfterSelect = true;
    /// <summary>
    /// Holds exactly one bitmap, the dragged node's image, for the DragHelper image-list drag
    /// calls.
    /// </summary>
    protected ImageList mDragImgList = new ImageList();
    /// <summary>
    /// True when the drop goes before the target node, false when it goes after; set by
    /// UpdateDragLocations and reset once a drag ends.
    /// </summary>
    protected bool mDragBefore = false;
    /// <summary>
    /// Insertion marker rectangle; UpdateDragLocations sets X, Y and Width, and the height stays 2
    /// pixels.
    /// </summary>
    protected Rectangle mDragLeaderBounds = new Rectangle(1,1,1,2);
    protected bool mDragLeaderVisible = false;

    /// <summary>
    /// Bounds and side of the marker as last painted, so ShowDragLeader can erase the old marker
    /// and skip redrawing when nothing moved.
    /// </summary>
    protected Rectangle mLastDragLeaderBounds = new Rectangle(1,1,1,2);
    protected bool mLastDragBefore = false;

    /// <summary>
    /// Multi-selection in the order nodes were added; the native TreeView only tracks SelectedNode,
    /// so this list and the highlight colors carry the real selection.
    /// </summary>
    protected List<TreeNode> mSelectedNodes = new List<TreeNode>();
    protected TreeNode m_lastNode;
    /// <summary>
    /// Anchor for Shift range selection; set by non-Shift selects and moved to the clicked node
    /// after each Shift select.
    /// </summary>
    protected TreeNode m_firstNode;
    /// <summary>
    /// Node icons; the constructor makes it the tree's ImageList and GetImageList hands it out.
    /// </summary>
    private System.Windows.Forms.ImageList imgListQuestions;
    /// <summary>
    /// The constructor attaches it as the tree's context menu; cmQuesOps_Opening sets item
    /// visibility each time it opens.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip cmQuesOps;
    private System.Windows.Forms.ToolStripMenuItem mitCut;
    private System.Windows.Forms.ToolStripMenuItem mitCopy;
    private System.Windows.Forms.ToolStripMenuItem mitPaste;
    private System.Windows.Forms.ToolStripMenuItem mitDelete;
    private System.Windows.Forms.ToolStripMenuItem mitResetQues;
    private System.Windows.Forms.ToolStripMenuItem mitAddSubChapter;
    private System.Windows.Forms.ToolStripMenuItem mitMakeIntoScore;
    private System.Windows.Forms.ToolStripSeparator mitChapterLineSeparetor;
    private System.Windows.Forms.ToolStripMenuItem mitExpandAll;
    private System.Windows.Forms.ToolStripMenuItem mitCollapseAll;
    private System.Windows.Forms.ToolStripMenuItem mitCopyAttribsFromQuestion;
    private ToolStripMenuItem mitEditQuestionProps;
    private ToolStripMenuItem mitDebug;
    private ToolStripMenuItem mitEditQuestionsReportProps;
    private ToolStripMenuItem mitMakeAnswersScale;
    private ToolStripMenuItem mitMakeTopicsScale;
    private ToolStripMenuItem mitSplitMultitopic;
    private ToolStripMenuItem mitCopyID;
    private ToolStripMenuItem mitStartEmuFromQuestion;
    private IContainer components;
    #endregion
    #region Helpers
    public bool ShowShortID
    {
      set{mShowShortID = value;}
      get{return mShowShortID;}
    }

    public bool ShoewReportIdx
    {
        set {mShowReportIdx = value;}
        get {return mShowReportIdx;}
    }
    #endregion

    #region Events
    /// <summary>
    /// Raised by DeleteSelectedItems before anything is removed; a handler that sets Cancel stops
    /// the deletion.
    /// </summary>
    public event System.ComponentModel.CancelEventHandler DeletingItems;

    protected void OnDeletingItems (System.ComponentModel.CancelEventArgs e)
    {
      if(DeletingItems != null) 
        DeletingItems(this, e);
    }

    /// <summary>
    /// Raised by the Reset Question Content menu item; the tree clears nothing itself and leaves
    /// the work to subscribers.
    /// </summary>
    public event QuesEditorNavBarControl.EditNavBarEventHandler ClearingQuestion;
    protected void OnClearQuestion ()
    {
      if(ClearingQuestion != null) 
        ClearingQuestion();
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Checkbox support follows OptionsMgr.AllowQuesExclution; if reading the option throws, the
    /// exception is dropped and CheckBoxes keeps its default.
    /// </summary>
    public TreeViewSurvey()
    {
      InitializeComponent();

      // see if full check exclusions are allowed
      try
      {
        bool AllowCheckbox = OptionsMgr.AllowQuesExclution;
        CheckBoxes = AllowCheckbox;
      }
      catch(Exception e)
      {
        e.ToString();
      }

      // set up the image list
      ImageList = imgListQuestions;
      ContextMenuStrip = cmQuesOps;
    }

    #endregion

    #region Initialize

    /// <summary>
    /// Only stores the engine and subscribes; nodes appear when SurveyLoaded or
    /// SurveyStructureChanged triggers a Rebuild. Each call adds another set of subscriptions.
    /// </summary>
    public void Init(SurveyEngine inSurveyEngine)
    {
      mSurveyEngine = inSurveyEngine;

      // monitor events related to maintaining nodes
      mSurveyEngine.QuestionDataChanged        += new SurveyEngine.QuestionEventHandler(mSurveyEngine_QuestionDataChanged);
      mSurveyEngine.QuestionAdded              += new SurveyEngine.QuestionEventHandler(mSurveyEngine_QuestionAdded);
      mSurveyEngine.QuestionRemoved            += new SurveyEngine.QuestionEventHandler(mSurveyEngine_QuestionRemoved);
      mSurveyEngine.QuestionMoved              += new SurveyEngine.QuestionEventHandler(mSurveyEngine_QuestionMoved);
      mSurveyEngine.QuestionTypeChanged        += new SurveyEngine.QuestionEventHandler(mSurveyEngine_QuestionTypeChanged);
      mSurveyEngine.SurveyLoaded               += new EventHandler(mSurveyEngine_SurveyLoaded);
      mSurveyEngine.SelectedItemChanged        += new EventHandler(mSurveyEngine_SelectedItemChanged);
      mSurveyEngine.SurveySaved                += new EventHandler(mSurveyEngine_SurveySaved);
      mSurveyEngine.SealedChanged              += new EventHandler(mSurveyEngine_SealedChanged);
      mSurveyEngine.ChapterAdded               += new SurveyEngine.ChapterEventHandler(mSurveyEngine_ChapterAdded);
      mSurveyEngine.ChapterMoved               += new SurveyEngine.ChapterEventHandler(mSurveyEngine_ChapterMoved);
      mSurveyEngine.ChapterRemoved             += new SurveyEngine.ChapterEventHandler(mSurveyEngine_ChapterRemoved);
      mSurveyEngine.ChapterDataChanged         += new SurveyEngine.ChapterEventHandler(mSurveyEngine_ChapterDataChanged);
      mSurveyEngine.SurveyStructureChanged     += new EventHandler(mSurveyEngine_SurveyStructureChanged);
    }

    /// <summary>
    /// Any structural change replaces every node; passing false leaves selection unset, so the
    /// engine is not told to navigate.
    /// </summary>
    void mSurveyEngine_SurveyStructureChanged(object sender, EventArgs e)
    {
        Rebuild(false);
    }

    // Helper routine called by init and knowledge user step. It is the 
    // responsibility of the caller to add code that checks to see if the 
    // extra items will be distroyed by disabling them
    public bool InitOptions()
    {
      // Returns false when the option now forbids checkboxes while the tree still shows them, and
      // leaves them on; turning the option on enables checkboxes and initializes their state. An
      // exception while reading the option is dropped and true is returned.
      bool RetVal = true;
      // handle exlucde question
      try
      {
        bool ValueToSetTo = OptionsMgr.AllowQuesExclution;
        if(CheckBoxes != ValueToSetTo)
        {
          if(ValueToSetTo == false)
          {
            RetVal = false;
          }
          else
          {
            CheckBoxes = true;
            if(mSurveyNode != null)
              mSurveyNode.InitCheckBoxes();
          }
        }
      }
      catch(Exception e)
      {
        e.ToString();
      }

      return RetVal;
    }

    #endregion

    #region Properties
    public SurveyEngine SurveyEngine {get{return mSurveyEngine;}}

    /// <summary>
    /// The setter un-marks the previous cut nodes, stores the new list and marks each new node cut,
    /// batched in one BeginUpdate/EndUpdate. Assigning null just clears the cut marks.
    /// </summary>
    protected List<STGNode> CuttedNodes
    {
      get{return mCuttedNodes;}
      set
      {
        BeginUpdate();
        if(mCuttedNodes != null)
        {
          foreach(STGNode lNode in mCuttedNodes)
            lNode.CancelCut();
        }

        mCuttedNodes = value;

        if(mCuttedNodes != null)
        {
          foreach(STGNode lNode in mCuttedNodes)
            lNode.Cut();
        }
        EndUpdate();        
      }
    }
    #endregion

    #region MainMethods

    /// <summary>
    /// Throws away every node and rebuilds them from mSurveyEngine.Survey. Cached node references
    /// are cleared first, and check handling is muted for the whole build.
    /// </summary>
    public void Rebuild(bool inSetSelection)
    {
      mAfterNodeCheckEnabled = false;
      mCurrQuesNode    = null;
      mCurrChapNode    = null;
      mSurveyNode      = null;
      mSurveyEndNode   = null;
      mRootChapterNode = null;

      BeginUpdate();
      // Runs before Nodes.Clear so the old selection is un-painted while its nodes are still
      // attached; RemovePaintFromNodes does nothing once the first node has no TreeView.
      ClearSelection();

      Nodes.Clear();
      mSurveyNode      = new SurveyNode(mSurveyEngine.Survey);
      Nodes.Add(mSurveyNode);

      mSurveyEndNode = new SurveyEndNode(mSurveyEngine.Survey);

      mRootChapterNode = new ChapterNode(mSurveyEngine.Survey.RootChapter);
      mSurveyNode.Nodes.Add(mRootChapterNode);
      BuildChapterNode(mRootChapterNode);

      mSurveyNode.ExpandAll();
      // Refreshes the text and icon of every new node; UpdateAll turns check handling back on, and
      // the final assignment below repeats that.
      UpdateAll();

      EndUpdate();

      // This assignment goes through OnAfterSelect, which calls GotoSurvey on the engine because
      // mSendAfterSelect is true.
      if(inSetSelection)
        SelectedNode = mSurveyNode;
      mAfterNodeCheckEnabled = true;
    }

    #endregion

    #region Node Builders

    /// <summary>
    /// Adds every question node of the chapter before any subchapter node, recursing into
    /// subchapters. AddNewQuestionNode and AddNewChapterNode rely on this order, questions first
    /// and then chapters.
    /// </summary>
    protected void BuildChapterNode(ChapterNode inChapterNode)
    {
      BeginUpdate();

      foreach(Question lQuestion in inChapterNode.Chapter.Questions)
      {
        QuestionNode lNewQuestionNode = new QuestionNode(lQuestion);
        inChapterNode.Nodes.Add(lNewQuestionNode);
      }

      foreach(Chapter lChapter in inChapterNode.Chapter.Chapters)
      {
        ChapterNode lNewChapterNode = new ChapterNode(lChapter);
        inChapterNode.Nodes.Add(lNewChapterNode);
        BuildChapterNode(lNewChapterNode);
      }

      EndUpdate();
    }

    #endregion 
   
    #region Maintaing Nodes

    /// <summary>
    /// Falls back to a new empty ImageList when the designer list is null, so callers never get
    /// null.
    /// </summary>
    public ImageList GetImageList()
    {
      ImageList RetValue = new ImageList();

      if(imgListQuestions != null)
        RetValue = imgListQuestions;

      return RetValue;
    }

    /// <summary>
    /// OnBeforeLabelEdit still cancels the edit when the engine does not allow renaming.
    /// </summary>
    public void EditSurveyNode()
    {
      if(mSurveyNode != null)
        mSurveyNode.BeginEdit();
    }

    /// <summary>
    /// Walks the whole tree calling UpdateNode, with a wait cursor and painting suspended. Check
    /// handling is muted so Checked changes made while refreshing are not sent to the engine, and
    /// it is re-enabled on exit whatever its value before the call.
    /// </summary>
    public void UpdateAll()
    {
      this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
      BeginUpdate();
      mAfterNodeCheckEnabled = false;

      if(mSurveyNode != null)
        DoUpdateNodeRecursive(mSurveyNode);

      mAfterNodeCheckEnabled = true;
      EndUpdate();
      this.Cursor = System.Windows.Forms.Cursors.Default;
    }

    /// <summary>
    /// Pre-order walk, parent before children; each child is cast to STGNode, so only STGNode
    /// instances may be added to the tree.
    /// </summary>
    private void DoUpdateNodeRecursive(STGNode inNode)
    {
      inNode.UpdateNode();
      foreach(STGNode childNode in inNode.Nodes)
      {
        DoUpdateNodeRecursive(childNode);
      }
    }

    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeViewSurvey));
      this.imgListQuestions = new System.Windows.Forms.ImageList(this.components);
      this.cmQuesOps = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mitCut = new System.Windows.Forms.ToolStripMenuItem();
      this.mitCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.mitPaste = new System.Windows.Forms.ToolStripMenuItem();
      this.mitDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.mitResetQues = new System.Windows.Forms.ToolStripMenuItem();
      this.mitAddSubChapter = new System.Windows.Forms.ToolStripMenuItem();
      this.mitMakeIntoScore = new System.Windows.Forms.ToolStripMenuItem();
      this.mitCopyAttribsFromQuestion = new System.Windows.Forms.ToolStripMenuItem();
      this.mitEditQuestionProps = new System.Windows.Forms.ToolStripMenuItem();
      this.mitDebug = new System.Windows.Forms.ToolStripMenuItem();
      this.mitEditQuestionsReportProps = new System.Windows.Forms.ToolStripMenuItem();
      this.mitMakeAnswersScale = new System.Windows.Forms.ToolStripMenuItem();
      this.mitMakeTopicsScale = new System.Windows.Forms.ToolStripMenuItem();
      this.mitSplitMultitopic = new System.Windows.Forms.ToolStripMenuItem();
      this.mitCopyID = new System.Windows.Forms.ToolStripMenuItem();
      this.mitStartEmuFromQuestion = new System.Windows.Forms.ToolStripMenuItem();
      this.mitChapterLineSeparetor = new System.Windows.Forms.ToolStripSeparator();
      this.mitExpandAll = new System.Windows.Forms.ToolStripMenuItem();
      this.mitCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
      this.cmQuesOps.SuspendLayout();
      this.SuspendLayout();
      // 
      // imgListQuestions
      // 
      this.imgListQuestions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListQuestions.ImageStream")));
      this.imgListQuestions.TransparentColor = System.Drawing.Color.Transparent;
      this.imgListQuestions.Images.SetKeyName(0, "");
      this.imgListQuestions.Images.SetKeyName(1, "");
      this.imgListQuestions.Images.SetKeyName(2, "");
      this.imgListQuestions.Images.SetKeyName(3, "");
      this.imgListQuestions.Images.SetKeyName(4, "");
      this.imgListQuestions.Images.SetKeyName(5, "");
      this.imgListQuestions.Images.SetKeyName(6, "");
      this.imgListQuestions.Images.SetKeyName(7, "");
      this.imgListQuestions.Images.SetKeyName(8, "");
      this.imgListQuestions.Images.SetKeyName(9, "");
      this.imgListQuestions.Images.SetKeyName(10, "");
      this.imgListQuestions.Images.SetKeyName(11, "");
      this.imgListQuestions.Images.SetKeyName(12, "");
      this.imgListQuestions.Images.SetKeyName(13, "");
      this.imgListQuestions.Images.SetKeyName(14, "");
      this.imgListQuestions.Images.SetKeyName(15, "MultiText");
      this.imgListQuestions.Images.SetKeyName(16, "MultiNumeric");
      this.imgListQuestions.Images.SetKeyName(17, "Multimedia");
      this.imgListQuestions.Images.SetKeyName(18, "");
      this.imgListQuestions.Images.SetKeyName(19, "");
      this.imgListQuestions.Images.SetKeyName(20, "GrayChapter");
      this.imgListQuestions.Images.SetKeyName(21, "BlueChapter");
      this.imgListQuestions.Images.SetKeyName(22, "");
      this.imgListQuestions.Images.SetKeyName(23, "");
      this.imgListQuestions.Images.SetKeyName(24, "");
      this.imgListQuestions.Images.SetKeyName(25, "");
      this.imgListQuestions.Images.SetKeyName(26, "");
      this.imgListQuestions.Images.SetKeyName(27, "");
      this.imgListQuestions.Images.SetKeyName(28, "");
      this.imgListQuestions.Images.SetKeyName(29, "");
      this.imgListQuestions.Images.SetKeyName(30, "");
      this.imgListQuestions.Images.SetKeyName(31, "");
      this.imgListQuestions.Images.SetKeyName(32, "");
      this.imgListQuestions.Images.SetKeyName(33, "");
      this.imgListQuestions.Images.SetKeyName(34, "");
      this.imgListQuestions.Images.SetKeyName(35, "");
      this.imgListQuestions.Images.SetKeyName(36, "");
      this.imgListQuestions.Images.SetKeyName(37, "");
      this.imgListQuestions.Images.SetKeyName(38, "");
      this.imgListQuestions.Images.SetKeyName(39, "MultiTextSelected");
      this.imgListQuestions.Images.SetKeyName(40, "MultiNumericSelected");
      this.imgListQuestions.Images.SetKeyName(41, "MultimediaSelected");
      this.imgListQuestions.Images.SetKeyName(42, "");
      this.imgListQuestions.Images.SetKeyName(43, "");
      this.imgListQuestions.Images.SetKeyName(44, "GrayChapterSelected");
      this.imgListQuestions.Images.SetKeyName(45, "BlueChapterSelected");
      this.imgListQuestions.Images.SetKeyName(46, "");
      this.imgListQuestions.Images.SetKeyName(47, "");
      this.imgListQuestions.Images.SetKeyName(48, "");
      this.imgListQuestions.Images.SetKeyName(49, "");
      this.imgListQuestions.Images.SetKeyName(50, "");
      this.imgListQuestions.Images.SetKeyName(51, "");
      this.imgListQuestions.Images.SetKeyName(52, "");
      this.imgListQuestions.Images.SetKeyName(53, "");
      this.imgListQuestions.Images.SetKeyName(54, "");
      this.imgListQuestions.Images.SetKeyName(55, "");
      this.imgListQuestions.Images.SetKeyName(56, "");
      this.imgListQuestions.Images.SetKeyName(57, "");
      this.imgListQuestions.Images.SetKeyName(58, "");
      this.imgListQuestions.Images.SetKeyName(59, "");
      this.imgListQuestions.Images.SetKeyName(60, "");
      this.imgListQuestions.Images.SetKeyName(61, "");
      this.imgListQuestions.Images.SetKeyName(62, "");
      this.imgListQuestions.Images.SetKeyName(63, "MultiTextCut");
      this.imgListQuestions.Images.SetKeyName(64, "MultiNumericCut");
      this.imgListQuestions.Images.SetKeyName(65, "MultimediaCut");
      this.imgListQuestions.Images.SetKeyName(66, "");
      this.imgListQuestions.Images.SetKeyName(67, "");
      this.imgListQuestions.Images.SetKeyName(68, "GrayChapterCut");
      this.imgListQuestions.Images.SetKeyName(69, "BlueChapterCut");
      this.imgListQuestions.Images.SetKeyName(70, "");
      this.imgListQuestions.Images.SetKeyName(71, "");
      this.imgListQuestions.Images.SetKeyName(72, "");
      this.imgListQuestions.Images.SetKeyName(73, "");
      this.imgListQuestions.Images.SetKeyName(74, "");
      // 
      // cmQuesOps
      // 
      this.cmQuesOps.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitCut,
            this.mitCopy,
            this.mitPaste,
            this.mitDelete,
            this.mitResetQues,
            this.mitAddSubChapter,
            this.mitMakeIntoScore,
            this.mitCopyAttribsFromQuestion,
            this.mitEditQuestionProps,
            this.mitDebug,
            this.mitEditQuestionsReportProps,
            this.mitMakeAnswersScale,
            this.mitMakeTopicsScale,
            this.mitSplitMultitopic,
            this.mitCopyID,
            this.mitStartEmuFromQuestion,
            this.mitChapterLineSeparetor,
            this.mitExpandAll,
            this.mitCollapseAll});
      this.cmQuesOps.Name = "cmQuesOps";
      this.cmQuesOps.Size = new System.Drawing.Size(257, 362);
      this.cmQuesOps.Opening += new System.ComponentModel.CancelEventHandler(this.cmQuesOps_Opening);
      // 
      // mitCut
      // 
      this.mitCut.Image = STGBuilderResource.Cut;
      this.mitCut.Name = "mitCut";
      this.mitCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
      this.mitCut.Size = new System.Drawing.Size(256, 22);
      this.mitCut.Text = "Cu&t";
      this.mitCut.Click += new System.EventHandler(this.cmMit_Click);
      // 
      // mitCopy
      // 
      this.mitCopy.Image = STGBuilderResource.Copy;
      this.mitCopy.Name = "mitCopy";
      this.mitCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
      this.mitCopy.Size = new System.Drawing.Size(256, 22);
      this.mitCopy.Text = "&Copy";
      this.mitCopy.Click += new System.EventHandler(this.cmMit_Click);
      // 
      // mitPaste
      // 
      this.mitPaste.Image = STGBuilderResource.Paste;
      this.mitPaste.Name = "mitPaste";
      this.mitPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
      this.mitPaste.Size = new System.Drawing.Size(256, 22);
      this.mitPaste.Text = "&Paste";
      this.mitPaste.Click += new System.EventHandler(this.cmMit_Click);
      // 
      // mitDelete
      // 
      this.mitDelete.Image = STGBuilderResource.RemoveQuestion;
      this.mitDelete.Name = "mitDelete";
      this.mitDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Delete | System.Windows.Forms.Keys.None)));
      this.mitDelete.Size = new System.Drawing.Size(256, 22);
      this.mitDelete.Text = "&Delete";
      this.mitDelete.Click += new System.EventHandler(this.cmMit_Click);
      // 
      // mitResetQues
      // 
      this.mitResetQues.Image = STGBuilderResource.NewSurvey;
      this.mitResetQues.Name = "mitResetQues";
      this.mitResetQues.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
      this.mitResetQues.Size = new System.Drawing.Size(256, 22);
      this.mitResetQues.Text = "&Reset Question Content";
      this.mitResetQues.Click += new System.EventHandler(this.cmMit_Click);
      // 
      // mitAddSubChapter
      // 
      this.mitAddSubChapter.Image = STGBuilderResource.NewQuestion;
      this.mitAddSubChapter.Name = "mitAddSubChapter";
      this.mitAddSubChapter.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
      this.mitAddSubChapter.Size = new System.Drawing.Size(256, 22);
      this.mitAddSubChapter.Text = "&Add sub-chapter";
      this.mitAddSubChapter.Click += new System.EventHandler(this.cmMit_Click);
      // 
      // mitMakeIntoScore
      // 
      this.mitMakeIntoScore.Name = "mitMakeIntoScore";
      this.mitMakeIntoScore.Size = new System.Drawing.Size(256, 22);
      this.mitMakeIntoScore.Text = "&Make into score";
      this.mitMakeIntoScore.Click += new System.EventHandler(this.cmMit_Click);
      // 
      // mitCopyAttribsFromQuestion
      // 
      this.mitCopyAttribsFromQuestion.Name = "mitCopyAttribsFromQuestion";
      this.mitCopyAttribsFromQuestion.Size = new System.Drawing.Size(256, 22);
      this.mitCopyAttribsFromQuestion.Text = "Copy Attributes From Question";
      this.mitCopyAttribsFromQuestion.Click += new System.EventHandler(this.mitCopyAttribsFromQuestion_Click);
      // 
      // mitDebug
      // 
      this.mitDebug.Name = "mitDebug";
      this.mitDebug.Size = new System.Drawing.Size(256, 22);
      this.mitDebug.Text = "DEBUG";
      this.mitDebug.Click += new System.EventHandler(this.mitDebug_Click);
      // 
      // mitEditQuestionProps
      // 
      this.mitEditQuestionProps.Name = "mitEditQuestionProps";
      this.mitEditQuestionProps.Size = new System.Drawing.Size(256, 22);
      this.mitEditQuestionProps.Text = "Edit Question Props";
      this.mitEditQuestionProps.Click += new System.EventHandler(this.mitEditQuestionProps_Click);
      // 
      // mitEditQuestionsReportProps
      // 
      this.mitEditQuestionsReportProps.Name = "mitEditQuestionsReportProps";
      this.mitEditQuestionsReportProps.Size = new System.Drawing.Size(256, 22);
      this.mitEditQuestionsReportProps.Text = "Edit Report Props";
      this.mitEditQuestionsReportProps.Click += new System.EventHandler(this.mitEditQuestionsReportProps_Click);
      // 
      // mitMakeAnswersScale
      // 
      this.mitMakeAnswersScale.Name = "mitMakeAnswersScale";
      this.mitMakeAnswersScale.Size = new System.Drawing.Size(256, 22);
      this.mitMakeAnswersScale.Text = "Make Question Answers Into Scale";
      this.mitMakeAnswersScale.Click += new System.EventHandler(this.mitMakeAnswersScale_Click);
      // 
      // mitMakeTopicsScale
      // 
      this.mitMakeTopicsScale.Name = "mitMakeTopicsScale";
      this.mitMakeTopicsScale.Size = new System.Drawing.Size(256, 22);
      this.mitMakeTopicsScale.Text = "Make Question Topics Into Scale";
      this.mitMakeTopicsScale.Click += new System.EventHandler(this.mitMakeTopicsScale_Click);
      // 
      // mitSplitMultitopic
      // 
      this.mitSplitMultitopic.Name = "mitSplitMultitopic";
      this.mitSplitMultitopic.Size = new System.Drawing.Size(256, 22);
      this.mitSplitMultitopic.Text = "Split Topics Into MultiChoice questions";
      this.mitSplitMultitopic.Click += new System.EventHandler(this.mitSplitMultitopic_Click);
      // 
      // mitCopyID
      // 
      this.mitCopyID.Name = "mitCopyID";
      this.mitCopyID.Size = new System.Drawing.Size(256, 22);
      this.mitCopyID.Text = "Copy Question ID";
      this.mitCopyID.Click += new System.EventHandler(this.mitCopyID_Click);
      // 
      // mitStartEmuFromQuestion
      // 
      this.mitStartEmuFromQuestion.Name = "mitStartEmuFromQuestion";
      this.mitStartEmuFromQuestion.Size = new System.Drawing.Size(256, 22);
      this.mitStartEmuFromQuestion.Text = "Start Question in Emulator";
      this.mitStartEmuFromQuestion.Click += new System.EventHandler(this.mitStartEmuFromQuestion_Click);
      // 
      // mitChapterLineSeparetor
      // 
      this.mitChapterLineSeparetor.Name = "mitChapterLineSeparetor";
      this.mitChapterLineSeparetor.Size = new System.Drawing.Size(253, 6);
      // 
      // mitExpandAll
      // 
      this.mitExpandAll.Name = "mitExpandAll";
      this.mitExpandAll.Size = new System.Drawing.Size(256, 22);
      this.mitExpandAll.Text = "Expand All";
      this.mitExpandAll.Click += new System.EventHandler(this.cmMit_Click);
      // 
      // mitCollapseAll
      // 
      this.mitCollapseAll.Name = "mitCollapseAll";
      this.mitCollapseAll.Size = new System.Drawing.Size(256, 22);
      this.mitCollapseAll.Text = "Collapse All";
      this.mitCollapseAll.Click += new System.EventHandler(this.cmMit_Click);
      // 
      // TreeViewSurvey
      // 
      this.LineColor = System.Drawing.Color.Black;
      this.cmQuesOps.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    private void mitDebug_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Only acts when the current SelectedNode is a question; other node types do nothing.
    /// </summary>
    private void mitStartEmuFromQuestion_Click(object sender, EventArgs e)
    {
      QuestionNode lQuestionNode = SelectedNode as QuestionNode;
      if(lQuestionNode != null)
        mSurveyEngine.StartEmulator(lQuestionNode.Question);
    }

    private void mitSplitMultitopic_Click(object sender, EventArgs e)
    {
      QuestionNode lQuestionNode = SelectedNode as QuestionNode;
      if(lQuestionNode != null)
      {
        mSurveyEngine.SplitMultitopics(lQuestionNode.Question);
      }
    }

    /// <summary>
    /// Puts the question's ID on the clipboard as text; cmQuesOps_Opening shows this item only
    /// while Ctrl and Shift are held.
    /// </summary>
    private void mitCopyID_Click(object sender, EventArgs e)
    {
      QuestionNode lQuestionNode = SelectedNode as QuestionNode;
      if(lQuestionNode != null)
      {
        Clipboard.SetText(lQuestionNode.Question.ID.ToString());
      }
    }

    /// <summary>
    /// MakeQuestionAnswersIntoScale runs on the single SelectedNode, not the multi-selection;
    /// cmQuesOps_Opening enables the item only for a one-node selection.
    /// </summary>
    private void mitMakeAnswersScale_Click(object sender, EventArgs e)
    {
      QuestionNode lQuestionNode = SelectedNode as QuestionNode;
      if(lQuestionNode != null)
      {
        mSurveyEngine.MakeQuestionAnswersIntoScale(lQuestionNode.Question);
      }
    }

    private void mitMakeTopicsScale_Click(object sender, EventArgs e)
    {
      QuestionNode lQuestionNode = SelectedNode as QuestionNode;
      if(lQuestionNode != null)
      {
        mSurveyEngine.MakeQuestionTopicsIntoScale(lQuestionNode.Question);
      }
    }

    /// <summary>
    /// Any exception from the report-properties editor is shown with its full text instead of
    /// propagating.
    /// </summary>
    private void mitEditQuestionsReportProps_Click(object sender, EventArgs e)
    {
      try
      {
        EditReportProps.EditAllReportProps(mSurveyEngine, this);
      }
      catch(Exception theException)
      {
        MessageBox.Show("While editing report props\r\n" + theException.ToString(), "SurveyToGo");
      }
    }

    /// <summary>
    /// The dialog covers the selected chapter, or the root chapter when a non-chapter node such as
    /// the survey node is selected; it opens modally, owned by the containing form.
    /// </summary>
    private void mitEditQuestionProps_Click(object sender, EventArgs e)
    {
      try
      {
        ChapterNode lChapterNode = SelectedNode as ChapterNode;
        Chapter lChapter = (lChapterNode == null) ? mSurveyEngine.Survey.RootChapter : lChapterNode.Chapter;

        MultiEdit.EditQuestionProps lEditQuestionProps = new SurveyToGo.Builder.MultiEdit.EditQuestionProps(mSurveyEngine, lChapter);
        lEditQuestionProps.ShowDialog(FindForm());
      }
      catch(Exception theException)
      {
        MessageBox.Show("While editing question props\r\n" + theException.ToString(), "SurveyToGo");
      }
    }

    /// <summary>
    /// Collects the Question of every question node in the multi-selection and skips the other node
    /// types; nothing opens when none are questions.
    /// </summary>
    private void mitCopyAttribsFromQuestion_Click(object sender, EventArgs e)
    {
      try
      {
        List<Question> lQuestions = new List<Question>();
        foreach(TreeNode lNode in SelectedNodes)
        {
          QuestionNode lQuestionNode = lNode as QuestionNode;
          if(lQuestionNode != null)
            lQuestions.Add(lQuestionNode.Question);
        }

        if(lQuestions.Count > 0)
        {
          MultiEdit.MultiEditQuestions lMultiEditor = new SurveyToGo.Builder.MultiEdit.MultiEditQuestions(mSurveyEngine, lQuestions);
          // After OK each edited question is reported through DoQuesDataChanged, so listeners,
          // including this tree's QuestionDataChanged handler, refresh their display.
          if(lMultiEditor.ShowDialog() == DialogResult.OK)
          {
            foreach(Question lQues in lQuestions)
              mSurveyEngine.DoQuesDataChanged(lQues);
          }
        }
      }
      catch(Exception theException)
      {
        MessageBox.Show("While copying question props\r\n" + theException.ToString(), "SurveyToGo");
      }
    }

    #region Selection

      #region Properties
    /// <summary>
    /// The setter replaces the selection: un-paint and clear, add the new nodes, paint; null leaves
    /// it empty. The getter returns the live list, so callers that Add or Remove directly must
    /// repaint themselves, as OnAfterSelect does.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<TreeNode> SelectedNodes
    {
        set
      {
        ClearSelection();
        if(value != null)
          mSelectedNodes.AddRange(value);
        PaintSelectedNodes();
      }
        get{return mSelectedNodes;}
    }

    /// <summary>
    /// Un-paints before clearing because RemovePaintFromNodes works on the list's current contents.
    /// </summary>
    public void ClearSelection()
    {
      RemovePaintFromNodes();
      mSelectedNodes.Clear();
    }

    /// <summary>
    /// Question objects of the selected question nodes in selection order; other node types are
    /// skipped.
    /// </summary>
    public System.Collections.ArrayList SelectedQuestions
    {
      get
      {
        ArrayList RetVal = new ArrayList(SelectedNodes.Count);
        foreach(TreeNode lNode in SelectedNodes)
          if(lNode is QuestionNode)
            RetVal.Add(((QuestionNode)lNode).Question);
        return RetVal;
      }
    }

    /// <summary>
    /// Chapter objects of the selected chapter nodes in selection order; questions and the survey
    /// node are skipped.
    /// </summary>
    public System.Collections.ArrayList SelectedChapters
    {
      get
      {
        ArrayList RetVal = new ArrayList();
        foreach(TreeNode lNode in SelectedNodes)
          if(lNode is ChapterNode)
            RetVal.Add(((ChapterNode)lNode).Chapter);
        return RetVal;
      }
    }

      #endregion
      #region Helpers

#region Overrides Calls
/// <summary>
/// Filters selection before it happens; a cancelled select never reaches OnAfterSelect.
/// </summary>
protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
    {
      base.OnBeforeSelect (e);
      bool ctrl  = (Control.ModifierKeys & Keys.Control) != 0;
      bool shift = (Control.ModifierKeys & Keys.Shift) != 0;

      if(ctrl || shift)
      {
        // With Ctrl or Shift held, the select is cancelled and the node removed from the
        // multi-selection in four cases: Ctrl-clicking an already selected node, adding the
        // survey, end or root chapter node to a non-empty selection, or extending a selection that
        // already holds the survey or end node.
        if((ctrl && SelectedNodes.Contains(e.Node)) ||
            (e.Node == mSurveyNode && SelectedNodes.Count > 0) ||
            (e.Node == mSurveyEndNode && SelectedNodes.Count > 0) ||
            (e.Node == mRootChapterNode && SelectedNodes.Count > 0) ||
            (SelectedNodes.Contains(mSurveyNode) || SelectedNodes.Contains(mSurveyEndNode)) )
        {
          e.Cancel = true;
          RemovePaintFromNodes();
          SelectedNodes.Remove(e.Node);
          PaintSelectedNodes();
          return;
        }
      }

      // The Shift anchor moves only on non-Shift selects, so consecutive Shift-clicks all measure
      // from the last plain or Ctrl click.
      if(!e.Cancel && !shift)
      {
        m_firstNode = e.Node; // There must be always selected node
      }
    }

    /// <summary>
    /// Updates the multi-selection for the click type, then tells the engine which item is now
    /// current.
    /// </summary>
    protected override void OnAfterSelect(System.Windows.Forms.TreeViewEventArgs e)
    {
      base.OnAfterSelect (e);

      // Equality tests, unlike the bit tests in OnBeforeSelect: with Ctrl and Shift both held
      // neither branch matches and the plain single-select path runs.
      bool ctrl  = (ModifierKeys == Keys.Control);
      bool shift = (ModifierKeys == Keys.Shift);
       
      if(ctrl)
      {
        // Command key -> change state of selection        
        if(!(SelectedNodes.Contains(e.Node)))
        {
          SelectedNodes.Add(e.Node);
        }
        else 
        {
          RemovePaintFromNodes();
          SelectedNodes.Remove(e.Node);
        }
        PaintSelectedNodes();
        
      }
      else if (shift)
      {        
        // Collects only nodes not yet selected, so AddRange below adds no duplicates.
        Queue<TreeNode> nodeQueue = new Queue<TreeNode>();

        // select the span of nodes from m_firstNode to e.Node
        // try to see if either m_firstNode or e.Node is a parent of the other
        TreeNode node1 = m_firstNode;
        // node1 is the anchor; if the clicked node turns out to be the anchor's ancestor the two
        // are swapped, so node1 is always the ancestor.
        TreeNode node2 = e.Node;
        bool isParent = IsParent(m_firstNode, e.Node);
        if(!isParent) // check the opposite, just switch the nodes
        {
          isParent = IsParent(node2, node1);
          if(isParent)
          {
            TreeNode tempNode = node1;
            node1 = node2;
            node2 = tempNode;
          }
        }

        // Adds node2 and each ancestor up to and including node1. For example, anchor chapter C
        // and a click on question Q in C's subchapter S adds Q, S and C.
        if(isParent) // child's siblings and their descendents are to be selected
        {
          for(TreeNode node = node2; node != node1.Parent; node = node.Parent)
          {
            if(!SelectedNodes.Contains(node))
              nodeQueue.Enqueue(node);
          }          
        }
        else if((node1.Parent == null && node2.Parent == null) || 
                (node1.Parent != null && node1.Parent.Nodes.Contains(node2))) // check if the siblings
        {
          // Siblings, just mark all immediate children between startNode and endNode
          int startIndx = node1.Index;
          // Siblings are walked by index from the lower to the higher; anchor index 2 and clicked
          // index 5 adds the nodes at 2, 3, 4 and 5 through NextNode.
          int endIndx   = node2.Index;
          if(endIndx < startIndx)
          {
            TreeNode tempNode = node1;
            node1 = node2;
            node2 = tempNode;

            startIndx = node1.Index;
            endIndx = node2.Index;
          }
          TreeNode tempValue = node1;

          for(;startIndx <= endIndx; startIndx++)
          {
            if(!SelectedNodes.Contains(tempValue))
              nodeQueue.Enqueue(tempValue);
            tempValue = tempValue.NextNode;
          }
        }
        else // they are at different levels, just set the landmarks
        {
          // Nodes in unrelated branches: only the two endpoints are added, nothing between them.
          if(!SelectedNodes.Contains(node1))
            nodeQueue.Enqueue(node1);
          if(!SelectedNodes.Contains(node2))
            nodeQueue.Enqueue(node2);
        }

        SelectedNodes.AddRange(nodeQueue);
        PaintSelectedNodes();

        m_firstNode = e.Node;
      }
      else
      {        
        // Plain click: the selection becomes exactly this node.
        if(SelectedNodes != null)
        {
          ClearSelection();
          SelectedNodes.Add(e.Node);
        }    
      }

      // A Goto method returning false means the engine refused the change; the tree then reselects
      // the engine's current item with notification off, so no second Goto is sent and the tree
      // shows the item the engine kept.
      bool Canceled = false;
      if(mSendAfterSelect)
      {
      if(e.Node == mSurveyNode)
      {
          Canceled = !mSurveyEngine.GotoSurvey();
      }
      else if(e.Node == mSurveyEndNode)
      {
          Canceled = !mSurveyEngine.GotoSurveyEnd();
      }
      else if(e.Node is ChapterNode)
      {
        // Chapter and question selections also give focus back to the tree when the engine accepts
        // them.
        mCurrChapNode = (ChapterNode)SelectedNode;
        if(mSurveyEngine.GotoChapter(mCurrChapNode.Chapter))
          this.Focus();
        else
            Canceled = true;
      }
      else // QuestionNode
      {
        mCurrQuesNode = (QuestionNode)SelectedNode;
        // Passes the question's mIdx to GotoQuestion; SelectNextNode passes the Question object
        // itself.
        if(mSurveyEngine.GotoQuestion(mCurrQuesNode.Question.mIdx))
          this.Focus();
        else
            Canceled = true;
        }
      }

      if(Canceled)
      {
         mSendAfterSelect = false;
         SelectCurrSurveyItem();
         mSendAfterSelect = true;
      }

    }

    /// <summary>
    /// True only if inParentNode is a proper ancestor of inChildNode; a node is not its own parent.
    /// The loop's step moves up one level and sets done when that level equals inParentNode.
    /// Example: Q in S in C gives S (no) then C (yes), so true. A null inParentNode matches once
    /// the walk passes the top node.
    /// </summary>
    protected bool IsParent(TreeNode inParentNode, TreeNode inChildNode)
    {
      bool retVal = false;
      if(inParentNode != inChildNode)
      {
        TreeNode node = inChildNode;
        bool done = false;
        for(; node  != null && !done; node  = node.Parent, done = node == inParentNode){}
        retVal = done;
      }     
      return retVal;
    }

    /// <summary>
    /// Multi-selection is drawn by hand with system highlight colors because the native control
    /// only highlights SelectedNode.
    /// </summary>
    protected void PaintSelectedNodes()
    {
      foreach(TreeNode node in SelectedNodes) {
        node.BackColor = System.Drawing.SystemColors.Highlight;
        node.ForeColor = System.Drawing.SystemColors.HighlightText;
      }
    }

    protected void RemovePaintFromNodes()
    {
      RemovePaintFromNodes(SelectedNodes);
    }

    protected void RemovePaintFromNodes(TreeNode inNode)
    {
      List<TreeNode> tempList = new List<TreeNode>();
      tempList.Add(inNode);
      RemovePaintFromNodes(tempList);
    }

    /// <summary>
    /// Restores the owning tree's own colors; the tree is taken from the first node, so nothing
    /// happens for an empty list or when that node is no longer in a tree.
    /// </summary>
    protected void RemovePaintFromNodes(List<TreeNode> inNodes)
    {
      if(inNodes.Count > 0)
      {
        TreeNode firstNode = inNodes[0];
        if(firstNode.TreeView != null)
        {
          Color backColor = firstNode.TreeView.BackColor;
          Color foreColor = firstNode.TreeView.ForeColor;
          foreach(TreeNode node in inNodes) {
            node.BackColor = backColor;
            node.ForeColor = foreColor;
          }
        }
      }
    }

    /// <summary>
    /// A checked question is included and an unchecked one excluded, hence the negation. Any other
    /// node is forced back to checked, with handling muted so that forced change does not re-enter
    /// this method.
    /// </summary>
    protected override void OnAfterCheck(System.Windows.Forms.TreeViewEventArgs e)
    {
      base.OnAfterCheck (e);
      if(mAfterNodeCheckEnabled && CheckBoxes)
      {
      // update question exclution details
      if(e.Node is QuestionNode)
      {
        Question lQues = ((QuestionNode)e.Node).Question;
        mSurveyEngine.UpdateQuesExclustion(lQues, !e.Node.Checked);
      }
      else
      {
        mAfterNodeCheckEnabled = false;
        e.Node.Checked = true;
        mAfterNodeCheckEnabled = true;
      }
    }
    }

    protected override void OnBeforeLabelEdit(System.Windows.Forms.NodeLabelEditEventArgs e)
    {
      base.OnBeforeLabelEdit (e);

        // Only the survey node can be renamed, and only while the engine's CanRename allows it.
        e.CancelEdit = (e.Node != mSurveyNode) || !mSurveyEngine.CanRename;
    }
    
    protected override void OnAfterLabelEdit(System.Windows.Forms.NodeLabelEditEventArgs e)
    {
      base.OnAfterLabelEdit (e);
      
        // A null label, which the control sends when the edit ends without a new text, or an empty
        // label cancels the edit and keeps the old name; anything else becomes the survey name in
        // the engine.
        if(e.Node == mSurveyNode)
      {
        if(e.Label != null && e.Label != string.Empty)
        {
          mSurveyEngine.SetSurveyName(e.Label);
        }
        else
          e.CancelEdit = true;
      }
    }
    
    protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
    {
      base.OnKeyDown (e);
      switch (e.KeyCode)
      {
        case Keys.F2:
          // Starts label editing on the selected node; OnBeforeLabelEdit still decides whether it
          // is allowed.
          SelectedNode.BeginEdit();
          break;
        case Keys.Escape:
          // Escape un-marks the cut nodes and cancels the cut in the engine's clipboard.
          if (mCuttedNodes != null)
          {
            foreach(STGNode lNode in CuttedNodes)
              lNode.CancelCut();
          }
          mSurveyEngine.SurveyClipBoard.CancelCut();
          break;
      }
    }

    /// <summary>
    /// Selects the node under the pointer at mouse down, so the context menu and a drag that starts
    /// next act on it. A click on empty space clears the multi-selection and selects the survey
    /// node.
    /// </summary>
    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
      base.OnMouseDown (e);
        TreeNode myNode = GetNodeAt(e.X, e.Y);
        SelectedNode = myNode;
        if(myNode is QuestionNode || myNode is ChapterNode)
          mDragLocation = PointToScreen(new Point(e.X, e.Y));
      if(myNode == null)
      {
        ClearSelection();
        SelectedNode = mSurveyNode;
      }
    }

      #endregion

    /// <summary>
    /// Goes through normal select handling, so the engine receives GotoSurvey.
    /// </summary>
    public void SelectSurveyNode()
    {
        SelectedNode = mSurveyNode;
    }

    #endregion

    #endregion

    #region Drag

    #region Overrides Calls

    /// <summary>
    /// A drag starts only from a node that is in the multi-selection, when neither that node nor
    /// the selection includes the survey or end node. The data object is this tree, so the drop
    /// side reads the selection from the source tree.
    /// </summary>
    protected override void OnItemDrag(System.Windows.Forms.ItemDragEventArgs e)
    {
      TreeNode myNode = e.Item as TreeNode;

      if(myNode != null &&
           myNode != mSurveyNode && !mSelectedNodes.Contains(mSurveyNode) &&
            myNode != mSurveyEndNode && !mSelectedNodes.Contains(mSurveyEndNode) &&
           mSelectedNodes.Contains(myNode))
      {
        base.OnItemDrag(e);
        // DoDragDrop blocks until the drop or cancel is complete; the image-list drag is ended and
        // the before/after flag reset afterward.
        DoDragDrop(this, DragDropEffects.Copy | DragDropEffects.Move);
        DragHelper.ImageList_EndDrag();
        mDragBefore = false;
      }
    }

    protected override void OnDragEnter(System.Windows.Forms.DragEventArgs drgevent)
    {
      bool dataPresent = drgevent.Data.GetDataPresent(typeof(TreeViewSurvey));
      base.OnDragEnter(drgevent);

      // KeyState bit 8 is Ctrl and bit 4 is Shift; Ctrl copies, Shift moves, and without either
      // the drag image is not shown.
      bool cntlPressed = ((drgevent.KeyState & 8) != 0);
      bool shiftPressed = ((drgevent.KeyState & 0x4) != 0);

      if(dataPresent && (cntlPressed || shiftPressed))
      {
        TreeViewSurvey dragDropTree = (TreeViewSurvey)drgevent.Data.GetData(typeof(TreeViewSurvey));
        // The drag image shows only the source tree's SelectedNode, the last clicked node, not
        // every selected node.
        SetDragImg((STGNode)dragDropTree.SelectedNode);
        drgevent.Effect = cntlPressed ? DragDropEffects.Copy : DragDropEffects.Move;
        mDragLocation = new Point(drgevent.X, drgevent.Y);
        ShowDrag();
      }
    }

    protected override void OnDragLeave(System.EventArgs e)
    {
      base.OnDragLeave(e);
      HideDrag();
    }

    /// <summary>
    /// Runs on every mouse move during a drag: moves the image, recomputes the target and marker,
    /// then asks the engine whether the drop is allowed.
    /// </summary>
    protected override void OnDragOver(System.Windows.Forms.DragEventArgs drgevent)
    {
      base.OnDragOver(drgevent);

      if(drgevent.Data.GetDataPresent(typeof(TreeViewSurvey)))
      {
        // Only Shift counts as a cut for the engine check; with no modifier the effect set earlier
        // is left as it is.
        bool doCut = false;
        mDragLocation = new Point(drgevent.X, drgevent.Y);
        UpdateDragLocations(drgevent.X, drgevent.Y);

        if((drgevent.KeyState & 8) != 0) // cntl
        {
          drgevent.Effect = DragDropEffects.Copy;
        }
        else if((drgevent.KeyState & 0x4) != 0) // shift
        {
          drgevent.Effect = DragDropEffects.Move;
          doCut = true;
        }

        List<SurveyObject> lMinimumSelection;
        List<STGNode> lMinimumSelectionNodes;
        // The check uses this tree's minimum selection, the same tree object as the source when
        // dragging inside one control.
        PrepareMinimumSelection(out lMinimumSelection, out lMinimumSelectionNodes);

        if(!mSurveyEngine.IsActionOK(mDragBefore ? eActionMode.DragBefore : eActionMode.DragAfter,
                                     doCut, lMinimumSelection))
        {
          drgevent.Effect = DragDropEffects.None;
          HideDragLeader();
        }
        else 
          ShowDragLeader(mDragBefore);
      }
    }

    /// <summary>
    /// A Move makes the source tree cut its selection and a Copy makes it copy it; this tree then
    /// pastes at the drop target set by UpdateDragLocations, before or after as mDragBefore says.
    /// Any other effect pastes nothing, and drag visuals are hidden in all cases.
    /// </summary>
    protected override void OnDragDrop (DragEventArgs drgevent)
    {
      bool dataPresent = drgevent.Data.GetDataPresent(typeof(TreeViewSurvey));
      base.OnDragDrop(drgevent);

      if(dataPresent)
      {
        TreeViewSurvey dragDropTree = (TreeViewSurvey)drgevent.Data.GetData(typeof(TreeViewSurvey));
        DragHelper.ImageList_DragLeave(this.Parent.Handle);
        bool doPaste = false;

        if (drgevent.Effect == DragDropEffects.Move)
        {
          dragDropTree.CutSelectedQuestions();
          doPaste = true;
        }
        else if (drgevent.Effect == DragDropEffects.Copy)
        {
          dragDropTree.CopySelectedQuestions();
          doPaste = true;
        }

        if(doPaste)
          PasteSelectedQuestions(mDragBefore ? eActionMode.DragBefore : eActionMode.DragAfter);
      }
      HideDrag();
    }

    #endregion

    #region Drag Leader

    /// <summary>
    /// Erases the marker by painting its last bounds white rather than invalidating the control.
    /// </summary>
    protected void HideDragLeader()
    {
      if(mDragLeaderVisible)
      {
        Graphics lGraph = CreateGraphics();
        lGraph.FillRectangle(Brushes.White, mLastDragLeaderBounds);
        mDragLeaderVisible = false;
        lGraph.Dispose();
      }
    }

    /// <summary>
    /// Redraws only when the marker is hidden, switches side or moves: erases the old rectangle,
    /// then paints the new one red for before and blue for after.
    /// </summary>
    protected void ShowDragLeader(bool inBefore)
    {


      if(((!mDragLeaderVisible) || (inBefore != mLastDragBefore)) || ((mLastDragLeaderBounds != mDragLeaderBounds)))
      {
        Graphics lGraph = CreateGraphics();
        if(mDragLeaderVisible)
          lGraph.FillRectangle(Brushes.White, mLastDragLeaderBounds);

        mLastDragLeaderBounds = mDragLeaderBounds;
        mLastDragBefore = inBefore;

        Brush lBrush = inBefore ? Brushes.IndianRed : Brushes.SteelBlue;
        lGraph.FillRectangle(lBrush, mDragLeaderBounds);
        mDragLeaderVisible = true;
        lGraph.Dispose();
      }
    }

    #endregion

    /// <summary>
    /// Loads the node's bitmap as the only drag image and starts the image-list drag with a hotspot
    /// offset from the node's top-left. Example: cursor at screen (300,220), node at (250,200),
    /// cursor height 32 gives x=50 and y=220-200-37=-17.
    /// </summary>
    protected void SetDragImg(STGNode inNode)
    {
      System.Drawing.Bitmap tempBitmap = inNode.GetDragImg();
      mDragImgList.Images.Clear();
      mDragImgList.ImageSize = tempBitmap.Size;
      mDragImgList.Images.Add(tempBitmap);

      Point screenPoint = mDragLocation;
      Point treeNodeLocation = PointToScreen(inNode.Bounds.Location);
      int offSet = 0;
      int x = screenPoint.X - (treeNodeLocation.X - offSet);
      int y = screenPoint.Y - treeNodeLocation.Y - (Cursor.Current.Size.Height + 5);
      DragHelper.ImageList_BeginDrag(mDragImgList.Handle, 0, x, y);
      Parent.Refresh(); // Shouldnt be refreshed, but it is needed (e.g. when located under tab control)
    }

    /// <summary>
    /// Converts the screen point to tree and parent coordinates, moves the drag image, then picks
    /// the drop target, the before/after side and the marker rectangle, and sends the target to the
    /// engine.
    /// </summary>
    protected void UpdateDragLocations(int inScreenX, int inScreenY)
    {
      Point lTreeViewDragLocation = PointToClient(new Point(inScreenX,inScreenY));
      Point lParentDragLocation = Parent.PointToClient(new Point(inScreenX, inScreenY));

      DragHelper.ImageList_DragMove(lParentDragLocation.X, lParentDragLocation.Y+Top); // VERY IMPORTANT, without it we get ugly draging, also it has to be run here and not somewhere else

      Rectangle myBounds = Bounds;
      lTreeViewDragLocation.X = myBounds.Left + 5;  // Important, ignore the X part of a screen drag location, ALWAYS use the trees aligned X value.

      TreeNode lTargetNode = mSurveyNode;

      // Below the bottom-most node: drop after the last descendant, the deepest LastNode.
      if(lTreeViewDragLocation.Y >= GetLastNode(mSurveyNode).Bounds.Bottom)
      {
        lTargetNode = GetLastNode(mSurveyNode);
        mDragLeaderBounds.Y = GetLastNode(mSurveyNode).Bounds.Bottom;
        mDragBefore = false;
      }
      else if(lTreeViewDragLocation.Y <= mSurveyNode.FirstNode.Bounds.Top)
      {
        // Above the root chapter: the target becomes the root chapter and the drop goes after it,
        // since nothing may precede the root.
        lTargetNode = mRootChapterNode;
        mDragLeaderBounds.Y = mSurveyNode.FirstNode.Bounds.Bottom;
        mDragBefore = false;
      }
      else
      {
        lTargetNode = GetNodeAt(lTreeViewDragLocation);
        if(lTargetNode != null)
        {
          Rectangle lNodeBounds = lTargetNode.Bounds;
          // Upper half of a node means before and lower half means after. Example: node Top 100,
          // Bottom 116; Y=105 gives 5<11, before at Y=100; Y=110 gives 10<6 false, after at Y=116.
          // The root chapter is always switched to after.
          if((lTreeViewDragLocation.Y - lNodeBounds.Top) < (lNodeBounds.Bottom - lTreeViewDragLocation.Y))
          {
            mDragLeaderBounds.Y = lNodeBounds.Top;
            mDragBefore = true;
            if(lTargetNode is ChapterNode && ((Chapter)((ChapterNode)lTargetNode).STGObject).IsRoot)
            {
              mDragBefore = false;
              mDragLeaderBounds.Y = lNodeBounds.Bottom;
            }
          }
          else
          {
            mDragBefore = false;
            mDragLeaderBounds.Y = lNodeBounds.Bottom;
          }
        }
      }


      // When no node is under the point, nothing is updated and the previous target and marker
      // stay.
      if(lTargetNode != null)
      {
      Rectangle lBounds = lTargetNode.Bounds;
      mDragLeaderBounds.X = lBounds.Left;
      mDragLeaderBounds.Width = lBounds.Width;

      // Questions are passed to the engine by mIdx and chapters by object; any other node maps to
      // the root chapter.
      if(lTargetNode is QuestionNode)
        mSurveyEngine.SetDropTarget(((QuestionNode)lTargetNode).Question.mIdx);
      else if(lTargetNode is ChapterNode)
        mSurveyEngine.SetDropTarget(((ChapterNode)lTargetNode).Chapter);
      else if(lTargetNode is SurveyNode)
        mSurveyEngine.SetDropTarget(mRootChapterNode.Chapter);
      else
          mSurveyEngine.SetDropTarget(mRootChapterNode.Chapter);
      }
    }

    /// <summary>
    /// Works only with exactly one selected node; moves to the next or previous visible node by
    /// asking the engine to go there rather than setting SelectedNode. The survey node is a target
    /// only if inAllowSurvey is set, and other node types are ignored.
    /// </summary>
    public void SelectNextNode(bool inAllowSurvey, bool inFwd)
    {
      if(mSelectedNodes != null && mSelectedNodes.Count == 1)
      {
        TreeNode lNode = mSelectedNodes[0];
        lNode = inFwd ? lNode.NextVisibleNode : lNode.PrevVisibleNode;

        if(lNode != null)
        {
        if(lNode is QuestionNode)
            mSurveyEngine.GotoQuestion(((QuestionNode)lNode).Question);
        else if(lNode is ChapterNode)
          mSurveyEngine.GotoChapter(((ChapterNode)lNode).Chapter);
        else if(lNode is SurveyNode)
        {
          if(inAllowSurvey)
            mSurveyEngine.GotoSurvey();
        }
      }
    }
    }

    /// <summary>
    /// Follows LastNode down to the deepest last descendant; returns null when inNode has no
    /// children. Example: survey, root chapter [Q1, Ch2 [Q3]] gives Q3, because chapters follow
    /// questions.
    /// </summary>
    protected TreeNode GetLastNode(TreeNode inNode)
    {
      TreeNode lLastNode = null;

      while(inNode.Nodes.Count > 0)
        lLastNode = inNode = inNode.LastNode;

      return lLastNode;
    }

    /// <summary>
    /// Enters the image-list drag in parent client coordinates and marks the marker as not painted,
    /// so the next ShowDragLeader draws it fresh.
    /// </summary>
    protected void ShowDrag()
    {
      Point lScreenPoint = mDragLocation;
      Point lClientPoint = Parent.PointToClient(lScreenPoint);

      DragHelper.ImageList_DragEnter(Parent.Handle, lClientPoint.X, lClientPoint.Y);
      mDragLeaderVisible = false;
    }

    protected void HideDrag()
    {
      DragHelper.ImageList_DragLeave(this.Parent.Handle);
      HideDragLeader();
    }


    #endregion

    #region Cut, Copy, and Paste

    protected void CutSelectedQuestions()
    {
      List<SurveyObject> lMinimumSelection;
      List<STGNode> lMinimumSelectionNodes;

      // Only the minimum selection goes to the clipboard; with an empty selection nothing changes,
      // and earlier cut marks stay.
      PrepareMinimumSelection(out lMinimumSelection, out lMinimumSelectionNodes);

      if (lMinimumSelection.Count > 0)
      {
        mSurveyEngine.SurveyClipBoard.CutItems(lMinimumSelection, mSurveyEngine);
        CuttedNodes = lMinimumSelectionNodes;
      }
    }

    protected void CopySelectedQuestions()
    {
      List<SurveyObject> lMinimumSelection;
      List<STGNode> lMinimumSelectionNodes;

      PrepareMinimumSelection(out lMinimumSelection, out lMinimumSelectionNodes);

      if(lMinimumSelection.Count > 0)
      {
        // A copy replaces any pending cut, so the earlier cut nodes are un-marked first.
        CuttedNodes = null;
        mSurveyEngine.SurveyClipBoard.CopyItems(lMinimumSelection, mSurveyEngine);
      }

    }

    // Used for cut and copy
    protected void PasteSelectedQuestions(eActionMode inActionMode)
    {
      // Cut marks are cleared before pasting; the engine's PasteItems does the change, and this
      // method adds no nodes itself.
      CuttedNodes = null;

      BeginUpdate();

      if(!mSurveyEngine.PasteItems(inActionMode))
        MessageBeep(unchecked((uint)(~0)));

      EndUpdate();

      Focus();
    }

    /// <summary>
    /// Shared click handler, dispatched on sender; every action first needs SureToDoActions to
    /// pass.
    /// </summary>
    private void cmMit_Click(object sender, System.EventArgs e)
    {
      if(SureToDoActions())
      {
        if(sender == mitCut)
          CutSelectedQuestions();
        else if(sender == mitCopy)
          CopySelectedQuestions();
        else if(sender == mitPaste)
          PasteSelectedQuestions(eActionMode.Paste);
        else if(sender == mitDelete)
          DeleteSelectedItems();
        else if(sender == mitResetQues)
        {
          // Uses the cached mCurrQuesNode rather than SelectedNode and only raises
          // ClearingQuestion.
          if(mCurrQuesNode != null)
          {
          OnClearQuestion();
          }
        }
        else if(sender == mitAddSubChapter)
        {
          // Acts only when a chapter is selected; where the new chapter goes is left to the
          // engine's AddNewChapter.
          if(SelectedNode is ChapterNode)
          {
            mSurveyEngine.AddNewChapter(true);
          }
        }
        else if(sender == mitMakeIntoScore)
        {
          ChapterNode lChapterNode = SelectedNode as ChapterNode;
          if(lChapterNode != null)
            mSurveyEngine.MakeIntoScore(lChapterNode.Chapter);
        }
        else if (sender == mitCollapseAll)
        {
          ChapterNode lChapterNode = SelectedNode as ChapterNode;
          if (lChapterNode != null)
            CollapseAllChapter(lChapterNode);
        }
        else if (sender == mitExpandAll)
        {
          ChapterNode lChapterNode = SelectedNode as ChapterNode;
          if (lChapterNode != null)
            ExpandAllChapter(lChapterNode);
        }
      }
    }

    /// <summary>
    /// Shows a message and returns false unless the engine's default language is set; the context
    /// menu also hides its items in that state.
    /// </summary>
    private bool SureToDoActions()
    {
      bool RetVal = true;
      if(!mSurveyEngine.IsDefaultLanguageSet())
      {
        MessageBox.Show("Please set the language to Default before doing any actions on the survey", "SurveyToGo");
        RetVal = false;
      }
      return RetVal;
    }

    /// <summary>
    /// Recomputes item visibility each time the menu opens, so it follows the node that was
    /// right-clicked.
    /// </summary>
    private void cmQuesOps_Opening(object sender, EventArgs e)
    {
      // First every item is hidden for the survey, end and root chapter nodes or without the
      // default language, and shown otherwise. The per-type rules below then override it, so the
      // root chapter still gets the chapter-only items while Cut, Copy, Paste and Delete stay
      // hidden.
      foreach(System.Windows.Forms.ToolStripItem lMitItem in cmQuesOps.Items)
        lMitItem.Visible = ((SelectedNode != mSurveyNode) && 
                            (SelectedNode != mSurveyEndNode) && 
                            (SelectedNode != mRootChapterNode) &&
                            mSurveyEngine.IsDefaultLanguageSet());
      mitDebug.Visible = false;

      if(mSurveyEngine.IsDefaultLanguageSet())
      {
      QuestionNode lQuestionNode = SelectedNode as QuestionNode;
      SurveyNode   lSurveyNode   = SelectedNode as SurveyNode;
      ChapterNode  lChapterNode  = SelectedNode as ChapterNode;


        mitResetQues.Visible               = (lQuestionNode != null);
        mitAddSubChapter.Visible           = (lChapterNode != null);
        mitMakeIntoScore.Visible           = (lChapterNode != null);
        mitCopyAttribsFromQuestion.Visible = (lQuestionNode != null);

        mitEditQuestionProps.Visible           = ((lChapterNode != null) || (lSurveyNode != null));
        mitEditQuestionsReportProps.Visible = (lChapterNode != null || lQuestionNode != null);

        mitMakeAnswersScale.Visible = (lQuestionNode != null) && (lQuestionNode.Question.IsAnswersQuestion);
        // Shown for any answers question but enabled only for a one-node selection whose question
        // has no scale yet, ScaleID == -1.
        mitMakeAnswersScale.Enabled = (SelectedNodes.Count == 1) && ((lQuestionNode != null) && (lQuestionNode.Question.ScaleID == -1)); 

        // The split and Copy ID items appear only while Ctrl and Shift are both held as the menu
        // opens.
        mitSplitMultitopic.Visible = (lQuestionNode != null) 
                                      && (lQuestionNode.Question.QuestionType == eQuestionType.eqtMultiTopics)
                                      && ((ModifierKeys & Keys.Shift) != 0 && (ModifierKeys & Keys.Control) != 0);

        mitCopyID.Visible = (lQuestionNode != null) && ((ModifierKeys & Keys.Shift) != 0 && (ModifierKeys & Keys.Control) != 0);

        bool IsTopics = (lQuestionNode != null) && (lQuestionNode.Question.IsTopicsQuestion);
        // Topics questions qualify for the topics scale except the multi-topics type.
        IsTopics = IsTopics && (lQuestionNode != null) && (lQuestionNode.Question.QuestionType != eQuestionType.eqtMultiTopics);
        mitMakeTopicsScale.Visible = IsTopics;

        mitStartEmuFromQuestion.Visible = (lQuestionNode != null); 

        mitMakeTopicsScale.Enabled = (SelectedNodes.Count == 1) && ((lQuestionNode != null) && (lQuestionNode.Question.TopicScaleID == -1)); 

        mitPaste.Enabled = !mSurveyEngine.SurveyClipBoard.IsEmpty;

        mitChapterLineSeparetor.Visible = (lChapterNode != null);
        mitExpandAll.Visible = (lChapterNode != null);
        mitCollapseAll.Visible = (lChapterNode != null);
      }
    }
    #endregion

    #region Forwarded SurveyEngine Events

    /// <summary>
    /// Refreshes the selected node if it is a chapter, whichever chapter actually changed.
    /// </summary>
    void mSurveyEngine_ChapterDataChanged(Chapter inChapter)
    {
      if(SelectedNode is ChapterNode)
      {
        ((ChapterNode)SelectedNode).UpdateNode();
      }
    }

    /// <summary>
    /// Caps the shown text at 80 characters: longer text becomes its first 77 characters plus
    /// "...", so 100 characters become 77+3=80.
    /// </summary>
    void mSurveyEngine_QuestionDataChanged(Question inQuestion)
    {
      // if the current selected item is a question we need to check for question text changes
      // if the text changes we must reflect the change in the navigator
      string lUpdatedText = inQuestion.mText;
      if(lUpdatedText.Length > 80)
      {
        lUpdatedText = lUpdatedText.Substring(0,77);
        lUpdatedText += "...";
      }

      // The node showing the changed question is refreshed.
      QuestionNode lChangedNode = GetQuesNode(inQuestion, mSurveyNode);
      // Searches the whole tree by reference and writes QuesDesc only when the text really
      // differs.
      if(lChangedNode != null && lChangedNode.QuesDesc != lUpdatedText)
          lChangedNode.QuesDesc = lUpdatedText;
    }

    /// <summary>
    /// Builds a node for the new question and inserts it among its chapter's question nodes in mIdx
    /// order.
    /// </summary>
    void mSurveyEngine_QuestionAdded(Question inQuestion)
    {
      // We need to add a new node
      QuestionNode NewQuesNode = new QuestionNode(inQuestion);

      // Insert the new node (in mIdx order)
      AddNewQuestionNode(NewQuesNode);
    }

    /// <summary>
    /// Finds the parent chapter node by ChapterID, then the child whose Question is the same object
    /// with the same mIdx. If either is missing, nothing happens; otherwise the node is removed,
    /// dropped from the selection and the tree refreshed.
    /// </summary>
    void mSurveyEngine_QuestionRemoved(Question inQuestion)
    {
      // We need to find and remove the node
      ChapterNode lParentChapterNode = GetChapterNodeByID(inQuestion.ChapterID, mRootChapterNode);
      QuestionNode lQuestionNode = null;
      if(lParentChapterNode != null)
      {
        foreach(STGNode sTGNode in lParentChapterNode.Nodes)
        {
          if(sTGNode is QuestionNode && ((QuestionNode)sTGNode).Question == inQuestion && 
            ((QuestionNode)sTGNode).Question.mIdx == inQuestion.mIdx)
          {
            lQuestionNode = (QuestionNode)sTGNode;
            break;
          }
        }
      
        if(lQuestionNode != null)
        {
            lParentChapterNode.Nodes.Remove(lQuestionNode);
            SelectedNodes.Remove(lQuestionNode);
            RemovePaintFromNodes(lQuestionNode);   
            UpdateAll();
          }
        }
      }

    void mSurveyEngine_QuestionMoved(Question inQuestion)
    {
      // A move rebuilds every node, then reselects the moved question with notification off, so
      // the engine is not sent a Goto for its own change.
      Rebuild(false);

      mSendAfterSelect = false;
      SelectedNode = GetQuesNode(inQuestion, mSurveyNode);
      mCurrQuesNode = (QuestionNode)SelectedNode;
      mSendAfterSelect = true;
    }

    /// <summary>
    /// Only the changed question's node refreshes its text and icon; nothing happens if it is not
    /// in the tree.
    /// </summary>
    void mSurveyEngine_QuestionTypeChanged(Question inQuestion)
    {
      QuestionNode lQuesNode = GetQuesNode(inQuestion, mSurveyNode);
      if(lQuesNode != null)
        lQuesNode.UpdateNode();
    }

    /// <summary>
    /// Keeps the tree's selection in step with the engine's current item.
    /// </summary>
    void mSurveyEngine_SelectedItemChanged(object sender, System.EventArgs e)
    {
      SelectCurrSurveyItem();
    }

    void mSurveyEngine_SurveyLoaded(object sender, EventArgs e)
    {
      // Rebuilds and selects the survey node, which also sends GotoSurvey to the engine.
      Rebuild(true);
    }

    /// <summary>
    /// Saving and sealing only affect how the survey node looks, so only it is refreshed.
    /// </summary>
    void mSurveyEngine_SurveySaved(object sender, EventArgs e)
    {
      mSurveyNode.UpdateNode();
    }

    void mSurveyEngine_SealedChanged(object sender, EventArgs e)
    {
      mSurveyNode.UpdateNode();
    }

    /// <summary>
    /// The new chapter node is inserted in Idx order and filled with its questions and subchapters.
    /// </summary>
    void mSurveyEngine_ChapterAdded(Chapter inChapter)
    {
      ChapterNode lNewChapterNode = new ChapterNode(inChapter);
      AddNewChapterNode(lNewChapterNode);
    }

    void mSurveyEngine_ChapterMoved(Chapter inChapter)
    {
      // After the rebuild the moved chapter's parent node is selected, not the chapter itself,
      // with notification off.
      Rebuild(false);
      mSendAfterSelect = false;
      SelectedNode = GetChapterNodeByID(inChapter.Parent.ID, mRootChapterNode);
      mSendAfterSelect = true;
    }


    void mSurveyEngine_ChapterRemoved(Chapter inChapter)
    {
      // Looks up the parent node by the parent chapter's ID, then matches the child by reference;
      // nothing changes if either is missing.
      ChapterNode lParentChapterNode = GetChapterNodeByID(inChapter.Parent.ID, mRootChapterNode);
      ChapterNode lChapterNode = null;
      if(lParentChapterNode != null)
      {
        foreach(STGNode sTGNode in lParentChapterNode.Nodes)
        {
          if(sTGNode is ChapterNode && ((ChapterNode)sTGNode).Chapter == inChapter)
          {
            lChapterNode = (ChapterNode)sTGNode;
            break;
          }
        }
      
        if(lChapterNode != null)
        {
          lParentChapterNode.Nodes.Remove(lChapterNode);
          SelectedNodes.Remove(lChapterNode);
          UpdateAll();
        }
      }
    }
    #endregion

    private void ExpandAllChapter(ChapterNode node)
    {
        node.ExpandAll();
    }

    /// <summary>
    /// Collapses this chapter and recurses into every subchapter, so they stay collapsed when the
    /// parent is expanded again.
    /// </summary>
    private void CollapseAllChapter(ChapterNode node)
    {
        node.Collapse();
        foreach (STGNode item in node.Nodes)
        {
            ChapterNode chapterNode = item as ChapterNode;
            if (chapterNode != null)
                CollapseAllChapter(chapterNode);
        }
    }

    #region Helpers
    /// <summary>
    /// Selects the node for the engine's SelectedItemType. Each assignment goes through
    /// OnAfterSelect, which calls the engine again unless mSendAfterSelect is false; an unknown
    /// type leaves the selection as it is.
    /// </summary>
    protected void SelectCurrSurveyItem()
    {
      switch(mSurveyEngine.SelectedItemType)
      {
        case eSelectedItemType.Survey:
          SelectedNode = mSurveyNode;
          break;
        case eSelectedItemType.SurveyEnd:
          SelectedNode = mSurveyEndNode;
          break;
        case eSelectedItemType.Chapter:
          SelectCurrChapter(mRootChapterNode);
          break;
        case eSelectedItemType.Question:
          SelectCurrQuestion(mRootChapterNode);
          break;
        default:
          return;
      }
    }

    /// <summary>
    /// Depth-first search by chapter ID from inChapterNode; returns true only from the call whose
    /// node matched, and a null CurrChapter selects nothing.
    /// </summary>
    protected bool SelectCurrChapter(ChapterNode inChapterNode)
    {
      bool result = false;
      Chapter CurrChapter = mSurveyEngine.CurrChapter;
      if(CurrChapter != null)
      {
        if(inChapterNode.Chapter.ID == CurrChapter.ID)
        {
          SelectedNode = inChapterNode;
          result = true;
        }
        else
        {
          foreach(STGNode node in inChapterNode.Nodes)
          {
            if(node is ChapterNode)
            {
              if(SelectCurrChapter((ChapterNode)node))
                break;
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Depth-first search for the engine's current question by ID. When the question belongs to
    /// this chapter, subchapters are skipped. Any child that is not a chapter is cast to
    /// QuestionNode.
    /// </summary>
    protected bool SelectCurrQuestion(ChapterNode inChapterNode)
    {
      Question CurrQuestion = mSurveyEngine.CurrQuestion;
      bool found = false;

      if(CurrQuestion != null)
      {
        foreach(STGNode node in inChapterNode.Nodes)
        {
          if(node is ChapterNode)
          {
            if(CurrQuestion.ChapterID == inChapterNode.Chapter.ID)
              continue;
            
            if(SelectCurrQuestion((ChapterNode)node))
              break;
          }
          else if(((QuestionNode)node).Question.ID == CurrQuestion.ID)
          {
            SelectedNode = node;
            found = true;
            break;
          }
        }
      }
      return found;
    }

    /// <summary>
    /// Builds two parallel lists in selection order, nodes and their survey objects. The survey,
    /// end and root chapter nodes are dropped, as is any node with a selected ancestor, since
    /// acting on the ancestor already covers it. Example: {Ch2, Q3 in Ch2, Q1} gives [Ch2, Q1].
    /// </summary>
    protected void PrepareMinimumSelection(out List<SurveyObject> outMinimumSelection, out List<STGNode> outMinimumSelectionNodes)
    {
      outMinimumSelection = new List<SurveyObject>();
      outMinimumSelectionNodes = new List<STGNode>();

      outMinimumSelection.Clear(); 
      outMinimumSelectionNodes.Clear(); 

      
      foreach(STGNode lNode in SelectedNodes)
      {
          if(lNode != mSurveyNode && lNode != mSurveyEndNode && lNode != mRootChapterNode && !IsParentSelected(lNode))
        {
          outMinimumSelectionNodes.Add(lNode);
          outMinimumSelection.Add(lNode.STGObject as SurveyObject);
        }
      }
    }

    /// <summary>
    /// Walks every ancestor up to the top, checking each against the selection list.
    /// </summary>
    protected bool IsParentSelected(TreeNode inNode)
    {
      bool lRetVal = false;
      for(TreeNode lParent = inNode.Parent; lParent != null; lParent = lParent.Parent)
      {
        if(IsSelected(lParent))
        {
          lRetVal = true;
          break;
        }
      }

      return lRetVal;
    }

    /// <summary>
    /// Linear search by reference through mSelectedNodes.
    /// </summary>
    protected bool IsSelected(TreeNode inNode)
    {
      bool lRetVal = false;
      foreach(TreeNode lNode in mSelectedNodes)
      {
        if(lNode == inNode)
        {
          lRetVal = true;
          break;
        }
      }

      return lRetVal;
    }

    /// <summary>
    /// Nothing happens for an empty selection or when a DeletingItems handler cancels. Otherwise
    /// the engine removes the minimum selection's objects and their nodes are removed from the tree
    /// right away, under one BeginUpdate/EndUpdate.
    /// </summary>
    public void DeleteSelectedItems()
    {
      if(SelectedNodes.Count > 0)
      {
        CancelEventArgs lCancelArgs = new CancelEventArgs();
        OnDeletingItems(lCancelArgs);
        if(!lCancelArgs.Cancel)
        {
          List<SurveyObject> lMinimumSelection;
          List<STGNode> lMinimumSelectionNodes;
          PrepareMinimumSelection(out lMinimumSelection, out lMinimumSelectionNodes);
          BeginUpdate();
          mSurveyEngine.RemoveItems(lMinimumSelection.ToArray());
          foreach(STGNode lNode in lMinimumSelectionNodes)
            lNode.Remove();
          UpdateAll();
          EndUpdate();
        }
      }
    }

    protected void AddNewChapterNode(ChapterNode inNewChapterNode)
    {
      // The parent is found from the chapter's Parent.ID.
      AddNewChapterNode(inNewChapterNode, null);     // This is to create a new Chapter node
    }

    protected void AddNewChapterNode(ChapterNode inNewChapterNode, ChapterNode inParentChapter)
    {
      // Insert the new node (in mIdx order)
      if(inParentChapter == null)
        inParentChapter = GetChapterNodeByID(inNewChapterNode.Chapter.Parent.ID, mRootChapterNode);
      // The insert index skips every question node, then every chapter with a smaller Idx.
      // Example: [Q1, Q2, ChA Idx0, ChB Idx2] with new Idx1 gives 2, then 3 after ChA, then stops
      // at ChB, so it is inserted at 3.
      int lCurrIndx = 0;
      foreach(STGNode lNode in inParentChapter.Nodes)
      {
        if(lNode is QuestionNode)
        {
          lCurrIndx++;
          continue;
        }

        ChapterNode lCurrChapter = (ChapterNode)lNode;
        if(inNewChapterNode.Chapter.Idx <= lCurrChapter.Chapter.Idx)
          break;
        else
          lCurrIndx++;
      }

      inParentChapter.Nodes.Insert(lCurrIndx, inNewChapterNode);

      // Fills the new node with its questions, then its subchapters recursively, through the same
      // ordered inserts.
      foreach(Question lQues in inNewChapterNode.Chapter.Questions)
      {
        QuestionNode lNewQuesNode = new QuestionNode(lQues);
        AddNewQuestionNode(lNewQuesNode, inNewChapterNode);
      }

      foreach(Chapter lChapter in inNewChapterNode.Chapter.Chapters)
      {
        ChapterNode lNewChapNode = new ChapterNode(lChapter);
        AddNewChapterNode(lNewChapNode, inNewChapterNode);
      }

      UpdateAll();
    }

    protected void AddNewQuestionNode(QuestionNode inNewQuesNode)
    {
      AddNewQuestionNode(inNewQuesNode, null);
    }

    protected void AddNewQuestionNode(QuestionNode inNewQuesNode, ChapterNode inParentChapter)
    {
      // Insert the new node (in mIdx order)
      if(inParentChapter == null)
        inParentChapter = GetChapterNodeByID(inNewQuesNode.Question.ChapterID, mRootChapterNode);
      // Counts leading question nodes with a smaller mIdx and stops at the first chapter node, so
      // questions stay ahead of chapters. Example: [Q mIdx4, Q mIdx7, Ch] with new mIdx5 inserts
      // at 1.
      int lCurrIndx = 0;
      foreach(STGNode lNode in inParentChapter.Nodes)
      {
        if(!(lNode is QuestionNode))
          break;

        QuestionNode lCurrQues = (QuestionNode)lNode;
        if(inNewQuesNode.Question.mIdx <= lCurrQues.Question.mIdx)
          break;
        else
          lCurrIndx++;
      }

      inParentChapter.Nodes.Insert(lCurrIndx, inNewQuesNode);
      UpdateAll();
    }

    /// <summary>
    /// Pre-order search by chapter ID from inChapterNode, skipping question nodes; returns null
    /// when no chapter matches.
    /// </summary>
    protected ChapterNode GetChapterNodeByID(int inChapterID, ChapterNode inChapterNode)
    {
      if(inChapterNode.Chapter.ID == inChapterID)
        return inChapterNode;

      foreach(STGNode lNode in inChapterNode.Nodes)
      {
        if(!(lNode is ChapterNode))
          continue;

        ChapterNode lChapNode = GetChapterNodeByID(inChapterID, (ChapterNode)lNode);
        if(lChapNode != null)
          return lChapNode;
      }
      return null;
    }

    /// <summary>
    /// Pre-order search over every node for the one holding this exact Question object; returns
    /// null if none does.
    /// </summary>
    protected QuestionNode GetQuesNode(Question inQuestion, STGNode inNode)
    {
      if(inNode is QuestionNode && ((QuestionNode)(inNode)).Question == inQuestion)
        return (QuestionNode)inNode;

      foreach(STGNode lNode in inNode.Nodes)
      {
        QuestionNode lQuesNode = GetQuesNode(inQuestion, lNode);
        if(lQuesNode != null)
          return lQuesNode;
      }
      return null;
    }
    #endregion

  }


}
