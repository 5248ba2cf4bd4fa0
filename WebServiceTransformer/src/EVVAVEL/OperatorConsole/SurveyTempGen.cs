/*
 * Builds a fixed right-to-left visit report template into a MiniBuilder's survey. It applies
 * survey-wide settings, adds a flow-control chapter of visit, location and reference questions,
 * and then adds chapters for QA. The QA-only chapter holds weighted multiple-choice questions
 * feeding one QA score. SetTemplate is the entry point and calls AddQAPart last. Runtime behaviour
 * comes from script text attached through UserLogic: survey init code, per-question end actions,
 * display conditions and validations. The init script is read back, appended to and written again
 * several times, so each addition builds on what earlier steps stored.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using ALVATRA;
using SurveyToGo.MiniBuilder;
using SurveyToGo.Logic;
using SubjStoreInterface = SurveyToGo.SubjectStore.SubjStoreInterface;
using GSFXMLClasses;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.Plugins;

namespace EVVAVEL.OperatorConsole {
    public class SurveyTempGen {

        #region Our code snippets
        /// <summary>
        /// End action of the location question. It stores the chosen answer as the subject location
        /// ID, then shows the location name in the top banner. The first piece ends in a semicolon
        /// with no line break, so the next statement follows on the same line.
        /// </summary>
        private const string kAfterSelectLocation = @"SetSubjectLocationID((int)Answer(CurrQues));" +
													 "TopBanner.Visible = true;\r\n" +
													 "TopBanner.Text = \"סניף: \"+GetLocationProps().LocationName;\r\n";

        /// <summary>
        /// Init script used when a location store is set. It shows the banner only when location
        /// properties exist, and copies a non-empty task FreeScenarioName into FreeScenarioName.
        /// </summary>
        private const string kInitSurvey = "if (GetLocationProps() != null) {\r\n" +
											   "\tTopBanner.Visible = true;\r\n" +
											   "\tTopBanner.Text = \"סניף: \"+GetLocationProps().LocationName;\r\n" +
                                           "}\r\n" +
											 "if (HasTask && !string.IsNullOrEmpty(Task.FreeScenarioName)) {FreeScenarioName = Task.FreeScenarioName;};\r\n";
        #endregion

        /// <summary>
        /// Always returns true and leaves outErrors empty; results go only into inBuilder.Survey
        /// and its UserLogic. The location questions depend on LocationStoreID.
        /// inDoNotUseMeidaStyle chooses between writing the location name into SubjectData and
        /// asking for an external reference number.
        /// </summary>
        public static bool SetTemplate(SubjStoreInterface.HeaderItem[] inLocationHeaders, MiniBuilder inBuilder, bool inDoNotUseMeidaStyle, out string outErrors) {
            const bool isRTL = true;
            bool retVal = true;
            outErrors = string.Empty;

            Survey s = inBuilder.Survey;
            // A LocationStoreID of 0 or below means no location questions, no banner init code,
            // and 6 questions per page instead of 9.
            bool locationUsed = (s.LocationStoreID > 0);
            s.ShowChapterLocation = true;
            s.ShowHeaderPanel = locationUsed;
            s.IsSurveyRTL = isRTL;
            s.RootChapter.ReportCategory = string.Empty;
            s.RootChapter.RightAlign = isRTL;
            s.RootChapter.DoNotIncludeInReportHierarchy = true;
            s.Review = true;
            s.DontAllowEarlyCompletion = true;
            s.NumOfQuestionsInPage = locationUsed? 9: 6;
            s.PromptOnCancel = s.PromptOnFilter = s.PromptOnSubmit = true;

            if (locationUsed) {
                // When set, kInitSurvey becomes the start of the init script that later steps read
                // back and extend.
                inBuilder.UserLogic.SetSurveyInitCode(kInitSurvey, true);
            }

            //
            // Flow control:
            Chapter flow_CP = inBuilder.AddChapter("ת.ז. בקרה", s.RootChapter, isRTL);
            flow_CP.DoNotReport = true;
            flow_CP.DoNotReview = false;
            flow_CP.DoNotIncludeInReportHierarchy = true;

            if (locationUsed) {
                Question flow_SelectLocation = inBuilder.AddFreeTextQues("בחר מיקום:", flow_CP, isRTL, string.Empty);
                flow_SelectLocation.AnswerFromList = true;
                flow_SelectLocation.ListSourceLocation = true;
                flow_SelectLocation.RenderCombo = true;
                flow_SelectLocation.DoNotReport = true;
                flow_SelectLocation.DoNotReview = true;
                flow_SelectLocation.HideQuestionIndex = true;
                flow_SelectLocation.AutoAdvanceAfterAnswer = false;
                flow_SelectLocation.ExportBothWays = true;

                string surveyInitCode = kAfterSelectLocation;
                // With inDoNotUseMeidaStyle the location name is also written to SubjectData once
                // a location is chosen.
                if (inDoNotUseMeidaStyle) {
                    surveyInitCode += "SubjectData = \"סניף: \"+GetLocationProps().LocationName;\r\n";
                }

                inBuilder.UserLogic.SetQuestionActionEnd(flow_SelectLocation.mIdx, surveyInitCode);

                // don't ask if given the task
                inBuilder.UserLogic.SetCondition(flow_SelectLocation.mIdx, @"!(HasTask && HasLocationID)");

                Question flow_NewLocation = inBuilder.AddFreeTextQues("הקלד מיקום:", flow_CP, isRTL, string.Empty);
                flow_NewLocation.DoNotReport = true;
                flow_NewLocation.SingleLineTextBox = true;
                flow_NewLocation.HideQuestionIndex = true;
                flow_NewLocation.DoNotReview = true;

                //
                // Location validation:
                Question flow_LocationVal = inBuilder.AddNumericQues("הקלד קוד מיקום:", flow_CP, isRTL, 0, 99999999, string.Empty);
                // don't ask if given the task
                inBuilder.UserLogic.SetCondition(flow_LocationVal.mIdx, @"!(HasTask && HasLocationID)");

                flow_LocationVal.ShowNumericPanel = false;
                // The validation rejects the entered code when it differs from the answer two
                // questions back, which is flow_SelectLocation, because flow_NewLocation sits
                // between them. Adding or removing a question between the three would change that
                // offset.
                ValidateInfo vi = new ValidateInfo();
                vi.nextID = 2;
                vi.conditions = new ValidateInfo.ValidateCondition[1];
                vi.conditions[0] = new ValidateInfo.ValidateCondition();
                vi.conditions[0].condition = (Condition)"Answer(CurrQues-2) != Answer(CurrQues)";
                vi.conditions[0].msg = "קוד המיקום אינו תואם את המיקום שנבחר";
                vi.conditions[0].ID = 1;
                inBuilder.UserLogic.SetValidation(flow_LocationVal.mIdx, vi, true);
                flow_LocationVal.DoNotReport = true;
                flow_LocationVal.SingleLineTextBox = true;
                flow_LocationVal.HideQuestionIndex = true;
                flow_LocationVal.DoNotReview = true;

                //
                // Location details:
                if (inLocationHeaders != null) {
                    foreach (SubjStoreInterface.HeaderItem h in inLocationHeaders) {
                        if (!h.isShadow && !h.isNum && !h.isName && !h.isTag) {
                            string q = String.Format("return GetLocationProps()[\"{0}\"];", h.codeName);
                            flow_LocationVal = inBuilder.AddExpressionQues(h.name, flow_CP, isRTL, q, false, null);
                            flow_LocationVal.Exportable = true;
                            flow_LocationVal.DoNotReview = true;
                            flow_LocationVal.DoNotReport = true;
                        }
                    }
                }
            }

            // Date-only answer that starts empty. Its validation refuses any date after today, and
            // its end action stores it in VisitDay.
            Question flow_VisitDate = inBuilder.AddDateTime("תאריך ביקור:", flow_CP, isRTL, string.Empty);
            flow_VisitDate.DateTimeFormat = eDateTimeFormat.OnlyDate;
            flow_VisitDate.StartEmpty = true;
            flow_VisitDate.NoButton = true;
            flow_VisitDate.HideQuestionIndex = true;
            flow_VisitDate.DoNotReview = true;
            flow_VisitDate.AutoAdvanceAfterAnswer = false;
            flow_VisitDate.ShowSmallDTPicker = true;
            flow_VisitDate.DoNotReport = true;

            ValidateInfo viDate = new ValidateInfo();
            viDate.nextID = 2;
            viDate.conditions = new ValidateInfo.ValidateCondition[1];
            viDate.conditions[0] = new ValidateInfo.ValidateCondition();
            viDate.conditions[0].condition = (Condition)"Answer(CurrQues).DatePart > Today";
            viDate.conditions[0].msg = "אין לבחור תאריך עתידי";
            viDate.conditions[0].ID = 1;
            inBuilder.UserLogic.SetValidation(flow_VisitDate.mIdx, viDate);
            inBuilder.UserLogic.SetQuestionActionEnd(flow_VisitDate.mIdx, "VisitDay = Answer(CurrQues);");

            // just show the time, important for errors resolving and field work policy:
            Question flow_VisitStart = inBuilder.AddDateTime("שעת תחילת ביקור:", flow_CP, isRTL, string.Empty);
            flow_VisitStart.DateTimeFormat = eDateTimeFormat.OnlyTime;
            flow_VisitStart.StartEmpty = true;
            flow_VisitStart.NoButton = true;
            flow_VisitStart.DoNotReview = true;
            flow_VisitStart.HideQuestionIndex = true;
            flow_VisitStart.AutoAdvanceAfterAnswer = false;
            flow_VisitStart.NoSeconds = true;
            flow_VisitStart.DoNotReport = true;
            inBuilder.UserLogic.SetQuestionActionEnd(flow_VisitStart.mIdx, "VisitStart = Answer(CurrQues);");

            // Time-only answer without seconds, stored in VisitEnd by its end action.
            Question flow_VisitEnd = inBuilder.AddDateTime("שעת סיום ביקור:", flow_CP, isRTL, string.Empty);
            flow_VisitEnd.DateTimeFormat = eDateTimeFormat.OnlyTime;
            flow_VisitEnd.StartEmpty = true;
            flow_VisitEnd.NoButton = true;
            flow_VisitEnd.HideQuestionIndex = true;
            flow_VisitEnd.DoNotReview = true;
            flow_VisitEnd.AutoAdvanceAfterAnswer = false;
            flow_VisitEnd.NoSeconds = true;
            flow_VisitEnd.DoNotReport = true;
            inBuilder.UserLogic.SetQuestionActionEnd(flow_VisitEnd.mIdx, "VisitEnd = Answer(CurrQues);");

            // Single-choice scenario list built with one entry. Its selected answer code is
            // written to FreeScenarioName.
            Question flow_Dayafter = inBuilder.AddMultiChoiceQues("תסריט:", flow_CP, isRTL,
                                                          new string[] { "מלא" },
                                                          true, string.Empty);

            string firstSurveyInitCode = inBuilder.UserLogic.GetSurveyInitCode();
            // The appended script preselects the task's scenario. It looks up the choice by code
            // and sets it only when the returned index is above 0, passing mIdx + 1 as the
            // question number; for mIdx 14 that is GetAnswerChoiceIdxByCode(15, ...). Doubled
            // braces in the interpolated string produce literal braces.
            firstSurveyInitCode += $"\r\nif (HasTask && !string.IsNullOrEmpty(Task.FreeScenarioName)) {{int idx = GetAnswerChoiceIdxByCode({flow_Dayafter.mIdx + 1}, Task.FreeScenarioName); if (idx > 0) {{SetAnswer({flow_Dayafter.mIdx + 1}, idx); }}}}";
            inBuilder.UserLogic.SetSurveyInitCode(firstSurveyInitCode, true);

            // Hidden when the task already supplies a scenario name, which the init script has
            // just applied.
            inBuilder.UserLogic.SetCondition(flow_Dayafter.mIdx, @"!(HasTask && !string.IsNullOrEmpty(Task.FreeScenarioName))");
            flow_Dayafter.RenderCombo = true;
            flow_Dayafter.HideQuestionIndex = true;
            flow_Dayafter.DoNotReport = true;
            flow_Dayafter.AutoAdvanceAfterAnswer = false;
            inBuilder.UserLogic.SetQuestionActionEnd(flow_Dayafter.mIdx, "FreeScenarioName = SelectedAnswerCode(CurrQues);");

            Question flow_InvoiceNumber = inBuilder.AddFreeTextQues("מספר חשבונית:", flow_CP, isRTL, string.Empty);
            flow_InvoiceNumber.SingleLineTextBox = true;
            flow_InvoiceNumber.HideQuestionIndex = true;
            flow_InvoiceNumber.DoNotReport = true;
            flow_InvoiceNumber.AutoAdvanceAfterAnswer = false;

            // Without inDoNotUseMeidaStyle, the init script copies a positive task ExtRefID into
            // ExtRefNum. When it does not, a numeric question from 0 to 0x40000000 asks for the
            // number and stores it in ExtRefNum.
            if (!inDoNotUseMeidaStyle) {
                string currSurveyInitCode = inBuilder.UserLogic.GetSurveyInitCode();
                currSurveyInitCode += "\r\nif (HasTask && Task.ExtRefID > 0) {ExtRefNum = Task.ExtRefID.ToString();}";

                inBuilder.UserLogic.SetSurveyInitCode(currSurveyInitCode, true);
                Question priroutwi_txtQ = inBuilder.AddNumericQues("מספר בקרה לפי סידור העבודה מהמגנום:", flow_CP, isRTL, 0, 0x40000000, string.Empty);
                inBuilder.UserLogic.SetCondition(priroutwi_txtQ.mIdx, "!(HasTask && Task.ExtRefID > 0)"); //don't bother if we have proper task

                priroutwi_txtQ.SingleLineTextBox = true;
                priroutwi_txtQ.HideQuestionIndex = true;
                priroutwi_txtQ.DoNotReport = true;
                priroutwi_txtQ.DoNotReview = true;
                priroutwi_txtQ.AutoAdvanceAfterAnswer = false;
                priroutwi_txtQ.ShowNumericPanel = false;
                inBuilder.UserLogic.SetQuestionActionEnd(priroutwi_txtQ.mIdx, "ExtRefNum = Answer(CurrQues);");
            }
            //
            // QA chapter:
            Chapter CP_QA = inBuilder.AddChapter("נתוני בקרה", s.RootChapter, isRTL);
            CP_QA.DoNotIncludeInReportHierarchy = true;

            // AddQAPart adds its own chapter after this one and rewrites the init script from a
            // fresh read, so it must run after every init-code change above.
            AddQAPart(inBuilder, s, isRTL);
            return retVal;
        }
        /// <summary>
        /// Adds a QA-only chapter. An expression question there fills in on-time arrival, and ten
        /// multiple-choice questions then feed sp4 with weights 10, 3, 13, 9, 13, 11, 11, 10, 10
        /// and 10, which total 100. In each question the first choice is worth 100 and the last is
        /// worth 0.
        /// </summary>
        private static void AddQAPart(MiniBuilder inBuilder, Survey inSurvey, bool inRTL) {
            Chapter CP_QA = inBuilder.AddChapter("ציון QA", inSurvey.RootChapter, inRTL);
            CP_QA.QAOnly = true;
            Question q;

            // Read once here and written back after the second scored question, with one SetAnswer
            // line appended. This method sets no init code between those two points.
            string initCode = inBuilder.UserLogic.GetSurveyInitCode();

            Score sp4 = inBuilder.AddQAScore("QA Score");

			// Allowed delay in days. The calculation multiplies it by 24 to compare hours.
			inBuilder.AddConstant("kQADaysToArrive", 1, eSurveyConstantType.Integer);

            // Acts only while the next question is unanswered. With kQADaysToArrive at 1, an
            // upload 20 hours after VisitStart answers choice 1 (value 100), and 30 hours answers
            // choice 2 (value 0). It returns 0 as the expression's own value.
            const string CalcQADaysToArrive = @"if (!Answered(CurrQues + 1))
{
	if (TimeDiffHours((DateTime)UploadTime, VisitStart) <= (24 * kQADaysToArrive))
	{
		SetAnswer(CurrQues + 1, 1);
	}
	else
	{
		SetAnswer(CurrQues + 1, 2);
	}
}
return 0;
";

			q = inBuilder.AddExpressionQues("חישוב הגעת בקרה:", 
				                            CP_QA, inRTL,
                                            CalcQADaysToArrive, 
											false, string.Empty);

			q.DoNotReview = true;
			q.ReclacOnReview = true;
			q.Exportable = false;

			// Must stay directly after the calculation question, because that script targets
			// CurrQues + 1.
			q = inBuilder.AddMultiChoiceQues("הגעה בזמן של בקרה (מחושב אוטומטית):",
				                       CP_QA, inRTL,
                               new string[] { "כן", "לא" },
							   null,
							   new decimal[] { 100, 0 }, string.Empty);

			q.ExportAsText = true;
			q.RenderCombo = true;
			q.HideQuestionIndex = true;
			q.AllowNull = true;
			q.AutoAdvanceAfterAnswer = false;
			q.Exportable = false;
			// Weight 10 of the score.
			inBuilder.AddScorePart(sp4, q, 10);

			q = inBuilder.AddMultiChoiceQues("מילוי נכון ומדויק של ת.ז:",
				                       CP_QA, inRTL,
                               new string[] { "כן", "חלקי", "לא" },
							   null,
							   new decimal[] { 100, 70, 0 }, string.Empty);

			q.ExportAsText = true;
			q.RenderCombo = true;
			q.Exportable = false;
			q.HideQuestionIndex = true;
			q.AutoAdvanceAfterAnswer = false;
			inBuilder.AddScorePart(sp4, q, 3);

			// Preselects choice 1, worth 100, of the question just added, passing mIdx + 1 as the
			// question number, so it starts at full marks.
			initCode += $"\r\nSetAnswer({q.mIdx + 1}, 1);";
			inBuilder.UserLogic.SetSurveyInitCode(initCode, true);

			// Four graded values; for example, the third choice gives 25 for this question, which
			// has weight 13.
			q = inBuilder.AddMultiChoiceQues("ניסוח ברור וענייני:",
				                       CP_QA, inRTL,
                               new string[] { "כן", "די", "לא כל כך", "כלל לא" },
							   null,
							   new decimal[] { 100, 70, 25, 0 }, string.Empty);

			q.ExportAsText = true;
			q.RenderCombo = true;
			q.Exportable = false;
			q.HideQuestionIndex = true;
			q.AutoAdvanceAfterAnswer = false;
			inBuilder.AddScorePart(sp4, q, 13);


			q = inBuilder.AddMultiChoiceQues("סימני פיסוק:",
				                       CP_QA, inRTL,
                               new string[] { "כן - טוב", "לא - רע" },
							   null,
							   new decimal[] { 100, 0 }, string.Empty);

			q.ExportAsText = true;
			q.RenderCombo = true;
			q.Exportable = false;
			q.HideQuestionIndex = true;
			q.AutoAdvanceAfterAnswer = false;
			inBuilder.AddScorePart(sp4, q, 9);

			// Choice order, not wording, fixes the value: whichever choice is listed first scores
			// 100.
			q = inBuilder.AddMultiChoiceQues("סתירות בין מלל פתוח לסגור:",
				                       CP_QA, inRTL,
                               new string[] { "לא - טוב", "כן - רע" },
							   null,
							   new decimal[] { 100, 0 }, string.Empty);

			q.ExportAsText = true;
			q.RenderCombo = true;
			q.Exportable = false;
			q.HideQuestionIndex = true;
			q.AutoAdvanceAfterAnswer = false;
			inBuilder.AddScorePart(sp4, q, 13);

			q = inBuilder.AddMultiChoiceQues("פרוט השתלשלות ארועים חריגים:",
				                       CP_QA, inRTL,
                               new string[] { "כן", "לא" },
							   null,
							   new decimal[] { 100, 0 }, string.Empty);

			q.ExportAsText = true;
			q.RenderCombo = true;
			q.Exportable = false;
			q.HideQuestionIndex = true;
			q.AutoAdvanceAfterAnswer = false;
			inBuilder.AddScorePart(sp4, q, 11);

			q = inBuilder.AddMultiChoiceQues("פרוט לגבי שאלות עם ציון לקוי:",
				                       CP_QA, inRTL,
                               new string[] { "כן", "לא" },
							   null,
							   new decimal[] { 100, 0 }, string.Empty);

			q.ExportAsText = true;
			q.RenderCombo = true;
			q.Exportable = false;
			q.HideQuestionIndex = true;
			q.AutoAdvanceAfterAnswer = false;
			inBuilder.AddScorePart(sp4, q, 11);

			q = inBuilder.AddMultiChoiceQues("פרטים מלאים ורלוונטיים:",
				                       CP_QA, inRTL,
                               new string[] { "כן", "לא" },
							   null,
							   new decimal[] { 100, 0 }, string.Empty);

			q.ExportAsText = true;
			q.RenderCombo = true;
			q.Exportable = false;
			q.HideQuestionIndex = true;
			q.AutoAdvanceAfterAnswer = false;
			inBuilder.AddScorePart(sp4, q, 10);

			// The choices are listed in the opposite order here, so the first one listed still
			// scores 100.
			q = inBuilder.AddMultiChoiceQues("שגיאות כתיב:",
				                       CP_QA, inRTL,
                               new string[] { "לא", "כן" },
							   null,
							   new decimal[] { 100, 0 }, string.Empty);

			q.ExportAsText = true;
			q.RenderCombo = true;
			q.Exportable = false;
			q.HideQuestionIndex = true;
			q.AutoAdvanceAfterAnswer = false;
			inBuilder.AddScorePart(sp4, q, 10);

			q = inBuilder.AddMultiChoiceQues("שיפוטיות:",
				                       CP_QA, inRTL,
                               new string[] { "לא", "כן" },
							   null,
							   new decimal[] { 100, 0 }, string.Empty);

			q.ExportAsText = true;
			q.RenderCombo = true;
			q.Exportable = false;
			q.HideQuestionIndex = true;
			q.AutoAdvanceAfterAnswer = false;
			inBuilder.AddScorePart(sp4, q, 10);
		}
    }
}
