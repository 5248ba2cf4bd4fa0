/*
 * Loads and caches extension assemblies that are stored as attachments, keyed by attachment Guid.
 * GetExtensionDll first looks for a loaded instance in the session, survey and subject tables. If
 * none is found, it loads the attachment file, creates the first type that implements
 * IExtensionDll and calls Init. An instance that initialises successfully goes into one of the
 * three tables according to its LoadMode. EndSession, EndSurvey and EndSubject each shut down and
 * empty only their own table, so an extension stays alive until the scope it chose ends.
 */
namespace SurveyToGo.Pocket
{
	using System;
	
	using SurveyToGo.UserLogic;
	using SurveyToGo.UserLogic.Interfaces;
	using SurveyToGo.Pocket.ExtraTools;
	using System.Collections;

	
	/// <summary>
	/// Summary description for ExtensionDllMgr.
	/// </summary>
	public sealed class ExtensionDllMgr
	{
		/////////////////////////////////////////////////////////////////////
		// SINGLETON
		private static ExtensionDllMgr sThis;
		/// <summary>
		/// The instance is created on first access and then shared by every caller.
		/// </summary>
		public static ExtensionDllMgr Manager
		{
			get{
				if (sThis == null){
					sThis = new ExtensionDllMgr();
				}
				return sThis;
			}
		}
		private ExtensionDllMgr()
		{
			AttachmentMgr.Manager.Added += new AttachmentChangedHandler(Manager_Added);
			AttachmentMgr.Manager.Changed += new AttachmentChangedHandler(Manager_Changed);
			AttachmentMgr.Manager.Removed += new AttachmentChangedHandler(Manager_Removed);
		}
		/////////////////////////////////////////////////////////////////

		public void StartSession()
		{
		}
		public void EndSession()
		{
			ClearTable(mSessionTable);
		}
		
		public void StartSurvey()
		{
		}
		public void EndSurvey()
		{
			ClearTable(mSurveyTable);
		}
		
		public void StartSubject()
		{
		}
		public void EndSubject()
		{
			ClearTable(mSubjectTable);
		}
		
		/// <summary>
		/// Gets extension dll (existing or created new one)
		/// </summary>
		/// <param name="inID">attachment ID</param>
		/// <returns>Loaded ExtensionDll object or null when failed to load</returns>
		public IExtensionDll GetExtensionDll(Guid inID)
		{
			ExtensionDllInstance lDllCtrl = null;
			// An ID is stored in at most one table, because CreateInstance runs only when all
			// three lookups miss.
			if (mSessionTable.ContainsKey(inID))
			{
				lDllCtrl = (ExtensionDllInstance)mSessionTable[inID];
			}
			else
			{
				if (mSurveyTable.ContainsKey(inID))
				{
					lDllCtrl = (ExtensionDllInstance)mSurveyTable[inID];
				}
				else
				{
					if (mSubjectTable.ContainsKey(inID))
					{
						lDllCtrl = (ExtensionDllInstance)mSubjectTable[inID];
					}
					else
					{
						lDllCtrl = CreateInstance(inID);				
					}
				}
			}
			
			if (lDllCtrl == null)
			{
				return null;
			}
			else
			{
				return lDllCtrl.Dll;
			}
		}
		
		#region Private functions
		/// <summary>
		/// Returns null when the attachment cannot be loaded, when no type yields an IExtensionDll,
		/// or when Init returns false or throws; the outer catch turns any other failure into a
		/// null result as well.
		/// </summary>
		private ExtensionDllInstance CreateInstance(Guid inID)
		{
			ExtensionDllInstance lInstance = null;
			try{
				string lFile = AttachmentMgr.Manager.GetAttachment(inID, null);
				
				System.Reflection.Assembly lAssem = System.Reflection.Assembly.LoadFrom(lFile);
				IExtensionDll lDllInterface = null;
				
				Type[] lTypes;
				bool lFound = false;
				foreach(Type lType in lAssem.GetTypes())
				{
					lTypes = lType.GetInterfaces();
					lFound = false;
					// Interfaces are compared by exact type, so a type qualifies only if
					// IExtensionDll is among the interfaces it implements.
					foreach(Type lCheckType in lTypes)
					{
						if (lCheckType == typeof(IExtensionDll))
						{
							lFound = true;
							break;
						}
					}
					
					if (lFound)
					{	
						try
						{
							lDllInterface = (IExtensionDll)lAssem.CreateInstance(lType.FullName);					
							break; // exit general loop
						}catch(Exception e)
						{
							Logger.AddExceptionTraceHard("Could not load type", e);
							// go and try next Type in the loaded Assembly
						}
					}
				}
				

				if (lDllInterface != null)
				{
					lInstance = new ExtensionDllInstance();
					lInstance.Dll = lDllInterface;
					bool lInitRes = false;
					try{
 						lInitRes = lInstance.Dll.Init();
					}catch
					{
						lInitRes = false;
					}
					
					if (lInitRes)
					{
						// Add to correct Table
						switch (lDllInterface.LoadMode)
						{
							case eLoadMode.OnceForSession:
								mSessionTable.Add(inID, lInstance);
								break;
							case eLoadMode.OnceForSurvey:
								mSurveyTable.Add(inID, lInstance);
								break;
							case eLoadMode.OnceForSubject:
								mSubjectTable.Add(inID, lInstance);
								break;
						}
					}
					else
					{
						lInstance = null;
					}
				}
			}
			catch
			{
			}
			
			return lInstance;
		}
		
		/// <summary>
		/// Each Shutdown call has its own guard, so one failing extension does not stop the others
		/// from shutting down, and the table is cleared even if enumeration fails.
		/// </summary>
		private void ClearTable(Hashtable ioTable)
		{
			try{
				foreach(ExtensionDllInstance lInstance in ioTable.Values)
				{
					try{
						lInstance.Dll.Shutdown();
					}catch
					{}
				}
			}catch
			{
			}
			ioTable.Clear();
		}
		#endregion
		
		
		#region AttachmentMgr EventHandler
		private void Manager_Added(Guid inAttachmentID)
		{
		}

		private void Manager_Changed(Guid inAttachmentID)
		{
		}
		
		private void Manager_Removed(Guid inAttachmentID)
		{
		}
		#endregion	
		
		
		/// <summary>
		/// Contains info of all loaded Extension Dlls
		/// </summary>
		private class ExtensionDllInstance
		{
			public IExtensionDll Dll;
		}
		
		#region Members
		/// <summary>
		/// For WholeSession Extension Dlls
		/// </summary>
		private Hashtable mSessionTable = new Hashtable(); // key: Guid, data: ExtensionDllInstance
		
		/// <summary>
		/// For EachSurvey Extension Dlls
		/// </summary>
		private Hashtable mSurveyTable = new Hashtable(); // key: Guid, data: ExtensionDllInstance
		
		/// <summary>
		/// For EachSubject Extension Dlls
		/// </summary>
		private Hashtable mSubjectTable = new Hashtable(); // key: Guid, data: ExtensionDllInstance
		#endregion
	}
}
