/*
 * Holds one user ID, one tree path record and one tab array as a single object that serializes to
 * XML under a TALTALORSerializedData root element with no namespace. Each property reads or writes
 * its backing field directly, with no checks, so any of them may be null.
 */
using System;
using System.Xml.Serialization;



namespace TALTALORSerializedState
{
    [Serializable]
    [XmlRoot("TALTALORSerializedData", Namespace = "", IsNullable = false)]
    public class TALTALORSerializedData
    {
        [XmlElement("UserID")]
        private string mUserID;

        [XmlElement("Tree")]
        private NodesPathData mTree;

        [XmlElement("Tabs")]
        private EVVAVEL.OperatorConsole.TabManager.TabsArrayData mTabs;
        

        


        public string UserID
        {
            get
            {
                return this.mUserID;
            }
            set
            {
                this.mUserID = value;
            }
        }

        public NodesPathData Tree
        {
            get
            {
                return this.mTree;
            }
            set
            {
                this.mTree = value;
            }
        }

        public EVVAVEL.OperatorConsole.TabManager.TabsArrayData Tabs
        {
            get
            {
                return this.mTabs;
            }
            set
            {
                this.mTabs = value;
            }
        }




        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object when reading
        /// it back. All three members stay null until they are set.
        /// </summary>
        public TALTALORSerializedData()
        {
        }
    }
}
