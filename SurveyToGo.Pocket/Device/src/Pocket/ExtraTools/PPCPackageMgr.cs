/*
 * Downloads and installs the surveyor's package from the server, and manages the device's
 * self-update files. PollServerBlocks sends the versions of the local surveys, batches,
 * attachments and server results. It then fetches the package DataSet, pulls the transfer blocks
 * into temp files and hands both to the domain managers and to ExtractSurveysFromPackage and
 * ExtractServerSubjectFromPackage. GetVerUpdate, StoreUpdateFile, ExecuteUpdater and DeleteUpdater
 * form the update path, and must be called in that order: fetch the cab, write it to the root
 * folder, launch the embedded updater on it, and later remove the updater.
 */
using System;
using System.IO;
using System.Web.Services;
using System.Data;
using System.Data.SqlServerCe;
using SurveyToGo.Logic;
using SurveyToGo.Storing;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.Clients;
using static SurveyToGo.WebServices.Clients;
using eSurveyDataNames = SurveyToGo.WebServices.Services.DBMain.eSurveyDataNames;
using SurveyToGo.Storing.FileSystem;
using System.Runtime.InteropServices;
using System.Collections.Generic;
namespace SurveyToGo.Pocket.ExtraTools
{
	public class PPCPackageMgr
	{
		/// <summary>
		/// The cab is always written to the root folder as "\STGUpdate.cab", and ExecuteUpdater
		/// passes that same path to the updater.
		/// </summary>
		public const string kUpdateFileName = "STGUpdate.cab";
		/// <summary>
		/// Manifest resource name of the embedded updater; ExecuteUpdater copies it out to
		/// kUpdaterFileName in the root folder.
		/// </summary>
		public const string kUpdaterResourceName = "SurveyToGo.Pocket.ExtraTools.EXE.PPC_Update.exe";
		public const string kUpdaterFileName = "STG_Update.exe";

		public static int GetPlatformInt()
		{
			return (int)SurveyToGo.Pocket.ExtraTools.PPCPackageMgr.GetPlatform();
		}

		/// <summary>
		/// Always reports PDA, so every server call made with GetPlatformInt sends the same
		/// platform value.
		/// </summary>
		public static ServerClientEnums.eClientPlatform GetPlatform()
		{
			return ServerClientEnums.eClientPlatform.PDA;
		}
		/// <summary>
		/// Returns false only when the server gave no package and sMaxVer came back empty. A null
		/// package with sMaxVer set throws an auth, login or general exception. A package whose
		/// transfer cannot be completed within three tries throws "could not unpack package".
		/// </summary>
		public static bool PollServerBlocks()
		{
			Guid nInterviewerID;
			// Both filled by the server call: rif lists items to remove locally, and sTransferID
			// names the block transfer to read.
			ItemRemovingInfo[] rif = null;
			string sMaxVer = SurveyToGo.Logic.Utils.VersionNoRevision;
			string sTransferID = null;
			int iNumOfPackages = 0, iNumOfBlocks = 0;
			DataSet ds = null;
			bool bSuccess = true;
			// Temp files holding block data; they are deleted at the start of each try and again
			// in the outer finally, so none remain after the call.
			List<string> tmpFiles = new List<string>();
			// Ends the retry loop when true. It is set when the server returns a null package, or
			// when surveys and server subjects were extracted.
			bool bAlreadyTriedUpdate = false;
			int nTryCount = 0;
			nInterviewerID=UILogic.Instance.GetSurveyorID();

			try
			{
				try
				{
					int i;
					// Index 0 and 1 are selected by (int)part.Type, so every part type must map to
					// 0 or 1. Table 0 is passed to ExtractSurveysFromPackage as the survey files.
					Dictionary<Guid, TransferItemInfo>[]	inSurveyTable = new Dictionary<Guid,TransferItemInfo>[2];
					for (i=0;i<2;i++)
					{
						inSurveyTable[i]= new Dictionary<Guid,TransferItemInfo>();
					}
					// At most three tries; a try whose received part count differs from
					// iNumOfPackages leaves the flag false and asks again, with nTryCount sent to
					// the server.
					for(;!bAlreadyTriedUpdate&&nTryCount<3;nTryCount++)
					{
						int iPlatformInt = PPCPackageMgr.GetPlatformInt();

						List<ItemVerInfo> listSurveys = new List<ItemVerInfo>(GetSurveyVerInfos());

						listSurveys.AddRange(TaskMgr.Manager.GetBatchInfos());
						listSurveys.AddRange(AttachmentMgr.Manager.GetCurrentAttachmentInfo());

						// Adds the server-result versions to the same list, so one request carries
						// every kind of item the device already holds.
						ResultsDAL.DAL.ReadServerResultsVersions(nInterviewerID, listSurveys);

						ItemVerInfo[] arrSurveys = listSurveys.ToArray();

						ds = Service.GetSurveyorPackageByVerBlocks(arrSurveys, ref sMaxVer,nTryCount,iPlatformInt,ref rif, ref sTransferID, ref iNumOfBlocks, ref iNumOfPackages);
                
						if(ds==null)
						{
							Logger.AddTrace("PollServerBlocks got a null package");
							bAlreadyTriedUpdate=true;
							continue;
						}
						FileStream oOutput=null;
						try
						{
							// Local removals are applied before new data is unpacked, so an item
							// both removed and resent ends up as the resent copy.
							RemoveSurveyItems(rif);
							AttachmentMgr.Manager.RemoveFiles(rif);
							int count = 0;
							bool bOk = false;
							// Files and tables from a failed earlier try are dropped so the retry
							// starts from an empty state.
							DeleteFileList(tmpFiles);
							tmpFiles.Clear();
							for (int list = 0; list < 2; list++)
							{
								inSurveyTable[list].Clear();
		
							}
							Guid guid = Guid.Empty;
							// Reads blocks until GetBlock reports completion through bOk or all
							// iNumOfBlocks blocks have been read.
							for(int iBlock = 0;!bOk && iBlock<iNumOfBlocks;iBlock++)
							{
								TransferBlock block = Service.GetBlock(sTransferID, iBlock, ref bOk);
								if(block!=null)
								{
									foreach(TransferItemPart part in block.Parts)
									{
										// Counts every part received, including parts skipped
										// below; this total is compared with iNumOfPackages.
										count++;
										// A part for a new item closes the current file. Parts of
										// one item that arrive one after another are appended to
										// the same open file.
										if (part.ItemID != guid)
										{
											if (oOutput != null)
											{
												oOutput.Close();
												oOutput = null;
											}
											// Only the first run of parts for an item is kept. If
											// the ID is already in the table, guid is not changed,
											// so every later part with that ID also comes here and
											// is skipped.
											if (!inSurveyTable[(int)part.Type].ContainsKey(part.ItemID)) 
											{
												guid = part.ItemID;
												string sFileName = Path.GetTempFileName();
												inSurveyTable[(int)part.Type].Add(guid, new TransferItemInfo(guid, sFileName, part.Version));
												oOutput = File.Create(sFileName);
												tmpFiles.Add(sFileName);
											}
											else 
											{
												continue;
											}
										}
										oOutput.Write(part.PartData, 0, part.PartData.Length);
									}
								}
							}
							if (oOutput != null)
							{
								oOutput.Close();
								oOutput = null;
							}
							// The managers are updated only when every expected part arrived;
							// otherwise the loop retries.
							if (iNumOfPackages == count)
							{
								LoginMgr.Manager.Update(ds);
								LocationPropsMgr.Manager.Update(ds);        
								AssigningMgr.Manager.Update(ds);
								BucketMgr.Manager.UpdateBucketsFromServerDS(ds, Guid.Empty);
								AttachmentMgr.Manager.Update(ds);
								TaskMgr.Manager.Update(ds, rif);
								// Surveys come from the DataSet and from the files built from type
								// 0 parts.
								bAlreadyTriedUpdate = ExtractSurveysFromPackage(ds, inSurveyTable[0]);
								if (bAlreadyTriedUpdate)
								{
									if (bAlreadyTriedUpdate)
									{
										bAlreadyTriedUpdate = ExtractServerSubjectFromPackage(ds, rif);

										if (bAlreadyTriedUpdate)
										{
											Logger.AddTrace("PollServerBlocks Succeeded"); 
										}
										else
										{
											Logger.AddTrace("PollServerBlocks Failed ExtractServerSubjectFromPackage: {0}",string.Empty);
										}
									}
									else
										Logger.AddTrace("PollServerBlocks Failed AttachmentMgr.Manager.HandleFiles: {0}",string.Empty);
								}
								else
								{
									Logger.AddTrace("PollServerBlocks Failed ExtractSurveysFromPackage: {0}",string.Empty);
								}
							}
						}
						catch( Exception e)
						{
							Logger.AddTrace("PollServerBlocks in Exception: {0}",e.ToString());
							throw;
						}
						finally
						{
							if (oOutput != null)
							{
								oOutput.Close();
								oOutput = null;
							}
						}
					}
					if (ds == null) 
					{
						Logger.AddTrace("Could not retrieve package from server");
					}
					if (!bAlreadyTriedUpdate) 
					{
						throw new Exception("could not unpack package");
					}
				}
				catch( Exception e)
				{
					Logger.AddTrace("PollServerBlocks [GetSurveyorPackageByVerBlocks] out Exception: {0}",e.ToString());
					throw;
				}
			}
			finally
			{
				DeleteFileList(tmpFiles);
			}
			if(ds==null)
			{
				// An empty sMaxVer from the server with no package is taken as nothing to
				// download, not an error.
				if(sMaxVer==string.Empty)
				{
					bSuccess=false;
				}
				else
				{
                    // The auth header filled by the last service call decides which exception is
                    // thrown.
                    if (Clients.AuthInfoHeader.NotAuthorized)
                    {
                        throw new AuthFailedException(Clients.AuthInfoHeader.ErrorMessage);
                    }
                    else if (Clients.AuthInfoHeader.NotLoggedin)
                    {
                        throw new NotLoggedinException(Clients.AuthInfoHeader.ErrorMessage);
                    }
                    else throw new Exception("Error while retrieving package from server!");
				}
			}
			return bSuccess;
		}
		/// <summary>
		/// Collects subject IDs from the removal list and the package, deletes the server results
		/// stored for all of them, then stores the package's subjects again. Exceptions from the
		/// data layer pass to the caller; otherwise it returns true.
		/// </summary>
		private static bool ExtractServerSubjectFromPackage(DataSet inPackageDS, ItemRemovingInfo[] inRemovingInfos)
		{
			List<int> listIDs = new List<int>();
			List<int> listSubjectIDs = new List<int>();	
			if (inRemovingInfos != null)
			foreach (ItemRemovingInfo remInfo in inRemovingInfos)
			{
				if (remInfo.Type == eItemType.Subject)
				{
					listIDs.Add(remInfo.ItemIDInt);							
				}
			}
			if (inPackageDS.Tables.Contains("Subjects"))
			{
				if (!inPackageDS.Tables["Subjects"].Columns.Contains("ServerID"))
				{
					// ServerID is added when the package lacks it, so every row can keep its
					// server subject ID.
					inPackageDS.Tables["Subjects"].Columns.Add("ServerID", typeof(int));									
				}
				// Subjects are assigned to the logged-in surveyor, or to Guid.Empty when none is
				// set.
				Guid nID = (UILogic.Instance.Surveyor != null ? UILogic.Instance.Surveyor.ID : Guid.Empty);
				foreach(DataRow row in inPackageDS.Tables["Subjects"].Rows)
				{
					int nSubjectID = (int)row["SubjectID"];
					listIDs.Add(nSubjectID);		
					row["SurveyorID"] = nID;
					row["Completed"] = false;
					int nFlags = (int)row["Flags"];

						// OR keeps any flags the server already set and adds ServerSubject and
						// ReadOnly.
						nFlags |= ((int)SubjectFlags.ServerSubject | (int)SubjectFlags.ReadOnly);
						row["Flags"] = nFlags;
					

					row["ServerID"] = nSubjectID;
					listSubjectIDs.Add(nSubjectID);					
				}
			}

			ResultsDAL.DAL.DeleteServerResults(listIDs.ToArray());
			if (inPackageDS.Tables.Contains("Subjects"))
			{
				ResultsDAL.DAL.AddServerResults(inPackageDS);
			}
			if (listSubjectIDs.Count > 0)
			{
				// Runs after AddServerResults, so the lookup can find the rows just inserted.
				FixParentIDs(listSubjectIDs.ToArray());
			}
		
			return true;
		}
		/// <summary>
		/// Reads a map of local subject ID to server ID for the given server IDs. It passes the
		/// values and the keys in matching order, since a Dictionary enumerates Keys and Values in
		/// the same order. Returns false when the lookup fails.
		/// </summary>
		private static bool FixParentIDs(int[] inServerIDs)
		{
			bool bRet = false;
			Dictionary<int, int> subjIDServerID;
			if(ResultsDAL.DAL.SelSubjectIDServerID(inServerIDs, out subjIDServerID))
			{
				List <int> subjIDs = new List<int>(subjIDServerID.Keys);
				List<int> serverIDs = new List<int>(subjIDServerID.Values);
				ResultsDAL.DAL.UpdateChildSubjectsParentID(serverIDs.ToArray(), subjIDs.ToArray());
				bRet = true;				
			}
			return bRet;
		}
		/// <summary>
		/// Best effort: each delete failure is ignored, so one locked file does not stop the others
		/// or the caller.
		/// </summary>
		private static void DeleteFileList(List<string> inList)
		{
			try
			{
				foreach (string file in inList)
				{
					try
					{
						if(File.Exists(file))
							File.Delete(file);
					}
					catch{}
				}
			}
			catch{}
		}
		public static bool ExtractSurveysFromPackage(DataSet inPackageDS)
		{
			return PPCPackageMgr.ExtractSurveysFromPackage(inPackageDS, null);
		}
		/// <summary>
		/// Surveys come from three sources: Survey objects loaded from the DataSet, rows of the
		/// Self table holding raw survey bytes, and temp files from the block transfer. Each source
		/// replaces any stored survey with the same ID. Returns false if any survey raised
		/// InvalidProgramException while being built; the others are still stored.
		/// </summary>
		private static bool ExtractSurveysFromPackage(DataSet inPackageDS, Dictionary<Guid, TransferItemInfo> inSurveyTable)
		{
			FSStoreFolder fsFolder = UILogic.Instance.GetStoreFolder();
			Surveys oSurveys=new Surveys();
			oSurveys.LoadFromDataSet(inPackageDS, true);
			bool bUpdatedSurveys = false;
			bool bErrors = false; 
			FSStoreSurvey storeSurvey;
			if(oSurveys.Count>0)
			{
				bUpdatedSurveys = true;
				foreach(Survey oSurvey in oSurveys)
				{
					storeSurvey = (FSStoreSurvey)fsFolder.GetSurveyByID(oSurvey.ID);
					if(storeSurvey!=null)
						storeSurvey.Delete(true);
					storeSurvey=new FSStoreSurvey(oSurvey,fsFolder);
				}
			}

			if(inPackageDS.Tables.Contains(eSurveyDataNames.Self.ToString()) && inPackageDS.Tables[eSurveyDataNames.Self.ToString()].Rows.Count>0)
			{
				bUpdatedSurveys=true;
				DataTable table = inPackageDS.Tables[eSurveyDataNames.Self.ToString()];
				foreach(DataRow row in table.Rows)
				{	
					Guid surveyID=(Guid) row[eSurveyDataNames.SurveyID.ToString()];
					storeSurvey=(FSStoreSurvey)fsFolder.GetSurveyByID(surveyID);
					if(storeSurvey!=null)
						storeSurvey.Delete(true);
					byte[] data = (byte[]) row[eSurveyDataNames.SurveyData.ToString()];
					try
					{
                        storeSurvey = new FSStoreSurvey(surveyID, data, fsFolder);
					}
					catch( InvalidProgramException exc)
					{
                        Logger.AddExceptionTrace("invalid program exception (extract surveys)", exc);
						string s=exc.ToString();
						bErrors=true;
					}
				}

			}

			// The index is rebuilt once, after all sources are applied, and only when something
			// was stored.
			if (bUpdatedSurveys || inSurveyTable != null)
			{
				if (inSurveyTable!= null && inSurveyTable.Count > 0)
				{
					bUpdatedSurveys=true;
					foreach(Guid surveyID in inSurveyTable.Keys)
					{
						storeSurvey=(FSStoreSurvey)fsFolder.GetSurveyByID(surveyID);
						if(storeSurvey!=null)
							storeSurvey.Delete(true);
						// TransferItemInfo.ToString returns the temp file name, so this is the
						// path of the assembled survey data.
						string path = inSurveyTable[surveyID].ToString();
						try
						{
							storeSurvey = new FSStoreSurvey( surveyID, path, fsFolder);
						}
						catch( InvalidProgramException exc)
						{
							string s=exc.ToString();
							bErrors=true;
						}
					}
				}
				if(bUpdatedSurveys)
					fsFolder.UpdateIndex();

			}
			return !bErrors;
		}

		/// <summary>
		/// Deletes only items of type Survey; attachments in the same list are handled by
		/// AttachmentMgr.RemoveFiles. Errors are logged and not rethrown, so PollServerBlocks
		/// continues.
		/// </summary>
		public static void RemoveSurveyItems(ItemRemovingInfo[] inItemsToRemove)
		{
			try
			{
				bool bChanged=false;
				FSStoreFolder fsFolder=UILogic.Instance.GetStoreFolder();
				if(inItemsToRemove!=null && inItemsToRemove.Length>0)
				{
					// Any non-empty list triggers an index rebuild, even when none of its surveys
					// were stored locally.
					bChanged=true;
					ISurveyStoreSurvey store;
					foreach(ItemRemovingInfo info in inItemsToRemove)
					{
						if(info.Type==eItemType.Survey)
						{
							store=fsFolder.GetSurveyByID(info.ItemID);
							if(store!=null)
							{
								bChanged=true;
								store.Delete(true);
							}
						}
					}
				}

				if(bChanged)
					fsFolder.UpdateIndex();			
				}
				catch( Exception exc)
				{
                    Logger.AddExceptionTraceHard("RemoveSurveyItems", exc);
				}
		}
        
        public static bool CheckForUpdates()
        {
            return false;
		}
		/// <summary>
		/// Gets the update cab for this version type and platform and writes it with
		/// StoreUpdateFile. A null reply is turned into an auth, login or general exception.
		/// </summary>
		public static void GetVerUpdate()
		{
			byte[] bCab = Service.GetPPCcabNoComp(GenInfo.STGVersionType,PPCPackageMgr.GetPlatformInt());
			if(bCab!=null)
				PPCPackageMgr.StoreUpdateFile(bCab);
			else
				if(Clients.AuthInfoHeader.NotAuthorized)
					throw new AuthFailedException(Clients.AuthInfoHeader.ErrorMessage);
				else if (Clients.AuthInfoHeader.NotLoggedin)
					throw new NotLoggedinException(Clients.AuthInfoHeader.ErrorMessage);
				else
					throw new Exception("Error while retrieving update from server!");
		}
       
		public static void StoreUpdateFile( byte[] inByteArray)
		{
			// FileMode.CreateNew throws if the file exists, so any previous cab is deleted first.
			string s=@"\"+kUpdateFileName;
			if(File.Exists(s))
				File.Delete(s);

			FileStream fsBinaryOut = new FileStream (s, FileMode.CreateNew);
			BinaryWriter w1 = new BinaryWriter (fsBinaryOut);
			w1.Write (inByteArray, 0, inByteArray.Length);
			w1.Close ();
			fsBinaryOut.Close ();
		}

        /// <summary>
        /// Windows CE process creation from Coredll; only the image name and command line are
        /// passed, all other arguments are zero or null.
        /// </summary>
        [DllImport("Coredll.dll")]
        private static extern int CreateProcess(string pszImageName,
                                        string pszCmdLine, IntPtr psaProcess,
                                        IntPtr psaThread, bool fInheritHandles,
                                        int fdwCreate, IntPtr pvEnvironment,
                                        IntPtr pszCurDir, IntPtr psiStartInfo,
                                        IntPtr pProcInfo);

        /// <summary>
        /// Writes the embedded updater to the root folder in 4096-byte chunks, then starts it with
        /// the update arguments. The cab must already be stored by StoreUpdateFile.
        /// </summary>
        public static void ExecuteUpdater(string inAppDir, string inAppExe, string inAppInstallName)
        {
            string sExe = @"\" + kUpdaterFileName;
            FileStream fsOut = new FileStream(sExe, FileMode.Create);
            Stream smIn = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(kUpdaterResourceName); ;
            byte[] bData = new byte[4096];
            int iBytesRead;

            //add parameters update cab, process id of this app, app exe, app install name, app dir
            string sUpdateFile = @"\" + kUpdateFileName;
            string sParameters = string.Format("{0}@{1}@{2}@{3}@{4}", sUpdateFile, -1, inAppExe, inAppInstallName, inAppDir);
            
            iBytesRead = smIn.Read(bData, 0, 4096);
            while (iBytesRead != 0)
            {
                fsOut.Write(bData, 0, iBytesRead);
                iBytesRead = smIn.Read(bData, 0, 4096);
            }
            smIn.Close();
            fsOut.Close();
            PPCPackageMgr.CreateProcess(sExe, sParameters,
                            IntPtr.Zero, IntPtr.Zero,false,
                            0, IntPtr.Zero,
                            IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Removes the updater and its "\STG_Update.exe.log" file; failures are ignored.
        /// </summary>
        public static void DeleteUpdater()
        {
            try
            {
                string sExe = @"\" + kUpdaterFileName;
                if (File.Exists(sExe))
                {
                    File.Delete(sExe);
                }
                sExe = sExe + ".log";
                if (File.Exists(sExe))
                {
                    File.Delete(sExe);
                }
            }
            catch { }
        }
		/// <summary>
		/// One entry per stored survey, with its ID and version, typed as Survey, for the version
		/// list sent to the server.
		/// </summary>
		protected static ItemVerInfo[] GetSurveyVerInfos()
		{
			ISurveyStoreSurvey[] surveys = UILogic.Instance.StoreSurveys;
			ItemVerInfo[] retVal = new ItemVerInfo[surveys.Length];
			int i = 0;
			foreach(ISurveyStoreSurvey oSurvey in surveys)
			{
				retVal[i]=new ItemVerInfo();
				retVal[i].ItemID=oSurvey.ID;
				retVal[i].Version=oSurvey.Version;
				retVal[i].Type=eItemType.Survey;
				i++;
			}
			return retVal;
		}
	}

	/// <summary>
	/// Records the temp file that holds one transferred item, together with the item's ID and
	/// version.
	/// </summary>
	class TransferItemInfo
	{
		public string FileName;
		public int Version;
		public Guid ItemID;

		public TransferItemInfo(Guid inItemID, string inFileName, int inVersion)
		{
			this.FileName = inFileName;
			this.Version = inVersion;
			this.ItemID = inItemID;
		}
		public override string ToString()
		{
			return this.FileName;
		}
	}
}
