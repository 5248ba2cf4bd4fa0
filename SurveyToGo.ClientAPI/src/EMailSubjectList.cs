/*
 * Exposes e-mail subjects to client code in two forms: a read-only collection that wraps subjects
 * lazily, and an editable list. EMailSubjectsImpl can wrap raw ExecuteInfo records from the
 * assigner web service, building one EMailSubjectImpl per slot the first time that slot is read.
 * It can also take subjects that are already built. EMailSubjectListImpl keeps subjects in an
 * ArrayList without duplicates through BaseList, and hands out snapshot copies as
 * EMailSubjectsImpl or SubjectsImpl. EMailSubjectImpl.Equals decides both duplicate rejection in
 * the list and Contains in the collection.
 */
using System;
using System.Collections;
using SurveyToGo.WebServices.Services.Assigner;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.ClientInterface.Misc;

namespace SurveyToGo.ClientAPI
{
	#region EMAIL_COLLECTIONS
	/// <summary>
	/// Read-only collection. mChiefArray points at whichever source array the constructor received,
	/// and its length is the element count the lookups loop over.
	/// </summary>
	internal class EMailSubjectsImpl : IEMailSubjects
	{
		private ExecuteInfo[] mSubjectsWS;
		private EMailSubjectImpl[] mEmailSubjectsImpl;
		private EMailSubjectCreator mCreator;
		private Array mChiefArray;

		/// <summary>
		/// Raw mode: the wrapper slots stay empty until InitImpl allocates them, and GetAt fills
		/// each slot when it is first read.
		/// </summary>
		public EMailSubjectsImpl(ExecuteInfo[] inUsers)
		{
			this.mSubjectsWS = inUsers;
			this.mCreator = new EMailSubjectCreator();
			this.mChiefArray = mSubjectsWS;
		}

		/// <summary>
		/// Prebuilt mode keeps no raw array and no creator. Every slot must therefore already hold
		/// a subject for GetAt to return it.
		/// </summary>
		public EMailSubjectsImpl(EMailSubjectImpl[] inUsers)
		{
			this.mEmailSubjectsImpl = inUsers;
			this.mChiefArray = mEmailSubjectsImpl;
		}


		#region IEMailSubjects Members
		public IEMailSubject this [int idx]
		{
			get
			{
				this.InitImpl();
				return this.GetAt(idx);
			}
		}

		/// <summary>
		/// Compares the subject e-mail case-insensitively and
		/// returns the first match, or null if none matches.
		/// </summary>
		public IEMailSubject this[string inEmail]
		{
			get
			{
				IEMailSubject retVal = null;

				// The length comes from mChiefArray, which is set in both modes. Each slot is
				// wrapped only when the loop visits it, so a hit at index 2 leaves the later slots
				// unwrapped.
				int nCount = this.mChiefArray.Length;
				this.InitImpl();
				EMailSubjectImpl emailSubject;
				for(int i = 0; retVal == null && i < nCount; ++i)
				{		
					emailSubject = this.GetAt(i);
					if(String.Compare(emailSubject.EMail, inEmail, true) == 0)
					{
						retVal = emailSubject;
					}
				}

				return retVal;
			}
		}

		/// <summary>
		/// Linear scan with EMailSubjectImpl.Equals that stops at the first equal subject. A match
		/// needs the same InstanceID, e-mail and Ticket, not only the same e-mail.
		/// </summary>
		public bool Contains(IEMailSubject inSubject)
		{
			bool retVal = false;

			int nCount = this.mChiefArray.Length;
			this.InitImpl();

			EMailSubjectImpl emailSubject;
			for(int i = 0; !retVal && i < nCount; ++i)
			{
				emailSubject = this.GetAt(i);
				retVal = emailSubject.Equals(inSubject);
			}

			return retVal;
		}

		#endregion

		#region ICollection Members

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
				// InitImpl runs first so that in raw mode the count is the raw array length and
				// the cache array exists before it is read.
				this.InitImpl();
				return this.mEmailSubjectsImpl.Length;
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

		#endregion

		#region IEnumerable Members

		public System.Collections.IEnumerator GetEnumerator() 
		{
			this.InitImpl();
			// Passes the source array, the creator and the wrapper cache to ArrayEnum. In prebuilt
			// mode the creator is null.
			return new ArrayEnum(this.mChiefArray, this.mCreator, this.mEmailSubjectsImpl);
		}

		#endregion

		/// <summary>
		/// Allocates the wrapper cache once, sized to the raw array. In prebuilt mode the cache
		/// already exists, so nothing happens.
		/// </summary>
		protected void InitImpl()
		{
			if(this.mEmailSubjectsImpl == null)
			{
				this.mEmailSubjectsImpl = new EMailSubjectImpl[this.mSubjectsWS.Length];
			}
		}

		/// <summary>
		/// Returns the cached wrapper, or builds one from the raw record at the same index and
		/// stores it. Repeated calls for one index therefore return the same object.
		/// </summary>
		protected EMailSubjectImpl GetAt(int inIdx)
		{
			EMailSubjectImpl emailSubject = this.mEmailSubjectsImpl[inIdx];
			if(emailSubject == null)
			{
				emailSubject = this.mEmailSubjectsImpl[inIdx] = new EMailSubjectImpl(this.mSubjectsWS[inIdx]);
			}

			return emailSubject;
		}

	}

	/// <summary>
	/// Factory that turns one raw ExecuteInfo into an EMailSubjectImpl. The cast throws
	/// InvalidCastException for any other object type.
	/// </summary>
	internal class EMailSubjectCreator : ObjectCreatorBase
	{
		public override object Create(object inObject)
		{
			return new EMailSubjectImpl((ExecuteInfo)inObject);
		}
	}
		
	#endregion

	#region EMAIL_IMPLEMENTATION
	/// <summary>
	/// Ordered ArrayList without duplicates, where a duplicate is decided by each item's Equals.
	/// Derived classes name the element type used for the typed snapshot.
	/// </summary>
	internal abstract class BaseList : BaseObject, IEnumerable
	{
		#region Abstract Methods

		protected abstract Type GetListType();

		#endregion

		private ArrayList mList = new ArrayList();

		public BaseList(BaseObject inObj): base(inObj)
		{
		}

		/// <summary>
		/// Copies the items into an array of the type GetListType returns. ArrayList.ToArray(Type)
		/// throws InvalidCastException if any item is not of that type.
		/// </summary>
		internal Array ToArray()
		{
			return this.mList.ToArray(this.GetListType());
		}

		internal Array ToArray(Type inType)
		{
			return this.mList.ToArray(inType);
		}

		public IEnumerator GetEnumerator()
		{
			return this.mList.GetEnumerator();
		}

		public int Count
		{
			get
			{
				return this.mList.Count;
			}
		}

		protected void ClearList()
		{
			this.mList.Clear();
		}

		/// <summary>
		/// Returns false and leaves the list unchanged when an equal item is already present.
		/// </summary>
		protected bool AddList(object inObj)
		{
			bool retVal = false;

			if(!this.mList.Contains(inObj))
			{
				this.mList.Add(inObj);
				retVal = true;
			}

			return retVal;
		}

		/// <summary>
		/// Removes only the first equal item and reports whether one was found.
		/// </summary>
		protected bool RemoveList(object inObj)
		{
			bool retVal = false;
			int nIdx = this.mList.IndexOf(inObj);

			if(nIdx != -1)
			{
				this.mList.RemoveAt(nIdx);
				retVal = true;
			}

			return retVal;
		}
	}


	
	internal class EMailSubjectListImpl : BaseList, IEMailSubjectList
	{

		#region Constructors
		public EMailSubjectListImpl(BaseObject inObj) :base(inObj)
		{
		}
		#endregion

		#region IEMailSubjectList Members

		public void Clear()
		{
			this.ClearList();
		}


		public bool Add(string inName, string inEMail)
		{
			// Name and e-mail go into a new ExecuteInfo. Its InstanceID and Ticket keep whatever a
			// new ExecuteInfo holds, and Equals still compares both.
			EMailSubjectImpl subject = new EMailSubjectImpl(inName, inEMail);
			return this.AddList(subject);
		}

		public bool Add(IEMailSubject inSubject)
		{
			return this.AddList(inSubject);
		}


		public bool Remove(IEMailSubject inSubject)
		{
			return this.RemoveList(inSubject);
		}

		public IEMailSubjects GetEMailSubjects()
		{
			// Snapshot copy: later Add or Remove calls on this list do not change the returned
			// collection.
			return new EMailSubjectsImpl((EMailSubjectImpl[])base.ToArray());
		}
		#endregion

		#region ISubjectList Members

		public bool Add(SurveyToGo.ClientInterface.Subjects.ISubject inSubject)
		{
			return this.AddList(inSubject);
		}

		public bool Remove(SurveyToGo.ClientInterface.Subjects.ISubject inSubject)
		{
			return this.RemoveList(inSubject);
		}

		public SurveyToGo.ClientInterface.Subjects.ISubjects GetSubjects()
		{
			// Typed as ISubject so that items added through the ISubject overloads can be copied
			// as well.
			return new SubjectsImpl(this, (ISubject[])this.ToArray(typeof(ISubject)));
		}

		public SurveyToGo.ClientInterface.Subjects.ISubject[] ToArray()
		{
			return (ISubject[])this.ToArray(typeof(ISubject));
		}

		#endregion

		protected override Type GetListType()
		{
			return typeof(EMailSubjectImpl);
		}

	}

	internal class EMailSubjectImpl : IEMailSubject
	{
		private ExecuteInfo mSubjectWS;
		

		public EMailSubjectImpl(ExecuteInfo inSubject)
		{
			this.mSubjectWS = inSubject;
		}

		public EMailSubjectImpl(string inName, string inEMail)
		{
			this.mSubjectWS = new ExecuteInfo();
			this.mSubjectWS.UserName = inName;
			this.mSubjectWS.UserUnique = inEMail;
		}

		/// <summary>
		/// Equal when InstanceID, UserUnique (the e-mail) and Ticket all match. Names are ignored,
		/// so one e-mail under two names counts as a single subject.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool retVal = false;

			EMailSubjectImpl subject = obj as EMailSubjectImpl;
			if(subject != null)
			{
				retVal = subject.mSubjectWS.InstanceID == this.mSubjectWS.InstanceID &&
						 subject.mSubjectWS.UserUnique == this.mSubjectWS.UserUnique &&
						 subject.mSubjectWS.Ticket == this.mSubjectWS.Ticket;
			}
			else
			{
				retVal = base.Equals(obj);
			}


			return retVal;
		}

		#region IEMailSubject Members

		public string EMail
		{
			get
			{
				return this.mSubjectWS.UserUnique;
			}
		}

		#endregion

		#region ISubject Members

		public string Name
		{
			get
			{
				return this.mSubjectWS.UserName;
			}
		}

		public string Ticket
		{
			get
			{
				return this.mSubjectWS.Ticket;
			}
		}

		public eSubjectType Type
		{
			get
			{
				return eSubjectType.Email;
			}
		}

		public ISubjectInstances GetSubjectInstances()
		{
			throw new STGAPINotImplException(); 
		}

		#endregion

		/// <summary>
		/// Hashes only the e-mail, which Equals also compares, so equal subjects always share a
		/// hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return this.mSubjectWS.UserUnique.GetHashCode();
		}

	}
	#endregion
}
