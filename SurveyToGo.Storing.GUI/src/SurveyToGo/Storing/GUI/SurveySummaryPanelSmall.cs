/*
 * Small panel summarizing one survey. Assigning SurveyStore calls RefreshData, which first resets
 * every label through Init and then fills in the survey name and subject count from the store. A
 * null store leaves the reset defaults in place. The Start button raises the Start event, so the
 * host decides how conducting begins.
 */
using System;
using SurveyToGo.Logic;
using SurveyToGo.Storing;

namespace SurveyToGo.Storing.GUI
{
	public partial class SurveySummaryPanelSmall : System.Windows.Forms.UserControl
	{
		protected int kMaxResultCountForList;

		protected ISurveyStoreSurvey mSurveyStore;

		#region Constructor/Destructor

		public SurveySummaryPanelSmall()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Properties
		public ISurveyStoreSurvey SurveyStore
		{
			get { return mSurveyStore; } 
			// Every assignment, including null, refreshes the panel at once.
			set { mSurveyStore = value; RefreshData(); }
		} 

		#endregion

		#region Public Methods

		/// <summary>
		/// Restores the empty-state look; labelUnAuthorized is brought forward last, so it sits
		/// above labelEmptyList where the two overlap.
		/// </summary>
		public void Init()
		{
			labelSurvey.Text = "New Survey";
			labelResults.Text = String.Format("Conducted Surveys: {0}", 0);
			listViewSubjects.Items.Clear();

			labelEmptyList.Text = "[ No surveys conducted yet ]";
			labelEmptyList.Visible = true;
			labelUnAuthorized.Visible = false;
			labelEmptyList.BringToFront();
			labelUnAuthorized.BringToFront();
		}

		public string SurveyName
		{
			get { return labelSurvey.Text; }
			set { labelSurvey.Text = value; }
		}

		public void RefreshData()
		{
			Init();
			if (mSurveyStore != null)
			{
				labelSurvey.Text = mSurveyStore.Name;
				labelResults.Text = String.Format("Conducted Surveys: {0}", mSurveyStore.SubjectsCount);
				RefreshSubjectList();
			}
		}
		
		/// <summary>
		/// Clears the rows and, when the store reports subjects, blanks the empty-list placeholder
		/// text; with zero subjects the placeholder stays.
		/// </summary>
		public void RefreshSubjectList()
		{
			if (mSurveyStore != null)
			{
				listViewSubjects.Items.Clear();

				if (mSurveyStore.SubjectsCount != 0)
				{
					labelEmptyList.Text = "";
				}
			}
		}
		#endregion

		#region EventHandlers
		private System.EventHandler mStart;
		/// <summary>
		/// The synchronized accessors lock on the panel instance while handlers are added or
		/// removed.
		/// </summary>
		public event System.EventHandler Start
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mStart += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mStart -= value; }
		}

		private void buttonConduct_Click(object sender, System.EventArgs e)
		{
			// Nothing happens when no handler is subscribed; the panel itself is passed as the
			// sender.
			if (mStart != null) mStart(this, System.EventArgs.Empty);
		}
		
		#endregion
	}
}
