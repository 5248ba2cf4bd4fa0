/*
 * Shows a summary of the survey held by a survey engine: its name, the number of conducted
 * subjects, a subject list and placeholder labels over that list. Init connects the panel to the
 * engine's events. Results and load events rebuild the summary, a survey change only renames it,
 * and a selection change shows or hides the panel. The start button moves the engine to its first
 * question. SubjectItem builds one list row from a subject, showing its timestamp and a name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SurveyToGo;
using SurveyToGo.Storing;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder
{
  /// <summary>
  /// Summary description for SurveySummaryPanel.
  /// </summary>
  public class SurveySummaryPanel : System.Windows.Forms.UserControl
  {
    private System.Windows.Forms.Button buttonConduct;
    private System.Windows.Forms.Label labelSurvey;
    private System.Windows.Forms.PictureBox logoPictureBox;
    private System.Windows.Forms.Label labelResults;
    private System.Windows.Forms.PictureBox pictureBoxTopLabel;
    private System.Windows.Forms.Label label1;
    /// <summary>
    /// Set by Init; the handlers, RefreshSummary and the SurveyStore property all read it, so Init
    /// must run before any of them.
    /// </summary>
    protected SurveyToGo.SurveyModel.SurveyEngine mSurveyEngine;
    private System.Windows.Forms.Label lableListView;
    private System.Windows.Forms.ListView listViewSubjects;
    private System.Windows.Forms.ColumnHeader colHeadDate;
    private System.Windows.Forms.ColumnHeader colHeadSubject;
    private System.Windows.Forms.Label labelEmptyList;
    private System.Windows.Forms.Label labelUnAuthorized;
    private System.ComponentModel.Container components = null;

    protected int kMaxResultCountForList = 5;

    /// <summary> 
    /// Construction
    /// </summary>
    public SurveySummaryPanel()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    /// <summary>
    /// Stores the engine and subscribes to its events; each call adds another set of subscriptions.
    /// </summary>
    public void Init( SurveyEngine inSurveyEngine )
    {
      mSurveyEngine = inSurveyEngine;

      mSurveyEngine.ResultsChanged              += new EventHandler( mSurveyEngine_ResultsChanged );
      mSurveyEngine.SurveyLoaded                += new EventHandler( mSurveyEngine_SurveyLoaded );
      mSurveyEngine.SurveyChanged               += new EventHandler( mSurveyEngine_SurveyChanged );
      mSurveyEngine.SelectedItemChanged         += new EventHandler( mSurveyEngine_SelectedItemChanged );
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

    public ISurveyStoreSurvey SurveyStore
    {
      get
      {
        return mSurveyEngine.SurveyStore;
      }
    }

    public void InitLabels()
    {
      labelSurvey.Text          = "New Survey";
      labelResults.Text         = String.Format( "Conducted Surveys: {0}", "0" );
      listViewSubjects.Items.Clear();
      labelEmptyList.Visible    = true;
      labelUnAuthorized.Visible = false;
      // Both placeholder labels sit over the list view at the same height, and bringing them
      // forward in this order leaves the unauthorized label on top.
      labelEmptyList.BringToFront();
      labelUnAuthorized.BringToFront();
    }

    public string SurveyName
    {
      get
      {
        return labelSurvey.Text;
      }
      set
      {
        if( labelSurvey.Text != value )
        {
          labelSurvey.Text = value;
        }
      }
    }

    public void RefreshSummary()
    {
      // Labels are reset first, so a null store leaves the panel showing zero results and the
      // empty-list placeholder.
      InitLabels();
      SurveyName = mSurveyEngine.Survey.mName;

      ISurveyStoreSurvey lStore = SurveyStore;

      if( lStore != null )
      {
        labelResults.Text = String.Format( "Conducted Surveys: {0}", lStore.SubjectsCount );
        listViewSubjects.Items.Clear();

        // With subjects present, the placeholder text is blanked rather than hidden; for example,
        // a count of 3 shows "Conducted Surveys: 3" over a blank placeholder.
        if( lStore.SubjectsCount != 0 )
          labelEmptyList.Text = "";
      }
    }


    #region Windows Form Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SurveySummaryPanel));
      this.buttonConduct = new System.Windows.Forms.Button();
      this.labelSurvey = new System.Windows.Forms.Label();
      this.logoPictureBox = new System.Windows.Forms.PictureBox();
      this.labelResults = new System.Windows.Forms.Label();
      this.pictureBoxTopLabel = new System.Windows.Forms.PictureBox();
      this.label1 = new System.Windows.Forms.Label();
      this.lableListView = new System.Windows.Forms.Label();
      this.listViewSubjects = new System.Windows.Forms.ListView();
      this.colHeadDate = new System.Windows.Forms.ColumnHeader();
      this.colHeadSubject = new System.Windows.Forms.ColumnHeader();
      this.labelEmptyList = new System.Windows.Forms.Label();
      this.labelUnAuthorized = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // buttonConduct
      // 
      this.buttonConduct.BackColor = System.Drawing.SystemColors.Control;
      this.buttonConduct.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonConduct.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.buttonConduct.Location = new System.Drawing.Point(136, 100);
      this.buttonConduct.Name = "buttonConduct";
      this.buttonConduct.Size = new System.Drawing.Size(84, 28);
      this.buttonConduct.TabIndex = 6;
      this.buttonConduct.Text = "Start >>";
      this.buttonConduct.Click += new System.EventHandler(this.buttonConduct_Click);
      // 
      // labelSurvey
      // 
      this.labelSurvey.AutoSize = true;
      this.labelSurvey.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelSurvey.Location = new System.Drawing.Point(40, 32);
      this.labelSurvey.Name = "labelSurvey";
      this.labelSurvey.Size = new System.Drawing.Size(81, 18);
      this.labelSurvey.TabIndex = 7;
      this.labelSurvey.Text = "New Survey";
      this.labelSurvey.UseMnemonic = false;
      // 
      // logoPictureBox
      // 
      this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
      this.logoPictureBox.Location = new System.Drawing.Point(0, 0);
      this.logoPictureBox.Name = "logoPictureBox";
      this.logoPictureBox.Size = new System.Drawing.Size(241, 27);
      this.logoPictureBox.TabIndex = 8;
      this.logoPictureBox.TabStop = false;
      // 
      // labelResults
      // 
      this.labelResults.Font = new System.Drawing.Font("Arial", 9F);
      this.labelResults.Location = new System.Drawing.Point(40, 48);
      this.labelResults.Name = "labelResults";
      this.labelResults.Size = new System.Drawing.Size(176, 16);
      this.labelResults.TabIndex = 9;
      this.labelResults.Text = "Conducted Surveys: 0";
      // 
      // pictureBoxTopLabel
      // 
      this.pictureBoxTopLabel.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTopLabel.Image")));
      this.pictureBoxTopLabel.Location = new System.Drawing.Point(4, 32);
      this.pictureBoxTopLabel.Name = "pictureBoxTopLabel";
      this.pictureBoxTopLabel.Size = new System.Drawing.Size(32, 32);
      this.pictureBoxTopLabel.TabIndex = 10;
      this.pictureBoxTopLabel.TabStop = false;
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label1.ForeColor = System.Drawing.Color.Blue;
      this.label1.Location = new System.Drawing.Point(8, 80);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(156, 32);
      this.label1.TabIndex = 11;
      this.label1.Text = "To start conducting new surveys, click here:";
      // 
      // lableListView
      // 
      this.lableListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lableListView.Location = new System.Drawing.Point(0, 136);
      this.lableListView.Name = "lableListView";
      this.lableListView.Size = new System.Drawing.Size(112, 16);
      this.lableListView.TabIndex = 14;
      this.lableListView.Text = "Conducted Surveys:";
      // 
      // listViewSubjects
      // 
      this.listViewSubjects.BackColor = System.Drawing.Color.White;
      this.listViewSubjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.listViewSubjects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.colHeadDate,
																						this.colHeadSubject});
      this.listViewSubjects.Location = new System.Drawing.Point(0, 153);
      this.listViewSubjects.Name = "listViewSubjects";
      this.listViewSubjects.Size = new System.Drawing.Size(241, 114);
      this.listViewSubjects.TabIndex = 15;
      this.listViewSubjects.View = System.Windows.Forms.View.Details;
      // 
      // colHeadDate
      // 
      this.colHeadDate.Text = "Date";
      this.colHeadDate.Width = 143;
      // 
      // colHeadSubject
      // 
      this.colHeadSubject.Text = "Subject";
      this.colHeadSubject.Width = 97;
      // 
      // labelEmptyList
      // 
      this.labelEmptyList.AutoSize = true;
      this.labelEmptyList.Font = new System.Drawing.Font("Arial", 9F);
      this.labelEmptyList.Location = new System.Drawing.Point(40, 203);
      this.labelEmptyList.Name = "labelEmptyList";
      this.labelEmptyList.Size = new System.Drawing.Size(160, 17);
      this.labelEmptyList.TabIndex = 17;
      this.labelEmptyList.Text = "[ No surveys conducted yet ]";
      // 
      // labelUnAuthorized
      // 
      this.labelUnAuthorized.AutoSize = true;
      this.labelUnAuthorized.Font = new System.Drawing.Font("Arial", 9F);
      this.labelUnAuthorized.Location = new System.Drawing.Point(21, 203);
      this.labelUnAuthorized.Name = "labelUnAuthorized";
      this.labelUnAuthorized.Size = new System.Drawing.Size(198, 17);
      this.labelUnAuthorized.TabIndex = 0;
      this.labelUnAuthorized.Text = "[ Un-Authorized to view results list ]";
      // 
      // SurveySummaryPanel
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.labelUnAuthorized);
      this.Controls.Add(this.labelEmptyList);
      this.Controls.Add(this.lableListView);
      this.Controls.Add(this.listViewSubjects);
      this.Controls.Add(this.buttonConduct);
      this.Controls.Add(this.labelSurvey);
      this.Controls.Add(this.logoPictureBox);
      this.Controls.Add(this.labelResults);
      this.Controls.Add(this.pictureBoxTopLabel);
      this.Controls.Add(this.label1);
      this.Location = new System.Drawing.Point(40, 78);
      this.Name = "SurveySummaryPanel";
      this.Size = new System.Drawing.Size(241, 267);
      this.ResumeLayout(false);

    }
    #endregion

    private void buttonConduct_Click(object sender, System.EventArgs e)
    {
      // Starting a survey means moving the engine to its first question, index 0.
      mSurveyEngine.GotoQuestion( 0 );
    }

    private void mSurveyEngine_ResultsChanged(object sender, System.EventArgs e)
    {
      RefreshSummary();
    }

    private void mSurveyEngine_SurveyLoaded(object sender, System.EventArgs e)
    {
      RefreshSummary();
    }

    private void mSurveyEngine_SurveyChanged(object sender, System.EventArgs e)
    {
      SurveyName = mSurveyEngine.Survey.mName;
    }

    private void mSurveyEngine_SelectedItemChanged(object sender, System.EventArgs e)
    {
      // The panel is visible only while the survey itself is the selected item.
      Visible = mSurveyEngine.SelectedItemType == eSelectedItemType.Survey;
    }
  }

  public class SubjectItem : ListViewItem
  {
    public SubjectItem( Subject inSubject )
    {
      // Passing true for useUserOverride makes the timestamp follow the user's own regional
      // settings for the current culture.
      System.Globalization.CultureInfo lCultureInfo = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.LCID, true);
      this.Text = inSubject.mTimeStamp.ToString(lCultureInfo.DateTimeFormat);
      // A blank name falls back to the ID padded to at least two digits, so ID 7 gives "Subject
      // 07" and ID 123 gives "Subject 123".
      SubItems.Add( inSubject.mName != String.Empty ? inSubject.mName : "Subject " + string.Format( "{0:D2}", inSubject.ID ) );
      // Index 0 picks the first image in the owning list view's image list.
      ImageIndex = 0;

      // The subject is kept so that code holding the row can get it back through the Subject
      // property.
      mSubject = inSubject;
    }

    public Subject Subject
    {
      get
      {
        return mSubject;
      }
    }

    protected Subject mSubject;
  }
}
