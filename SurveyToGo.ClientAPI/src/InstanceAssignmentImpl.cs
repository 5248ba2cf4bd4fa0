/*
 * Reads and changes which surveyors, surveyor groups and subjects are assigned to one survey
 * instance, by calling Provider.AssignerService with that instance's ID. Reads are lazy: each
 * collection property fills its field on first use, and InitUsersGroups fills every surveyor and
 * group collection, plus the combined item array, from a single server call. Every successful bulk
 * assign or unassign then calls Refresh, which clears all cached fields so the next read fetches
 * fresh data. The query methods turn each null filter into "*" before calling the server, and
 * their overloads all funnel into one full-parameter version.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using STG = SurveyToGo;

namespace SurveyToGo.ClientAPI
{
	internal class InstanceAssignmentImpl : BaseObject, STG.ClientInterface.Instances.IInstanceAssignment
	{
		/// <summary>
		/// The instance whose ID goes into every server call made here; it is also returned by the
		/// Instance property.
		/// </summary>
		private InstanceImpl						mInstanceImpl;
		
        //Full
		private UsersImpl                           mUsersImpl; 
		/// <summary>
		/// Lists of users and groups for every mode. InitUsersGroups sets all six user and group
		/// fields together, so any one of them being null means all of them are stale.
		/// </summary>
		private GroupsImpl                          mGroupsImpl;

        //Test only
        private UsersImpl                           mTestUsersImpl;
        /// <summary>
        /// Hold users and groups whose record mode is Test or All.
        /// </summary>
        private GroupsImpl                          mTestGroupsImpl;

        //Prods only
        private UsersImpl                           mProdUsersImpl;
        /// <summary>
        /// Hold users and groups whose record mode is Production or All.
        /// </summary>
        private GroupsImpl                          mProdGroupsImpl;

        /// <summary>
        /// One entry per user or group ID, merged across that ID's records by InitUsersGroups; null
        /// until first read and again after Refresh.
        /// </summary>
        private AssignedItemImpl[]                  mAssignedItems;

		/// <summary>
		/// Subject collections fetched lazily by their properties and cleared by Refresh.
		/// </summary>
		private EMailSubjectsImpl					mEMailSubjectsImpl;
		private AnonymousSubjectsImpl				mAnonymousSubjectsImpl;
		private StoreSubjectsImpl					mStoreSubjectsImpl;

		/// <summary>
		/// Built from GetInstanceExecutes on first read of SubjectAssignments.
		/// </summary>
		private SubjectInstancesImpl				mSubjectInstancesImpl;

		/// <summary>
		/// Refresh only nulls the cached fields, so building this object makes no server call; data
		/// is fetched when a property is first read.
		/// </summary>
		public InstanceAssignmentImpl(InstanceImpl inInstance) : base(inInstance)
		{
			mInstanceImpl = inInstance;

			this.Refresh();
		}


		/// <summary>
		/// Shortcut for all subject types with no history and no store, subject or user filter;
		/// DateTime.MinValue is passed only because history is off.
		/// </summary>
		public DataTable GetExecuteData()
		{
			return GetExecuteData(false,DateTime.MinValue,STG.ServerClientEnums.eExecuteSubjectType.All,null,null);
		}

        public DataTable GetExecuteData(bool inIncludeHistory, DateTime inHistoryEnd)
        {
            return GetExecuteData(inIncludeHistory, inHistoryEnd, STG.ServerClientEnums.eExecuteSubjectType.All, null, null);
        }

        public DataTable GetExecuteData(bool inIncludeHistory, DateTime inHistoryEnd, STG.ServerClientEnums.eExecuteSubjectType inType, STG.ClientInterface.Subjects.IStoreSubject inSubject, STG.ClientInterface.Security.IUser inUser)
        {
            // A null subject gives a null store, which the full overload turns into "*", but gives
            // string.Empty for the unique key, which is not null and so is sent as empty rather
            // than "*".
            return GetExecuteData(inIncludeHistory, inHistoryEnd, inType,
                (inSubject != null) ? inSubject.SubjectStore : null,
                (inSubject != null) ? inSubject.UserUnique : string.Empty,
                inUser);
        }
        public DataTable GetExecuteData(bool inIncludeHistory, DateTime inHistoryEnd, STG.ServerClientEnums.eExecuteSubjectType inType, STG.ClientInterface.Subjects.ISubjectStore inStore, string inUserUnique, STG.ClientInterface.Security.IUser inUser)
        {
            // Leaves out anonymous subjects by passing false for the last flag.
            return GetExecuteData(inIncludeHistory, inHistoryEnd, inType, inStore, inUserUnique, inUser, false);
        }

		/// <summary>
		/// Builds the server filters, with each missing filter sent as "*", and asks for the
		/// execution table of this one instance. The store is split into its provider instance ID
		/// and its own ID. For example, a null store and a user with ID "u7" send storeID "*",
		/// subStoreID "*" and userID "u7". The second argument to GetExecutionTable is fixed at
		/// true. Returns null when the service returns no DataSet; otherwise returns only the first
		/// table of the set.
		/// </summary>
		public DataTable GetExecuteData(bool inIncludeHistory, DateTime inHistoryEnd, STG.ServerClientEnums.eExecuteSubjectType inType, STG.ClientInterface.Subjects.ISubjectStore inStore, string inUserUnique, STG.ClientInterface.Security.IUser inUser, bool inInludeAnonymous)
		{
			string storeID = (inStore != null)? inStore.StoreProviderInstance.ID.ToString() : "*";
			string subStoreID = (inStore != null)? inStore.ID : "*";
            string userID = (inUser != null) ? inUser.ID : "*";
			string userUnique = (inUserUnique != null)? inUserUnique : "*";

			System.Data.DataSet tempData = this.Provider.AssignerService.GetExecutionTable(new decimal[] {mInstanceImpl.ID}, true, inIncludeHistory,inHistoryEnd,(int)inType,storeID,subStoreID,userUnique,userID,inInludeAnonymous);
			if (tempData == null)
			{
				return null;
			}

			return tempData.Tables[0];
		}

		/// <summary>
		/// Uses the same "*" filter rules as GetExecuteData, but calls GetAssignmentsTable, which
		/// takes no history or type arguments. Returns null when the service returns no DataSet,
		/// and otherwise the set's first table.
		/// </summary>
		public DataTable GetAssignmentData(STG.ClientInterface.Subjects.ISubjectStore inStore, string inUserUnique, STG.ClientInterface.Security.IUser inUser)
		{
            string storeID = (inStore != null) ? inStore.StoreProviderInstance.ID.ToString() : "*";
            string subStoreID = (inStore != null) ? inStore.ID : "*";
            string userID = (inUser != null) ? inUser.ID : "*";
            string userUnique = (inUserUnique != null) ? inUserUnique : "*";

			System.Data.DataSet tempData = this.Provider.AssignerService.GetAssignmentsTable(new decimal[] {mInstanceImpl.ID},storeID,subStoreID,userUnique,userID);

			if (tempData == null)
			{
				return null;
			}

			return tempData.Tables[0];
		}

		/// <summary>
		/// Passes null tickets and "*" for store and user, so the server call gets no ticket, store
		/// or user filter; the subject type is All.
		/// </summary>
		public bool ResetSubjectAssignments(bool inSaveToHistory)
		{
			return ResetSubjectAssignments(null, inSaveToHistory, STG.ServerClientEnums.eExecuteSubjectType.All, null, null);
		}

		public bool ResetSubjectAssignments(string[] inTickets, bool inSaveToHistory)
		{
			return ResetSubjectAssignments(inTickets, inSaveToHistory, STG.ServerClientEnums.eExecuteSubjectType.All, null, null);
		}

		/// <summary>
		/// Sends the reset to the server and returns its bool result unchanged. Unlike the assign
		/// methods, it does not call Refresh, so collections already cached here keep their earlier
		/// contents until Refresh is called.
		/// </summary>
		public bool ResetSubjectAssignments(string[] inTickets, bool inSaveToHistory, STG.ServerClientEnums.eExecuteSubjectType inType, STG.ClientInterface.Subjects.ISubjectStore inStore, STG.ClientInterface.Security.IUser inUser)
		{
			string storeID = (inStore != null)? inStore.StoreProviderInstance.ID.ToString() : "*";
			string subStoreID = (inStore != null)? inStore.ID : "*";
			string userID = (inUser != null)? inUser.ID : "*";

			return Provider.AssignerService.ResetSubjects(mInstanceImpl.ID, inSaveToHistory, inTickets, (int)inType, storeID, subStoreID, userID);
		}

		public STG.ClientInterface.Instances.IInstance Instance
		{
			get
			{
				return mInstanceImpl;
			}

		}

		
		public bool UnAssignAllSurveyors()
		{
			throw new STG.ClientInterface.Misc.STGAPINotImplException();
		}

		/// <summary>
		/// Reading any of the user or group properties while its field is null runs
		/// InitUsersGroups, which fills all of them at once.
		/// </summary>
		public STG.ClientInterface.Security.IUsers AssignedSurveyors
		{
			get
			{
				if (mUsersImpl == null)
				{
					InitUsersGroups();
				}

				return mUsersImpl;
			}
		}


        /// <summary>
        /// Sends one surveyor-to-subject assignment record for a single user (IsUser is true, and
        /// the user ID goes into GroupID). Executings starts at 0, and ExtraBool2 and ExtraInt2 are
        /// always set to the fixed values shown. The server's bool is returned as is. No Refresh
        /// follows, so cached surveyor collections are not cleared by this call.
        /// </summary>
        bool UpdateSurveyorSubject(string inOrgID, string inUserID, string inStoreID, string inSubStoreID, string inUserUnique, string inSubjectName, bool inAssign, byte inMode,int inQuota)
		{
            WebServices.Services.Assigner.SurveyorSubjectAssigningRecord rec = new WebServices.Services.Assigner.SurveyorSubjectAssigningRecord();
            
            rec.InstanceID = mInstanceImpl.ID;
            rec.OrgID = inOrgID;
            rec.GroupID = inUserID;
            rec.IsUser = true;
            rec.UserUnique = inUserUnique;
            rec.SubjStoreID = inStoreID;
            rec.SubSubjStoreID = inSubStoreID;
            rec.SubjectName = inSubjectName;
            rec.Quata = inQuota;

            rec.ExtraBool2 = true;
            rec.ExtraInt2 = 1;
            rec.Executings = 0;
            rec.IsAssigned = inAssign;
            rec.Mode = inMode;

            return Provider.AssignerService.UpdateSurveyorSubjectAssigings(new WebServices.Services.Assigner.SurveyorSubjectAssigningRecord[] { rec });
		}

		public STG.ClientInterface.Security.IGroups AssignedSurveyorGroups
		{
			get
			{
				if (mGroupsImpl == null)
				{
					InitUsersGroups();
				}

				return mGroupsImpl;
			}
		}

		/// <summary>
		/// Fetches the free subjects stored under the STGFree special store ID, with 0 as the last
		/// argument. Any failure, whether from the fetch or from building the collection, is
		/// rethrown as STGAPIServerError with the original exception as its inner exception.
		/// </summary>
		public STG.ClientInterface.Subjects.IEMailSubjects AssginedEmailSubjects
		{
			get
			{
				try
				{
                    if (mEMailSubjectsImpl == null)
                    {
                        WebServices.Services.Assigner.ExecuteInfo[] records = Provider.AssignerService.GetInstanceFreeSubjects(mInstanceImpl.ID, SurveyToGo.ServerClientEnums.eSpeicalSubjStoreID.STGFree.ToString(), 0);
                        mEMailSubjectsImpl = new EMailSubjectsImpl(records);
                    }

					return mEMailSubjectsImpl;
				}
				catch (Exception e)
				{
					throw new STG.ClientInterface.Misc.STGAPIServerError("While retrieveing Instance EMailSubjects Assignments",e);
				}
			}
		}

		/// <summary>
		/// Uses the same server call as the e-mail subjects, but with the STGAnonymous store ID.
		/// Unlike AssginedEmailSubjects, it does not wrap errors, so server exceptions reach the
		/// caller unchanged.
		/// </summary>
		public STG.ClientInterface.Subjects.IAnonymousSubjects AssginedAnonymousSubjects
		{
			get
			{
                if (mAnonymousSubjectsImpl == null)
				{
                    WebServices.Services.Assigner.ExecuteInfo[] records = Provider.AssignerService.GetInstanceFreeSubjects(mInstanceImpl.ID, SurveyToGo.ServerClientEnums.eSpeicalSubjStoreID.STGAnonymous.ToString(), 0);
					mAnonymousSubjectsImpl = new AnonymousSubjectsImpl(records);
				}
				
				return mAnonymousSubjectsImpl;
			}
		}

		public STG.ClientInterface.Subjects.IStoreSubjects AssignedStoreSubjects
		{
			get
			{
				throw new STG.ClientInterface.Misc.STGAPINotImplException();
			}
		}

		/// <summary>
		/// Passes this object and the instance to SubjectInstancesImpl along with the execute
		/// records for the instance.
		/// </summary>
		public STG.ClientInterface.Subjects.ISubjectInstances SubjectAssignments
		{
			get
			{
				if ( mSubjectInstancesImpl == null)
				{
                    WebServices.Services.Assigner.ExecuteInfo[] records = Provider.AssignerService.GetInstanceExecutes(mInstanceImpl.ID);
					mSubjectInstancesImpl = new SubjectInstancesImpl(this,records,mInstanceImpl);
				}

				return mSubjectInstancesImpl;
			}
		}


        /// <summary>
        /// Builds one record per user or group for each mode to be changed, sends them all in a
        /// single call, and then refreshes the cache. Assigning requires a mode; unassigning with
        /// no mode expands each item into three records (Test, Production and All). For example,
        /// unassigning two users and one group with no mode sends 9 records, while the same call
        /// with mode Test sends 3. With no users or groups, nothing is sent and nothing is
        /// refreshed.
        /// </summary>
        private void InnerDoSurveyorsAndGroups(STG.ClientInterface.Security.IUserList inUserList, STG.ClientInterface.Security.IGroupList inGroupList, bool inAssign, STG.ClientInterface.eAssignmentMode? inType, bool inShouldUpdateMode, STG.ClientInterface.eAssignmentMode inNewMode)
		{
            ArrayList records = new ArrayList();

            if (inAssign)
            {
                // Throws for an assign without a mode; only an unassign may expand into all three
                // modes.
                if (inType == null || !inType.HasValue) throw new STG.ClientInterface.Misc.STGAPINotImplException("This only works for un assign");
            } 
			
            if (inUserList != null && inUserList.Count > 0)
			{
				// The casts require the concrete list types from this API, so another IUserList or
				// IGroupList implementation fails with InvalidCastException.
				UserListImpl users = (UserListImpl)inUserList;
				foreach (UserImpl user in users.ToArray())
				{
                    if (inType == null || !inType.HasValue)
                    {
                        records.Add(this.PrepareRecord(user, inAssign, (byte)STG.ClientInterface.eAssignmentMode.Test, inShouldUpdateMode, (byte)inNewMode));
                        records.Add(this.PrepareRecord(user, inAssign, (byte)STG.ClientInterface.eAssignmentMode.Production, inShouldUpdateMode, (byte)inNewMode));
                        records.Add(this.PrepareRecord(user, inAssign, (byte)STG.ClientInterface.eAssignmentMode.All, inShouldUpdateMode, (byte)inNewMode));
                    }
                    else
                    {
                        records.Add(this.PrepareRecord(user, inAssign, (byte)inType.Value, inShouldUpdateMode, (byte)inNewMode));
                    }
				}
			}

            if (inGroupList != null && inGroupList.Count > 0)
			{
				GroupListImpl groups = (GroupListImpl)inGroupList;
				foreach (GroupImpl group in groups.ToArray())
				{
                    if (inType == null || !inType.HasValue)
                    {
                        records.Add(this.PrepareRecord(group, inAssign, (byte)STG.ClientInterface.eAssignmentMode.Test, inShouldUpdateMode, (byte)inNewMode));
                        records.Add(this.PrepareRecord(group, inAssign, (byte)STG.ClientInterface.eAssignmentMode.Production, inShouldUpdateMode, (byte)inNewMode));
                        records.Add(this.PrepareRecord(group, inAssign, (byte)STG.ClientInterface.eAssignmentMode.All, inShouldUpdateMode, (byte)inNewMode));
                    }
                    else
                    {
                        records.Add(this.PrepareRecord(group, inAssign, (byte)inType.Value, inShouldUpdateMode, (byte)inNewMode));
                    }
				}
			}

			// Refresh runs only after the server call succeeds; any failure in the call or in
			// Refresh is wrapped as STGAPIServerError.
			if (records.Count > 0)
			{
				try
				{

                    Provider.AssignerService.UpdateSurveyorSubjectAssigings((WebServices.Services.Assigner.SurveyorSubjectAssigningRecord[])records.ToArray(typeof(WebServices.Services.Assigner.SurveyorSubjectAssigningRecord)));

					this.Refresh();
				}
				catch (Exception e)
				{
					throw new STG.ClientInterface.Misc.STGAPIServerError("While assigning surveyors",e);
				}
			}
		}


		/// <summary>
		/// Converts each e-mail subject into an AssignedSubject under the STGFree store and assigns
		/// the whole batch in one call. An empty list makes no server call and does not refresh. A
		/// null list throws when Count is read, and a list that is not EMailSubjectListImpl fails
		/// the cast.
		/// </summary>
		public void AssignEmailSubjects(STG.ClientInterface.Subjects.IEMailSubjectList inSubjectList)
		{
			if (inSubjectList.Count > 0)
			{
				EMailSubjectListImpl subjects = (EMailSubjectListImpl)inSubjectList;
				ArrayList records = new ArrayList();
				foreach (EMailSubjectImpl subject in subjects.ToArray())
				{
					records.Add(PrepareRecord(subject));
				}

				try
				{
                    Provider.AssignerService.AssignSubjects(mInstanceImpl.ID, (WebServices.Services.Assigner.AssignedSubject[])records.ToArray(typeof(WebServices.Services.Assigner.AssignedSubject)));
					this.Refresh();
				}
				catch (Exception e)
				{
					throw new STG.ClientInterface.Misc.STGAPIServerError("While assigning email subjects",e);
				}
			}
		}

		/// <summary>
		/// Mirrors AssignEmailSubjects, but calls RemoveSubjects with the same records, so one
		/// record must identify a subject the same way on assign and on remove.
		/// </summary>
		public void UnAssignEmaiSubjects(STG.ClientInterface.Subjects.IEMailSubjectList inSubjectList)
		{
			if (inSubjectList.Count > 0)
			{
				EMailSubjectListImpl subjects = (EMailSubjectListImpl)inSubjectList;
				ArrayList records = new ArrayList();

				foreach (EMailSubjectImpl subject in subjects.ToArray())
				{
					records.Add(PrepareRecord(subject));
				}

				try
				{
                    Provider.AssignerService.RemoveSubjects(mInstanceImpl.ID, (WebServices.Services.Assigner.AssignedSubject[])records.ToArray(typeof(WebServices.Services.Assigner.AssignedSubject)));
					this.Refresh();
				}
				catch (Exception e)
				{
					throw new STG.ClientInterface.Misc.STGAPIServerError("While un-assigning email subjects",e);
				}
			}
		}

		/// <summary>
		/// Converts each anonymous subject with the STGAnonymous store and its mailing list as the
		/// unique key, then assigns the batch; an empty list sends nothing.
		/// </summary>
		public void AssignAnonymosSubjects(STG.ClientInterface.Subjects.IAnonymousSubjectList inSubjectList)
		{
			if (inSubjectList.Count > 0)
			{
				AnonymousSubjectListImpl subjects = (AnonymousSubjectListImpl)inSubjectList;
				ArrayList records = new ArrayList();
				foreach (AnonymousSubjectImpl subject in subjects.ToArray())
				{
					records.Add(PrepareRecord(subject));
				}

				try
				{
                    Provider.AssignerService.AssignSubjects(mInstanceImpl.ID, (WebServices.Services.Assigner.AssignedSubject[])records.ToArray(typeof(WebServices.Services.Assigner.AssignedSubject)));
					this.Refresh();
				}
				catch (Exception e)
				{
					throw new STG.ClientInterface.Misc.STGAPIServerError("While assigning anonymous subjects",e);
				}
			}
		}

		/// <summary>
		/// Removes anonymous subjects using records built exactly as for assigning them.
		/// </summary>
		public void UnAssignAnonymosSubjects(STG.ClientInterface.Subjects.IAnonymousSubjectList inSubjectList)
		{
			if (inSubjectList.Count > 0)
			{
				AnonymousSubjectListImpl subjects = (AnonymousSubjectListImpl)inSubjectList;
				ArrayList records = new ArrayList();

				foreach (AnonymousSubjectImpl subject in subjects.ToArray())
				{
					records.Add(PrepareRecord(subject));
				}

				try
				{
                    Provider.AssignerService.RemoveSubjects(mInstanceImpl.ID, (WebServices.Services.Assigner.AssignedSubject[])records.ToArray(typeof(WebServices.Services.Assigner.AssignedSubject)));
					this.Refresh();
				}
				catch (Exception e)
				{
					throw new STG.ClientInterface.Misc.STGAPIServerError("While un-assigning anonymous subjects",e);
				}
			}
		}

		/// <summary>
		/// Store subjects keep their own store, sub-store and unique key in the record; an empty
		/// list sends nothing and does not refresh.
		/// </summary>
		public void AssignStoreSubjects(STG.ClientInterface.Subjects.IStoreSubjectList inSubjectList)
		{
			if (inSubjectList.Count > 0)
			{
				StoreSubjectListImpl subjects = (StoreSubjectListImpl)inSubjectList;
				ArrayList records = new ArrayList();
				foreach (StoreSubjectImpl subject in subjects.ToArray())
				{
					records.Add(PrepareRecord(subject));
				}

				try
				{
                    Provider.AssignerService.AssignSubjects(mInstanceImpl.ID, (WebServices.Services.Assigner.AssignedSubject[])records.ToArray(typeof(WebServices.Services.Assigner.AssignedSubject)));
					this.Refresh();
				}
				catch (Exception e)
				{
					throw new STG.ClientInterface.Misc.STGAPIServerError("While assigning store subjects",e);
				}
			}
		}

		public void UnAssignStoreSubjects(STG.ClientInterface.Subjects.IStoreSubjectList inSubjectList)
		{
			if (inSubjectList.Count > 0)
			{
				StoreSubjectListImpl subjects = (StoreSubjectListImpl)inSubjectList;
				ArrayList records = new ArrayList();

				foreach (StoreSubjectImpl subject in subjects.ToArray())
				{
					records.Add(PrepareRecord(subject));
				}

				try
				{
                    Provider.AssignerService.RemoveSubjects(mInstanceImpl.ID, (WebServices.Services.Assigner.AssignedSubject[])records.ToArray(typeof(WebServices.Services.Assigner.AssignedSubject)));
					this.Refresh();
				}
				catch (Exception e)
				{
					throw new STG.ClientInterface.Misc.STGAPIServerError("While un-assigning store subjects",e);
				}
			}
		}


        /// <summary>
        /// Accepts a mixed list. Each subject goes through the PrepareRecord overload that
        /// dispatches on Type, so e-mail, anonymous and store subjects can share one batch.
        /// </summary>
        public void AssignSubjects(STG.ClientInterface.Subjects.ISubjectList inSubjectList)
        {
            if (inSubjectList.Count > 0)
            {
                SubjectListImpl subjects = (SubjectListImpl)inSubjectList;
                ArrayList records = new ArrayList();

                foreach (STG.ClientInterface.Subjects.ISubject subject in subjects.ToArray())
                {
                    records.Add(PrepareRecord(subject));
                }

                try
                {
                    this.Provider.AssignerService.AssignSubjects(mInstanceImpl.ID, (WebServices.Services.Assigner.AssignedSubject[])records.ToArray(typeof(WebServices.Services.Assigner.AssignedSubject)));
                    this.Refresh();
                }
                catch (Exception e)
                {
                    throw new STG.ClientInterface.Misc.STGAPIServerError("While assigning subjects", e);
                }
            }
        }

        /// <summary>
        /// Removes a mixed batch, building its records the same way AssignSubjects does.
        /// </summary>
        public void UnAssignSubjects(STG.ClientInterface.Subjects.ISubjectList inSubjectList)
        {
            if (inSubjectList.Count > 0)
            {
                SubjectListImpl subjects = (SubjectListImpl)inSubjectList;
                ArrayList records = new ArrayList();

                foreach (STG.ClientInterface.Subjects.ISubject subject in subjects.ToArray())
                {
                    records.Add(PrepareRecord(subject));
                }

                try
                {
                    this.Provider.AssignerService.RemoveSubjects(mInstanceImpl.ID, (WebServices.Services.Assigner.AssignedSubject[])records.ToArray(typeof(WebServices.Services.Assigner.AssignedSubject)));
                    this.Refresh();
                }
                catch (Exception e)
                {
                    throw new STG.ClientInterface.Misc.STGAPIServerError("While un-assigning  subjects", e);
                }
            }
        }

        /// <summary>
        /// Clears every cached collection so that the next property read goes back to the server.
        /// Because InitUsersGroups sets all the user and group fields together, clearing them all
        /// keeps them consistent with each other.
        /// </summary>
        public void Refresh()
        {
            this.mGroupsImpl = null;
            this.mUsersImpl = null;
            this.mTestUsersImpl = null;
            this.mTestGroupsImpl = null;
            this.mProdUsersImpl = null;
            this.mProdGroupsImpl = null;

            this.mAssignedItems = null;

            this.mEMailSubjectsImpl = null;
            this.mAnonymousSubjectsImpl = null;
            this.mSubjectInstancesImpl = null;
            this.mStoreSubjectsImpl = null;
        }

		/// <summary>
		/// Fetches every surveyor-subject record for the instance and keeps only assigned records
		/// under the STGAnonymous sub-store, which are the ones that PrepareRecord for users and
		/// groups writes. Each kept record is sorted by IsUser and Mode into the all, test and
		/// production lists, and a record with Mode All lands in all three. Each record adds a new
		/// object, so a user with one Test record and one Production record appears twice in the
		/// all-users list, once in test and once in production. The fields are assigned only after
		/// the loop, so a failing server call leaves them all null.
		/// </summary>
		private void InitUsersGroups()
		{
            //Hold all the users
            ArrayList allUsers = new ArrayList();
            ArrayList allGroups = new ArrayList();

            //Hold the test users
            ArrayList testUsers = new ArrayList();
            ArrayList testGroups = new ArrayList();

            //Hold the prod users 
            ArrayList prodUsers = new ArrayList();
            ArrayList prodGroups = new ArrayList();

            
			Dictionary<string,AssignedItemImpl> temp = new Dictionary<string,AssignedItemImpl>();
            
            WebServices.Services.Assigner.SurveyorSubjectAssigningRecord[] records = Provider.AssignerService.GetInstanceSubjectsAssignings(mInstanceImpl.ID);

            foreach (WebServices.Services.Assigner.SurveyorSubjectAssigningRecord rec in records)
			{
                if (rec.IsAssigned && rec.SubSubjStoreID == SurveyToGo.ServerClientEnums.eSpeicalSubjStoreID.STGAnonymous.ToString())
				{
					if (rec.IsUser)
					{
						allUsers.Add(new UserImpl(this, rec.GroupName,rec.GroupID,rec.OrgID));

                        if (rec.Mode == (int)STG.ClientInterface.eAssignmentMode.Production || rec.Mode == (int)STG.ClientInterface.eAssignmentMode.All)
                        {
                            prodUsers.Add(new UserImpl(this, rec.GroupName, rec.GroupID, rec.OrgID));
                        }

                        if (rec.Mode == (int)STG.ClientInterface.eAssignmentMode.Test || rec.Mode == (int)STG.ClientInterface.eAssignmentMode.All)
                        {
                            testUsers.Add(new UserImpl(this, rec.GroupName, rec.GroupID, rec.OrgID));
                        }

                        // A second record for the same ID means it is assigned in more than one
                        // mode; Mode All marks such an entry as mixed, so AssignedSurveyorItems
                        // holds one item per ID rather than one per record.
                        if (temp.ContainsKey(rec.GroupID))
						{
							temp[rec.GroupID].Mode = (int)STG.ClientInterface.eAssignmentMode.All;
						}
						else
						{
                            temp[rec.GroupID] = new AssignedItemImpl(this, new UserImpl(this, rec.GroupName, rec.GroupID, rec.OrgID), rec.Mode);
						}
					}
					else
					{
						allGroups.Add(new GroupImpl(this, rec.GroupName,rec.GroupID,rec.OrgID));

                        if (rec.Mode == (int)STG.ClientInterface.eAssignmentMode.Production || rec.Mode == (int)STG.ClientInterface.eAssignmentMode.All)
                        {
                            prodGroups.Add(new GroupImpl(this, rec.GroupName, rec.GroupID, rec.OrgID));
                        }

                        if (rec.Mode == (int)STG.ClientInterface.eAssignmentMode.Test || rec.Mode == (int)STG.ClientInterface.eAssignmentMode.All)
                        {
                            testGroups.Add(new GroupImpl(this, rec.GroupName, rec.GroupID, rec.OrgID));
                        }

                        if (temp.ContainsKey(rec.GroupID))
						{
							temp[rec.GroupID].Mode = (int)STG.ClientInterface.eAssignmentMode.All;
						}
						else
						{
                            temp[rec.GroupID] = new AssignedItemImpl(this, new GroupImpl(this, rec.GroupName, rec.GroupID, rec.OrgID), rec.Mode);
						}
					}
				}
			}

            mUsersImpl = new UsersImpl(this, (UserImpl[])allUsers.ToArray(typeof(UserImpl)));
			mGroupsImpl = new GroupsImpl(this, (GroupImpl[])allGroups.ToArray(typeof(GroupImpl)));

            mTestUsersImpl = new UsersImpl(this, (UserImpl[])testUsers.ToArray(typeof(UserImpl)));
            mTestGroupsImpl = new GroupsImpl(this, (GroupImpl[])testGroups.ToArray(typeof(GroupImpl)));

            mProdUsersImpl = new UsersImpl(this, (UserImpl[])prodUsers.ToArray(typeof(UserImpl)));
            mProdGroupsImpl = new GroupsImpl(this, (GroupImpl[])prodGroups.ToArray(typeof(GroupImpl)));

			// The dictionary's values become the item array, in the order the dictionary
			// enumerates them.
			mAssignedItems = new AssignedItemImpl[temp.Values.Count];
			temp.Values.CopyTo(mAssignedItems,0);
		}


        /// <summary>
        /// Targets the STGAnonymous store for both store IDs, with a quota of -1. UpdateMode and
        /// NewMode are passed through so that an unassign can also switch the remaining mode on the
        /// server.
        /// </summary>
        private WebServices.Services.Assigner.SurveyorSubjectAssigningRecord PrepareRecord(STG.ClientInterface.Security.IUser inUser, bool inAssigned, byte inMode, bool inUpdateMode, byte inNewMode)
		{
            return new WebServices.Services.Assigner.SurveyorSubjectAssigningRecord
            {
                GroupID = inUser.ID,
                GroupName = inUser.Name,
                InstanceID = mInstanceImpl.ID,
                IsAssigned = inAssigned,
                IsUser = true,
                Quata = -1,
                OrgID = inUser.OrgID,
                SubSubjStoreID = SurveyToGo.ServerClientEnums.eSpeicalSubjStoreID.STGAnonymous.ToString(),
                SubjStoreID = SurveyToGo.ServerClientEnums.eSpeicalSubjStoreID.STGAnonymous.ToString(),
                Mode = inMode,
                UpdateMode = inUpdateMode,
                NewMode = inNewMode
            };

		}

        /// <summary>
        /// Same record as for a user, but with IsUser false, so the server reads GroupID as a
        /// group.
        /// </summary>
        private WebServices.Services.Assigner.SurveyorSubjectAssigningRecord PrepareRecord(STG.ClientInterface.Security.IGroup inGroup, bool inAssigned, byte inMode, bool inUpdateMode, byte inNewMode)
		{
            return new WebServices.Services.Assigner.SurveyorSubjectAssigningRecord
            {
                GroupID = inGroup.ID,
                GroupName = inGroup.Name,
                InstanceID = mInstanceImpl.ID,
                IsAssigned = inAssigned,
                IsUser = false,
                Quata = -1,
                OrgID = inGroup.OrgID,
                SubSubjStoreID = SurveyToGo.ServerClientEnums.eSpeicalSubjStoreID.STGAnonymous.ToString(),
                SubjStoreID = SurveyToGo.ServerClientEnums.eSpeicalSubjStoreID.STGAnonymous.ToString(),
                Mode = inMode,
                UpdateMode = inUpdateMode,
                NewMode = inNewMode
            };
		}

        /// <summary>
        /// The e-mail address is the unique key, and both store IDs are the STGFree special store.
        /// </summary>
        private static WebServices.Services.Assigner.AssignedSubject PrepareRecord(STG.ClientInterface.Subjects.IEMailSubject inSubject)
        {
            return new WebServices.Services.Assigner.AssignedSubject()
            {
                StoreID = SurveyToGo.ServerClientEnums.eSpeicalSubjStoreID.STGFree.ToString(),
				SubStoreID = SurveyToGo.ServerClientEnums.eSpeicalSubjStoreID.STGFree.ToString(),
                UserName = inSubject.Name,
                UserUnique = inSubject.EMail
            };
		}

        /// <summary>
        /// The mailing list becomes the unique key, and Completed is set to 4, which no other
        /// subject record here sets.
        /// </summary>
        private static WebServices.Services.Assigner.AssignedSubject PrepareRecord(STG.ClientInterface.Subjects.IAnonymousSubject inSubject)
		{
            return new WebServices.Services.Assigner.AssignedSubject()
            {
                StoreID = SurveyToGo.ServerClientEnums.eSpeicalSubjStoreID.STGAnonymous.ToString(),
				SubStoreID = SurveyToGo.ServerClientEnums.eSpeicalSubjStoreID.STGAnonymous.ToString(),
                UserName = inSubject.Name,
                UserUnique = inSubject.MailingList,
                Completed = 4
            };
		}

        private static WebServices.Services.Assigner.AssignedSubject PrepareRecord(STG.ClientInterface.Subjects.IStoreSubject inSubject)
		{
            return new WebServices.Services.Assigner.AssignedSubject()
            {
                StoreID = inSubject.StoreID,
                SubStoreID = inSubject.SubStoreID,
                UserUnique = inSubject.UserUnique,
                UserName = inSubject.Name
            };
		}


		/// <summary>
		/// Dispatches on the subject's Type to the typed overload, so the object must really
		/// implement the matching interface or the cast throws. For any other Type value the result
		/// stays null, and that null is what goes into the batch.
		/// </summary>
		public static WebServices.Services.Assigner.AssignedSubject PrepareRecord(STG.ClientInterface.Subjects.ISubject inSubject)
		{
            WebServices.Services.Assigner.AssignedSubject result = null;

			switch (inSubject.Type)
			{
				case STG.ClientInterface.Subjects.eSubjectType.Anonymous:
					result = PrepareRecord((STG.ClientInterface.Subjects.IAnonymousSubject)inSubject);
					break;
				case STG.ClientInterface.Subjects.eSubjectType.Email:
					result = PrepareRecord((STG.ClientInterface.Subjects.IEMailSubject)inSubject);
					break;
				case STG.ClientInterface.Subjects.eSubjectType.Store:
					result = PrepareRecord((STG.ClientInterface.Subjects.IStoreSubject)inSubject);
					break;
			}

			return result;
		}

		/// <summary>
		/// Assigns with UpdateMode false; NewMode is the enum's zero value and is sent only as a
		/// placeholder next to that false flag.
		/// </summary>
		public void AssignSurveyorsAndGroups(STG.ClientInterface.Security.IUserList inUserList, STG.ClientInterface.Security.IGroupList inGroupList, STG.ClientInterface.eAssignmentMode inMode)
		{
			InnerDoSurveyorsAndGroups(inUserList, inGroupList, true, inMode, false, default(STG.ClientInterface.eAssignmentMode));
		}

		/// <summary>
		/// A given new mode turns UpdateMode on and is sent as NewMode; with no new mode,
		/// UpdateMode is false and NewMode is sent as All. A null inMode unassigns in all three
		/// modes.
		/// </summary>
		public void UnAssignSurveyorsAndGroups(STG.ClientInterface.Security.IUserList inUserList, STG.ClientInterface.Security.IGroupList inGroupList, STG.ClientInterface.eAssignmentMode? inMode, STG.ClientInterface.eAssignmentMode? inNewMode)
		{
			InnerDoSurveyorsAndGroups(inUserList, inGroupList, false, inMode, (inNewMode!=null) && (inNewMode != null), (inNewMode != null && inNewMode != null)? inNewMode.Value : STG.ClientInterface.eAssignmentMode.All);
		}

		/// <summary>
		/// The overloads without a quota pass -1, the same quota the bulk surveyor records use.
		/// </summary>
		public bool AssignSurveyorSubject(STG.ClientInterface.Security.IUser inUser, STG.ClientInterface.Subjects.IStoreSubject inSubject, STG.ClientInterface.eAssignmentMode inMode)
		{
            return UpdateSurveyorSubject(inUser.OrgID, inUser.ID, inSubject.StoreID, inSubject.SubStoreID, inSubject.UserUnique, inSubject.Name, true, GetAssignMode(inMode),-1);
		}

		/// <summary>
		/// Uses the store's provider instance ID as the store ID and the store's own ID as the
		/// sub-store ID, the same split used by the query filters.
		/// </summary>
		public bool AssignSurveyorSubject(STG.ClientInterface.Security.IUser inUser, STG.ClientInterface.Subjects.ISubjectStore inStore, string inSubjectUnique, string inSubjectName, STG.ClientInterface.eAssignmentMode inMode)
		{
			return UpdateSurveyorSubject(inUser.OrgID, inUser.ID, inStore.StoreProviderInstance.ID.ToString(),inStore.ID,inSubjectUnique,inSubjectName,true, GetAssignMode(inMode),-1);			
		}

		public bool AssignSurveyorSubject(STG.ClientInterface.Security.IUser inUser, STG.ClientInterface.Subjects.IStoreSubject inSubject, STG.ClientInterface.eAssignmentMode inMode, int inQuota)
		{
			return UpdateSurveyorSubject(inUser.OrgID, inUser.ID, inSubject.StoreID, inSubject.SubStoreID, inSubject.UserUnique, inSubject.Name, true, GetAssignMode(inMode), inQuota);
		}

		public bool AssignSurveyorSubject(STG.ClientInterface.Security.IUser inUser, STG.ClientInterface.Subjects.ISubjectStore inStore, string inSubjectUnique, string inSubjectName, STG.ClientInterface.eAssignmentMode inMode, int inQuota)
		{
			return UpdateSurveyorSubject(inUser.OrgID, inUser.ID, inStore.StoreProviderInstance.ID.ToString(),inStore.ID,inSubjectUnique,inSubjectName,true, GetAssignMode(inMode),inQuota);			
		}

		/// <summary>
		/// Unassigning sends an empty subject name; the subject is identified by its store,
		/// sub-store and unique key.
		/// </summary>
		public bool UnAssignSurveyorSubject(STG.ClientInterface.Security.IUser inUser, STG.ClientInterface.Subjects.IStoreSubject inSubject, STG.ClientInterface.eAssignmentMode inMode)
		{
			return UpdateSurveyorSubject(inUser.OrgID, inUser.ID, inSubject.StoreID, inSubject.SubStoreID, inSubject.UserUnique, string.Empty, false, GetAssignMode(inMode),-1);
		}

		public bool UnAssignSurveyorSubject(STG.ClientInterface.Security.IUser inUser, STG.ClientInterface.Subjects.ISubjectStore inStore, string inSubjectUnique, STG.ClientInterface.eAssignmentMode inMode)
		{
			return UpdateSurveyorSubject(inUser.OrgID, inUser.ID, inStore.StoreProviderInstance.ID.ToString(),inStore.ID,inSubjectUnique,string.Empty,false, GetAssignMode(inMode),-1);
		}

		/// <summary>
		/// Sends the enum's underlying value as a byte, so any member value above 255 would be
		/// truncated.
		/// </summary>
		private static byte GetAssignMode(STG.ClientInterface.eAssignmentMode inMode)
		{
			return (byte)inMode;
		}

        public STG.ClientInterface.Security.IGroups AssignedProdSurveyorGroups
        {
            get
            {
                if (mProdGroupsImpl == null)
                {
                    InitUsersGroups();
                }

                return mProdGroupsImpl;
            }
        }

        public STG.ClientInterface.Security.IUsers AssignedProdSurveyors
        {
            get
            {
                if (mProdUsersImpl == null)
                {
                    InitUsersGroups();
                }

                return mProdUsersImpl;
            }
        }
    	/// <summary>
    	/// Returns the cached array itself, so a caller that changes its elements changes the cache
    	/// until the next Refresh.
    	/// </summary>
    	public STG.ClientInterface.Instances.IAssignedItem[] AssignedSurveyorItems
		{
			get
			{
				if (mAssignedItems == null)
				{
					InitUsersGroups();
				}

				return mAssignedItems;
			}
		}

        /// <summary>
        /// Returns the groups whose records are in Test or All mode.
        /// </summary>
        public STG.ClientInterface.Security.IGroups AssignedTestProdSurveyorGroups
        {
            get
            {
                if (mTestGroupsImpl == null)
                {
                    InitUsersGroups();
                }

                return mTestGroupsImpl;
            }
        }
        

        /// <summary>
        /// Returns the users whose records are in Test or All mode, filled by the same
        /// InitUsersGroups pass as the other collections.
        /// </summary>
        public STG.ClientInterface.Security.IUsers AssignedTestSurveyors
        {
            get
            {
                if (mTestUsersImpl == null)
                {
                    InitUsersGroups();
                }

                return mTestUsersImpl;
            }
        }
    }

}
