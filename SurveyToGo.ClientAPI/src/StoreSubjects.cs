/*
 * Represents subjects from a subject store, each backed by a DataRow from the store's data, a
 * web-service ExecuteInfo record, or both. StoreSubjectsImpl is the read-only collection over
 * rows, records or ready-made subjects. StoreSubjectCreator picks the StoreSubjectImpl constructor
 * from the kind of each source item. StoreSubjectListImpl builds subjects from a store ID, a
 * sub-store ID and a user unique and snapshots them into a collection. StoreSubjectImpl answers
 * identity questions from its record when it has one, and otherwise from its row and owning store;
 * SubjectPropsImpl exposes the row's columns.
 */
using System.Data;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.WebServices.Services.Assigner;
namespace SurveyToGo.ClientAPI
{
	#region StoreSubjectsImpl

	internal class StoreSubjectsImpl : EnumBaseImpl, IStoreSubjects
	{
		/// <summary>
		/// Set only by the first constructor; the creator passes it on to row-based subjects, so
		/// collections built by the other constructors give them no store.
		/// </summary>
		SubjectStoreImpl mStoreImpl;
		public StoreSubjectsImpl(SubjectStoreImpl inStore, DataRow[] inRows)
			: base(inStore)
		{
			mStoreImpl = inStore;
			mSource = inRows;
			InitBase();
		}
		public StoreSubjectsImpl(BaseObject inObj, DataRow[] inRows)
			: base(inObj)
		{
			mSource = inRows;
			InitBase();
		}

		public StoreSubjectsImpl(BaseObject inObj, ExecuteInfo[] infos)
			: base(inObj)
		{
			mSource = infos;
			InitBase();
		}

		/// <summary>
		/// The subjects are already built, so the same array is assigned as both the source and the
		/// created objects, and InitBase is not called.
		/// </summary>
		public StoreSubjectsImpl(BaseObject inObj, StoreSubjectImpl[] inSubjects)
			: base(inObj)
		{
			mCreated = mSource = inSubjects;
		}

		protected override ObjectCreatorBase CreateBaseCreator()
		{
			return new StoreSubjectCreator(mStoreImpl);
		}
		#region IStoreSubjects Members

		/// <summary>
		/// Gets an IStoreSubject by its Unique.
		/// </summary>
		public IStoreSubject this[object userUnique]
		{
			// Returns null for every key; no lookup is done.
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Gets the IStoreSubject at the specified index.
		/// </summary>
		IStoreSubject IStoreSubjects.this[int idx]
		{
			get
			{
				// Because of the as cast, this yields null rather than throwing when the item at
				// idx is not an IStoreSubject.
				return this.GetAt(idx) as IStoreSubject;
			}
		}
		#endregion
	}
	#endregion

	#region StoreSubjectCreator

	internal class StoreSubjectCreator : ObjectCreatorBase
	{
		SubjectStoreImpl mStore;
		public StoreSubjectCreator(SubjectStoreImpl inStore)
		{
			mStore = inStore;
		}

		/// <summary>
		/// Anything that is not an ExecuteInfo is cast to DataRow, so other types throw
		/// InvalidCastException; ExecuteInfo items get mBaseObject and no store.
		/// </summary>
		public override object Create(object inObject)
		{
			object retValue;
			if (!(inObject is ExecuteInfo))
			{
				retValue = new StoreSubjectImpl(mStore, (DataRow)inObject);
			}
			else
			{
				retValue = new StoreSubjectImpl(mBaseObject, (ExecuteInfo)inObject);
			}
			return retValue;
		}
	}
	#endregion

	#region StoreSubjectListImpl

	internal class StoreSubjectListImpl : BaseList, IStoreSubjectList
	{
		public StoreSubjectListImpl(BaseObject inObj)
			: base(inObj)
		{}
		#region IStoreSubjectList Members

		public void Clear()
		{
			ClearList();
		}

		/// <summary>
		/// Delegates with an empty user name.
		/// </summary>
		public bool Add(string inStoreID, string inSubStroreID, string inUserUnique)
		{
			return this.Add(inStoreID, inSubStroreID, inUserUnique, string.Empty);
		}

		/// <summary>
		/// The subject holds only this record, so its IDs come from these arguments, and it has no
		/// row for Props or EMail.
		/// </summary>
		public bool Add(string inStoreID, string inSubStroreID, string inUserUnique, string inUserName)
		{
			ExecuteInfo execInfo = new ExecuteInfo();
			execInfo.UserUnique = inUserUnique;
			execInfo.SubjStoreID = inStoreID;
			execInfo.SubSubjStoreID = inSubStroreID;
			execInfo.UserName = inUserName;
			return (AddList(new StoreSubjectImpl(this, execInfo)));
		}

		public bool Add(IStoreSubject inSubject)
		{
			return AddList(inSubject);
		}

		public bool Remove(IStoreSubject inSubject)
		{
			return RemoveList(inSubject);
		}

		public IStoreSubjects GetStoreSubjects()
		{
			return (new StoreSubjectsImpl(this, (StoreSubjectImpl[])base.ToArray()));
		}
		#endregion
		#region BaseList overrides

		protected override System.Type GetListType()
		{
			return typeof(StoreSubjectImpl);
		}
		/// <summary>
		/// Hides the base ToArray with a result typed as ISubject.
		/// </summary>
		public new ISubject[] ToArray()
		{
			return (ISubject[])base.ToArray(typeof(ISubject));
		}
		#endregion
		#region ISubjectList Members

		public bool Add(ISubject inSubject)
		{
			return base.AddList(inSubject);
		}

		public bool Remove(ISubject inSubject)
		{
			return base.RemoveList(inSubject);
		}

		public ISubjects GetSubjects()
		{
			return new SubjectsImpl(this, ((ISubject[])(base.ToArray(typeof(ISubject)))));
		}

		#endregion
	}
	#endregion

	#region StoreSubjectImpl

	internal class StoreSubjectImpl : BaseObject, IStoreSubject, ISubject
	{
		SubjectStoreImpl mStoreImpl;
		DataRow mRow;
		ExecuteInfo mExecInfoWS;

		/// <summary>
		/// Built on the first Props access and reused after that.
		/// </summary>
		SubjectPropsImpl mPropsImpl;
		// Instantiated from the store executes
		public StoreSubjectImpl(SubjectStoreImpl inStore, DataRow inRow)
			: base(inStore)
		{
			mStoreImpl = inStore;
			mRow = inRow;
		}

		// Instantiated from the service before the store
		// has populated.
		public StoreSubjectImpl(BaseObject inObj, ExecuteInfo inExecInfo)
			: base(inObj)
		{
			mExecInfoWS = inExecInfo;
		}

		/// <summary>
		/// Has a record and a row but no store. The IDs and Name come from the record, Props reads
		/// the row, and EMail throws because it needs the store.
		/// </summary>
		public StoreSubjectImpl(BaseObject inObj, ExecuteInfo inExecInfo, DataRow inRow)
			: base(inObj)
		{
			mExecInfoWS = inExecInfo;
			mRow = inRow;
		}
		#region IStoreSubject Members

		public ISubjectStore SubjectStore
		{
			get
			{
				return this.InnerSubjectStore;
			}
		}

		/// <summary>
		/// Throws STGAPINotAvailableException for subjects built without a store. EMail and the row
		/// branches of StoreID, SubStoreID and UserUnique all go through it.
		/// </summary>
		internal SubjectStoreImpl InnerSubjectStore
		{
			get
			{
				if (mStoreImpl == null)
					throw new STGAPINotAvailableException();
				return (mStoreImpl);
			}
		}

		/// <summary>
		/// Queries the execution table with the SUBJECTSTORE lookup on this subject's three IDs, so
		/// those getters may throw first. The result is the first table, or null when the service
		/// returns no data set.
		/// </summary>
		public DataTable GetExecuteData(bool inIncludeHistory, System.DateTime inHistoryEnd)
		{
			DataSet executeDS = Provider.AssignerService.GetExecutionTable(
				null,
				true,
				inIncludeHistory,
				inHistoryEnd,
				(int)SurveyToGo.WebServices.Services.Assigner.eLookup.SUBJECTSTORE,
				this.StoreID,
				this.SubStoreID,
				this.UserUnique,
				string.Empty, false);
			return executeDS == null ? null : executeDS.Tables[0];
		}

		public bool Assign(IInstance inInstance, bool inAssign)
		{
			throw new STGAPINotImplException();
		}

		/// <summary>
		/// Retrieves the properties of a subject.
		/// </summary>
		public ISubjectProps Props
		{
			// Needs a row, so record-only subjects throw STGAPINotAvailableException.
			get
            {
				if (mPropsImpl == null)
				{
					if (mRow == null)
						throw new STGAPINotAvailableException();
					else
						mPropsImpl = new SubjectPropsImpl(this, mRow);
                }
				return mPropsImpl;
			}
		}

		public bool IsAssigned(IInstance inInstance)
		{
			throw new STGAPINotImplException();
		}

		public string Name
		{
			get
			{
				// A subject with neither a row nor a record throws. Example: a row-based subject
				// whose store has an empty name column returns the record's UserName when it has a
				// record, or an empty string otherwise.
				if (mRow == null && mExecInfoWS == null)
					throw new STGAPINotAvailableException();
				string retValue = string.Empty;
				if (mRow != null)
				{
					// The row's name column is read only when the subject has its store; otherwise
					// the record's UserName is the fallback.
					if (mStoreImpl != null && InnerSubjectStore.NameColName != string.Empty)
						retValue = (string)mRow[mStoreImpl.SubStoreWS.NameColName];
				}
				if (mExecInfoWS != null && retValue == string.Empty)
					retValue = mExecInfoWS.UserName;
				return retValue;
			}
		}

		public string Ticket
		{
			get
			{
				// Row-only subjects have no ticket and return null.
				if (mExecInfoWS == null)
					return null;
				return (mExecInfoWS.Ticket);
			}
		}

		public string EMail
		{
			get
			{
				if (mRow == null)
					throw new STGAPINotAvailableException();
				// Returns an empty string when the store defines no e-mail column.
				if (InnerSubjectStore.SubStoreWS.EmailColName != string.Empty)
					return (string)mRow[this.mStoreImpl.SubStoreWS.EmailColName];
				return string.Empty;
			}
		}
		public string StoreID
		{
			get
			{
				string retValue;
				// The record takes priority over the row for StoreID, SubStoreID and UserUnique.
				if (mExecInfoWS != null)
					retValue = mExecInfoWS.SubjStoreID;
				else
				{
					if (mRow == null)
						throw new STGAPINotAvailableException();
					// Without a record, the store ID is the store provider instance's ID as text.
					retValue = InnerSubjectStore.StoreProviderInstance.ID.ToString();
				}
				return retValue;
			}
		}

		public string SubStoreID
		{
			get
			{
				string retValue;
				if (mExecInfoWS != null)
					retValue = mExecInfoWS.SubSubjStoreID;
				else
				{
					if (mRow == null)
						throw new STGAPINotAvailableException();
					retValue = SubjectStore.ID;
				}
				return retValue;
			}
		}

		public string UserUnique
		{
			get
			{
				string retValue;
				if (mExecInfoWS != null)
					retValue = mExecInfoWS.UserUnique;
				else
				{
					if (mRow == null)
						throw new STGAPINotAvailableException();
					// Without a tag column, the unique is an empty string.
					retValue = (InnerSubjectStore.SubStoreWS.TagColName != string.Empty ? (string)mRow[this.mStoreImpl.SubStoreWS.TagColName] : string.Empty);
				}
				return retValue;
			}
		}
		public eSubjectType Type
		{
			get
			{
				return eSubjectType.Store;
			}
		}

		/// <summary>
		/// Get the subject instances assigned to the subject.
		/// </summary>
		public ISubjectInstances GetSubjectInstances()
		{
			ExecuteInfo[] executes = Provider.AssignerService.
				GetStoreSubjectExecutes(StoreID, SubStoreID, UserUnique);
			return new SubjectInstancesImpl(this, executes, this);
		}
		#endregion

		/// <summary>
		/// Equal when StoreID, UserUnique and SubStoreID all match, otherwise it falls back to the
		/// base Equals; those getters can throw for subjects that lack the data they read.
		/// </summary>
		public override bool Equals(object obj)
		{
			StoreSubjectImpl subj = obj as StoreSubjectImpl;
			if (subj != null)
			{
				if (subj.StoreID == StoreID)
					if (subj.UserUnique == UserUnique)
						if (subj.SubStoreID == SubStoreID)
							return true;
			}
			return base.Equals(obj);
		}
		/// <summary>
		/// Uses only UserUnique, which Equals also compares, so equal subjects hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return (UserUnique.GetHashCode());
		}
	}
	#endregion

	#region SubjectPropsImpl

	internal class SubjectPropsImpl : BaseObject, ISubjectProps
	{
		DataRow mRow;
		public SubjectPropsImpl(BaseObject inObj, DataRow inRow) : base(inObj)
		{
			mRow = inRow;
		}

		#region ISubjectProps Members

		/// <summary>
		/// Reads the row by column position; DataRow throws for an index out of range.
		/// </summary>
		public object this[int idx]
		{
			get
			{
				return mRow[idx];
			}
		}


		/// <summary>
		/// Reads the row by column name; DataRow throws for a name the table lacks.
		/// </summary>
		public object this[string propName]
		{
			get
			{
				return mRow[propName];
			}
		}

		public int Count
		{
			get
			{
				// The number of columns in the row.
				return mRow.ItemArray.Length;
			}
		}

		/// <summary>
		/// Pairs with the int indexer, so callers can list each name and value for idx 0 through
		/// Count - 1.
		/// </summary>
		public string GetPropName(int inIdx)
		{
			return mRow.Table.Columns[inIdx].ColumnName;
		}
		#endregion
	}

	#endregion
}
