/*
 * Wraps anonymous survey subjects, each backed by a web-service ExecuteInfo record, behind the
 * client collection and list interfaces. AnonymousSubjectsImpl is a read-only collection built
 * either from raw ExecuteInfo records, which are wrapped lazily on first access, or from
 * ready-made AnonymousSubjectImpl objects. AnonymousSubjectListImpl is the editable list, and its
 * GetAnonymousSubjects snapshots the entries into such a collection. AnonymousSubjectCreator turns
 * one record into a subject and is handed to the enumerator.
 */
using System;
using System.Collections;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.WebServices.Services.Assigner;

namespace SurveyToGo.ClientAPI
{
	internal class AnonymousSubjectsImpl : IAnonymousSubjects
	{
		/// <summary>
		/// Raw service records; null when the collection was built from ready-made subjects.
		/// </summary>
		ExecuteInfo[] mSubjectsWS;
		/// <summary>
		/// Wrapper cache with one slot per record, filled lazily by GetAt; after the second
		/// constructor it is the source array itself.
		/// </summary>
		AnonymousSubjectImpl[] mAnonymousSubjectsImpl;
		AnonymousSubjectCreator mCreator;
		/// <summary>
		/// Whichever array the constructor received; Count and the loops take their length from it,
		/// so both construction paths report the same size.
		/// </summary>
		System.Array mChiefArray;

		public AnonymousSubjectsImpl(ExecuteInfo[] inUsers)
		{
			mSubjectsWS = inUsers;
			mCreator = new AnonymousSubjectCreator();
			mChiefArray = mSubjectsWS;
		}

		/// <summary>
		/// The wrappers arrive already built, so InitImpl finds the cache non-null and never reads
		/// mSubjectsWS, and no creator is set.
		/// </summary>
		public AnonymousSubjectsImpl(AnonymousSubjectImpl[] inUsers)
		{
			mAnonymousSubjectsImpl = inUsers;
			mChiefArray = mAnonymousSubjectsImpl;
		}
		#region IUsers Members

		public IAnonymousSubject this[int idx]
		{
			get
			{
				InitImpl();
				return this.GetAt(idx);
			}
		}

		/// <summary>
		/// Matches on the subject's Name, not its ticket, ignoring case; the first match wins, and
		/// null is returned when nothing matches or the collection is empty.
		/// </summary>
		public IAnonymousSubject this[string inTicket]
		{
			get
			{
				AnonymousSubjectImpl anonSub;
				IAnonymousSubject retValue = null;
				int ih = mChiefArray.Length;
				InitImpl();
				for (int i = 0; retValue == null && i < ih; i++)
				{
					anonSub = GetAt(i);
					if (string.Compare(anonSub.Name, inTicket, true) == 0)
					{
						retValue = anonSub;
					}
				}
				return retValue;
			}
		}

		/// <summary>
		/// Walks the entries in order with AnonymousSubjectImpl.Equals and stops at the first hit,
		/// so a different object with the same InstanceID, UserUnique and Ticket counts as
		/// contained.
		/// </summary>
		public bool Contains(IAnonymousSubject inSubject)
		{
			AnonymousSubjectImpl anonSub;
			bool retValue = false;
			int ih = mChiefArray.Length;
			InitImpl();
			for (int i = 0; !retValue && i < ih; i++)
			{
				anonSub = GetAt(i);
				retValue = anonSub.Equals(inSubject);
			}
			return retValue;
		}

		#endregion

		#region ICollection Members

		public bool IsSynchronized
		{
			get { return false; }
		}

		public int Count
		{
			get
			{
				InitImpl();
				return mChiefArray.Length;
			}
		}

		public void CopyTo(Array array, int index)
		{
			throw new STGAPINotImplException();
		}

		public object SyncRoot
		{
			get { return null; }
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Hands the enumerator the chief array, the creator and the same cache array that the
		/// indexers fill.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			InitImpl();
			return new ArrayEnum(mChiefArray, mCreator, mAnonymousSubjectsImpl);
		}
		/// <summary>
		/// Must run before GetAt; it allocates an empty cache the size of the record array, and
		/// only once.
		/// </summary>
		protected void InitImpl()
		{
			if (mAnonymousSubjectsImpl == null)
			{
				mAnonymousSubjectsImpl = new AnonymousSubjectImpl[mSubjectsWS.Length];
			}
		}

		/// <summary>
		/// Wraps the record at inIdx on first use and stores the wrapper, so repeated calls return
		/// the same object; an inIdx out of range throws IndexOutOfRangeException.
		/// </summary>
		protected AnonymousSubjectImpl GetAt(int inIdx)
		{
			AnonymousSubjectImpl retValue;
			if ((retValue = mAnonymousSubjectsImpl[inIdx]) == null)
			{
				retValue = mAnonymousSubjectsImpl[inIdx] = new AnonymousSubjectImpl(mSubjectsWS[inIdx]);
			}
			return retValue;
		}
		#endregion
	}

	#region AnonymousSubjectCreator

	internal class AnonymousSubjectCreator : ObjectCreatorBase
	{
		public override object Create(object inObject)
		{
			// Any other input type throws InvalidCastException here.
			ExecuteInfo execInfo = (ExecuteInfo)inObject;

			return new AnonymousSubjectImpl(execInfo);
		}
	}
	#endregion

	#region AnonymousSubjectListImpl

	internal class AnonymousSubjectListImpl : BaseList, IAnonymousSubjectList
	{
		public AnonymousSubjectListImpl(BaseObject inObj) : base(inObj) { }
		#region IAnonymousSubjectList Members

		public void Clear()
		{
			ClearList();
		}

		public bool Add(string inName, string inMailingList)
		{
			AnonymousSubjectImpl anonSub = new AnonymousSubjectImpl(inName, inMailingList);
			return AddList(anonSub);
		}

		public bool Add(IAnonymousSubject inSubject)
		{
			return AddList(inSubject);
		}

		public bool Remove(IAnonymousSubject inSubject)
		{
			return RemoveList(inSubject);
		}

		/// <summary>
		/// Creates an IAnonymousSubjects from the internal entries
		/// </summary>
		public IAnonymousSubjects GetAnonymousSubjects()
		{
			return (new AnonymousSubjectsImpl((AnonymousSubjectImpl[])base.ToArray()));
		}

		#endregion

		#region ISubjectList Members

		public bool Add(ISubject inSubject)
		{
			return AddList(inSubject);
		}

		public bool Remove(ISubject inSubject)
		{
			return RemoveList(inSubject);
		}

		public ISubjects GetSubjects()
		{
			return new SubjectsImpl(this, (ISubject[])ToArray(typeof(ISubject)));
		}
		#endregion

		#region BaseList overrides

		/// <summary>
		/// Hides the base ToArray and returns the entries typed as ISubject.
		/// </summary>
		public new ISubject[] ToArray()
		{
			return (ISubject[])ToArray(typeof(ISubject));
		}

		protected override System.Type GetListType()
		{
			return typeof(AnonymousSubjectImpl);
		}

		#endregion
	}
	#endregion

	#region AnonymousSubsImpl

	internal class AnonymousSubjectImpl : IAnonymousSubject, ISubject
	{
		ExecuteInfo mSubjectWS;
		public AnonymousSubjectImpl(ExecuteInfo inSubject)
		{
			mSubjectWS = inSubject;
		}

		public AnonymousSubjectImpl(string inName, string inMailingList)
		{
			mSubjectWS = new ExecuteInfo();
			mSubjectWS.UserName = inName;
			// The mailing list is kept in UserUnique, which MailingList reads back and which
			// Equals and GetHashCode compare; this constructor sets no InstanceID or Ticket.
			mSubjectWS.UserUnique = inMailingList;
		}

		/// <summary>
		/// Two subjects are equal when InstanceID, UserUnique and Ticket all match; otherwise it
		/// falls back to reference equality from object.Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			AnonymousSubjectImpl anonSub = obj as AnonymousSubjectImpl;
			if (anonSub != null)
			{
				if (anonSub.mSubjectWS.InstanceID == mSubjectWS.InstanceID)
					if (anonSub.mSubjectWS.UserUnique == mSubjectWS.UserUnique)
						if (anonSub.mSubjectWS.Ticket == mSubjectWS.Ticket)
							return true;
			}
			return base.Equals(obj);
		}

		#region IAnonymousSubject Members

		public string MailingList
		{
			get { return mSubjectWS.UserUnique; }
		}
		#endregion

		#region ISubject Members

		public string Name
		{
			get { return mSubjectWS.UserName; }
		}

		public string Ticket
		{
			get { return mSubjectWS.Ticket; }

		}

		public eSubjectType Type
		{
			get
			{
				return eSubjectType.Anonymous;
			}
		}

		public ISubjectInstances GetSubjectInstances()
		{
			throw new STGAPINotImplException();
		}
		#endregion

		/// <summary>
		/// Combines UserUnique and InstanceID, both of which Equals compares, so equal subjects
		/// hash alike; for example, UserUnique "list1" with InstanceID 7 hashes the string
		/// "list1_7".
		/// </summary>
		public override int GetHashCode()
		{
			return ((mSubjectWS.UserUnique + "_" + mSubjectWS.InstanceID).GetHashCode());
		}
	}
	#endregion
}
