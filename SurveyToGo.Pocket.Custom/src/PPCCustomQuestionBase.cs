using System;
using System.Windows.Forms;
using SurveyToGo.ExecuteEngines;

namespace SurveyToGo.Pocket.Custom
{
	public enum eRunningPlatform
	{
		PPC,
		PPC_EMU,
		PC,
		PC_EMU
	}

	/// <summary>
	/// Base for custom questions. BaseInit must run before any member that reads the engine
	/// question, or those members throw NullReferenceException.
	/// </summary>
	public abstract class PPCCustomQuestionBase
	{
		private Panel mAnswerPanel;
		private ExecuteQuestion mExeQuestion;
		protected Boolean mRendered = false;

		public PPCCustomQuestionBase()
		{ }

		public void BaseInit(ExecuteQuestion inQuestion)
		{
			this.mExeQuestion = inQuestion;
		}
				
		public SurveyToGo.UserLogic.Interfaces.IUserAccessiable UserLogic
		{
			get
			{
				return this.mExeQuestion.Engine.UserAccesiableUserLogic;
			}
		}

		public int CurrQues
		{
			get
			{
				// Converts the engine's zero-based index to a one-based number, so index 0 gives
				// 1.
				return this.mExeQuestion.mIdx + 1;
			}
		}

		public ExecuteQuestion Question
		{
			get
			{
				return this.mExeQuestion;
			}
		}

		public Panel AnswerPanel
		{
				get
				{
						return this.mAnswerPanel;
				}
		}

		protected bool InputPanelEnabled
		{
			get { return false; }
			set { }
		}

		protected eRunningPlatform Platform
		{
			get { return eRunningPlatform.PC_EMU; }
		}

		/// <summary>
		/// Detach runs while AnswerPanel is still set, so a subclass can remove what it added
		/// before the panel reference is dropped.
		/// </summary>
		public void BaseDetach()
		{
			this.Detach();
			this.mAnswerPanel = null;
			mRendered = false;
		}

		/// <summary>
		/// The panel is stored before Render so Render can add controls to AnswerPanel.
		/// </summary>
		public void BaseRender(Panel inAnswerPanel)
		{
			mAnswerPanel = inAnswerPanel;
			try
			{
				this.Render();
			}
			catch (Exception ) 
			{ }
			
			mRendered = true;
		}

		protected virtual void Init()
		{
		}

		protected abstract void Detach();
		protected abstract void Render();
		/// <summary>
		/// Return null if there is no error and the error message if there is an error
		/// </summary>
		/// <returns></returns>
		public abstract String GetErrorMessage();

		/// <summary>
		/// Returns true if the question was answered correctly
		/// </summary>
		/// <returns></returns>
		public abstract Boolean GetWasAnsweredCorrectly();

		/// <summary>
		/// Called on several occasions, 
		/// 1) to tell the question to save its answer into 
		///    the data collection structures
		/// 2) to save any data collection, that outside of 
		///    the scope of this syste. For instance the
		///    custom question might do some custom data
		///    collection.  Those should be saved whenever
		///    they navigated off of the question.
		/// </summary>
		public virtual void SaveAnswerValue(Boolean inICalled)
		{}

		/// <summary>
		/// -1 is the default when a subclass requests no particular height.
		/// </summary>
		public virtual int GetHeight()
		{
			return -1;
		}

		public event EventHandler AnswerChanged;

		protected void OnAnswerChanged()
		{
			// Checks for null because raising an event with no subscribers would throw.
			if (AnswerChanged != null)
			{
				AnswerChanged(this, EventArgs.Empty);
			}
		}

		protected int QuestionAnswerRequestedSize
		{
			get { return this.mExeQuestion.QuestionAnswerRequestedSize; } 
		}

		/// <summary>
		/// The question was asked how much real esate
		/// would you like given that the input panel is up.
		/// None means the same as if the SIP weren't up.
		/// </summary>
		protected int QuestionAnswerRequestedSizeWithSIP
		{
			get { return this.mExeQuestion.QuestionAnswerRequestedSizeWithSIP; }
		}
	}
}
