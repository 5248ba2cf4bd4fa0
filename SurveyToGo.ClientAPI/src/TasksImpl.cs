/*
 * Presents a set of tasks as an ITasks collection and wraps each raw Task in a TaskImpl only when
 * it is first asked for. The tasks come from the task management service by filter, from a
 * DataSet, from a Tasks object or from a ready TaskImpl array. InitImpl sizes the mTaskImpl cache
 * to the loaded count, and GetAt fills one slot at a time from mTasksLog. Repeated access to an
 * index therefore returns the same TaskImpl. Every public reader calls InitImpl before it touches
 * the cache.
 */
using System;
using System.Collections;
using System.Data;
using Lorbenix.GenericLib;
using SurveyToGo.ClientInterface.Misc ;
using SurveyToGo.ClientInterface ;
using SurveyToGo.ClientInterface.Tasks ;
using SurveyToGo.ClientInterface.Base ;
using SurveyToGo.Logic;
using SurveyToGo.WebServices.Services.TaskMng;

namespace SurveyToGo.ClientAPI
{
	internal class TasksImpl : BaseObject, ITasks
	{
		#region Ctor

		/// <summary>
		/// Rethrows both service failures and loading failures as STGAPIServerError, with the
		/// original exception kept as the inner exception.
		/// </summary>
		public TasksImpl (BaseObject inObj, TaskFilterWire inFilter)
			: base(inObj)
		{
            try
            {
			    DataSet dataSet = Provider.TaskMngService.GetTasks(inFilter);
			    mTasksLog = new Tasks();
			    mTasksLog.LoadFromDataSet (dataSet);
            }
            catch (Exception e)
            {
                 throw new STGAPIServerError ("While retrieving tasks", e);
            }
			mCreator = new TaskCreator();
			mCreator.SetBase (this);
		}

		public TasksImpl (BaseObject inObj, DataSet inDS)
			: base(inObj)
		{
            try
            {
			    mTasksLog = new Tasks();
			    mTasksLog.LoadFromDataSet (inDS);
            }
            catch (Exception e)
            {
                 throw new STGAPIServerError ("While loading tasks", e);
            }
			mCreator = new TaskCreator();
			mCreator.SetBase (this);
		}
		/// <summary>
		/// Here mTasksLog stays null; enumeration, the indexers and Count work from
		/// the given array.
		/// </summary>
		public TasksImpl (BaseObject inObj, TaskImpl [] inTasks) : base(inObj)
		{
			mTaskImpl = inTasks;
			mCreator = new TaskCreator();
			mCreator.SetBase (this);
		}
		public TasksImpl (BaseObject inObj, Tasks inTasks) : base(inObj)
		{
			mTasksLog = inTasks;
			mCreator = new TaskCreator();
			mCreator.SetBase (this);
		}
		#endregion // Ctor

		#region ITasks Members
		public ITask this[int idx]
		{
			get {InitImpl(); return GetAt (idx); }
		}
		public ITask this [string name]
		{
			get 
			{
				InitImpl();
				ITask retVal = null;
				int count = mTaskImpl.Length;
				// Stops at the first match, and names compare case-insensitively, so "survey"
				// finds "Survey". Returns null when no name matches.
				for (int i = 0; retVal == null && i < count; i++)
				{
					TaskImpl aTask = GetAt (i);
					if (string.Compare (aTask.Name, name, true) == 0)
					retVal = aTask;
				}
				return retVal;
			}
		}
		#endregion // ITasks Members

		#region ITasks cross interface Members
		public ITask GetTaskByID (int inID)
		{
			InitImpl();
			ITask retVal = null;
			int count = mTaskImpl.Length;
			// Returns the first task with the given ID, or null when none has it.
			for (int i = 0; retVal == null && i < count; i++)
			{
				TaskImpl aTask = GetAt (i);
				if (aTask.ID == inID)
					retVal = aTask;
			}
			return retVal;
		}
		#endregion //ITasks cross interface members

		#region ISTGEnumBase Members

		public bool IsSynchronized
		{
			get
            {
				return false;
            }
		}
		public int Count
		{
			get
			{
				InitImpl();
				return mTaskImpl.Length;
			}
		}
		public void CopyTo(Array array, int index)
		{
			throw new STGAPINotImplException();
		}
		public object SyncRoot
		{
			get
            {
				return null;
            }
		}

		public IEnumerator GetEnumerator()
		{
			InitImpl();
			// Without a Tasks source the array already holds every TaskImpl, so its own enumerator
			// is enough.
			if (mTasksLog == null)
			{
				return mTaskImpl.GetEnumerator();
			}
			return new ArrayEnum(mTasksLog, mTasksLog.Count, mCreator, mTaskImpl);
		}
		#endregion // ISTGEnumBase Members

		#region Protected
		/// <summary>
		/// Allocates the cache once, with all slots null; with 3 loaded tasks it is an array of 3.
		/// Needs mTasksLog when no array was given.
		/// </summary>
		protected void InitImpl()
		{
			if (mTaskImpl == null)
            {
				mTaskImpl =  new TaskImpl[mTasksLog.Count];
            }
		}
		/// <summary>
		/// For example, the first GetAt(1) wraps mTasksLog[1] and stores it, and later calls return
		/// that stored object. An index outside the cache throws from the array access.
		/// </summary>
		protected TaskImpl GetAt(int inIdx)
		{
			TaskImpl retVal;
			if ((retVal = mTaskImpl [inIdx]) == null)
            {
				retVal = mTaskImpl [inIdx] = new TaskImpl (this, mTasksLog [inIdx]);
            }
			return retVal;
		}
		#endregion // Protected

		#region INTERNAL

		Tasks mTasksLog;
		TaskImpl [] mTaskImpl;
		TaskCreator mCreator;
		#endregion // INTERNAL

	}

    internal class TaskCreator : ObjectCreatorBase
	{
		#region IObjectCreator Members
		/// <summary>
		/// Wraps a raw Task for ArrayEnum, using the BaseObject that each TasksImpl constructor
		/// passes in through SetBase.
		/// </summary>
		public override object Create(object inObject)
		{
			return new TaskImpl (mBaseObject, (Task)inObject);
		}
        #endregion // IObjectCreator Members
    }

}
