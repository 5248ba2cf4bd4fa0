/*
 * Keeps one survey's results as an XML-serialized DataSet in a ".sbj" file in a given directory.
 * The file is read lazily on first use and rewritten, with its schema, whenever Data is assigned.
 * mCreated tracks whether the file exists and mLoaded whether mData holds its contents. AddResults
 * merges another result set by matching surveyors on name without regard to case. It renumbers
 * incoming subjects after the survey's subject count, then saves and updates that count. Delete
 * and Restore flip every subject's deleted flag, while Delete(true) removes the file.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Globalization;

using SurveyToGo.Logic;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.Storing;

namespace SurveyToGo.Storing.FileSystem
{
	public class FSStoreResult : ISurveyStoreResult
	{
		protected const	string					kFILE_EXTENTION	=	".sbj";

		protected		System.Globalization.CultureInfo	mCultureInfo	=	CultureInfo.CreateSpecificCulture("en-US");
		protected		DataSet								mData			=	new DataSet("Result");
		protected		string								mFullPath		=	null;
		protected		string								mFileName		=	null;
		protected		FSStoreSurvey						mSurvey			=	null;
		protected		bool								mLoaded			=	false;
		protected		bool								mCreated		=	false;

		#region Construction

		/// <summary>
		/// The file is not read here; for example, inPath "data" with inFileName "abc" gives
		/// "data/abc.sbj". mCreated starts true only if that file already exists.
		/// </summary>
		public FSStoreResult(FSStoreSurvey inSurvey, string inPath, string inFileName)
		{
			mFileName					=	inFileName + kFILE_EXTENTION; 
			mFullPath					=	System.IO.Path.Combine(inPath, mFileName);
			mSurvey						=	inSurvey;

			if (File.Exists(mFullPath))
			{
				mCreated				=	true;
			}
		}

		#endregion

		#region Self implementation

		/// <summary>
		/// Uses the Guid's default hyphenated form followed by the extension.
		/// </summary>
		public static string GetFileName(Guid	inID)
		{
			return inID.ToString() + kFILE_EXTENTION;
		}

		public static string Extention
		{
			get
			{
				return kFILE_EXTENTION;
			}
		}

		public int Count
		{
			get
			{
				// Comes from the survey's cached information, not from the file; RealCount reads
				// the file instead.
				return mSurvey.QuickInfo.mResultsCount;
			}
		}
		
		/// <summary>
		/// Returns 0 when the file is absent, and unlike Data it does not create the file.
		/// </summary>
		public int RealCount
		{
			get
			{
				int res =	0;

				// if file not exist this result is empty
				if (File.Exists(mFullPath))
				{
					// Only the first call reads the file; later calls count the subjects already loaded.
					if (!mLoaded)
					{
						XmlTextReader xmlReader		=	new XmlTextReader (mFullPath);
						// With a null resolver, external DTDs and entities referenced by the file
						// are not fetched.
						xmlReader.XmlResolver		=	null;
						mData.ReadXml(xmlReader, XmlReadMode.Auto);
						xmlReader.Close();

						mLoaded	=	true;
					}
					Subjects	subjects		=	new Subjects();
					subjects.LoadFromDataSet(mData);
					res							=	subjects.Count;
				}
			
				return	res;
			}
		}


		public	DataSet	Data
		{
			get
			{
				// If the file does not exist yet, LoadData creates it empty and leaves mData as an
				// empty set.
				if (!mLoaded)
				{
					LoadData();
				}

				return	mData;
			}
			// Ensures the file exists, replaces the held DataSet and immediately rewrites the
			// whole file.
			set
			{
				if (!mCreated)
				{
					Create();
				}
				mData	=	value;
				SaveContent();
			}
		}

		public ISurveyStoreSurvey Survey
		{
			get
			{
				return mSurvey;
			}
		}

		// method implementation
		protected void LoadData()
		{
			if (mCreated)
			{
				XmlTextReader	xmlReader	=	new XmlTextReader(mFullPath);
				xmlReader.XmlResolver		=	null;
				// ReadXml merges into the current mData, which is why it is only called while
				// mLoaded is false.
				mData.ReadXml(xmlReader, XmlReadMode.Auto);

				xmlReader.Close();

				mLoaded	=	true;
			}
			else
			{
				Create();
			}
		}

		protected void SaveContent()
		{
			if (!mCreated)
			{
				Create();
			}
      
			// The DataSet's Locale is set to en-US before every write, whatever the machine's
			// culture.
			mData.Locale	=	mCultureInfo;

			using (XmlTextWriter	xmlWriter	=	new XmlTextWriter(mFullPath, System.Text.Encoding.Unicode))
			{
				try
				{
					xmlWriter.Formatting	=	Formatting.Indented;
					// Writes UTF-16 XML and embeds the schema, so a later ReadXml in Auto mode can
					// restore column types.
					mData.WriteXml(xmlWriter, XmlWriteMode.WriteSchema);
				}
				catch (Exception e)
				{
					try
					{
						xmlWriter.Close();
					}
					catch {}
					throw e;
				}
			}
			
			mLoaded	=	true;
		}

		public void Create()
		{
			try
			{
				// File.Create truncates an existing file to zero bytes, and mData is reset to an
				// empty set to match.
				File.Create(mFullPath).Close();
				mData		=	new DataSet("Subjects");
				mLoaded		=	true;
				mCreated	=	true;
			}
			catch (Exception e)
			{
				throw e;
			}
		
		}

		// set Deleted = true to all subjects
		public void Delete()
		{
			SetDelete(true);
		}

		// set Deleted = false to all subjects
		public void Restore()
		{
			SetDelete(false);
		}

		/// <summary>
		/// Reads through Data, which loads the file or creates an empty one first. It then writes
		/// the flagged subjects back into the cleared set and saves the file.
		/// </summary>
		private void SetDelete(bool inDelete)
		{
			Subjects	subjects	=	new Subjects();
			subjects.LoadFromDataSet(this.Data, true);

			foreach (Subject	item in	subjects)
			{
				item.Deleted	=	inDelete;
			}

			mData.Clear();
			subjects.SaveToDataSet(ref mData);
			SaveContent();
		}

		public void Delete(bool inPermanently)
		{
			if (inPermanently)
			{
				File.Delete(mFullPath);
				// The next Data assignment or save recreates the file because mCreated is now
				// false.
				mCreated	=	false;
			}
			else
			{
				Delete();
			}
		}

		public void Move(string inDestFolder)
		{
			string newPath	=	Path.Combine(inDestFolder, mFileName);
			// mFullPath changes only after File.Move succeeds; the move throws if the target file
			// exists.
			File.Move(mFullPath, newPath);

			mFullPath		=	newPath;
		}

		public int[] AddResults(ISurveyStoreResult inNewResults)
		{
			if (mSurvey.ID != inNewResults.Survey.ID)
			{
				throw new ArgumentException("Can't concatenate results of different surveys", "inNewResult");
			}
			
			return AddResults(inNewResults.Data);
		}

		public int[] AddResults(DataSet inNewResults)
		{
			bool		newSurveyor		=	false;
			// Incoming subjects are numbered after this count; for example, a count of 10 and two
			// incoming subjects gives IDs 11 and 12.
			int			nextSubjID		=	mSurvey.SubjectsCount;

			Surveyors newSurveyors = new Surveyors();


			Subjects	subjectsNew	=	new Subjects();
			subjectsNew.LoadFromDataSet(inNewResults, true);

			Subjects	subjectsOld	=	new Subjects();
			subjectsOld.LoadFromDataSet(this.Data, true);

			Surveyors	surveyorsNew	=	new Surveyors();
			surveyorsNew.LoadFromDataSet(inNewResults, true);

			Surveyors	surveyorsOld	=	new Surveyors();
			surveyorsOld.LoadFromDataSet(this.Data, true);

			foreach (Surveyor	oldSurveyor in surveyorsOld)
			{
				newSurveyors.Add(oldSurveyor);
			}

			foreach (Surveyor	surveyorNew in surveyorsNew)
			{
				newSurveyor	=	false;
				foreach (Surveyor	surveyorOld in surveyorsOld)
				{
					// Names are compared after lowercasing, so "Ann" and "ANN" merge into the
					// existing surveyor and its ID.
					if (surveyorNew.mName.ToLower() == surveyorOld.mName.ToLower())
					{
						foreach (Subject	subject in subjectsNew)
						{
							if (subject.mSurveyorID == surveyorNew.ID)
							{
								subject.mSurveyorID	=	surveyorOld.ID;
								subject.ID			=	++nextSubjID;
							}
						}

						newSurveyor						=	true;
						break;
					}
				}

				// An unmatched surveyor gets a fresh Guid, which is also written into its subjects
				// before the surveyor is appended.
				if (!newSurveyor)
				{
					Guid	newID	=	System.Guid.NewGuid();
					foreach (Subject	subject in subjectsNew)
					{
						if (subject.mSurveyorID == surveyorNew.ID)
						{
							subject.mSurveyorID			=	newID;
							subject.ID					=	++nextSubjID;
						}
					}

					surveyorNew.ID						=	newID;
					newSurveyors.Add(surveyorNew);
				}
			}

			// Merged surveyors, existing subjects and incoming subjects are combined into a new
			// set; assigning it to Data writes the file.
			DataSet res		=	new DataSet("SurveyResult");
			newSurveyors.SaveToDataSet(ref res);
			subjectsOld.SaveToDataSet(ref res);
			subjectsNew.SaveToDataSet(ref res);

			Data			=	res;

			mSurvey.SubjectsCount	=	subjectsOld.Count + subjectsNew.Count;

			// IDs are returned in the enumeration order of the incoming subjects, after
			// renumbering.
			int[] newSubjectIDs		=	new int[subjectsNew.Count];
			int i					=	0;
			foreach (Subject	subject in subjectsNew)
			{
				newSubjectIDs[i]	=	subject.ID;
				i ++;
			}

			return newSubjectIDs;
		}

		#endregion
		
		#region ISurveyStoreResult Members

		public void SaveToFile(string inFullPath)
		{
			if (!mCreated)
			{
				Create();
			}

			if (!mLoaded)
			{
				LoadData();
			}

			// The target is pre-created or truncated, then mFullPath is pointed at it only for the
			// duration of SaveContent so that the store's own path is kept.
			File.Create(inFullPath).Close();
			string	oldPath		=	mFullPath;
			mFullPath			=	inFullPath;
			SaveContent();
			mFullPath			=	oldPath;
		}

		#endregion
		
		#region ISurveyStoreResult Members

		public ResultsSubjStore[] GetResultsSubjStores()
		{
			return new ResultsSubjStore[0];
		}

		#endregion

		#region ISurveyStoreResult Members


		public bool HasFilteredResults
		{
			get
			{
				// This stays consistent with FilteredData being null and FilteredCount being 0.
				return false;
			}
		}

		public System.Data.DataSet FilteredData
		{
			get
			{
				return null;
			}
		}

		public int FilteredCount
		{
			get
			{
				return 0;
			}
		}

		public int [] FilteredSubjectIDs
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public string GetXMLData(int inRequestBlockSize, out string outError)
		{
			// A local store has no service XML; null sends callers to Data.
			outError	=	string.Empty;
			return null;
		}

		public bool UpdateResultsStatus(string inReason, int inNewStatus, out string outErrors)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool UpdateSubjectsData(string inReason, string inSubjectData, out string outErrors)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
