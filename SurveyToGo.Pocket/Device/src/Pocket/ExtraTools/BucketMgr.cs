/*
 * Keeps one process-wide, in-memory collection of survey buckets, each with a current and a target
 * count. It also moves subject-to-bucket data between an XML file, the results data layer and
 * callers. The collection is created lazily through the private Buckets property, replaced by
 * SetBuckets, Reload or server data, and changed in place by the count and target updates. A
 * separate pending set of subject buckets is filled by UpdateBucketsForSubject and consumed once
 * by GetBucketsDataTableForSubjects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;

using SurveyToGo.Logic;

using SurveyToGo.Pocket.WizardTools;

using System.Xml;
using System.Text;
using System.Globalization;

using Logger = SurveyToGo.Pocket.UserTools.Logger;
using SurveyToGo.Pocket.UserTools;

namespace SurveyToGo.Pocket.ExtraTools
{
    public class BucketMgr
    {
        /// <summary>
        /// Snapshot of one bucket's counts, filled by GetUpdatedBucketTargets so callers can read
        /// targets and progress without holding the Bucket objects.
        /// </summary>
        public class EmuBucketInfo
        {
            public int Target;
            public int Current;
        }

        /// <summary>
        /// Single shared instance, created on first access to Manager; the private constructor
        /// keeps other code from making another.
        /// </summary>
        private static BucketMgr sThis;

        /// <summary>
        /// Null until first read through Buckets or set by SetBuckets; GetUpdatedBucketTargets,
        /// UpdateBucketTarget and UpdateBuckets read this field directly and never create it.
        /// </summary>
        protected SurveyToGo.Logic.Buckets mBuckets;

        public static BucketMgr Manager
        { 
            get
            {
                if (sThis == null)
                {
                    sThis = new BucketMgr();
                }
                return sThis;
            }
        }

        private BucketMgr()
        {
        }


        /// <summary>
        /// Filters by exact SurveyID into a new array, so an unmatched ID gives an empty array;
        /// reading Buckets here creates the collection if it does not exist yet.
        /// </summary>
        public SurveyToGo.Logic.Bucket[] GetSurveyBuckets(Guid inSurveyID)
        {
            List<SurveyToGo.Logic.Bucket> myBA = new List<SurveyToGo.Logic.Bucket>();
            foreach (SurveyToGo.Logic.Bucket myB in Buckets)
            {
                if (myB.SurveyID == inSurveyID)
                {
                    myBA.Add(myB);
                }
            }
            return myBA.ToArray();
        }

        /// <summary>
        /// Returns true when there is no file or the write succeeds, and false when the write fails
        /// or an exception escapes; the file is deleted only after a successful write, so a failed
        /// move leaves it in place for a later call.
        /// </summary>
        public bool MoveToDAL()
        {
            bool bSuccess = false;
            try
            {
                string fileName = Path.Combine(GenInfo.FilesFullPath, "BucketSubjects.dat");
                if (File.Exists(fileName))
                {
                    SurveyToGo.Logic.BucketSubjects newBucketSubjects = new SurveyToGo.Logic.BucketSubjects();
                    DataSet bucketDataSubjects = new DataSet();
                    XmlTextReader xmlReader = null;
                    try
                    {
                        xmlReader = new XmlTextReader(fileName);
                        // A file containing a DTD makes reading throw, which lands in the catch
                        // below.
                        xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                        bucketDataSubjects.ReadXml(xmlReader, XmlReadMode.Auto);
                        newBucketSubjects.LoadFromDataSet(bucketDataSubjects, true);
                    }
                    catch (Exception exc)
                    {
                        // A read failure is only logged: the code carries on with whatever
                        // newBucketSubjects holds, possibly nothing, and a successful write of
                        // that still deletes the file.
                        Logger.AddExceptionTraceHard("MoveToDAL::Could not LoadBucketSubjectsFromFile - reseting file...", exc);
                    }
                    finally
                    {
                        if (xmlReader != null)
                        {
                            xmlReader.Close();
                        }
                    }

                    // Copied into a list because WriteAllSubjectBuckets takes a BucketSubject
                    // array.
                    List<BucketSubject> myBL = new List<BucketSubject>();
                    foreach (BucketSubject myB in newBucketSubjects)
                    {
                        myBL.Add(myB);
                    }
                    if (ResultsDAL.DAL.WriteAllSubjectBuckets(myBL.ToArray()))
                    {
                        bSuccess = true;
                        File.Delete(fileName);
                    }
                }
                else
                {
                    bSuccess = true;
                }
            }
            catch (Exception exc)
            {
                Logger.AddExceptionTraceHard("MoveToDAL", exc);
            }
            return bSuccess;
        }

        /// <summary>
        /// Lazy accessor: the first read creates the collection through LoadBucketFromFile.
        /// </summary>
        private SurveyToGo.Logic.Buckets Buckets
        {
            get
            {
                if (mBuckets == null)
                {
                    LoadBucketFromFile();
                }
                return mBuckets;
            }
        }

        /// <summary>
        /// Rebuilds the caller's dictionary keyed by BucketID; buckets sharing an ID update the
        /// same entry, so the last one wins. If the collection has not been created the dictionary
        /// is left empty, and any exception, including one from a null dictionary, is swallowed.
        /// </summary>
        public void GetUpdatedBucketTargets(Dictionary<int, EmuBucketInfo> ioBucketTargets)
        {
            try
            {
                ioBucketTargets.Clear();
                if (mBuckets != null)
                {
                    EmuBucketInfo myCurr;
                    foreach (SurveyToGo.Logic.Bucket myB in mBuckets)
                    {
                        if (!ioBucketTargets.TryGetValue(myB.BucketID, out myCurr))
                        {
                            myCurr = new EmuBucketInfo();
                            ioBucketTargets.Add(myB.BucketID, myCurr);
                        }
                        myCurr.Current = myB.CountCurr;
                        myCurr.Target = myB.CountTarget;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Replaces the collection outright; later reads through Buckets return it as given.
        /// </summary>
        public void SetBuckets(Buckets inBuckets)
        {
            mBuckets = inBuckets;
        }

        // inBucketIDToTarget: dictionary of bucketids to targets, if only want to update certain bucket targets
        public void UpdateBucketTarget(Dictionary<int, int> inBucketIDToTarget)
        {
            // IDs not found in the collection are skipped; mBuckets must already exist because it
            // is read without the lazy accessor.
            if (inBucketIDToTarget != null)
            {
                Bucket myB;
                foreach (KeyValuePair<int, int> myBIDT in inBucketIDToTarget)
                {
                    mBuckets.FindByID(myBIDT.Key, out myB);
                    if (myB != null)
                    {
                        myB.CountTarget = myBIDT.Value;
                    }
                }
            }
        }

        // bucketids parallel inBucketResults (to be used with new results)
        public void UpdateBuckets(int[] inBucketResults)
        {
            // Index i of inBucketResults matches mBuckets[i], and any nonzero entry adds exactly
            // one to that bucket's current count whatever its value. For example, [0, 3, 1]
            // against two buckets raises only the second by one, and the third entry has no bucket
            // and is ignored.
            if (inBucketResults != null)
            {
                for (int i=0; i<inBucketResults.Length;i++)
                {
                    if (i < mBuckets.Count)
                    {
                        if (inBucketResults[i] != 0)
                        {
                            mBuckets[i].CountCurr = mBuckets[i].CountCurr + 1;
                        }
                    }
                }
            }
        }

        public event EventHandler BucketsReloaded;

        
        /// <summary>
        /// Does nothing when inFromFile is false; otherwise resets the collection through
        /// LoadBucketFromFile and then notifies subscribers.
        /// </summary>
        public void Reload(bool inFromFile)
        {
            if (inFromFile)
            {
                LoadBucketFromFile();
                if (BucketsReloaded != null)
                {
                    try
                    {
                        // Handlers are called one by one from the invocation list so that an
                        // exception in one is swallowed and the rest still run.
                        Delegate[] myITs = BucketsReloaded.GetInvocationList();
                        EventHandler myDel;
                        foreach (Delegate myIT in myITs)
                        {
                            myDel = (EventHandler)myIT;
                            try
                            {
                                myDel(this, EventArgs.Empty);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }


        /// <summary>
        /// Builds the data set from the pending set left by UpdateBucketsForSubject, or from a new
        /// empty set if none is pending, then clears it. A second call without a fresh
        /// UpdateBucketsForSubject therefore works from an empty set. Returns the first table
        /// SaveToDataSet produced.
        /// </summary>
        public DataTable GetBucketsDataTableForSubjects(int[] inSubjectIDs)
        {
            if (mBucketSubjects == null)
            {
                mBucketSubjects = new BucketSubjects();
            }
            DataSet myDS = new DataSet();
            mBucketSubjects.SaveToDataSet(ref myDS);
            mBucketSubjects = null;

            return myDS.Tables[0];
        }

        public void DeleteSubjectsBuckets(int[] inSubjectIds, bool increaseTempBucketCount)
        {
            // The subjects' stored counts are read from the data layer before their rows are
            // deleted below, so they can be added into the matching in-memory buckets; if
            // GetBucketInfo fails, counts stay unchanged.
            if (increaseTempBucketCount)
            {
                ResultsDAL.BucketInfo[] bucketInfos = null;
                string error;
                if (ResultsDAL.DAL.GetBucketInfo(inSubjectIds, out bucketInfos, out error))
                {
                    foreach (Bucket myB in Buckets)
                    {
                        foreach (ResultsDAL.BucketInfo myBI in bucketInfos)
                        {
                            // A match needs both BucketID and SurveyID, and only the first
                            // matching info is applied per bucket. For example, a bucket at
                            // CountCurr 10 with a matching info Count of 2 ends at 12.
                            if ((myB.BucketID == myBI.BucketID) && (myB.SurveyID == myBI.SurveyID))
                            {
                                myB.CountCurr = myB.CountCurr + myBI.Count;
                                break;
                            }
                        }
                    }
                }
            }
            // A null or empty ID list skips the delete, which otherwise runs whether or not the
            // count step succeeded.
            if ((inSubjectIds != null) && (inSubjectIds.Length > 0))
            {
                ResultsDAL.DAL.DeleteSubjectsBuckets(inSubjectIds, null);
            }
        }

        /// <summary>
        /// Acts only when the data set carries a table named Buckets.sTableName; the rows are
        /// loaded into the existing or lazily created collection, and its array is handed to
        /// UILogic.Instance.ObneVan.Buckets.
        /// </summary>
        public void UpdateBucketsFromServerDS(DataSet inDataSet, Guid inSurveyID)
        {
            if (inDataSet != null)
            {
                DataTable mDTBuckets = inDataSet.Tables[SurveyToGo.Logic.Buckets.sTableName];
                if (mDTBuckets != null)
                {
                    Buckets.LoadFromDataSet(inDataSet);
                    UILogic.Instance.ObneVan.Buckets = (SurveyToGo.Logic.Bucket[])Buckets.ToArray();
                }
            }
        }

        private static void SaveDSToFile(DataSet myBucketDS, string fileName)
        {
            // The locale is fixed to en-US so numbers and dates in the XML are formatted the same
            // whatever the device culture.
            myBucketDS.Locale = CultureInfo.CreateSpecificCulture("en-US");
            String filePath = Path.Combine(GenInfo.FilesFullPath, fileName);
            if (!File.Exists(filePath))
            {
                File.Create(filePath).Close();
            }
            // Written as UTF-16 XML, indented and with its schema, into GenInfo.FilesFullPath; the
            // file is created above first if missing.
            XmlTextWriter xmlWriter = new XmlTextWriter(filePath, Encoding.Unicode);
            // Disposing the base stream closes the file even if WriteXml throws.
            using (xmlWriter.BaseStream)
            {
                xmlWriter.Formatting = Formatting.Indented;
                myBucketDS.WriteXml(xmlWriter, XmlWriteMode.WriteSchema);
                xmlWriter.Close();
            }
        }

        public int GetBucketCount(int inBucketId, Guid inSurveyId, string inUserID, int inIgnoreMeSubjectID)
        {
            // Passes straight to the data layer, which interprets every argument including
            // inIgnoreMeSubjectID.
            return ResultsDAL.DAL.GetBucketCount(inBucketId, inSurveyId, inUserID, inIgnoreMeSubjectID);
        }


        /// <summary>
        /// Pending subject buckets: set by UpdateBucketsForSubject, read and cleared by
        /// GetBucketsDataTableForSubjects.
        /// </summary>
        private BucketSubjects mBucketSubjects;

        public void UpdateBucketsForSubject(BucketSubject[] subjectBuckets, int inSubjectId)
        {
            // Replaces any pending set with a new one holding the given items in order; a null
            // array makes the loop throw.
            mBucketSubjects = new BucketSubjects();
            foreach (BucketSubject mN in subjectBuckets)
            {
                mBucketSubjects.Add(mN);
            }
        }

        protected void LoadBucketFromFile()
        {
            // Discards every held count and target by starting a new empty collection; Reload and
            // the Buckets accessor both go through here.
            mBuckets = new SurveyToGo.Logic.Buckets();
        }
    }
}
