/*
 * Keeps one shared in-memory collection of quota buckets with their current and target counts, and
 * forwards per-subject bucket rows to the results store (DAL). The collection is created empty on
 * first use through the Buckets property or Reload, or is replaced by SetBuckets. It is then
 * updated in place: targets come from the server, counts change after a submitted subject or
 * deleted subjects, and whole contents load from a server dataset. MoveToDAL copies subject bucket
 * records from BucketSubjects.dat into the store. Reload lets subscribers reread the shared
 * collection after it is replaced.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using static SurveyToGo.Pocket.ResultsDAL;

namespace SurveyToGo.Pocket.ExtraTools
{
	public class BucketMgr
	{
		#region variables

		/// <summary>
		/// Created on the first read of Manager and reused afterwards; nothing here resets it.
		/// </summary>
		private static BucketMgr	sThis               = null;

		protected Logic.Buckets mBuckets                = null;
        private EventHandler mBucketsReloaded           = null;
        
		#endregion

		private BucketMgr()
		{
		}

		#region singleton

		public static BucketMgr Manager
		{
            get
			{
				if(sThis == null){
					sThis = new BucketMgr();
				}
				return sThis;
			}
		}

		#endregion
		#region public

		/// <summary>
		/// Reads through the lazy Buckets property, so when nothing has been set the first call
		/// creates an empty collection and returns an empty array.
		/// </summary>
		public Logic.Bucket[] GetSurveyBuckets(Guid inSurveyID)
		{
			List<Logic.Bucket> myBuckets = new List<Logic.Bucket>();
			foreach(Logic.Bucket bucket in Buckets)
			{
				if(bucket.SurveyID == inSurveyID)
				{
					myBuckets.Add(bucket);
				}
			}

		   return myBuckets.ToArray();
		}

        public bool MoveToDAL()
        {
            bool retVal = false;
            
            try
            {
                string subjectBucketsfile = Path.Combine(GenInfo.FilesFullPath, "BucketSubjects.dat");
                // A missing file counts as success, so the move only does work while the file
                // exists.
                if (File.Exists(subjectBucketsfile))
                {
                    Logic.BucketSubjects buckSubjs = new Logic.BucketSubjects();
                    DataSet ds = new DataSet();

                    XmlTextReader xmlReader = null;
                    try
                    {
                        xmlReader = new XmlTextReader(subjectBucketsfile);
                        // A null resolver stops the reader from fetching external resources that
                        // the XML refers to.
                        xmlReader.XmlResolver = null;
                        ds.ReadXml(xmlReader, XmlReadMode.Auto);
                        buckSubjs.LoadFromDataSet(ds, true);
                    }
                    catch (Exception ex)
                    {
                        // A read failure is logged but not rethrown. Whatever buckSubjs holds,
                        // possibly nothing, is still written, and the file is deleted if that
                        // write succeeds.
                        Logger.AddExceptionTraceHard("MoveToDAL::Could not LoadBucketSubjectsFromFile - reseting file...", ex);
                    }
                    finally
                    {
                        if (xmlReader != null)
                        {
                            xmlReader.Close();                            
                        }
                    }

                    List<Logic.BucketSubject> bucketsubjs = new List<Logic.BucketSubject>();

                    foreach (Logic.BucketSubject bs in buckSubjs)
                    {
                        bucketsubjs.Add(bs);
                    }
                    
                    // The file is deleted only after the store reports success, so a failed write
                    // leaves it for the next call.
                    if (DAL.WriteAllSubjectBuckets(bucketsubjs.ToArray()))
                    {
                        retVal = true;
                        File.Delete(subjectBucketsfile);
                    }
                }
                else
                {
                    retVal = true;
                }
            }
            catch (Exception ex)
            {                
                // Any other exception, including one from the write or the delete, leaves the
                // result false.
                Logger.AddExceptionTraceHard("MoveToDAL", ex);
            }

            return retVal;
        }

		#endregion

		#region private

		private Logic.Buckets Buckets
		{
			get
			{//lazy load buckets
				// LoadBucketFromFile only creates an empty collection here.
				if(mBuckets == null){
					LoadBucketFromFile();
				}

				return mBuckets;
			}
		}

		#endregion
		#region management

        public class EmuBucketInfo
        {
            public int Target;
            public int Current;
        }

        public void GetUpdatedBucketTargets(Dictionary<int, EmuBucketInfo> ioBucketTargets)
		{
            try
            {
                // The dictionary is cleared first. If mBuckets is null it stays empty, because
                // this method reads the field and not the lazy property.
                ioBucketTargets.Clear();

                if (mBuckets != null)
                {
                    EmuBucketInfo counts;

                    foreach (Logic.Bucket aBucket in mBuckets)
                    {
                        // A repeated bucket ID reuses its entry, so the later bucket's counts
                        // overwrite the earlier ones.
                        if (!ioBucketTargets.TryGetValue(aBucket.BucketID, out counts))
                        {
                            counts = new EmuBucketInfo();
                            ioBucketTargets.Add(aBucket.BucketID, counts);
                        }
                        counts.Current = aBucket.CountCurr;
                        counts.Target = aBucket.CountTarget;
                    }
                }
            }
            catch
            {
                //not important
            }

		}

		/// <summary>
		/// sets new buckets (called by logic when interview is opening)
		/// </summary>
		public void SetBuckets(Logic.Buckets inBuckets)
		{
			mBuckets = inBuckets;
		}

		///<summary>target values are changed by the server</summary>
        public void UpdateBucketTarget(Dictionary<int, int> inBucketIDToTarget)
		{
            if (inBucketIDToTarget != null)
            {
                Logic.Bucket aBucket;
                foreach (KeyValuePair<int, int> pair in inBucketIDToTarget)
                { //the key is bucketID , the value is target
                    // IDs not found in the collection are skipped.
                    mBuckets.FindByID(pair.Key, out aBucket);
                    if (aBucket != null)
                    {
                        aBucket.CountTarget = pair.Value;
                    }            
                }
            }
		}

		/// <summary>using the array of bucketsId's increase the successfully bucket counts by 1
		/// called on subject submit (successfully)</summary>
		public void UpdateBuckets(int[] inBucketResults)
		{
            if (inBucketResults != null)
            {
                //for every bucket if the result is not 0 increase the count for it
                //the bucket order is the same in the buckets and in the results
                for (int i = 0; i < inBucketResults.Length; i++)
                {
                    // Result i is matched to bucket i by position. Results past the bucket count
                    // are ignored, and a zero means no hit. For example, results {1,0,2} add one
                    // to buckets 0 and 2.
                    if (i < mBuckets.Count && inBucketResults[i]!= 0)
                    {
                        mBuckets[i].CountCurr += 1;
                    }
                }
            }
		}

		public event EventHandler BucketsReloaded
		{
            // Synchronized locks the instance while a handler is added or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mBucketsReloaded += value;
			}

            [MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mBucketsReloaded -= value;
			}
		}

		/// Reloads buckets if so 
		/// and raises the Reloaded event					 
		public void Reload(bool inFromFile)
		{
			if(inFromFile){
				// Replaces the shared collection with a new empty one; when inFromFile is false,
				// nothing happens and no event is raised.
				LoadBucketFromFile();
				//raise event; subscribers will take what they need from shared Buckets
				//cannot raise the event only if needed (when there was a change), because we have no diff methods
				//for buckets
                if (mBucketsReloaded != null)
                {
                    try
                    {
                        // Each subscriber is called separately with its exceptions swallowed, so
                        // one failing handler does not stop the rest.
                        foreach (EventHandler subscriber in mBucketsReloaded.GetInvocationList())
                        {
                            try
                            {
                                subscriber(this, EventArgs.Empty);
                            }
                            catch
                            {
                                //just to bypass
                            }
                        }
                    }
                    catch
                    {
                        //we bypass crashes of subscribers
                    }
                }
			}
		}

        public DataTable GetBucketsDataTableForSubjects(int[] inSubjectIDs)
        {
            //send data to save
            return DAL.GetBucketsDataTableForSubjects(inSubjectIDs);
        }

        public void DeleteSubjectsBuckets(int[] inSubjectIds, bool increaseTempBucketCount)
        {
            if (increaseTempBucketCount)
            {
                BucketInfo[] bucketData;
                string errMsg;
                // Per-subject counts from the store are added back to in-memory buckets that match
                // both bucket ID and survey ID. The break adds only the first matching record to
                // each bucket; for example, a bucket at 4 with a matching count of 2 becomes 6.
                if (DAL.GetBucketInfo(inSubjectIds, out  bucketData, out errMsg))
                {
                    //find the bucket in Buckets and increase the count for it
                    foreach (Logic.Bucket aBucket in Buckets)
                    {
                        foreach (BucketInfo bi in bucketData)
                        {
                            //bucket found
                            if (aBucket.BucketID == bi.BucketID && aBucket.SurveyID == bi.SurveyID)
                            {
                                aBucket.CountCurr += bi.Count;
                                break;
                            }
                        }
                    }
                }                
            }
            

            //update in tables
            if (inSubjectIds != null && inSubjectIds.Length > 0)
            {
                // Store rows are deleted only for a non-empty ID list, after the in-memory counts
                // have been adjusted from them.
                DAL.DeleteSubjectsBuckets(inSubjectIds, null);
            }
        }


        public void UpdateBucketsFromServerDS(DataSet inDataSet, Guid inSurveyID)
        {
            if (inDataSet != null)
            {
                DataTable table = inDataSet.Tables[Logic.Buckets.sTableName];

                if (table != null)
                {
                    // Only a dataset that contains the buckets table reloads the collection. The
                    // same buckets are then pushed as an array into ObneVan.Buckets.
                    Buckets.LoadFromDataSet(inDataSet);             
                    UILogic.Instance.ObneVan.Buckets = (Logic.Bucket[])Buckets.ToArray();
                }
            }
        }

		/// <summary>Save the given dataset to file</summary>
		static private void SaveDSToFile(DataSet myBucketDS, string fileName)
		{
			// A fixed en-US locale writes numbers and dates in one format, whatever the device
			// culture.
			myBucketDS.Locale = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

            string path = Path.Combine(GenInfo.FilesFullPath, fileName);

			//create file if does not exist
			if (!File.Exists(path))
			{
				File.Create(path).Close();
			}

			// The dataset is written with its schema as indented UTF-16 XML.
			XmlTextWriter xmlTW = new XmlTextWriter(path, System.Text.Encoding.Unicode);

			// Disposing BaseStream releases the file stream even if WriteXml throws before Close.
			using(xmlTW.BaseStream)
			{
				xmlTW.Formatting = Formatting.Indented;
				myBucketDS.WriteXml(xmlTW, XmlWriteMode.WriteSchema);
				xmlTW.Close();
			}
		} 

        public int GetBucketCount(int inBucketId, Guid inSurveyId, string inUserID, int inIgnoreMeSubjectID)
        {
            return DAL.GetBucketCount(inBucketId, inSurveyId, inUserID, inIgnoreMeSubjectID);
        }

        public void UpdateBucketsForSubject(Logic.BucketSubject[] subjectBuckets, int inSubjectId)
        {
            // Replaces the subject's earlier buckets in the store, where GetBucketCount counts them.
            DAL.SetBucketsForSubject(subjectBuckets, inSubjectId);
        }
        
		#endregion
		#region helpers

        ///<summary>creates an empty buckets collection</summary>
		protected void LoadBucketFromFile()
		{
			//	load the object
            mBuckets = new Logic.Buckets();
        }
        
		#endregion
	}//eof class BucketMgr
}//eof namespace
