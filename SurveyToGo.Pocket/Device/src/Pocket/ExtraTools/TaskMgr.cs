/*
 * Provides one shared task manager, created on the first read of Manager because the constructor
 * is private. As written, every query gives an empty answer: task lists and a subject's task are
 * null, counts are zero, HasUncompletedTasks is false, the batch info array is empty and the
 * subject ID is -1. The update and delete methods change nothing.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.Maps.Controls;
using SurveyToGo.Controls.Pocket;
using ResultsDAL;
using System.Collections.Generic;
using Microsoft.WindowsCE.Forms;
using System.Data;
using SurveyToGo.Errors;
using ResourceManager;
using SurveyToGo.WebServices.Services.Clients;

namespace SurveyToGo.Pocket.ExtraTools
{
	public class TaskMgr
	{
		#region Private data members
		static private TaskMgr sThis;
		#endregion
		
		#region Private methods
		private TaskMgr()
		{
		}
		#endregion

		#region Public properties
		static public TaskMgr Manager
		{
			get 
			{
				if (sThis == null)
				{
					sThis = new TaskMgr();
				}
				return sThis;
			}
		}

		public bool HasUncompletedTasks
		{
			get { return false; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Each GetTasks overload returns null, so callers must treat null as no tasks.
		/// </summary>
		public Tasks GetTasks(ResultsDAL.TaskFilter inTaskFilter)
		{
			return null;
		}

		public Tasks GetTasks(decimal inInstanceID)
		{
			return null;
		}

		public Tasks GetTasks(DateTime inUpToDate)
		{
			return null;
		}

		private bool IsTaskIsInUserTask(int inTaskID)
		{
			bool bRet = false;
			return bRet;
		}

		public int GetUserTaskCount(ResultsDAL.TaskFilter inFilter)
		{
			return 0;
		}

		public ItemVerInfo[] GetBatchInfos()
		{
			List<ItemVerInfo>	infos = new List<ItemVerInfo>();
			return infos.ToArray();
		}

		public void Update(System.Data.DataSet inPackageDS, ItemRemovingInfo[] inRemoveInfos)
		{
		}

		public void SubjectsDeleted(int[] inSubjects)
		{
		}

		public void SubjectCompletedTask(SurveyToGo.Logic.Task ioTask, int inSubjectID, bool inCompleted)
		{
		}

		public void UpdateTask(SurveyToGo.Logic.Task inTask)
		{
		}

		public void DeleteUserTasks(int[] inTaskIDs)
		{
		}

		public SurveyToGo.Logic.Task GetTaskForSubject(int inSubjectID)
		{
			SurveyToGo.Logic.Task theTask = null;
			return theTask;
		}

		/// <summary>
		/// A result of -1 means that no subject is linked to the task.
		/// </summary>
		public int GetSubjectIDForTask(SurveyToGo.Logic.Task inTask)
		{
			int iRet = -1;
			return iRet;
		}
		#endregion
	}
}
