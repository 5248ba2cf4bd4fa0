using System;
using System.Windows.Forms;
using SurveyToGo.SurveyModel;
using SurveyToGo.SurveyProperties;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// One open survey in the main window: the survey's properties (the survey tree,
	/// TreeViewSurvey, is not built yet).
	/// </summary>
	public class MainFormControl : UserControl
	{
		private IDesignerContainer mContainer;
		private SurveyEngine mSurveyEngine;
		private SplitContainer splitMain;
		private SurveyPropertiesControl mSurveyProps;

		public MainFormControl(IDesignerContainer inContainer, SurveyEngine inSurveyEngine)
		{
			mContainer = inContainer;
			mSurveyEngine = inSurveyEngine;
			splitMain = new SplitContainer();
			splitMain.Dock = DockStyle.Fill;
			splitMain.SplitterDistance = 260;
			Controls.Add(splitMain);
			splitMain.Panel1Collapsed = true;
			ShowPCProps();
		}

		public SurveyEngine SurveyEngine
		{
			get { return mSurveyEngine; }
		}

		/// <summary>
		/// True when this survey's tab is the one shown in the main window.
		/// </summary>
		public bool IsActiveSurvey
		{
			get { return mContainer.IsActiveSurvey(mSurveyEngine.Survey.ID); }
		}

		/// <summary>
		/// Shows the survey's properties (where its PC client settings are edited).
		/// </summary>
		public void ShowPCProps()
		{
			if (null == mSurveyProps)
			{
				mSurveyProps = new SurveyPropertiesControl(mSurveyEngine);
				mSurveyProps.Dock = DockStyle.Fill;
			}
			splitMain.Panel2.Controls.Clear();
			splitMain.Panel2.Controls.Add(mSurveyProps);
		}
	}
}
