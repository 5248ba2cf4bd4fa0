/*
 * Represents a survey's results held by the web service and caches up to three views of them: the
 * full result DataSet, a DataSet found with a filter, and a compressed table. Loaded flags let the
 * full and filtered data load from the service lazily on first access. Subject unique arrays are
 * built on demand from whichever view is active, with the compressed view taking precedence over
 * the filtered view and the filtered view over the full one. Failed service calls are turned into
 * exceptions by reading the auth header flags. AddResults uploads new rows, marks the full data as
 * stale and appends to the cached unique array when one exists.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Xml;
using SurveyToGo.Storing;
using SurveyToGo.Logic;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.WebServices.Services.Assigner;

namespace SurveyToGo.Storing.WebService
{
    public class WSStoreResult: WSStoreBase, ISurveyStoreResult
    {

		#region Members
		protected WSStoreSurvey mSurvey;
		/// <summary>
		/// Starts as an empty DataSet; while mLoaded is false, the next Data access replaces it
		/// with the server copy.
		/// </summary>
		protected DataSet mData = new DataSet("Result");
		/// <summary>
		/// Stays an empty DataSet unless a filter load or the third constructor supplies one.
		/// </summary>
		protected DataSet mFilteredData = new DataSet("Result");
		protected bool mLoaded = false;
        protected bool mLoadedFiltered = false;
		/// <summary>
		/// Cleared by Delete and Restore, after which SaveToFile calls Create and so writes an
		/// empty DataSet.
		/// </summary>
		protected bool mCreated = false;
        /// <summary>
        /// A null cache means the array must be rebuilt from its data source on next read; the same
        /// holds for the filtered and compressed caches.
        /// </summary>
        protected SubjectUniques[] mSubjectUniquesArray = null;
        protected SubjectUniques[] mSubjectUniquesArrayFiltered = null;
        protected SubjectUniques[] mSubjectUniquesArrayCompressed = null;
        private DataTable mCompressedTable = null;
        private DataSet mCompressedDS = null;
		/// <summary>
		/// Passed to the service's find calls; in GetXMLData it selects a single header request
		/// instead of block-by-block fetching.
		/// </summary>
		protected bool mOnlyHeaders = false;
        private ResultSearchFilterImpl mFilter = null;
		#endregion

		#region Constructors

		internal WSStoreResult(WSStoreSurvey inSurvey, WSStoreBase inBase):base(inBase)
		{
			mSurvey = inSurvey;
		}

		internal WSStoreResult(WSStoreSurvey inSurvey, ResultSearchFilterImpl inFilter, bool inOnlyHeaders, WSStoreBase inBase):base(inBase)
		{
			mSurvey = inSurvey;
			mFilter = inFilter;
			mOnlyHeaders = inOnlyHeaders;
		}

        /// <summary>
        /// Marks the supplied filtered data as loaded, so FilteredData returns it without asking
        /// the server.
        /// </summary>
        internal WSStoreResult(WSStoreSurvey inSurvey, ResultSearchFilterImpl inFilter, DataSet inData, WSStoreBase inBase)
            : base(inBase)
        {
            mSurvey = inSurvey;
            mFilter = inFilter;
            mFilteredData = inData;
            mLoadedFiltered = true;
        }
		#endregion
		

		#region WSStoreResult members

		//properties
		public int Count
		{
			get
			{
                // Reads the survey's cached count and makes no server call; RealCount below
                // queries the server each time.
                return mSurvey.QuickInfo.mResultsCount;
			}
		}

        public int RealCount
        {
            get
            {
                int count = WebService.GetResultsCount(this.Survey.ID);
                // The service reports failure with -1, so a zero count is a valid result.
                if (count == -1)
                {
                    if (AuthInfoHeader.NotAuthorized)
                    {
                        throw new SurveyToGo.WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
                    }
                    else if (AuthInfoHeader.NotLoggedin)
                    {
                        throw new SurveyToGo.WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
                    }
                    else
                    {
                        throw new Exception("Unable to retrive results count");
                    }
                }
                return count;
            }
        }

		[Obsolete]
		public DataSet Data
		{
			get
			{
				if(!mLoaded)
				{
					LoadData();
				}
				return mData;
			}
			// Dropping the cached unique array makes it rebuild from the new data; mLoaded is left
			// unchanged, so a value set before the first load is replaced by server data on the
			// next get.
			set
			{
				mData = value;
                mSubjectUniquesArray = null;
			}
		}

		public ISurveyStoreSurvey Survey
		{
			get
			{
				return mSurvey;
			}
		}
		//--
		//methods

		protected void LoadData()
		{
			DataSet tmp = WebService.GetResultData(mSurvey.ID);
			if(tmp != null)
			{
				mData = tmp;
				mCreated = true;
				mLoaded = true;
                mSubjectUniquesArray = null;
				
			} else {
				if(AuthInfoHeader.NotAuthorized)
				{
					throw new AuthFailedException(AuthInfoHeader.ErrorMessage);
				}
				else if(AuthInfoHeader.NotLoggedin)
				{
					throw new NotLoggedinException(AuthInfoHeader.ErrorMessage);
				}
				else
				{
					throw new Exception("Unable to retrive results");
				}
			}
		}


		/// <summary>
		/// Replaces the data with an empty DataSet named "Subjects" and marks it loaded, so no
		/// server fetch follows.
		/// </summary>
		public void Create()
		{
			try
			{
				mData = new DataSet("Subjects");
				mLoaded = true;
				mCreated = true;
			}
			catch (Exception e)
			{
				throw e;
			}
		}


		public void Delete()
		{
			Delete (false);
		}

		/// <summary>
		/// On success it clears the local data and zeroes the survey's subject count; mLoaded stays
		/// true, so Data then returns the cleared set without refetching.
		/// </summary>
		public void Delete(bool inPermanently)
		{
			if(WebService.DeleteResults(mSurvey.ID, inPermanently))
			{
                mCreated = false;
                mData.Clear();
                mSurvey.SubjectsCount = 0;
			}
			else
			{
				if(AuthInfoHeader.NotAuthorized)
				{
					throw new AuthFailedException(AuthInfoHeader.ErrorMessage);
				}
				else if(AuthInfoHeader.NotLoggedin)
				{
					throw new NotLoggedinException();
				}
				else
				{
					throw new Exception("Unable to delete results");
				}
			}

		}

		/// <summary>
		/// A successful restore resets local state exactly as Delete does, so the restored rows are
		/// not in mData until it is reloaded.
		/// </summary>
		public void Restore()
		{
			if(WebService.RestoreResults(mSurvey.ID))
			{
				mCreated = false;
				mData.Clear();
                mSurvey.SubjectsCount = 0;
			}
			else
			{
				if(AuthInfoHeader.NotAuthorized)
				{
					throw new AuthFailedException(AuthInfoHeader.ErrorMessage);
				}
				else if(AuthInfoHeader.NotLoggedin)
				{
					throw new NotLoggedinException(AuthInfoHeader.ErrorMessage);
				}
				else
				{
					throw new Exception("Error while trying to restore results");
				}
			}
		}

		/// <summary>
		/// For example, after Delete, mLoaded is true and mCreated is false, so Create runs and the
		/// file holds an empty "Subjects" DataSet.
		/// </summary>
		public void SaveToFile(string inFullPath)
		{
			if(!mLoaded)
			{
				LoadData();
			}
			if(!mCreated)
			{
				Create();
			}
			// Fixing the locale to en-US makes culture-dependent values serialize the same way on
			// every machine.
			Data.Locale = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
			// Encoding.Unicode writes UTF-16, and WriteSchema below includes the schema so the
			// file can be read back with its types.
			XmlTextWriter writer = new XmlTextWriter(inFullPath, System.Text.Encoding.Unicode); 
			using(Stream s = writer.BaseStream)
			{
				try
				{
					writer.Formatting = Formatting.Indented;
					Data.WriteXml(writer, XmlWriteMode.WriteSchema);
					writer.Close();
				}
				catch (Exception e)
				{
					// The writer is closed before the exception is rethrown; a failure while
					// closing is ignored.
					try
					{
						writer.Close();
					}
					catch{}
					throw e;
				}
			}
		}
		#endregion
		#region ISurveyStoreResult Members

        protected SubjectUniques[] SubjectUniquesArrayCompressed
        {
            get
            {
                if (mSubjectUniquesArrayCompressed == null)
                    ReGenerateSubjectUniquesCompressed();
                return mSubjectUniquesArrayCompressed;
            }
        }

        protected SubjectUniques[] SubjectUniquesArrayFiltered
        {
            get
            {
                if (mSubjectUniquesArrayFiltered == null)
                    ReGenerateSubjectUniquesFiltered();
                return mSubjectUniquesArrayFiltered;
            }
        }

        protected SubjectUniques[] SubjectUniquesArray
        {
            get
            {
                if (mSubjectUniquesArray == null)
                    ReGenerateSubjectUniques();
                return mSubjectUniquesArray;
            }
        }


		public ResultsSubjStore[] GetResultsSubjStores(int[] subjectIDs) 
		{
			ResultsSubjStore[] retStores = null;

			return retStores;
		}

        /// <summary>
        /// The compressed view wins when present; HasFilteredResults already excludes that case.
        /// </summary>
        public SubjectUniques[] GetResultSubjectUniques()
        {
            SubjectUniques[] retStores = null;

            //Bool says if we should send back the compressed results or not...
            if (HasCompressedResults)
                retStores = SubjectUniquesArrayCompressed;
            else if (HasFilteredResults)
                retStores = SubjectUniquesArrayFiltered;
            else
                retStores = SubjectUniquesArray;
            return retStores;
        }

        /// <summary>
        /// Starts from an empty array and appends one entry per compressed row; mCompressedTable
        /// must be non-null here because its Rows are read.
        /// </summary>
        protected void ReGenerateSubjectUniquesCompressed()
        {
            mSubjectUniquesArrayCompressed = new SubjectUniques[0];
            UpdateSubjectUniquesCompressed();
        }

        protected void ReGenerateSubjectUniquesFiltered()
        {
            // Builds Subjects from the filtered DataSet, which triggers the filter load if it has
            // not run yet.
            Subjects subjs = new Subjects(Survey.ID);
            subjs.LoadFromDataSet(this.FilteredData);
            mSubjectUniquesArrayFiltered = new SubjectUniques[0];
            UpdateSubjectUniquesFiltered(subjs);
        }

        protected void ReGenerateSubjectUniques()
        {
            Subjects subjs = new Subjects(Survey.ID);
            subjs.LoadFromDataSet(this.Data);
            mSubjectUniquesArray = new SubjectUniques[0];
            UpdateSubjectUniques(subjs);
        }


        /// <summary>
        /// Grows the array by copying the existing entries and appending one entry per compressed
        /// table row.
        /// </summary>
        protected void UpdateSubjectUniquesCompressed()
        {
            if (mSubjectUniquesArrayCompressed == null)
                ReGenerateSubjectUniquesCompressed();

            SubjectUniques[] retStores = new SubjectUniques[mSubjectUniquesArrayCompressed.Length + mCompressedTable.Rows.Count];
            System.Array.Copy(mSubjectUniquesArrayCompressed, retStores, mSubjectUniquesArrayCompressed.Length);

            int i = mSubjectUniquesArrayCompressed.Length;

            // Columns are looked up by name; each must exist and hold a string in every row,
            // because a DBNull value fails the string cast.
            int subjectStoreID = mCompressedTable.Columns.IndexOf("SubjStoreID");
            int subSubjectStoreID = mCompressedTable.Columns.IndexOf("SubSubjStoreID");
            int userUnique = mCompressedTable.Columns.IndexOf("UserUnique");

            foreach (DataRow row in mCompressedTable.Rows)
            {
                SubjectUniques subjectUniques = new SubjectUniques();
                subjectUniques.StoreID = (string)row[subjectStoreID];
                subjectUniques.SubStoreID = (string)row[subSubjectStoreID];
                subjectUniques.UserUnique = (string)row[userUnique];
                retStores[i++] = subjectUniques;
            }
            mSubjectUniquesArrayCompressed = retStores;
        }

        /// <summary>
        /// For example, with 3 cached entries and 2 subjects passed in, it builds an array of 5,
        /// copies the 3 and writes indexes 3 and 4.
        /// </summary>
        protected void UpdateSubjectUniquesFiltered(Subjects inSubjects)
        {
            if (mSubjectUniquesArrayFiltered == null)
                ReGenerateSubjectUniquesFiltered();

            SubjectUniques[] retStores = new SubjectUniques[mSubjectUniquesArrayFiltered.Length + inSubjects.Count];
            System.Array.Copy(mSubjectUniquesArrayFiltered, retStores, mSubjectUniquesArrayFiltered.Length);

            int i = mSubjectUniquesArrayFiltered.Length;
            foreach (Subject subj in inSubjects)
            {
                SubjectUniques subjectUniques = new SubjectUniques();
                subjectUniques.StoreID = subj.SubjStoreID;
                subjectUniques.SubStoreID = subj.SubSubjStoreID;
                subjectUniques.UserUnique = subj.UserUnique;
                retStores[i] = subjectUniques;
                i++;
            }
            mSubjectUniquesArrayFiltered = retStores;
        }

        /// <summary>
        /// AddResults calls this only when the cache already exists, appending the newly uploaded
        /// subjects instead of rebuilding from Data.
        /// </summary>
        protected void UpdateSubjectUniques(Subjects inSubjects)
        {
            if (mSubjectUniquesArray == null)
                ReGenerateSubjectUniques();

            SubjectUniques[] retStores = new SubjectUniques[mSubjectUniquesArray.Length + inSubjects.Count];
            System.Array.Copy(mSubjectUniquesArray, retStores, mSubjectUniquesArray.Length);

            int i = mSubjectUniquesArray.Length;
            foreach (Subject subj in inSubjects)
            {
                SubjectUniques subjectUniques = new SubjectUniques();
                subjectUniques.StoreID = subj.SubjStoreID;
                subjectUniques.SubStoreID = subj.SubSubjStoreID;
                subjectUniques.UserUnique = subj.UserUnique;
                retStores[i] = subjectUniques;
                i++;
            }
            mSubjectUniquesArray = retStores;
        }

		/// <summary>
		/// Errors are not thrown; any exception is appended to outError and data is then returned
		/// as null.
		/// </summary>
		public string GetXMLData(int inRequestBlockSize, out string outError)
		{
			string data = null;
			outError = string.Empty;
			try
			{
				ResultFilterWire filter = null;
				if(mFilter != null)
				{
					filter = mFilter.Wire;
				}
				else
				{
					// Without a search filter, a filter that holds only the survey ID is sent.
					filter = new ResultFilterWire();
					filter.SurveyID = Survey.ID;
				}
				if(mOnlyHeaders)
				{
					// Header requests go out as a single call, flagged as both the first and the
					// last block.
					data = WebService.FindResultsXML(filter, mOnlyHeaders, true, true);
				}
				else
				{
					System.Text.StringBuilder XMLbuilder = new System.Text.StringBuilder();
					ResultBatcher resBatch = new ResultBatcher();
					// The batcher is initialised with the full filter; each later block request
					// selects rows only by the subject IDs in that block.
					resBatch.Init(WebService, Survey.ID, filter, inRequestBlockSize, out outError);
					ResultFilterWire blockFilter = new ResultFilterWire();
					blockFilter.SurveyID = Survey.ID;
					blockFilter.Mask = eResultFilterMask.SubjectIDs;
					while (resBatch.HasMoreBlocks)
					{
						bool isFirst, isLast;
						int[] currentBlock = resBatch.GetNextBlockIDs(out isFirst, out isLast);
						blockFilter.SubjectIDs = currentBlock;
						// Each block's XML is appended in order, together with the batcher's
						// first-block and last-block flags.
						string currentXML = WebService.FindResultsXML(blockFilter, mOnlyHeaders, isFirst, isLast);
						XMLbuilder.Append(currentXML);
					}
					data = XMLbuilder.ToString();
				}
			}
			catch (Exception e)
			{
				outError = outError + e.ToString();
			}
			return data;
		}

        [Obsolete]
		public DataSet FilteredData
		{
			get
			{
				// With no filter, this returns mFilteredData unchanged and makes no service call.
				if(mFilter != null)
				{
					if(!mLoadedFiltered)
					{
						LoadFilteredData();
					}
				}
				return mFilteredData;
			}
		}


        /// <summary>
        /// Reads the first column of the Subjects table; that table must exist and every value must
        /// be an int, or ToArray throws.
        /// </summary>
        public int[] FilteredSubjectIDs
        {
            get
            {
                ArrayList subjectIDsList = new ArrayList();
                DataSet ds = FilteredData;
                DataTable dt = ds.Tables["Subjects"];
                foreach (DataRow row in dt.Rows)
                {
                    subjectIDsList.Add(row[0]);
                }
                return (int[])subjectIDsList.ToArray(typeof(int));
            }
        }
        public int[] GetFilteredSubjectIDs(int[] inIgnoreStatus)
        {
            DataSet ds = FilteredData;
            DataTable dt = ds.Tables["Subjects"];
            return GetSubjectIDs(dt, inIgnoreStatus);
        }
        /// <summary>
        /// Rows whose status is null are kept, and a missing Status column keeps all rows; for
        /// example, with ignore list {2, 5}, a row with status 5 is dropped.
        /// </summary>
        private int[] GetSubjectIDs(DataTable inTable, int[] inIgnoreStatus)
        {
            ArrayList subjectIDsList = new ArrayList();
            int status;
            int statusCol = ((inIgnoreStatus != null) && (inIgnoreStatus.Length > 0)) ? inTable.Columns.IndexOf("Status") : -1;
            bool add;
            foreach (DataRow row in inTable.Rows)
            {
                add = true;
                if ((statusCol != -1) && (!row.IsNull(statusCol)))
                {
                    status = (int)row[statusCol];
                    // The loop stops at the first matching status, because add turns false.
                    for (int i = 0; (add) && (i < inIgnoreStatus.Length); i++)
                    {
                        add = (status != inIgnoreStatus[i]);
                    }
                }
                if (add)
                {
                    subjectIDsList.Add(row[0]);
                }
            }
            return (int[])subjectIDsList.ToArray(typeof(int));
        }


		public int FilteredCount
		{
			get
			{
				int count = 0;					
				// Returns 0 instead of throwing when there is no filtered data or no Subjects
				// table; the lazy load inside FilteredData runs at most once.
				if((FilteredData != null)&&(FilteredData.Tables["Subjects"]!=null))
				{
					count = FilteredData.Tables["Subjects"].Rows.Count;
				}
				return count;
			}
		}

		protected void LoadFilteredData()
		{
			// Does nothing without a filter; on success the loaded flag keeps FilteredData from
			// calling the server again.
			if(mFilter != null)
			{
				DataSet tmp = WebService.FindResults(mFilter.Wire, mOnlyHeaders);
				if(tmp != null)
				{
					mFilteredData = tmp;
					mLoadedFiltered = true;
				}
				else
				{
					if(AuthInfoHeader.NotAuthorized)
					{
						throw new AuthFailedException(AuthInfoHeader.ErrorMessage);
					}
					else if(AuthInfoHeader.NotLoggedin)
					{
						throw new NotLoggedinException(AuthInfoHeader.ErrorMessage);
					}
					else
					{
						throw new Exception("Unable to retrive results");
					}
				}
			}
		}

		#endregion

        internal int[] AddResults(ISurveyStoreResult inNewResults)
		{
            // Both result sets must belong to the same survey; reading inNewResults.Data may make
            // that object fetch its own data from the server.
            if (this.mSurvey.ID != inNewResults.Survey.ID)
            {
                throw new ArgumentException("Can't concatenate results of different surveys", "inNewResult");
            }
			DataSet newData = inNewResults.Data;
            return AddResults(newData);
		}

        internal int[] AddResults(DataSet inNewResults)
        {
            WebServices.Services.DBMain.ExecuteInfo exInfo = new WebServices.Services.DBMain.ExecuteInfo();
            // Default execution options used when results are added without explicit ones.
            exInfo.Exists = false;
            exInfo.AddResults = true;
            exInfo.Completed = 1;
            return AddResults(inNewResults, exInfo);
        }

        public int[] AddResults(DataSet inNewResults, WebServices.Services.DBMain.ExecuteInfo inExecuteInfo)
        {
            decimal mInstanceID = Survey.GetInstance().ID;

            DataTable subjInTable = inNewResults.Tables["Subjects"];
            foreach (DataRow dr in subjInTable.Rows)
            {
                // Only a decimal InstanceID of -1 is replaced with the survey's current instance
                // ID, and the caller's DataSet is changed in place before upload.
                if ((dr["InstanceID"] != null) && (dr["InstanceID"] is decimal) && ((decimal)dr["InstanceID"] == -1))
                {
                    dr["InstanceID"] = mInstanceID;
                }
            }

            int[] res = WebService.AddResultsData(mSurvey.ID, inNewResults, inExecuteInfo);
            // An empty array from the service signals failure and leads to the auth checks below.
            if (res.Length > 0)
            {
                //invalidating  data, next access will reload it.
                this.mLoaded = false;
                Subjects subjs = new Subjects();
                subjs.LoadFromDataSet(inNewResults, false);
                // The survey's subject count grows by the number of subjects in the uploaded data;
                // the filtered and compressed caches are left as they are.
                this.mSurvey.SubjectsCount += subjs.Count;
                // A null cache is left null and is later rebuilt from the reloaded Data.
                if (this.mSubjectUniquesArray != null)
                    UpdateSubjectUniques(subjs);
                return res;
            }
            else
            {
                if (AuthInfoHeader.NotAuthorized)
                {
                    throw new AuthFailedException(AuthInfoHeader.ErrorMessage);
                }
                else if (AuthInfoHeader.NotLoggedin)
                {
                    throw new NotLoggedinException(AuthInfoHeader.ErrorMessage);
                }
                else
                {
                    throw new Exception("Unable to add results");
                }
            }
        }

        public int[] GetCompressedSubjectIDs(int[] inIgnoreStatus)
        {
            return GetSubjectIDs(mCompressedTable, inIgnoreStatus);
        }


        /// <summary>
        /// Returns null when there is no compressed table, and the first column of each row
        /// otherwise; every value in that column must be an int.
        /// </summary>
        public int[] CompressedSubjectIDs
        {
            get 
            {
                int[] subjectIDs=null;
                int i = 0;
                if (mCompressedTable != null)
                {
                    subjectIDs = new int[mCompressedTable.Rows.Count];
                    foreach (DataRow row in mCompressedTable.Rows)
                    {
                        subjectIDs[i++] = (int)row[0];
                    }
                }
                return subjectIDs;
            }
        }

        public bool HasCompressedResults
        {
            get
            {
                return mCompressedTable != null;
            }
        }


        /// <summary>
        /// Never true together with HasCompressedResults, because both depend on mCompressedTable.
        /// </summary>
        public bool HasFilteredResults
        {
            get
            {
                return mFilter != null && mCompressedTable == null;
            }
        }

        [Obsolete]
        public DataSet CompressedData
        {
            get
            {
                return mCompressedDS;
            }
        }

        public int CompressedCount
        {
            get
            {
                // Returns -1 when there is no compressed table, so the caller can tell that apart
                // from an empty table (0).
                return mCompressedTable != null ? mCompressedTable.Rows.Count : -1;
            }
        }
    }
}
