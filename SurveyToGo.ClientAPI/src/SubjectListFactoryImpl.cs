/*
 * Five factories create empty lists: plain subjects, e-mail subjects, anonymous subjects, store
 * subjects and tasks. They share one shape: the constructor hands a BaseObject to the base class,
 * and CreateEmptyList returns a new list built with the factory as its BaseObject. No factory
 * keeps a list or any other state of its own, so every call yields a separate, empty list.
 */
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base ;
using SurveyToGo.ClientInterface.Tasks ;
using SurveyToGo.ClientAPI ;


namespace SurveyToGo.ClientAPI
{
	#region class SubjectListFactoryImpl

	internal class SubjectListFactoryImpl : BaseObject, ISubjectListFactory
	{
		#region Ctor

		public SubjectListFactoryImpl(BaseObject inObj) : base(inObj)
		{
		}

		#endregion // Ctor
		#region IListFactory members
		public ISubjectList CreateEmptyList()
		{
			return new SubjectListImpl (this);
		}		

        #endregion // IListFactory members
	}
	#endregion // class SubjectListFactoryImpl

	#region class EMailSubjectListFactoryImpl

	/// <summary>
	/// Follows the same pattern as SubjectListFactoryImpl, but the list it returns holds e-mail
	/// subjects.
	/// </summary>
	internal class EMailSubjectListFactoryImpl : BaseObject, IEMailSubjectListFactory
	{
		#region Ctor

		public EMailSubjectListFactoryImpl(BaseObject inObj) : base(inObj)
		{
		}

		#endregion // Ctor

		#region IListFactory members
		public IEMailSubjectList CreateEmptyList()
		{
			return new EMailSubjectListImpl (this);
		}		

        #endregion // IListFactory members
	}
	#endregion // class EMailSubjectListFactoryImpl

    #region class AnonymousSubjectListFactoryImpl

    /// <summary>
    /// Returns lists of anonymous subjects and otherwise works like the factories above.
    /// </summary>
    internal class AnonymousSubjectListFactoryImpl : BaseObject, IAnonymousSubjectListFactory
    {
        #region Ctor

        public AnonymousSubjectListFactoryImpl(BaseObject inObj)
            : base(inObj)
        {
        }

        #endregion // Ctor

        #region IListFactory members
        public IAnonymousSubjectList CreateEmptyList()
        {
            return new AnonymousSubjectListImpl(this);
        }

        #endregion // IListFactory members
    }

    #endregion // class AnonymousSubjectListFactoryImpl

    #region class StoreSubjectListFactoryImpl

    /// <summary>
    /// Returns lists of store subjects and otherwise works like the factories above.
    /// </summary>
    internal class StoreSubjectListFactoryImpl : BaseObject, IStoreSubjectListFactory
    {
        #region Ctor

        public StoreSubjectListFactoryImpl(BaseObject inObj)
            : base(inObj)
        {
        }

        #endregion // Ctor
        #region IListFactory members
        public IStoreSubjectList CreateEmptyList()
        {
            return new StoreSubjectListImpl(this);
        }

        #endregion // IListFactory members
    }

    #endregion // class StoreSubjectListFactoryImpl


	#region class TaskListFactoryImpl
	/// <summary>
	/// Creates empty task lists, building each TaskListImpl with this factory as its BaseObject, as
	/// the subject factories do.
	/// </summary>
	internal class TaskListFactoryImpl : BaseObject, ITaskListFactory
	{
		#region Ctor

		public TaskListFactoryImpl (BaseObject inObj) : base(inObj)
		{
		}
		#endregion Ctor

		#region IListFactory Members
		public ITaskList CreateEmptyList ()
		{
			return new TaskListImpl(this);
		}
		#endregion //IListFactory Members
	}//TaskListFactoryImpl
	#endregion //TaskListFactoryImpl
}
