/*
 * Stores one survey as a single file in a folder on disk: either a DataSet serialized to XML with
 * its schema, or a compiled assembly that starts with the bytes MZ. The constructors cover a
 * brand-new survey, wrapping an existing index row, and importing a compiled survey from a temp
 * file or a byte array. Every change that alters what the folder lists is pushed back through the
 * parent FSStoreFolder's UpdateIndex. Content is loaded lazily through LoadContent behind the
 * mLoaded flag. Compiled surveys are read by copying the file to a numbered .tmp file in the
 * folder and loading that copy as an assembly.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Text;
using System.Reflection;
using System.Globalization;

using SurveyToGo.Logic;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.Storing.FileSystem
{
	public class FSStoreSurvey : ISurveyStoreSurvey
	{
		
		protected const string mFILE_EXTENTION = ".srv";
		/// <summary>
		/// Appended to the .srv name of a soft-deleted survey, giving names like
		/// "&lt;guid&gt;.srv.old".
		/// </summary>
		protected const string kDelExtention = ".old";
		protected const string kUseLogicFileSuffix = "_Logic.dll";

		/// <summary>
		/// CommitToFile sets this as the DataSet locale, so the XML written does not depend on the
		/// culture of the machine writing it.
		/// </summary>
		protected CultureInfo mCultureInfo = CultureInfo.CreateSpecificCulture("en-US");

		protected string mPath = null;
		protected string mFileName = null;
		protected string mFullPath = null;
		/// <summary>
		/// Holds the uncompiled survey content; LoadContent, UpdateData and the Data setter replace
		/// it wholesale rather than editing it in place.
		/// </summary>
		protected DataSet mData = new DataSet("Survey");
		protected SurveyInfoRow mQuickInfo = null;
		protected FSStoreFolder mParent = null;
		/// <summary>
		/// mCreated means the file exists on disk as far as this object knows; mLoaded means the
		/// content is in memory, in mData or mSurvey.
		/// </summary>
		protected bool mCreated = false, mLoaded = false;
		protected Survey mSurvey = null;
		protected bool mSurveyFullyLoaded = false;
		protected byte[] mCompiledSurveyBytes = null;

		//Cached Results , more info is in the result object.
		protected ISurveyStoreResult mCachedResults = null;
		/// <summary>
		/// Temp assembly paths cached by GetTempAssemblyFile, one for the user-logic kind and one
		/// for the survey kind, so each object reserves each kind at most once.
		/// </summary>
		protected string mTempULPath = null;
		protected string mTempPath = null;


		/// <summary>
		/// Gives a fresh Guid but writes no file; mCreated stays false, so the first SaveContent
		/// creates the file and registers it with the parent.
		/// </summary>
		public FSStoreSurvey(string inName, FSStoreFolder inParent)
		{
			mPath = inParent.FullPath;
			mParent = inParent;
			mQuickInfo = new SurveyInfoRow();
			mQuickInfo.ID = Guid.NewGuid();
			mFileName = FSStoreSurvey.GetFileName(mQuickInfo.ID);
			mFullPath = Path.Combine(mPath, mFileName);
			mQuickInfo.mName = inName;
		}
		
		/// <summary>
		/// A survey already flagged Deleted in the index lives under its .old name, so the suffix
		/// is added to find it.
		/// </summary>
		public FSStoreSurvey(SurveyInfoRow inQuickInfo, FSStoreFolder inParent)
		{
			mQuickInfo = inQuickInfo;
			mPath = inParent.FullPath;
			mParent = inParent;
			mFileName = FSStoreSurvey.GetFileName(inQuickInfo.ID);
			if( mQuickInfo.Deleted )
			{
				mFileName += kDelExtention;
			}
			mFullPath = Path.Combine(mPath, mFileName);
			mCreated = true;
		}

		public FSStoreSurvey(Guid inID, FSStoreFolder inParent)
		{
			mPath = inParent.FullPath;
			mParent = inParent;
			mQuickInfo = new SurveyInfoRow();
			mQuickInfo.ID = inID;
			mFileName = FSStoreSurvey.GetFileName(mQuickInfo.ID);
			if( mQuickInfo.Deleted )
			{
				mFileName += kDelExtention;
			}
			mFullPath = Path.Combine(mPath, mFileName);
			// IsDLL opens the file, so this constructor throws if no .srv file exists for the
			// given ID.
			mQuickInfo.mCompiled = IsDLL();
			mCreated = true;
		}

		/// <summary>
		/// Serializes the survey into mData, creates an empty file and adds it to the parent's
		/// index without saving the index file, then writes the XML.
		/// </summary>
		public FSStoreSurvey(Survey inSurvey, FSStoreFolder inParent)
		{
			mQuickInfo = inSurvey.NewSurveyInfoRow();
			mPath = inParent.FullPath;
			mParent = inParent;
			mFileName = FSStoreSurvey.GetFileName(mQuickInfo.ID);
			if( mQuickInfo.Deleted )
			{
				mFileName += kDelExtention;
			}
			mFullPath = Path.Combine(mPath, mFileName);
			Surveys surveys = new Surveys();
			surveys.Add(inSurvey);
			surveys.SaveToDataSet(ref mData);
			Create(false);
			CommitToFile();
		}

		public FSStoreSurvey(Guid inSurveyID, string inSurveyTempFile, FSStoreFolder inParent)
		{
			mPath = inParent.FullPath;
			mParent = inParent;
			mQuickInfo = new SurveyInfoRow();
			mQuickInfo.ID = inSurveyID;
			mFileName = FSStoreSurvey.GetFileName(inSurveyID);
			mFullPath = Path.Combine(mPath, mFileName);
			// Creates the target without touching the parent's index, then replaces the empty file
			// with the moved temp file; the index is updated only after the assembly has loaded.
			Create(false, false);
            File.Delete(mFullPath);
            File.Move(inSurveyTempFile, mFullPath);			

			string surveyAssemblyPath;

			try
			{
				surveyAssemblyPath = this.GetTempAssemblyFile(false);
				Assembly asm = Assembly.LoadFrom(surveyAssemblyPath);
				ISurveyData t = (ISurveyData) asm.CreateInstance("SurveyToGo.Logic.Generated.SurveyData");
				mSurvey = t.Load(false);
			}
				//Throws when loading survey of wrong version
			catch(InvalidProgramException ex)
			{
				ex.ToString();
				this.Delete(true, true);
				throw;
			}
			catch(Exception ex)
			{
				throw new Exception("Could not load survey.\n" + ex.ToString());
			}

            // The quick info is rebuilt from the survey inside the assembly, so name, version and
            // the rest come from the compiled content.
            mQuickInfo = mSurvey.NewSurveyInfoRow();
            mQuickInfo.mCompiled = true;
			mSurvey = null; //De-reference the object so the compiled ordr doesnt intervire with the update object.
            mParent.UpdateIndex(this, false);
		}

		/// <summary>
		/// Same flow as the temp-file import, except the bytes are written straight to the .srv
		/// path through CommitToFile.
		/// </summary>
		public FSStoreSurvey(Guid inSurveyID, byte[] inCompiledSurveyBytes, FSStoreFolder inParent)
		{
			mPath = inParent.FullPath;
			mParent = inParent;
			mQuickInfo = new SurveyInfoRow();
			mQuickInfo.ID = inSurveyID;
			mFileName = FSStoreSurvey.GetFileName(inSurveyID);
			mFullPath = Path.Combine(mPath, mFileName);
			Create(false, false);
			CommitToFile(inCompiledSurveyBytes);

			try
			{
				Assembly asm = Assembly.LoadFrom(this.GetTempAssemblyFile(false));
				ISurveyData t = (ISurveyData) asm.CreateInstance("SurveyToGo.Logic.Generated.SurveyData");
				mSurvey = t.Load(false);
			}
				//Throws when loading survey of wrong version
			catch(InvalidProgramException ex)
			{
				ex.ToString();
				this.Delete(true, true);
				throw;
			}
			catch(Exception ex)
			{
				throw new Exception("Could not load survey.\n" + ex.ToString());
			}

			mQuickInfo = mSurvey.NewSurveyInfoRow();
			mQuickInfo.mCompiled = true;
			mSurvey = null; //De-reference the object so the compiled ordr doesnt intervire with the update object.
			mParent.UpdateIndex(this, false);
		}

        public string OrgID
        {
            get
            {
                return string.Empty;
            }
        }

		/// <summary>
		/// Uses a partial load for compiled surveys; uncompiled ones are parsed from mData. The
		/// results count comes from a fresh Result object, so it reflects what is on disk now.
		/// </summary>
		public SurveyInfoRow GenerateIndexRow()
		{
			this.LoadContent(false);

			Survey svy;
			if (!this.Compiled)
			{
				Surveys list = new Surveys();
				list.LoadFromDataSet(mData);
				svy = list[0];
			}
			else
			{
				svy = mSurvey;
			}

			SurveyInfoRow qi = new SurveyInfoRow(svy);
			qi.mResultsCount = this.Result.RealCount;
			qi.mCompiled = this.Compiled;
			return qi;
		}

		public FSStoreFolder Parent
		{
			get
			{
				return mParent;
			}
			// Only recomputes paths; the file itself is not moved.
			set
			{
				mParent = value;
				mPath = Parent.FullPath;
				mFullPath = Path.Combine(mPath, mFileName);
			}
		}

		public static string GetFileName(System.Guid inID)
		{
			return inID.ToString() + mFILE_EXTENTION;
		}
		public static string GetUserLogicFileName(System.Guid inID)
		{
			return inID.ToString() + kUseLogicFileSuffix;
		}
		/// <summary>
		/// Only one extension is stripped, so "&lt;guid&gt;.srv" parses, while
		/// "&lt;guid&gt;.srv.old" leaves "&lt;guid&gt;.srv", which is not a valid Guid and ends in
		/// the thrown exception.
		/// </summary>
		public static System.Guid GetIdByFileName(string inFileName)
		{
			try
			{
				return new Guid(Path.GetFileNameWithoutExtension(inFileName));
			}
			catch
			{
				throw new Exception("Lorbenix - Illegal file name or file not found");
			}
		}
		
		public static string Extention
		{
			get
			{
				return mFILE_EXTENTION;
			}
		}

		public static string OldExtention
		{
			get
			{
				return kDelExtention;
			}
		}

		public string FullPath
		{
			get
			{
				return mFullPath;
			}
		}

		public string FileName
		{
			get
			{
				return mFileName;
			}
		}


		public SurveyInfoRow QuickInfo
		{
			get
			{
				return mQuickInfo;
			}
			set
			{
				mQuickInfo = value;
			}
		}

		public string Name
		{
			get
			{
				return mQuickInfo.mName;
			}
			// Content is loaded first so that a later SaveContent writes the full data, not an
			// empty set.
			set
			{
				if(!mLoaded)
				{
					this.LoadContent();
				}
				mQuickInfo.mName = value;
			}
		}
		public string Description
		{
			get
			{
				return mQuickInfo.mDescription;
			}
		}

		public int Version
		{
			get
			{
				return mQuickInfo.Version;
			}
		}
		public bool Compiled
		{
			get
			{
				return mQuickInfo.mCompiled;
			}
		}

		public bool Deployed
		{
			get
			{ 
				return SurveyMode == eSurveyMode.Test || SurveyMode == eSurveyMode.Production;
			}
		}

		public bool Deleted
		{
			get
			{
				return mQuickInfo.Deleted;
			}
		}

		public eSurveyMode SurveyMode
		{
			get
			{
				return mQuickInfo.SurveyMode;
			}
		}

		public int SubjectsCount
		{
			get
			{
				return mQuickInfo.mResultsCount;
			}
			// Each change to the count triggers a parent index update.
			set
			{
				mQuickInfo.mResultsCount = value;
				mParent.UpdateIndex(null);
			}
		}
		public Guid ID
		{
			get
			{
				return mQuickInfo.ID;
			}
		}

		/// <summary>
		/// For a compiled survey, the first read rebuilds mData from the survey loaded from the
		/// assembly; the setter writes to disk straight away through SaveContent.
		/// </summary>
		public DataSet Data
		{
			get
			{
				if(!mLoaded)
				{
					this.LoadContent();
					if(this.Compiled)
					{
						mData = new DataSet("Survey");
						Surveys list = new Surveys();
						list.Add(mSurvey);
						list.SaveToDataSet(ref mData);
					}
				}
				return mData;
			}
			set
			{
				mData = value;
				SaveContent();
			}
		}

		/// <summary>
		/// Builds a new FSStoreResult on every call over a folder named after the file minus its
		/// last extension: "&lt;guid&gt;.srv" gives "&lt;guid&gt;", a deleted
		/// "&lt;guid&gt;.srv.old" gives "&lt;guid&gt;.srv". The result also replaces the cached
		/// one.
		/// </summary>
		public ISurveyStoreResult Result
		{
			get
			{
				string addFolder = Path.ChangeExtension(mFileName, null);
				return mCachedResults = new FSStoreResult(this, mPath, addFolder);
			}
		}

		/// <summary>
		/// Builds a result only on first use; later calls reuse it until Result is read again.
		/// </summary>
		public ISurveyStoreResult CachedResult
		{
			get
			{
				if (mCachedResults == null)
				{
					mCachedResults = Result;
				}
				return mCachedResults;
			}
		}

		public void Delete(bool inPermanently)
		{
			Delete(inPermanently, true);
		}

		/// <summary>
		/// A permanent delete removes results, the survey file and any user logic file, then drops
		/// this object from the parent; the index is saved only if inUpdateIndex is true.
		/// </summary>
		public void Delete(bool inPermanently, bool inUpdateIndex)
		{
			if ( inPermanently )
			{
				if (mQuickInfo != null)
				{
					Result.Delete(inPermanently);
				}
				File.Delete(mFullPath);
				string userLogic = Path.Combine(mPath, this.UserLogicFileName);
				if (File.Exists(userLogic))
				{
					File.Delete(userLogic);
				}

				mCreated = false;
				mParent.RemoveSurvey(this, inUpdateIndex);
			}
			else
			{
				this.Delete();
			}
		}


		/// <summary>
		/// A soft delete: the Deleted flag is stored in the XML through SaveContent, or only in the
		/// index for compiled surveys, then the file is renamed to .old, replacing any existing
		/// file with that name.
		/// </summary>
		public void Delete()
		{
			if(!mLoaded)
			{
				this.LoadContent();
			}
			mQuickInfo.Deleted = true;
			if(!this.Compiled)
			{
				this.SaveContent();
			}
			else
			{
				mParent.UpdateIndex(null);
			}
			string name = this.FileName + kDelExtention;
			string dest = Path.Combine(mPath, name);
			File.Delete(dest);
			File.Move(mFullPath, dest);
			mFileName = name;
			mFullPath = dest;
		}

		public void Restore()
		{
			if(!mLoaded)
			{
				this.LoadContent();
			}
			mQuickInfo.Deleted = false;
			if(!this.Compiled)
			{
				this.SaveContent();
			}
			else
			{
				mParent.UpdateIndex(null);
			}
			// Removes the last characters, as many as the .old suffix has, so the current name
			// must end with that suffix.
			string name = mFileName.Remove(mFileName.Length - kDelExtention.Length, kDelExtention.Length);
			string dest = Path.Combine(mPath, name);
			File.Move(mFullPath, dest);
			mFileName = name;
			mFullPath = dest;
		}

		public void Seal(bool inSeal)
		{
			throw new NotImplementedException();
		}

		public ISurveyStoreItem Move(int inFolderID)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The file and any results are moved first. The destination folder then indexes a new
		/// entry built from the same quick info, and the permanent delete at the old location
		/// removes this object from the old parent before the paths are switched to the new one.
		/// </summary>
		public ISurveyStoreItem Move(ISurveyStoreFolder inDestFolder)
		{
			string destFolderPath = ((FSStoreFolder)inDestFolder).FullPath;
			string destFile = Path.Combine(destFolderPath, mFileName);
			File.Move(mFullPath, destFile);

			if(mQuickInfo.mResultsCount != 0)
			{
				((FSStoreResult)Result).Move(destFolderPath);
			}

			ISurveyStoreSurvey ss = inDestFolder.CreateNewSurvey(mQuickInfo);
			this.Delete(true);
			mParent = (FSStoreFolder) inDestFolder;
			mPath = mParent.FullPath;
			mFullPath = destFile;
			return this;
		}
		
		protected void Create(bool inSaveIndexFile)
		{
			Create(inSaveIndexFile, true);
		}

		/// <summary>
		/// File.Create truncates an existing file, so calling this on a survey that already has
		/// content empties it.
		/// </summary>
		protected void Create(bool inSaveIndexFile, bool inUpdateParent)
		{
			try
			{
				File.Create(mFullPath).Close();
				mLoaded = true;
				mCreated = true;
				if (inUpdateParent)
					mParent.UpdateIndex(this, inSaveIndexFile);
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		public ISurveyStoreSurvey CreateCopyIn(string inCopyName, ISurveyStoreFolder inNewPlace)
		{
			FSStoreSurvey newSurvey = (FSStoreSurvey) inNewPlace.CreateNewSurvey(inCopyName);
			if (newSurvey != null)
			{
				newSurvey.Data = Data;
			}
			return newSurvey;
		}
		
		/// <summary>
		/// mLoaded is reset only when mSurvey is set; an uncompiled survey loaded only into mData
		/// stays marked as loaded.
		/// </summary>
		public void Unload()
		{
			try
			{
				if(mSurvey != null)
				{
					mSurvey = null;
					mLoaded = false;
				}
			}
			catch{}
		}

		protected void LoadContent()
		{
			LoadContent(true);
		}

		/// <summary>
		/// inFullLoad is passed to the generated loader and remembered in mSurveyFullyLoaded. The
		/// XML reader has no resolver, so external references in the file are not fetched.
		/// </summary>
		protected void LoadContent(bool inFullLoad)
		{
			try
			{
				if(Compiled)
				{
					Assembly asm = Assembly.LoadFrom(this.GetTempAssemblyFile(false));
					ISurveyData t = (ISurveyData) asm.CreateInstance("SurveyToGo.Logic.Generated.SurveyData");
					mSurvey = t.Load(inFullLoad);
					mSurveyFullyLoaded = inFullLoad;
				}
				else
				{
					mData = new DataSet("Survey");
					XmlTextReader t = new XmlTextReader(mFullPath);
					t.XmlResolver = null;
					mData.ReadXml(t, XmlReadMode.Auto);
					t.Close();
				}
				mLoaded = true;
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Reads only the first two bytes; a file shorter than that leaves zeros, which fail the
		/// check.
		/// </summary>
		protected bool IsDLL()
		{
			FileStream fs = new FileStream(this.FullPath, FileMode.Open, FileAccess.Read, FileShare.Read);
			byte[] magicBytes = new byte[2];
			fs.Read(magicBytes, 0, 2);
			fs.Close();

			//Test whether we have 'M' and 'Z' (0x4D, 0x5A) at the start, which indicates Windows .EXE or .DLL format
			return ( magicBytes[0] == 'M' && magicBytes[1] == 'Z');
		}

		/// <summary>
		/// Picks the first free "n.tmp" after the parent's LastTempFileIdx. For example, if the
		/// index is 4 and 5.tmp exists, it takes 6.tmp and sets the index to 6. Only the survey
		/// kind copies the .srv file there; the user-logic kind just reserves the name.
		/// </summary>
		public string GetTempAssemblyFile(bool inUserLogic)
		{
			string targetFilePath = null;

			if(inUserLogic && mTempULPath != null)
			{
				targetFilePath = mTempULPath;
			}
			else if(!inUserLogic && mTempPath != null)
			{
				targetFilePath = mTempPath;
			}
			else
			{
				targetFilePath = mPath;

				int n;
				for (n = mParent.LastTempFileIdx + 1 ; ; ++n)
				{
					targetFilePath = String.Format("{0}\\{1}.{2}", mPath, n, "tmp");				
					if (File.Exists(targetFilePath) == false) 
					{
						break;
					}
				}

				if (!inUserLogic)
				{
					File.Copy(mFullPath , targetFilePath);					
				}

				mParent.LastTempFileIdx = n;

				if (!inUserLogic)
				{
					mTempPath = targetFilePath;
				}
				else
				{
					mTempULPath = targetFilePath;					
				}
			}
			return targetFilePath;
		}

		/// <summary>
		/// Order matters: the file must exist before UpdateData refreshes the index, and the data
		/// is normalized before it is written.
		/// </summary>
		protected void SaveContent()
		{
			if(!mCreated)
			{
				this.Create(true);
			}

			UpdateData();
			
			CommitToFile();

			mLoaded = true;
		}

		protected void CommitToFile()
		{
			CommitToFile(null);
		}

		/// <summary>
		/// Bytes overwrite the file as-is. Otherwise the DataSet is written as indented UTF-16 XML
		/// with its schema, and the underlying stream is disposed even when writing fails.
		/// </summary>
		protected void CommitToFile(byte[] inCompiledSurveyBytes)
		{
			if(inCompiledSurveyBytes != null)
			{
				FileStream fs = new FileStream(mFullPath, FileMode.Create, FileAccess.Write, FileShare.None);
				fs.Write(inCompiledSurveyBytes, 0, inCompiledSurveyBytes.Length);
				fs.Close();
			}
			else
			{
				mData.Locale = mCultureInfo;
				XmlTextWriter t = new XmlTextWriter(mFullPath, Encoding.Unicode);
				Stream baseStream = t.BaseStream;
				try
				{
					t.Formatting = System.Xml.Formatting.Indented;
					mData.WriteXml(t, XmlWriteMode.WriteSchema);
					t.Close();
				}
				catch(Exception exc)
				{
					try
					{
						t.Close();
					}
					catch{}
					throw exc;
				}
				finally
				{
					if(baseStream != null)
						((IDisposable) baseStream).Dispose();
				}
			}
		}

		/// <summary>
		/// Round-trips mData through Surveys, stamping the ID and Deleted flag from the quick info
		/// so the file agrees with the index. The description is copied back into the quick info
		/// before the index update.
		/// </summary>
		protected void UpdateData()
		{
			Surveys list = new Surveys();
			list.LoadFromDataSet(mData, true);
			if(list[0] != null)
			{
				list[0].ID = mQuickInfo.ID;
				list[0].Deleted = mQuickInfo.Deleted;
				mData = new DataSet("Surveys");
				list.SaveToDataSet(ref mData);
				mQuickInfo.mDescription = list[0].mDescription;
				mParent.UpdateIndex(null);
			}
		}

		public bool NoUserLogic
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		/// <summary>
		/// Points mFullPath at the target only while SaveContent runs, then restores it. It may
		/// first create and load this survey's own file.
		/// </summary>
		public void SaveToFile(string inFullPath)
		{
			bool wasAlreadyCreated = this.mCreated;
			if(!wasAlreadyCreated)
			{
				this.Create(true);
			}

			bool wasAlreadyLoaded = this.mLoaded;
			if(!wasAlreadyLoaded)
			{
				this.LoadContent();
			}

			File.Create(inFullPath).Close();
			string oldLocation = this.mFullPath;
			this.mFullPath = inFullPath;
			this.SaveContent();
			this.mFullPath = oldLocation;
		}

		public string UserLogicFileName
		{
			get
			{
				return GetUserLogicFileName(ID);
			}
		}

		/// <summary>
		/// The uncompiled path goes through Data to parse the file, and it marks the survey loaded
		/// even if no survey was found, leaving mSurvey null. The setter stores through Data, so
		/// the file is rewritten at once.
		/// </summary>
		public Survey SurveyData
		{
			get
			{
				if (!mLoaded)
				{
					if (Compiled)
					{
						LoadContent();
					}
					else 
					{
						Surveys surs = new Surveys();
						surs.LoadFromDataSet(this.Data);
						if (surs.Count > 0)
						{
							mSurvey = surs[0];
						}
						mLoaded = true;
					}
				}
				return mSurvey;
			}
			set
			{
				DataSet ds = new DataSet("Survey");
				Surveys surs = new Surveys();
				surs.Add(value);
				surs.SaveToDataSet(ref ds);
				this.Data = ds;
				mSurvey = value;
			}
		}

		/// <summary>
		/// The store root is taken to be the directory that contains this survey's folder.
		/// </summary>
		public ISurveyStore Store
		{
			get
			{
				return new FSStore(Path.GetDirectoryName(mPath));
			}
		}

		public ISurveyStoreFolder ParentFolder
		{
			get
			{
				return mParent;
			}
		}

		public decimal SelectedInstanceID
		{
			get
			{
				return -1;
			}
			set
			{
			}
		}

		public string ClientData
		{
			get
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Instances, result filters and survey modes have no backing in this file-system store;
		/// these members return null, false or fixed values.
		/// </summary>
		public ISurveyStoreInstance CreateNewInstance(InstanceHeader inHeader)
		{
			return null;
		}

		ISurveyStoreInstance ISurveyStoreSurvey.CreateNewInstance(string inName)
		{
			return null;
		}

		public IResultSearchFilter CreateResultSearchFilter()
		{
			return null;
		}

		public ISurveyStoreResult GetFilterResults(IResultSearchFilter inFilter, bool inOnlyHeaders)
		{
			return null;
		}

		public bool SetSurveyMode(eSurveyMode inSurveyMode)
		{
			return false;
		}

		public ISurveyStoreInstance[] Instances
		{
			get
			{
				return null;
			}
		}

		public ISurveyStoreInstance GetInstanceByID(decimal inInstanceID)
		{
			return null;
		}

		public ISurveyStoreInstance GetInstance()
		{
			return null;
		}

		public eExternalSystems ExternalSystem
		{
			get
			{
				return eExternalSystems.None;
			}
		}

		public eFolderItemType FolderItemType
		{
			get
			{
				return eFolderItemType.None;
            }
        }


        /// <summary>
        /// Any read of this property throws.
        /// </summary>
        public int ExternalType
        {
            get
            {
                throw new Exception("Not Supported!");

            }
        }
    }
}
