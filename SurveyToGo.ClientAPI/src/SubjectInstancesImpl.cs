/*
 * Read-only, indexed collection of subject executes on EnumBaseImpl. The public constructors fix
 * at most one context, an instance or a subject, and pass it with the ExecuteInfo records to the
 * private constructor. That constructor stores the context before InitBase. SubjectInstanceCreator
 * then gives the same context to every SubjectInstanceImpl it builds from a record; the context
 * not supplied reaches it as null.
 */
using System;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.WebServices.Services.Assigner;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Subject executes; all of one instance or all of one subject when that one is given.
	/// </summary>
	internal class SubjectInstancesImpl : EnumBaseImpl, ISubjectInstances
	{
		private IInstance	mInstance;
		private ISubject	mSubject;

		public SubjectInstancesImpl(BaseObject inObj, ExecuteInfo[] inExecutes)
			: this(inObj, inExecutes, null, null)
		{
		}

		public SubjectInstancesImpl(BaseObject inObj, ExecuteInfo[] inExecutes, IInstance inInstance)
			: this(inObj, inExecutes, inInstance, null)
		{
		}

		public SubjectInstancesImpl(BaseObject inObj, ExecuteInfo[] inExecutes, ISubject inSubject)
			: this(inObj, inExecutes, null, inSubject)
		{
		}

		private SubjectInstancesImpl(BaseObject inObj, ExecuteInfo[] inExecutes, IInstance inInstance, ISubject inSubject)
			: base(inObj)
		{
			mInstance	= inInstance;
			mSubject	= inSubject;
			// A null array becomes an empty source, so the collection is empty rather than
			// failing.
			mSource		= (inExecutes != null) ? inExecutes : new ExecuteInfo[0];
			InitBase();
		}

		protected override ObjectCreatorBase CreateBaseCreator()
		{
			// Reads mInstance and mSubject, which the constructor assigns before InitBase.
			return new SubjectInstanceCreator(mInstance, mSubject);
		}

		#region ISubjectInstances Members

		public ISubjectInstance this[int idx]
		{
			get { return GetAt(idx) as ISubjectInstance; }
		}

		#endregion
	}

	internal class SubjectInstanceCreator : ObjectCreatorBase
	{
		private IInstance	mInstance;
		private ISubject	mSubject;

		public SubjectInstanceCreator(IInstance inInstance, ISubject inSubject)
		{
			mInstance	= inInstance;
			mSubject	= inSubject;
		}

		public override object Create(object inObject)
		{
			// inObject must be an ExecuteInfo, or the cast throws.
			return new SubjectInstanceImpl(mBaseObject, mInstance, mSubject, (ExecuteInfo)inObject);
		}
	}
}
