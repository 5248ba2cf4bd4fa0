/*
 * Builds a survey in the survey store from an Excel sheet: the sheet is converted into an XML
 * cache file, and that file is then turned into chapters, questions, user-logic scripts and UDFs
 * before the survey is saved. Callers run Login first, which creates the store and the UDF
 * manager, then may run CreateNew to make an empty survey in the folder, and then run
 * CreateSurveyData, which opens, clears, fills, saves and, for a new survey, activates it. Open
 * sets the open survey, its stored record, its UDF set and its user-logic creator in fields, and
 * every later step reads them or replaces them. While the survey is built, key questions such as
 * the location, end-of-survey and submit questions are kept in fields, so helper methods can refer
 * to them. Progress and errors are reported only through events, on a top-level channel and a
 * sub-step channel; CreateNew, Login and CreateSurveyData catch exceptions, report them and return
 * false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.Storing;
using SurveyToGo.Logic;
using SurveyXMLCreator;
using SurveyToGo.MiniBuilder;
using SurveyToGo.Storing.WebService;
using SurveyToGo.UserDefinedFields;
using SurveyToGo.WebServices;

namespace Main
{
	/// <summary>
	/// The folder ID is fixed at construction and only CreateNew reads it. The open survey and the
	/// questions built for it live in fields, so one instance builds one survey at a time.
	/// </summary>
	public class SurveyCreator
	{
		//***************************************************************
		// Consts
		//***************************************************************

		private enum eSurveyConstants
		{
			/// <summary>
			/// Only the member names matter here. ToString turns each name into a user-logic
			/// constant name, so POINT_NO_QUESTION becomes the constant "POINT_NO_QUESTION".
			/// Renaming a member renames the constant that scripts and builder calls look up by
			/// that string.
			/// </summary>
			SURVEY_TYPE = 0
			, POINT_SURVEY_TYPE_QUESTION = 1
			, POINT_NO_QUESTION = 2
			, POINT_EXPRESSION_QUESTION = 3
			, POINT_DISPLAY_QUESTION = 4
			, POS_NOT_FOUND_MESSAGE = 5
		}

		/// <summary>
		/// Number of top-level progress steps reported by CreateSurveyData.
		/// </summary>
		public const int kEntrieProcessSteps = 7;

		//***************************************************************
		// Fields: attributes
		//***************************************************************

		private int mFolderID = -1;
		/// <summary>
		/// Created by Login and used to load and reload the survey's UDF set. It stays null until
		/// Login succeeds, so Open and CreateUDFs cannot work before that.
		/// </summary>
		private SurveyToGo.UserDefinedFields.UDFManager mUDFManager = null;
		/// <summary>
		/// Created by Login. CreateNew reads folders from it and Open reads surveys from it, so
		/// both need Login to run first.
		/// </summary>
		private WSStore mStore = null;
		/// <summary>
		/// These four fields describe the survey being edited: the stored record, its logic data,
		/// its UDF set and its user-logic creator. Open sets all four. Clear replaces mCurrSurvey,
		/// and the UDF set is reloaded whenever UDFs are created, so builders must be handed the
		/// current references.
		/// </summary>
		private WSStoreSurvey mCurrStoringSurvey = null;
		private SurveyToGo.Logic.Survey mCurrSurvey = null;
		private UDFObjectSet mCurrUDFs = null;
		private SurveyToGo.UserLogic.Creator.UserLogicCreator mCurrUL = null;
		private Guid mSurveyID;
		/// <summary>
		/// Set by CreatePointQuestions. mPointDetailsQuestion is then passed to every start
		/// question and every location end question.
		/// </summary>
		private Question mSelectPointNumberQuestion = null;
		private Question mPointExpressionQuestion = null;
		private Question mPointDetailsQuestion = null;
		/// <summary>
		/// Set in CreateBaseCountSurvey before any chapter is filled. Product lists, start
		/// questions, end questions and additional questions all receive it.
		/// </summary>
		private Question mLocationsQuestion = null;

		/// <summary>
		/// Both are created before the chapters are filled, because product lists, location end
		/// questions, availability questions and additional end questions are built with references
		/// to them.
		/// </summary>
		private Question mEndOfSurveyQuestion = null;
		private Question mSubmitQuestion = null;
		
		//***************************************************************
		// Public events
		//***************************************************************

		public delegate void InitProcessParamsEventHandler(object sender, InitProcessParamsEventArgs inArgs);
		/// <summary>
		/// Progress is reported on two levels. The top-level events follow the stages of
		/// CreateSurveyData, and the sub-process events follow items inside a stage, with
		/// InitSubProcessParams resetting the range before each batch.
		/// </summary>
		public event InitProcessParamsEventHandler InitProcessParams;
		public event InitProcessParamsEventHandler InitSubProcessParams;
		public delegate void DisplayProcessMessageEventHandler(object sender, DisplayProcessMessageEventArgs inArgs);
		public event DisplayProcessMessageEventHandler DisplayProcessMessage;
		public event DisplayProcessMessageEventHandler DisplaySubProcessMessage;
		/// <summary>
		/// Raised with an empty EventArgs each time a stage or item completes. No position is sent,
		/// so listeners must count the raises themselves.
		/// </summary>
		public event EventHandler FinishProcessItem;
		public event EventHandler FinishSubProcessItem;

		/// <summary>
		/// Handed to every builder call that takes a message handler, so messages from the builder
		/// reach DisplaySubProcessMessage.
		/// </summary>
		private BravaVio.ShowMessageHandler mMessageHandler;

				//***************************************************************
		// Properties
		//***************************************************************

		/// <summary>
		/// Returns the current version of the survey.
		/// </summary>
		public int SurveyVersion
		{
			get
			{
				// Throws NullReferenceException until a survey has been opened.
				return mCurrSurvey.Version;
			}
		}

		//***************************************************************
		// Construction/Destruction
		//***************************************************************

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="inFolderID">The id of the folder the survey will reside at.</param>
		public SurveyCreator(int inFolderID)
		{
			mFolderID = inFolderID;
			// Builder messages go through the same sub-process message event as this class's own
			// messages.
			mMessageHandler = new BravaVio.ShowMessageHandler(OnDisplaySubProcessMessage);
		}

		//***************************************************************
		// Methods
		//***************************************************************

		public bool CreateNew(string inSurveyName, out Guid outSurveyID, out string outErrorMessage)
		{
			bool ok = false;
			
			// The out values are set before anything can fail, so on an exception path the caller
			// gets Guid.Empty and an empty error message.
			outSurveyID		= Guid.Empty;
			outErrorMessage	= string.Empty;

			try
			{
				// mStore comes from Login. If Login has not run, the folder lookup throws, the
				// catch reports it, and CreateNew returns false with an empty outErrorMessage.
				OnDisplayProcessMessage("Creating empty survey.");

				ISurveyStoreSurvey	newSurvey	= null;
				SurveyToGo.Logic.Survey	surveyData	= null;
				ISurveyStoreFolder	folder		= null;

				// Only an empty name is rejected here. Whitespace is accepted as given.
				if (inSurveyName != string.Empty)
				{
					folder = mStore.GetFolderByID(mFolderID);
					if (folder != null)
					{
						// The store creates the survey record and gives it its ID and name. The
						// logic survey built below copies both, so the record and the logic data
						// share one identity.
						newSurvey				= folder.CreateNewSurvey(inSurveyName);

						Surveys s = new Surveys();
						surveyData = new SurveyToGo.Logic.Survey();
						
						surveyData.ID			= newSurvey.ID;
						surveyData.mName		= newSurvey.Name;
						// Review is set again in CreateBaseCountSurvey, because Clear replaces
						// this object with a fresh one that does not keep it.
						surveyData.Review		= true;
						surveyData.ExternalSystem = (Int32)SurveyToGo.ClientInterface.eExternalSystem.SurveyOffice;
						newSurvey.SurveyData	= surveyData;

						outSurveyID = surveyData.ID;
						mSurveyID   = outSurveyID;
						ok			= true;
					}
					else
					{
						outErrorMessage = "Failed to find selected folder.";
					}
				}
				else
				{
					// An empty name returns false with this message and throws nothing.
					outErrorMessage = "Please enter the survey name.";
				}
			}
			catch(Exception ex)
			{
				OnDisplaySubProcessMessage("Error while creating new survey: " + ex.ToString());
			}

			// Success and failure are both reported on the sub-process channel, but only success
			// advances top-level progress by one item.
			if (ok)
			{
				OnDisplaySubProcessMessage("Created new survey successfully...");
				OnFinishProcessItem();
			}
			else
			{
				OnDisplaySubProcessMessage("Failed to create new survey. ");
			}
			
			return ok;
		}

		/// <summary>
		/// Creates the store and the UDF manager that every later call needs, both built with null
		/// arguments. Any failure is caught and reported, and the method returns false.
		/// </summary>
		public bool Login()
		{
			bool ok = false;

			try
			{
				OnDisplayProcessMessage("Logging into system.");

				mStore      = new WSStore((DBMain)null, (Assigner)null);
				mUDFManager = new UDFManager((DBMain)null);

				OnFinishProcessItem();
				
				OnDisplaySubProcessMessage("Login successfully.");

				ok = true;
			}
			catch(Exception ex)
			{
				OnDisplaySubProcessMessage("Error while logging: " + ex.ToString());
			}

			return ok;
		}

		/// <summary>
		/// Runs the full build for one survey: open, convert, clear, create UDFs for a new survey,
		/// build from XML, save and, for a new survey, activate. Each completed stage advances
		/// top-level progress by one. Any exception, including the compile failure that Save
		/// throws, is caught and reported, and the method returns false. Stages that already ran
		/// are not undone, so a failure during activation leaves the saved survey in the store.
		/// </summary>
		public bool CreateSurveyData(Guid inSurveyID, string inExcelFileName, string inCacheFileName, bool inCreateFromCacheFile, Excel2XMLSurveyConfiguration inExcel2XMLSurveyConfiguration, string inSurveyConfiguration, bool inNewSurvey)
		{
			bool ok = false;

			try
			{
				bool	UDFsCreated = false;

				OnDisplayProcessMessage("Opening Survey...");
				// Open reads from mStore and mUDFManager, so Login must have succeeded first.
				Open(inSurveyID);
				OnFinishProcessItem();
				
				OnDisplayProcessMessage("Convert excel file to xml...");
				// With inCreateFromCacheFile set, the || skips ConvertExcel2XML entirely, so
				// inCacheFileName must already hold the XML from an earlier run. A failed
				// conversion returns false without an exception.
				if (inCreateFromCacheFile || ConvertExcel2XML(inExcelFileName, inExcel2XMLSurveyConfiguration, inCacheFileName, inSurveyConfiguration))
				{
					// The survey is cleared only after the XML is ready, so a failed conversion
					// leaves the opened survey untouched.
					Clear();
					OnFinishProcessItem();

					if (inNewSurvey)
					{
						OnDisplayProcessMessage("Create UDFs...");
						// Only a new survey gets the standard UDFs here, and an existing survey is
						// treated as already having them. If creation fails, the method returns
						// false after Clear has already run.
						UDFsCreated = CreateUDFs(inSurveyID);
					}
					else
					{
						UDFsCreated = true;
					}

					if (UDFsCreated)
					{
						OnFinishProcessItem();

						OnDisplayProcessMessage("Create survey from xml...");
						// The cache file is the XML input, and the configuration's ClientData is
						// stored on the survey.
						ConvertXML2Survey(inCacheFileName, inExcel2XMLSurveyConfiguration.ClientData, inNewSurvey);
						OnFinishProcessItem();

						OnDisplayProcessMessage("Saving...");
						Save();
						OnFinishProcessItem();

						// Only a new survey gets an active instance. Updates keep their existing
						// instances.
						if (inNewSurvey)
						{
							ActivateSurveyOnPDA();
						}

						OnDisplayProcessMessage("Done.");
						OnFinishProcessItem();

						ok = true;
					}		
				}
			}
			catch(Exception ex)
			{
				OnDisplaySubProcessMessage("Error creating survey data: " + ex.ToString());
			}

			return ok;
		}



        /// <summary>
        /// Appends a QA-only chapter holding a problem-list question and a score expression, and
        /// registers the expression as a score part with weight 1. Errors are caught and reported
        /// inside, so a failure part way leaves whatever was already added and the build goes on.
        /// </summary>
        private void AddQAChapter(MiniBuilder inBuilder, SurveyToGo.Logic.Survey inSurvey, bool inRTL)
        {
            try
            {
                SurveyToGo.Logic.Chapter chapter = inBuilder.AddChapter("ציון QA", inSurvey.RootChapter, inRTL);
                chapter.QAOnly = true;


                //score
                string initCode = inBuilder.UserLogic.GetSurveyInitCode();
                // The line is appended after the existing init code rather than replacing it.
                // QAScore becomes 100 only when it is NaN or negative: -5 becomes 100, and 80
                // stays 80.
                initCode += "\r\nif (double.IsNaN(QAScore) || QAScore < 0) { QAScore = 100; }";
                inBuilder.UserLogic.SetSurveyInitCode(initCode, true);

                Score score = inBuilder.AddQAScore("QA Score");

                //add comment
                Question commentQ = inBuilder.AddMultiSelectQues("בעיות בטופס:", chapter, inRTL, new string[] {"אין בעיות","ספירת תכולה במיקום לא נכון","אי ספירת תכולה של מקרר או סטנד","ספירת מוצרים במקרר או סטנד שלא נספר בסקר הציוד","אי ספירת מוצר שנראה בוודאות בתמונה/ סיווג לא נכון של מוצר","חוסר התאמה בין מה שנספר לבין שאלות האימות","אי ספירת שטח בלתי מנוצל","התייחסות למקרר כבלעדי בעוד שהוא לא כזה","התייחסות למקרר לא בלעדי כעומד בסטנדרט, כשיש מקררים אחרים בנקודה","אין תמונות/ תמונות חלקיות (למשל רק מקרר אחד מתוך ארבעה)","החלפת נקודות/ ימים ללא ביצוע סקר נקודות סגורות / עדכון במייל","ביצוע בקרה על קוד נקודה שגוי"}, null, -1, string.Empty);
                commentQ.ExportAsText = true;
                commentQ.VariableName = "QA_REASON";
                commentQ.RenderCombo = true;
                commentQ.HideQuestionIndex = true;
                commentQ.AllowNull = true;
                commentQ.AutoAdvanceAfterAnswer = false;
                commentQ.Exportable = true;


                //score expression
                Question scoreQ = inBuilder.AddExpressionQues("ציון QA", chapter, inRTL, @"if (NumOfSelectedChoices(CurrQues-1) <= 1 || Contains(CurrQues-1, 1)) {return 100;} else {return 0;}", false, string.Empty);
                scoreQ.DoNotReview = true;
                scoreQ.ReclacOnReview = true;
                scoreQ.Exportable = false;

                inBuilder.AddScorePart(score, scoreQ, 1);
                return;
            }
            catch (Exception ex)
            {
                OnDisplaySubProcessMessage("AddQAChapter: " + ex.ToString());
            }
        }

		//***************************************************************
		// Private methods
		//***************************************************************

		private void Open(Guid inSurveyID)
		{
			// The store result is cast to WSStoreSurvey, so the store must return that type. Open
			// catches nothing; CreateSurveyData reports any failure.
			mCurrStoringSurvey	= (WSStoreSurvey)mStore.GetSurveyByID(inSurveyID);
			mCurrSurvey			= mCurrStoringSurvey.SurveyData;
			// The UDF set is looked up by the survey ID together with the ID of its parent folder.
			mCurrUDFs			= mUDFManager.GetSetForSurvey(inSurveyID, mCurrStoringSurvey.ParentFolder.ID);
			mCurrUL				= new SurveyToGo.UserLogic.Creator.UserLogicCreator();
			// The user-logic creator starts from the survey's stored assembly data. Clear later
			// resets it through Create.
			mCurrUL.Load(mCurrSurvey.ULAssemblyData);
		}

		private void Save()
		{
			string[] compilationErrors = null;

			// Compilation happens here, so script errors from any builder step only surface at
			// save time.
			SurveyToGo.UserLogic.Creator.SurveyLogic userLogic = mCurrUL.Save(out compilationErrors);

			// Survey data is written back only when user logic compiles without errors. Otherwise
			// the stored survey keeps its previous logic and data.
			if (compilationErrors == null || compilationErrors.Length == 0)
			{
				mCurrSurvey.ULAssemblyData	= userLogic.assemblyData;
				mCurrSurvey.ULClassName		= userLogic.mainClassName;
				mCurrSurvey.ULAssembly		= userLogic.compiledAssembly;
				mCurrSurvey.ULSource		= userLogic.assemblySourceAndInfo;

				mCurrUDFs.Set();
				mCurrStoringSurvey.SurveyData = mCurrSurvey;
			}
			else
			{
				OnDisplaySubProcessMessage("Error in compilation while saving");
				foreach(string message in compilationErrors)
				{
					OnDisplaySubProcessMessage(message);
				}
				// Throwing after listing each error makes CreateSurveyData skip activation and
				// return false.
				throw new InvalidOperationException("Error in compilation while saving");
			}
		}

		/// <summary>
		/// Copies the version and time fields from the first row of the first table into the open
		/// survey. Each cast expects the exact column type, so a missing table or row, a DBNull, or
		/// an int column stored as another numeric type throws. Nothing is caught here.
		/// </summary>
		protected void SyncWithSurveyStore(DataSet inSurveyDS)
		{
			mCurrSurvey.STGVersion		= (string)inSurveyDS.Tables[0].Rows[0]["STGVersion"];
			mCurrSurvey.TimeModified	= (DateTime)inSurveyDS.Tables[0].Rows[0]["TimeModified"];
			mCurrSurvey.TimeCreated		= (DateTime)inSurveyDS.Tables[0].Rows[0]["TimeCreated"];
			mCurrSurvey.Version			= (int)(inSurveyDS.Tables[0].Rows[0]["Version"]);
			mCurrSurvey.TimeSealed		= (DateTime)inSurveyDS.Tables[0].Rows[0]["TimeSealed"];
		}

		private void Clear()
		{
			// Identity, version and timestamps are carried into a blank survey, and the questions,
			// logic and UDF values are discarded.
			SurveyToGo.Logic.Survey oldSurvey = mCurrSurvey;

			// Fields that are not copied, such as Review, AcceptMultimedia and ClientData, go back
			// to a new object's defaults and are set again in CreateBaseCountSurvey.
			mCurrSurvey					= new SurveyToGo.Logic.Survey();
			mCurrSurvey.ID				= oldSurvey.ID;
			mCurrSurvey.mName			= oldSurvey.mName;
			mCurrSurvey.mOrganizationID	= oldSurvey.mOrganizationID;
			mCurrSurvey.STGVersion		= oldSurvey.STGVersion;
			mCurrSurvey.TimeModified	= oldSurvey.TimeModified;
			mCurrSurvey.TimeCreated		= oldSurvey.TimeCreated;
			mCurrSurvey.Version			= oldSurvey.Version;
			mCurrSurvey.TimeSealed		= oldSurvey.TimeSealed;

			mCurrUL.Create();
			mCurrUDFs.ClearValues();
		}

		/// <summary>
		/// Runs the converter's three stages and reports each one, returning true only when all
		/// three succeed. A failed stage only sets ok to false, so the stages after it still run
		/// and report.
		/// </summary>
		private bool ConvertExcel2XML(string inExcelFileName, Excel2XMLSurveyConfiguration inExcel2XMLSurveyConfiguration, string inCacheFileName, string inSurveyConfiguration)
		{
			bool ok = true;

			string					errorMessage		= string.Empty;
			Excel2XMLConvertor	excel2XMLConvertor  = new Excel2XMLConvertor();

			try
			{
				// Three sub-steps: prepare, convert and end. Each success advances sub-progress by
				// one, so a failed stage leaves the bar short.
				OnInitSubProcessParams(0, 3, 0, 1);

				if (excel2XMLConvertor.PrepareConvert(inExcel2XMLSurveyConfiguration, inExcelFileName, inSurveyConfiguration, inCacheFileName, out errorMessage))
				{
					OnDisplaySubProcessMessage("Prepare convert successful.");
					OnFinishSubProcessItem();

					// Convert runs only after a successful prepare.
					if (excel2XMLConvertor.Convert(out errorMessage))
					{
						OnDisplaySubProcessMessage("Convert successful.");
						OnFinishSubProcessItem();
					}
					else
					{
						OnDisplaySubProcessMessage("Failed to convert. " + errorMessage);
						ok = false;
					}
				}
				else
				{
					OnDisplaySubProcessMessage("Failed to prepare convert. " + errorMessage);
					ok = false;
				}

				// EndConvert runs even after a failure, so the converter is always closed.
				if (excel2XMLConvertor.EndConvert(out errorMessage))
				{
					OnDisplaySubProcessMessage("End convert successful.");
					OnFinishSubProcessItem();
				}
				else
				{
					OnDisplaySubProcessMessage("Failed to end convert. " + errorMessage);
					ok = false;
				}
			}
			catch(Exception ex)
			{
				OnDisplaySubProcessMessage("Error while convert excel to xml. " + ex.ToString());
				ok = false;
			}

			return ok;
		}

		/// <summary>
		/// Creates the standard UDFs for a new survey through a builder that works on the current
		/// fields. A non-empty error string means failure: it is reported, the old UDF set is kept,
		/// and false is returned.
		/// </summary>
		private bool CreateUDFs(Guid inSurveyID)
		{
			bool	ok		= false;

			try
			{
				string	errorString = string.Empty;

				OnDisplayProcessMessage("Creating UDFs...");

				BravaVio			miniBuilder = new BravaVio(mUDFManager, mCurrStoringSurvey, mCurrSurvey, mCurrUDFs, mCurrUL);
				miniBuilder.CreateStandardUdfs(inSurveyID, out errorString);

				if (errorString != string.Empty)
				{
					OnDisplaySubProcessMessage(errorString);
				}
				else
				{
					// The UDF set is reloaded so it includes the fields that were just created.
					mCurrUDFs	= mUDFManager.GetSetForSurvey(inSurveyID, mCurrStoringSurvey.ParentFolder.ID);
					ok			= true;
				}
			}
			catch(Exception ex)
			{
				OnDisplaySubProcessMessage("Error while creating UDFs: " + ex.ToString());
			}

			return ok;
		}

		/// <summary>
		/// Passes straight through. The XML file name becomes the input path for
		/// CreateBaseCountSurvey.
		/// </summary>
		private void ConvertXML2Survey(string inXMLFullFileName, string inClientData, bool inNewSurvey)
		{
			CreateBaseCountSurvey(inXMLFullFileName, inClientData, inNewSurvey);
		}

		/// <summary>
		/// Builds every chapter and question from the XML file into the cleared mCurrSurvey. The
		/// order of steps matters. Questions that later ones refer to are made first, lines are
		/// distributed before chapters are filled, and availability and additional questions come
		/// after products because they read the maps that product building fills.
		/// </summary>
		private void CreateBaseCountSurvey(string inSurveyXml, string inClientData, bool inNewSurvey)
		{
			String errorString = string.Empty;

			ResMgr resourceManager = new ResMgr();

			// The builder works on the same survey, user-logic, UDF and store objects as this
			// class, so changes made through it and through the m-fields land in the same objects.
			BravaVio builder = new BravaVio(mUDFManager, mCurrStoringSurvey, mCurrSurvey, mCurrUDFs, mCurrUL, resourceManager);
            // These survey-wide flags are set here because Clear created a fresh survey object.
            mCurrSurvey.AcceptMultimedia = true;
            mCurrSurvey.DoNotShowCollectMultiMedia = true;
			mCurrSurvey.Review = true;
			mCurrSurvey.ClientData = inClientData;
			mCurrSurvey.DontAllowEarlyCompletion = true;


			// hashProducts maps question IDs from the XML to built questions, so additional
			// questions can refer to a product or to one another. hashAvailability maps an
			// availability ID to the questions linked to it. Product and availability building
			// fill it, and AddAvailabilityQuestions reads it.
			Dictionary<string, Question> hashProducts		= new Dictionary<string, Question>();
			Dictionary<int, int>		 hashLocationKeys;
			Dictionary<string, List<Question>> hashAvailability = new Dictionary<string, List<Question>>();

			SurveyXMLHandler surveyXMLHandler = new SurveyXMLHandler();
			// Init parses the XML file, and every later step reads from this handler.
			surveyXMLHandler.Init(inSurveyXml);

			if (!String.IsNullOrEmpty(surveyXMLHandler.SurveyStartScript))
			{
				// Set only when a start script is given. Otherwise the init code stays as Clear
				// left it.
				mCurrUL.SetSurveyInitCode(surveyXMLHandler.SurveyStartScript, true);
			}
            
			
			// The language decides the text of every built-in chapter and question title below, so
			// it is set before any of them are made.
			resourceManager.SetLang(surveyXMLHandler.CultureInfo);

			mCurrSurvey.IsSurveyRTL = surveyXMLHandler.RTL;

			SetAttachment(surveyXMLHandler.Attachments);

			// Both constants are added here, before the point questions that name
			// POS_NOT_FOUND_MESSAGE are built.
			builder.AddConstant(eSurveyConstants.SURVEY_TYPE.ToString(),surveyXMLHandler.SurveyType, eSurveyConstantType.Integer);
			builder.AddConstant(eSurveyConstants.POS_NOT_FOUND_MESSAGE.ToString(), surveyXMLHandler.POSNotFoundMessage, eSurveyConstantType.String);
			

			if (inNewSurvey)
			{
				// User UDFs depend on the iteration mode, the product UDFs and the locations from
				// the XML.
				builder.CreateUserUdfs(surveyXMLHandler.UseIterations,mCurrSurvey.ID, surveyXMLHandler.ProductUDFs, surveyXMLHandler.Locations, out errorString);
				// Reloaded after user UDFs are created, and handed to the builder so later
				// questions see them.
				mCurrUDFs = mUDFManager.GetSetForSurvey(mCurrSurvey.ID, mCurrStoringSurvey.ParentFolder.ID);
				builder.CurrUDFs = mCurrUDFs;
			}

			// hashLocationKeys maps a location ID to its index in chapterProducts and in the
			// per-location line lists. The distribute methods below throw KeyNotFoundException for
			// a location ID that is missing from it.
			ChapterProducts[] chapterProducts = ChapterProducts.GetChapterProducts(surveyXMLHandler.Locations, out hashLocationKeys);

			// Holds products whose location field is 0, meaning they are not tied to one location.
			// Only iteration mode uses this as its product set.
			ChapterProducts nonLocationProductChapter  = new ChapterProducts(0);


			List<LineInfo> startList					= new List<LineInfo>();
			List<LineInfo> endList						= new List<LineInfo>();
			// Both arrays are indexed by the positions that hashLocationKeys gives, so each has
			// exactly one entry per location.
			List<LineInfo>[]  startLinesByLocations		= new List<LineInfo>[surveyXMLHandler.Locations.Length];
			List<LineInfo>[]  endLinesByLocations		= new List<LineInfo>[surveyXMLHandler.Locations.Length];
			// Collects every product list question that is built. The start extra questions
			// receive this list.
			List<Question> questionsSelectProduct       = new List<Question>();
			

			// One chapter slot per location, followed by four fixed slots: the location-iteration
			// chapter, availability, start extras and end extras. With 3 locations the array has 7
			// entries and the fixed slots are indexes 3 to 6.
			Chapter[] chapters = new Chapter[surveyXMLHandler.Locations.Length + 4];
			int locationIterationChapterIdx = chapters.Length - 4;
			int availabilityChapterIdx = chapters.Length - 3;
			int startQuestionChapterIdx = chapters.Length - 2;
			int endQuestionChapterIdx = chapters.Length - 1;

			for(int i = 0; i < surveyXMLHandler.Locations.Length; ++i)
			{
				// In iteration mode the per-location slots stay null, and all locations share the
				// single iteration chapter instead.
				if (!surveyXMLHandler.UseIterations)			
					chapters[i] = builder.AddChapter(surveyXMLHandler.Locations[i].Name, mCurrSurvey.RootChapter, surveyXMLHandler.RTL);

				// The lists are made for every location in both modes, because distribution
				// indexes them by location whatever the mode.
				startLinesByLocations[i]	= new List<LineInfo>();
				endLinesByLocations[i]		= new List<LineInfo>();
			}

			if (surveyXMLHandler.UseIterations)
			{
				chapters[locationIterationChapterIdx]						   = builder.AddChapter("מוצרים", mCurrSurvey.RootChapter, surveyXMLHandler.RTL);

				// The iteration chapter repeats at most once per location, driven by the location
				// scale.
				chapters[locationIterationChapterIdx].MaxIteration			   = surveyXMLHandler.Locations.Length;
				chapters[locationIterationChapterIdx].IterationSourceIsScale   = true;
				chapters[locationIterationChapterIdx].IterationIDIsScaleCoding = true;
				chapters[locationIterationChapterIdx].UseIterationEngine	   = true;
				
			}

			chapters[availabilityChapterIdx]	  = builder.AddChapter(resourceManager.GetString(ResMgr.eMessage.BrandsAvailability), mCurrSurvey.RootChapter, surveyXMLHandler.RTL);
			chapters[startQuestionChapterIdx]	  = builder.AddChapter(resourceManager.GetString(ResMgr.eMessage.StartExtraQuestions), mCurrSurvey.RootChapter, surveyXMLHandler.RTL);
			chapters[endQuestionChapterIdx]		  = builder.AddChapter(resourceManager.GetString(ResMgr.eMessage.EndExtraQuestions), mCurrSurvey.RootChapter, surveyXMLHandler.RTL);

			// Point questions are built before the location question. That way
			// mPointDetailsQuestion and the point constants exist before any start question is
			// built.
			CreatePointQuestions(builder, surveyXMLHandler, resourceManager);
			
			if (surveyXMLHandler.UseIterations)
			{
				// In iteration mode the location question is wired to the iteration chapter. The
				// chapter's list source then comes from the scale named sclLocation, which must
				// exist by this point.
				mLocationsQuestion = builder.AddQuesLocationIterations(resourceManager.GetString(ResMgr.eMessage.SelectLocation), mCurrSurvey.RootChapter, surveyXMLHandler.Locations, chapters[locationIterationChapterIdx], surveyXMLHandler.RTL);
			
				chapters[locationIterationChapterIdx].ListSourceId =  builder.FindScale("sclLocation").ScaleID;

				// Question indexes are zero-based in mIdx but one-based in user logic, hence the
				// +1. The iteration is entered only when its number equals the code of the
				// location chosen in the locations question, so location codes must be the
				// iteration numbers.
				mCurrUL.SetIterationEnter(chapters[locationIterationChapterIdx].ID, "CurrIteration == int.Parse(AnswerCode(" + (mLocationsQuestion.mIdx+1).ToString() + ", (int)Answer(" + (mLocationsQuestion.mIdx + 1).ToString() + ")))");
			}
			else
			{
				// Without iterations the location question receives the whole chapters array,
				// including the four fixed slots at its end.
				mLocationsQuestion = builder.AddQuesLocation(resourceManager.GetString(ResMgr.eMessage.SelectLocation), mCurrSurvey.RootChapter, surveyXMLHandler.Locations, chapters, surveyXMLHandler.RTL);
			}
			// Control questions are kept out of export and review. The same is done for the
			// end-of-survey question and the product list questions.
			mLocationsQuestion.Exportable = false;
			mLocationsQuestion.DoNotReview = true;

			// An expression question with an empty expression. It is the end-of-survey question
			// handed to product lists, availability questions and end questions.
			mEndOfSurveyQuestion = builder.AddExpressionQues(resourceManager.GetString(ResMgr.eMessage.EndOfSurvey), mCurrSurvey.RootChapter, surveyXMLHandler.RTL,"", true, null);
			mEndOfSurveyQuestion.Exportable = false;
			mEndOfSurveyQuestion.DoNotReview = true;

			// The submit question is given the end-of-survey question, and its text starts with
			// three carriage returns.
			mSubmitQuestion = builder.AddQuesSubmit("\r\r\r" + resourceManager.GetString(ResMgr.eMessage.FinishOrBack), mEndOfSurveyQuestion, mCurrSurvey.RootChapter, surveyXMLHandler.RTL);
			// A start script goes into init code, while an end script goes into the submit
			// question's end action.
			if (surveyXMLHandler.SurveyEndScript != null && surveyXMLHandler.SurveyEndScript != string.Empty)
			{
				string code = null;
				// Null concatenates as empty, so the existing end action is kept and the end
				// script is appended after it.
				code += mCurrUL.GetQuestionActionEnd(mSubmitQuestion.mIdx);
				code += surveyXMLHandler.SurveyEndScript;

				mCurrUL.SetQuestionActionEnd(mSubmitQuestion.mIdx, code, true);
			}



			OnDisplaySubProcessMessage("Distributing location start questions... ");
			// Lines must be distributed before the chapters are filled, since FillLocationChapter
			// reads the per-location lists.
			DistributeLineInfoToChapter(surveyXMLHandler.LocationsStart, hashLocationKeys, startLinesByLocations, startList);

			OnDisplaySubProcessMessage("Distributing products... ");
			DistributeProductsToChapter(surveyXMLHandler.Products, hashLocationKeys, chapterProducts, nonLocationProductChapter);

			OnDisplaySubProcessMessage("Distributing location end questions... ");
			DistributeLineInfoToChapter(surveyXMLHandler.LocationsEnd, hashLocationKeys, endLinesByLocations, endList);

			// In iteration mode a single fill covers the shared chapter with location ID 0, using
			// only lines whose location is 0. The per-location product sets are still read through
			// AddProductQuestions to set each iteration's UDFs. Without iterations each location's
			// chapter is filled from its own lists and product set, and lines with location 0 are
			// built into no chapter.
			if (surveyXMLHandler.UseIterations)
			{
				FillLocationChapter(hashLocationKeys, chapterProducts, 0, chapters[locationIterationChapterIdx],
					builder, resourceManager, startList.ToArray(),
					endList.ToArray(), nonLocationProductChapter, "NoName", surveyXMLHandler,
					questionsSelectProduct, hashProducts, hashAvailability);
			}
			else
			{
				for (int i = 0; i < surveyXMLHandler.Locations.Length; i++)
				{
					LineInfo[] arCurChapStartQues = startLinesByLocations[i].ToArray();
					LineInfo[] arCurChapEndQues = endLinesByLocations[i].ToArray();

					// chapters[i], the start and end lists at i, and chapterProducts[i] are all
					// paired by the same index i.
					this.FillLocationChapter(hashLocationKeys, chapterProducts, (int)surveyXMLHandler.Locations[i].LocationID,
					chapters[i], builder, resourceManager, arCurChapStartQues,
					arCurChapEndQues, chapterProducts[i], surveyXMLHandler.Locations[i].Name,
					surveyXMLHandler, questionsSelectProduct, hashProducts, hashAvailability);
				}
			}



			Chapter avialabilityChapter = chapters[availabilityChapterIdx];
			// Availability questions need hashAvailability, which AddProductQuestions filled
			// during the fills above. Each group below resets sub-progress to its own item count.
			if (surveyXMLHandler.Availabilities.Length > 0)
			{
				OnDisplaySubProcessMessage("Adding availability questions...");
				OnInitSubProcessParams(0, surveyXMLHandler.Availabilities.Length, 0, 1);
				AddAvailabilityQuestions(avialabilityChapter, surveyXMLHandler.Availabilities, surveyXMLHandler, hashAvailability, builder);
			}

			Chapter startAdditionalChapter    = chapters[startQuestionChapterIdx];
			if (surveyXMLHandler.AdditionalsStart.Length > 0)
			{
				OnDisplaySubProcessMessage("Adding Variable Start questions...");
				OnInitSubProcessParams(0, surveyXMLHandler.AdditionalsStart.Length, 0, 1);
				// Start extras find their targets among products and earlier extras through
				// hashProducts, and they receive the product list questions collected in
				// questionsSelectProduct.
				AddAdditionalQuestionsStart(startAdditionalChapter, surveyXMLHandler.AdditionalsStart, hashProducts, builder, surveyXMLHandler,questionsSelectProduct);
			}

			Chapter endAdditionalChapter      = chapters[endQuestionChapterIdx];
			if (surveyXMLHandler.AdditionalsEnd.Length > 0)
			{
				OnDisplaySubProcessMessage("Adding Variable End questions...");
				OnInitSubProcessParams(0, surveyXMLHandler.AdditionalsEnd.Length, 0, 1);
				// End extras are built after the start extras, so hashProducts also holds the
				// start extras by now.
				AddAdditionalQuestionsEnd(endAdditionalChapter, surveyXMLHandler.AdditionalsEnd, hashProducts, builder, surveyXMLHandler);
			}


			// A final empty question with the expression "false" closes the end-extras chapter.
			builder.AddEmptyQues(resourceManager.GetString(ResMgr.eMessage.LastQuestionDoNotDelete), endAdditionalChapter, surveyXMLHandler.RTL, "false");

			// Set after every question exists. SetSurveyAttachments runs after SetAttachment
			// filled the attachment list near the start.
			mCurrSurvey.NumOfQuestionsInPage = 2;
			builder.SetSurveyAttachments();

            // Added last. Its errors are reported inside AddQAChapter and do not stop the build.
            AddQAChapter(builder, mCurrSurvey, surveyXMLHandler.RTL);
		}

		/// <summary>
		/// Fills one chapter in order: start questions, then the product list and its product
		/// questions, then end questions behind a jump expression. Sub-progress is reset for each
		/// part. It is called once per location, or once in total in iteration mode with location
		/// ID 0.
		/// </summary>
		private void FillLocationChapter(Dictionary<int, int> inLocationHash, ChapterProducts[] inAllChapterProducts,  int inLocationID, Chapter ioChapter, BravaVio builder, ResMgr resourceManager, LineInfo[] arCurChapStartQues, LineInfo[] arCurChapEndQues, ChapterProducts products, string inLocationNameForDisp, SurveyXMLHandler surveyXMLHandler, List<Question> ioQuestionSelectProduct, Dictionary<string, Question> ioHashProducts, Dictionary<string, List<Question>> ioHashAvailability)
		{
			ioChapter.DoNotClearAnswerWhenGoingBack = true;

			if (arCurChapStartQues != null && arCurChapStartQues.Length > 0)
			{
				OnDisplaySubProcessMessage("Adding location: " + inLocationNameForDisp + " start questions...");
				OnInitSubProcessParams(0, arCurChapStartQues.Length, 0, 1);
				AddChapterStartQuestions(arCurChapStartQues, ioChapter, (int)inLocationID, builder, surveyXMLHandler);
			}

			// products.Count sets the sub-progress range, and AddProductQuestions advances it once
			// per product line.
			OnInitSubProcessParams(0, products.Count, 0, 1);

			OnDisplaySubProcessMessage("Adding location: " + inLocationNameForDisp + " products...");

			
			// Whether any start extra questions exist decides where the product list jumps after
			// the last product.
			bool questionsAfterProd = surveyXMLHandler.AdditionalsStart.Length > 0;
			int startListOfProductAnswers;
			// The list question gets flags for whether start extras and end questions exist.
			// startListOfProductAnswers returns the position of the first product answer in the
			// list, and AddProductQuestions adds each key's index to it.
			Question productListQuestion =  builder.AddQuesProductsList(resourceManager.GetString(ResMgr.eMessage.SelectProduct), ioChapter, products, mLocationsQuestion, mEndOfSurveyQuestion, questionsAfterProd, (arCurChapEndQues.Length > 0), surveyXMLHandler.RTL, surveyXMLHandler.ProductListType, surveyXMLHandler.UseIterations,out startListOfProductAnswers);
			productListQuestion.Exportable = false;
			productListQuestion.DoNotReview = true;
			productListQuestion.HideNavBack = true;
			// Collected here for the start extra questions built later.
			ioQuestionSelectProduct.Add(productListQuestion);

			AddProductQuestions(inLocationHash, inAllChapterProducts, products, ioChapter, ioHashProducts, ioHashAvailability, builder, surveyXMLHandler, productListQuestion, inLocationNameForDisp, startListOfProductAnswers);

			if (arCurChapEndQues != null && arCurChapEndQues.Length > 0)
			{
				OnDisplaySubProcessMessage("Adding location: " + inLocationNameForDisp + " start questions...");
				// Built with the initial expression "1" ahead of the end questions, and every end
				// question receives it.
				Question jumpEndExpressionQues = builder.AddExpressionQues(resourceManager.GetString(ResMgr.eMessage.JumpToEnd), ioChapter, surveyXMLHandler.RTL, "1", true, string.Empty);
				// Chapter entry resets the jump expression to 0 so each visit begins with it
				// cleared.
				mCurrUL.SetChapterActionStart(ioChapter.ID, string.Format("SetAnswer({0},\"{1}\");", jumpEndExpressionQues.mIdx + 1, 0), true);

				OnInitSubProcessParams(0, arCurChapEndQues.Length, 0, 1);
				AddChapterEndQuestions(arCurChapEndQues, ioChapter, (int)inLocationID, builder, surveyXMLHandler, jumpEndExpressionQues);
			}



		}


		/// <summary>
		/// Builds the point questions in the root chapter: a numeric point number question, an
		/// expression question for each descriptor that asks for one, the point expression question
		/// and the details question. Each built question gets a user-logic constant holding its
		/// one-based number, and later builder calls refer to these constants by name.
		/// </summary>
		private void CreatePointQuestions(BravaVio inBuilder, SurveyXMLHandler inSurveyXMLHandler, ResMgr inResourceManager)
		{
			NetworkInfo networkInfo = new NetworkInfo();
			// A single NetworkInfo is reused for all of them. Reset before each question stops
			// fields set for one question from reaching the next.
			networkInfo.Init();

			networkInfo.Reset();
			networkInfo.SetField(eUDFNetworkFields.IsPointNo, 1);
			networkInfo.SetField(eUDFNetworkFields.MarkType, 0);


			// Point numbers are accepted from 0 to 2500000. On answering, the subject location is
			// set from this number in the point store.
			mSelectPointNumberQuestion = inBuilder.AddNumericQues(inResourceManager.GetString(ResMgr.eMessage.SelectPOS), mCurrSurvey.RootChapter, inSurveyXMLHandler, 0, 2500000, networkInfo.UDFNetworkFields, null);
			// Constants hold one-based question numbers so user-logic scripts can refer to these
			// questions by name.
			inBuilder.AddConstant(eSurveyConstants.POINT_NO_QUESTION.ToString(), mSelectPointNumberQuestion.mIdx + 1, eSurveyConstantType.Integer);
			// {0} is the point store ID from the XML, so the store ID is fixed into the script
			// text when the survey is built.
			mCurrUL.SetQuestionActionEnd(mSelectPointNumberQuestion.mIdx, string.Format("SetSubjectLocationID((int)Answer(CurrQues), {0});", inSurveyXMLHandler.PointStoreID), true);

			Question pointQues = null;
			foreach (PointDescriptor pd in inSurveyXMLHandler.PointDescriptors)
			{
				networkInfo.Reset();

				// A value of -1 leaves MarkType as Reset left it.
				if (pd.MarkTypeValue != -1)
				{
					networkInfo.SetField(eUDFNetworkFields.MarkType, pd.MarkTypeValue);
				}

				// Descriptors without CreateQuestion get no question and no constant, but they are
				// still passed to the point expression question below.
				if (pd.CreateQuestion)
				{
					// "-1" is the initial expression value, and pd.ConstantName exposes the
					// question's number to scripts.
					pointQues = inBuilder.AddExpressionQues(pd.QuestionName, mCurrSurvey.RootChapter, inSurveyXMLHandler, "-1", true, networkInfo.UDFNetworkFields, null);
					inBuilder.AddConstant(pd.ConstantName, pointQues.mIdx + 1, eSurveyConstantType.Integer);
				}
			}

			// Set before the point expression question is built from the store's attachment name
			// and primary key column.
			inBuilder.Survey.LocationStoreID = inSurveyXMLHandler.PointStoreID;

			// The constant names are passed as strings. POINT_NO_QUESTION and
			// POS_NOT_FOUND_MESSAGE already exist by this point.
			mPointExpressionQuestion = inBuilder.AddQuesPointExpression("Point Expression", mCurrSurvey.RootChapter,
				inSurveyXMLHandler.PointStoreAttachmentName, inSurveyXMLHandler.PointDescriptors, 
				eSurveyConstants.POINT_NO_QUESTION.ToString(), inSurveyXMLHandler.PointStorePKCol, eSurveyConstants.POS_NOT_FOUND_MESSAGE.ToString(), inSurveyXMLHandler.RTL);
			inBuilder.AddConstant(eSurveyConstants.POINT_EXPRESSION_QUESTION.ToString(), mPointExpressionQuestion.mIdx + 1, eSurveyConstantType.Integer);

			// The text ends with a {0} placeholder after four carriage returns. The details
			// question refers to the point expression question through its constant name.
			mPointDetailsQuestion = inBuilder.AddQuesPointDetails(inResourceManager.GetString(ResMgr.eMessage.ThePOSIs) + "\r\r\r\r{0}", mCurrSurvey.RootChapter, eSurveyConstants.POINT_EXPRESSION_QUESTION.ToString(), inSurveyXMLHandler.PointValidationRule, inSurveyXMLHandler.RTL,inSurveyXMLHandler.POSRequiredForObservation, eSurveyConstants.POS_NOT_FOUND_MESSAGE.ToString());
			inBuilder.AddConstant(eSurveyConstants.POINT_DISPLAY_QUESTION.ToString(), mPointDetailsQuestion.mIdx + 1, eSurveyConstantType.Integer);
		}

		/// <summary>
		/// Adds a location store attachment when the service returns an ID for the store. An empty
		/// ID or any exception leaves the survey unchanged, and the exception is dropped without a
		/// report.
		/// </summary>
		private void CreateStoreAttachment(string inAttachmentName, int inStoreID)
		{
			try
			{
				Guid AttachID = DBMain.Service.GetSurveyAttachmentIDByExtRefNum((int)eSurveyAttachmentType.LocationStore, inStoreID);
				if (AttachID != Guid.Empty)
				{
					Attachment attach	= new Attachment(mCurrSurvey);
					attach.Name			= inAttachmentName;
					attach.AttachID		= AttachID;
					attach.ExtRefKey	= inStoreID;
					attach.Type			= SurveyToGo.Logic.eSurveyAttachmentType.LocationStore;
					mCurrSurvey.Attachments.Add(attach);
				}
			}
			catch (Exception )
			{
			}
		}

		/// <summary>
		/// Matches the attachment names from the XML against every header the service returns,
		/// using exact, case-sensitive comparison, and attaches each match to the survey. A name
		/// listed twice in inAttachmentsName is attached twice, since each entry searches on its
		/// own.
		/// </summary>
		private void SetAttachment(string[] inAttachmentsName)
		{
			bool first = false;
			SrvAttachHeader sah = null;
			SurveyToGo.Logic.Attachment attach = null;
			string attachmentName = string.Empty;

			DataSet allAttachments = DBMain.Service.GetSurveyAttachmentHeaders();
			SrvAttachHeaders attachments = new SrvAttachHeaders();
			attachments.LoadFromDataSet(allAttachments);

			for (int i = 0; i < inAttachmentsName.Length; i++)
			{
				first = false;
				attachmentName = inAttachmentsName[i];

				// Only the first header with a matching name is attached. Names that have no
				// header are silently ignored.
				for (int j = 0; (j < attachments.Count) && (false == first); j++)
				{
					sah = attachments[j];
					if (sah.Name == attachmentName)
					{
						first = true;

						attach = new SurveyToGo.Logic.Attachment(mCurrSurvey);
						attach.Name = attachmentName;
						attach.AttachID = sah.AttachID;

						mCurrSurvey.Attachments.Add(attach);
					}
				}
			}

		}

		/// <summary>
		/// Example: Cola "Zero" 'XL' becomes Cola Zero XL. A null name throws.
		/// </summary>
		private string MakeProductString(string inProduct)
		{
			// Double and single quotes are stripped, since the name is embedded in question text.
			string result = inProduct.Replace("\"", string.Empty);
			result = result.Replace("'", string.Empty);

			return result;
		}

		/// <summary>
		/// Routes lines to per-location lists or to the non-location list by their location ID.
		/// Each line advances sub-progress once.
		/// </summary>
		private void DistributeLineInfoToChapter(LineInfo[] inQuestions, Dictionary<int, int> inHashLocations, 
			List<LineInfo>[] ioChapters, List<LineInfo> ioNonLocation)
		{
			decimal	 location = new decimal(-1);
			int  chapterIndex = -1;

			OnInitSubProcessParams(0, inQuestions.Length, 0, 1);

			for (int i = 0; i < inQuestions.Length; i++)
			{
				// UDFProductFields[2] carries the location ID. 0 sends the line to the
				// non-location list, and any other value must be a key in inHashLocations.
				location = inQuestions[i].UDFProductFields[2];

				if (location == new decimal(0))
				{
					ioNonLocation.Add(inQuestions[i]);
				}
				else
				{
					// The decimal is truncated toward zero before the lookup, so 3.7 finds key 3.
					chapterIndex = inHashLocations[(int)location];
					ioChapters[chapterIndex].Add(inQuestions[i]);
				}

				OnFinishSubProcessItem();
			}
		}

		/// <summary>
		/// Same routing as DistributeLineInfoToChapter, but into ChapterProducts sets. An unknown
		/// location ID throws KeyNotFoundException, which stops the whole build.
		/// </summary>
		private void DistributeProductsToChapter(LineInfo[] inQuestions, Dictionary<int, int> inHashLocations, ChapterProducts[] ioChapters, ChapterProducts ioNonLocation)
		{
			decimal location = new decimal(-1);
			int  chapterIndex = -1;

			OnInitSubProcessParams(0, inQuestions.Length, 0, 1);

			for (int i = 0; i < inQuestions.Length; i++)
			{
				location = inQuestions[i].UDFProductFields[2];

				if (location == new decimal(0))
				{
					ioNonLocation.Add(inQuestions[i]);
				}
				else
				{
					chapterIndex = inHashLocations[(int)location];
					ioChapters[chapterIndex].Add(inQuestions[i]);
				}

				OnFinishSubProcessItem();
			}
		}

		/// <summary>
		/// Builds the end extra questions in list order. Each one is given its target question,
		/// looked up by ID, along with flags for being first or last in the list; with a single
		/// line both flags are true.
		/// </summary>
		private void AddAdditionalQuestionsEnd(Chapter inChapter, LineInfo[] inQuestions, Dictionary<string, Question>  inHashProducts, BravaVio inBuilder, SurveyXMLHandler inSurveyXMLHandler)
		{
			Question nextProductQues = null;
			Question additionalQues  = null;
			string	 askAdditionalQID;

			for (int i = 0; i < inQuestions.Length; i++)
			{
				// Marks the line as not tied to any location before the builder reads it.
				inQuestions[i].UDFProductFields[2] = -1; // dont associate

				// The product question is looked up by the ID in MiscDecFields[2]. If none was
				// registered, nextProductQues is null.
				inHashProducts.TryGetValue(inQuestions[i].MiscDecFields[2].ToString(), out nextProductQues);

				additionalQues = inBuilder.AddQuesVariableQuestionEnd(inQuestions[i].Name, inChapter, mEndOfSurveyQuestion, mSubmitQuestion, mLocationsQuestion, nextProductQues, i == 0, i == (inQuestions.Length - 1), inSurveyXMLHandler.RTL, inSurveyXMLHandler, inQuestions[i], mMessageHandler);

				askAdditionalQID = inQuestions[i].MiscStringFields[1];

				// Registers this question under its own ID so later lines can point to it. A
				// duplicate ID replaces the earlier entry.
				inHashProducts[askAdditionalQID] = additionalQues;

				OnFinishSubProcessItem();
			}
		}

		/// <summary>
		/// Works like AddAdditionalQuestionsEnd for the start extras. Each line is unlinked from
		/// locations, given its target from inHashProducts, built with the point details question
		/// and the product list questions, and registered under its own ID. The lookup runs before
		/// registering, so a line can point to a product or to an earlier line, but not to itself
		/// or to a later line.
		/// </summary>
		private void AddAdditionalQuestionsStart(Chapter inChapter, LineInfo[] inQuestions, Dictionary<string, Question> inHashProducts, BravaVio inBuilder, SurveyXMLHandler inSurveyXMLHandler, List<Question> inListQuestions)
		{
			Question nextProductQues = null;
			Question additionalQues  = null;
			string	 askAdditionalQID;
			
			for (int i = 0; i < inQuestions.Length; i++)
			{
				inQuestions[i].UDFProductFields[2] = -1; // dont associate

				inHashProducts.TryGetValue(inQuestions[i].MiscDecFields[2].ToString(), out nextProductQues);

				additionalQues  = inBuilder.AddQuesVariableQuestionStart(inQuestions[i].Name, inChapter, mPointDetailsQuestion, mLocationsQuestion, nextProductQues, i == 0, i == (inQuestions.Length - 1), inListQuestions, inSurveyXMLHandler.RTL, inSurveyXMLHandler, inQuestions[i], mMessageHandler);

				askAdditionalQID = inQuestions[i].MiscStringFields[1];

				inHashProducts[askAdditionalQID] = additionalQues;

				OnFinishSubProcessItem();
			}

		}

		/// <summary>
		/// Builds availability expression questions in list order from the questions linked to each
		/// one. inAvailabilityQuestions and inSurveyXMLHandler.Availabilities are indexed together,
		/// and the caller passes the same array for both.
		/// </summary>
		private void AddAvailabilityQuestions(Chapter inChapter, AvailabilityInfo[] inAvailabilityQuestions, SurveyXMLHandler inSurveyXMLHandler, Dictionary <string, List<Question>> inHashAvailability, BravaVio inBuilder)
		{
			List<int> availQIds = new List<int>();
						
			for (int i = 0; i < inSurveyXMLHandler.Availabilities.Length; i++)
			{
				string availName = string.Format("{0}", inSurveyXMLHandler.Availabilities[i].Name);
				string askAvailabilityQID = inSurveyXMLHandler.Availabilities[i].MiscStringFields[1].ToString();

				// An availability question is built only when some product or earlier availability
				// question linked to it, because its expression is made from those linked
				// questions. Unlinked ones are reported and skipped.
				if (!inHashAvailability.ContainsKey(askAvailabilityQID))
				{
					OnDisplaySubProcessMessage(string.Format("*** ERROR **** Availabilitiy QUID[{0}] NO PRODUCT POINTS TO IT!!", askAvailabilityQID));
				}
				else
				{
					// Set before building, so the builder reads 1 in UDFProductFields[0] for each
					// question it builds. Skipped entries keep their value.
					inSurveyXMLHandler.Availabilities[i].UDFProductFields[0] = 1;

					// The builder receives the linked questions, the submit question, first and
					// last flags by position in the full list, and the IDs of every availability
					// question built so far.
					Question availExpQues = inBuilder.AddQuesAvailabilityExpression(availName, inChapter, inHashAvailability[askAvailabilityQID].ToArray(), mSubmitQuestion, i == 0, i == (inSurveyXMLHandler.Availabilities.Length - 1), inSurveyXMLHandler.RTL, inSurveyXMLHandler, inSurveyXMLHandler.Availabilities[i], mMessageHandler,availQIds);

					// Collected IDs are passed to the following availability questions, so order
					// in the list matters.
					availQIds.Add(availExpQues.ID);

					// Linking this question to another makes it feed that one. The target must
					// therefore come later in the list, because earlier ones have already been
					// built.
					if (inAvailabilityQuestions[i].LinkedTo != string.Empty)
					{
						string linkedToQID = inAvailabilityQuestions[i].LinkedTo.ToString();
						if (!inHashAvailability.ContainsKey(linkedToQID))
						{
							inHashAvailability[linkedToQID] = new List<Question>();
						}

						inHashAvailability[linkedToQID].Add(availExpQues);
					}
				}

				OnFinishSubProcessItem();
			}

		}

		/// <summary>
		/// Builds a chapter's start questions one by one, stamping each line with the chapter's
		/// location ID first. They get no target question, no first or last flag and no product
		/// list, and the built questions are not kept.
		/// </summary>
		private void AddChapterStartQuestions(LineInfo[] inStartQuestions, Chapter inChapter, int inLocation, BravaVio inBuilder, SurveyXMLHandler inSurveyXMLHandler)
		{
			for (int i = 0; i < inStartQuestions.Length; i++)
			{
				inStartQuestions[i].UDFProductFields[2] = inLocation;
				Question startQuestion = null;
				inBuilder.AddQuesVariableQuestionStart(inStartQuestions[i].Name, inChapter, mPointDetailsQuestion, mLocationsQuestion, startQuestion, false, false, null, inSurveyXMLHandler.RTL, inSurveyXMLHandler, inStartQuestions[i], mMessageHandler);

				OnFinishSubProcessItem();
			}
		}

		/// <summary>
		/// Builds one question per product line, grouped by product key in the key order of
		/// inChapterProducts. For each key it may also hide that key's answer in the list question,
		/// when every product under the key has a visibility expression.
		/// </summary>
		private void AddProductQuestions(Dictionary<int, int> inLocationHash, ChapterProducts[] inAllChapterProducts, ChapterProducts inChapterProducts, Chapter inChapter, Dictionary<string, Question> inHashProducts, Dictionary<string, List<Question>> inHashAvailability, BravaVio inBuilder, SurveyXMLHandler inSurveyXMLHandler, Question inListQuestion, string inLocationName ,int inStartOfProductAnswersInList)
		{
			List<LineInfo> currProductsList = null;
			// listAnswerIdx counts product keys, so each key is one answer in the product list.
			// The answer position is the offset plus this count.
			int listAnswerIdx = 0;

			foreach (string key in inChapterProducts.OrderedProductKeys)
			{
				string collectAllAnswerVisibleExpression = string.Empty;
				currProductsList = inChapterProducts[key];
								
				string	productAnswerVisExpression = string.Empty;
				int numProductsWithAnswerVisible = 0;
				for (int i = 0; i < currProductsList.Count; i++)
				{
					string prodQText = null;
					if (inSurveyXMLHandler.UseIterations)
					{
						// MiscStringFields[4] is a format string where {0} is the location name
						// and {1} is the product name. In iteration mode a placeholder stands in
						// for the location name.
						prodQText = String.Format(currProductsList[i].MiscStringFields[4],"@_@ITERNAME@_@",MakeProductString(currProductsList[i].Name));
					}
					else
					{
						prodQText = String.Format(currProductsList[i].MiscStringFields[4],inLocationName,MakeProductString(currProductsList[i].Name));
					}

					string productQID = currProductsList[i].MiscStringFields[1];
					// Each product gets first and last flags within its key, its index i, the list
					// question's index and the key's answer position. For example, offset 2 and
					// the third key give position 4.
					Question productQuestion = inBuilder.AddQuesProduct(prodQText,currProductsList[i].Name, inChapter, inListQuestion, i == 0, i == (currProductsList.Count - 1), i, inListQuestion.mIdx, (listAnswerIdx + inStartOfProductAnswersInList), inSurveyXMLHandler.RTL, inSurveyXMLHandler, currProductsList[i], mMessageHandler, out productAnswerVisExpression);

					// Overwrites any earlier question with the same ID, including one from another
					// location's chapter, because the map is shared across fills.
					inHashProducts[productQID] = productQuestion;

					if (inSurveyXMLHandler.UseIterations)
					{
						// In iteration mode one product question serves every location, so each
						// location's line at the same position under this key sets that
						// iteration's UDFs. Locations with fewer lines under the key are skipped.
						foreach (ChapterProducts cp in inAllChapterProducts)
						{
							List<LineInfo> infoList = cp[key];
							if(i < infoList.Count)
							{
								LineInfo li = infoList[i];
								inBuilder.SetIterationUDFs(cp.LocationID, productQuestion, li.UDFProductFields, inSurveyXMLHandler);
							}
						}
					}

					// A blank or whitespace-only expression counts as no expression.
					if (productAnswerVisExpression != null && productAnswerVisExpression != string.Empty && productAnswerVisExpression.Trim() != string.Empty)
					{
						numProductsWithAnswerVisible++;
						if (collectAllAnswerVisibleExpression == string.Empty)
						{
							collectAllAnswerVisibleExpression = productAnswerVisExpression;
						}
						else
						{
							// Identical expressions are not repeated, and different ones are ORed
							// together. For example, A then B then A gives "(A) || (B)".
							if (collectAllAnswerVisibleExpression != productAnswerVisExpression)
								collectAllAnswerVisibleExpression = String.Format("({0}) || ({1})",collectAllAnswerVisibleExpression,productAnswerVisExpression);
						}
					}


					// LinkedTo names an availability question, and this product becomes one of the
					// inputs to that question's expression.
					if (currProductsList[i].LinkedTo != string.Empty)
					{
						string linkedToQID = currProductsList[i].LinkedTo.ToString();
						if (!inHashAvailability.ContainsKey(linkedToQID))
						{
							inHashAvailability[linkedToQID] = new List<Question>();
						}


						inHashAvailability[linkedToQID].Add(productQuestion);
					}

					OnFinishSubProcessItem();


				}

				// The list answer is hidden only when every product under the key has a visibility
				// expression. A single product that is always visible keeps the answer shown. The
				// answer index passed here is one-based, hence the +1.
				if(collectAllAnswerVisibleExpression != string.Empty && numProductsWithAnswerVisible == currProductsList.Count)
				{
					// The hide rule is appended to the list question's start action. With offset
					// 2, key index 2 and expression X, it appends "if (!(X))
					// SetAnswerVisible(CurrQues, 5, false);".
					string newCode = mCurrUL.GetQuestionActionStart(inListQuestion.mIdx);
					newCode +=
						string.Format("if (!({0})) SetAnswerVisible(CurrQues, {1}, false); \r\n",collectAllAnswerVisibleExpression,(listAnswerIdx + inStartOfProductAnswersInList + 1));
					mCurrUL.SetQuestionActionStart(inListQuestion.mIdx, newCode, true);
				}
				// Advances once per key, whether or not a hide rule was written for it.
				listAnswerIdx++;
			}
		}

		/// <summary>
		/// Builds a chapter's end questions with the location ID stamped on each line. Only the
		/// last line is flagged as last, and each one receives the jump expression and the
		/// end-of-survey question.
		/// </summary>
		private void AddChapterEndQuestions(LineInfo[] inEndQuestions, Chapter inChapter, int inLocation, BravaVio inBuilder, SurveyXMLHandler inSurveyXMLHandler, Question inJumpEndExpressionQues)
		{
			for (int i = 0; i < inEndQuestions.Length; i++)
			{
				inEndQuestions[i].UDFProductFields[2] = inLocation;
				Question endQuestion = null;
				inBuilder.AddQuesLocationQuestionEnd(inEndQuestions[i].Name, inChapter, mPointDetailsQuestion, mLocationsQuestion, endQuestion, false, i == (inEndQuestions.Length - 1), inJumpEndExpressionQues, mEndOfSurveyQuestion, inSurveyXMLHandler.RTL, inSurveyXMLHandler, inEndQuestions[i], mMessageHandler);
				OnFinishSubProcessItem();
			}
		}

		/// <summary>
		/// Creates and stores one active instance of the open survey. The stored instance is
		/// created first, so its ID can be copied onto the logic instance before that instance is
		/// saved into a DataSet and written to the store. It needs Open to have run and catches no
		/// exceptions.
		/// </summary>
		public void ActivateSurveyOnPDA()
		{
			SurveyToGo.Logic.Instance	thisInstance		= new SurveyToGo.Logic.Instance(mCurrSurvey);
			ISurveyStoreInstance		newStoredInstance	= mCurrStoringSurvey.CreateNewInstance(thisInstance.InstanceName);
			
			thisInstance.SurveyID		= mCurrSurvey.ID;
			// Local time, not UTC.
			thisInstance.TimeCreated	= DateTime.Now;
			DataSet	instanceAsDS		= new DataSet();
			Instances	instances		= new Instances();
			instances.Add(thisInstance);
			thisInstance.InstanceID		= newStoredInstance.ID;
			// Marks the instance as active for the handheld client type.
			thisInstance.SetActiveOn(eClientTypes.PDA,true);
			instances.SaveToDataSet(ref instanceAsDS);

			newStoredInstance.Data = instanceAsDS;
		}

		//***************************************************************
		// Event triggers
		//***************************************************************

		private void OnInitProcessParams(int inMinimum, int inMaximum, int inValue, int inStep)
		{
			// Each On method checks for subscribers first, so raising an event with none attached
			// does nothing.
			if (InitProcessParams != null)
			{
				InitProcessParams(this, new InitProcessParamsEventArgs(inMinimum, inMaximum, inValue, inStep));
			}
		}

		private void OnInitSubProcessParams(int inMinimum, int inMaximum, int inValue, int inStep)
		{
			if (InitSubProcessParams != null)
			{
				InitSubProcessParams(this, new InitProcessParamsEventArgs(inMinimum, inMaximum, inValue, inStep));
			}
		}

		private void OnDisplayProcessMessage(string inMessage)
		{
			if (DisplayProcessMessage != null)
			{
				DisplayProcessMessage(this, new DisplayProcessMessageEventArgs(inMessage));
			}
		}

		private void OnDisplaySubProcessMessage(string inMessage)
		{
			if (DisplaySubProcessMessage != null)
			{
				DisplaySubProcessMessage(this, new DisplayProcessMessageEventArgs(inMessage));
			}
		}

		private void OnFinishProcessItem()
		{
			if (FinishProcessItem != null)
			{
				FinishProcessItem(this, new EventArgs());
			}
		}

		private void OnFinishSubProcessItem()
		{
			if (FinishSubProcessItem != null)
			{
				FinishSubProcessItem(this, new EventArgs());
			}
		}
	}
}
