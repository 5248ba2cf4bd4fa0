/*
 * Holds one interview's execution state: custom variables, timers, file monitors, navigation data
 * and per-scale randomized orders. It also converts this state to and from an XML string. The
 * variable, timer and file-monitor holders are created on first access and receive this object;
 * the Has... properties test for them without creating them. Scale orders live in mScaleRandoms
 * keyed by scale ID, and the public ScaleRandoms array is only a staging copy that BeforeSerialize
 * fills and AfterDeserialize empties into the dictionary. Serialize writes nothing unless
 * something has marked the object dirty.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.ExecuteEngines
{
    public sealed class ExecuteData : IExecuteData, IDirty
    {
        /// <summary>
        /// Written as the SBV element's text; no branch of Deserialize reads it.
        /// </summary>
        private static int mSerBagSerializationVersion = 1;
        /// <summary>
        /// Gates Serialize. It is set by SetDirty, SetScaleRandom and the NavigationData setter,
        /// and nothing in this class clears it.
        /// </summary>
        private bool mIsDirty = false;

        private VariableInfo mCustomVars = null;
        private TimersInfo mTimers = null;
        private FileMonitorsInfo mFileMonitors = null;
        /// <summary>
        /// Staging copy of the scale orders, used only while converting to or from XML;
        /// mScaleRandoms is the live store.
        /// </summary>
        public ScaleRandom[] ScaleRandoms;
        private Dictionary<int, ScaleRandom> mScaleRandoms;
        private NavigationData mNavigationData;

        #region Serialization Consts
        /// <summary>
        /// Long part names, accepted when reading. The short names below carry the same values;
        /// Serialize writes them and Deserialize also accepts them.
        /// </summary>
        private enum eExecuteDataParts
        {
            SerBagVersion = 0,
            NavigationEvents = 1,
            AllCustomDVars = 2,
            UserTimers = 3,
            FileMonitors = 4,
            ScaleRandoms = 5
        };

        private enum eExecuteDataPartsShortName
        {
            SBV = 0,
            NES = 1,
            ACVS = 2,
            UTS = 3,
            FMS = 4,
            SRS = 5
        };


        #endregion Serialization Consts

        /// <summary>
        /// Lets holders of this object, through IDirty, make the next Serialize call produce XML.
        /// </summary>
        public void SetDirty()
        {
            mIsDirty = true;
        }

        #region ctor
        public ExecuteData()
        {        
            mScaleRandoms = new Dictionary<int, ScaleRandom>();
            mNavigationData = new NavigationData();

        }
        #endregion ctor

        #region Variables Accesors and Modifiers

        public IVariables Variables
        {
            get
            {
                return this.VarInfo;
            }
        }

        public VariableInfo VarInfo
        {
            get
            {
                if (mCustomVars == null)
                {
                    mCustomVars = new VariableInfo(this);
                }
                return mCustomVars;
            }
        }


        public bool HasFileMonitorInfo
        {
            get
            {
                return (mFileMonitors != null);
            }
        }

        public FileMonitorsInfo FileMonitorInfo
        {
            get
            {
                if (mFileMonitors == null)
                {
                    mFileMonitors = new FileMonitorsInfo(this);
                }
                return mFileMonitors;
            }
        }

        public bool HasTimerInfo
        {
            get
            {
                return (mTimers != null);
            }
        }

        public TimersInfo TimerInfo
        {
            get
            {
                if (mTimers == null)
                {
                    mTimers = new TimersInfo(this);
                }
                return mTimers;
            }
        }

        public NavigationData NavigationData
        {
            get
            {
                return mNavigationData;
            }
            // Replacing the navigation data marks the object dirty. Deserialize goes through this
            // setter, so a parsed document is dirty whenever it has a root element.
            set
            {
                mNavigationData = value;
                mIsDirty = true;
            }
        }
        #endregion Variables Accesors and Modifiers

        #region Serialization Methods
        /// <summary>
        /// Parses inData and dispatches each child of the root element by its short or long part
        /// name, skipping unknown names. Any exception, including malformed XML or a non-element
        /// child in the scale list, stops parsing and is swallowed, and the partly filled object is
        /// returned.
        /// </summary>
        public static ExecuteData Deserialize(string inData)
        {
            ExecuteData tData;
            tData = new ExecuteData();
            XmlDocument tDoc;
            XmlElement tDocElement;

            try
            {
                tDoc = new XmlDocument();
                tDoc.InnerXml = inData;
                tDocElement = tDoc.DocumentElement;
                if (tDocElement != null)
                {
                    tData.NavigationData = new NavigationData();
                    XmlNodeList tParts = tDocElement.ChildNodes;
                    for (int idx = 0; idx < tParts.Count; idx++)
                    {
                        if (
                            (tParts[idx].Name == eExecuteDataPartsShortName.NES.ToString()) ||
                            (tParts[idx].Name == eExecuteDataParts.NavigationEvents.ToString())
                            )
                        {
                            tData.NavigationData.FromXmlElement(tParts[idx] as XmlElement);
                        }
                        else if (
                            (tParts[idx].Name == eExecuteDataPartsShortName.ACVS.ToString()) ||
                            (tParts[idx].Name == eExecuteDataParts.AllCustomDVars.ToString())
                            )
                        {
                            tData.VarInfo.FromXmlElement(tParts[idx] as XmlElement);
                        }
                        else if (
                            (tParts[idx].Name == eExecuteDataPartsShortName.UTS.ToString()) ||
                            (tParts[idx].Name == eExecuteDataParts.UserTimers.ToString())
                            )
                        {
                            tData.TimerInfo.FromXmlElement(tParts[idx] as XmlElement);
                        }
                        else if (
                            (tParts[idx].Name)==eExecuteDataPartsShortName.FMS.ToString()||
                            (tParts[idx].Name)==eExecuteDataParts.FileMonitors.ToString()
                        )
                        {
                            tData.FileMonitorInfo.FromXmlElement(tParts[idx] as XmlElement);
                        }
                        else if (
                            (tParts[idx].Name) == eExecuteDataPartsShortName.SRS.ToString() ||
                            (tParts[idx].Name) == eExecuteDataParts.ScaleRandoms.ToString()
                        )
                        {
                            // One SR element per scale: its order as comma-separated positions.
                            XmlNodeList tScales = tParts[idx].ChildNodes;
                            tData.ScaleRandoms = new ScaleRandom[tScales.Count];
                            for (int s = 0; s < tScales.Count; s++)
                            {
                                XmlElement tScaleElem = (XmlElement)tScales[s];
                                tData.ScaleRandoms[s] = new ScaleRandom();
                                // An element such as <SR ID="4" G="false">2,0,1</SR> gives scale
                                // 4, no group randomization and order [2, 0, 1]; empty entries
                                // from stray commas are dropped.
                                tData.ScaleRandoms[s].ScaleID = XmlConvert.ToInt32(tScaleElem.GetAttribute("ID"));
                                tData.ScaleRandoms[s].GroupRandom = XmlConvert.ToBoolean(tScaleElem.GetAttribute("G"));
                                tData.ScaleRandoms[s].RandomArray = Array.ConvertAll(
                                    tScaleElem.InnerText.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries), XmlConvert.ToInt32);
                            }
                            // Moves the parsed scales into mScaleRandoms right away, once per SRS
                            // element.
                            tData.AfterDeserialize();
                        }
                    }
                }

            }
            catch(Exception tE)
            {
                tE.ToString();
            }

            return tData;
        }

        /// <summary>
        /// Returns null when nothing has marked the object dirty or when building fails. Otherwise
        /// it returns a Root document with its parts in the order SBV, NES, ACVS, UTS, FMS, SRS,
        /// each optional part written only when present.
        /// </summary>
        public string Serialize()
        {
            string tRetVal = null;

            if (mIsDirty)
            {
                // Copies the dictionary into ScaleRandoms so the SRS part below can be written
                // from it.
                BeforeSerialize();

                try
                {
                    XmlDocument tDoc = new XmlDocument();

                    XmlElement tRoot = tDoc.CreateElement("Root");
                    XmlElement tPartDocHead = tDoc.CreateElement(
                        eExecuteDataPartsShortName.SBV.ToString()
                        );
                    tPartDocHead.InnerText = ExecuteData.mSerBagSerializationVersion.ToString();
                    tRoot.AppendChild(tPartDocHead);


                    if (this.NavigationData != null)
                    {
                        XmlElement tNE = tDoc.CreateElement(eExecuteDataPartsShortName.NES.ToString());
                        this.NavigationData.ToXmlElement(tDoc, tNE);
                        tRoot.AppendChild(tNE);

                    }

                    // Fields are tested instead of the lazy properties, so serializing never
                    // creates empty holders.
                    if (
                        (mCustomVars != null) &&
                        mCustomVars.HasData
                        )
                    {
                        XmlElement tCVs = tDoc.CreateElement(eExecuteDataPartsShortName.ACVS.ToString());
                        mCustomVars.ToXMLElement(tDoc, tCVs);
                        tRoot.AppendChild(tCVs);
                    }
                    if (
                        (mTimers != null) &&
                        mTimers.HasData
                        )
                    {
                        XmlElement tTimers = tDoc.CreateElement(eExecuteDataPartsShortName.UTS.ToString());
                        mTimers.ToXMLElement(tDoc, tTimers);

                        tRoot.AppendChild(tTimers);
                    }

                    if (
                        (mFileMonitors != null) &&
                        mFileMonitors.HasData
                        )
                    {
                        XmlElement tFileMonitors = tDoc.CreateElement(eExecuteDataPartsShortName.FMS.ToString());
                        mFileMonitors.ToXMLElement(tDoc, tFileMonitors);
                        tRoot.AppendChild(tFileMonitors);
                    }

                    // With no scales stored, no SRS element is written; each scale becomes one SR
                    // element in the format Deserialize reads back.
                    if (this.ScaleRandoms.Length > 0)
                    {
                        XmlElement tScales = tDoc.CreateElement(eExecuteDataPartsShortName.SRS.ToString());
                        foreach (ScaleRandom tScale in this.ScaleRandoms)
                        {
                            XmlElement tScaleElem = tDoc.CreateElement("SR");
                            tScaleElem.SetAttribute("ID", XmlConvert.ToString(tScale.ScaleID));
                            tScaleElem.SetAttribute("G", XmlConvert.ToString(tScale.GroupRandom));
                            tScaleElem.InnerText = string.Join(",", Array.ConvertAll(tScale.RandomArray, XmlConvert.ToString));
                            tScales.AppendChild(tScaleElem);
                        }
                        tRoot.AppendChild(tScales);
                    }


                    tDoc.AppendChild(tRoot);

                    tRetVal = tDoc.OuterXml;

                }
                catch (Exception tE)
                {
                    tE.ToString();
                }
            }
            return tRetVal;
        }

        /// <summary>
        /// Indexes the staged scales by ID and clears the staging array. A repeated scale ID makes
        /// Add throw, which is swallowed, so scales after it in the array are not indexed.
        /// </summary>
        private void AfterDeserialize()
        {
            try
            {

                if (this.ScaleRandoms != null)
                {
                    foreach (ScaleRandom tScale in this.ScaleRandoms)
                    {
                        mScaleRandoms.Add(tScale.ScaleID, tScale);
                    }
                }
            }
            catch 
            { 
            }
            this.ScaleRandoms = null;
        }

        /// <summary>
        /// Snapshot of the live dictionary, in the dictionary's enumeration order.
        /// </summary>
        private void BeforeSerialize()
        {
            this.ScaleRandoms = new ScaleRandom[mScaleRandoms.Values.Count];
            mScaleRandoms.Values.CopyTo(this.ScaleRandoms, 0);
        }
        #endregion Serialization Methods

        #region Methods coming from IExecuteData

        /// <summary>
        /// Returns the stored array itself, not a copy, together with its group flag; an unknown
        /// scale gives null and false.
        /// </summary>
        public int[] GetScaleRandom(int inScaleID, out bool outGroupRandom)
        {
            int[] retVal = null;
            outGroupRandom = false;
            try
            {
                ScaleRandom outRand;
                if (mScaleRandoms.TryGetValue(inScaleID, out outRand))
                {
                    if (outRand != null)
                    {

                        retVal = outRand.RandomArray;
                        if ((retVal != null))
                        {
                            outGroupRandom = outRand.GroupRandom;
                        }
                    }
                }
            }
            catch { }
            return retVal;
        }

        /// <summary>
        /// Marks the object dirty even when nothing changes. A null array removes the scale;
        /// otherwise the entry is replaced and the caller's array is kept by reference, so later
        /// changes to it show up in GetScaleRandom and in the next Serialize.
        /// </summary>
        public void SetScaleRandom(int inScaleID, int[] inRandom, bool inGroupRandom)
        {
            try
            {
                mIsDirty = true;
                if (inRandom == null)
                {
                    mScaleRandoms.Remove(inScaleID);
                    return;
                }

                ScaleRandom tSR = new ScaleRandom();

                tSR.ScaleID = inScaleID;
                tSR.RandomArray = inRandom;
                tSR.GroupRandom = inGroupRandom;

                mScaleRandoms[inScaleID] = tSR;
            }
            catch { }
        }

        #endregion Methods coming from IExecuteData
    }
}
