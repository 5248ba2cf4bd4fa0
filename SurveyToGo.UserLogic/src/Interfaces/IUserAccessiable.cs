using System;
using System.Runtime.CompilerServices;

namespace SurveyToGo.UserLogic.Interfaces
{
// --- Interfaces ----------------------------------------------------------

    public interface IUserAccessiable
    {
    // --- Common function ---

        DVar[] ToDVar<T>(T[] inArray);                                  //!< Convert an array to DVar [][d]=20/10/2010
        /// <summary>
        /// The reverse of ToDVar; each DVar is turned back into T, so T must be a type the DVar
        /// values can convert to.
        /// </summary>
        T[] ToArray<T>(DVar[] inArray);                                 //!< Convert a DVar array to T [][d]=22/10/2010

        int UserAttachmentCount { get; }                                //!< The number of attached files

        bool IsReviewer { get; }                                        //!< [Pocket] [d]=21/09/2010 Is this a reviewer survey?
        bool IsEmulator { get; }                                        //!< [Pocket] [d]=21/09/2010 Is this an emulator survey?
        bool IsGoingBack { get; }                                       //!< [Pocket] [d]=21/09/2010 True when user press 'previous'
        bool HasTask { get; }                                           //!< [Pocket] [d]=04/10/2010 True is the survey has a task
        /// <summary>
        /// Holds question indices, not question references, so the values can be passed straight to
        /// the methods below that take inQuesIdx.
        /// </summary>
        int[] CurrPageQuestions { get; }                                //!< [Pocket] [ToAdd][a][p] [m][i] [d]=20/01/2011 Gets all question indices on current page
        bool HasLocationID { get; }                                     //!< [Pocket] [d]=29/11/2010 Check if first param is locationID
        ITask Task { get; }                                             //!< [Pocket] [d]=29/11/2010 Get current running task
        bool ShowAddUserAttachment { get; set; }                        //!< [Pocket] [d]=01/12/2010 Instruct to show/hide the "add user attachment" page

        ITopBanner TopBanner { get; }                                   //!< [Pocket] [d]=23/11/2010 Returns the top banner interface for setting the banner
        IVariables Vars { get; }                                        //!< [Pocket] [c]=26/10/2010 Returns the variables interface

        /// <summary>
        /// inMax is passed as the upper bound of the draw; scripts that need a fixed sequence
        /// should use RandomizeAnswers or RandomizeTopics with a predefined array instead.
        /// </summary>
        int Random(int inMax);

        string CreateGUID();                                            //!< Create a GUID for various purposes
        /// <summary>
        /// A generic entry point into a store by numeric ID; what inFuncCode means and how many
        /// inParams it expects is decided by the store, not by this interface.
        /// </summary>
        DVar StoreFunc(int inStoreID, int inFuncCode, params DVar[] inParams);
        bool IsAllDigits(string inTest);                                //!< Format checking [u][c][d]=13/09/2010 Check that the text holds only digits
        bool IsEMail(string inEmail);                                   //!< Format checking [u][c][d]=28/09/2010  Check e-mail format
        bool IsRegEx(string inRegEx, string inText);                    //!< [d]=28/01/2011 Check if text match regular expression

        /// <summary>
        /// The argument order here is value then topic, while NotContainsSpecificRate takes topic
        /// then value; swapping them between the two calls compiles silently because both are int.
        /// </summary>
        bool ContainsSpecificRate(int inQuesIdx, int inValue, int inTopicIdx);              //!< Question testing [u][c][d]=13/09/2010
        bool ContainsSpecificRateIter(int inQuesIdx, int inValue, int inTopicIdx, int inIter); //!< [Pocket] [d]=01/12/2010 Same as ContainsSpecificRate but iterates
        /// <summary>
        /// Takes inTopicIdx before inValue, the reverse of ContainsSpecificRate, so callers must
        /// not copy arguments across unchanged.
        /// </summary>
        bool NotContainsSpecificRate(int inQuesIdx, int inTopicIdx, int inValue);           //!< Question testing [u][c][d]=13/09/2010
        /// <summary>
        /// Same argument order as NotContainsSpecificRate, topic before value, with the iteration
        /// last.
        /// </summary>
        bool NotContainsSpecificRateIter(int inQuesIdx, int inTopicIdx, int inValue, int inIter);   //!< [Pocket] [d]=01/12/2010 Same as NotContainsSpecificRate but iterates
        /// <summary>
        /// inValue is object, so any type can be passed; the comparison against the stored answer
        /// is left to the implementation.
        /// </summary>
        bool Contains(int inQuesIdx, object inValue);                   //!< Question testing [u][c][d]=13/09/2010
        bool ContainsOneOf(int inQuesIdx, params object[] inValues);    //!< Question testing [u][c][d]=28/09/2010 Same as Contains but check different values that can match
        /// <summary>
        /// The iteration comes after the value here, but before the values in ContainsIterOneOf,
        /// because params arrays must be last.
        /// </summary>
        bool ContainsIter(int inQuesIdx, object inValue, int inIter);   //!< Question testing [u][c][d]=20/10/2010 Same as Contains but checks specific iteration
        bool ContainsIterOneOf(int inQuesIdx, int inIter, params object[] inValues);//!< Question testing [u][c][d]=13/11/2010 Same as ContainsIter but check different values that can match
        /// <summary>
        /// Unlike ContainsIter, no iteration is given; every iteration of the question is searched.
        /// </summary>
        bool ContainsAnyIter(int inQuesIdx, object inValue);            //!< [Pocket] [d]=01/12/2010 Same Contains but within iterations
        bool NotContains(int inQuesIdx, object inValue);                //!< Question testing [u][c][d]=13/09/2010
        bool NotContainsIter(int inQuesIdx, object inValue, int inIter);//!< Question testing [u][c][d]=20/10/2010 Same as Contains but checks specific iteration
        /// <summary>
        /// This overload has a different signature from object.Equals(object), so a call with a
        /// single argument still resolves to object.Equals and not to this question test.
        /// </summary>
        bool Equals(int inQuesIdx, object inValue);                     //!< Question testing [u][c][d]=13/09/2010
        bool EqualsAnyIter(int inQuesIdx, object inValue);
        bool Answered(int inQuesIdx);                                   //!< Question testing [u][c][d]=13/09/2010
        bool AnsweredIter(int inQuesIdx, int inIteration);              //!< Question testing [u][c][d]=22/10/2010
        /// <summary>
        /// inTakeNullIntoAccount changes whether a null answer counts as answered; the one-argument
        /// overload leaves that choice to the implementation.
        /// </summary>
        bool Answered(int inQuesIdx, bool inTakeNullIntoAccount);       //!< Question testing [u][c][d]=25/10/2010
        bool AnsweredIter(int inQuesIdx, int inIteration, bool inTakeNullIntoAccount);//!< Question testing [u][c][d]=22/10/2010
        bool NotAnswered(int inQuesIdx);                                //!< Question testing [u][c][d]=13/09/2010
        bool NotAnsweredIter(int inQuesIdx, int inIteration);           //!< Question testing [u][c][d]=22/10/2010

        void SetAnswerVisible(int inQuesIdx, bool inShow);                              //!< Other [d]=08/09/2010
        void SetAnswerVisible(int inQuesIdx, int inAnswerIdx, bool inShow);             //!< Other [d]=08/09/2010
        /// <summary>
        /// inReset together with inArray lets a script change only the listed answers; inShow and
        /// inReset are both bool, so their order must be kept exactly.
        /// </summary>
        void SetAnswerVisible(int inQuesIdx, bool inShow, bool inReset, params int[] inArray);    //!< [Pocket] [d]=30/11/2010
        bool IsAnswerVisible(int inQuesIdx, int inAnserIdx);            //!< Other [d]=08/09/2010
        bool AreAllAnswersVisible(int inQuesIdx);                       //!< Other [d]=28/11/2010
        bool IsAnyAnswerVisible(int inQuesIdx);                         //!< Other [d]=08/09/2010

        void SetTopicVisible(int inQuesIdx, bool inShow);                               //!< Other [d]=08/09/2010
        void SetTopicVisible(int inQuesIdx, int inTopicIdx, bool inShow);               //!< Other [d]=08/09/2010
        /// <summary>
        /// The same shape as the SetAnswerVisible overload with reset, applied to topics instead of
        /// answers.
        /// </summary>
        void SetTopicVisible(int inQuesIdx, bool inShow, bool inReset, params int[] inArray);   //!< [Pocket]
        bool IsTopicVisible(int inQuesIdx, int inTopicIdx);             //!< Other [d]=20/09/2010
        bool AreAllTopicsVisible(int inQuesIdx);                        //!< Other [d]=28/11/2010
        bool IsAnyTopicVisible(int inQuesIdx);                          //!< Other [d]=23/09/2010

        /// <summary>
        /// Returns bool, so a script can tell when the values were not accepted; the params list
        /// allows one value per topic on multi-topic questions.
        /// </summary>
        bool SetAnswer(int inQuesIdx, params DVar[] inValues);          //!< Actions [u][c][d]=13/09/2010 Set the answer for a question 
        bool SetAnswerIter(int inQuesIdx, int inIter, params DVar[] inValues);    //!< Actions [u][c][d]=28/11/2010 Set the answer for a question with iteration and multiple topics
        /// <summary>
        /// inData is additional text stored next to the answer, read back later through
        /// AdditionalText and AdditionalValue.
        /// </summary>
        bool SetAnswerWithAdditional(int inQuesIdx, string inData, params DVar[] inValues);//!< [Pocket] [d]=04/11/2010 Same as SetAnswer but add additional data
        bool SetAnswerWithAdditionalIter(int inQuesIdx, int inIter, string inData, params DVar[] inValues);//!< [Pocket] [d]=04/11/2010 Same as SetAnswerWithAdditional but with iteration and multiple topics
        void ClearAnswer(int inQuesIdx);                                //!< Actions [u][c][d]=13/09/2010 Clear the answer for a question 
        /// <summary>
        /// Fills values into the question text; GetOriginalText returns the text before any such
        /// change.
        /// </summary>
        void SetTextFormat(int inQuesIdx, params DVar[] inValues);      //!< Actions [u][c][d]=20/09/2010 Add values to text
        void SetText(int inQuesIdx, string inText);                     //!< Actions [u][c][d]=13/09/2010 Set text
        string GetText(int inQuesIdx);                                  //!< Actions [u][c][d]=13/09/2010 Get text
        string GetOriginalText(int inQuesIdx);                          //!< Actions [d]=30/09/2010

        void SetAnswerTextFormat(int inQuesIdx, int inAnswerIdx, params DVar[] inValues);//!< Actions [d]=20/09/2010
        /// <summary>
        /// The middle argument is named as a topic index, while the neighbouring answer-text
        /// methods take an answer index; callers should pass an answer index here.
        /// </summary>
        void SetAnswerText(int inQuesIdx, int inTopicIdx, string inText);               //!< Actions [u][c][d]=15/09/2010
        void AppendAnswerText(int inQuesIdx, int inAnswerIdx, string inText)            ;  //!< Actions [u][c][d]=13/09/2010
        string GetAnswerOriginalText(int inQuesIdx, int inAnswerIdx);                   //!< Actions [d]=04/11/2010

        void SetTopicTextFormat(int inQuesIdx, int inTopicIdx, params DVar[] inValues); //!< Actions [d]=20/09/2010
        void SetTopicText(int inQuesIdx, int inTopicIdx, string inText);                //!< Actions [d]=16/09/2010 Set the topic text
        void AppendTopicText(int inQuesIdx, int inTopicIdx, string inText);             //!< Actions [d]=16/09/2010 Same as SetTopicText but appends a text to existing topic text
        string GetTopicOriginalText(int inQuesIdx, int inTopicIdx);                     //!< Actions [d]=04/11/2010
        /// <summary>
        /// Returns topic text with parameters applied, unlike GetTopicOriginalText, which returns
        /// the text as defined.
        /// </summary>
        string TopicText(int inQuesIdx, int inTopicIdx);                                //!< Get the topic text with parameters [d]=14/12/2010

        bool SubjectPropEquals(string inPropName, object inValue);      //!< Question testing [u][c][d]=13/09/2010
        bool NotSubjectPropEquals(string inPropName, object inValue);   //!< Question testing [u][c][d]=13/09/2010
        bool IsPlatform(ePlatform inPlatform);							//!< [Pocket] [d]=30/09/2010 Check the plaform type   
        /// <summary>
        /// The subject mode takes one of the values Completed, Terminated or Resumed, given by
        /// eSurveyStatus.
        /// </summary>
        eSurveyStatus SubjectMode { get; }                              //!< [Pocket] [d]=06/10/2010 Return the subject mode: Completed, Terminated, Resumed

        bool CheckTopicsValues(int inQuesIdx, params int[] inValues);                       //!< [Pocket] [d]=28/11/2010 Check if topics array holds values
        bool CheckTopicsNotValues(int inQuesIdx, params int[] inValues);                    //!< [Pocket] [d]=28/11/2010 Check if topics array does not hold values
        int GetNumOfTopicsWithValues(int inQuesIdx, params int[] inValues);                 //!< [Pocket] [d]=06/01/2011 Returns the number of times values appear in topics
        int GetNumOfTopicsWithNotValues(int inQuesIdx, params int[] inValues);              //!< [Pocket] [d]=06/01/2011 Returns the number of times values does not appear in topics
        /// <summary>
        /// The parameter is named inMinValue, but the method tests for a value above it, so it acts
        /// as an upper limit.
        /// </summary>
        bool CheckTopicsMaxValue(int inQuesIdx, int inMinValue);                            //!< [Pocket] [d]=28/11/2010 Check if topics array have value larger than inMinValue
        /// <summary>
        /// True only when no topic value is larger than inMinValue; the opposite test to
        /// CheckTopicsMaxValue.
        /// </summary>
        bool CheckTopicsMinValue(int inQuesIdx, int inMinValue);                            //!< [Pocket] [d]=28/11/2010 Check if topics array have non of its values larger than inMinValue
        /// <summary>
        /// The limit is inMaxValue; topics whose values do not go above it are counted.
        /// </summary>
        int GetNumOfTopicsNotAboveValue(int inQuesIdx, int inMaxValue);                     //!< [Pocket] [d]=30/11/2010 Returns the number of topics that have values smaller than inMinValue
        int GetNumOfTopicsNotBelowValue(int inQuesIdx, int inMinValue);                     //!< [Pocket] [d]=30/11/2010 Returns the number of topics that have values larger than inMinValue
        int SumMulti(int inQuesIdx);                                                        //!< [Pocket] [d]=28/11/2010 Sum multi punch
        /// <summary>
        /// inOffset sets where summing starts; the single-argument overload sums the whole multi
        /// punch.
        /// </summary>
        int SumMulti(int inQuesIdx, int inOffset);                                          //!< [Pocket] [d]=28/11/2010 Sum multi punch efter inOffset
        /// <summary>
        /// Answers listed in inIgnoreAnswers are left out of the sum, for example choices that
        /// should not add to a total.
        /// </summary>
        int SumMulti(int inQuesIdx, int inOffset, params int[] inIgnoreAnswers);            //!< [d]=15/02/2011 Sum multi punch efter inOffset ignore some answers
        bool IsOtherSpecRepeated(int inQuesIdx, int inOtherSpec);                           //!< [Pocket] [d]=28/11/2010 Check if spacipic answer is repeated more then once in multi punch

        bool SetAnswerMatchByCoding(int inQuesIdx, int inValue);                            //!< [Pocket] [d]=28/11/2010 Select answer by entering a value
        /// <summary>
        /// The two flags control the direction of the search and what happens when no code matches;
        /// both are bool, so keep their order.
        /// </summary>
        bool SetAnswerMatchByCoding(int inQuesIdx, int inValue, bool inMatchTopToBottom,
                                    bool inDefaultToLastAnswer);                            //!< [r] [*] [d]=03/02/2011 Select answer by entering a value but via settings.

        bool HasRepeatAnswers(int inQuesIdx);                                               //!< [Pocket] [d]=28/11/2010 Check if answers are repeated
        bool HasRepeatAnswers(int inQuesIdx, params int[] inIgnoreAnswers);                 //!< [Pocket] [d]=28/11/2010 Check if answers are repeated ignoring specific answers

        /// <summary>
        /// Dates are carried as a double inside DVar, which lets TimeDiff and similar methods
        /// subtract them directly.
        /// </summary>
        DVar Today { get; }                                             //!< Get date as double
        DVar Now { get; }                                               //!< Get time as double

        DVar Date(string inDate);                                       //!< Get date from text [d] 30/07/2014

        /// <summary>
        /// Kept only so old scripts still compile; the compiler warns at every call.
        /// </summary>
        [Obsolete("Use NumOfSelectedChoicesIter or GetAnswerCount")]
        int NumOfChoices(int inQuesIdx);                                //!< use NumOfSelectedChoicesIter or GetAnswerCount
        /// <summary>
        /// Without an iteration so older scripts keep working; new scripts should use
        /// NumOfSelectedChoicesIter.
        /// </summary>
        int NumOfSelectedChoices(int inQuesIdx);                        //!< [d] 16/10/2014 use without iteration to backward compatible
        /// <summary>
        /// Choices that were deleted are not counted.
        /// </summary>
        int NumOfSelectedChoicesIter(int inQuesIdx, int inIter);        //!< [d] 16/10/2014 <b>Function</b> Returns the number of selected choice which not deleted
        [Obsolete("Please use GettAnswerChoiceIdx instead")]
        int AnswerChoiceIdx(int inQuesIdx, string inAnswerText);        //!< Returns -1 if the answer choice is not found
        [Obsolete("Please use GetAnswerChoiceIdxByCode instead")]
        int AnswerChoiceIdxByCode(int inQuesIdx, string inAnswerText);  //!< Returns -1 if the answer code is not found (also answer text)
        /// <summary>
        /// Returns -1 when nothing matches, so check the result before using it as an index.
        /// </summary>
        int GetAnswerChoiceIdx(int inQuesIdx, string inAnswerText);     //!< [d] july2016 Returns -1 if the answer choice is not found
        /// <summary>
        /// Looks at the answer code and also at the answer text; returns -1 only when neither
        /// matches.
        /// </summary>
        int GetAnswerChoiceIdxByCode(int inQuesIdx, string inAnswerCode);//!< [d] july2016 Returns -1 if the answer code is not found (also answer text)

        DVar AnswerChoice(int inQuesIdx, int inChoiceIdx);              //!< [d] 16/10/2014 use without iteration to backward compatible
        DVar AnswerChoiceIter(int inQuesIdx, int inChoiceIdx, int inIter); //!< [d] 16/10/2014
        string AnswerCode(int inQuesIdx, int inAnswerIdx);              //!< Get the answer code
        string SelectedAnswerText(int inQuesIdx);                       //!< [d] 16/10/2014 use without iteration to backward compatible use SelectedAnswerTextIter instead
        string SelectedAnswerTextIter(int inQuesIdx, int inIter);              //!< [d] 16/10/2014
        /// <summary>
        /// When inUseOtherSpecText is true the "other, specify" text is returned in place of the
        /// choice text.
        /// </summary>
        string SelectedAnswerText(int inQuesIdx, bool inUseOtherSpecText); //!< [d] 16/10/2014 use without iteration to backward compatible use SelectedAnswerTextIter instead
        string SelectedAnswerTextIter(int inQuesIdx, int inIter, bool inUseOtherSpecText);//!< [d] 16/10/2014
        string SelectedAnswerChoiceText(int inQuesIdx, int inChoiceIdx);//!< [d] 16/10/2014
        string SelectedAnswerChoiceTextIter(int inQuesIdx, int inChoiceIdx, int inIter);//!< [d] 16/10/2014

        string SelectedAnswerCode(int inQuesIdx);                       //!< Get the selected answer code
        string SelectedAnswerChoiceCode(int inQuesIdx, int inChoiceIdx);//!< Get the answer choice answer code

        string AnswerText(int inQuesIdx, int inAnswerIdx);              //!< Get the answer text
        string AdditionalText(int inQuesIdx);                           //!< gets the additional attachement text [d]=04/11/2010
        string AdditionalTextIter(int inQuesIdx, int inIter);           //!< gets the additional attachement text [d]=04/11/2010
        DVar AdditionalValue(int inQuesIdx);                            //!< gets the additional attachement value [d]=04/11/2010
        DVar AdditionalValueIter(int inQuesIdx, int inIter);

        DVar Answer(int inQuesIdx);                                     //!< [d] 16/10/2014 use without iteration to backward compatible
        DVar AnswerIter(int inQuesIdx, int inIter);                            //!< [d] 16/10/2014

        int GetTopicCount(int inQuesIdx);                               //!< Gets the of topics for question [d] 13/10/2010
        int GetVisibleTopicCount(int inQuesIdx);                        //!< Gets number of visible topics [d] 22/10/2010
        int GetAnswerCount(int inQuesIdx);                              //!< Gets the number of answers [d] 13/10/2010
        int GetVisibleAnswerCount(int inQuesIdx);                       //!< Get number of visible answers [d] 22/10/2010

        DVar SurveyName { get; }                                        //!< [d]=06/10/2010 Returns current survey name.
        DVar SurveyDescription { get; }                                 //!< [d]=06/10/2010 Returns current survey description.
        Guid SurveyID { get; }                                          //!< [d]=06/10/2010 Returns current survey guid.
        DVar SurveyClientData { get; }                                  //!< [d]=06/10/2010 Returns current survey client data.
        DVar SurveyorExtRefID { get; }                                  //!< [d]=06/10/2010 Returns current surveyor ext. ref ID.
        DVar SurveyorName { get; }                                      //!< [d]=06/10/2010 Returns current surveyor name.
        /// <summary>
        /// Despite the name Ticket, this returns the current subject index.
        /// </summary>
        DVar Ticket { get; }                                            //!< [Pocket] [d]=06/10/2010 Return current subject index 

        DVar SubjectProp(string inPropName);                            //!< Returns the subject properties [d]=10/10/2010
        ISubjectProps GetSubjectProps();                                //!< Return the current subject props [d]=13/10/2010
        IBaseSubjectProps GetBaseSubjectProps();                        //!< Return the current subject props [d]=13/10/2010
        /// <summary>
        /// Reads subject properties from another store, picked by store ID, sub-store and the
        /// user's unique key, not from the current subject.
        /// </summary>
        ISubjectProps GetExternalSubjectProps(int inStoreID, string inSubStore, string inUserUnique); //!< Returns subject properties from external store
        DVar ExternParam(string inParamName);                           //!< Returns parameters that were send in the URL string on the command line [pocket]

        /// <summary>
        /// The store is given explicitly here; the single-argument overload searches for the
        /// location itself.
        /// </summary>
        void SetSubjectLocationID(int inLocationID, int inLocationStoreID);           //!< Update the subect properties LocationID
        void SetSubjectLocationID(int inLocationID);                                    //!< [d]=05/03/2011 new new function with the searching inside
        ILocationProps GetLocationProps();                              //!< [d]=05/03/2011 Return the current location props
        ILocationProps FindLocationByID(int inLocationID);              //!< [d]=05/03/2011 Find location by ID

        string SubjectData { get; set; }                                //!< [Pocket] [d]=16/10/2010 Returns current subject data
        string ExtRefNum { get; set; }                                  //!< [Pocket] [d]=16/10/2010 Returns current external reference number
        DVar VisitStart { set; get; }                                   //!< [Pocket] [d]=21/10/2010 Returns the current visit start time
        DVar VisitEnd { set; get; }                                     //!< [Pocket] [d]=21/10/2010 Returns the current visit end time
        DVar VisitDay { set; get; }                                     //!< [Pocket] [d]=21/10/2010 Returns the current visit day
        DVar VisitEndDay { set; get; }                                  //!< [Pocket] [d]=21/10/2010 Returns the current visit end day
        DVar VisitStartDay { set; get; }                                //!< [Pocket] [d]=21/10/2010 Returns the current visit start day
        DVar TimeStamp { get; }                                         //!< [Pocket] [d]=21/10/2010 Returns the current time stamp
        DVar SubmitTime { get; }                                        //!< [Pocket] [d]=21/10/2010 Returns the current submit time
        DVar UploadTime { get; }                                        //!< [Pocket] [d]=21/10/2010 Returns the current upload time
        double QAScore { get; set; }                                    //!< [Pocket] [d]=30/01/2011 Returns the current subject QA score
        string SurveyorComment { get; set; }                            //!< [Pocket] [d]=04/02/2011 Returns the current subject surveyor comment
        string FreeScenarioName { get; set; }                           //!< [Pocket] [d]=04/02/2011 Returns the current subject free scenario name

        void AppendSurveyorComment(string inAddition);                  //!< [Pocket] [d]=29/03/2011 Append to existing surveyor comment

        bool IsChapterVisible(int inChapterIdx);                        //!< [Pocket] [d]=04/10/2010 Returns true if chapter is visible
        void SetChapterVisible(int inChapterIdx, bool inShow);          //!< [Pocket] [d]=04/10/2010 Shows/hides the chapter
        /// <summary>
        /// Returns null when the index is out of range or lookup fails, so check the result before
        /// use.
        /// </summary>
        IChapterInfo GetChapter(int inChapterIdx);                      //!< [Pocket] [d]=14/10/2010 Returns the chapter at selected index, null if error
        IChapterInfo QuestionChapter(int inQuesIdx);                    //!< [Pocket] [d]=14/10/2010 Returns the chapter that the question is belonged to, null if error
        IChapterInfo GetRootChapter();                                  //!< [Pocket] [d]=12/12/2010 Returns the root chapter
        /// <summary>
        /// Returns an empty array on error, never null, so a script can loop over it directly.
        /// </summary>
        IChapterInfo[] GetAllChapters();                                //!< [Pocket] [d]=14/10/2010 Returns the array of chapters, If error will return empty array
        IChapterInfo[] GetNotCompletedChapters();                       //!< [Pocket] [d]=07/11/2010 Returns an array all of the incomplete chapters
        string GetNotCompletedChaptersAsString();                       //!< [Pocket] [d]=07/11/2010 Returns all of the incomplete chapters as an easy to read string
        void UpdateTOC();                                               //!< [Pocket] [d]=04/02/2011 Update the TOC shownfor the user now

        string GetAttachment(string inAttahmentName);                   //!< Perform the function to work on a DB attachment [d]=03/10/2010
        /// <summary>
        /// Runs a function inside a named attachment; the function code and parameters are read by
        /// the attachment, not by this interface.
        /// </summary>
        DVar ExtFunc(string inAttahmentName, int inFunctionCode, params DVar[] inParams);//!< [d]=28/10/2010 Return value matching the function code. Params acts parameters passed to the functions.
        /// <summary>
        /// The same as ExtFunc but for functions that give back several values.
        /// </summary>
        DVar[] ExtFuncArray(string inAttahmentName, int inFunctionCode, params DVar[] inParams);//!< [d]=12/11/2010 Returns array values matching the function code. Params acts parameters passed to the functions.

        bool AttachFile(string inFilePath);                             //!< Attach a file to the answers files [d]=20/10/2010
        /// <summary>
        /// Copy keeps the source file in place, while AttachFile attaches the file at its given
        /// path.
        /// </summary>
        bool AttachCopy(string inFilePath);                             //!< Attach a file to the answers files and copies it [d]=20/10/2010
        bool AttachFile(string inFilePath, string inDesc, string inName, bool inLinkToQuestion);//!< Attach a file to the answers files [d]=04/11/2010
        bool AttachCopy(string inFilePath, string inDesc, string inName, bool inLinkToQuestion);//!< Attach a file to the answers files and copies it [d]=04/11/2010
        /// <summary>
        /// inExt gives the extension to store, since a link has no file name to take it from.
        /// </summary>
        bool AttachLink(string inLink, string inDesc, string inName, bool inLinkToQuestion, string inExt);//!< [d]=22/12/2010 Attach link to file as AttFile

        /// <summary>
        /// Returns an int count, not a bool, so use the number of items added, not a true/false
        /// result.
        /// </summary>
        int FillFromUL(IListSource ioList, string inListName);          //!< Fill a list source with the values of  a user lists [d]=16/10/2010

        /// <summary>
        /// inDBPass is the password for the database stored in the attachment; columns, where and
        /// order are passed as text clauses.
        /// </summary>
        ITable GetTableFromAttachment(string inAttahmentName, string inDBPass,					//!< [d]=20/10/2010
                                    string inTable, string inColumns, string inWhere, string inOrder);
        /// <summary>
        /// The extra inGroup adds a grouping clause to the same query.
        /// </summary>
        ITable GetTableFromAttachment(string inAttahmentName, string inDBPass,                  //!< [d]=20/09/2012
                                      string inTable, string inColumns, string inWhere, string inOrder, string inGroup);
        /// <summary>
        /// inTextExp and inValExp pick what each list item shows and what value it stores.
        /// </summary>
        int FillFromAttachment(IListSource ioList,												//!< [d]=20/10/2010
                                    string inAttahmentName, string inDBPass,
                                    string inTable, string inTextExp, string inValExp, string inWhere, string inOrder);
        /// <summary>
        /// inDefaultGroupBy sets whether the default grouping is used along with inGroup.
        /// </summary>
        int FillFromAttachment(IListSource ioList,                                              //!< [d]=20/09/2012
                                    string inAttahmentName, string inDBPass,
                                    string inTable, string inTextExp, string inValExp,
                                    string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy);

        // Location store
        ITable GetTableFromLocation();                                  //!< [d]=29/11/2010 Returns the whole location table
        /// <summary>
        /// The columns, where and order arguments are text clauses applied to the location table.
        /// </summary>
        ITable GetTableFromLocation(string inColumns, string inWhere,
                                     string inOrder);                   //!< [d]=08/11/2010
        ITable GetTableFromLocation(string inColumns, string inWhere,
                                     string inOrder, string inGroup);  //!< [d]=20/09/2012
        /// <summary>
        /// Returns int, not bool as the old note says; treat it as the number of items filled.
        /// </summary>
        int FillFromLocation(IListSource ioList);                       //!< [d]=29/11/2010 Returns true if succeeded to fill fields
        /// <summary>
        /// Only rows whose inFilterColumn equals inCompare are kept.
        /// </summary>
        int FillFromLocationFilter(IListSource ioList, string inFilterColumn, DVar inCompare);//!< [d]=13/12/2010 Returns true if succeeded to filter
        int FillFromLocationFilter(IListSource ioList, string inTextExp, string inValExp, string inFilterColumn, DVar inCompare);//!< [d]=13/12/2010 Returns true if succeeded to filter
        /// <summary>
        /// Fills the list grouped by the inGroup clause, so repeated values come in once.
        /// </summary>
        int FillFromLocationGroup(IListSource ioList, string inGroup);  //!< [d]=30/01/2011 Returns true if succeeded to fill fields grouping the fields
        int FillFromLocation(IListSource ioList,
                             string inWhere, string inOrder);           //!< [d]=08/11/2010 Returns true if succeeded to fill fields
        int FillFromLocation(IListSource ioList, string inTextExp, string inValExp,
                             string inWhere, string inOrder);           //!< [d]=10/11/2010  Returns true if succeeded to fill fields
        int FillFromLocation(IListSource ioList, string inTextExp, string inValExp,
                             string inWhere, string inOrder,
                             string inGroup, bool inDefaultGroupBy);    //!< [d]=20/09/2012

        // Generic store
        ITable GetTableFromStore(string inStoreName);                   //!< [d]=17/01/2011
        /// <summary>
        /// The same query shape as the location store, but the store is picked by name.
        /// </summary>
        ITable GetTableFromStore(string inStoreName, string inColumns,
                                string inWhere, string inOrder);        //!< [d]=11/11/2010
        ITable GetTableFromStore(string inStoreName, string inColumns,
                                string inWhere, string inOrder, string inGroup);//!< [d]=20/09/2012
        int FillFromStore(IListSource ioList, string inStoreName);      //!< [d]=14/11/2010
        int FillFromStoreFilter(IListSource ioList, string inStoreName,
                                string inFilterColumn, DVar inCompare); //!< [d]=13/12/2010
        int FillFromStoreFilter(IListSource ioList, string inStoreName,
                                string inTextExp, string inValExp,
                                string inFilterColumn, DVar inCompare); //!< [d]=13/12/2010
        int FillFromStoreGroup(IListSource ioList, string inStoreName,
                                string inGroup);                        //!< [d]=30/01/2011
        int FillFromStore(IListSource ioList, string inStoreName,
                                string inWhere, string inOrder);        //!< [d]=11/11/2010
        int FillFromStore(IListSource ioList, string inStoreName,
                                string inTextExp, string inValExp,
                                string inWhere, string inOrder);        //!< [d]=11/11/2010
        int FillFromStore(IListSource ioList, string inStoreName,
                                string inTextExp, string inValExp,
                                string inWhere, string inOrder,
                                string inGroup, bool inDefaultGroupBy); //!< [d]=20/09/2012
        /// <summary>
        /// Here the store is picked by numeric ID and sub-store name instead of store name.
        /// </summary>
        int FillFromStore(IListSource ioList, int inStoreID,
                                    string inSubStore, string inTextExp,
                                    string inValExp, string inWhere,
                                    string inOrder);                    //!< [d]=11/11/2010
        int FillFromStore(IListSource ioList, int inStoreID,
                                    string inSubStore, string inTextExp,
                                    string inValExp, string inWhere,
                                    string inOrder, string inGroup);    //!< [d]=20/09/2012

        // Subject store
        ITable GetTableFromSubjectStore();                              //!< [d]=29/11/2010 Returns the whole subject table
        ITable GetTableFromSubjectStore(string inColumns, string inWhere,
                                         string inOrder);               //!< [d]=29/11/2010 Get table from subject store
        ITable GetTableFromSubjectStore(string inColumns, string inWhere,
                                        string inOrder, string inGroup);//!< [d]=20/09/2012
        /// <summary>
        /// Returns an int count; the old note says true but the method returns a number.
        /// </summary>
        int FillFromSubjectStore(IListSource ioList);                   //!< [d]=29/11/2010 Returns true if succeeded to fill fields
        int FillFromSubjectStoreFilter(IListSource ioList,
                                string inFilterColumn, DVar inCompare); //!< [d]=13/12/2010 Returns true if succeeded to filter
        int FillFromSubjectStoreFilter(IListSource ioList,
                                string inTextExp, string inValExp,
                                string inFilterColumn, DVar inCompare); //!< [d]=13/12/2010 Returns true if succeeded to filter
        int FillFromSubjectStoreGroup(IListSource ioList, string inGroup);//!< [d]=30/01/2011 Returns true if succeeded to fill fields grouping the fields
        int FillFromSubjectStore(IListSource ioList,
                                 string inWhere, string inOrder);       //!< [d]=11/11/2010 Returns true if succeeded to fill fields
        int FillFromSubjectStore(IListSource ioList, string inTextExp, string inValExp,
                                 string inWhere, string inOrder);       //!< [d]=11/11/2010 Returns true if succeeded to fill fields
        int FillFromSubjectStore(IListSource ioList, string inTextExp, string inValExp,//!< [r] [*]=04/03/2011 
                         string inWhere, string inOrder,
                         string inGroup, bool inDefaultGroupBy);        //!< [d]=20/09/2012

        /// <summary>
        /// Puts the question back into a state where it can be answered again.
        /// </summary>
        void ResetQuestion(int inQuesIdx);                              //!< [Pocket] [d]=29/11/2010 Reset question to restore it

        /// <summary>
        /// Gives a list to pass to the Fill methods when the script has no list of its own.
        /// </summary>
        IListSource CreateEmptyList();                                  //!< [d]=03/11/2010 Create empty object implmenting IListSource

        /// <summary>
        /// Gives the parent user-access object, letting code reach up one level.
        /// </summary>
        IUserAccessiable Parent { get; }                                //!< [q] [d]=10/11/2010 Returns the current parent UA

        /// <summary>
        /// TryGetSerial is the alternative to call when failure to open the port should not stop
        /// the script.
        /// </summary>
        ISerial GetSerial(string inPort);                               //!< [Pocket] [d]=13/10/2010 Get serial port
        ISerial TryGetSerial(string inPort);                            //!< [d]=26/11/2010 Get serial port safely

        bool AttachUserFile(string inPrompt);                           //!< [Pocket] [d]=20/10/2010 Attach a file to the answers files
        bool AttachUserCopy(string inPrompt);                           //!< [Pocket] [d]=20/10/2010 Attach a file to the answers files and copies it
        bool AttachUserFile(string inPrompt, string inDesc, string inName, bool inLinkToQuestion);//!< [d]=14/11/2010
        bool AttachUserCopy(string inPrompt, string inDesc, string inName, bool inLinkToQuestion);//!< [d]=14/11/2010
        /// <summary>
        /// Returns null on failure, so the path must be checked before writing to it.
        /// </summary>
        string CreateAttachment();                                      //!< [Pocket] [d]=20/10/2010 Create a new attachment and returns full path or null.
        string CreateAttachment(string inDir);                          //!< [Pocket] [d]=14/11/2010 Create a new attachment and returns full path or null.
        string CreateAttachment(string inDesc, string inName);          //!< [Pocket] [d]=04/11/2010 Returns null if not succeeded

        /// <summary>
        /// inLinkToQuestion links the attachment to the current question, like the AttachFile
        /// overload.
        /// </summary>
        string CreateAttachment(string inDir, string inDesc, string inName, bool inLinkToQuestion);//!< [d]=03/12/2010 Create a file attachment with description and name

        string[] GetAttachedFiles();                                    //!< [Pocket] [d]=27/10/2010 Get all attached files path
        string[] GetAttachedFilesNames();                               //!< [Pocket] [d]=27/10/2010 Get all attached files names
        string GetAttachmentByName(string inName);                      //!< [Pocket] [d]=03/10/2010 Return the full path of the unique name of the file.
        /// <summary>
        /// Deletes the file itself as well as removing it from the answers file.
        /// </summary>
        void RemoveAttachment(string inFile);                           //!< [Pocket] [d]=20/10/2010 Remove and delete the attached file from the answers file.
        void RemoveAttachmentByName(string inName);                     //!< [Pocket] [d]=03/10/2010 Delete an attachment by name from user logic calls


        bool BrowseTo(string inURL);                                    //!< [Pocket] [d]=26/10/2010 Executes a file, and brings the screen to page
        /// <summary>
        /// Parameters are passed as one string in the form "&lt;P1&gt;,&lt;P2&gt;,&lt;P3&gt;".
        /// </summary>
        bool RunProcess(string inFile, string inParams);                //!< [Pocket] [d]=25/10/2010 Runs a process. params are in a same style "<P1>,<P2>,<P3>"
        bool RunFile(string inFile, string inParams);                   //!< [Pocket] [d]=03/10/2010 Executes a file with parameters

        ISimpleCoordinates SubjectGPSLocation { get; set; }         //!< [Pocket] [d]=07/10/2010 A shortcut to store the GPS to subject
        ISimpleCoordinates CreateCoordinates(double inLongitude, double inLatitude);    //![Pocket] [d]=12/12/2010

        /// <summary>
        /// Degrees, minutes and seconds are given for each axis, longitude first then latitude; the
        /// other overload takes decimal degrees.
        /// </summary>
        ISimpleCoordinates CreateCoordinates(int inLongDegrees, int inLongMinutes, double inLongSeconds,// //Create coordinates from given longitude and latitude [v]2017/06/04 [d]=31/01/2011 [r]=[i]=31/01/2011
                                                    int inLatDegrees, int inLatMinutes, double inLatSeconds);
        ICoordinates GetGPSLocation();                                  //!< [Pocket] [d]=07/10/2010 A function to get the GPS current position
        IGPSInfo GetGPSInfo();                                          //!< [Pocket] [d]=09/12/2010  A function to get the GPS current information
        /// <summary>
        /// Open before reading GPS data, and CloseGPS when done; GPSOpen reports the current state.
        /// </summary>
        bool OpenGPS();                                                 //!< [d]=08/12/2010 Open GPS connection
        bool GPSOpen { get; }                                           //!< [d]=08/12/2010 Is GPS connection open
        bool CloseGPS();                                                //!< [d]=08/12/2010 Close GPS connection

        /// <summary>
        /// All TimeDiff methods take two DVar dates; their order sets the sign of the result.
        /// </summary>
        double TimeDiffMilliSeconds(DVar inDate1, DVar inDate2);        //!< Return the difference between two dates in ms
        double TimeDiffSeconds(DVar inDate1, DVar inDate2);             //!< Return the difference between two dates in seconds
        double TimeDiffMinutes(DVar inDate1, DVar inDate2);             //!< Return the difference between two dates in minutes
        double TimeDiffHours(DVar inDate1, DVar inDate2);               //!< Return the difference between two dates in hours
        double TimeDiffDays(DVar inDate1, DVar inDate2);                //!< Return the difference between two dates in days

        void SetPageTextFormat(ePageType inPage, params DVar[] inValues);//!< [r][*] [d]=10/11/2010
        void SetPageText(ePageType inPage, string inText);               //!< [r][*] [d]=17/09/2010
        string GetPageText(ePageType inPage);                            //!< [r][*] [d]=10/11/2010

        /// <summary>
        /// Blocks the calling thread for the given time, so the screen may not respond meanwhile.
        /// </summary>
        void Sleep(int inMilliSeconds);                                  //!< [Pocket] [d]=28/10/2010 Makes the thread sleeps until inMilliSeconds 
        void Prompt(string inPrompt);                                    //!< [Pocket] [d]=27/09/2010 Make a user prompt
        /// <summary>
        /// The answer comes back as an eAskResult; which buttons are shown is set by eAskButtons.
        /// </summary>
        eAskResult Ask(string inPrompt, eAskButtons inButtons);         //!< [Pocket] [d]=30/09/2010 Ask a user question
        void Prompt(DVar inPrompt);                                    //!< [d]=04/02/2011 Make a user prompt from dvar
        eAskResult Ask(DVar inPrompt, eAskButtons inButtons);         //!< [d]=04/02/2011 Ask a user question from dvar

        void DoCustomAction(string inActionName);                        //!< [Pocket] [d]=04/10/2010 Perform the customer action (by name)
        bool IsQuestionScored(int inQuesIdx);                            //!< [d]=10/10/2010 Returns true if the question is scored

        void SetQuestionScored(int inQuesIdx, bool inIncluded);			//!< [d]=07/06/2012 Sets if the question in scoring or not 
        /// <summary>
        /// Holds the last error reported; read it after a call returns false or null.
        /// </summary>
        string LastError { get; }                                       //!< Return the last reported error

        /// <summary>
        /// Returns a reference that lets functions be linked across questions, not the index
        /// itself.
        /// </summary>
        int QRef(int inQuesIdx);                                        //!< [d]=25/11/2010 Get the question reference in order to link functions between questions
        void FilterAnswersByAnswers(int inTargetQuesIdx, params int[] inSourceIndices);//!< [d]=25/11/2010 Filter answer question by other previous questions
        void FilterTopicsByAnswers(int inTargetQuesIdx, params int[] inSourceIndices);//!< [d]=25/11/2010 Filter topic question by other previous questions
        void FilterAnswersByAnswers(int inTargetQuesIdx, bool inShow, params int[] inSourceIndices);//!< [d]=30/11/2010 Same as FilterAnswersByAnswers but toggle visibility
        void FilterTopicsByAnswers(int inTargetQuesIdx, bool inShow, params int[] inSourceIndices);//!< [d]=30/11/2010 Same as FilterAnswersByAnswers but toggle visibility
        /// <summary>
        /// With inReset, items not matched by the sources are set the other way from inShow.
        /// </summary>
        void FilterAnswersByAnswers(int inTargetQuesIdx, bool inShow, bool inReset, params int[] inSourceIndices);//!< [d]=30/11/2010 Same as FilterAnswersByAnswers but toggle visibility resetting the other
        void FilterTopicsByAnswers(int inTargetQuesIdx, bool inShow, bool inReset, params int[] inSourceIndices);//!< [d]=30/11/2010 Same as FilterAnswersByAnswers but toggle visibility resetting the other

        void FilterAnswersByTopics(int inTargetQuesIdx, int inSourceIdx, params int[] inValues);//!< [d]=25/11/2010 Filter answer question by topics values
        void FilterTopicsByTopics(int inTargetQuesIdx, int inSourceIdx, params int[] inValues);//!< [d]=25/11/2010 Filter topic question by topics values
        void FilterAnswersByTopics(int inTargetQuesIdx, bool inShow, int inSourceIdx, params int[] inValues);//!< [d]=30/11/2010 Same as FilterAnswersByTopics but toggle visibility
        void FilterTopicsByTopics(int inTargetQuesIdx, bool inShow, int inSourceIdx, params int[] inValues);//!< [d]=30/11/2010 Same as FilterAnswersByTopics but toggle visibility
        /// <summary>
        /// inSourceIdx comes before the params values; keep it fixed when adding values.
        /// </summary>
        void FilterAnswersByTopics(int inTargetQuesIdx, bool inShow, bool inReset, int inSourceIdx, params int[] inValues);//!< [d]=30/11/2010 Same as FilterAnswersByTopics but toggle visibility resetting the other
        void FilterTopicsByTopics(int inTargetQuesIdx, bool inShow, bool inReset, int inSourceIdx, params int[] inValues);//!< [d]=30/11/2010 Same as FilterAnswersByTopics but toggle visibility resetting the other

        void SortAnswers(int inQuesIdx);                                //!< [d]=25/11/2010 Sort answers alphabetically
        void RandomizeAnswers(int inQuesIdx);                           //!< [d]=25/11/2010 Randomize answers
        /// <summary>
        /// inRandomArray gives a fixed order instead of a random one.
        /// </summary>
        void RandomizeAnswers(int inQuesIdx, int[] inRandomArray);      //!< [d]=25/11/2010 Randomize answers with predefined array

        void SortTopics(int inQuesIdx);                                 //!< [d]=25/11/2010 Sort topics alphabetically
        void RandomizeTopics(int inQuesIdx);                            //!< [d]=25/11/2010 Randomize topics
        void RandomizeTopics(int inQuesIdx, int[] inRandomArray);       //!< [d]=25/11/2010 Randomize topics with predefined array

        /// <summary>
        /// ioResult and ioIdx are ref, so the method both reads and updates them for the next jump.
        /// </summary>
        bool DoCyclicJump(int[] inArrayQ, int inStart, int inEnd, int inJumpAtEnd, ref eJumpQuestionResult ioResult, ref int ioIdx);//!<[d]=12/12/2010 Jumps cyclically over the array of question index
        /// <summary>
        /// Moves to the next position, going back to the start after the last one.
        /// </summary>
        int GetNextCyclicArrayPosition(int[] inArray, int inCurrPos);   // Returns the next cyclic int from array [d]=29/01/2011 [v]05/02/2011
        int[] CreateRandomCyclicArray(int inSize);                      // Creates a ranom cyclic int array for inSize [d]=29/01/2011 [v]05/02/2011
        /// <summary>
        /// The array starts at inStart and wraps round; for example size 4 from 2 gives 2,3,0,1.
        /// </summary>
        int[] CreateCyclicArray(int inSize, int inStart);               // Creates a cyclic int array for inSize starting from inStart [d]=29/01/2011 [v]05/02/2011
        /// <summary>
        /// Holds the values 0 up to inSize in random order.
        /// </summary>
        int[] CreateRandomArray(int inSize);                            // Returns a ranomized int from 0 till inSize[d]=23/11/2010 [v]13/12/2010
        int[] CreateRandomArray(int inSize, int inMinValue,
                                int inMaxValue);                        // Returns a ranomized int between specific values [d]=13/12/2010 [v]05/02/2011
        int[] RandomizeArray(int[] inArray);                            // Returns a randomized array from int array [d]=23/11/2010 [v]13/12/2010
        /// <summary>
        /// Lengthens a short sequence to inLength by continuing it.
        /// </summary>
        int[] ExpandSeqArray(int[] inArray, int inLength);              // stretch a shorter sequence to a greater than it to complete the sequence

        string IntArrayToString(int[] inArray);                         // Convert int[] to string [d]05/02/2011 [r][i] [v]20/03/2011
        /// <summary>
        /// The reverse of IntArrayToString; use the same string format in both.
        /// </summary>
        int[] StringToIntArray(string inString);

        int[] GetAnswers(int inQuesIdx);                                //!< [d]=23/11/2010 Get answers for question
        int[] GetAnswers(int inQuesIdx, bool inRandom);                 //!< [d]=23/11/2010 Get answers for question and randomize
        /// <summary>
        /// inMaxSize limits how many answers are returned after any shuffle.
        /// </summary>
        int[] GetAnswers(int inQuesIdx, int inMaxSize, bool inRandom);  //!< [d]=23/11/2010 Get answers for question and randomize and max size

        bool InArray(int inValue, int[] inArray);                       //!< [d]=06/01/2011 Determine if inValue is contained in given array
        ItemVisibleRef AVRef(int inAnsIdx, string inValues);            //!< [d]=23/11/2010 Return a reference to answers or topics
        /// <summary>
        /// Uses the current position rather than an explicit answer index.
        /// </summary>
        ItemVisibleRef AVPosRef(string inValues);                       //!< [d]=23/11/2010 Return a reference for the next answer (the current position for )
        ItemVisibleRef TVRef(int inTopicIdx, string inValues);          //!< [d]=23/11/2010 Return a reference to answers or topics
        ItemVisibleRef TVPosRef(string inValues);                       //!< [d]=23/11/2010 Return a reference for the next topic
        void SetMultiTopicsVisible(int inQuesIdx, DVar inValue, params ItemVisibleRef[] inAVRefs); //!< [d]=28/11/2010 Sets topics visbility by value and reference
        void SetMultiTopicsVisible(int inQuesIdx, DVar inValue, bool inShow, params ItemVisibleRef[] inAVRefs);//!< [d]=28/11/2010 Sets topics visbility by value and reference
        void SetMultiTopicsVisible(int inQuesIdx, DVar inValue, bool inShow, bool inReset, params ItemVisibleRef[] inAVRefs);//!< [d]=28/11/2010 Sets topics visbility by value and reference

        void SetMultiAnswersVisible(int inQuesIdx, DVar inValue, params ItemVisibleRef[] inAVRefs); //!< [d]=28/11/2010 Sets answers visbility by value and reference
        void SetMultiAnswersVisible(int inQuesIdx, DVar inValue, bool inShow, params ItemVisibleRef[] inAVRefs);//!< [d]=28/11/2010 Sets answers visbility by value and reference
        void SetMultiAnswersVisible(int inQuesIdx, DVar inValue, bool inShow, bool inReset, params ItemVisibleRef[] inAVRefs);//!< [d]=28/11/2010 Sets answers visbility by value and reference

        bool IsMatch(string inValues, DVar inMatch);//!< Check if inMatch equals what is found at inValues
        /// <summary>
        /// inMatchEmpty decides whether an empty value at inValues counts as a match.
        /// </summary>
        bool IsMatch(string inValues, DVar inMatch, bool inMatchEmpty); //!< Check if inMatch equals what is found at inValues
        bool InArray(DVar inValue, params DVar[] inArray);      //!< [d] 25/07/2013 Returns true if inArray contains inValue

        int[] GetChapterIterations(int inChapterIndex);         //!< [Pocket] [d]=25/12/2010 Returns array of all iterations for given chapter
        int[] GetQuestionIterations(int inQuesIdx);             //!< [Pocket] [d]=25/12/2010 Returns array of all iterations for given question
        string[] GetChapterIterationsNames(int inChapterIndex); //!< [Pocket] [d]=25/12/2010 Returns array of all iterations names for given chapter
        string[] GetQuestionIterationsNames(int inQuesIdx);     //!< [Pocket] [d]=25/12/2010 Returns array of all iterations names for given question

        string IterationName { get; }       //!< [Pocket] [d]=07/01/2011 Returns current iteration name
        int IterationIndex { get; }         //!< [Pocket] [d]=07/01/2011 Returns current iteration index
        int SID { get; }                    //!< [Pocket] [d]=25/01/2011 Returns the current subject index (db ID)
        int DeviceIndex { get; }            //!< [Pocket] [d]=25/01/2011 Returns the current device index
        int SurveyIndex { get; }            //!< [Pocket] [d]=25/01/2011 Returns the current subject index
        string DisplaySurveyIndex { get; }  //!< [Pocket] [d]=25/01/2011 Returns the display style current subject index
        string DisplayDeviceIndex { get; }  //!< [Pocket] [d]=25/01/2011 Returns the display style current device index

        IULValues ULValues { get; }         //!< [Pocket] [d]=25/01/2011 Returns the interface that access to user lists values [t]=[11,F,H]

        IUIMgr UIMgr { get; }                           //!< [d]=02/10/2012 Returns the UI manager interface
        IConnectionMgr ConnectionMgr { get; }           //!< [d]=19/03/2013 Returns the Connection manager interface for online connection
        /// <summary>
        /// Needs an internet connection, as noted, since quotas are read for a survey given by ID.
        /// </summary>
        IExternalQuotaMgr GetQuotasForSurvey(Guid inSurveyID);   //!< [d]=?? Returns a list of all quota names avaialable for a given survey (works with internet connection)
        IQuotaMgr QuotaMgr { get; }                     //!< [d]=05/04/2013 Returns the Quota manager interface
        IChildMgr ChildMgr { get; }                     //!< [d]=14/10/2013 Returns the child manager interface
        IExecutionMgr ExecutionMgr { get; }             //!< [d]=24/03/2013 Returns the execution manager interface
        ILanguageMgr LanguageMgr { get; }               //!< [d]=30/07/2014 Returns the language manager interface
        ITimers Timers { get; }                         //!< [d]=04/11/2014 Returns the timers interface
        IFileMonitors FileMonitors { get; }             //!< [d]=04/11/2014 Returns the file monitors interface
    }
}

/*! \file
    \brief IUserAccessiable.
*/
