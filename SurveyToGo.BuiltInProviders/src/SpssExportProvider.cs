/*
 * Writes survey results to an SPSS .sav file through an SPSSDoc object, as a results-only export
 * provider. The inherited ResultsExporter calls the overrides here. ResetDocument creates the
 * document, the Render*Title methods define one SPSS variable per column, and each case is written
 * between StartSubject and EndSubject through SetCell and SetExtraColCell. SaveAndCloseDocument
 * closes the file. Every step shares mSpssDoc, so nothing may touch it before ResetDocument or
 * after SaveAndCloseDocument or Dispose. Errors while defining variables are shown in a message
 * box and then rethrown to stop the export.
 */
using System;
using System.Reflection;
using System.IO;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Drawing;
using Lorbenix.UILib.Wizard;
using SurveyToGo.Logic;
using SurveyToGo.BuiltInProviders;
using SurveyToGo.Providers;

namespace SurveyToGo.BuiltInProviders
{
	/// <summary>
	/// The provider properties are fixed answers to the export framework. The Base region does the
	/// actual .sav writing on top of ResultsExporter.
	/// </summary>
	public class SpssExportProvider : ResultsExporter, IExportProvider, IDisposable
	{
		/// <summary>
		/// The open SPSS document for the current export. ResetDocument creates it, and
		/// SaveAndCloseDocument and Dispose set it back to null. Every Render, Set, Start and End
		/// method dereferences it without a null check.
		/// </summary>
		private SPSSDoc mSpssDoc;

		#region Provider_Props
    
		public bool UserVisible
		{
			get { return true; }
		}
    
		public bool SupportsObject
		{
			get { return false; }
		}
    
		/// <summary>
		/// Returns null, which matches SupportsObject being false.
		/// </summary>
		public object GetObject()
		{
			return null;
		}
    
		public bool SupportsCompressedTable
		{
			get { return true; }
		}
    
		public bool SupportsXmlExport
		{
			get { return true; }
		}
    
		/// <summary>
		/// Passes false to the base class's text-export switch before any export starts. SetCell
		/// later tells String values apart from double and decimal values by their Type.
		/// </summary>
		public SpssExportProvider()
		{
			this.SetExportAsText(false);
		}

        /// <summary>
        /// Disposing(false) releases nothing, because only the true branch touches mSpssDoc. The
        /// finalizer therefore leaves the managed SPSSDoc alone.
        /// </summary>
        ~SpssExportProvider()
        {
            Disposing(false);
        }
        		
		#endregion
		
		#region Params
    
		public bool SupportsColumnName
		{
			get { return true; }
		}
    
		public bool SupportsResultsOptions
		{
			get { return true; }
		}
    
		public bool SupportsSurveyOptions
		{
			get { return false; }
		}
    
		/// <summary>
		/// No property page is offered, which is consistent with HasPropertyPage returning false.
		/// </summary>
		public WizPage GetPropPage(HybridDictionary inExportProps)
		{
			return null;
		}
    
		public bool IsAvailable
		{
			get { return true; }
		}
		
		public WizPage GetExportPage(HybridDictionary inExportProps)
		{
			return null;
		}
		
		public bool HasPropertyPage
		{
			get { return false; }
		}	

        public bool UsesDefaultFileSave
        {
            get { return true; }
        }
    
		public Image LargeImage
		{
			get 
			{
				// Each read loads the embedded multi-size icon again at 32x32 and returns a new
				// Bitmap. Callers own the returned image.
				Icon ic = new System.Drawing.Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.BuiltInProviders.icoSpssExport32x32_16x16.ico"),32,32);
				return ic.ToBitmap();
			}
		}
		
		public Image SmallImage
		{
			get
			{
				// Works the same way as LargeImage but picks the 16x16 size from the same icon
				// resource.
				Icon ic = new System.Drawing.Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.BuiltInProviders.icoSpssExport32x32_16x16.ico"),16,16);
				return ic.ToBitmap();
			}
		}
		
		public bool SupportsSurveys
		{
			get { return false; }
		}
		
		public bool SupportsResults
		{
			get { return true; }
		}
		
		public bool SupportsBoth
		{
			get { return false; }
		}
    
		public bool SupportAttachments
		{
			get { return true; }
		}	
		
		public string ProviderName
		{
			get { return "SPSS Export Provider";}
		}
		
		/// <summary>
		/// The extension does not depend on the export properties; it is always .sav.
		/// </summary>
		public string GetFileExtention(HybridDictionary inExportProps)
		{
			return ".sav";
		}
    
		public string GetFileExtentionDesc(HybridDictionary inExportProps)
		{
			return "SPSS Data documents (*.sav)";
		}
		
		/// <summary>
		/// Combines the two members above so a save dialog gets the extension and its description
		/// in one call.
		/// </summary>
		public void GetFileSaveProps(out string outDefExt, out string outDefExtDesc, HybridDictionary inExportProps)
		{
			outDefExt     = GetFileExtention(inExportProps);
			outDefExtDesc = GetFileExtentionDesc(inExportProps);
		}
		
		public bool OpenExportFile
		{
			get { return true; }
		}	

        #endregion
		
		#region Base
    
		/// <summary>
		/// Tells the base class that column names must be unique, because every column becomes an
		/// SPSS variable.
		/// </summary>
		protected override bool SupportsDuplicateColumns
		{
			get { return false; }
		}
		
		/// <summary>
		/// The variable name is read from mExportProps under the enum member's name, for example
		/// the key "ColTitleDuration". Duration, Longitude, Latitude and Completed become numeric
		/// and every other title stays a string. These four must stay in step with the numeric
		/// cases in SetExtraColCell.
		/// </summary>
		protected override void RenderExtraColTitle(eExtraColumns inCol, eExtraColumnTitles inExtraColTitle)
		{
			String s = (String)mExportProps[inExtraColTitle.ToString()];
			eVarTypes type = eVarTypes.evtString;
			switch (inExtraColTitle)
			{
				case eExtraColumnTitles.ColTitleDuration:
				case eExtraColumnTitles.ColTitleLongitude:
				case eExtraColumnTitles.ColTitleLatitude:
				case eExtraColumnTitles.ColTitleCompleted:
					type = eVarTypes.evtNumeric;
					break;
				case eExtraColumnTitles.ColTitleDate:
					break;
				case eExtraColumnTitles.ColTitleUpload:
					break;
			}
			AddSimpleParam(type, s);
        }
        
		/// <summary>
		/// This counter is only ever incremented, so score variables are named S_1, S_2, … in the
		/// order RenderScoreTitle runs.
		/// </summary>
		private int mScoreIdx = 0;
		protected override void RenderScoreTitle(Score inScore)
        {
			// The pre-increment makes the first score S_1. The score's own Name becomes the
			// variable label, not the variable name.
			String outParam = string.Format("S_{0}", ++mScoreIdx);
			AddSimpleParam(eVarTypes.evtNumeric, outParam, inScore.Name);
        }
		
		/// <summary>
		/// The {0} in these messages is the 1-based question number, passed as mIdx + 1.
		/// </summary>
		const string kErrMsgFormatVar     = "Question ({0}) has an illegal SPSS VariableName format.";
		const string kErrMsgFormatMissing = "Question ({0}) has an illegal SPSS MissingValue format.";
		const string kErrMsgFormatCoding  = "Question ({0}) has an illegal SPSS Coding format.";
		const string kErrMsgFooter        = "\nPlease change and try again.";
		const string kErrMsgCaption       = "SPSS Export";
		/// <summary>
		/// AddCommentTitle uses these label formats. For question "Rate" and topic "Staff", the
		/// short form gives "Rate [Comment]" and the long form gives "Rate (Staff) [Comment]".
		/// </summary>
		protected const string kLongCommentLabelFormat = "{0} ({1}) [Comment]";
		protected const string kShortCommentLabelFormat= "{0} [Comment]";
		protected const string kLongIntervalsLabelFormat = "{0} ({1}) [Intervals]";
		protected const string kShortIntervalsLabelFormat= "{0} [Intervals]";

		/// <summary>
		/// Defines the SPSS variables for one question, in an order that depends on its type: one
		/// variable, one per topic, one per answer, or one per ranked position, each optionally
		/// followed by a comment or intervals variable. Any failure shows a message box and is
		/// rethrown as a plain Exception that carries only the message.
		/// </summary>
		protected override void RenderQuestionTitle(Question inQues, string mColTitleFormat, int inIterationIndex)
        {
			// Line breaks are flattened so labels stay on one line. For example, "How\r\nold?"
			// becomes "How old?".
			String QText    = inQues.TranslatedText.Replace("\r\n"," ").Replace("\n"," ");
			String paramName = GetTitle(inQues, mColTitleFormat, inIterationIndex);
			// This is the iteration prefix for labels, not for variable names. It is empty when
			// inIterationIndex is negative.
			string varPrefix = GetSPSSLabelPrefix(inQues, inIterationIndex);

			//SPSS does not allow a variable name to start with anumeric character.
			//therefore we'll insert a leading 'V'
			//V1XXX is legal, 1XXXX is not
			if (Char.IsDigit(paramName, 0))
			{
				paramName = "V" + paramName;
			}

			String errMsg = String.Empty;
			// Shared by the cases below to hold each answer's coding value before it is passed to
			// SetVarCodingN.
			double coding = 0;
			
			try
			{
				switch (inQues.QuestionType)
				{
					case eQuestionType.eqtScale:
					case eQuestionType.eqtNumeric:
						// A scale or numeric question yields one numeric variable, carrying the
						// question's missing value if one is set.
						AddParamAndMissingVal(eVarTypes.evtNumeric,paramName,QText,inQues.MissingValue, inQues.mIdx, varPrefix);
						AddCommentTitle(inQues, paramName,true, String.Empty, varPrefix);
						break;
						
					case eQuestionType.eqtFreeText:	
						// The whole-question text variable is added only when there are no topics
						// or topics are exported unsplit. When topics exist and are unsplit, the
						// loop below still adds per-topic variables as well.
						if ((inQues.Topics.Count == 0) || (inQues.ExportTopicsUnSplited))
						{
							AddParamAndMissingVal(eVarTypes.evtHugeString,paramName,QText,null, inQues.mIdx, varPrefix);
							AddCommentTitle(inQues, paramName,true, String.Empty, varPrefix);
							
							//theoritcally we don't need this code since there is no values yet, but it important for categories
							if (inQues.ExportBothWays)
								AddParamAndMissingVal(eVarTypes.evtHugeString,paramName+"_T",QText,null, inQues.mIdx, varPrefix);
						}
						
						// Each active topic gets its own huge-string variable, labelled with the
						// topic text, and a long-form comment variable.
						foreach(Topic t in inQues.Topics)
						{
							if (t.IsActive)
							{
								// paramName is overwritten for each topic, so from here on it no
								// longer holds the question-level name.
								paramName = GetTitle(t, mColTitleFormat);
								String tQuesText = t.TranslatedText.Replace("\r\n"," ").Replace("\n"," ");
								AddParamAndMissingVal(eVarTypes.evtHugeString,paramName,tQuesText,null, inQues.mIdx, varPrefix);
								AddCommentTitle(inQues, paramName,false, tQuesText, varPrefix);
							}
						}
						break;
                        
					case eQuestionType.eqtMultiText:
						// Multi-text questions have no question-level variable; only active topics
						// produce variables.
						foreach(Topic t in inQues.Topics)
						{
							if (t.IsActive)
							{
								paramName = GetTitle(t, mColTitleFormat);
								String tQuesText = t.TranslatedText.Replace("\r\n"," ").Replace("\n"," ");
								AddParamAndMissingVal(eVarTypes.evtHugeString,paramName,tQuesText,null, inQues.mIdx, varPrefix);
								AddCommentTitle(inQues, paramName,false, tQuesText, varPrefix);
							}
						}
						break;
                        
					case eQuestionType.eqtExpression:
					case eQuestionType.eqtDateTime:
						// Expression and date-time answers are stored as long strings with no
						// missing value.
						AddParamAndMissingVal(eVarTypes.evtLongString, paramName,QText,null, inQues.mIdx, varPrefix);
						AddCommentTitle(inQues, paramName,true, String.Empty, varPrefix);
						break;
                        
					case eQuestionType.eqtMatrix:
					case eQuestionType.eqtMultiNumeric:
					case eQuestionType.eqtStopper:
					case eQuestionType.eqtCounters:
						// Unsplit counters get one comment (or intervals) variable after all
						// topics, as the rows write it, instead of one per topic.
						bool unsplitCounters = (inQues.QuestionType == eQuestionType.eqtCounters) && inQues.ExportTopicsUnSplited;
						// Keeps the question-level name, because the loop below overwrites
						// paramName. The unsplit counters comment needs this saved name.
						String quesParamName = paramName;
						foreach(Topic t in inQues.Topics)
						{
							if (t.IsActive)
							{
								String tQuesText = t.TranslatedText.Replace("\r\n"," ").Replace("\n"," ");
								paramName = GetTitle(t, mColTitleFormat);
								// For question "Visits" with topics "Shop" and "Web", the labels
								// become "Visits (Shop)" and "Visits (Web)".
								String ParamFullName = String.Format("{0} ({1})", QText, tQuesText);
								AddParamAndMissingVal(eVarTypes.evtNumeric, paramName, ParamFullName, inQues.MissingValue, inQues.mIdx, varPrefix);
								if (!unsplitCounters)
									AddCommentTitle(inQues, paramName, false, tQuesText, varPrefix);
							}
						}
						if (unsplitCounters)
							AddCommentTitle(inQues, quesParamName, true, String.Empty, varPrefix);
						break;
                        
					case eQuestionType.eqtMultiTopics:
                    {
						//each topic has aparameter for each coded answer
						foreach(Topic t in inQues.Topics)
						{
							if (t.IsActive)
							{
								paramName = GetTitle(t, mColTitleFormat);
								String tQuesText = t.TranslatedText.Replace("\r\n"," ").Replace("\n"," ");
								String ParamFullName = String.Format("{0} ({1})", QText, tQuesText);
								// Each topic becomes a numeric variable. The loop below gives it
								// one value label per active answer, so every topic shares the
								// same code list.
								AddParamAndMissingVal(eVarTypes.evtNumeric,paramName, ParamFullName, inQues.MissingValue, inQues.mIdx, varPrefix);
                            
								//the coding is done for each of the possibilities so we can use it for stats, at GetData() time
								foreach(Answer a in inQues.Answers)
								{
									if (a.IsActive)
									{
										coding = (double)a.Coding;
										// A false result from SetVarCodingN aborts the whole
										// question through the catch block below.
										if (mSpssDoc.SetVarCodingN(paramName,a.TranslatedText,coding) == false)
											throw (new Exception());
									}
								}
                                
								AddCommentTitle(inQues, paramName, false, tQuesText, varPrefix);
							}
						}
						break;
                    }
					case eQuestionType.eqtMultiSelect:
					case eQuestionType.eqtRating:
                    {
                        // Records whether the separately coded section already created the
                        // other-specify variable, so the regular section does not add a second
                        // one.
                        Boolean specialOtherSpecAdded = false;
                        // With separate coding, each active answer becomes its own variable whose
                        // only value label is that answer's CodingChecked value.
                        if (inQues.ExportBothWays || inQues.CodeAnsSepartly)
                        {
                            Answer otherSpecAnsAtEnd = null;
                            foreach (Answer a in inQues.Answers)
                            {
                                if (a.IsActive)
                                {
                                    String ansText = a.TranslatedText.Replace("\r\n", " ").Replace("\n", " ");
                                    paramName = GetTitle(a, mColTitleFormat);
                                    String ParamFullName = String.Format("{0} ({1})", QText, ansText);
                                    AddParamAndMissingVal(eVarTypes.evtNumericValues, paramName, ParamFullName, null, inQues.mIdx, varPrefix);
                                    mSpssDoc.SetVarCodingN(paramName, ansText, (double)(a.CodingChecked));
                                    // The other-specify variable is added right after its answer
                                    // unless OtherSpecAtEnd is set. In that case only the last
                                    // such answer is remembered and its variable is added after
                                    // all answers.
                                    if (a.IsOtherSpecify && !GetIsDoNotExpOtherSpec())
                                    {
                                        if (!inQues.OtherSpecAtEnd)
                                        {
                                            specialOtherSpecAdded = true;
                                            CreateOtherSpecParam(inQues, QText, a, inIterationIndex, varPrefix);
                                        }
                                        else
                                            otherSpecAnsAtEnd = a;
                                    }
                                }
                            }

                            if (otherSpecAnsAtEnd != null && !GetIsDoNotExpOtherSpec())
                            {
                                specialOtherSpecAdded = true;
                                CreateOtherSpecParam(inQues, QText, otherSpecAnsAtEnd, inIterationIndex, varPrefix);
                            }
                        }
                        // Regular line:
						if ((inQues.QuestionType == eQuestionType.eqtRating || inQues.QuestionType == eQuestionType.eqtMultiSelect)
							&& (inQues.ExportBothWays || !inQues.CodeAnsSepartly))
						{
							// Recomputes the question-level name, because the answer loop
							// overwrote paramName, and applies the same leading-V rule as above.
							paramName = GetTitle(inQues, mColTitleFormat, inIterationIndex);
							if (Char.IsDigit(paramName, 0))
								paramName = "V" + paramName;

                            // Sets how many ranked-position variables to create. With RangeMax 3
                            // you get Q_O1 to Q_O3. With RangeMax 0 or 1 and five answers, you get
                            // _O1 to _O5, because Answers.Count also counts inactive answers.
                            int range = (int)inQues.RangeMax;
                            if (inQues.RangeMax <= 1)//"Normal" scale, Range max is not set
                                range = inQues.Answers.Count;

                            // A format template, so "Q5" becomes "Q5_O{0}", which yields Q5_O1,
                            // Q5_O2 and so on.
                            String paramNameIter = paramName + "_O{0}";
                            Answer otherSpecAns = null;

							for (int i = 0; i < range; i++)
							{
								// Every position variable receives the full set of active answer
								// codes, so any answer can appear in any rank.
								paramName = String.Format(paramNameIter, i + 1);
								AddParamAndMissingVal(eVarTypes.evtNumericValues, paramName, QText, inQues.MissingValue, inQues.mIdx, varPrefix);
								foreach(Answer a in inQues.Answers)
								{
									if (a.IsActive)
									{
										coding = (double)a.Coding;
										if (mSpssDoc.SetVarCodingN(paramName,a.TranslatedText,coding) == false)
											throw (new Exception());
                                        // Ends up as the last active other-specify answer; the
                                        // single other-specify variable below uses it for its
                                        // label.
                                        if (a.IsOtherSpecify)
                                            otherSpecAns = a;
									}
								}
							}
                            // Create One "Other Specify" parameter only.
                            if (inQues.HasOtherSpecify && !specialOtherSpecAdded &&  !GetIsDoNotExpOtherSpec())
                            {
                                // If no other-specify answer is active, otherSpecAns is null and
                                // the label falls back to the question text alone.
                                CreateOtherSpecParam(inQues, QText, otherSpecAns, inIterationIndex, varPrefix);
                            }

						}
						// paramName here is the last name created: the last _O variable, or the
						// last per-answer variable, or the question name when neither block ran.
						// The comment variable is named after it.
						AddCommentTitle(inQues, paramName, true, String.Empty, varPrefix);
						break;
                    }
					case eQuestionType.eqtYesNo:
						//single parameter, the coding defines yes and on
						AddParamAndMissingVal(eVarTypes.evtNumericValues, paramName,QText,inQues.MissingValue, inQues.mIdx, varPrefix);
						AddCommentTitle(inQues, paramName, true, String.Empty, varPrefix);

						//Coding NO
						coding = Double.Parse(inQues.NoCoding);
						if (mSpssDoc.SetVarCodingN(paramName,"No", coding) == false)
							throw (new Exception());

						//Coding Yes
						coding = Double.Parse(inQues.YesCoding);
						if (mSpssDoc.SetVarCodingN(paramName,"Yes", coding) == false)
							throw (new Exception());
						
						break;
						
					case eQuestionType.eqtAmerican:
                        if (inQues.CodeAnsSepartly)
                        {
                            // This jumps into the Rating block, where only the separately coded
                            // section runs, because the regular section requires Rating or
                            // MultiSelect. The break at the end of that block skips the
                            // other-specify and comment steps below, and the Rating block adds its
                            // own comment variable.
                            goto case (eQuestionType.eqtRating);
                        }
                        else if (inQues.IsSpecialCodedAnswers())
                        {
                            // Special coded answers are stored as a short string, with no value
                            // labels and no missing value.
                            AddParamAndMissingVal(eVarTypes.evtShortString, paramName, QText, null, inQues.mIdx, varPrefix);
                        }
                        else
                        {
                            AddParamAndMissingVal(eVarTypes.evtNumericValues, paramName, QText, inQues.MissingValue, inQues.mIdx, varPrefix);
                            foreach (Answer a in inQues.Answers)
                            {
                                if (a.IsActive)
                                {
                                    coding = (double)a.Coding;
                                    if (mSpssDoc.SetVarCodingN(paramName, a.TranslatedText, coding) == false)
                                        throw (new Exception());
                                }
                            }
                        }
						if (inQues.HasOtherSpecify && !GetIsDoNotExpOtherSpec())
                        {
                            // A null answer gives the label "<question> [Other (specify)]" with no
                            // answer text.
                            CreateOtherSpecParam(inQues, QText, null, inIterationIndex, varPrefix);
                        }

						AddCommentTitle(inQues, paramName, true, string.Empty, varPrefix);
						break;
				}
			}
			catch ( Exception e )
			{
				// A FormatException, or an exception with an empty message, is reported with the
				// coding message. Other exceptions, such as the variable-name and missing-value
				// errors, keep their own message. The box is shown before rethrowing, so callers
				// get only the message text.
				errMsg = e.Message;
			
				if ( errMsg == string.Empty || e is System.FormatException )
					errMsg = String.Format(kErrMsgFormatCoding, inQues.mIdx + 1);
				
				MessageBox.Show(errMsg + kErrMsgFooter,kErrMsgCaption,MessageBoxButtons.OK,MessageBoxIcon.Stop);
				
				throw (new Exception(errMsg));
			}
        }

        /// <summary>
        /// Iteration variable names use the same "I_&lt;index&gt;" prefix that other-specify names
        /// use.
        /// </summary>
        protected override string GetIterationNameForVariable(Chapter inChapter, int inIterationId)
        {
            return GetSPSSVarPrefix(inChapter, inIterationId);
        }

        /// <summary>
        /// Returns an empty string for a negative id or a null chapter. Otherwise it prefixes the
        /// index that GetIterationIndex returns, so index 2 gives "I_2".
        /// </summary>
        private string GetSPSSVarPrefix(Chapter inChapter, int inIterationId)
        {
            String sIteraVarName = String.Empty;
            if ((inIterationId >= 0) && (inChapter != null))
                sIteraVarName = "I_" + inChapter.GetIterationIndex(inIterationId, true).ToString();

            return sIteraVarName;
        }
        /// <summary>
        /// Resolves the iteration chapter from the question's own chapter, then applies the chapter
        /// overload. A negative id means no iteration and returns an empty string.
        /// </summary>
        private string GetSPSSVarPrefix(Question inQuestion, int inIterationId)
        {
            String sIteraVarName = String.Empty;
            if ( inIterationId >= 0 )
            {
                Chapter iterationChap = inQuestion.Chapter.GetIterationChapter();
                sIteraVarName = GetSPSSVarPrefix(iterationChap, inIterationId);
            }

            return sIteraVarName;
        }

        /// <summary>
        /// Returns an empty string for a negative id or a null chapter. Otherwise it returns
        /// whatever GetIterationName gives for the id, with "Iteration_" passed as its second
        /// argument.
        /// </summary>
        private string GetSPSSLabelPrefix(Chapter inChapter, int inIterationId)
        {
            String sIteraLabel = String.Empty;
            if ((inIterationId >= 0) && (inChapter!= null))
                sIteraLabel = inChapter.GetIterationName(inIterationId, "Iteration_");

            return sIteraLabel;
        }
        private string GetSPSSLabelPrefix(Question inQuestion, int inIterationId)
        {
            String sIteraLabel = String.Empty;
            if (inIterationId >= 0)
            {
                Chapter iterationChap = inQuestion.Chapter.GetIterationChapter();
                sIteraLabel = GetSPSSLabelPrefix(iterationChap, inIterationId);
            }

            return sIteraLabel;
        }

        /// <summary>
        /// The variable name is the iteration variable prefix joined by "_" to OtherSpecVarName.
        /// With prefix I_2 and name "Q5_Other" this gives "I_2_Q5_Other"; without an iteration it
        /// is just "Q5_Other". Integer-only or numeric-only input makes it numeric; otherwise it is
        /// a string. It never gets a missing value.
        /// </summary>
        private void CreateOtherSpecParam(Question inQues, string inQuesText, Answer otherSpecAns, int inIterationIdx, string inIterPrefix)
        {
            String sIterationVarPrefix = GetSPSSVarPrefix(inQues, inIterationIdx);
            if (sIterationVarPrefix != String.Empty)
                sIterationVarPrefix += "_";

            String paramName2 = sIterationVarPrefix + inQues.OtherSpecVarName;
            String ParamFullName2 = otherSpecAns == null ? 
				String.Format("{0} [Other (specify)]",inQuesText) : 
				String.Format("{0} ({1}) [Other (specify)]", inQuesText, otherSpecAns.TranslatedText);
            eVarTypes paramVarType = (inQues.OnlyIntegerInput || inQues.OnlyNumericInput) ? eVarTypes.evtNumeric : eVarTypes.evtString;
            AddParamAndMissingVal(paramVarType, paramName2, ParamFullName2, null, inQues.mIdx, inIterPrefix);
	
        }
		
        /// <summary>
        /// Adds a long-string comment variable when the question shows a comment box. Failing that,
        /// it adds a huge-string intervals variable for counters that keep times; otherwise it adds
        /// nothing. The variable names come from the inherited kCommentTitleFormat and
        /// kIntervalsTitleFormat applied to inVariableName.
        /// </summary>
        private void AddCommentTitle(Question inQues, String inVariableName, Boolean inShortComment, String inExtraText, string inIterPrefix)
        {
            String colTitle = String.Empty;
            String paramName = String.Empty;

            if (inQues.ShowAddComment)
            {
                if (inShortComment)
                    colTitle = String.Format(kShortCommentLabelFormat, inQues.TranslatedText);
                else
                    colTitle = String.Format(kLongCommentLabelFormat, inQues.TranslatedText, inExtraText);

                paramName = String.Format(kCommentTitleFormat, inVariableName);
                AddParamAndMissingVal(eVarTypes.evtLongString, paramName, colTitle, null, inQues.mIdx, inIterPrefix);
            }
            else if (inQues.KeepCounterTimes && inQues.QuestionType == eQuestionType.eqtCounters)
            {
                // Without a comment box, the rows write the counter intervals in this place.
                if (inShortComment)
                    colTitle = String.Format(kShortIntervalsLabelFormat, inQues.TranslatedText);
                else
                    colTitle = String.Format(kLongIntervalsLabelFormat, inQues.TranslatedText, inExtraText);

                paramName = String.Format(kIntervalsTitleFormat, inVariableName);
                AddParamAndMissingVal(eVarTypes.evtHugeString, paramName, colTitle, null, inQues.mIdx, inIterPrefix);
            }
        }

		/// <summary>
		/// Defines one variable and optionally its missing value. With iteration prefix "Loop A"
		/// and title "Age", the label becomes "(Loop A) Age". A -1 result from AddParam raises the
		/// variable-name error. A missing value that cannot be parsed, or is rejected by
		/// SetVarMissingValueN, raises the missing-value error. All these errors carry the 1-based
		/// question number.
		/// </summary>
		protected void AddParamAndMissingVal(eVarTypes inVarType, String inParamName, String inColTitle, String inMissingVal, int inQuesIdx, string inIterPrefix)
		{
			String paramName = inParamName;
			String errMsg = String.Empty;
			double t;
			String iterPrefixLbl = String.IsNullOrEmpty(inIterPrefix) ? inColTitle : String.Format("({0}) {1}",inIterPrefix,inColTitle);
            
			//Validate the legality and uniqness of the column title
			int p = mSpssDoc.AddParam(paramName, iterPrefixLbl, inVarType);
			if (p == -1)
			{
				errMsg = String.Format(kErrMsgFormatVar, inQuesIdx + 1);
				throw(new Exception(errMsg));
			}

			//SPSS Missing
			if ((inMissingVal != null) && (inMissingVal != String.Empty))
			{
				try
				{
					// Double.Parse uses the current culture, so "99" becomes 99.0 and a non-number
					// such as "n/a" ends up as the missing-value error.
					t = Double.Parse(inMissingVal);
				}
				catch( Exception e )
				{
					e.ToString();
					errMsg = String.Format(kErrMsgFormatMissing, inQuesIdx + 1);
					throw (new Exception(errMsg));
				}
				
				if (mSpssDoc.SetVarMissingValueN(paramName, (double)t) == false)
				{
					errMsg = String.Format(kErrMsgFormatMissing, inQuesIdx + 1);
					throw (new Exception(errMsg));
				}
			}
		}
		
		/// <summary>
		/// Uses the variable name as its own label.
		/// </summary>
		protected void AddSimpleParam(eVarTypes inVarType, String inParamName)
		{
			AddSimpleParam(inVarType, inParamName, inParamName);
		}
		
		/// <summary>
		/// Unlike AddParamAndMissingVal, this shows its own message box before throwing, because
		/// header columns such as extra columns, scores and store fields do not pass through
		/// RenderQuestionTitle's catch block.
		/// </summary>
		protected void AddSimpleParam(eVarTypes inVarType, String inParamName, String inLabel)
		{
			int ret = mSpssDoc.AddParam(inParamName, inLabel, inVarType);
			if (ret == -1)
			{
				System.Windows.Forms.MessageBox.Show(inParamName + " column title is invalid", kErrMsgCaption);
				throw (new Exception(inParamName + " column title is invalid"));
			}
		}
		
		/// <summary>
		/// Writes one extra-column value into the current row and column. The four numeric kinds
		/// match the numeric titles from RenderExtraColTitle; every other kind is written as text.
		/// Any exception is swallowed and reported only as a false return value.
		/// </summary>
		protected override bool SetExtraColCell(eExtraColumns inExtraColType, object inVal)
		{
			bool res = false;
			
		  try
		  {
			switch (inExtraColType)
			{
				case eExtraColumns.Duration:
                case eExtraColumns.Longitude:
				case eExtraColumns.Latitude:
				case eExtraColumns.Completed:
					mSpssDoc.SetSubjectVarN(mCurrRow, mCurrCol,System.Convert.ToDouble(inVal));
					break;
				
				default:
					// A null inVal throws here when ToString is called, which also makes the
					// method return false.
					mSpssDoc.SetSubjectVarS(mCurrRow, mCurrCol, inVal.ToString());
					break;
			}
			
			res = true;
		  }
		  catch
		  {
		  }
		
		  return res;
		}
		
		/// <summary>
		/// Subject store fields become long-string variables whose label is the same as their name.
		/// </summary>
		protected override void RenderSubjStoreFieldTitle(SubjStoreFieldPair inFieldPair)
        {
			AddSimpleParam(eVarTypes.evtLongString, inFieldPair.StoreFieldName);
        }
		
		/// <summary>
		/// Location fields are defined the same way as store fields.
		/// </summary>
		protected override void RenderLocationFieldTitle(LocationFieldPair inFieldPair)
		{
			AddSimpleParam(eVarTypes.evtLongString, inFieldPair.StoreFieldName);
		}
		
        /// <summary>
        /// String values, and values with no type, are written as text, while double and decimal
        /// values are parsed into numbers. A value of any other type writes nothing to the cell.
        /// </summary>
        protected override void SetCell(Object inCellVal, Type inValType)
        {
            // Counter intervals come with no type and are written as text.
            if (inValType == typeof(String) || inValType == null)
            {
                mSpssDoc.SetSubjectVarS(mCurrRow, mCurrCol, inCellVal.ToString());
            }
            else if ((inValType == typeof(double)) || (inValType == typeof(decimal)))
            {
				// A null numeric value is skipped and the cell stays unset. Otherwise the value
				// goes through ToString and Double.Parse, so 3.5m becomes 3.5.
				if ((inCellVal != null) && (inCellVal != (object)String.Empty))
					mSpssDoc.SetSubjectVarN(mCurrRow, mCurrCol, Double.Parse(inCellVal.ToString()));
            }
        }

        /// <summary>
        /// Must run before any header or case call, because it creates the document every other
        /// method uses. If the file cannot be created, the export fails right here.
        /// </summary>
        protected override void ResetDocument()
        {
			mSpssDoc = new SPSSDoc();
            
            if (mSpssDoc.Create(mFileName) == false)
                throw (new Exception("Could not create spssfile: " + mFileName));
        }
    
        /// <summary>
        /// Each case starts again at column 0. The row handle that the document returns is the one
        /// EndSubject later passes back to finish the case.
        /// </summary>
        protected override void StartSubject(int inSubjectID)
        {
            mCurrCol = 0;
            mCurrRow = mSpssDoc.StartSubject();
        }
    
        protected override void EndSubject(int inSubjectID)
        {
			// A case that could not be written keeps the document's cookie, so no later case could
			// start either: the export stops here instead of losing the remaining cases.
			if (mSpssDoc.EndSubject(mCurrRow) == false)
				throw (new Exception("Could not write case to spssfile: " + mFileName));
        }
		
		/// <summary>
		/// Only forwards the call to the document; the survey argument is not used.
		/// </summary>
		protected override void StartHeader(Survey inSurvey)
		{
			mSpssDoc.StartHeader();
		}
		
		protected override void EndHeader()
		{
			mSpssDoc.EndHeader();
		}
    
        /// <summary>
        /// Setting the field to null after CloseDoc makes a second call, and a later Dispose, do
        /// nothing.
        /// </summary>
        protected override void SaveAndCloseDocument()
        {
			if (mSpssDoc != null)
			{
				mSpssDoc.CloseDoc();
                mSpssDoc = null;
			}
		}
    
		#endregion
        
        /// <summary>
        /// Only the true branch releases the document. The finalizer passes false and so leaves the
        /// managed SPSSDoc untouched.
        /// </summary>
        private void Disposing(bool inDisposing)
        {
            if (inDisposing == true)
            {
                if (mSpssDoc != null)
                {
                    mSpssDoc.Dispose();
                    mSpssDoc = null;
                }
            }
        }
        
        #region IDisposable Members

        /// <summary>
        /// Releases the document and suppresses the finalizer, since nothing is left for it to do.
        /// </summary>
        public void Dispose()
        {
            Disposing(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
    
}
