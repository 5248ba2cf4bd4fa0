/*
 * Supports the survey designer by working on the survey held in mSurvey and the instance in
 * mInstance. It lists questions, manages the survey's attachments, and keeps the selection as
 * either a question index or a chapter. It holds survey-level data (constants, bucket messages,
 * list sources, custom actions, scripts) and turns that data into expression arrays for the logic
 * creator. It also loads, recovers or creates surveys and validates chapters and their scripts.
 * Attachment changes set mAttachChanged and raise OnSurveyChanged only while mSendEvents is on.
 * StartUpdateAttachments and EndUpdateAttachments wrap a batch so that one
 * DoSurveyAttachmentsChanged replaces the per-change events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Lorbenix.GenericLib;
using SurveyToGo.Storing;
using SurveyToGo.Storing.WebService;
using SurveyToGo.WebServices;
using SurveyToGo.Logic;
using SurveyToGo.UserLogic.Creator;


namespace SurveyToGo.SurveyModel
{
    public sealed partial class SurveyEngine
    {
        #region Getters

        /// <summary>
        /// Gets the ID, index, text and variable name of every question that is not a timer.
        /// </summary>
        public void GetQuestionInfos(out int[] outIDs, out int[] outIndices, out string[] outTexts, out string[] outVariableName)
        {
            // The four lists are filled in step, so index i of each output array describes the
            // same question.
            List<int> aIDs = new List<int>();
            List<int> aIndices = new List<int>();
            List<string> aTexts = new List<string>();
            List<string> aVariableName = new List<string>();
            foreach (Question aQuestion in Survey.Questions)
            {
                // Questions of type eqtStopper are left out of all four arrays. outIndices holds
                // each question's own mIdx, so array positions stop matching question indices once
                // one is skipped.
                if (aQuestion.QuestionType != eQuestionType.eqtStopper)
                {
                    aIDs.Add(aQuestion.ID);
                    aIndices.Add(aQuestion.mIdx);
                    aTexts.Add(aQuestion.mText);
                    aVariableName.Add(aQuestion.VariableName);
                }
            }

            outIDs = aIDs.ToArray();
            outIndices = aIndices.ToArray();
            outTexts = aTexts.ToArray();
            outVariableName = aVariableName.ToArray();
        }

        /// <summary>
        /// Returns true as soon as any question other than inQuestionNotToCheck holds an attachment
        /// with this ID. The skipped question lets a caller ask whether an attachment is used
        /// anywhere besides the question it is editing.
        /// </summary>
        public bool IsAttachedToQuestions(Guid inAttachID, Question inQuestionNotToCheck)
        {
            bool aAttachUsed = false;
            foreach (Question aQuestion in Survey.Questions)
            {
                if (aQuestion != inQuestionNotToCheck)
                {
                    // FindByID returns -1 when the ID is absent. The flag is overwritten on each
                    // question, but the break below stops at the first hit, so a true result is
                    // never lost.
                    aAttachUsed = aQuestion.QuestionAttachments.FindByID(inAttachID) != -1;
                    if (aAttachUsed)
                    {
                        break;
                    }
                }
            }

            return aAttachUsed;
        }

        /// <summary>
        /// Updates an attachment
        /// </summary>
        public void UpdateAttachment(Attachment inAttachment)
        {
            // Removing before re-adding lets AddAttachment append the attachment again. On the way
            // back in it goes through the name check, so its name can gain a _n suffix if another
            // attachment now shares it.
            mSurvey.Attachments.Remove(inAttachment);
            AddAttachment(inAttachment);

            int aIdx;
            foreach (Question aQuestion in Survey.Questions)
            {
                // Question entries that share the AttachID are refreshed through CopyValues, so
                // each question sees the new values without its entry being replaced.
                aIdx = aQuestion.QuestionAttachments.FindByID(inAttachment.AttachID);
                if (aIdx != -1)
                {
                    aQuestion.QuestionAttachments[aIdx].CopyValues(inAttachment);
                }
            }
            mAttachChanged = true;

            // Between StartUpdateAttachments and EndUpdateAttachments mSendEvents is false, so
            // only mAttachChanged records the change here.
            if (mSendEvents)
            {
                OnSurveyChanged();
            }
        }

        /// <summary>
        /// Add Attachment
        /// </summary>
        public void AddAttachment(Attachment inAttachment)
        {
            // The format is built once from the incoming name, so suffixes replace each other
            // rather than stacking. For example, "logo" clashing twice becomes "logo_1", then
            // "logo_2", never "logo_1_1".
            string aName = inAttachment.Name + "_{0}";
            int aCounter = 1;
            bool aFoundIdenticalAttachID = false;
            foreach (Attachment aAttach in mSurvey.Attachments)
            {
                // if exists same guid, don't add it again.
                if (aAttach.AttachID == inAttachment.AttachID)
                {
                    aFoundIdenticalAttachID = true;
                    break;
                }
                else // if exists same name, add '_n' to the end of it.
                {
                    // The case-insensitive compare repeats until the name differs from this
                    // existing attachment. aCounter is never reset, so numbering continues across
                    // the whole loop.
                    while (string.Compare(inAttachment.Name, aAttach.Name, true) == 0) // string.Compare for equality.
                    {
                        inAttachment.Name = string.Format(aName, aCounter++);
                    }
                }
            }

            // Only an attachment whose ID is not already present is added. It is also registered
            // with mSurveyAttachedImages when that list has already been built, since the
            // SurveyAttachedImages getter builds it lazily. No event is raised here; callers or
            // EndUpdateAttachments report the change.
            if (!aFoundIdenticalAttachID)
            {
                if (mSurveyAttachedImages != null)
                {
                    mSurveyAttachedImages.AddAttach(inAttachment);
                }
                mSurvey.Attachments.Add(inAttachment);
                mAttachChanged = true;
            }
        }

        /// <summary>
        /// Remove Attachment
        /// </summary>
        public void RemoveAttachment(Attachment inAttachment)
        {
            // Removes the attachment everywhere it appears: from the image list, from every
            // question that references it, and then from the survey's own list.
            if (mSurveyAttachedImages != null)
            {
                mSurveyAttachedImages.Remove(inAttachment.AttachID);
            }

            int aIdx;
            foreach (Question aQuestion in Survey.Questions)
            {
                aIdx = aQuestion.QuestionAttachments.FindByID(inAttachment.AttachID);
                if (aIdx != -1)
                {
                    aQuestion.QuestionAttachments.RemoveAt(aIdx);
                    // ReIndex runs right after each RemoveAt, so every question's list is
                    // reindexed as soon as its entry is gone.
                    aQuestion.QuestionAttachments.ReIndex();
                }
            }
            Survey.Attachments.Remove(inAttachment);
            mAttachChanged = true;

            if (mSendEvents)
            {
                OnSurveyChanged();
            }
        }

        /// <summary>
        /// Set PC left logo (pass null to remove it from the survey)
        /// </summary>
        public void SetPCLeftLogo(Attachment inAttachment)
        {
            // When null is passed, a new left-logo PCLogo attachment is built but never added. It
            // serves only as an AttachID that matches nothing, so the removal pass below deletes
            // every existing left PC logo.
            Attachment aAttach = null;
            if (inAttachment != null)
            {
                aAttach = inAttachment;
            }
            else // null
            {
                aAttach = new Attachment(mSurvey);
                aAttach.IsLeftLogo = true;
                aAttach.Type = eSurveyAttachmentType.PCLogo;
            }

            // Same naming and duplicate-ID pass as AddAttachment, except the new logo is not
            // registered with mSurveyAttachedImages here.
            if (inAttachment != null)
            {
                string aName = aAttach.Name + "_{0}";
                int aCounter = 1;
                bool aFoundIdenticalAttachID = false;
                foreach (Attachment aAttachP in mSurvey.Attachments)
                {
                    // if exists same guid, don't add it again.
                    if (aAttachP.AttachID == aAttach.AttachID)
                    {
                        aFoundIdenticalAttachID = true;
                        break;
                    }
                    else // if exists same name, add '_n' to the end of it.
                    {
                        while (string.Compare(aAttach.Name, aAttachP.Name, true) == 0) // string.Compare for equality.
                        {
                            aAttach.Name = string.Format(aName, aCounter++);
                        }
                    }
                }

                if (!aFoundIdenticalAttachID && inAttachment != null)
                {
                    mSurvey.Attachments.Add(aAttach);
                    mAttachChanged = true;
                }
            }

            /// If an attachment with the same type exists, remove it.
            List<Attachment> anAttachmentsToRemove = new List<Attachment>();
            // RemoveAttachment changes mSurvey.Attachments, so matches are gathered into a
            // separate list first instead of being removed while the collection is enumerated.
            foreach (Attachment aAttachment in mSurvey.Attachments)
            {
                // Every left PC logo except the one just set is removed. Each RemoveAttachment
                // call raises OnSurveyChanged when events are on. For example, with two older left
                // logos and a new one added, both older logos are removed and the new one stays.
                if (aAttachment.Type == eSurveyAttachmentType.PCLogo && aAttachment.IsLeftLogo && aAttachment.AttachID != aAttach.AttachID)
                {
                    anAttachmentsToRemove.Add(aAttachment);
                }
            }
            if (anAttachmentsToRemove.Count > 0)
            {
              foreach (Attachment anAttachment in anAttachmentsToRemove)
              {
                RemoveAttachment(anAttachment);
              }
            }
        }

        /// <summary>
        /// Set PC right logo (pass null to remove it from the survey)
        /// </summary>
        public void SetPCRightLogo(Attachment inAttachment)
        {
            // Right-logo counterpart of SetPCLeftLogo: null removes all right PC logos, and a
            // non-null attachment is added and replaces them.
            Attachment aAttach = null;
            if (inAttachment != null)
            {
                aAttach = inAttachment;
            }
            else // null
            {
                aAttach = new Attachment(mSurvey);
                aAttach.IsRightLogo = true;
                aAttach.Type = eSurveyAttachmentType.PCLogo;
            }

            if (inAttachment != null)
            {
                string aName = aAttach.Name + "_{0}";
                int aCounter = 1;
                bool aFoundIdenticalAttachID = false;
                foreach (Attachment aAttachP in mSurvey.Attachments)
                {
                    // if exists same guid, don't add it again.
                    if (aAttachP.AttachID == aAttach.AttachID)
                    {
                        aFoundIdenticalAttachID = true;
                        break;
                    }
                    else // if exists same name, add '_n' to the end of it.
                    {
                        while (string.Compare(aAttach.Name, aAttachP.Name, true) == 0) // string.Compare for equality.
                        {
                            aAttach.Name = string.Format(aName, aCounter++);
                        }
                    }
                }

                if (!aFoundIdenticalAttachID && inAttachment != null)
                {
                    mSurvey.Attachments.Add(aAttach);
                    mAttachChanged = true;
                }
            }

            /// If an attachment with the same type exists, remove it.
            List<Attachment> anAttachmentsToRemove = new List<Attachment>();
            foreach (Attachment aAttachment in mSurvey.Attachments)
            {
                // Unlike the left-logo version, the type filter uses aAttach.Type. A passed
                // attachment whose Type is not PCLogo therefore replaces right-logo attachments of
                // its own type.
                if (aAttachment.Type == aAttach.Type && aAttachment.IsRightLogo && aAttachment.AttachID != aAttach.AttachID)
                {
                    anAttachmentsToRemove.Add(aAttachment);
                }
            }
            if (anAttachmentsToRemove.Count > 0)
            {
              foreach (Attachment anAttachment in anAttachmentsToRemove)
              {
                RemoveAttachment(anAttachment);
              }
            }
        }

        /// <summary>
        /// Set Survey unique attachment (pass null to remove it from the survey)
        /// </summary>
        public void SetSurveyUniqueAttachment(Attachment inAttachment, eSurveyAttachmentType inType)
        {
            // inType is only used to type the placeholder when null is passed. For a non-null
            // attachment, its own Type decides which other attachments are removed.
            Attachment aAttach = null;
            if (inAttachment != null)
            {
                aAttach = inAttachment;
            }
            else // null
            {
                aAttach = new Attachment(mSurvey);
                aAttach.Type = inType;
            }

            if (inAttachment != null)
            {
                // Same naming and duplicate-ID pass as AddAttachment, again without registering
                // the attachment with mSurveyAttachedImages.
                string aName = aAttach.Name + "_{0}";
                int aCounter = 1;
                bool aFoundIdenticalAttachID = false;
                foreach (Attachment aAttachP in mSurvey.Attachments)
                {
                    // if exists same guid, don't add it again.
                    if (aAttachP.AttachID == aAttach.AttachID)
                    {
                        aFoundIdenticalAttachID = true;
                        break;
                    }
                    else // if exists same name, add '_n' to the end of it.
                    {
                        while (string.Compare(aAttach.Name, aAttachP.Name, true) == 0) // string.Compare for equality.
                        {
                            aAttach.Name = string.Format(aName, aCounter++);
                        }
                    }
                }

                if (!aFoundIdenticalAttachID && inAttachment != null)
                {
                    mSurvey.Attachments.Add(aAttach);
                    mAttachChanged = true;
                }
            }
            
            /// If an attachment with the same type exists, remove it.
            List<Attachment> anAttachmentsToRemove = new List<Attachment>();
            foreach (Attachment aAttachment in mSurvey.Attachments)
            {
                // Matching is by Type alone, with no left or right flag check, so exactly one
                // attachment of the type survives. If null was passed, none survive because the
                // placeholder was never added.
                if (aAttachment.Type == aAttach.Type && aAttachment.AttachID != aAttach.AttachID)
                {
                    anAttachmentsToRemove.Add(aAttachment);
                }
            }
            if (anAttachmentsToRemove.Count > 0)
            {
              foreach (Attachment anAttachment in anAttachmentsToRemove)
              {
                RemoveAttachment(anAttachment);
              }
            }
        }

        /// <summary>
        /// Set Survey Logo (pass null to remove it from the survey)
        /// </summary>
        public void SetSurveyLogo(Attachment inAttachment)
        {
            // A survey keeps at most one Logo attachment; null removes it.
            SetSurveyUniqueAttachment(inAttachment, eSurveyAttachmentType.Logo);
        }

        /// <summary>
        /// Set Survey Background (pass null to remove it from the survey)
        /// </summary>
        public void SetSurveyBG(Attachment inAttachment)
        {
            // A survey keeps at most one LogoBG attachment; null removes it.
            SetSurveyUniqueAttachment(inAttachment, eSurveyAttachmentType.LogoBG);
        }

        // Don't Send events while looping changes (the handlers can add/remove attach to the loop)
        public void StartUpdateAttachments()
        {
            // The previous mSendEvents is saved so EndUpdateAttachments can restore it. Calls must
            // be paired and not nested, because a second Start would save the already-cleared
            // flag. mAttachChanged is reset so End reports only changes made inside this batch.
            mSendEventsBeforeAttach = mSendEvents;
            mSendEvents = false;
            mAttachChanged = false;
        }

        public void EndUpdateAttachments()
        {
            // One DoSurveyAttachmentsChanged is raised for the whole batch, and only when events
            // were on before Start and at least one add, update or remove set mAttachChanged.
            mSendEvents = mSendEventsBeforeAttach;
            if (mSendEvents && mAttachChanged)
            {
                DoSurveyAttachmentsChanged();
            }
        }

        #endregion Attachments

        #region Current Selection

        /// <summary>
        /// Set the current question idx.
        /// Making sure the view is active, and the Question editor details are updated.
        /// </summary>
		/// <param name="inRaiseEvent">flag whether to raise OnSelectedItemChanged event, or not</param>
        protected void SetCurrQuestionIdx(int inNewIdx, bool inRaiseEvent)
		{
			// -1 is always accepted, even when it is already current, so clearing the selection
			// always resets the chapter and can re-raise the event. Any other value must differ
			// from the current index and lie below Question count; other negatives are rejected.
			// For example, with current 3 and 5 questions: 3, 5 and -2 are ignored, while 4 and -1
			// are applied.
			if (inNewIdx == -1 || (inNewIdx != mCurrQuestionIdx && inNewIdx < mSurvey.Questions.Count && inNewIdx >= -1))
			{
				mCurrQuestionIdx = inNewIdx;

                // CurrQuestion reads through GetQuestionByIdx, so index -1 yields null and the
                // selection falls back to the survey itself.
                if (CurrQuestion != null)
                {
                    mSelectedItemType = eSelectedItemType.Question; 
                }
                else
                {
                    mSelectedItemType = eSelectedItemType.Survey;
                }
                SetDropTarget(mCurrQuestionIdx);
                // A question selection clears the chapter, and SetCurrChapter clears the question
                // index, so at most one of the two is selected.
                mCurrChapter = null;
                if (inRaiseEvent)
                {
                    OnSelectedItemChanged();
                }
			}
        } // SetCurrQuestionIdx

        /// <summary>
        /// Set the current chapter.
        /// Making sure the view is active, and the chapter details are updated.
        /// </summary>
        protected void SetCurrChapter(Chapter inNewChapter)
        {
            SetCurrChapter(inNewChapter, true);
        }

        /// <summary>
        /// Set the current chapter.
        /// Making sure the view is active, and the chapter details are updated.
        /// </summary>
        protected void SetCurrChapter(Chapter inNewChapter, bool inRaiseEvent)
        {
            // Nothing happens, and no event is raised, when the same chapter is selected again. A
            // null chapter selects the survey.
            if (inNewChapter != mCurrChapter)
            {
                mCurrQuestionIdx = -1;
                mCurrChapter = inNewChapter;

                if (CurrChapter != null)
                {
                    mSelectedItemType = eSelectedItemType.Chapter;
                }
                else
                {
                    mSelectedItemType = eSelectedItemType.Survey;
                }

                SetDropTarget(mCurrChapter);
                if (inRaiseEvent)
                {
                    OnSelectedItemChanged();
                }
            }
        }

        /// <summary>
        /// Gets the type of the current question.
        /// </summary>
        public eQuestionType CurrQuestionType
        {
            get 
            { 
                // With nothing selected, eqtFreeText is reported as the default type.
                if (CurrQuestion == null)
                {
                    return eQuestionType.eqtFreeText;
                }
                return CurrQuestion.QuestionType; 
            }
        }

        /// <summary>
        /// Get The currently selected question.
        /// </summary>
        public Question CurrQuestion
        {
            get
            {
                return GetQuestionByIdx(CurrQuestionIdx);
            }
        }

        public Question GetQuestionByIdx(int inIdx)
        {
            Question aQuestion = null;
            // Returns null when no survey is loaded, for -1, or for an index at or beyond Question
            // count.
            if (mSurvey != null && mSurvey.Questions.Count > inIdx && inIdx != -1)
            {
                aQuestion = mSurvey.Questions[inIdx];
            }
            return aQuestion;
        }

        /// <summary>
        /// Get The current Drag and Drop question
        /// </summary>
        public Question CurrDropQuestion
        {
            get
            {
                return mDropTargetQuestion;
            }
        }

        /// <summary>
        /// Get The currently selected chapter.
        /// </summary>
        public Chapter CurrChapter
        {
            get
            {
                return mCurrChapter;
            }
        }

        /// <summary>
        /// Get The current Drag and Drop chapter
        /// </summary>
        public Chapter CurrDropChapter
        {
            get
            {
                return mDropTargetChapter;
            }
        }

        #endregion Current Selection

        #region Getters

        /// <summary>
        /// The survey ID
        /// </summary>
        public Guid SurveyID
        {
            // Returns Guid.Empty while no survey is loaded.
            get { if (mSurvey == null) 
                    return Guid.Empty;
                return mSurvey.ID; }
        }

        /// <summary>
        /// The instance ID
        /// </summary>
        public decimal InstanceID
        {
            // Returns -1 while no instance exists.
            get { if (mInstance == null) 
                    return -1;
                return mInstance.InstanceID; }
        }

        public QuesAttachedData QuesAttachedData
        {
            get
            {
                return mQuesAttachedData;
            }
        }

        public ChapterAttachedData ChapterAttachedData
        {
            get
            {
                return mChapterAttachedData;
            }
        }

        #endregion Getters

        #region Setters

        /// <summary>
        /// Survey constnats 
        /// </summary>
        public SurveyConstant[] SurveyConstants
        {
            get
            {
                return mSurveyConstants;
            }
            // Unlike the attachment methods, this setter raises OnSurveyChanged directly, without
            // checking mSendEvents.
            set
            {
                mSurveyConstants = value;
                OnSurveyChanged();
            }
        }

        /// <summary>
        /// Get the array of buckets with the invariant language message for each one of them.
        /// Useful in a case when the current survey is being sent to the Player, 
        /// so we send the invariant language messages so they can be translated to all the available languages.
        /// </summary>
        private BucketData[] GetInvariantBucketData()
        {
            // Returns the same BucketData objects held in mBucketData, with each Message
            // overwritten by its invariant text. Returns an empty array when no bucket data is
            // set. GetBucketData overwrites these same Message fields, so whichever of the two ran
            // last decides what Message holds.
            List<BucketData> aResultData = new List<BucketData>();
            if (mBucketData != null)
            {
                foreach (BucketData aData in mBucketData)
                {
                    BucketData aBucketData = new BucketData(aData);
                    aData.Message = GetInvariantBucketMessage(aData.GetID());
                    aResultData.Add(aData);
                }
            }

            return aResultData.ToArray();
        }

        /// <summary>
        /// Get a bucket message in an invariant language (displayed and saved only in the Survey Designer)
        /// </summary>
        private string GetInvariantBucketMessage(int inBucketID)
        {
            // Returns an empty string when no invariant message is stored for the ID.
            string aMsg = string.Empty;

            if (mInvariantBucketMessage.ContainsKey(inBucketID))
            {
                aMsg = mInvariantBucketMessage[inBucketID];
            }
            return aMsg;
        }

        /// <summary>
        /// Refreshes each bucket's Message in place with the translation for the current language,
        /// passing the invariant message along, and returns mBucketData itself, which may be null.
        /// </summary>
        public BucketData[] GetBucketData()
        {
            if (mBucketData != null)
            {
                foreach (BucketData aData in mBucketData)
                {
                    aData.Message = mSurvey.GetTranslatedBucketMessage(aData.GetID(), GetInvariantBucketMessage(aData.GetID()));
                }
            }

            return mBucketData;
        }
        /// <summary>
        /// Every currently known bucket ID starts as a candidate for deletion. Each incoming bucket
        /// with a real ID stores its message and is struck off the list, and the texts of the IDs
        /// left over are removed. For example, old IDs {1,2,3} with incoming IDs {1,3,-1} remove
        /// the texts of bucket 2. Bucket -1 is kept in mBucketData but stores no text.
        /// </summary>
        public void SetBucketData(BucketData[] inBucketData)
        {
            List<int> aIDsToDelete = new List<int>();
            if (mBucketData != null)
            {
                foreach (BucketData aData in mBucketData)
                {
                    aIDsToDelete.Add(aData.GetID());
                }
            }

            if (inBucketData != null)
            {
                foreach (BucketData aData in inBucketData)
                {
                    if (aData.GetID() != -1)
                    {
                        // In the default language the entered text becomes the invariant message.
                        // In any other language it is stored as the translation of the existing
                        // invariant message.
                        if (IsDefaultLanguageSet())
                        {
                            mInvariantBucketMessage[aData.GetID()] = aData.Message;
                            mSurvey.SetTranslatedBucketMessage(aData.GetID(), null, GetInvariantBucketMessage(aData.GetID()));
                        }
                        else
                        {
                            mSurvey.SetTranslatedBucketMessage(aData.GetID(), GetInvariantBucketMessage(aData.GetID()), aData.Message);
                        }
                        // An empty message clears the stored text for the bucket instead of
                        // keeping an empty translation.
                        if (string.IsNullOrEmpty(aData.Message))
                        {
                            mSurvey.SetTranslatedBucketMessage(aData.GetID(), string.Empty, string.Empty);
                        }

                        aIDsToDelete.Remove(aData.GetID());
                    }
                }
                // Deletion only happens when inBucketData is not null. Passing null keeps every
                // old text while mBucketData itself becomes null.
                foreach (int aID in aIDsToDelete)
                {
                    mSurvey.SurveyTexts.RemoveByLangByTypeParentID(eSurveyTextItemType.BucketMessage, aID, -1);
                }
            }
            
            mBucketData = inBucketData;
            OnSurveyChanged();
        }

        public AttachmentImageInfoList SurveyAttachedImages
        {
            get
            {
                // The image list is built on first access, so AddAttachment and RemoveAttachment
                // only update it after something has read this property.
                if (mSurveyAttachedImages == null)
                {
                    InitSurveyAttachedImages();
                }
                return mSurveyAttachedImages;
            }
        }

        public ListSourceData[] ListSourceData
        {
            get
            {
                return mListSourceData;
            }
            set
            {
                mListSourceData = value;
                OnSurveyChanged();
            }
        }

        public CustomActionData[] CustomActionData
        {
            get
            {
                return mCustomActionData;
            }
            set
            {
                mCustomActionData = value;
                OnSurveyChanged();
            }
        }

        public string SurveyInitCode
        {
            set
            {
                mSurveyInitCode = value;
                OnSurveyChanged();
            }
            get
            {
                return mSurveyInitCode;
            }
        }

        public string SurveyBlockCode
        {
            set
            {
                mSurveyBlockCode = value;
                OnSurveyChanged();
            }
            get
            {
                return mSurveyBlockCode;
            }
        }

        public string SurveyGeneralJump
        {
            get
            {
                // The general jump lives in UserLogic rather than in a field here, so reads and
                // writes go straight to it.
                return UserLogic.GetGeneralJump();
            }
            set
            {
                UserLogic.SetGeneralJump(value);
                OnSurveyChanged();
            }
        }

        #endregion Setters

        #region Translate data into be ready to pass to the UserLogicCreator

        /// <summary>
        /// Get expression list of list sources (to set to creator object).
        /// </summary>
        private string[] ListSourceExpressions
        {
            // Returns null when no list sources are set. Element i is the expression of list
            // source i, including entries whose ID is -1, so positions stay aligned with
            // mListSourceData.
            get
            {
                string[] aExpressions = null;
                if (mListSourceData != null)
                {
                    aExpressions = new string[mListSourceData.Length];
                    int aCounter = 0;
                    foreach (ListSourceData aData in mListSourceData)
                    {
                        aExpressions[aCounter++] = aData.Expression;
                    }
                }

                return aExpressions;
            }
        }

        /// <summary>
        /// Get expression list of custom actions (to set to creator object).
        /// </summary>
        private string[] CustomActionExpressions
        {
            get
            {
                // Positionally aligned with mCustomActionData and with CustomActionChecks, so
                // index i of both arrays describes the same custom action.
                string[] aExpressions = null;
                if (mCustomActionData != null)
                {
                    aExpressions = new string[mCustomActionData.Length];
                    int aCounter = 0;
                    foreach (CustomActionData aData in mCustomActionData)
                    {
                        aExpressions[aCounter++] = aData.Expression;
                    }
                }

                return aExpressions;
            }
        }

        /// <summary>
        /// Get the check list of custom actions (to set to creator object).
        /// </summary>
        private string[] CustomActionChecks
        {
            get
            {
                // Same shape as CustomActionExpressions but returns each action's Check, also null
                // when no custom actions are set.
                string[] aChecks = null;
                if (mCustomActionData != null)
                {
                    aChecks = new string[mCustomActionData.Length];
                    int aCounter = 0;
                    foreach (CustomActionData aData in mCustomActionData)
                    {
                        aChecks[aCounter++] = aData.Check;
                    }
                }

                return aChecks;
            }
        }

        /// <summary>
        /// Get ObjectString list of list sources (to populate tool UI)
        /// </summary>
        public ObjectString<int>[] GetListSources()
        {
            // Requires ListSourceData to have been assigned, since there is no null check before
            // the loop. Entries with ID -1 are left out, unlike in ListSourceExpressions.
            List<ObjectString<int>> aList = new List<ObjectString<int>>();
            foreach (ListSourceData aData in mListSourceData)
            {
                if (aData.GetID() != -1)
                {
                    aList.Add(new ObjectString<int>(aData.GetID(), aData.Name));
                }
            }

            return aList.ToArray();
        }

        /// <summary>
        /// Get ObjectString list of custom action (to populate tool UI)
        /// </summary>
        public ObjectString<int>[] GetCustomActions()
        {
            List<ObjectString<int>> aList = new List<ObjectString<int>>();
            // Requires CustomActionData to have been assigned; entries with ID -1 are left out of
            // the list.
            foreach (CustomActionData aData in mCustomActionData)
            {
                if (aData.GetID() != -1)
                {
                    aList.Add(new ObjectString<int>(aData.GetID(), aData.Name));
                }
            }

            return aList.ToArray();
        }

        /// <summary>
        /// Get condition list of buckets (to set to creator object).
        /// </summary>
        private string[] BucketConditions
        {
            get
            {
                // Returns each bucket's Expression in mBucketData order, or null when no bucket
                // data is set.
                string[] aConditions = null;
                if (mBucketData != null)
                {
                    aConditions = new string[mBucketData.Length];
                    int aCounter = 0;
                    foreach (BucketData aData in mBucketData)
                    {
                        aConditions[aCounter++] = aData.Expression;
                    }
                }

                return aConditions;
            }
        }

        #endregion 

        #region Load Survey from Storage

        /// <summary>
        /// This is used after PC recovery. last time we sent the PC the data was survey + instance DataSet.
        /// </summary>
        public void Recover(ISurveyStoreSurvey inSurveyStore, DataSet inRecoveredDS)
        {
            // With a store, the instance DataSet is loaded first and any failure is swallowed,
            // then the stored survey is loaded and kept as aOldSurvey. The recovered DataSet is
            // applied in both cases, with reset only when there is no store. An instance is
            // created if none resulted.
            Survey aOldSurvey = null;
            if (inSurveyStore != null)
            {
                mSurveyStore = inSurveyStore;
                try
                {
                    mInstanceStore = inSurveyStore.GetInstance();
                    LoadFromDataSet(mInstanceStore.Data);
                }
                catch (Exception e)
                {
                    // The exception text is discarded, so a failed instance load does not stop
                    // recovery; the null check below supplies an instance instead.
                    e.ToString();
                }

                LoadFromSurvey(inSurveyStore.SurveyData, false);
                aOldSurvey = mSurvey;
            }

            LoadFromDataSetOldAnyway(inRecoveredDS, inSurveyStore == null);
            if (mInstance == null)
            {
                mInstance = new Instance(mSurvey);
            }

            OnSurveyLoaded();
            // The short-circuit keeps aOldSurvey from being read when there is no store, and that
            // case always counts as a structure change. Otherwise only a structural difference
            // raises OnStructureChanged.
            if (inSurveyStore == null || aOldSurvey.IsSameStructure(mSurvey) == false)
            {
                OnStructureChanged();
            }
            else
            {
                OnSurveyChanged();
            }
        }

        /// <summary>
        /// Load a survey and look for an instance matching the surveyID.
        /// </summary>
        public void LoadSurvey(ISurveyStoreSurvey inSurveyStore)
        {
            // The survey is loaded before mSurveyStore is set, and mSurveyStore must be set before
            // the try, because GenerateNewInstance uses it when fetching or loading the instance
            // fails.
            LoadFromSurvey(inSurveyStore.SurveyData, false);

            mSurveyStore = inSurveyStore;
            try
            {
                mInstanceStore = inSurveyStore.GetInstance();
                LoadFromDataSet(mInstanceStore.Data);
            }
            catch (Exception e)
            {
                GenerateNewInstance();
                e.ToString();
            }
            // A freshly loaded survey starts as saved and with no structure change, even when a
            // new instance was generated above.
            mSurveySaved = true;
            mStructureChanged = false;

            OnSurveyLoaded();
        }

        /// <summary>
        /// Requires mSurveyStore. The instance is created first so its name can be used for the new
        /// store entry, then it is stamped with the survey ID and creation time and saved.
        /// </summary>
        protected void GenerateNewInstance()
        {
            mInstance = new Instance(mSurvey);
            mInstanceStore = mSurveyStore.CreateNewInstance(mInstance.InstanceName);
            mInstance.SurveyID = mSurvey.ID;
            mInstance.TimeCreated = DateTime.Now;
            SaveInstance(true);
        }

        /// <summary>
        /// Load a survey and look for an instance matching the surveyID.
        /// </summary>
        public void LoadSurvey(Guid inSurveyID)
        {
            // Fetches the survey through the web-service store and hands it to the store-based
            // overload, which also loads or generates its instance.
            WSStore aStore = new WSStore(null, null);
            ISurveyStoreSurvey aSurveyStore = aStore.GetSurveyByID(inSurveyID);
            
            LoadSurvey(aSurveyStore);
        }

        /// <summary>
        /// Load survey from an already created survey.
        /// </summary>
        public void LoadSurvey(Survey inSurvey, bool inResetSealed)
        {
            // A reset gives the survey a new ID so it is treated as a separate survey. It has no
            // store, so it is marked unsaved.
            if (inResetSealed)
            {
                inSurvey.ID = Guid.NewGuid();
            }
            mSurvey = inSurvey;
            mInstance = new Instance(mSurvey);

            mSurveyStore = null;
            mSurveySaved = false;
            mStructureChanged = false;

            OnSurveyLoaded();
        }

        /// <summary>
        /// Load Surevy from DataSet
        /// </summary>
        public void LoadSurvey(DataSet inSurveysDataSet, bool inResetSealed)
        {
            // The reset flag is passed on to the DataSet loader. The result has no store and is
            // marked unsaved.
            LoadFromDataSetOldAnyway(inSurveysDataSet, inResetSealed);
            mInstance = new Instance(mSurvey);

            mSurveyStore = null;
            mSurveySaved = false;
            mStructureChanged = false;

            OnSurveyLoaded();
        }

        public void CreateNewSurvey()
        {
            // Every collection is initialised before use, and the creator, organisation and
            // right-to-left default come from the logged-in user and options.
            mSurvey = new Survey();
            mSurvey.DesignMode = true;
            mSurvey.InitQuestions();
            mSurvey.InitBucketNames();
            mSurvey.InitAttachments();
            mSurvey.InitScores();
            mSurvey.InitReportGroups();
            mSurvey.InitChildSurveys();
            mSurvey.InitSurveyScales();
            mSurvey.mCreatorName = DBMain.UserInfo.UserName;
            mSurvey.ExternalSystem = 0;
            mSurvey.mOrganizationID = DBMain.OrgID;
            mSurvey.IsSurveyRTL = OptionsMgr.DefAlignQuesRight;

            mInstance = new Instance(mSurvey);

            mSurveyStore = null;
            // A new survey counts as saved because nothing has been entered yet; mSurveyIsNew
            // marks that it has never been stored.
            mSurveySaved = true;
            mSurveyIsNew = true;
            mStructureChanged = false;
            OnSurveyLoaded();
        }
        #endregion

        #region ChapterValidateion

        /// <summary>
        /// Validates the chapter and, if it is valid, its sub chapters.
        /// </summary>
        private bool ValidateChapters(Chapter inChapter, bool inProceedOnErrors)
        {
            // Sub chapters are only checked when their parent is valid, so an invalid chapter
            // hides errors below it. Unless inProceedOnErrors is set, the first invalid chapter is
            // shown, and OnInvalidChapter fires only if GotoChapter succeeds.
            bool aSuccess = true;

            if ( !ValidateCurrChapter(inChapter, false) )
            {
                aSuccess = false;
                if (!inProceedOnErrors)
                {
                    if (GotoChapter(inChapter))
                        OnInvalidChapter(inChapter);
                }
            }
            else
            {
                foreach (Chapter aChapter in inChapter.Chapters)
                {
                    // The recursive call comes before aSuccess in the && so every sibling is still
                    // validated after an earlier one fails.
                    aSuccess = ValidateChapters(aChapter, inProceedOnErrors) && aSuccess;
                }
            }
            
            return aSuccess;
        }

        /// <summary>
        /// Validates the chapter and, when it is the current modified chapter, its rule and scripts.
        /// </summary>
        private bool ValidateCurrChapter(Chapter inChapter, bool inUpdateConsts)
        {
            // Returns true for a null chapter. Structural checks run for every chapter, but the
            // scripts are only re-sent to the logic creator for the current chapter and only when
            // its attached data was modified.
            bool aChapterValid = true;
            bool aExitRuleSuccess = true;
            bool anActionStartSucc = true;
            bool anActionEndSucc = true;
            bool anIterationStartSucc = true;
            bool anIterationEndSucc = true;
            bool anIterationEnterSucc = true;
            bool anIterationBreakSucc = true;
            if (inChapter != null)
            {
                aChapterValid = mSurvey.ValidateChapter(inChapter);

                if (inChapter == CurrChapter && mChapterAttachedData.WasModified)
                {
                    // The flag is cleared up front and set back to true on any rejected script, so
                    // invalid scripts are checked again on the next validation.
                    mChapterAttachedData.WasModified = false;

                    // Update the constants in the creator.
                    if (inUpdateConsts)
                    {
                        // Constants are pushed first so scripts that reference them can be
                        // accepted. ValidateChapters passes false, so it relies on constants
                        // already set.
                        mLogicCreator.SetConstantList(SurveyConstants, false);
                    }

                    // Validate executing rule
                    aExitRuleSuccess = mLogicCreator.SetChapterCondition(CurrChapter.ID, mChapterAttachedData.EntranceRule);
                    // Each Set call both stores and validates one script. When it is rejected, the
                    // matching Check call supplies the messages that are appended, under a
                    // heading, to InvalidError, which is added to rather than cleared here.
                    if (aExitRuleSuccess == false)
                    {
                        string[] anErrorList = mLogicCreator.CheckChapterEntranceRule(mChapterAttachedData.EntranceRule);
                        inChapter.InvalidError += "- Illegal Execution Rule:\n";
                        foreach (string aMsg in anErrorList)
                            inChapter.InvalidError += aMsg + "\n";

                        mChapterAttachedData.WasModified = true;
                    }

                    // Validate block end
                    
                    anActionEndSucc = mLogicCreator.SetChapterActionEnd(CurrChapter.ID, mChapterAttachedData.EndScript);
                    // End script, same Set-then-Check pattern as the execution rule.
                    if (anActionEndSucc == false)
                    {
                        string[] anErrorList = mLogicCreator.CheckChapterEnd(mChapterAttachedData.EndScript);
                        inChapter.InvalidError += "- Illegal End Script:\n";
                        foreach (string aMsg in anErrorList)
                            inChapter.InvalidError += aMsg + "\n";

                        mChapterAttachedData.WasModified = true;
                    }

                    // Validate block start
                    
                    anActionStartSucc = mLogicCreator.SetChapterActionStart(CurrChapter.ID, mChapterAttachedData.StartScript);
                    // Start script, same pattern.
                    if (anActionStartSucc == false)
                    {
                        string[] anErrorList = mLogicCreator.CheckChapterStart(mChapterAttachedData.StartScript);
                        inChapter.InvalidError += "- Illegal Start Script:\n";
                        foreach (string aMsg in anErrorList)
                            inChapter.InvalidError += aMsg + "\n";

                        mChapterAttachedData.WasModified = true;
                    }

                    // Validate iteration start
                   
                    anIterationStartSucc = mLogicCreator.SetIterationActionStart(CurrChapter.ID, mChapterAttachedData.IterationStart);
                    // Iteration start, same pattern.
                    if (anIterationStartSucc == false)
                    {
                        string[] anErrorList = mLogicCreator.CheckIterationStart(mChapterAttachedData.IterationStart);
                        inChapter.InvalidError += "- Illegal Iteration Start Script:\n";
                        foreach (string aMsg in anErrorList)
                            inChapter.InvalidError += aMsg + "\n";

                        mChapterAttachedData.WasModified = true;
                    }

                    // Validate iteration end
                   
                    anIterationEndSucc = mLogicCreator.SetIterationActionEnd(CurrChapter.ID, mChapterAttachedData.IterationEnd);
                    // Iteration end, same pattern.
                    if (anIterationEndSucc == false)
                    {
                        string[] anErrorList = mLogicCreator.CheckIterationEnd(mChapterAttachedData.IterationEnd);
                        inChapter.InvalidError += "- Illegal Iteration End Script:\n";
                        foreach (string aMsg in anErrorList)
                            inChapter.InvalidError += aMsg + "\n";

                        mChapterAttachedData.WasModified = true;
                    }

                    // Validate iteration enter
                    
                    anIterationEnterSucc = mLogicCreator.SetIterationEnter(CurrChapter.ID, mChapterAttachedData.IterationEnter);
                    // Iteration enter, same pattern.
                    if (anIterationEnterSucc == false)
                    {
                        string[] anErrorList = mLogicCreator.CheckIterationEnter(mChapterAttachedData.IterationEnter);
                        inChapter.InvalidError += "- Illegal Iteration Enter Script:\n";
                        foreach (string aMsg in anErrorList)
                            inChapter.InvalidError += aMsg + "\n";

                        mChapterAttachedData.WasModified = true;
                    }

                    // Validate iteration break
                   
                    anIterationBreakSucc = mLogicCreator.SetIterationBreak(CurrChapter.ID, mChapterAttachedData.IterationBreak);
                    // Iteration break, same pattern, and the last of the seven scripts checked.
                    if (anIterationBreakSucc == false)
                    {
                        string[] anErrorList = mLogicCreator.CheckIterationBreak(mChapterAttachedData.IterationBreak);
                        inChapter.InvalidError += "- Illegal Iteration Break Script:\n";
                        foreach (string aMsg in anErrorList)
                            inChapter.InvalidError += aMsg + "\n";

                        mChapterAttachedData.WasModified = true;
                    }
                }
            }
            // The chapter is valid only when the structural check and all seven script checks
            // succeed. Scripts that were not checked keep their initial true.
            if (aChapterValid && aExitRuleSuccess && anActionStartSucc && anActionEndSucc && anIterationStartSucc && anIterationEndSucc && anIterationEnterSucc && anIterationBreakSucc)
                return true;

            return false;
        }

        #endregion ChapterValidation

    } // class SurveyEngine
} // namespace
