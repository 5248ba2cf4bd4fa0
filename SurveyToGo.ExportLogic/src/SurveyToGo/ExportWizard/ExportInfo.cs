/*
 * Holds every choice of an export run in one HybridDictionary, mExportProps, keyed either by Type
 * objects or by enum member names, with typed properties that unbox its entries. Serialize writes
 * that dictionary, the field pairs and the column order into a DataSet of four tables, and
 * DeSerialize reads them back and can reload the matching IExportProvider from the providers
 * directory. Export builds an IResultSearchFilter from the settings, fetches results from the
 * WSStoreSurvey as an XML file or as a DataSet, and hands them with mExportProps to the provider.
 * It then moves statuses, writes subject data, exports child surveys through new ExportInfo
 * objects and deletes results. Init must run before providers are loaded from disk or children are
 * exported, SetSurvey before Survey, GetFilter or Export are used, and a provider must be set
 * before Serialize.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Xml;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Collections.Specialized;

using SurveyToGo.Providers;
using SurveyToGo.Storing;
using SurveyToGo.Storing.WebService;
using SurveyToGo.Logic;
using SurveyToGo.WebServices.Services.Assigner;



namespace SurveyToGo.ExportWizard
{
    /// <summary>
    /// this class holds all the information that user has gathered during the wizard. 
    /// it is possible to save this class to file and load it back again
    /// </summary>
    public class ExportInfo : IDisposable
    {
        /// <summary>
        /// Name given to the DataSet built by Serialize. DeSerialize never checks it; it finds the
        /// tables by their names ("Props", "SubjStoreFieldPairs", "LocationFieldPairs",
        /// "ColsArray"), so a DataSet with another name loads the same way.
        /// </summary>
        protected const string kDataSetNameNew = "ExportSettings_ColsOrderByID";

        /// <summary>
        /// there are 31 extra columns at the begining of name and value
        /// </summary>
        public const int kNumOfExtraCols = 31;

        /// <summary>
        /// Key under which mExportProps keeps the output path. ExportFile reads and writes it, and
        /// Export passes it to the provider. ClearExportProps resets it to null, so a path must be
        /// set again after Clear.
        /// </summary>
        public const string kExportObjectKey = "ExportObject";



        /// <summary>
        /// holds the provider interface, it is not serializable but can be recreated
        /// with the information in our DataSet (ExportSettings.xml)
        /// </summary>
        private IExportProvider mProviderInterface;

        /// <summary>
        /// holds the survey this exportInfo is intended for
        /// </summary>
        private WSStoreSurvey mSurveyStore;

        /// <summary>
        /// holds the Results Stores this survey is intended for
        /// </summary>
        private ResultsSubjStore[] mSubjectStores;

        /// <summary>
        /// holds the Results Stores this survey is intended for
        /// </summary>
        private LocationStore[] mLocationStores;

        /// <summary>
        /// holds the client cache manager
        /// </summary>
        private CacheSettingMgr mCache;

        /// <summary>
        /// holds a local copy of the mSurveyStore's Survey
        /// </summary>
        private Survey mSurvey;





        /// <summary>
        /// holds the results filter we are going to use, if null we would create our own
        /// </summary>
        private IResultSearchFilter mFilter;

        /// <summary>
        /// Subject IDs of the results fetched by the last export: GetDataSet fills it, and the XML
        /// path fills it through the out argument of GetExportAsXml. MoveResults, UpdateSubjectData
        /// and DeleteResults act on exactly these IDs, and child exports use them as their parent
        /// filter. While it is null or empty those three methods do nothing and return false.
        /// </summary>
        private int[] mResultSubjectIDs;




        /// <summary>
        /// holds the root path of the Providers directory
        /// </summary>
        private string mProvidersDir;

        /// <summary>
        /// holds the root path of the cache
        /// </summary>
        private string mCacheDir;

        /// <summary>
        /// Returns the live dictionary itself. Export passes this same object to the provider, so
        /// anything written through it, or through a typed property, is what the provider sees.
        /// </summary>
        public HybridDictionary ExportProps
        {
            get {
                return mExportProps;
            }
        }


        /// <summary>
        /// Keys are Type objects (ExportTypes, the store and field-pair array types,
        /// SubmitDateFilter) or enum member names as strings. Every typed property unboxes its
        /// entry, so a missing key, a null or a value of another type throws on read.
        /// ClearExportProps is what adds every key the properties need.
        /// </summary>
        private HybridDictionary mExportProps = new HybridDictionary(6);



        /// <summary>
        /// Both paths are kept for later: mProvidersDir is searched by LoadProvider(string, string,
        /// out string) and LoadProvider(DataSet), and both paths are handed to each child
        /// ExportInfo in Export. Cache stays null until this runs, and the child-export branch of
        /// Export dereferences it when ExportChildrenWithDefaults is set.
        /// </summary>
        public void Init(string inProvidersDir, string inCacheDir)
        {
            mProvidersDir = inProvidersDir;
            mCacheDir = inCacheDir;
            mCache = new CacheSettingMgr();
            mCache.Init(inCacheDir);
        }












        /// <summary>
        /// accesser for the Provider data member, it can be set only if
        /// the provider was loaded into this class
        /// </summary>
        public IExportProvider Provider
        {
            // Read-only here; the provider changes only through SetProvider or the LoadProvider
            // overloads, all of which go through SetProvider.
            get {	return mProviderInterface; }
        }

        /// <summary>
        /// loads a provider from the given DataSet
        /// </summary>
        /// <param name="inProvider">the name of the provider we want to load</param>
        public void SetProvider(IExportProvider inProvider)
        {
            // Before replacing the current provider, it is disposed. Any exception from Dispose is
            // swallowed, so a faulty provider cannot stop the swap; the field is overwritten below
            // in either case.
            if(mProviderInterface != null)
            {
                try
                {
                    mProviderInterface.Dispose();
                    mProviderInterface = null;
                }
                catch{}
            }

                    
            // Null is a valid value: the loaders and Disposing call SetProvider(null) to release
            // the current provider without installing another.
            mProviderInterface = inProvider; 

            if(mProviderInterface != null)
            {
                // Only a real provider triggers settings work; see LoadProviderSpecificSettings.
                LoadProviderSpecificSettings();
            }
        }

        private void LoadProviderSpecificSettings()
        {
            // While the settings are still new (no DeSerialize yet), a provider change rebuilds
            // everything through Clear, because the default columns and column titles depend on
            // the provider's name. After DeSerialize, mNewSettings is false and loaded settings
            // survive a provider change. Clear calls LoadDefualtCols on the Survey property, so a
            // survey must be set first.
            if(mNewSettings)
            {
                Clear();
            }
        }

        public bool mSaveSettings = true;
        /// <summary>
        /// accesser
        /// </summary>
        public CacheSettingMgr Cache
        {
            // Created in Init and null before it. Export uses it to find cached settings for child
            // surveys by their survey ID.
            get{	return mCache;	}
        }



        /// <summary>
        /// constructor, creates an empty object
        /// </summary>
        public ExportInfo()
        {
            // Fills mExportProps with every key the typed properties read, so getters work on a
            // new object. ExportType starts as eetResult because the dictionary is still empty.
            ClearExportProps();
        }

        private void ClearExportProps()
        {
            // ExportType is the only value carried across a clear. If it was eetBoth before, it is
            // eetBoth again afterwards, while every other entry goes back to its default.
            ExportTypes lExportType = ExportTypes.eetResult;
            if(mExportProps.Contains(typeof(ExportTypes)))
            {
                lExportType = (ExportTypes)mExportProps[typeof(ExportTypes)];
            }
            // Clearing first is required: HybridDictionary.Add throws on a duplicate key, and
            // every entry below is added, not set.
            mExportProps.Clear();
            mExportProps.Add(typeof(ExportTypes), lExportType);
            // The output path, the store arrays and the field-pair arrays start as null; ColsArray
            // starts as an empty array. Each date filter gets its own SubmitDateFilter instance,
            // because LoadProps changes these objects in place.
            mExportProps.Add(kExportObjectKey, null);
            mExportProps.Add(typeof(ResultsSubjStore[]), null);
            mExportProps.Add(typeof(SubjStoreFieldPair[]), null);
            mExportProps.Add(typeof(LocationStore[]), null);
            mExportProps.Add(typeof(LocationFieldPair[]), null);
            mExportProps.Add(eExportPropsKeys.ColsArray.ToString(), new int[0]);
            mExportProps.Add(typeof(SubmitDateFilter), new SubmitDateFilter());
            mExportProps.Add(eSpecialExportOptions.UploadDateFilter.ToString(), new SubmitDateFilter());
            mExportProps.Add(eSpecialExportOptions.VisitStartDateFilter.ToString(), new SubmitDateFilter());
            mExportProps.Add(eSpecialExportOptions.VisitEndDateFilter.ToString(), new SubmitDateFilter());
            // Every eExportOptions member gets the value GetDefaultValue returns; members that
            // GetDefaultValue has no case for are stored as null, and their typed getters would
            // throw until a value is set.
            foreach (eExportOptions lOption in Enum.GetValues(typeof(eExportOptions)))
            {
                mExportProps.Add(lOption.ToString(), GetDefaultValue(lOption));
            }
            
            // These result options are not among the columns CreatePropsTbl writes or LoadProps
            // reads, so a Serialize/DeSerialize round trip leaves them at whatever this object
            // already holds.
            mExportProps.Add(eResultsOptions.ExportResultAttachments.ToString(),           false);
            mExportProps.Add(eResultsOptions.ResultAttachmentsDirectory.ToString(),  ".");
            mExportProps.Add(eResultsOptions.ExportResultAttachmentList.ToString(),       false);
            mExportProps.Add(eResultsOptions.ResultAttachmentListPath.ToString(),   ".");
            mExportProps.Add(eResultsOptions.ExportChildren.ToString(),                       false);
            mExportProps.Add(eResultsOptions.ExportChildrenWithDefaults.ToString(),           false);
        }


        /// <summary>
        /// true if the object currently has a survey
        /// </summary>
        public bool HasSurvey
        {
            // True only after SetSurvey received a WSStoreSurvey. SetSurveyID clears the store, so
            // HasSurvey is false even when SurveyID is set.
            get { return (mSurveyStore != null); }
        }

        /// <summary>
        /// survey id accessor
        /// </summary>
        private Guid mSurveyID = Guid.Empty;
        /// <summary>
        /// accessor
        /// </summary>
        public Guid SurveyID
        {
            get{	return mSurveyID;	}
        }


        /// <summary>
        /// create and returns an empty ResultsSubmStore for this survey
        /// </summary>
        public ResultsSubjStore[] EmptyResultsSubjStores
        {
            get
            { 
                // Fetched once from WSHelper and cached. SetSurvey and SetSurveyID reset the cache
                // so the next read fetches the stores for the new survey.
                if(mSubjectStores == null)
                {
                    mSubjectStores = WSHelper.GetEmptyResultsSubjStores(mSurveyID);
                }

                return mSubjectStores;
            }
        }

        /// <summary>
        /// create and returns an empty ResultsSubmStore for this survey
        /// </summary>
        public LocationStore[] EmptyLocationStores
        {
            get 
            { 
                // Fetched once and cached the same way. It feeds LoadAllLocationProps.
                if(mLocationStores == null)
                {
                    mLocationStores = WSHelper.GetEmptyLocationStores(mSurveyID);
                }

                return mLocationStores;
            }
        }

        /// <summary>
        /// sets the survey store
        /// </summary>
        /// <param name="inSurvey"></param>
        public void SetSurvey(ISurveyStoreSurvey inSurvey)
        {
            // Only a WSStoreSurvey is accepted. Any other ISurveyStoreSurvey, or null, is ignored
            // and the previous survey stays in place. On success the cached Survey and subject
            // stores are dropped, so the next Survey read loads the new survey's data.
            if(inSurvey is WSStoreSurvey)
            {
                mSurveyStore	= inSurvey as WSStoreSurvey;
                mSubjectStores 	= null;
                mSurvey = null;
                mSurveyID = mSurveyStore.ID;
            }
        }
       
        /// <summary>
        /// Sets defaults that depend on the survey: WordRTL copies IsSurveyRTL, and IsHebrew needs
        /// both IsRTL and a Hebrew UI or current culture. For example, IsRTL true with a "he" UI
        /// culture gives true, while IsRTL true with English cultures gives false. Any exception is
        /// swallowed, so with no survey store the null dereference below only skips the mode step.
        /// </summary>
        private void SetSurveyDefaults()
        {
            try
            {
                if (mSurvey != null)
                {
                    WordRTL = mSurvey.IsSurveyRTL;

                    IsHebrew =  mSurvey.IsRTL && 
                                ((Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "he") || 
                                 (Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "he") ); 
                }

                // Only ever switches to Production; for a survey in another mode ExportSubjectMode
                // keeps its current value, which after ClearExportProps is eExportSubjectMode.All.
                if (mSurveyStore.SurveyMode == eSurveyMode.Production)
                {
                    ExportSubjectMode = eExportSubjectMode.Production;
                }
            }
            catch{}
        }
        
        /// <summary>
        /// sets a survey ID ONLY
        /// </summary>
        /// <param name="inSurveyID"></param>
        public void SetSurveyID(Guid inSurveyID)
        {
            // Keeps only the ID and drops the store, the cached survey and the subject stores. The
            // WSHelper-based members (EmptyResultsSubjStores, DeleteResults, MoveResults,
            // UpdateSubjectData) still work with just an ID. Survey then returns null, and
            // GetFilter and Export need SetSurvey instead.
            mSurveyID = inSurveyID;
            mSurveyStore	= null;
            mSurvey = null;
            mSubjectStores 	= null; 
        }
        /// <summary>
        /// The finalizer also goes through Disposing, which disposes the provider. Dispose
        /// suppresses this path once it has run.
        /// </summary>
        ~ExportInfo()
        {
            Disposing(false);
        }

        /// <summary>
        /// sets the word export RTL property 
        /// </summary>
        public bool WordRTL
        {
            get 
            {
                // Same pattern as every option property below: the key is the enum member's name,
                // and the getter unboxes the stored object. After DeSerialize the values come from
                // typed DataRow columns, so a bool column returns a boxed bool and the cast
                // succeeds.
                return (bool)mExportProps[eExportOptions.WordRTL.ToString()];
            }
            set 
            {
                mExportProps[eExportOptions.WordRTL.ToString()] = value;
            }
        }

        /// <summary>
        /// sets the IS_HEBREW property
        /// </summary>
        public bool IsHebrew
        {
            get 
            {
                return (bool)mExportProps[eExportOptions.IsHebrew.ToString()];
            }
            set 
            {
                mExportProps[eExportOptions.IsHebrew.ToString()] = value;
            }
        }

        /// <summary>
        /// sets the word export Separate Files property
        /// </summary>
        public bool SeparateWordFiles
        {
            get	
            {
                return (bool)mExportProps[eExportOptions.SeparateWordFiles.ToString()];
            }
            set	
            {
                mExportProps[eExportOptions.SeparateWordFiles.ToString()] = value;
            }
        }

        /// <summary>
        /// sets the westim32 embbed images in export properties
        /// </summary>
        public bool EmbbedImages
        {
            get	
            {
                return (bool)mExportProps[eExportOptions.EmbbedImages.ToString()];
            }
            set	
            {
                mExportProps[eExportOptions.EmbbedImages.ToString()] = value;
            }
        }

        public int EmbbedImageWidth
        {
            get
            {
                // Must be a boxed int to unbox. GetDefaultValue gives 350 here and 300 for the
                // height, and CreatePropsTbl stores both in int columns, so the type survives a
                // round trip.
                return (int)mExportProps[eExportOptions.EmbbedImageWidth.ToString()];
            }
            set
            {
                mExportProps[eExportOptions.EmbbedImageWidth.ToString()] = value;
            }
        }

        public int EmbbedImageHeight
        {
            get
            {
                return (int)mExportProps[eExportOptions.EmbbedImageHeight.ToString()];
            }
            set
            {
                mExportProps[eExportOptions.EmbbedImageHeight.ToString()] = value;
            }
        }


        /// <summary>
        /// sets DeleteResulteAfterExport
        /// </summary>
        public bool DeleteResultsAfterExport
        {
            // Read by DeleteResults. Export only deletes when the main export succeeded and no
            // child export failed.
            get { return (bool)mExportProps[eExportOptions.DeleteResultsAfterExport.ToString()] ; }
            set { mExportProps[eExportOptions.DeleteResultsAfterExport.ToString()] = value; }
        }

        /// <summary>
        /// sets DoNotExport
        /// </summary>
        public bool DoNotExportTextQuestions
        {
            get { return (bool)mExportProps[eExportOptions.DoNotExportTextQuestions.ToString()] ; }
            set { mExportProps[eExportOptions.DoNotExportTextQuestions.ToString()] = value; }
        }

        public bool DoNotExportOtherSpecify
        {
            get { return (bool)mExportProps[eExportOptions.DoNotExportOtherSpecify.ToString()]; }
            set { mExportProps[eExportOptions.DoNotExportOtherSpecify.ToString()] = value; }
        }

        public bool QuantumExportMultiChoiceAsSeperate
        {
            get { return (bool)mExportProps[eExportOptions.QuantumExportMultiChoiceAsSeperate.ToString()]; }
            set { mExportProps[eExportOptions.QuantumExportMultiChoiceAsSeperate.ToString()] = value; }
        }


        /// <summary>
        /// Sets/Gets the SwapRowsCols flag
        /// </summary>
        public bool SwapRowsCols
        {
            get 
            { 
                return (bool)mExportProps[eExportOptions.SwapRowsCols.ToString()];
            }
            set 
            { 
                mExportProps[eExportOptions.SwapRowsCols.ToString()] = value;
            }
        }

        /// <summary>
        /// sets includeFiltered flag
        /// </summary>
        public bool IncludeFiltered
        {
            get { return (bool)mExportProps[eExportOptions.IncludeFiltered.ToString()]; }
            set { mExportProps[eExportOptions.IncludeFiltered.ToString()] = value; }
        }
    
        /// <summary>
        /// sets includeNotCompleted flag
        /// </summary>
        public bool IncludeNotCompleted
        {
            get { return (bool)mExportProps[eExportOptions.IncludeNotCompleted.ToString()]; }
            set { mExportProps[eExportOptions.IncludeNotCompleted.ToString()] = value; }
        }

        /// <summary>
        /// true if the saved filter and columns matches the survey
        /// </summary>
        public bool SavedSettingsMatchSurvey
        {
            get { return mSavedSettingsMatchSurvey; }
        }

        private bool mNewSettings = true;

        protected bool mSavedSettingsMatchSurvey = true;

        #region ExportProps selector


        /// <summary>
        /// Stored under the ExportTypes type key, not an option name, so CreatePropsTbl does not
        /// save it and DeSerialize resets it to eetResult. Only eetResult and eetBoth make
        /// GetExportAsXml and GetDataSet fetch results.
        /// </summary>
        public ExportTypes ExportType
        {
            get { return (ExportTypes)mExportProps[typeof(ExportTypes)]; }
            set { mExportProps[typeof(ExportTypes)] = value; }
        }

        /// <summary>
        /// sets the from status property
        /// </summary>
        public string FromStatus
        {
            // Returns the stored object's ToString, so a null entry throws. The default is an
            // empty string, which means no status restriction.
            get { return mExportProps[eExportOptions.FromStatus.ToString()].ToString(); } 
            set { mExportProps[eExportOptions.FromStatus.ToString()] = value; }
        }

        /// <summary>
        /// Parses the comma-separated FromStatus text and drops every piece that is not an integer.
        /// For example, "2,5,x,,7" gives [2, 5, 7], and an empty string gives an empty array,
        /// because the single empty piece fails TryParse. The setter does the reverse: [3, 4] is
        /// stored as "3,4", and null or an empty array is stored as an empty string.
        /// </summary>
        public int[] FromStatusesInt
        {
            get
            {
                int intStatus;
                List<int> lStatuses = new List<int>();
                string[] strStatusArray = FromStatus.Split(new char[] { ',' });

                foreach (string strStatus in strStatusArray)
                {
                    if (int.TryParse(strStatus, out intStatus))
                    {
                        lStatuses.Add(intStatus);
                    }
                }

                return lStatuses.ToArray();
            }
            set
            {
                string strFromStatus = string.Empty;

                if ((value != null) && (value.Length > 0))
                {
                    string[] statuses = new string[value.Length];

                    for (int i = 0; i < value.Length; i++)
                    {
                        statuses[i] = value[i].ToString();
                    }

                    strFromStatus = string.Join(",", statuses);
                }

                FromStatus = strFromStatus;
            }
        }
        
        /// <summary>
        /// sets the to status
        /// </summary>
        public eSubjectStatus MoveToStatus
        {
            // The default eSubjectStatus.None makes MoveResults skip the status update. Any other
            // value is sent as an int to WSHelper.UpdateResultsStatus for every exported subject.
            get{return (eSubjectStatus)mExportProps[eExportOptions.MoveToStatus.ToString()]; }
            set{ mExportProps[eExportOptions.MoveToStatus.ToString()] = value; }
        }


        /// <summary>
        /// sets the TextType property
        /// </summary>
        public eTextType TextType
        {
            get { return (eTextType)mExportProps[eExportOptions.TextType.ToString()]; }
            set { mExportProps[eExportOptions.TextType.ToString()] = (int)value; }   // we must save the value as int, other it fails on serializatoin
        }

        /// <summary>
        /// sets the from subject data
        /// </summary>
        public string FromSubjectData
        {
            get 
            {
                // A semicolon-separated list. GetFilter splits it and passes the pieces to the
                // filter's SubjectData.
                return mExportProps[eExportOptions.FromSubjectData.ToString()].ToString();
            }
            set 
            { 
                mExportProps[eExportOptions.FromSubjectData.ToString()] = value; 
            }
        }
        
        /// <summary>
        /// sets the to subject data
        /// </summary>
        public string ToSubjectData
        {
            get 
            { 
                // After a successful export, UpdateSubjectData writes this text to every exported
                // subject when it is not empty.
                return mExportProps[eExportOptions.ToSubjectData.ToString()].ToString();
            }
            set { mExportProps[eExportOptions.ToSubjectData.ToString()] =  value; }
        }

        /// <summary>
        /// sets the subject mode
        /// </summary>
        public eExportSubjectMode ExportSubjectMode
        {
            // GetFilter turns Test into TestMode true and Production into TestMode false. Any
            // other value, including the default All, leaves the filter's TestMode as the store
            // created it.
            get { return (eExportSubjectMode)mExportProps[eExportOptions.ExportSubjectMode.ToString()]; }
            set { mExportProps[eExportOptions.ExportSubjectMode.ToString()] = value; }
        }

        /// <summary>
        /// sets HideNullAnswers
        /// </summary>
        public bool HideNullAnswers
        {
            get { return (bool)mExportProps[eExportOptions.HideNullAnswers.ToString()]; }
            set { mExportProps[eExportOptions.HideNullAnswers.ToString()] = value; }
        }

        /// <summary>
        /// sets ExportLangID
        /// </summary>
        public int ExportLangID
        {
            // Stored under the ExportLandID option name. The default -1 means the survey's current
            // language is used; any other value is applied to the survey only for the duration of
            // Export and then restored.
            get { return (int)mExportProps[eExportOptions.ExportLandID.ToString()]; }
            set { mExportProps[eExportOptions.ExportLandID.ToString()] = value; }
        }




        /// <summary>
        /// sets CheckQAResponsibleList
        /// </summary>
        public bool QAResposibleList
        {
            // Copied onto the filter's CheckQAResponsibleList in GetFilter. The default is true.
            get { return (bool)mExportProps[eExportOptions.WithQAResponsibleList.ToString()]; }
            set { mExportProps[eExportOptions.WithQAResponsibleList.ToString()] = value; }
        }

        /// <summary>
        /// sets FlatChapterHierarchy
        /// </summary>
        public bool FlatChapterHierarchy
        {
            get {  return (bool)mExportProps[eExportOptions.FlatChapterHierarchy.ToString()]; }
            set {  mExportProps[eExportOptions.FlatChapterHierarchy.ToString()] = value; }
        }

        /// <summary>
        /// Filled by GetExportAsXml or GetDataSet after results are fetched. It lives in
        /// mExportProps under its array type, so it travels in the same dictionary that Export
        /// hands to the provider.
        /// </summary>
        private ResultsSubjStore[] ResultsSubjStores
        {
            get { return (ResultsSubjStore[])mExportProps[typeof(ResultsSubjStore[])]; }
            set { mExportProps[typeof(ResultsSubjStore[])] = value; }
        }

        /// <summary>
        /// A non-empty array makes GetExportAsXml collect each subject's store keys and fetch the
        /// matching stores. Serialize saves it in its own table.
        /// </summary>
        public SubjStoreFieldPair[] SubjStoreFieldPairs
        {
            get { return (SubjStoreFieldPair[])mExportProps[typeof(SubjStoreFieldPair[])]; }
            set { mExportProps[typeof(SubjStoreFieldPair[])] = value; }
        }

        private LocationStore[] LocationStores
        {
            get { return (LocationStore[])mExportProps[typeof(LocationStore[])]; }
            set { mExportProps[typeof(LocationStore[])] = value; }
        }

        /// <summary>
        /// Works the same way for location stores, through NeedToReadLocations.
        /// </summary>
        public LocationFieldPair[] LocationFieldPairs
        {
            get { return (LocationFieldPair[])mExportProps[typeof(LocationFieldPair[])]; }
            set { mExportProps[typeof(LocationFieldPair[])] = value; }
        }

        /// <summary>
        /// sets ColsArray
        /// </summary>
        public int[] ColsArray
        {
            // One id per column, in export order, as produced by LoadDefualtCols from GetArrays.
            // Each value is saved as the first half of an "Idx" row in the ColsArray table.
            get { return (int[])mExportProps[eExportPropsKeys.ColsArray.ToString()]; }
            set { mExportProps[eExportPropsKeys.ColsArray.ToString()] = value; }
        }

        /// <summary>
        /// Not kept in mExportProps, so it is not part of the dictionary the provider receives. It
        /// pairs by index with ColsArray in the saved "Idx" rows; a slot that ColsArrayFlat does
        /// not reach is saved as "*" and loaded back as -2.
        /// </summary>
        private int[] mColsArrayFlat = new int[0];
        public int[] ColsArrayFlat
        {
            get { return mColsArrayFlat; }
            set { mColsArrayFlat = value; }
        }

        public SubmitDateFilter VisitStartDateFilter
        {
            get { return (SubmitDateFilter)mExportProps[eSpecialExportOptions.VisitStartDateFilter.ToString()]; }
            set { mExportProps[eSpecialExportOptions.VisitStartDateFilter.ToString()] = value; }
        }

        public SubmitDateFilter VisitEndDateFilter
        {
            get { return (SubmitDateFilter)mExportProps[eSpecialExportOptions.VisitEndDateFilter.ToString()]; }
            set { mExportProps[eSpecialExportOptions.VisitEndDateFilter.ToString()] = value; }
        }

        /// <summary>
        /// Comma-separated round IDs. When not empty, GetFilter parses it with StringToIntArray
        /// into the filter's RoundIDs.
        /// </summary>
        public string RoundsFilter
        {
            get { return (string)mExportProps[eExportOptions.RoundsFilter.ToString()]; }
            set { mExportProps[eExportOptions.RoundsFilter.ToString()] = value; }
        }

        public SubmitDateFilter UploadDateFilter
        {
            get { return (SubmitDateFilter)mExportProps[eSpecialExportOptions.UploadDateFilter.ToString()]; }
            set { mExportProps[eSpecialExportOptions.UploadDateFilter.ToString()] = value; }
        }

        /// <summary>
        /// sets SubmitDateFilter
        /// </summary>
        public SubmitDateFilter SubmitDateFilter
        {
            get { return (SubmitDateFilter)mExportProps[typeof(SubmitDateFilter)] ; }
            set { mExportProps[typeof(SubmitDateFilter)] = value; }
        }

        /// <summary>
        /// sets ExportFile
        /// </summary>
        public string ExportFile
        {
            // The provider writes its output to this path. Child exports derive their own file
            // names from it, so it must hold a full file name when ExportChildren is set.
            get { return (string)mExportProps[kExportObjectKey]; }
            set { mExportProps[kExportObjectKey] = value; }
        }

        /// <summary>
        /// When true, Export runs a separate export for each child survey, limited to the subjects
        /// just exported from this survey.
        /// </summary>
        public bool ExportChildren
        {
            get { return (bool)mExportProps[eResultsOptions.ExportChildren.ToString()]; }
            set { mExportProps[eResultsOptions.ExportChildren.ToString()] = value; }
        }
        /// <summary>
        /// When true, each child export first tries the settings cached for that child survey, and
        /// falls back to defaults when there are none.
        /// </summary>
        public bool ExportChildrenWithDefaults
        {
            get { return (bool)mExportProps[eResultsOptions.ExportChildrenWithDefaults.ToString()]; }
            set { mExportProps[eResultsOptions.ExportChildrenWithDefaults.ToString()] = value; }
        }


        public bool ExportResultAttachments
        {
            get { return (bool)mExportProps[eResultsOptions.ExportResultAttachments.ToString()]; }
            set { mExportProps[eResultsOptions.ExportResultAttachments.ToString()] = value; }
        }
        public string ResultAttachmentsDirectory
        {
            get { return (string)mExportProps[eResultsOptions.ResultAttachmentsDirectory.ToString()]; }
            set { mExportProps[eResultsOptions.ResultAttachmentsDirectory.ToString()] = value; }
        }
        public bool ExportResultAttachmentList
        {
            get { return (bool)mExportProps[eResultsOptions.ExportResultAttachmentList.ToString()]; }
            set { mExportProps[eResultsOptions.ExportResultAttachmentList.ToString()] = value; }
        }
        public string ResultAttachmentListPath
        {
            get { return (string)mExportProps[eResultsOptions.ResultAttachmentListPath.ToString()]; }
            set { mExportProps[eResultsOptions.ResultAttachmentListPath.ToString()] = value; }
        }
        #endregion

        public string ColTitleFormat
        {
            get { return (string)mExportProps[eExportOptions.ColTitleFormat.ToString()]; }
            set { mExportProps[eExportOptions.ColTitleFormat.ToString()] = value; }
        }

        public bool IgnoreIsNull
        {
            get { return (bool)mExportProps[eExportOptions.IgnoreIsNull.ToString()]; }
            set { mExportProps[eExportOptions.IgnoreIsNull.ToString()] = value; }
        }

        public string ExcelMapFileNameForQuantum
        {
            get { return (string)mExportProps[eExportOptions.ExcelMapFileNameForQuantum.ToString()]; }
            set { mExportProps[eExportOptions.ExcelMapFileNameForQuantum.ToString()] = value; }
        }

        public bool XMLSbjFieldNames
        {
            get { return (bool)mExportProps[eExportOptions.XMLSbjFieldNames.ToString()]; }
            set { mExportProps[eExportOptions.XMLSbjFieldNames.ToString()] = value; }
        }

        public bool XMLSbjFieldsAsExtra
        {
            get { return (bool)mExportProps[eExportOptions.XMLSbjFieldsAsExtra.ToString()]; }
            set { mExportProps[eExportOptions.XMLSbjFieldsAsExtra.ToString()] = value; }
        }


        private void SetOverrideFilter(IResultSearchFilter inFilter)
        {
            // A filter set here replaces everything GetFilter would build, so the date, status,
            // round, subject data and mode settings are all ignored. Export uses it to limit a
            // child export to its parent's subjects.
            mFilter = inFilter;
        }

        /// <summary>
        /// gets the filter for results
        /// </summary>
        /// <returns></returns>
        private IResultSearchFilter GetFilter()
        {
            // A precondition is a survey store whenever no override filter is set, since the
            // filter comes from mSurveyStore. SubmitDateFilter is used without a null check;
            // ClearExportProps always puts one in place.
            IResultSearchFilter lRet = null;

            if (mFilter != null)
            {
                lRet = mFilter;
            }
            else
            {
                lRet = mSurveyStore.CreateResultSearchFilter();

                lRet.CheckQAResponsibleList = QAResposibleList;

                if(SubmitDateFilter.IsEnabled)
                {

                    // DateTime.MinValue marks an open lower bound, so no start is set.
                    if(SubmitDateFilter.DateLow != DateTime.MinValue)
                    {
                        lRet.SubmitDateStart = SubmitDateFilter.DateLow;
                    }

                    if(SubmitDateFilter.DateHigh != DateTime.MaxValue)
                    {
                        // The upper bound is stretched to the last millisecond of its day. A
                        // DateHigh at midnight of day D becomes D at 23:59:59.999, so results from
                        // all of day D still match. DateTime.MaxValue marks an open upper bound
                        // and is never shifted, which also avoids an overflow from AddDays.
                        lRet.SubmitDateEnd = SubmitDateFilter.DateHigh.AddDays(1).AddMilliseconds(-1);
                    }
                }

                // The upload, visit start and visit end filters apply the same open-bound and
                // end-of-day rules. Unlike the submit filter, each of them is checked for null
                // first.
                if ((UploadDateFilter != null) && UploadDateFilter.IsEnabled)
                {

                    if (UploadDateFilter.DateLow != DateTime.MinValue)
                    {
                        lRet.UploadDateStart = UploadDateFilter.DateLow;
                    }

                    if (UploadDateFilter.DateHigh != DateTime.MaxValue)
                    {
                        lRet.UploadDateEnd = UploadDateFilter.DateHigh.AddDays(1).AddMilliseconds(-1);
                    }
                }

                if ((VisitStartDateFilter != null) && VisitStartDateFilter.IsEnabled)
                {

                    if (VisitStartDateFilter.DateLow != DateTime.MinValue)
                    {
                        lRet.VisitStartStart = VisitStartDateFilter.DateLow;
                    }

                    if (VisitStartDateFilter.DateHigh != DateTime.MaxValue)
                    {
                        lRet.VisitStartEnd = VisitStartDateFilter.DateHigh.AddDays(1).AddMilliseconds(-1);
                    }
                }


                if ((VisitEndDateFilter != null) && VisitEndDateFilter.IsEnabled)
                {

                    if (VisitEndDateFilter.DateLow != DateTime.MinValue)
                    {
                        lRet.VisitEndStart = VisitEndDateFilter.DateLow;
                    }

                    if (VisitEndDateFilter.DateHigh != DateTime.MaxValue)
                    {
                        lRet.VisitEndEnd = VisitEndDateFilter.DateHigh.AddDays(1).AddMilliseconds(-1);
                    }
                }

                if (!string.IsNullOrEmpty(RoundsFilter))
                {
                    try
                    {
                        // StringToIntArray already turns a bad piece into 0 instead of throwing,
                        // so "3,x,5" becomes [3, 0, 5]. The catch only guards against anything
                        // else going wrong, and then RoundIDs stays unset.
                        lRet.RoundIDs = StringToIntArray(RoundsFilter);
                    }
                    catch{}
                }




                lRet.WithFiltered = IncludeFiltered;
                lRet.WithNotCompleted = IncludeNotCompleted;

                // An empty status list leaves the filter without a status restriction, so every
                // status is exported.
                if ((FromStatusesInt != null) && (FromStatusesInt.Length > 0))
                {
                    lRet.SubjectStatus = FromStatusesInt;
                }

                if(!string.IsNullOrEmpty(FromSubjectData))
                {
                    // Empty pieces are kept: "a;;b" gives ["a", "", "b"].
                    string[] lSubjectData = FromSubjectData.Split(new char[]{';'});
                    lRet.SubjectData = lSubjectData;
                }

                switch(ExportSubjectMode)
                {
                    case eExportSubjectMode.Test: 
                        lRet.TestMode = true;
                        break;
                    case eExportSubjectMode.Production:
                        lRet.TestMode =  false;
                        break;
                }
            }

            return lRet;
        }

        /// <summary>
        /// Joins with commas: [1, 2, 3] gives "1,2,3", an empty array gives an empty string, and
        /// null gives null. For valid input StringToIntArray reverses it.
        /// </summary>
        public static string IntArrayToString(int[] inArray)
        {
            string lszRet = null;

            if (inArray != null)
            {
                string[] lszaTempIDs = new string[inArray.Length];

                for (int i = 0; i < lszaTempIDs.Length; i++)
                {
                    lszaTempIDs[i] = inArray[i].ToString();
                }

                lszRet = string.Join(",", lszaTempIDs);
            }

            return lszRet;
        }

        /// <summary>
        /// Null gives null and an empty string gives an empty array. Each piece that int.Parse
        /// rejects is left at the array's default of 0, so "3,x,5" gives [3, 0, 5] and the length
        /// always equals the number of pieces.
        /// </summary>
        public static int[] StringToIntArray(string inString)
        {
            int[] lsIDs = null;

            if (inString != null)
            {
                if (inString != string.Empty)
                {
                    string lszTemp = inString;
                    string[] lszaTempIDs = lszTemp.Split(new char[] { ',' });
                    lsIDs = new int[lszaTempIDs.Length];

                    for (int j = 0; j < lszaTempIDs.Length; j++)
                    {
                        try
                        {
                            lsIDs[j] = int.Parse(lszaTempIDs[j]);
                        }
                        catch {/* ignore */}
                    }
                }
                else
                {
                    lsIDs = new int[0];
                }
            }

            return lsIDs;
        }

        /// <summary>
        /// Returns false for null or empty text, and for any piece that is not an integer. "1,2"
        /// passes, while "1,,2" fails because the empty middle piece does not parse. It is useful
        /// before StringToIntArray, which would silently turn bad pieces into 0.
        /// </summary>
        public static bool CheckStringIsGoodIntArray(string inStr)
        {
            bool lRet = true;

            if (string.IsNullOrEmpty(inStr))
            {
                lRet = false;
            }
            else
            {
                string lszTemp = inStr;
                string[] lszaTempIDs = lszTemp.Split(new char[] { ',' });

                for (int j = 0; j < lszaTempIDs.Length; j++)
                {
                    int lnTest = -1;

                    if (!int.TryParse(lszaTempIDs[j], out lnTest))
                    {
                        lRet = false;
                        break;
                    }
                }
            }


            return lRet;
        }


        /// <summary>
        /// gets a rectangular view of results (Xml format),
        /// returns false on failure
        /// </summary>
        /// <param name="inProgressViewer">interface to view ExportProgress (can be null)</param>
        /// <param name="inFilePath">store the file output in this path</param>
        /// <param name="outSubjectIDs">returns the subject ids list in the rowset</param>
        /// <returns></returns>
        private bool GetExportAsXml(IExportProgressViewer inProgressViewer, string inFilePath, out int[] outSubjectIDs, out string outError)
        {
            // Progress is reset to zero before any work, so the viewer starts from empty even when
            // nothing is fetched.
            if (inProgressViewer != null)
            {
                inProgressViewer.ProgressMade(0);
            }

            bool lRet = false;

            // Only these two export types fetch results. Any other type gets a file holding an
            // empty Root element and succeeds with no subjects.
            if (ExportType == ExportTypes.eetResult || ExportType == ExportTypes.eetBoth)
            {
                // Batch size for the store's result requests: 2 when no survey is loaded,
                // otherwise the survey's own setting.
                int lnNumOfResultsPerRequest = 2;
                
                if (Survey != null)
                {
                    lnNumOfResultsPerRequest = Survey.GetNumOfResultsPerRequest();
                }

                IResultSearchFilter lFilter = GetFilter();

                // The store writes the result XML to inFilePath and returns the subject IDs it
                // wrote; Export keeps these in mResultSubjectIDs for the status, data and delete
                // steps.
                lRet = mSurveyStore.GetXmlResultsToFile(inProgressViewer, lFilter, lnNumOfResultsPerRequest, IgnoreIsNull, inFilePath, out outSubjectIDs, out outError);

                if (lRet)
                {
                    // The file is read a second time only when the user picked store or location
                    // field pairs, which avoids the extra web service lookups otherwise.
                    if(NeedToReadStores || NeedToReadLocations)
                    {
                        List<SubjectUniques> lSubjectUniques = new List<SubjectUniques>();
                        // Two SubjectUniques objects collect one subject's keys: one for its
                        // results store and one for its location. Each subject adds exactly one
                        // entry to each list, even if it had no such elements, so both lists line
                        // up with the subjects in the file.
                        SubjectUniques lUniquess = new SubjectUniques();


                        List<SubjectUniques> lLocationUnique = new List<SubjectUniques>();
                        SubjectUniques lLocationUniques = new SubjectUniques();


                        XmlTextReader lReader =  new XmlTextReader(new StreamReader(inFilePath, Encoding.UTF8));
                        // With no resolver, the reader does not fetch any external resource the
                        // XML may refer to.
                        lReader.XmlResolver = null;

                        // Each pass handles one Subject element. The store and location elements
                        // must come before Answers inside it, because reaching Answers closes the
                        // subject and the next ReadToFollowing skips everything up to the next
                        // Subject.
                        while(lReader.ReadToFollowing("Subject"))
                        {
                            bool lbSubjectDone = false;
                                
                            while(!lbSubjectDone && !lReader.EOF)
                            {
                                if(lReader.NodeType ==XmlNodeType.Element)
                                {
                                    switch(lReader.Name)
                                    {
                                        case "SubjStoreID":
                                            // ReadElementContentAsString consumes the whole
                                            // element and moves the reader past it, so these cases
                                            // need no extra Read.
                                            lUniquess.StoreID = lReader.ReadElementContentAsString();
                                            break;
                                        case "SubSubjStoreID":
                                            lUniquess.SubStoreID = lReader.ReadElementContentAsString();
                                            break;
                                        case "UserUnique":
                                            lUniquess.UserUnique = lReader.ReadElementContentAsString();
                                            break;
                                        case "LocationStoreID":
                                            // Location entries reuse SubjectUniques with the fixed
                                            // tag "LOCATION" as their store ID and the location
                                            // store ID as the sub-store ID.
                                            lLocationUniques.StoreID = "LOCATION";
                                            lLocationUniques.SubStoreID = lReader.ReadElementContentAsString();
                                            break;
                                        case "LocationID":
                                            lLocationUniques.UserUnique = lReader.ReadElementContentAsString();
                                            break;
                                        case "Answers":
                                            {
                                                lSubjectUniques.Add(lUniquess);
                                                lUniquess = new SubjectUniques();

                                                lLocationUnique.Add(lLocationUniques);
                                                lLocationUniques = new SubjectUniques();

                                                lbSubjectDone = true;
                                                break;
                                            }
                                        default:
                                            // Any other element, and any non-element node below,
                                            // must advance the reader explicitly; without these
                                            // Read calls the inner loop would never move.
                                            lReader.Read();
                                            break;
                                    }

                                }
                                else
                                {
                                    lReader.Read();
                                }
                            }
                        }

                        lReader.Close();

                        if (NeedToReadStores)
                        {
                            // The stores for the collected keys are fetched in one call and stored
                            // in mExportProps, where the provider can read them.
                            ResultsSubjStores = WSHelper.GetResultsSubjStores(mSurveyID, lSubjectUniques.ToArray());
                        }
                        if (NeedToReadLocations)
                        {
                            LocationStores = WSHelper.GetLocationStores(mSurveyID, lLocationUnique.ToArray());
                        }
                    }
                }
            }
            else
            {
                // A minimal UTF-8 document with an empty Root element, so the XML provider path
                // still has a valid file to read.
                File.WriteAllText(inFilePath, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Root></Root>", Encoding.UTF8);

                outSubjectIDs = new int[0];
                outError = string.Empty;
                lRet = true;
            }

            return lRet;
        }

        private bool NeedToReadStores
        {
            get
            {
                // True when at least one subject store field pair was chosen.
                return (SubjStoreFieldPairs != null) && (SubjStoreFieldPairs.Length > 0);
            }
        }

        private bool NeedToReadLocations
        {
            get
            {
                // The same test for location field pairs.
                return (LocationFieldPairs != null) && (LocationFieldPairs.Length > 0);
            }
        }


        /// <summary>
        /// gets a rectangular view of results (DataSet)
        /// </summary>
        /// <returns></returns>
        private DataSet GetDataSet(out string outError)
        {
            // Builds the DataSet used when the XML path is not taken. It returns an empty DataSet
            // for export types without results, and null when the store returns no result object.
            DataSet lRet = null;

            lRet = new DataSet();

            outError = string.Empty;

            if (ExportType == ExportTypes.eetResult || 
                ExportType == ExportTypes.eetBoth)
            {
                DataSet lDataSet = null;
                IResultSearchFilter lFilter = GetFilter();
                WSStoreResult lWSResults = null;

                int lnNumOfResultsPerRequest = 2;

                if (Survey != null)
                {
                    lnNumOfResultsPerRequest = Survey.GetNumOfResultsPerRequest();
                }

                // False is passed as the second argument. The filtered data and the subject IDs
                // both come from the returned WSStoreResult.
                lWSResults = (WSStoreResult)mSurveyStore.GetFilterResults(lFilter, false);

                if (lWSResults != null)
                {
                    lDataSet = lWSResults.FilteredData;
                    mResultSubjectIDs = lWSResults.FilteredSubjectIDs;
                }

                if (lWSResults != null)
                {
                    // The subject stores for the fetched results are looked up right away, so the
                    // provider finds them in mExportProps.
                    ResultsSubjStores = WSHelper.GetResultsSubjStores(mSurveyID, lWSResults.GetResultSubjectUniques());

                    // A DataTable can belong to only one DataSet, and Tables.Add throws when it
                    // still has one, so each table is removed from the source before it is added.
                    // Walking backwards keeps removals from shifting the indices still to visit.
                    // The order is reversed as a result: source tables A, B, C end up as C, B, A.
                    for (int i = lDataSet.Tables.Count - 1; i >= 0; i--)
                    {
                        DataTable lTable = lDataSet.Tables[i];
                        lDataSet.Tables.Remove(lTable); // no need to clone, deleting data here anyway. saving memory
                        lRet.Tables.Add(lTable);
                    }
                }
                else
                {
                    lRet = null;
                }

            }

            return lRet;
        }

        /// <summary>
        /// delete after export if flag is selected
        /// </summary>
        public bool DeleteResults()
        {
            // Returns true only when the flag is set, there are exported subject IDs, and WSHelper
            // reports success. Exceptions and the error text are discarded, so a failed delete
            // shows only as false. Export calls this last, after child exports have used these IDs
            // as their parent filter.
            bool lRet = false;

            string lError = string.Empty;
            if (DeleteResultsAfterExport)
            {
                try
                {
                    if ((mResultSubjectIDs != null) && (mResultSubjectIDs.Length > 0))
                    {
                        lRet = WSHelper.DeleteSubjects(mSurveyID, "Delete After Export", mResultSubjectIDs, out lError);
                    }
                }
                catch (Exception except)
                {
                    except.ToString();
                }     
            }

            return lRet;
        }

        /// <summary>
        /// if the Move To status flag is selected
        /// </summary>
        /// <returns></returns>
        public bool MoveResults()
        {
            // Does nothing while MoveToStatus is None. Otherwise every exported subject gets the
            // chosen status in one WSHelper call; failures return false and the error is
            // discarded.
            bool lRet = false;

            string lError = string.Empty;

            if (MoveToStatus != eSubjectStatus.None)
            {
                if ((mResultSubjectIDs != null) && (mResultSubjectIDs.Length > 0))
                {
                    try
                    {
                        lRet = WSHelper.UpdateResultsStatus(mSurveyID, "Exporting from Designer", mResultSubjectIDs, (int)MoveToStatus, out lError);
                    }
                    catch (Exception except)
                    {
                        except.ToString();
                    }
                }
            }

            return lRet;
        }


        /// <summary>
        /// Writes ToSubjectData to every exported subject. Empty text or no exported IDs skip the
        /// call; exceptions are swallowed and give false.
        /// </summary>
        public bool UpdateSubjectData()
        {
            bool lRet = false;

            string lError = string.Empty;

            if ((!string.IsNullOrEmpty(ToSubjectData)) && (mResultSubjectIDs != null) && (mResultSubjectIDs.Length > 0))
            {
                try
                {
                    lRet = WSHelper.UpdateSubjectsData(mSurveyID, "Exporting from Designer", mResultSubjectIDs, ToSubjectData, out lError);
                }
                catch (Exception except)
                {
                    except.ToString();
                }
            }


            return lRet;
        }


        /// <summary>
        /// saves this object as a set of DataTables that can be later on be reloaded with DeSerialize
        /// </summary>
        /// <returns></returns>
        public DataSet Serialize()
        {
            // Writes four tables: props, subject store field pairs, location field pairs, and
            // column order. Any exception makes the result null instead of a partial DataSet.
            // CreatePropsTbl reads Provider.ProviderName, so with no provider the result is null.
            DataSet lRet = null;

            try
            {
                lRet = new DataSet(kDataSetNameNew);

                lRet.Tables.Add(CreatePropsTbl());
                lRet.Tables.Add(CreateSubjStoreFieldPairsTbl());
                lRet.Tables.Add(CreateLocationFieldPairsTbl());
                lRet.Tables.Add(CreateColsArrayTbl());
            }
            catch
            {
                lRet = null;
            }

            return lRet;
        }


        #region Accesser



        /// <summary>
        /// rerates this class as if it where just created and not serialized yet
        /// </summary>
        public void Clear()
        {
            // The order matters: props are reset first so that the values SetSurveyDefaults writes
            // (WordRTL, IsHebrew, ExportSubjectMode) are not wiped, and ReCreate then adds columns
            // and titles on top.
            ClearExportProps();
            SetSurveyDefaults();
            ReCreate();
        }

        /// <summary>
        /// updates/rerates the column and the prop tables
        ///  (not the provider, it cannot be recreated in such a method)
        /// </summary>
        public void ReCreate()
        {
            // LoadDefualtCols dereferences the survey, so one must be loaded. LoadPropsDefaults
            // only adds titles when they are missing: after ClearExportProps they always are,
            // while settings loaded by DeSerialize keep their saved titles.
            ColsArray = LoadDefualtCols(Survey);
            LoadPropsDefaults();
        }
        

        /// <summary>
        /// loads this object from a set of DataTables that was saved with Serialize
        /// </summary>
        /// <returns></returns>
        public bool DeSerialize(DataSet inDataSet, bool inWithProvider, out string outError)
        {
            outError = string.Empty;
            // Cleared before anything loads, so that a provider set by LoadProps does not trigger
            // Clear and wipe the settings being read, and so that the Survey getter no longer
            // applies survey defaults over them.
            mNewSettings = false;


            bool lRet = false;

            try
            {
                // ExportType is not stored in the Props table, so every loaded setting starts as a
                // results export.
                ExportType = ExportTypes.eetResult;

                LoadProps(inDataSet, inWithProvider);
                LoadSubjStoreFieldPairs(inDataSet);
                LoadLocationFieldPairs(inDataSet);
                LoadColsArray(inDataSet);

                lRet = true;
                mNewSettings = false;
            }
            catch (Exception ex)
            {
                // On failure the exception text is returned and the result is false. Anything
                // already loaded stays in place, and mNewSettings stays false.
                outError = ex.ToString();
            }

            return lRet;
        }


        #region data from from survey
 

        /// <summary>
        /// creates a table to save the SubjStoreFieldPairs
        /// </summary>
        /// <returns></returns>
        protected DataTable CreateSubjStoreFieldPairsTbl()
        {
            // The schema comes from SubjStoreFieldPair.CreateTable. LoadSubjStoreFieldPairs looks
            // the table up as "SubjStoreFieldPairs", so the round trip only works with that table
            // name.
            DataTable lRet = SubjStoreFieldPair.CreateTable();

            if (SubjStoreFieldPairs != null)
            {
                foreach (SubjStoreFieldPair lPair in SubjStoreFieldPairs)
                {
                    lPair.AddToTable(lRet);
                }
            }

            return lRet;
        }

        /// <summary>
        /// creates a table to save the LocationFieldPairs
        /// </summary>
        /// <returns></returns>
        protected DataTable CreateLocationFieldPairsTbl()
        {
            // The same pattern for location pairs; LoadLocationFieldPairs expects the table name
            // "LocationFieldPairs".
            DataTable lRet = LocationFieldPair.CreateTable();

            if (LocationFieldPairs != null)
            {
                foreach (LocationFieldPair lPair in LocationFieldPairs)
                {
                    lPair.AddToTable(lRet);
                }
            }

            return lRet;
        }
        

        /// <summary>
        /// saves this object as a set of DataTables that can be later on be reloaded with DeSerialize
        /// </summary>
        /// <returns></returns>
        protected DataTable CreateColsArrayTbl()
        {
            // One row per ColsArray slot, each holding "column,flat" as text.
            DataTable lRet = new DataTable("ColsArray");

            DataColumn lCol = new DataColumn("Idx", typeof(string));
            lCol.AllowDBNull = false;
            lCol.Caption = "Idx";
            lCol.DefaultValue = "-1,-1";
            lRet.Columns.Add(lCol);

            DataRow lNewRow;

            int i = 0;
            foreach (int val in ColsArray)    
            {
                lNewRow			= lRet.NewRow();
                // ColsArray decides the row count. A flat entry beyond ColsArray's length is not
                // saved, and a missing one is written as "*". For example, ColsArray [5, 7, 9]
                // with ColsArrayFlat [2, 4] gives rows "5,2", "7,4" and "9,*".
                lNewRow["Idx"]	= string.Format("{0},{1}", val, i < ColsArrayFlat.Length ? ColsArrayFlat[i].ToString() : "*");
                lRet.Rows.Add(lNewRow);
                i++;
            }

            return lRet;
        }

        /// <summary>
        /// saves this object as a set of DataTables that can be later on be reloaded with DeSerialize
        /// </summary>
        /// <returns></returns>
        protected DataTable CreatePropsTbl()
        {
            // A single-row table with a column for every saved setting. Every column has a
            // default, so the non-null columns accept the new row even where nothing is written.
            DataTable lRet = new DataTable("Props");

            DataColumn lCol;

            lCol = new DataColumn("ProviderName", typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = string.Empty;
            lRet.Columns.Add(lCol);

            // These extra-column visibility columns are never filled from mExportProps below,
            // because only the title and option loops write values, so the saved row holds their
            // defaults.
            lCol = new DataColumn(eExtraColumns.Date.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.SubjectNum.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.SurveyorName.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.SubjectName.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.UserUnique.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.Duration.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            // Each title column defaults to its own name, so the ColTitleDate column defaults to
            // the text "ColTitleDate".
            lCol = new DataColumn(eExtraColumnTitles.ColTitleDate.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleSubjectNum.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleSurveyorName.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleSubjectName.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleUserUnique.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleDuration.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);


            // Columns named after eExportOptions members must cover every member: the loop that
            // fills the row indexes it by each option name, and a missing column makes DataRow
            // throw.
            lCol = new DataColumn(eExportOptions.IncludeFiltered.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.ColTitleFormat.ToString(), typeof(string));
            lCol.AllowDBNull = true;
            lCol.DefaultValue = string.Empty;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.IgnoreIsNull.ToString(), typeof(bool));
            lCol.AllowDBNull = true;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);



            lCol = new DataColumn(eExtraColumns.Filtered.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleFiltered.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.Upload.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.SubjectData.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleUpload.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleSubjectData.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.ReviewTime.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleReviewTime.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.ReviewerComment.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleReviewerComment.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.SurveyorComment.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleSurveyorComment.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);



            lCol = new DataColumn(eExportOptions.DeleteResultsAfterExport.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.DoNotExportTextQuestions.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.DoNotExportOtherSpecify.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.QuantumExportMultiChoiceAsSeperate.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.SwapRowsCols.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.ExportComments.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.IncludeNotCompleted.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.FromStatus.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = string.Empty;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.MoveToStatus.ToString(), typeof(int));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = 0;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.ExportSubjectMode.ToString(), typeof(int));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = 0;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.SubjectFilter.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = string.Empty;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.WordRTL.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.IncludeTitlePage.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.SeparateWordFiles.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.HideNullAnswers.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.FromSubjectData.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = string.Empty;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.ToSubjectData.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = string.Empty;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.WithQAResponsibleList.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = 0;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.FlatChapterHierarchy.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.SwapColsGrids.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.UseLanguageTexts.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.TestOnly.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.HasParentID.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.EmbbedImages.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.EmbbedImageHeight.ToString(), typeof(int));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.EmbbedImageWidth.ToString(), typeof(int));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.IsHebrew.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.TextType.ToString(), typeof(int));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.ColumnWidth.ToString(), typeof(int));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = 20;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.ExportLandID.ToString(), typeof(int));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = -1;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.XMLSbjFieldNames.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.XMLSbjFieldsAsExtra.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.ExcelMapFileNameForQuantum.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = string.Empty;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.OverrideAttachmentFiles.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.XsltFileName.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = string.Empty;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.ExportFullAnswers.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.ResultsInFile.ToString(), typeof(int));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = -1;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.QuestionAttachmentsInAnswers.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.UseAttachmentNameAsLink.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.singleOtherSpecify.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.valForMissing.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            // The four date filters are saved as enabled flag, low date and high date. These
            // defaults are replaced by the real filter values before the row is added.
            lCol = new DataColumn(eSpecialExportOptionsHelper.DateFilterEnabled.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eSpecialExportOptionsHelper.DateFilterLow.ToString(), typeof(DateTime));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = DateTime.Now;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eSpecialExportOptionsHelper.DateFilterHigh.ToString(), typeof(DateTime));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = DateTime.Now;
            lRet.Columns.Add(lCol);



            lCol = new DataColumn(eSpecialExportOptionsHelper.UploadDateFilterEnabled.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eSpecialExportOptionsHelper.UploadDateFilterLow.ToString(), typeof(DateTime));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = DateTime.Now;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eSpecialExportOptionsHelper.UploadDateFilterHigh.ToString(), typeof(DateTime));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = DateTime.Now;
            lRet.Columns.Add(lCol);



            lCol = new DataColumn(eSpecialExportOptionsHelper.VisitStartDateFilterEnabled.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eSpecialExportOptionsHelper.VisitStartDateFilterLow.ToString(), typeof(DateTime));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = DateTime.Now;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eSpecialExportOptionsHelper.VisitStartDateFilterHigh.ToString(), typeof(DateTime));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = DateTime.Now;
            lRet.Columns.Add(lCol);



            lCol = new DataColumn(eSpecialExportOptionsHelper.VisitEndDateFilterEnabled.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExportOptions.RoundsFilter.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eSpecialExportOptionsHelper.VisitEndDateFilterLow.ToString(), typeof(DateTime));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = DateTime.Now;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eSpecialExportOptionsHelper.VisitEndDateFilterHigh.ToString(), typeof(DateTime));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = DateTime.Now;
            lRet.Columns.Add(lCol);



            lCol = new DataColumn(eExtraColumns.Completed.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleCompleted.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.StopQuestion.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleStopQuestion.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.SubjectMode.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleSubjectMode.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.Longitude.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleLongitude.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.Latitude.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleLatitude.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.Status.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleStatus.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.ParentSubjectID.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleParentSubjectID.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.OrigUTCMins.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = 0;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleOrigUTCMins.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.QAScore.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleQAScore.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.FreeScenarioName.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleFreeScenarioName.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.ExtRefNum.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleExtRefNum.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.VisitStart.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleVisitStart.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.VisitEnd.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = true;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleVisitEnd.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = lCol.ColumnName;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.RunningIndex.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleRunningIndex.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = -1;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.SurveyDeviceIndex.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleSurveyDeviceIndex.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = -1;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.DeviceIndex.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleDeviceIndex.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = -1;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.TaskID.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleTaskID.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = -1;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.LocationID.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleLocationID.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = -1;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumns.LocationName.ToString(), typeof(bool));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = false;
            lRet.Columns.Add(lCol);

            lCol = new DataColumn(eExtraColumnTitles.ColTitleLocationName.ToString(), typeof(string));
            lCol.AllowDBNull = false;
            lCol.DefaultValue = -1;
            lRet.Columns.Add(lCol);


            DataRow lNewRow = lRet.NewRow();

            // Needs a provider; LoadProvider(DataSet) later uses this name to find the same
            // provider again.
            lNewRow["ProviderName"] = Provider.ProviderName;

            // Every title and every option in mExportProps is copied by name into the matching
            // column.
            foreach(eExtraColumnTitles lTitle in Enum.GetValues(typeof(eExtraColumnTitles)))
            {
                lNewRow[lTitle.ToString()] = mExportProps[lTitle.ToString()];
            }

            foreach (eExportOptions lOption in Enum.GetValues(typeof(eExportOptions)))
            {
                lNewRow[lOption.ToString()] = mExportProps[lOption.ToString()];
            }

            // The date filters are objects, so their parts are written field by field, and
            // LoadProps reads them back the same way.
            lNewRow[eSpecialExportOptionsHelper.DateFilterEnabled.ToString()]     = SubmitDateFilter.IsEnabled;
            lNewRow[eSpecialExportOptionsHelper.DateFilterLow.ToString()]       = SubmitDateFilter.DateLow;
            lNewRow[eSpecialExportOptionsHelper.DateFilterHigh.ToString()]         = SubmitDateFilter.DateHigh;
            lNewRow[eSpecialExportOptionsHelper.UploadDateFilterEnabled.ToString()]     = UploadDateFilter.IsEnabled;
            lNewRow[eSpecialExportOptionsHelper.UploadDateFilterLow.ToString()]       = UploadDateFilter.DateLow;
            lNewRow[eSpecialExportOptionsHelper.UploadDateFilterHigh.ToString()]         = UploadDateFilter.DateHigh;
            lNewRow[eSpecialExportOptionsHelper.VisitStartDateFilterEnabled.ToString()] = VisitStartDateFilter.IsEnabled;
            lNewRow[eSpecialExportOptionsHelper.VisitStartDateFilterLow.ToString()]   = VisitStartDateFilter.DateLow;
            lNewRow[eSpecialExportOptionsHelper.VisitStartDateFilterHigh.ToString()]     = VisitStartDateFilter.DateHigh;
            lNewRow[eSpecialExportOptionsHelper.VisitEndDateFilterEnabled.ToString()]   = VisitEndDateFilter.IsEnabled;
            lNewRow[eSpecialExportOptionsHelper.VisitEndDateFilterLow.ToString()]     = VisitEndDateFilter.DateLow;
            lNewRow[eSpecialExportOptionsHelper.VisitEndDateFilterHigh.ToString()]       = VisitEndDateFilter.DateHigh;

            lRet.Rows.Add(lNewRow);

            return lRet;
        }

        /// <summary>
        /// load the Props selector from a given table that was previously saved
        /// </summary>
        /// <param name="inTable"></param>
        protected void LoadProps(DataSet inDataSet, bool inWithProvider)
        {
            // Only the first row is read. A DataSet without a "Props" table, or with an empty one,
            // throws here, and DeSerialize turns that into an error result.
            DataTable lTable = inDataSet.Tables["Props"];
            DataRow lRow = lTable.Rows[0];
            // A title column that is missing keeps the title already in the dictionary.
            foreach (eExtraColumnTitles lTitle in Enum.GetValues(typeof(eExtraColumnTitles)))
            {
                if (lTable.Columns.Contains(lTitle.ToString()))
                {
                    mExportProps[lTitle.ToString()] = lRow[lTitle.ToString()];
                }
            }

            // An option column that is missing falls back to its default, so settings saved before
            // an option existed still load.
            foreach (eExportOptions lOption in Enum.GetValues(typeof(eExportOptions)))
            {
                if (lTable.Columns.Contains(lOption.ToString()))
                {
                    mExportProps[lOption.ToString()] = lRow[lOption.ToString()];
                }
                else
                {
                    mExportProps[lOption.ToString()] = GetDefaultValue(lOption);
                }
            }

            // Each filter is restored only when its enabled column exists, and then its low and
            // high columns are expected too. The existing SubmitDateFilter objects are changed in
            // place, not replaced.
            if (lTable.Columns.Contains(eSpecialExportOptionsHelper.DateFilterEnabled.ToString()))
            {
                SubmitDateFilter.IsEnabled  = (bool)lRow[eSpecialExportOptionsHelper.DateFilterEnabled.ToString()];
                SubmitDateFilter.DateLow    = (DateTime)lRow[eSpecialExportOptionsHelper.DateFilterLow.ToString()];
                SubmitDateFilter.DateHigh   = (DateTime)lRow[eSpecialExportOptionsHelper.DateFilterHigh.ToString()];
            }
            if (lTable.Columns.Contains(eSpecialExportOptionsHelper.UploadDateFilterEnabled.ToString()))
            {
                UploadDateFilter.IsEnabled = (bool)lRow[eSpecialExportOptionsHelper.UploadDateFilterEnabled.ToString()];
                UploadDateFilter.DateLow = (DateTime)lRow[eSpecialExportOptionsHelper.UploadDateFilterLow.ToString()];
                UploadDateFilter.DateHigh = (DateTime)lRow[eSpecialExportOptionsHelper.UploadDateFilterHigh.ToString()];
            }
            if (lTable.Columns.Contains(eSpecialExportOptionsHelper.VisitStartDateFilterEnabled.ToString()))
            {
                VisitStartDateFilter.IsEnabled  = (bool)lRow[eSpecialExportOptionsHelper.VisitStartDateFilterEnabled.ToString()];
                VisitStartDateFilter.DateLow    = (DateTime)lRow[eSpecialExportOptionsHelper.VisitStartDateFilterLow.ToString()];
                VisitStartDateFilter.DateHigh   = (DateTime)lRow[eSpecialExportOptionsHelper.VisitStartDateFilterHigh.ToString()];
            }
            if (lTable.Columns.Contains(eSpecialExportOptionsHelper.VisitEndDateFilterEnabled.ToString()))
            {
                VisitEndDateFilter.IsEnabled    = (bool)lRow[eSpecialExportOptionsHelper.VisitEndDateFilterEnabled.ToString()];
                VisitEndDateFilter.DateLow      = (DateTime)lRow[eSpecialExportOptionsHelper.VisitEndDateFilterLow.ToString()];
                VisitEndDateFilter.DateHigh     = (DateTime)lRow[eSpecialExportOptionsHelper.VisitEndDateFilterHigh.ToString()];
            }

            // The provider is loaded last, after all props, and mNewSettings is already false, so
            // setting it does not reset what was just read.
            if (inWithProvider)
            {
                LoadProvider(inDataSet);
            }
        }

        /// <summary>
        /// Supplies the value of each option after a clear, or when a saved table lacks that
        /// column. Options with no case here get null. TextType's 0 is a plain int, matching what
        /// the TextType setter stores.
        /// </summary>
        private object GetDefaultValue(eExportOptions inOption)
        {
            object lDefault = null;

            switch (inOption)
            {
                case eExportOptions.DeleteResultsAfterExport:
                    lDefault = false;
                    break;
                case eExportOptions.ExportComments:
                    lDefault = true;
                    break;
                case eExportOptions.SwapRowsCols:
                    lDefault = false;
                    break;
                case eExportOptions.IncludeNotCompleted:
                    lDefault = false;
                    break;
                case eExportOptions.IncludeFiltered:
                    lDefault = false;
                    break;
                case eExportOptions.ColTitleFormat:
                    lDefault = string.Empty;
                    break;
                case eExportOptions.IgnoreIsNull:
                    lDefault = false;
                    break;
                case eExportOptions.FromStatus:
                    lDefault = string.Empty;
                    break;
                case eExportOptions.MoveToStatus:
                    lDefault = eSubjectStatus.None;
                    break;
                case eExportOptions.ExportSubjectMode:
                    lDefault = eExportSubjectMode.All;
                    break;
                case eExportOptions.SubjectFilter:
                    lDefault = string.Empty;
                    break;
                case eExportOptions.FromSubjectData:
                    lDefault = string.Empty;
                    break;
                case eExportOptions.ExcelMapFileNameForQuantum:
                    lDefault = string.Empty;
                    break;

                case eExportOptions.XMLSbjFieldNames:
                    lDefault = true;
                    break;
                case eExportOptions.XMLSbjFieldsAsExtra:
                    lDefault = false;
                    break;

                case eExportOptions.ToSubjectData:
                    lDefault = string.Empty;
                    break;
                case eExportOptions.WordRTL:
                    lDefault = false;
                    break;
                case eExportOptions.IncludeTitlePage:
                    lDefault = true;
                    break;
                case eExportOptions.SeparateWordFiles:
                    lDefault = false;
                    break;
                case eExportOptions.HideNullAnswers:
                    lDefault = false;
                    break;
                case eExportOptions.FlatChapterHierarchy:
                    lDefault = false;
                    break;
                case eExportOptions.ExportLandID:
                    lDefault = -1;
                    break;
                case eExportOptions.SwapColsGrids:
                    lDefault = false;
                    break;
                case eExportOptions.ColumnWidth:
                    lDefault = -1;
                    break;
                case eExportOptions.WithQAResponsibleList:
                    lDefault = true;
                    break;
                case eExportOptions.UseLanguageTexts:
                    lDefault = false;
                    break;
                case eExportOptions.IsHebrew:
                    lDefault = false;
                    break;
                case eExportOptions.TestOnly:
                    lDefault = false;
                    break;
                case eExportOptions.HasParentID:
                    lDefault = false;
                    break;
                case eExportOptions.EmbbedImages:
                    lDefault = false;
                    break;
                case eExportOptions.EmbbedImageHeight:
                    lDefault = 300;
                    break;
                case eExportOptions.EmbbedImageWidth:
                    lDefault = 350;
                    break;
                case eExportOptions.TextType:
                    lDefault = 0;
                    break;
                case eExportOptions.DoNotExportTextQuestions:
                    lDefault = false;
                    break;
                case eExportOptions.DoNotExportOtherSpecify:
                    lDefault = false;
                    break;
                case eExportOptions.RoundsFilter:
                    lDefault = string.Empty;
                    break;
                case eExportOptions.QuantumExportMultiChoiceAsSeperate:
                    lDefault = true;
                    break;
                case eExportOptions.OverrideAttachmentFiles:
                    lDefault = false;
                    break;
                case eExportOptions.XsltFileName:
                    lDefault = string.Empty;
                    break;
                case eExportOptions.ExportFullAnswers:
                    lDefault = false;
                    break;
                case eExportOptions.ResultsInFile:
                    lDefault = -1;
                    break;
                case eExportOptions.QuestionAttachmentsInAnswers:
                    lDefault = false;
                    break;
                case eExportOptions.UseAttachmentNameAsLink:
                    lDefault = false;
                    break;
                case eExportOptions.singleOtherSpecify:
                    lDefault = false;
                    break;
                case eExportOptions.valForMissing:
                    lDefault = false;
                    break;
            }

            return lDefault;
        }

        #endregion

        #endregion

        #region Loaders & Savers

        /// <summary>
        /// loads a provider from the given IExportProvder.type
        /// </summary>
        /// <param name="inType">the type of the provider we want to load</param>
        public bool LoadProvider(Type inType, out string outError)
        {
            // The current provider is released first, so on any failure Provider is null and the
            // error text says why.
            SetProvider(null);

            bool lRet = false;

            outError = string.Empty;

            if (inType != null)
            {
                try
                {
                    Assembly lAssembly = inType.Assembly;

                    try
                    {
                        // The instance is created by full type name from the type's own assembly,
                        // which needs a public parameterless constructor. A null result and an
                        // object that does not implement IExportProvider are both reported through
                        // outError.
                        object lInstance = lAssembly.CreateInstance(inType.FullName);
                        if (lInstance != null)
                        {
                            IExportProvider lProvider = lInstance as IExportProvider;
                            if (lProvider != null)
                            {
                                SetProvider(lProvider);
                                lRet = true;
                            }
                            else
                            {
                                outError = string.Format("Type does not implement IExportProvder: {0} from Assembly: {1}", inType.Name, inType.Assembly.FullName);
                            }
                        }
                        else
                        {
                            outError = string.Format("Type not found: {0} from Assembly: {1}", inType.Name, inType.Assembly.FullName);
                        }
                    }
                    catch (Exception lEx)
                    {
                        outError = string.Format("Could not load type: {0} from Assembly: {1} Error: {2}", inType.Name, inType.Assembly.FullName, lEx.ToString());
                    }
                }
                catch (Exception lEx)
                {
                    outError = string.Format("Could not load assembly: {0} Error: {1}", inType.Assembly.FullName, lEx.ToString());
                }
            }
            else
            {
                outError = "Could not find: " + inType.Assembly.FullName;
            }

            return lRet;
        }

        /// <summary>
        /// returns the provider type
        /// </summary>
        /// <returns></returns>
        public ExportHelper.eExportProvider GetProviderType()
        {
            // Maps the provider's class name to an eExportProvider value; no provider gives None.
            ExportHelper.eExportProvider lRet = ExportHelper.eExportProvider.None;

            if (Provider != null)
            {
                string lProviderName = Provider.GetType().ToString();
                // Only the part after the last dot is compared. "A.B.XmlExportProvider" becomes
                // "XmlExportProvider". A nested type such as "A.Outer+Inner" becomes
                // "Outer+Inner", which matches no case.
                int lnFind = lProviderName.LastIndexOf('.');

                if (lnFind != -1)
                {
                    lProviderName = lProviderName.Substring(lnFind + 1);
                }

                switch (lProviderName)
                {
                    case "AccessExportProvider":        lRet = ExportHelper.eExportProvider.Access;         break;
                    case "ExcelExportProvider":         lRet = ExportHelper.eExportProvider.Excel;          break;
                    case "ExcelExport2007Provider":     lRet = ExportHelper.eExportProvider.Excel2007;      break;
                    case "SpssExportProvider":          lRet = ExportHelper.eExportProvider.SPSS;           break;
                    case "WordExportProvider":          lRet = ExportHelper.eExportProvider.Word;           break;
                    case "XmlExportProvider":           lRet = ExportHelper.eExportProvider.XML;            break;
                    case "QuantumExportProvider":       lRet = ExportHelper.eExportProvider.QuantumData;    break;
                    case "QuantumMapExportProvider":    lRet = ExportHelper.eExportProvider.QuantumMap; break;
                    // Any class name not listed here is reported as Custom.
                    default:                            lRet = ExportHelper.eExportProvider.Custom;         break;
                }
            }

            return lRet;
        }

        /// <summary>
        /// loads a provider from the given dll path
        /// path is not necessarly absolute
        /// </summary>
        /// <param name="inDll">the dll path</param>
        /// <param name="inClass">the class name in the dll</param>
        public bool LoadProvider(string inDll, string inClass, out string outError)
        {
            SetProvider(null);

            // The DLL path is resolved against the providers directory set by Init. Path.Combine
            // returns inDll unchanged when it is already rooted, so an absolute path also works.
            string lDllPath = Path.Combine(mProvidersDir, inDll);
            bool lbRet = false;

            outError = string.Empty;

            if (File.Exists(lDllPath))
            {
                try
                {
                    Assembly lAssembly = Assembly.LoadFrom(lDllPath);

                    try
                    {
                        // inClass must be the full type name, namespace included, because
                        // CreateInstance returns null for a name it cannot find.
                        object lInstance = lAssembly.CreateInstance(inClass);
                        if (lInstance != null)
                        {
                            IExportProvider lProvider = lInstance as IExportProvider;
                            if (lProvider != null)
                            {
                                SetProvider(lProvider);
                                lbRet = true;
                            }
                            else
                            {
                                outError = string.Format("Type does not implement IExportProvder: {0} from Assembly: {1}", inClass, lDllPath);
                            }
                        }
                        else
                        {
                            outError = string.Format("Type not found: {0} from Assembly: {1}", inClass, lDllPath);
                        }
                    }
                    catch (Exception lEx)
                    {
                        outError = string.Format("Could not load type: {0} from Assembly: {1} Error: {2}", inClass, lDllPath, lEx.ToString());
                    }
                }
                catch (Exception lEx)
                {
                    outError = string.Format("Could not load assembly: {0} Error: {1}", lDllPath, lEx.ToString());
                }
            }
            else
            {
                outError = "Could not find: " + lDllPath;
            }

            return lbRet;
        }

        /// <summary>
        /// loads a single provider from the given DataSet
        /// </summary>
        /// <param name="inDataSet">the DataSet that contains a provider to load</param>
        protected void LoadProvider(DataSet inDataSet)
        {
            // Looks for the provider whose ProviderName equals the name saved in the Props table.
            DataTable lPropTable	= inDataSet.Tables["Props"];
            string lProviderName	= (string)lPropTable.Rows[0]["ProviderName"];

            string lDir				= mProvidersDir;

            // The current provider is released before the search, so if nothing matches, Provider
            // is null and the check at the end throws.
            SetProvider(null);

            string[] lFilesInDir	= Directory.GetFiles(lDir);

            foreach (string lFile in lFilesInDir)
            {
                string filename		= Path.GetFileName(lFile);
                string extension	= Path.GetExtension(lFile);

                // Only DLLs whose names start with "BuiltIn" or "Export_" are loaded. The
                // extension test is case-sensitive, so a ".DLL" file is skipped.
                if ((filename.StartsWith("BuiltIn")) || (filename.StartsWith("Export_")))
                {
                    if (extension == ".dll")
                    {
                        // A load failure here is not caught in this method and reaches the caller;
                        // DeSerialize reports it as an error.
                        Assembly lAssembly = Assembly.LoadFrom(lFile);
                        try
                        {
                            foreach (Type lType in lAssembly.GetTypes())
                            {
                                // The interface is matched by name only. Each matching type is
                                // instantiated just to read its ProviderName.
                                if (lType.GetInterface(typeof(IExportProvider).Name) != null)
                                {
                                    try
                                    {
                                        IExportProvider lProvider = (IExportProvider)lAssembly.CreateInstance(lType.FullName);

                                        if (lProvider.ProviderName == lProviderName)
                                        {
                                            SetProvider(lProvider);
                                            // The first matching type is kept. This break leaves
                                            // only the type loop of the current assembly, and the
                                            // remaining files are still scanned.
                                            break;
                                        }
                                        else
                                        {
                                            // Instances that do not match are disposed right away.
                                            lProvider.Dispose();
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        e.ToString();
                                    }
                                }
                            }
                        }
                        catch{}
                    }
                }
            }

            // make sure the provider was found
            if (Provider == null)
            {
                // Without a match, the whole DeSerialize fails with this message instead of
                // continuing with no provider.
                throw new Exception(string.Format("Could not load export provider [{0}]", lProviderName)) ;
            }
        }

        /// <summary>
        /// loads a table of SubjStoreFieldPair  from a given DataSet,
        /// if the table is not in the DataSet this function will just return
        /// </summary>
        /// <param name="inDataSet">the DataSet that contains a table to load</param>
        protected void LoadSubjStoreFieldPairs(DataSet inDataSet)
        {
            // A DataSet without this table leaves the current pairs as they are; otherwise each
            // row becomes one pair, in row order.
            DataTable lTable = inDataSet.Tables["SubjStoreFieldPairs"];

            if (lTable != null)
            {
                SubjStoreFieldPairs = new SubjStoreFieldPair[lTable.Rows.Count];

                int i = 0;
                foreach (DataRow lRow in lTable.Rows)
                {
                    SubjStoreFieldPairs[i] = new SubjStoreFieldPair(lRow);
                    i++;
                }
            }
        }

        protected void LoadLocationFieldPairs(DataSet inDataSet)
        {
            // The same rule for location field pairs.
            DataTable lTable = inDataSet.Tables["LocationFieldPairs"];

            if (lTable != null)
            {
                LocationFieldPairs = new LocationFieldPair[lTable.Rows.Count];

                int i = 0;
                foreach (DataRow lRow in lTable.Rows)
                {
                    LocationFieldPairs[i] = new LocationFieldPair(lRow);
                    i++;
                }
            }
        }

        /// <summary>
        /// loads ColArry and ColArrayFlat from a given DataSet
        /// </summary>
        /// <param name="inDataSet">the DataSet that contains a table to load</param>
        protected void LoadColsArray(DataSet inDataSet)
        {
            // The ColsArray table is required here; without it the row count access throws.
            DataTable lTable = inDataSet.Tables["ColsArray"];
            // The new array is stored in mExportProps, and the indexer writes below go through the
            // getter to that same array, so they land in the dictionary.
            ColsArray     = new int[lTable.Rows.Count];
            mColsArrayFlat  = new int[lTable.Rows.Count];

            int i = 0;
            foreach (DataRow lRow in lTable.Rows)
            {
                string[] lValues = ((string)lRow["Idx"]).Split(',');

                ColsArray[i]	= int.Parse(lValues[0]);
                // "*" marks a slot that had no flat value when saved and becomes -2. For example,
                // row "9,*" gives ColsArray 9 and flat -2, and row "5,2" gives 5 and 2.
                mColsArrayFlat[i] = lValues[1] == "*" ? -2 : int.Parse(lValues[1]);
                i++;
            }
        }

        /// <summary>
        /// creates a single array of idx from the columns array
        /// </summary>
        protected void PreCreateColsArrayTbl(out int[] outColsArray, out int[] outColsArrayFlat)
        {
            // Builds the inverse map, from output position to column identifier. The sorted copies
            // are used only to find the largest position, which sets each output length; both
            // arrays must be non-empty and hold at least kNumOfExtraCols entries.
            int[] lTempColsArray = (int[])ColsArray.Clone();
            int[] lTempColsArrayFlat = (int[])mColsArrayFlat.Clone();

            Array.Sort(lTempColsArray);
            Array.Sort(lTempColsArrayFlat);

            outColsArray = new int[lTempColsArray[lTempColsArray.Length - 1] + 1];
            outColsArrayFlat = new int[lTempColsArrayFlat[lTempColsArrayFlat.Length - 1] + 1];

            for (int i = 0; i < outColsArray.Length; i++)
            {
                outColsArray[i] = -1;
            }
            for (int i = 0; i < outColsArrayFlat.Length; i++)
            {
                outColsArrayFlat[i] = -1;
            }

            // Extra column i at position p is written as (i + 1) * -10. For example, slot 0
            // holding 3 gives out[3] = -10, and slot 1 holding 0 gives out[0] = -20. Slots holding
            // -1 are left out.
            for (int i = 0; i < kNumOfExtraCols; i++) 
            {
                if (ColsArray[i] != -1)
                {
                    int val = (i+1) * -10;
                    outColsArray[ColsArray[i]] = val;
                }
            }

            for (int i = 0; i < kNumOfExtraCols; i++)
            {
                if (mColsArrayFlat[i] != -1)
                {
                    int val = (i + 1) * -10;
                    outColsArrayFlat[mColsArrayFlat[i]] = val;
                }
            }

            Survey lSurvey = Survey;

            if (lSurvey != null)
            {
                // Slots from kNumOfExtraCols on map to the question at the same offset, so slot
                // kNumOfExtraCols + 2 at position p stores the ID of Questions[2] at p.
                for (int i = kNumOfExtraCols; i < ColsArray.Length; i++)
                {
                    if (ColsArray[i] != -1)
                    {
                        int lnID = lSurvey.Questions[i - kNumOfExtraCols].ID;
                        outColsArray[ColsArray[i]] = lnID;
                    }
                }

                for (int i = kNumOfExtraCols; i < ColsArrayFlat.Length; i++)
                {
                    if (ColsArrayFlat[i] != -1)
                    {
                        int lnID = lSurvey.Questions[i - kNumOfExtraCols].ID;
                        outColsArrayFlat[ColsArrayFlat[i]] = lnID;
                    }
                }
            }
        }

        /// <summary>
        /// creates a single array of idx from the columns array
        /// </summary>
        protected void PostLoadColsArray()
        {
            // Reverses the PreCreateColsArrayTbl encoding for the current survey and produces
            // position arrays with one slot per extra column and per question.
            Surveys lSurveys    = new Surveys();
            Survey lSurvey      = null;

            if (mSurveyStore != null)
            {
                lSurveys    = new Surveys();
                lSurvey     = mSurveyStore.SurveyData;
                lSurveys.Add(lSurvey);
            }

            if (lSurvey != null)
            {

                // Both arrays hold kNumOfExtraCols slots followed by one slot per question, all
                // starting at -1, which means not placed.
                int[] lColsArray        = new int[lSurvey.Questions.Count + kNumOfExtraCols];
                int[] lColsArrayFlat    = new int[lSurvey.Questions.Count + kNumOfExtraCols];

                for (int i = 0; i < lColsArray.Length; i++)
                {
                    lColsArray[i] = -1;
                }

                for (int i = 0; i < lColsArrayFlat.Length; i++)
                {
                    lColsArrayFlat[i] = -1;
                }

                for (int i = 0; i < ColsArray.Length; i++)
                {
                    if (ColsArray[i] < -1)
                    {
                        // Decodes an extra column: -10 gives slot 0, and -30 gives slot 2, whose
                        // value becomes the position i.
                        int QuesIdx = (ColsArray[i] / -10) - 1;
                        lColsArray[QuesIdx] = i;
                    }
                    else if (ColsArray[i] > -1)
                    {
                        // Any value of 0 or more is a question ID, looked up in the current
                        // survey. For example, ID 57 found at question index 4 stores position i
                        // in slot kNumOfExtraCols + 4.
                        int lnQuesIdx = lSurvey.Questions.GetQuesIdxByID(ColsArray[i]);

                        if (lnQuesIdx > -1)
                        {
                            lColsArray[lnQuesIdx + kNumOfExtraCols] = i;
                        }
                        else
                        {
                            // A saved question that no longer exists is dropped and marks the
                            // saved settings as not matching the survey. Nothing in this class
                            // sets the flag back to true.
                            mSavedSettingsMatchSurvey = false;
                        }
                    }
                }
                for (int i = 0; i < ColsArrayFlat.Length; i++)
                {
                    if (ColsArrayFlat[i] < -1)
                    {
                        int QuesIdx = (ColsArrayFlat[i] / -10) - 1;
                        lColsArrayFlat[QuesIdx] = i;
                    }
                    else if (ColsArrayFlat[i] > -1)
                    {
                        int lnQuesIdx = lSurvey.Questions.GetQuesIdxByID(ColsArrayFlat[i]);

                        if (lnQuesIdx > -1)
                        {
                            lColsArrayFlat[lnQuesIdx + kNumOfExtraCols] = i;
                        }
                        else
                        {
                            mSavedSettingsMatchSurvey = false;
                        }
                    }
                }
                // The rebuilt arrays replace the stored ones only when a survey was available;
                // otherwise the old arrays stay.
                ColsArray = lColsArray;
                ColsArrayFlat = lColsArrayFlat;
            }
        }

        #endregion

        /// <summary>
        /// returns the survey object of this.SurveyStore
        /// </summary>
        public Survey Survey
        {
            get
            {
                Survey lRet = null;

                // The survey is loaded once and cached. SetSurveyDefaults runs on that first load
                // only while the settings are still new; with no survey store it runs again on
                // every read, since mSurvey stays null.
                if (mSurvey == null)
                {
                    Surveys lSurveys = new Surveys();

                    if (mSurveyStore != null)
                    {
                        lSurveys = new Surveys();
                        Survey lSurvey = mSurveyStore.SurveyData;
                        lSurveys.Add(lSurvey);
                        mSurvey = lSurvey;
                    }

                    if (mNewSettings)
                    {
                        SetSurveyDefaults();
                    }
                }

                // Null when only an ID was set. Export and LoadDefualtCols dereference this value,
                // so they need SetSurvey beforehand.
                lRet = mSurvey;

                return lRet;
            }
        }

        protected virtual void Disposing(bool inDisposing)
        {
            // Both Dispose and the finalizer end here; the only resource released is the provider.
            SetProvider(null);
        }


        #region Create Arrays from Questions

        /// <summary>
        /// helper function to manufacure a ColsArray and RowsArray from a
        /// given associative array including the extra columns,
        /// the first index is assumed to be the extra columns
        /// </summary>
        /// <param name="inColIdx">the associative array that contains ID</param>
        /// <returns>returns the ColsArray and the RowsArray</returns>
        public int[][] GetArrays(List<ColInfo> inColInfo)
        {
            // Returns two arrays. Index 1 holds one question ID per ColInfo. Index 0 holds the
            // same IDs, each followed by one -1 for every extra physical column that question
            // produces. Index 0 stays null when the list is empty.
            const int segmentIdx = 0;
            const int idIdx = 1;

            int numOfCols = inColInfo.Count;

            int[][] ret = new int[2][];
            List<int> idsList = new List<int>(numOfCols);

            ret[idIdx] = new int[numOfCols];

            int col = 0;
            foreach(ColInfo colInfo in inColInfo)
            {
                ret[idIdx][col] = colInfo.Question.ID;
                idsList.Add(colInfo.Question.ID);

                // Extra columns never get padding.
                if (!colInfo.IsExtraCol)
                {
                    if (colInfo.Question.QuestionType == eQuestionType.eqtMultiTopics ||
                        colInfo.Question.QuestionType == eQuestionType.eqtMultiNumeric || 
                        colInfo.Question.QuestionType == eQuestionType.eqtRating || 

                        colInfo.Question.QuestionType == eQuestionType.eqtMatrix)
                    {
                        // Topic-based questions take one column per topic, so a question with 4
                        // topics adds its ID and then 3 padding entries.
                        for(int i = 0; i < colInfo.Question.Topics.Count - 1; i++)
                        {
                            idsList.Add(-1);
                        }
                    }

                    else if ((colInfo.Question.QuestionType == eQuestionType.eqtAmerican && colInfo.Question.CodeAnsSepartly)
                        || colInfo.Question.QuestionType == eQuestionType.eqtMultiSelect)
                    {
                        // ansIdx counts every answer, active or not, so the last answer of the
                        // whole list adds no padding, while an active other-specify answer adds
                        // one more. With 3 active answers where the last is other-specify, the ID
                        // is followed by 3 padding entries. If the last answer is inactive, every
                        // active answer adds one.
                        int ansIdx = 0;
                        foreach (Answer lAns in colInfo.Question.Answers)
                        {
                            if (lAns.IsActive)
                            {
                                // add all columns that are not yet included
                                if (ansIdx < colInfo.Question.Answers.Count - 1)
                                {
                                    idsList.Add(-1);
                                }

                                if (lAns.IsOtherSpecify)
                                {
                                    // add the other specify padding
                                    idsList.Add(-1);
                                }
                            }
                            ansIdx++;
                        }

                    }
                    else if ((colInfo.Question.QuestionType == eQuestionType.eqtAmerican && !colInfo.Question.CodeAnsSepartly))
                    {
                        // A question coded as a single value needs padding only for its
                        // other-specify column.
                        if (colInfo.Question.HasOtherSpecify)
                        {
                            idsList.Add(-1);											// add the other specify padding

                        }
                    }
                }
                col++;
            }

            if (idsList.Count > 0)
            {
                // Every ColInfo adds one entry, so this is set whenever the input has columns.
                ret[segmentIdx] = idsList.ToArray();
            }

            return ret;
        }


        #endregion



        #region Dispose etc..




        /// <summary>
        /// run the overrided diposing method
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization stops Disposing from running a second time from the
            // finalizer.
            Disposing(true);
            GC.SuppressFinalize(this);
        }
        #endregion



        #region More Helper Functions

        /// <summary>
        /// add a column to a ColID array, the new column will be adeed in the given index
        /// </summary>
        /// <param name="inColsArray">the array to add the column to</param>
        /// <param name="inQuesIdx">the (1 based) question idx</param>
        /// <param name="inColIdx">the position to insert the new column at</param>
        public static void AddColIdx(int[][] inColsArray, int inQuesIdx, int inColIdx)
        {
            // Despite the parameter notes, inColIdx is appended at the end of the row, and
            // inQuesIdx is used directly as the array index. Row [4, 7] with value 9 becomes [4,
            // 7, 9]. The row is replaced by a new array, so the caller's jagged array shows the
            // change.
            int[] lColInfo = inColsArray[inQuesIdx];
            int[] lNewColInfo = new int[lColInfo.Length + 1];
            lColInfo.CopyTo(lNewColInfo, 0);
            lNewColInfo[lColInfo.Length] = inColIdx;
            inColsArray[inQuesIdx] = lNewColInfo;
        }

        #endregion

        /// <summary>
        /// Exports the result set
        /// </summary>
        /// <param name="outError"></param>
        /// <returns></returns>
        public bool Export(out bool outChildFailed)
        {
            // Convenience overloads that chain down to the full Export with no progress viewer and
            // no object result.
            string outErrors;
            return Export(out outChildFailed, out outErrors);
        }

        /// <summary>
        /// Exports the result set
        /// </summary>
        /// <param name="outError"></param>
        /// <returns></returns>
        public bool Export(out bool outChildFailed, out string outErrors)
        {
            return Export(null, out outChildFailed, out outErrors);
        }

        /// <summary>
        /// Exports the result set
        /// </summary>
        /// <param name="outError"></param>
        /// <returns></returns>
        public bool Export(IExportProgressViewer inProgressViewer, out bool outChildFailed, out string outErrors)
        {
            object outObject;
            return Export(inProgressViewer, false, out outObject, out outChildFailed, out outErrors);
        }

        /// <summary>
        /// Exports the result set
        /// </summary>
        /// <param name="outError"></param>
        /// <returns></returns>
        public bool Export(IExportProgressViewer inProgressViewer, bool inAsObject, out object outObject, out bool outChildFailed, out string outErrors)
        {
            bool lRet = false;
            outChildFailed = false;
            // The output path is read once, so the main export writes to the path set before the
            // call.
            string lFile = (string)mExportProps[kExportObjectKey];
            outErrors = null;
            outObject = null;
            bool lCanUseXml = true;

            // The shared service timeout is raised to 600000 ms (ten minutes) for the export and
            // restored in the finally block, even when the export throws.
            int nPreTimeout = WebServices.DBMain.Service.Timeout;
            WebServices.DBMain.Service.Timeout = 600000;

            // Survey is dereferenced here and in the finally block, so a survey must be set
            // through SetSurvey before calling Export.
            int nPreLanguage = Survey.CurrentLanguageID;

            try
            {
                if (ExportLangID != -1)
                {
                    Survey.CurrentLanguageID = ExportLangID;
                }

                // The XML path is tried first when the provider supports it. The result is written
                // to a temporary file, and the provider reads it together with the subject IDs and
                // the settings.
                if (Provider.SupportsXmlExport)
                {
                    try
                    {
                        lCanUseXml = true;
                        string lTempFile = Path.GetTempFileName();
                        lRet = GetExportAsXml(inProgressViewer, lTempFile, out mResultSubjectIDs, out outErrors) && 
                               Provider.ExportFromXml(inProgressViewer, Survey, lTempFile, mResultSubjectIDs, lFile, mExportProps);
                        // lCanUseXml stays true only if something before this point throws: then
                        // the exception is ignored and the DataSet path below runs. Once this
                        // point is reached, a false result means no fallback, and a later
                        // exception (in GetObject or File.Delete) is reported in outErrors.
                        lCanUseXml = false;

                        if (inAsObject && Provider.SupportsObject)
                        {
                            outObject = Provider.GetObject();
                        }

                        File.Delete(lTempFile);
                    }
                    catch (Exception except)
                    {
                        if (!lCanUseXml)
                        {
                            outErrors = except.ToString();
                        }
                    }
                }


                // A provider without XML support reaches this with lCanUseXml still true and
                // exports from a DataSet.
                if (!lRet)
                {
                    if (lCanUseXml)
                    {
                        DataSet lDataSet = GetDataSet(out outErrors);
                        lRet = Provider.Export(Survey, lDataSet, mResultSubjectIDs, lFile, mExportProps);
                    }
                }
            }
            catch (Exception e)
            {
                // The error text is set and the exception is rethrown; the finally block below
                // still restores the timeout and the language.
                outErrors = e.ToString();

                throw;
            }
            finally
            {
                WebServices.DBMain.Service.Timeout = nPreTimeout;

                Survey.CurrentLanguageID = nPreLanguage;
            }

            // Status and subject data updates run only after a successful main export.
            if (lRet)
            {
                MoveResults();
                UpdateSubjectData();
            }

            // Each child survey found in the parent's store is exported with the same provider
            // type, filtered to subjects whose parent is one of the subjects just exported.
            if (ExportChildren)
            {
                try
                {
                    outChildFailed = false;
                    WSStore lStore = (WSStore)mSurveyStore.Store;
                    Type lCurrentProv = Provider.GetType();

                    foreach (ChildSurvey lChild in mSurvey.ChildSurveys)
                    {
                        WSStoreSurvey lSurveyStore = (WSStoreSurvey)lStore.GetSurveyByID(lChild.ChildSurveyID);

                        // skip surveies that we could not find their survey
                        if (lSurveyStore != null)
                        {
                            IResultSearchFilter lFilter = lSurveyStore.CreateResultSearchFilter();
                            lFilter.ParentSubjectIDs = mResultSubjectIDs;

                            ExportInfo lChildInfo = new ExportInfo();
                            lChildInfo.Init(mProvidersDir, mCacheDir);
                            // The child gets the same directories as this object, so it can load
                            // the provider type and find cached settings.
                            lChildInfo.SetSurvey(lSurveyStore);

                            bool lbDefaultsLoaded = false;

                            if (ExportChildrenWithDefaults && mCache.IsCacheExist(lChild.ChildSurveyID))
                            {
                                try
                                {
                                    DataSet lSettings = mCache.LoadSettings(lChild.ChildSurveyID);
                                    // DeSerialize clears the child's mNewSettings first, so the
                                    // LoadProvider call below does not reset these cached
                                    // settings. Any exception leaves lbDefaultsLoaded false and
                                    // the child falls back to defaults.
                                    lChildInfo.DeSerialize(lSettings, false, out outErrors);
                                    lbDefaultsLoaded = true;
                                }
                                catch{}
                            }

                            if (!lbDefaultsLoaded)
                            {
                                // With no cached settings the child's settings are still new, so
                                // the LoadProvider call below runs Clear again, building the
                                // default columns and titles for the chosen provider.
                                lChildInfo.ReCreate();
                            }

                            lChildInfo.LoadProvider(lCurrentProv, out outErrors);
                            lChildInfo.SetOverrideFilter(lFilter);

                            // The child's output goes next to the parent's file, with the child
                            // survey's name added: "out.csv" with a child named "Kids" becomes
                            // "out_Kids.csv" in the same directory.
                            lChildInfo.ExportFile = Path.Combine(Path.GetDirectoryName(ExportFile), string.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(ExportFile), lSurveyStore.Name, Path.GetExtension(ExportFile)));

                            if (inProgressViewer != null)
                            {
                                inProgressViewer.Init(lChildInfo);
                            }

                            // Once a child fails, outChildFailed stays true for the rest of the
                            // loop; a later success does not reset it.
                            outChildFailed = (!lChildInfo.Export(inProgressViewer, out lCanUseXml, out outErrors)) ? true : outChildFailed;
                        }
                    }
                }
                catch (Exception lEx)
                {
                    outChildFailed = true;
                    outErrors = lEx.ToString();
                }
            }

            // Results are deleted only after the main export and every child export succeeded,
            // because the children select their subjects through the parent subject IDs.
            if (lRet && !outChildFailed)
            {
                DeleteResults();
            }

            if (inProgressViewer != null)
            {
                try
                {
                    // The viewer is told the run ended, whatever the result; an exception from it
                    // is ignored.
                    inProgressViewer.End();
                }
                catch { }
            }

            return lRet;
        }

        /// <summary>
        /// Picks a default title for an extra column. Providers whose name differs from the string
        /// compared here, and the case with no provider, get short codes. That named provider gets
        /// Hebrew titles when IsHebrew is set, and long English titles otherwise. Any title without
        /// a case keeps its enum name.
        /// </summary>
        private string GetColTitleDefaultText(eExtraColumnTitles inTitle)
        {
            string lRet = inTitle.ToString();

            if (!(Provider != null && Provider.ProviderName == "Microsoft Word Provider"))
            {
                switch (inTitle)
                {
                    // For example, ColTitleSubjectNum becomes "SbjNum" here, but "Subject ID" in
                    // the English set further down.
                    case eExtraColumnTitles.ColTitleSubjectNum:				lRet = "SbjNum"; break;
                    case eExtraColumnTitles.ColTitleFiltered:				lRet = "Filter"; break;
                    case eExtraColumnTitles.ColTitleDate:				lRet = "Date"; break;
                    case eExtraColumnTitles.ColTitleSurveyorName:			lRet = "Srvyr"; break;
                    case eExtraColumnTitles.ColTitleSubjectName:				lRet = "SbjNam"; break;
                    case eExtraColumnTitles.ColTitleUserUnique:               lRet = "UsrUnq"; break;
                    case eExtraColumnTitles.ColTitleDuration:			lRet = "Duration"; break;
                    case eExtraColumnTitles.ColTitleUpload:		        lRet = "Upload"; break;
                    case eExtraColumnTitles.ColTitleSubjectData:             lRet = "SubjData"; break;
                    case eExtraColumnTitles.ColTitleReviewTime:			lRet = "RvwTime"; break;
                    case eExtraColumnTitles.ColTitleReviewerComment:          lRet = "RvwComment"; break;
                    case eExtraColumnTitles.ColTitleSurveyorComment:     lRet = "SrvyrComment"; break;
                    case eExtraColumnTitles.ColTitleCompleted:			lRet = "Complete"; break;
                    case eExtraColumnTitles.ColTitleStopQuestion:				lRet = "StopQ"; break;
                    case eExtraColumnTitles.ColTitleSubjectMode:			lRet = "Test"; break;
                    case eExtraColumnTitles.ColTitleParentSubjectID:			lRet = "ParentID"; break;
                    case eExtraColumnTitles.ColTitleLatitude:			lRet = "Latitude"; break;
                    case eExtraColumnTitles.ColTitleLongitude:			lRet = "Longitude"; break;
                    case eExtraColumnTitles.ColTitleStatus:			    lRet = "Status"; break;
                    case eExtraColumnTitles.ColTitleOrigUTCMins:			    lRet = "UTCDiff"; break;
                    case eExtraColumnTitles.ColTitleQAScore:			    lRet = "QAScore"; break;
                    case eExtraColumnTitles.ColTitleFreeScenarioName:        lRet = "FrScName"; break;
                    case eExtraColumnTitles.ColTitleExtRefNum:             lRet = "ExReNum"; break;
                    case eExtraColumnTitles.ColTitleVisitStart:          lRet = "VStart"; break;
                    case eExtraColumnTitles.ColTitleVisitEnd:            lRet = "VEnd"; break;

                    case eExtraColumnTitles.ColTitleRunningIndex:        lRet = "RunningIndex"; break;
                    case eExtraColumnTitles.ColTitleSurveyDeviceIndex:  lRet = "SurveyDeviceIndex"; break;
                    case eExtraColumnTitles.ColTitleDeviceIndex:         lRet = "DeviceIndex"; break;
                    case eExtraColumnTitles.ColTitleTaskID:              lRet = "TaskID"; break;
                    case eExtraColumnTitles.ColTitleLocationID:               lRet = "LocID"; break;
                    case eExtraColumnTitles.ColTitleLocationName:             lRet = "LocName"; break;
                }
            }
            else if (IsHebrew)
            {
                switch (inTitle)
                {
                    case eExtraColumnTitles.ColTitleSubjectNum:				lRet = "מס' בקרה"; break;
                    case eExtraColumnTitles.ColTitleFiltered:				lRet = "שאלת סינון"; break;
                    case eExtraColumnTitles.ColTitleDate:				lRet = "תאריך מילוי"; break;
                    case eExtraColumnTitles.ColTitleSurveyorName:			lRet = "שם בקר"; break;
                    case eExtraColumnTitles.ColTitleSubjectName:				lRet = "שם נסקר"; break;
                    case eExtraColumnTitles.ColTitleUserUnique:               lRet = "קוד נסקר"; break;
                    case eExtraColumnTitles.ColTitleDuration:			lRet = "זמן ביצוע"; break;
                    case eExtraColumnTitles.ColTitleUpload:		        lRet = "שעת הגשה"; break;
                    case eExtraColumnTitles.ColTitleSubjectData:             lRet = "מספר פנימי"; break;
                    case eExtraColumnTitles.ColTitleReviewTime:			lRet = "תאריך בקרת איכות"; break;
                    case eExtraColumnTitles.ColTitleReviewerComment:          lRet = "הערת בקרת איכות"; break;
                    case eExtraColumnTitles.ColTitleSurveyorComment:     lRet = "הערת בקר"; break;
                    case eExtraColumnTitles.ColTitleCompleted:			lRet = "בקרה מלאה"; break;
                    case eExtraColumnTitles.ColTitleStopQuestion:				lRet = "שאלת עצירה"; break;
                    case eExtraColumnTitles.ColTitleSubjectMode:			lRet = "סטטוס בדיקה"; break;
                    case eExtraColumnTitles.ColTitleParentSubjectID:			lRet = "מס' בקרת הורה"; break;
                    case eExtraColumnTitles.ColTitleLatitude:			lRet = "קו רוחב"; break;
                    case eExtraColumnTitles.ColTitleLongitude:			lRet = "קו אורך"; break;
                    case eExtraColumnTitles.ColTitleStatus:			    lRet = "סטטוס"; break;
                    case eExtraColumnTitles.ColTitleOrigUTCMins:			    lRet = "הפרש שעות"; break;
                    case eExtraColumnTitles.ColTitleQAScore:			    lRet = "ציון בקרת איכות"; break;
                    case eExtraColumnTitles.ColTitleFreeScenarioName:        lRet = "שם תסריט"; break;
                    case eExtraColumnTitles.ColTitleExtRefNum:             lRet = "מספר חיצוני"; break;
                    case eExtraColumnTitles.ColTitleVisitStart:          lRet = "תחילת ביקור"; break;
                    case eExtraColumnTitles.ColTitleVisitEnd:            lRet = "סיום ביקור"; break;

                    case eExtraColumnTitles.ColTitleRunningIndex:        lRet = "מספר רץ"; break;
                    case eExtraColumnTitles.ColTitleSurveyDeviceIndex: lRet = "קוד סקר מכשיר"; break;
                    case eExtraColumnTitles.ColTitleDeviceIndex:         lRet = "קוד מכשיר"; break;
                    case eExtraColumnTitles.ColTitleTaskID:              lRet = "מספר משימה"; break;
                    case eExtraColumnTitles.ColTitleLocationID:               lRet = "קוד מיקום"; break;
                    case eExtraColumnTitles.ColTitleLocationName:             lRet = "שם מיקום"; break;
                }
            }
            else
            {
                switch (inTitle)
                {
                    case eExtraColumnTitles.ColTitleSubjectNum:				lRet = "Subject ID"; break;
                    case eExtraColumnTitles.ColTitleFiltered:				lRet = "Filter Question"; break;
                    case eExtraColumnTitles.ColTitleDate:				lRet = "Submit Time"; break;
                    case eExtraColumnTitles.ColTitleSurveyorName:			lRet = "Surveyor"; break;
                    case eExtraColumnTitles.ColTitleSubjectName:				lRet = "Subject Name"; break;
                    case eExtraColumnTitles.ColTitleUserUnique:				lRet = "Subject Unique"; break;
                    case eExtraColumnTitles.ColTitleDuration:			lRet = "Duration"; break;
                    case eExtraColumnTitles.ColTitleUpload:		        lRet = "Upload Time"; break;
                    case eExtraColumnTitles.ColTitleSubjectData:             lRet = "Subject Data"; break;
                    case eExtraColumnTitles.ColTitleReviewTime:			lRet = "Review Time"; break;
                    case eExtraColumnTitles.ColTitleReviewerComment:          lRet = "RvwComment"; break;
                    case eExtraColumnTitles.ColTitleSurveyorComment:     lRet = "Surveyor Comment"; break;
                    case eExtraColumnTitles.ColTitleCompleted:			lRet = "Complete"; break;
                    case eExtraColumnTitles.ColTitleStopQuestion:				lRet = "Stop Question"; break;
                    case eExtraColumnTitles.ColTitleSubjectMode:			lRet = "Test Mode"; break;
                    case eExtraColumnTitles.ColTitleParentSubjectID:			lRet = "ParentID"; break;
                    case eExtraColumnTitles.ColTitleLatitude:			lRet = "Latitude"; break;
                    case eExtraColumnTitles.ColTitleLongitude:			lRet = "Longitude"; break;
                    case eExtraColumnTitles.ColTitleStatus:			    lRet = "Status"; break;
                    case eExtraColumnTitles.ColTitleOrigUTCMins:			    lRet = "UTC Diff"; break;
                    case eExtraColumnTitles.ColTitleQAScore:			    lRet = "QA Score"; break;
                    case eExtraColumnTitles.ColTitleFreeScenarioName:        lRet = "Scenario Name"; break;
                    case eExtraColumnTitles.ColTitleExtRefNum:             lRet = "External Ref Number"; break;
                    case eExtraColumnTitles.ColTitleVisitStart:          lRet = "Visit Start"; break;
                    case eExtraColumnTitles.ColTitleVisitEnd:            lRet = "Visit End"; break;

                    case eExtraColumnTitles.ColTitleRunningIndex:        lRet = "Running Index"; break;
                    case eExtraColumnTitles.ColTitleSurveyDeviceIndex: lRet = "Survey Device Index"; break;
                    case eExtraColumnTitles.ColTitleDeviceIndex:         lRet = "Device Index"; break;
                    case eExtraColumnTitles.ColTitleTaskID:              lRet = "Task ID"; break;
                    case eExtraColumnTitles.ColTitleLocationID:               lRet = "Location ID"; break;
                    case eExtraColumnTitles.ColTitleLocationName:             lRet = "Location Name"; break;
                }
            }

            return lRet;
        }

        /// <summary>
        /// loads some defaults for the export properties if needed
        /// </summary>
        public void LoadPropsDefaults()
        {
            // The presence of the ColTitleSubjectNum key is the sign that titles already exist.
            // Only then is nothing added; otherwise the three extra-column flags below are added
            // as true and every title gets its default.
            if (!ExportProps.Contains(eExtraColumnTitles.ColTitleSubjectNum.ToString()))
            {
                ExportProps.Add(eExtraColumns.ReviewTime.ToString(),                     true);
                ExportProps.Add(eExtraColumns.ReviewerComment.ToString(),                     true);
                ExportProps.Add(eExtraColumns.SurveyorComment.ToString(),                true);

                SetColTitleDefaults();
            }
        }

        public void SetColTitleDefaults()
        {
			// Removing first makes each title overwrite any existing value, since Add would throw
			// on a key already present. The titles depend on the current provider and IsHebrew, so
			// running this again after either changes refreshes them.
			foreach (eExtraColumnTitles title in Enum.GetValues(typeof(eExtraColumnTitles)))
			{
				ExportProps.Remove(title.ToString());
				ExportProps.Add(title.ToString(),   GetColTitleDefaultText(title));
			}
        }

		public string GetExtraColTitle(eExtraColumnTitles inColumnTitle)
		{
			// A missing key and a stored null both give null; any other value is returned as its
			// text.
			object lRet = ExportProps[inColumnTitle.ToString()];

			if (lRet == null)
			{
				return null;
			}
			else
			{
				return lRet.ToString();
			}
		}

        /// <summary>
        /// Builds the default column list in this order: extra columns, the survey's non-QA scores,
        /// then each exportable question. It returns one ID per column from GetArrays.
        /// </summary>
        public int[] LoadDefualtCols(Survey inSurvey)
        {
            Score[]	lScores = inSurvey.Scores.GetNonQAScores();

            // Location columns are offered only when the survey has a location store ID greater
            // than 0.
            bool lbHasLoactions = (inSurvey.LocationStoreID > 0);

            List<ColInfo> lAllColumns = new List<ColInfo>(inSurvey.Questions.Count + lScores.Length + kNumOfExtraCols);


            // add the extra cols
            bool lCompareMode = Provider != null ? Provider.ProviderName == "Microsoft Word Provider" || Provider.ProviderName == "Quantum Provider" : false;

            foreach (eExtraColumns lCol in Enum.GetValues(typeof(eExtraColumns)))
            {
                if (lCompareMode)
                {
                    if (lCol != eExtraColumns.Last &&
                        lCol != eExtraColumns.Filtered &&
                        lCol != eExtraColumns.SubjectName &&
                        lCol != eExtraColumns.UserUnique &&
                        lCol != eExtraColumns.SubjectData &&
                        lCol != eExtraColumns.ReviewTime &&
                        lCol != eExtraColumns.ReviewerComment &&
                        lCol != eExtraColumns.SurveyorComment &&
                        lCol != eExtraColumns.Completed &&
                        lCol != eExtraColumns.StopQuestion &&
                        lCol != eExtraColumns.SubjectMode &&
                        lCol != eExtraColumns.ParentSubjectID &&
                        lCol != eExtraColumns.Latitude &&
                        lCol != eExtraColumns.Longitude &&
                        lCol != eExtraColumns.Status &&
                        lCol != eExtraColumns.OrigUTCMins &&
                        lCol != eExtraColumns.QAScore &&
                        lCol != eExtraColumns.FreeScenarioName &&
                        lCol != eExtraColumns.ExtRefNum &&
                        lCol != eExtraColumns.VisitStart &&
                        lCol != eExtraColumns.VisitEnd &&
                        lCol != eExtraColumns.RunningIndex &&
                        lCol != eExtraColumns.SurveyDeviceIndex &&
                        lCol != eExtraColumns.DeviceIndex &&
                        lCol != eExtraColumns.TaskID &&
                        (lCol != eExtraColumns.LocationID || lbHasLoactions) &&			//remove location fields if no location store
                        (lCol != eExtraColumns.LocationName || lbHasLoactions))			//remove location fields if no location store
                    {
                        lAllColumns.Add(new ColInfo(lCol));
                    }
                }
                else
                {
                    // For other providers, every extra column is offered except the end marker,
                    // the four index and task columns, and the location columns when there is no
                    // location store.
                    if (lCol != eExtraColumns.Last &&
                        lCol != eExtraColumns.RunningIndex &&
                        lCol != eExtraColumns.SurveyDeviceIndex &&
                        lCol != eExtraColumns.DeviceIndex &&
                        lCol != eExtraColumns.TaskID &&
                        (lCol != eExtraColumns.LocationID || lbHasLoactions) &&			//remove location fields if no location store
                        (lCol != eExtraColumns.LocationName || lbHasLoactions))			//remove location fields if no location store
                    {
                        lAllColumns.Add(new ColInfo(lCol));
                    }
                }
            }


            // add the scores
            for (int i = 0; i < lScores.Length; i++)
            {
                // Score columns get ids starting at kNumOfExtraCols, so the second score gets
                // kNumOfExtraCols + 1. Their title reads "Score: [name]".
                ColInfo lCol = new ColInfo(kNumOfExtraCols + i, lScores[i].Name, string.Format("Score: [{0}]", lScores[i].Name));
                lAllColumns.Add(lCol);
            }


            // add the questions' columns
            foreach (Question lQues in inSurvey.Questions)
            {
                if (lQues.IsExportable)
                {
                    lAllColumns.Add(new ColInfo(lQues));
                }
            }

            return GetArrays(lAllColumns)[1];
        }

        /// <summary>
        /// load various informatin from the survey store and create the defaults for that survey
        /// </summary>
        public  void LoadAllLocationProps()
        {
            // Collects every distinct field pair over all location stores of the survey; distinct
            // means by the pair type's Contains and Equals. The result replaces
            // LocationFieldPairs, which makes the next export fetch location stores. When the
            // stores are null, the current pairs stay.
            LocationStore[] lStores = EmptyLocationStores;

            if (lStores != null)
            {
                List<LocationFieldPair> lCols = new List<LocationFieldPair>();

                foreach (LocationStore lStore in lStores)
                {
                    foreach (SubjStoreFieldPair lFieldPair in lStore.FieldPairs)
                    {
                        // Location stores expose their pairs as SubjStoreFieldPair, so each is
                        // cast to LocationFieldPair before it is stored.
                        LocationFieldPair lPair = (LocationFieldPair)lFieldPair;

                        if (!lCols.Contains(lPair))
                        {
                            lCols.Add(lPair);
                        }
                    }
                }

                this.LocationFieldPairs = lCols.ToArray();
            }
        }

        /// <summary>
        /// load various informatin from the survey store and create the defaults for that survey
        /// </summary>
        public void LoadAllSubjectStoreProps()
        {
            // The same union for subject stores. The result replaces SubjStoreFieldPairs, so the
            // next export fetches the stores behind each subject.
            ResultsSubjStore[] lStores = EmptyResultsSubjStores;

            if (lStores != null)
            {
                List<SubjStoreFieldPair> lCols = new List<SubjStoreFieldPair>();

                foreach (ResultsSubjStore lStore in lStores)
                {
                    foreach (SubjStoreFieldPair lPair in lStore.FieldPairs)
                    {
                        if (!lCols.Contains(lPair))
                        {
                            lCols.Add(lPair);
                        }
                    }
                }

                this.SubjStoreFieldPairs = lCols.ToArray();
            }
        }
    }
}
