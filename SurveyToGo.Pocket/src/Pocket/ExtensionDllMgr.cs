/*
 * A lazily created single manager that loads extension assemblies stored as attachments and caches
 * their IExtensionDll objects by attachment id. GetExtensionDll searches the session, survey and
 * subject tables in that order and loads the assembly on a miss. A loaded extension is cached in
 * the table named by its LoadMode only if its Init returns true. EndSession, EndSurvey and
 * EndSubject call Shutdown on every extension in their table and empty it, so the next request
 * loads a new instance.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SurveyToGo.Logic;
using SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.Pocket
{
    public sealed class ExtensionDllMgr
    {
        /// <summary>
        /// Wrapper stored as the value in all three tables.
        /// </summary>
        class ExtensionDllInstance
        {
            public IExtensionDll Dll;
        }

        private static ExtensionDllMgr sThis;
        /// <summary>
        /// Each table maps an attachment Guid to an ExtensionDllInstance. An id appears in at most
        /// one table, because CreateInstance runs only after all three lookups miss.
        /// </summary>
        private Hashtable mSessionTable = new Hashtable();
        private Hashtable mSurveyTable = new Hashtable();
        private Hashtable mSubjectTable = new Hashtable();

        private ExtensionDllMgr()
        {
            AttachmentMgr.Manager.Added += new AttachmentChangedHandler(Manager_Added);
            AttachmentMgr.Manager.Changed += new AttachmentChangedHandler(Manager_Changed);
            AttachmentMgr.Manager.Removed += new AttachmentChangedHandler(Manager_Removed);
        }

        public static ExtensionDllMgr Manager
        {
            get
            {
                // The single instance is created on first access, and that is also when the
                // attachment event handlers get attached.
                if (sThis == null)
                {
                    sThis = new ExtensionDllMgr();
                }
                return sThis;
            }
        }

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

        public IExtensionDll GetExtensionDll(Guid inID)
        {
            ExtensionDllInstance retVal = null;
            if (mSessionTable.ContainsKey(inID))
            {
                retVal = (ExtensionDllInstance)mSessionTable[inID];
            }
            else if (mSurveyTable.ContainsKey(inID))
            {
                retVal = (ExtensionDllInstance)mSurveyTable[inID];
            }
            else if (mSubjectTable.ContainsKey(inID))
            {
                retVal = (ExtensionDllInstance)mSubjectTable[inID];
            }
            else
            {
                // CreateInstance returns null when loading, type creation or Init fails, and null
                // is then passed on to the caller.
                retVal = CreateInstance(inID);
            }
            if (retVal == null)
            {
                return null;
            }
            return retVal.Dll;
        }

        private ExtensionDllInstance CreateInstance(Guid inID)
        {
            ExtensionDllInstance retVal = null;
            try
            {
                // The attachment id is resolved to a file path, and that file is loaded as an
                // assembly.
                string lPath = AttachmentMgr.Manager.GetAttachment(inID, null);
                Assembly lAssem = Assembly.LoadFrom(lPath);
                IExtensionDll lNewDLL = null;
                // Types are scanned in assembly order. The first type that directly lists
                // IExtensionDll among its interfaces and can be constructed is used; if
                // construction throws, the error is logged and the scan moves on.
                foreach (Type lType in lAssem.GetTypes())
                {
                    Type[] lInterfaces = lType.GetInterfaces();
                    bool lIsExtensionDLL = false;
                    foreach (Type lTest in lInterfaces)
                    {
                        if (lTest == typeof(IExtensionDll))
                        {
                            lIsExtensionDLL = true;
                            break;
                        }
                    }
                    if (lIsExtensionDLL)
                    {
                        try
                        {
                            // Assembly.CreateInstance by full name uses the type's public
                            // parameterless constructor.
                            lNewDLL = (IExtensionDll)lAssem.CreateInstance(lType.FullName);
                            break;
                        }
                        catch (Exception exc)
                        {
                            string lname = null;
                            if (lType != null)
                            {
                                lname = lType.FullName;
                            }
                            Logger.AddExceptionTraceHard("Could not load type", exc);
                        }
                    }
                }
                if (lNewDLL != null)
                {
                    retVal = new ExtensionDllInstance();
                    retVal.Dll = lNewDLL;
                    // An exception from Init counts as a failed Init, and the instance is then
                    // discarded.
                    bool lInit = false;
                    try
                    {
                        lInit = retVal.Dll.Init();
                    }
                    catch
                    {
                        lInit = false;
                    }
                    if (lInit)
                    {
                        // A LoadMode outside the three cases is returned to the caller but never
                        // cached, so every request for that id loads the assembly again.
                        switch (lNewDLL.LoadMode)
                        {
                            default:
                                break;
                            case eLoadMode.Session:
                                mSessionTable.Add(inID, retVal);
                                break;
                            case eLoadMode.Survey:
                                mSurveyTable.Add(inID, retVal);
                                break;
                            case eLoadMode.Subject:
                                mSubjectTable.Add(inID, retVal);
                                break;
                        }
                    }
                    else
                    {
                        retVal = null;
                    }
                }
            }
            catch
            {
            }
            // Any exception from resolving the path, loading the assembly or enumerating its types
            // leaves retVal null.
            return retVal;
        }

        private void ClearTable(Hashtable ioTable)
        {
            try
            {
                // Each Shutdown call has its own try block, so one failing extension does not stop
                // the others from shutting down.
                foreach (ExtensionDllInstance lInstance in ioTable.Values)
                {
                    try
                    {
                        lInstance.Dll.Shutdown();
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            // The table is cleared even if enumeration failed, so later lookups miss and reload.
            ioTable.Clear();
        }

        void Manager_Added(Guid inAttachmentID)
        {
            
        }

        void Manager_Changed(Guid inAttachmentID)
        {
        }

        void Manager_Removed(Guid inAttachmentID)
        {
        } 
    }
}
