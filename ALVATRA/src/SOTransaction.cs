/*
 * Scheduled export job held by the Survey Observer service. GetSOTransaction builds one from
 * SOTransactionWire and restores its options object from an XML string. The Properties string
 * holds the serialized SOWS transaction, and GetTransaction parses it on each call. GetFile uses
 * that parsed transaction to find a file formatter. It then collects the surveys linked to this
 * transaction's ID, filters results to one calendar day and a set of subject statuses, and asks
 * the STG API for the formatted file. The nested SOTransactionParams class is turned to and from
 * XML by its two static methods, which report failure through a bool result and an error string.
 */
namespace ALVATRA
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Xml.Serialization;
    using System.Xml;
    using SurveyToGo.API.Helper;
    using SurveyToGo.ClientInterface;
    using SOServices.Services.SOMain;
    using SurveyToGo.ClientInterface.Surveys;

    /// <summary>
    /// Represents a Survey Observer transaction.
    /// </summary>
    public class SOTransaction
    {
        #region Available intervals

        /// <summary>
        /// GetSOTransaction casts the wire's integer straight to this enum. Values 1 to 3 map to
        /// members, and any other number becomes an unnamed enum value.
        /// </summary>
        public enum eIntervalType
        {
            /// <summary>
            /// Runs once a day when it's time.
            /// </summary>
            TimeOfDay = 1,
            /// <summary>
            /// Runs every few hours.
            /// </summary>
            EveryXHours = 2,
            /// <summary>
            /// Runs every few minutes.
            /// </summary>
            EveryXMinutes = 3
        }

        #endregion Available intervals

        #region Private variables

        /// <summary>
        /// The transaction ID.
        /// </summary>
        private int             mID         = -1;
        /// <summary>
        /// The transaction Name
        /// </summary>
        private string          mName       = string.Empty;

        /// <summary>
        /// The XML string containing the serialized transaction.
        /// </summary>
        private string          mProperties = string.Empty;

        /// <summary>
        /// The running interval
        /// </summary>
        private eIntervalType   mIntervalType;

        /// <summary>
        /// The time of day to run.
        /// </summary>
        private DateTime        mTimeOfDay;

        /// <summary>
        /// Set when the interval is EveryXHours.
        /// </summary>
        private int             mHoursToRun = 0;

        /// <summary>
        /// The number of days to run.
        /// </summary>
        private int             mDaysToRun = 0;

        /// <summary>
        /// Project ID that is associated with this transaction.
        /// </summary>
        private Guid            mProjectID = Guid.Empty;

        /// <summary>
        /// Last time the Transaction was run.
        /// </summary>
        private DateTime        mLastRun;

        /// <summary>
        /// Holds the Transaction Params object
        /// </summary>
        SOTransactionParams     mTransactionParams;

        #endregion

        #region Constructors

        /// <summary>
        /// ID stays -1 until SetID assigns one, so a transaction made here has no database ID.
        /// </summary>
        public SOTransaction()
        {
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the Transaction ID
        /// </summary>
        public int ID
        {
            get { return mID; }
        }
        /// <summary>
        /// Get/Set the Name of the Transaction
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }
        /// <summary>
        /// Gets/Sets the serialized transaction properties.
        /// </summary>
        public string Properties
        {
            get { return mProperties; }
            set { mProperties = value; }
        }
        /// <summary>
        /// Gets/Sets the ProjectID.
        /// </summary>
        public Guid ProjectID
        {
            get { return mProjectID; }
            set { mProjectID = value; }
        }
        /// <summary>
        /// Gets/Sets the Transaction Params.
        /// </summary>
        public SOTransactionParams TransactionParams
        {
            get { return mTransactionParams; }
            set { mTransactionParams = value; }
        }
        /// <summary>
        /// Gets/Sets the LastRun date.
        /// </summary>
        public DateTime LastRun
        {
            get { return mLastRun; }
            set { mLastRun = value; }
        }
        /// <summary>
        /// Gets/Sets the number of days to run.
        /// </summary>
        public int DaysToRun
        {
            get { return mDaysToRun; }
            set { mDaysToRun = value; }
        }
        /// <summary>
        /// Gets/Sets the number of hours to run.
        /// </summary>
        public int HoursToRun
        {
            get { return mHoursToRun; }
            set { mHoursToRun = value; }
        }
        /// <summary>
        /// Gets/Sets the Time of day to run.
        /// </summary>
        public DateTime TimeOfDay
        {
            get { return mTimeOfDay; }
            set { mTimeOfDay = value; }
        }
        /// <summary>
        /// Gets/Sets the Interval type.
        /// </summary>
        public eIntervalType IntervalType
        {
            get { return mIntervalType; }
            set { mIntervalType = value; }
        }
        #endregion

        #region Internal Methonds

        /// <summary>
        /// The only way to assign ID. It is internal, so outside callers cannot change it.
        /// </summary>
        internal void SetID(int inID) { mID = inID; }

        #endregion

        /// <summary>
        /// Copies each scalar wire field, then tries to rebuild the options object from the wire's
        /// XML string. If that string is empty or does not parse, TransactionParams stays null and
        /// the error text is dropped.
        /// </summary>
        internal static SOTransaction GetSOTransaction(SOTransactionWire inSOTransaction)
        {
            string error        = string.Empty;

            SOTransaction serverLink = new SOTransaction();
            serverLink.SetID(inSOTransaction.ID);
            serverLink.Name = inSOTransaction.Name;
            serverLink.Properties = inSOTransaction.Properties;
            serverLink.ProjectID = inSOTransaction.ProjectID;
            // No range check is done, so any integer from the wire is accepted here.
            serverLink.mIntervalType = (eIntervalType)inSOTransaction.IntervalType;
            serverLink.mTimeOfDay = inSOTransaction.TimeOfDay;
            serverLink.mHoursToRun = inSOTransaction.HoursToRun;
            serverLink.mDaysToRun = inSOTransaction.DaysToRun;
            serverLink.mLastRun = inSOTransaction.LastRun;
            SOTransactionParams sotp;
            // DeSerializeTransactionParams returns false for null or empty input as well as for
            // bad XML. Both cases skip the assignment.
            if(SOTransactionParams.DeSerializeTransactionParams(inSOTransaction.TransactionParams ,out sotp, out error))
                serverLink.mTransactionParams = sotp;

            return serverLink;
        }

        /// <summary>
        /// Runs the transaction to generate the file.
        /// </summary>
        /// <param name="inAPI">The instance of the API used to connect to the database.</param>
        /// <param name="inDay">The day to query.</param>
        /// <param name="outError">Returns an empty string if the method succeeds. Otherwise a description of the error.</param>
        /// <returns>The generated export file.</returns>
        public byte[] GetFile(ALVATRAProvider inAPI, DateTime inDay, eSubjectStatus[] inStatus, out string outError)
        {
            // outError is cleared first, so an empty string plus a null result means no File
            // formatter was found.
            outError = string.Empty;
            byte[] resultBytes = null;
            try
            {
                // Parses Properties on each call, so edits to Properties take effect the next time
                // GetFile runs.
                SOWS.Transaction trans = GetTransaction();

                SOWS.FormatterData file = null;
                // The loop does not stop at a match, so if several File formatters exist the last
                // one wins. If none exists, the method returns null.
                foreach (SOWS.FormatterData fd in trans.FormattersData)
                {
                    if (fd.Type == SOWS.eFormatterType.File)
                    {
                        file = fd;
                    }
                }
                if (file != null)
                {
                    SOSurvey[] sosurveys;
                    // Collects the surveys linked to this transaction's ID. Their STG survey IDs
                    // become the survey filter.
                    inAPI.GetSOSurveysByTransactionID(ID, out sosurveys, out outError);

                    ISurveyFilter sfilter = (ISurveyFilter)inAPI.STGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftSurvey);
                    List<Guid> surveyIDs = new List<Guid>();
                    foreach (SOSurvey sosurvey in sosurveys)
                    {
                        surveyIDs.Add(sosurvey.STGSurveyID);
                    }
                    sfilter.SurveyIDs = surveyIDs.ToArray();

                    IResultFilter rfilter = (IResultFilter)inAPI.STGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftResults);

                    // A null or empty status array falls back to ObservationGood only. Any given
                    // array is used as is.
                    if (inStatus == null || inStatus.Length == 0)
                        rfilter.SubjectStatus = new eSubjectStatus[] { eSubjectStatus.ObservationGood };
                    else
                        rfilter.SubjectStatus = inStatus;
                    // The window covers the whole calendar day of inDay, whatever its time part.
                    // For example, inDay at 14:30 gives 00:00:00 through 23:59:59 of that day.
                    rfilter.VisitStartStart = inDay.Date;
                    rfilter.VisitStartEnd = inDay.Date.AddDays(1).AddSeconds(-1);

                    int outCellOutput, outPictureOutput;
                    DateTime outStartTime, outEndTime;
                    // Passes the chosen formatter's ID, version and properties to the batch
                    // formatter. The count and time outputs are received but not used here.
                    resultBytes = inAPI.STGAPI.GetBatchFormattedFile(sfilter, rfilter, file.ID, file.Version, true, out outCellOutput, out outPictureOutput, out outStartTime, out outEndTime, out outError, new string[] { file.Properties });
                }
            }
            catch (Exception e)
            {
                // Any exception becomes the error text. resultBytes is assigned only by the last
                // statement in the try block, so the method then returns null.
                outError = "Error: " + e.ToString();
            }

            return resultBytes;
        }

        /// <summary>
        /// Deserializes the Properties XML through SOWS.TransactionHandler and returns the
        /// Transaction it holds.
        /// </summary>
        public SOWS.Transaction GetTransaction()
        {
            SOWS.TransactionHandler trans;
            string error;
            SOWS.TransactionHandler.DeSerializeTransaction(Properties, out trans, out error);

            return trans.Transaction;
        }

        /// <summary>
        /// Unlike GetFile, which searches for a File-type formatter, this takes the first formatter
        /// whatever its type.
        /// </summary>
        public string GetGSFParams()
        {  // assumes only one GSF in the transaction
            return GetTransaction().FormattersData[0].Properties;
        }

        public override string ToString()
        {
            return mName;
        }

        /// <summary>
        /// Option flags and subject-data strings for the transaction, stored as XML in the wire
        /// object and restored by GetSOTransaction.
        /// </summary>
        public class SOTransactionParams
        {
            #region Construction

            /// <summary>
            /// XmlSerializer needs this public parameterless constructor to build the instance
            /// before it fills the properties.
            /// </summary>
            public SOTransactionParams()
            {

            }

            public SOTransactionParams(bool inDoTail, bool inDoMerge, bool inDoTransferFiles, bool inDoTransferPictures, string inGoodSubjectData, string inTailSubjectData)
            {
                mDoTail = inDoTail;
                mDoMerge = inDoMerge;
                mGoodSubjectData = inGoodSubjectData;
                mTailSubjectData = inTailSubjectData;
                mDoTransferFiles = inDoTransferFiles;
                mDoTransferPictures = inDoTransferPictures;
            }

            #endregion

            #region Public Serialized Proeprties

            /// <summary>
            /// Each element name matches its property name. Renaming one would stop older stored
            /// XML from filling that property.
            /// </summary>
            [XmlElement("DoTransferPictures")]
            public bool DoTransferPictures
            {
                get { return mDoTransferPictures; }
                set { mDoTransferPictures = value; }
            }
            [XmlElement("DoTransferFiles")]
            public bool DoTransferFiles
            {
                get { return mDoTransferFiles; }
                set { mDoTransferFiles = value; }
            }
            [XmlElement("TailSubjectData")]
            public string TailSubjectData
            {
                get { return mTailSubjectData; }
                set { mTailSubjectData = value; }
            }
            [XmlElement("GoodSubjectData")]
            public string GoodSubjectData
            {
                get { return mGoodSubjectData; }
                set { mGoodSubjectData = value; }
            }
            [XmlElement("DoMerge")]
            public bool DoMerge
            {
                get { return mDoMerge; }
                set { mDoMerge = value; }
            }
            [XmlElement("DoTail")]
            public bool DoTail
            {
                get { return mDoTail; }
                set { mDoTail = value; }
            }

            #endregion

            #region Private variables

            bool mDoTail;
            bool mDoMerge;
            string mGoodSubjectData;
            string mTailSubjectData;
            bool mDoTransferFiles;
            bool mDoTransferPictures;
            #endregion

            #region Serialize/DeSerialize static functions

            /// <summary>
            /// Serialized the Transaction Params.
            /// </summary>
            /// <param name="inSOTransactionParams">The class to serialize.</param>
            /// <param name="outXML">The output XML.</param>
            /// <param name="outErrors">The errors.</param>
            /// <returns>Returns true if serialized successfully.</returns>
            public static bool SerializeTransactionParams(SOTransactionParams inSOTransactionParams, out string outXML, out string outErrors)
            {
                // result turns true only after the XML text has been produced. outXML stays empty
                // on any failure.
                bool result = false;
                outErrors = string.Empty;
                MemoryStream stream = null;
                XmlSerializer s = null;
                XmlTextWriter Tx = null;

                System.Text.Encoding enc = System.Text.Encoding.UTF8;
                outXML = string.Empty;
                try
                {
                    stream = new MemoryStream();
                    s = new XmlSerializer(typeof(SOTransactionParams));
                    // The writer emits UTF-8 bytes into the memory stream, with indentation for
                    // readability.
                    Tx = new XmlTextWriter(stream, enc);
                    Tx.Formatting = Formatting.Indented;
                    s.Serialize(Tx, inSOTransactionParams);
                    // BaseStream is the stream passed to the writer, so this reassignment keeps
                    // the same object.
                    stream = (MemoryStream)Tx.BaseStream;
                    // Decodes the buffered bytes back into a .NET string with the same encoding
                    // used to write them.
                    outXML = enc.GetString(stream.ToArray()); ;
                    stream.Flush(); 
                    result = true;
                }
                catch (Exception e)
                {
                    // The exception is discarded, so a failure shows only as a false return and an
                    // empty outXML, with outErrors left empty.
                    e.ToString();
                }
                finally
                {
                    // The finally block closes the stream and the writer on both the success and
                    // failure paths.
                    if (stream != null)
                        stream.Close();
                    if (Tx != null)
                        Tx.Close();
                }

                return result;
            }

            /// <summary>
            /// Deserializes the a string back to the Transaction Params class.
            /// </summary>
            /// <param name="inXML">The string containing the class data.</param>
            /// <param name="outSOTransactionParams">The Output class.</param>
            /// <param name="outErrorMessage">Any encountered errors.</param>
            /// <returns>Returns true if successful.</returns>

            public static bool DeSerializeTransactionParams(string inXML, out SOTransactionParams outSOTransactionParams, out string outErrorMessage)
            {
                // Output is null and error empty by default. A null or empty inXML returns false
                // with no error message.
                bool result = false;
                MemoryStream stream = null;
                outErrorMessage = string.Empty;
                outSOTransactionParams = null;
                try
                {
                    if (!string.IsNullOrEmpty(inXML))
                    {
                        SOTransactionParams sotp = null;
                        XmlSerializer xmlS = new XmlSerializer(typeof(SOTransactionParams));
                        // Turns the string back into UTF-8 bytes so XmlReader can read it from a
                        // stream.
                        System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
                        byte[] info = enc.GetBytes(inXML);
                        stream = new MemoryStream(info);

                        XmlReaderSettings settings = new XmlReaderSettings();
                        // DTDs are ignored and no resolver is set, so the reader does not fetch
                        // any external document referenced by the XML.
                        settings.DtdProcessing = DtdProcessing.Ignore;
                        settings.XmlResolver = null;
                        // The using block disposes the reader once deserialization finishes or
                        // throws.
                        using (XmlReader reader = XmlReader.Create(stream, settings))
                        {
                            sotp = (SOTransactionParams)xmlS.Deserialize(reader);
                        }
                        // A non-null result is handed out and marks success. Otherwise a fixed
                        // message is reported.
                        if (sotp != null)
                        {
                            outSOTransactionParams = sotp;
                            result = true;
                        }
                        else
                        {
                            outErrorMessage = "Failed to deserialize xml file.";
                        }

                    }
                }
                catch (Exception e)
                {
                    // Appends the full exception text, so callers such as GetSOTransaction receive
                    // the stack trace in the message.
                    outErrorMessage += e.ToString();
                }
                finally
                {
                    if (stream != null)
                        stream.Close();
                }
                return result;
            }

            #endregion

        }
    }
}
