/*
 * Presents one survey stored on a remote survey server as a local object, and lets callers export
 * or merge that survey's results in blocks. WSStoreSurvey keeps a summary info row, and only
 * fetches the full survey XML and the instance headers when a member first needs them. Every
 * server call goes through the shared WSDBMain service that WSStoreBase exposes. When a call
 * fails, the same service's AuthInfoHeader is read to choose an authorization exception, a
 * not-logged-in exception or a general one. ResultBatcher fetches the matching subject IDs once
 * and then hands them out in fixed-size blocks; the XML export methods and GetResults walk those
 * blocks in order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

using SurveyToGo.Logic;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.Assigner;
using SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Storing.WebService
{
    /// <summary>
    /// Thrown by Create when the server refuses AddSurvey and the auth header reports neither an
    /// authorization failure nor a missing login.
    /// </summary>
    public class SurveyCreationException : Exception
    {
        public SurveyCreationException( string inMsg )
            : base( inMsg )
        {
        }
        public SurveyCreationException()
            : base( "Survey creation failed" )
        {
        }
    }

    /// <summary>
    /// Init must run before SubjectIDs, HasMoreBlocks or GetNextBlockIDs are used, because they all
    /// read the ID array that Init fetches.
    /// </summary>
    internal class ResultBatcher
    {
        int[] mSubjectIDs;
        int mRequestBlockSize;
        /// <summary>
        /// Index of the next subject ID to hand out, which is also the number of IDs handed out so
        /// far.
        /// </summary>
        int mCounter;

        public bool Init( WSDBMain inService, Guid inSurveyID, IResultSearchFilter inFilter, int inRequestBlockSize, out string outError )
        {
            // The interface filter is unwrapped to its wire form, so any non-null filter must be a
            // ResultSearchFilterImpl. A null filter is passed on as null.
            return Init( inService, inSurveyID, inFilter != null ? ((ResultSearchFilterImpl)inFilter).Wire : null, inRequestBlockSize, out outError );
        }

        public bool Init( WSDBMain inService, Guid inSurveyID, ResultFilterWire inFilter, int inRequestBlockSize, out string outError )
        {
            bool res = false;
            outError = String.Empty;
            // Setting Mask to SurveyIDs limits the survey filter to this one survey ID.
            SurveyFilterWire surveyFilter = new SurveyFilterWire();
            surveyFilter.SurveyIDs = new Guid[] { inSurveyID };
            surveyFilter.Mask = eSurveyFilterMask.SurveyIDs;
            mSubjectIDs = inService.GetSubjectDataIDs( surveyFilter, inFilter );
            // A null array from the server means the fetch failed. The error text gets a "Server:
            // " prefix and stays empty if the auth header carries no message.
            if( mSubjectIDs != null )
                res = true;
            else if( inService.AuthInfoHeaderValue.ErrorMessage != null && inService.AuthInfoHeaderValue.ErrorMessage != String.Empty )
                outError += "Server: " + inService.AuthInfoHeaderValue.ErrorMessage;
            // The block size and counter are set whether or not the fetch succeeded. The block
            // size must be positive, or GetNextBlockIDs never moves the counter forward.
            mRequestBlockSize = inRequestBlockSize;
            mCounter = 0;
            return res;
        }
        public int[] SubjectIDs
        {
            get { return mSubjectIDs; }
        }
        public bool HasMoreBlocks
        {
            get { return mCounter < mSubjectIDs.Length; }
        }

        public int[] GetNextBlockIDs( out bool outIsFirst, out bool outIsLast )
        {
            // The last block is cut to whatever IDs remain. For example, 250 IDs with a block size
            // of 100 give blocks of 100, 100 and 50.
            int currentSize = mCounter + mRequestBlockSize > mSubjectIDs.Length ? mSubjectIDs.Length - mCounter : mRequestBlockSize;
            int[] resultIDs = new int[currentSize];
            Array.Copy( mSubjectIDs, mCounter, resultIDs, 0, currentSize );
            // The first flag is worked out before the counter advances and the last flag after it.
            // With 250 IDs, only the first call reports first and only the third call reports
            // last.
            outIsFirst = mCounter == 0;
            mCounter += currentSize;
            outIsLast = mCounter >= mSubjectIDs.Length;
            return resultIDs;
        }
        /// <summary>
        /// The export methods divide this count by SubjectIDs.Length to report progress.
        /// </summary>
        public int GetCurrentCount()
        {
            return mCounter;
        }
    }

    /// <summary>
    /// Has no instance state: both constructors ignore their argument, and every member reads the
    /// shared DBMain service through static properties.
    /// </summary>
    public class WSStoreBase
    {
        public WSStoreBase( WSStoreBase inBase )
        {
        }
        public WSStoreBase()
        {
        }

        /// <summary>
        /// This is the header of the same service object that WebService returns. After a failed
        /// call, its NotAuthorized, NotLoggedin and ErrorMessage values decide which exception the
        /// survey methods throw.
        /// </summary>
        public static WebServices.Services.DBMain.AuthInfoHeader AuthInfoHeader
        {
            get { return WebService.AuthInfoHeaderValue; }
        }

        public static WebServices.Services.DBMain.UserInfo UserInfo
        {
            get { return SurveyToGo.WebServices.DBMain.UserInfo; }
        }

        public static WSDBMain WebService
        {
            get { return SurveyToGo.WebServices.DBMain.Service; }
        }
    }

    public class WSStoreSurvey : WSStoreBase, ISurveyStoreSurvey
    {
        /// <summary>
        /// Each block of exported XML starts with this declaration. The export loops remove it from
        /// every block so the combined document has one declaration, before &lt;Root&gt;.
        /// </summary>
        private const string kXMLHeader = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
        /// <summary>
        /// The full survey. It stays null until LoadContent runs or the SurveyData setter assigns
        /// it.
        /// </summary>
        protected Survey mFullSurvey;
        protected SurveyInfoRow mInfoRow;
        protected WSStoreFolder mParent;
        /// <summary>
        /// mCreated is true once the survey exists on the server. mLoaded is true once mFullSurvey
        /// has been loaded, or Create succeeded, and it stops lazy loading from fetching again.
        /// </summary>
        protected bool mCreated;
        protected bool mLoaded;
        protected bool mSurveyLoaded;
        protected bool mHeadersLoaded;
        /// <summary>
        /// UpdateSurveyServerData writes into this DataSet, but only when it holds a "Surveys"
        /// table.
        /// </summary>
        protected System.Data.DataSet mData = new System.Data.DataSet( "Survey" );
        protected ISurveyStoreInstance mSelectedInstance;
        protected InstanceHeaders mInstanceHeaders = new InstanceHeaders();

        protected WSStore mStore;
        /// <summary>
        /// Sent to the server when the survey XML is fetched. SaveContent refuses to save while it
        /// is false.
        /// </summary>
        protected bool mUserLogic = true;

        /// <summary>
        /// Set by Result on every read. CachedResult only fills it when it is empty.
        /// </summary>
        protected ISurveyStoreResult mCachedResult;


        /// <summary>
        /// A new survey gets a fresh GUID here and exists only locally until Create runs, either
        /// directly or through SaveContent or SaveToFile.
        /// </summary>
        public WSStoreSurvey( WSStore inStore, string inName, WSStoreFolder inParent, WSStoreBase inBase )
            : base( inBase )
        {
            mParent = inParent;
            mInfoRow = new SurveyInfoRow();
            mInfoRow.ID = Guid.NewGuid();
            mInfoRow.mName = inName;

            mStore = inStore;
        }

        // Used for an existing survey
        public WSStoreSurvey( SurveyInfoRow inInfoRaw, WSStoreFolder inParent, WSStore inStore, WSStoreBase inBase )
            : base( inBase )
        {
            mInfoRow = inInfoRaw;
            mParent = inParent;
            // Marked as created, so saving skips Create. mLoaded stays false, so the full survey
            // is fetched the first time it is needed.
            mCreated = true;
            mStore = inStore;
        }

        public SurveyInfoRow QuickInfo
        {
            get { return mInfoRow; }
            set { mInfoRow = value; }
        }

        public ISurveyStore Store
        {
            get { return mStore; }
        }

        public string Name
        {
            get { return ( mInfoRow.mName ); }
            set
            {
                // The full survey is loaded before the rename, but the new name is stored only on
                // the info row.
                if( !mLoaded )
                    LoadContent();
                mInfoRow.mName = value;
            }
        }

        public string Description
        {
            get { return ( mInfoRow.mDescription ); }
        }

        public int Version
        {
            get { return ( mInfoRow.Version ); }
        }

        public bool Deployed
        {
            // True for Production and Phone modes; every other mode counts as not deployed.
            get { return ( this.SurveyMode == eSurveyMode.Production || this.SurveyMode == eSurveyMode.Phone ); }
        }

        public eSurveyMode SurveyMode
        {
            get { return mInfoRow.SurveyMode; }
        }
        public bool Deleted
        {
            get { return mInfoRow.Deleted; }
        }

        public int SubjectsCount
        {
            get { return mInfoRow.mResultsCount; }
            set { mInfoRow.mResultsCount = value; }
        }

        public ISurveyStoreResult EmptyResult
        {
            // Builds a new result on every read and, unlike Result, leaves the cache alone.
            get { return ( new WSStoreResult( this, this ) ); }
        }

        public string ClientData
        {
            get { return mInfoRow.ClientData; }
        }

        public System.Guid ID
        {
            get { return ( mInfoRow.ID ); }
        }

        public string OrgID
        {
            get { return ( mInfoRow.mOrganizationID ); }
        }

        public ISurveyStoreResult Result
        {
            // Always builds a new result and replaces the cached one. Callers that want reuse
            // should read CachedResult.
            get { return ( mCachedResult = new WSStoreResult( this, this ) ); }
        }
        public ISurveyStoreResult CachedResult
        {
            get
            {
                if( mCachedResult == null )
                    mCachedResult = this.Result;
                return ( mCachedResult );
            }
        }

        public Survey SurveyData
        {
            get
            {
                // Lazy load: the first read fetches the survey XML from the server and throws if
                // that fetch fails.
                if( !mLoaded )
                    LoadContent();
                return ( mFullSurvey );
            }
            set
            {
                // Assigning saves straight away. If the survey is not yet on the server,
                // SaveContent creates it first.
                mFullSurvey = value;
                SaveContent();
            }
        }

        public bool NoUserLogic
        {
            get { return !mUserLogic; }
            set
            {
                // The flag only changes before the content is loaded, because the loaded survey
                // already reflects the earlier setting. Later sets are ignored.
                if( !mLoaded )
                    mUserLogic = !value;
            }
        }

        public decimal SelectedInstanceID
        {
            get
            {
                // -1 means no instance is selected.
                if( mSelectedInstance == null )
                    return new decimal( -1 );
                return mSelectedInstance.ID;
            }
            set
            {
                // Loads the headers if needed. An ID with no matching header sets the selection to
                // null, and the getter then returns -1.
                mSelectedInstance = this.GetInstanceByID( value );
            }
        }

        public ISurveyStoreInstance[] Instances
        {
            get
            {
                // Each read wraps the cached headers in new WSStoreInstance objects, so callers do
                // not share instance objects between reads.
                if( !mHeadersLoaded )
                    LoadHeaders();
                int i = 0;
                ISurveyStoreInstance[] inst = new WSStoreInstance[mInstanceHeaders.Count];
                foreach( InstanceHeader hr in mInstanceHeaders )
                {
                    inst[i++] = new WSStoreInstance( hr, this, this );
                }
                return ( inst );
            }
        }

        public ServerClientEnums.eExternalSystems ExternalSystem
        {
            get { return ( (ServerClientEnums.eExternalSystems)mInfoRow.ExternalSystem ); }
        }

        public int ExternalType
        {
            // This property always throws.
            get { throw ( new Exception( "Not Supported!" ) ); }
        }

        public ServerClientEnums.eFolderItemType FolderItemType
        {
            get { return ServerClientEnums.eFolderItemType.Survey; }
        }

        public void RemoveInstance( WSStoreInstance inInstance )
        {
            // Only removes the local header; the server is not called.
            mInstanceHeaders.Remove( inInstance.Header );
        }

        public void Delete()
        {
            Delete( false );
        }

        /// <summary>
        /// On success, a soft delete keeps the object created and in its folder. A permanent delete
        /// clears mCreated and removes the survey from its parent's index.
        /// </summary>
        public void Delete( bool inPermanently )
        {
            if( WebService.DeleteSurvey( ID, inPermanently ) )
            {
                if( inPermanently )
                {
                    mCreated = false;
                    if( mParent != null )
                        mParent.RemoveSurvey( this );
                }
            }
            else
            {
                // Every failing server call in this class checks NotAuthorized first, then
                // NotLoggedin, and only then throws a general exception.
                if( AuthInfoHeader.NotAuthorized )
                    throw new AuthFailedException( AuthInfoHeader.ErrorMessage );
                if( AuthInfoHeader.NotLoggedin )
                    throw new NotLoggedinException( AuthInfoHeader.ErrorMessage );
                throw new Exception( "Unable to delete survey!" );
            }
        }

        public void Restore()
        {
            if( !WebService.RestoreSurvey( ID ) )
            {
                if( AuthInfoHeader.NotAuthorized )
                    throw new AuthFailedException( AuthInfoHeader.ErrorMessage );
                if( AuthInfoHeader.NotLoggedin )
                    throw new NotLoggedinException( AuthInfoHeader.ErrorMessage );
                throw new Exception( "Unable to restore survey!" );
            }
        }

        /// <summary>
        /// Returns true or throws; it never returns false. On success, the server's data is copied
        /// into mData, mFullSurvey and the info row.
        /// </summary>
        public bool SetSurveyMode( eSurveyMode inSurveyMode )
        {
            bool success = false;
            SurveyServerDataWire serverData;
            string errorMsg;
            if( WebService.SetSurveyMode( ID, (byte)inSurveyMode, out serverData, out errorMsg ) )
            {
                success = true;
                UpdateSurveyServerData( mData, serverData );
            }
            else
            {
                if( AuthInfoHeader.NotAuthorized )
                    throw new AuthFailedException( AuthInfoHeader.ErrorMessage );
                if( AuthInfoHeader.NotLoggedin )
                    throw new NotLoggedinException( AuthInfoHeader.ErrorMessage );
                // The format arguments are the error message as {0}, the requested mode as {1} and
                // the server's error text as {2}.
                throw new Exception( String.Format( "Unable to change mode ({1} for survey! ({0} - {2})", AuthInfoHeader.ErrorMessage, inSurveyMode.ToString(), errorMsg ) );
            }
            return ( success );
        }

        public ISurveyStoreItem Move( int inDestFolderID )
        {
            // Looks the folder up by ID and hands it to the folder overload, which casts it to
            // WSStoreFolder.
            ISurveyStoreFolder inDestFolder = mStore.GetFolderByID( inDestFolderID );
            return Move( inDestFolder );
        }

        public ISurveyStoreItem Move( ISurveyStoreFolder inDestFolder )
        {
            // The local folder index only changes when a parent is already known. Otherwise
            // ParentFolder finds the new folder from the store later.
            if( WebService.MoveItem( ID, ( (WSStoreFolder)inDestFolder ).ID ) )
            {
                if( mParent != null )
                {
                    mParent.RemoveSurvey( this );
                    mParent = (WSStoreFolder)inDestFolder;
                    mParent.AddSurveyToIndex( this, false );
                }
            }
            else
            {
                if( AuthInfoHeader.NotAuthorized )
                    throw new AuthFailedException( AuthInfoHeader.ErrorMessage );
                if( AuthInfoHeader.NotLoggedin )
                    throw new NotLoggedinException( AuthInfoHeader.ErrorMessage );
                throw new Exception( "Unable to move the survey.\n" + AuthInfoHeader.ErrorMessage );
            }
            return ( this );
        }

        public void Create( out SurveyServerDataWire outSurveyServerData )
        {
            // The server receives a one-survey container built from the info row and saved as a
            // DataSet.
            Surveys surveyContainer = new Surveys();
            surveyContainer.Add( Survey.NewFromInfoRow( mInfoRow ) );
            DataSet surveyDS = new DataSet();
            surveyContainer.SaveToDataSet( ref surveyDS );

            // -1 is sent as the parent when the survey has no folder.
            int parentID = mParent != null ? mParent.ID : -1;
            if( WebService.AddSurvey( parentID, this.ID, surveyDS, out outSurveyServerData ) )
            {
                // Both flags are set, so SaveContent and SurveyData will not call Create or
                // LoadContent again for this object.
                mLoaded = true;
                mCreated = true;
                if( mParent != null )
                    mParent.UpdateIndex( this );
            }
            else
            {
                if( AuthInfoHeader.NotAuthorized )
                    throw new AuthFailedException( AuthInfoHeader.ErrorMessage );
                if( AuthInfoHeader.NotLoggedin )
                    throw new NotLoggedinException( AuthInfoHeader.ErrorMessage );
                throw new SurveyCreationException();
            }
        }

        /// <summary>
        /// The folder first makes a new local survey, then the server copies this survey under that
        /// survey's ID. Returns null if the folder gives no survey or the server copy fails.
        /// </summary>
        public ISurveyStoreSurvey CreateCopyIn( string inCopyName, ISurveyStoreFolder inNewPlace )
        {
            WSStoreSurvey survOut = (WSStoreSurvey)inNewPlace.CreateNewSurvey( inCopyName );
            if( survOut != null )
            {
                if( WebService.SaveSurveyAs( ID, survOut.ID, inCopyName, inNewPlace.ID ) )
                {
                    // The copy already exists on the server, so the flags are set directly instead
                    // of calling Create.
                    survOut.mLoaded = true;
                    survOut.mCreated = true;
                    if( survOut.mParent != null )
                        survOut.mParent.UpdateIndex( survOut );
                }
                else
                    survOut = null;
            }

            return ( survOut );
        }

        protected void LoadContent()
        {
            string sx;

            // A null or empty XML string counts as failure and falls through to the exceptions
            // below.
            sx = WebService.GetSurveyXmlByIdParams( this.ID, mUserLogic );
            if( !String.IsNullOrEmpty( sx ) )
            {
                // An existing survey object is reused and filled from the XML rather than
                // replaced.
                if( mFullSurvey == null )
                    mFullSurvey = new Survey();
                mFullSurvey.LoadFromXml( sx, false );
                mLoaded = true;
                return;
            }

            if( AuthInfoHeader.NotAuthorized )
                throw new AuthFailedException( AuthInfoHeader.ErrorMessage );
            if( AuthInfoHeader.NotLoggedin )
                throw new NotLoggedinException( AuthInfoHeader.ErrorMessage );
            throw new Exception( "Unable to load the survey" );
        }

        /// <summary>
        /// Throws on a null DataSet. On success it replaces the whole header collection, so headers
        /// added locally through AddInstanceToHeaders or UpdateHeaders are dropped.
        /// </summary>
        protected void LoadHeaders()
        {
            DataSet hr = WebService.GetInstanceHeaders( this.ID );
            if( hr == null )
            {
                if( AuthInfoHeader.NotAuthorized )
                    throw new AuthFailedException( AuthInfoHeader.ErrorMessage );
                if( AuthInfoHeader.NotLoggedin )
                    throw new NotLoggedinException( AuthInfoHeader.ErrorMessage );
                throw new Exception( "Error retriving survey's instance headers" );
            }
            mInstanceHeaders = SurveyToGo.Logic.Instances.GenerateInstanceHeaders( hr );
            mHeadersLoaded = true;
        }

        public ISurveyStoreInstance CreateNewInstance( string inName )
        {
            // Only builds a local object; it neither calls Create nor adds a header.
            return ( new WSStoreInstance( inName, this, this ) );
        }

        public ISurveyStoreInstance CreateNewInstance( InstanceHeader inHeader )
        {
            // The instance is created on the server before its header is added. The returned
            // wrapper is a new object around the new header, not newInstance itself.
            WSStoreInstance newInstance = new WSStoreInstance( inHeader, this, this );
            newInstance.Create();
            return ( AddInstanceToHeaders( newInstance ) );
        }

        public IResultSearchFilter CreateResultSearchFilter()
        {
            return ( new ResultSearchFilterImpl( this.ID ) );
        }

        public ISurveyStoreResult GetFilterResults( IResultSearchFilter inFilter, bool inOnlyHeaders )
        {
            // The filter must be a ResultSearchFilterImpl, because it is cast directly.
            return ( new WSStoreResult( this, ( (ResultSearchFilterImpl)inFilter ), inOnlyHeaders, this ) );
        }

        /// <summary>
        /// Returns all blocks joined inside one &lt;Root&gt; element. If an exception occurs, it
        /// returns an empty string and puts the exception text in outError.
        /// </summary>
        public string GetXmlResults( IExportProgressViewer inProgressViewer, IResultSearchFilter inFilter, int inRequestBlockSize, bool inIgnoreNulls, out int[] outSubjectIDs, out string outError )
        {
            string xmlString = String.Empty;
            outError = String.Empty;
            outSubjectIDs = new int[0];
            try
            {
                StringBuilder xmlResult = new StringBuilder();
                ResultBatcher resultBatcher = new ResultBatcher();
                // Init's return value is not checked. outError first holds Init's error, and each
                // block fetch then overwrites it, so the text left describes the last step.
                resultBatcher.Init( WebServices.DBMain.Service, ID, inFilter, inRequestBlockSize, out outError );
                outSubjectIDs = resultBatcher.SubjectIDs;
                inProgressViewer.StatusChanged( "Starting to fetch results for export." );

                xmlResult.Append( kXMLHeader );
                xmlResult.Append( "<Root>" );
                while( resultBatcher.HasMoreBlocks )
                {
                    bool isFirst, isLast;
                    int[] subjectIDs = resultBatcher.GetNextBlockIDs( out isFirst, out isLast );
                    string retString = WebServices.DBMain.Service.GetXmlResultsForExport( ID, subjectIDs, inIgnoreNulls, null, out outError );
                    // When the string begins with U+FEFF, the byte-order mark, one more character
                    // is skipped along with the declaration.
                    if( retString.StartsWith( kXMLHeader ) )
                    {
                        bool bom = retString[0] == 65279;
                        xmlResult.Append( retString, bom ? kXMLHeader.Length + 1 : kXMLHeader.Length, retString.Length - ( bom ? kXMLHeader.Length + 1 : kXMLHeader.Length ) );
                    }
                    else
                        xmlResult.Append( retString );
                    // Progress is scaled to 0–70. For example, with 250 IDs in blocks of 100, the
                    // reports are 28, 56 and 70.
                    inProgressViewer.ProgressMade( resultBatcher.GetCurrentCount() * 70 / resultBatcher.SubjectIDs.Length );
                    inProgressViewer.StatusChanged( "Fetching results from server, got " + resultBatcher.GetCurrentCount() + " out of " + resultBatcher.SubjectIDs.Length );
                    // A cancel stops fetching, but the root element is still closed below, so the
                    // caller gets well-formed partial XML.
                    if( inProgressViewer.CancelClicked() )
                    {
                        outError = "User canceled export process";
                        break;
                    }
                }
                xmlResult.Append( "</Root>" );

                xmlString = xmlResult.ToString();
            }
            catch( Exception exc )
            {
                outError = "Exception: " + exc.ToString();
            }
            return xmlString;
        }

        /// <summary>
        /// Writes the same XML as GetXmlResults straight to a UTF-8 file. Returns true even after a
        /// cancel; it returns false only when an exception is caught.
        /// </summary>
        public bool GetXmlResultsToFile( IExportProgressViewer inProgressViewer, IResultSearchFilter inFilter, int inRequestBlockSize, bool inIgnoreNulls, string inFilePath, out int[] outSubjectIDs, out string outError )
        {
            bool res = false;
            outError = String.Empty;
            outSubjectIDs = new int[0];

            StreamWriter xmlWriteFile = null;
            try
            {
                xmlWriteFile = new StreamWriter( inFilePath, false, System.Text.Encoding.UTF8 );
                ResultBatcher resultBatcher = new ResultBatcher();
                resultBatcher.Init( WebServices.DBMain.Service, ID, inFilter, inRequestBlockSize, out outError );
                outSubjectIDs = resultBatcher.SubjectIDs;
                // The progress viewer can be null (ExportInfo.Export without one).
                if( inProgressViewer != null )
                    inProgressViewer.StatusChanged( "Starting to fetch results for export." );

                xmlWriteFile.Write( kXMLHeader );
                xmlWriteFile.Write( "<Root>" );
                while( resultBatcher.HasMoreBlocks )
                {
                    bool isFirst, isLast;
                    int[] subjectIDs = resultBatcher.GetNextBlockIDs( out isFirst, out isLast );
                    string retString = WebServices.DBMain.Service.GetXmlResultsForExport( ID, subjectIDs, inIgnoreNulls, null, out outError );
                    // Do not append the header
                    if( retString.StartsWith( kXMLHeader ) )
                    {
                        // The same byte-order-mark check as in GetXmlResults, so that case is
                        // removed along with the declaration.
                        bool bom = retString[0] == 65279;
                        xmlWriteFile.Write( retString.Substring( bom ? kXMLHeader.Length + 1 : kXMLHeader.Length, retString.Length - ( bom ? kXMLHeader.Length + 1 : kXMLHeader.Length ) ) );
                    }
                    else
                        xmlWriteFile.Write( retString );
                    if( inProgressViewer != null )
                    {
                        inProgressViewer.ProgressMade( resultBatcher.GetCurrentCount() * 70 / resultBatcher.SubjectIDs.Length );
                        inProgressViewer.StatusChanged( "Fetching results from server, got " + resultBatcher.GetCurrentCount() + " out of " + resultBatcher.SubjectIDs.Length );
                        if( inProgressViewer.CancelClicked() )
                        {
                            outError = "User canceled export process";
                            break;
                        }
                    }
                }
                xmlWriteFile.Write( "</Root>" );
                // Closing flushes the writer, so the file is complete only once this line has run.
                xmlWriteFile.Close();

                res = true;
            }
            catch( Exception exc )
            {
                outError = "Exception: " + exc.ToString();
            }

            return res;
        }

        /// <summary>
        /// Fetches the results of all filtered subjects block by block and merges them into one result
        /// </summary>
        /// <param name="inFilter">The filter selecting the subjects</param>
        /// <param name="inResultsPerRequets">Number of subjects fetched per request</param>
        /// <param name="outErrors">errors to learn what happened</param>
        /// <returns>returns ISurveyStoreResult, a class for the results. null if no results were fetched or on failure</returns>
        private ISurveyStoreResult GetResults( IResultSearchFilter inFilter, int inResultsPerRequets, bool inIgnoreNulls, out string outErrors )
        {
            // The method returns null both when no tables were gathered and when an exception is
            // caught; outErrors tells these two cases apart.
            ISurveyStoreResult resultOut = null;
            outErrors = String.Empty;
            DataSet retDS = new DataSet();
            try
            {
                ResultBatcher resultBatcher = new ResultBatcher();
                resultBatcher.Init( WebServices.DBMain.Service, ID, inFilter, inResultsPerRequets, out outErrors );
                DataSet curResults=null;
                while( resultBatcher.HasMoreBlocks )
                {
                    bool isFirst, isLast;
                    int[] subjectIDs = resultBatcher.GetNextBlockIDs( out isFirst, out isLast );
                    // Each block is fetched as a full result through a filter limited to that
                    // block's subject IDs.
                    IResultSearchFilter filterSubj=this.CreateResultSearchFilter();
                    filterSubj.SubjectIDs = subjectIDs;
                    WSStoreResult loc_results = (WSStoreResult)this.GetFilterResults( filterSubj, false );
                    curResults = loc_results.FilteredData;
                    // Tables are moved out of the block's DataSet before being added, because in
                    // ADO.NET a DataTable can belong to only one DataSet. The loop runs backwards
                    // so removals do not shift the indexes still to be visited.
                    for( int i = curResults.Tables.Count-1; i >= 0 ; i-- )
                    {
                        DataTable tblCur = curResults.Tables[i];
                        curResults.Tables.Remove( tblCur );
                        // The first block's tables are adopted as they are. Tables with the same
                        // name from later blocks are merged into them.
                        if( !retDS.Tables.Contains( tblCur.TableName ) )
                            retDS.Tables.Add( tblCur );
                        else
                            retDS.Tables[tblCur.TableName].Merge( tblCur );                            
                    }
                }
                if( retDS!=null && retDS.Tables.Count >= 1 )
                    resultOut = new WSStoreResult( this, (ResultSearchFilterImpl)inFilter, retDS, this );
            }
            catch( Exception exc )
            {
                outErrors = "Exception: " + exc.ToString();
            }
            return resultOut;
        }

        /// <summary>
        /// Copies the instance's fields into a new local header and returns a new wrapper around
        /// that header; the server is not called.
        /// </summary>
        public ISurveyStoreInstance AddInstanceToHeaders( ISurveyStoreInstance inNewInstance )
        {
            InstanceHeader inst = mInstanceHeaders.AddNew();
            inst.Deployement = inNewInstance.Deployement;
            inst.Description = inNewInstance.Description;
            inst.InstanceID = inNewInstance.ID;
            inst.InstanceName = inNewInstance.Name;
            inst.Sealed = inNewInstance.IsSealed;
            inst.TimeCreated = inNewInstance.TimeCreated;
            return ( new WSStoreInstance( inst, this, this ) );
        }
        /// <summary>
        /// Adds a header holding only the ID and name, then points the given instance at that new
        /// header.
        /// </summary>
        public void UpdateHeaders( WSStoreInstance inNewInstance )
        {
            InstanceHeader inst = mInstanceHeaders.AddNew();
            inst.InstanceID = inNewInstance.ID;
            inst.InstanceName = inNewInstance.Name;
            inNewInstance.Header = inst;
        }

        /// <summary>
        /// Copies each field of the server sub-store data into a ResultsSubjStore.
        /// </summary>
        protected static ResultsSubjStore NewResultsSubjStore( STGSubStoreData inStgSubStoreData )
        {
            ResultsSubjStore stTo = new ResultsSubjStore();
            stTo.EmailColName = inStgSubStoreData.EmailColName;
            stTo.Name = inStgSubStoreData.Name;
            stTo.StoreID = inStgSubStoreData.StoreID;
            stTo.SubjectsDS = inStgSubStoreData.SubjectsDS;
            stTo.SubStoreID = inStgSubStoreData.SubStoreID;
            stTo.TagColName = inStgSubStoreData.TagColName;
            return ( stTo );
        }

        protected static ResultsSubjStore[] NewResultsSubjStores( STGSubStoreData[] inStgSubStoreDatas )
        {
            // The output array has the same length and order as the input.
            ResultsSubjStore[] retval = new ResultsSubjStore[inStgSubStoreDatas.Length];
            for( int i = 0; i < retval.Length; i++ )
            {
                retval[i] = NewResultsSubjStore( inStgSubStoreDatas[i] );
            }
            return retval;
        }

        /// <summary>
        /// Copies server-returned metadata to up to three places: the Surveys table of the DataSet,
        /// the full survey and the info row. Each is skipped when it is absent.
        /// </summary>
        private void UpdateSurveyServerData( DataSet inSurveyDS, SurveyServerDataWire inSurveyServerData )
        {
            if( inSurveyDS != null && inSurveyDS.Tables.Contains( "Surveys" ) )
            {
                DataTable surveyDT = inSurveyDS.Tables["Surveys"];

                // Only the first row of the Surveys table is updated, so the table is expected to
                // hold this survey in row 0.
                surveyDT.Rows[0]["STGVersion"] = inSurveyServerData.STGVersion;
                surveyDT.Rows[0]["TimeModified"] = inSurveyServerData.TimeModified;
                surveyDT.Rows[0]["TimeCreated"] = inSurveyServerData.TimeCreated;
                surveyDT.Rows[0]["Version"] = inSurveyServerData.Version;
                surveyDT.Rows[0]["Sealed"] = inSurveyServerData.Sealed;
                surveyDT.Rows[0]["TimeSealed"] = inSurveyServerData.TimeSealed;
                if( surveyDT.Columns.Contains( "Mode" ) )
                    surveyDT.Rows[0]["Mode"] = inSurveyServerData.Mode;
                // Phone mode sets the portal-sync flag, but leaving Phone mode never clears it.
                // The cast requires the SurveyFlags2 column to hold a uint.
                if( inSurveyServerData.Mode == (byte)eSurveyMode.Phone )
                {
                    uint sf2 = (uint)surveyDT.Rows[0]["SurveyFlags2"];
                    surveyDT.Rows[0]["SurveyFlags2"] = sf2 | (uint)eSurveyFlags2.PhonePortalSync;
                }
            }
            if( this.mFullSurvey != null )
            {
                this.mFullSurvey.STGVersion = inSurveyServerData.STGVersion;
                this.mFullSurvey.TimeModified = inSurveyServerData.TimeModified;
                this.mFullSurvey.TimeCreated = inSurveyServerData.TimeCreated;
                this.mFullSurvey.Version = inSurveyServerData.Version;
                this.mFullSurvey.Sealed = inSurveyServerData.Sealed;
                this.mFullSurvey.TimeSealed = inSurveyServerData.TimeSealed;
                this.mFullSurvey.SurveyMode = (eSurveyMode)inSurveyServerData.Mode;
                if( inSurveyServerData.Mode == (byte)eSurveyMode.Phone )
                {
                    this.mFullSurvey.SurveyFlags2 |= (uint)eSurveyFlags2.PhonePortalSync;
                }
            }
            if( this.mInfoRow != null )
            {
                this.mInfoRow.SurveyMode = (eSurveyMode)inSurveyServerData.Mode;
                this.mInfoRow.Version = inSurveyServerData.Version;
            }
        }

        /// <summary>
        /// Runs in this order: create on the server if needed, sync fields between the info row and
        /// the survey, then upload the XML. If this call created the survey and the upload fails,
        /// the survey is deleted permanently so no empty server copy is left.
        /// </summary>
        protected void SaveContent()
        {
            if( !mUserLogic )
            {
                throw new Exception( "cannot save a survey with no UserLogic" );
            }

            bool addtionNeed = false;
            SurveyServerDataWire serverData;

            if( !mCreated )
            {
                Create( out serverData );
                UpdateSurveyServerData( mData, serverData );
                addtionNeed = true;
            }
            // The sync must run before the survey is serialised, so that the uploaded XML carries
            // the info row's ID and Deleted flag.
            UpdateData();

            try
            {
                // When this line runs, mFullSurvey must be set, because its XML is uploaded.
                if( WebService.SetSurveyDataFromXml( this.ID, mFullSurvey.ToXmlString(), out serverData ) )
                {
                    UpdateSurveyServerData( mData, serverData );
                    mLoaded = true;
                }
                else
                {
                    if( AuthInfoHeader.NotAuthorized )
                        throw new AuthFailedException( AuthInfoHeader.ErrorMessage );
                    if( AuthInfoHeader.NotLoggedin )
                        throw new NotLoggedinException();
                    if( addtionNeed )
                        Delete( true );
                    throw new Exception( AuthInfoHeader.ErrorMessage != String.Empty ? AuthInfoHeader.ErrorMessage : "Unknown reason" );
                }
            }
            catch( Exception exc )
            {
                (exc).ToString();
                // Any exception, including those thrown just above, triggers the permanent delete
                // when this call created the survey, and is then rethrown.
                if( addtionNeed )
                    Delete( true );
                throw;
            }
        }

        /// <summary>
        /// Syncs in both directions: ID and Deleted flow from the info row into the survey, while
        /// description and mode flow from the survey into the info row. Nothing happens without a
        /// loaded survey.
        /// </summary>
        protected void UpdateData()
        {
            if( this.mFullSurvey != null )
            {
                this.mFullSurvey.ID = this.mInfoRow.ID;
                this.mFullSurvey.Deleted = this.mInfoRow.Deleted;
                this.mInfoRow.mDescription = this.mFullSurvey.mDescription;
                this.mInfoRow.SurveyMode = this.mFullSurvey.SurveyMode;
            }
        }

        public void SaveToFile( string inFullPath )
        {
            if( !mCreated )
            {
                SurveyServerDataWire sdw;
                Create( out sdw );
            }
            // mFullSurvey is also checked because Create sets mLoaded without fetching any
            // content.
            if( !mLoaded || mFullSurvey == null )
                LoadContent();
            UpdateData();
            // Overwrites any existing file at the path with the survey's XML.
            System.IO.File.WriteAllText( inFullPath, mFullSurvey.ToXmlString() );
        }

        public ISurveyStoreInstance GetInstance()
        {
            // With no selection, the first instance is returned. If there are no instances, the
            // indexing throws.
            if( mSelectedInstance == null )
                return ( Instances[0] );
            return ( mSelectedInstance );
        }

        /// <summary>
        /// Returns the first header whose ID matches, wrapped in a new instance object, or null if
        /// none matches.
        /// </summary>
        public ISurveyStoreInstance GetInstanceByID( decimal inInstanceID )
        {
            ISurveyStoreInstance outInstance = null;
            // This checks mHeadersLoaded, so the headers are fetched only until they have been
            // loaded once.
            if( !mHeadersLoaded )
                LoadHeaders();
            // The search runs over the local headers only, so instances added locally are found
            // too.
            foreach( InstanceHeader ih in mInstanceHeaders )
            {
                if( ih.InstanceID == inInstanceID )
                {
                    outInstance = new WSStoreInstance( ih, this, this );
                    break;
                }
            }
            return ( outInstance );
        }

        public ISurveyStoreFolder ParentFolder
        {
            get
            {
                // A survey built without a parent asks the store to locate its folder once. The
                // folder found is cached in mParent.
                if( mParent == null && mStore != null )
                    mParent = (WSStoreFolder)mStore.LocateFolder( ID );
                return ( mParent );
            }
        }
    }
}
