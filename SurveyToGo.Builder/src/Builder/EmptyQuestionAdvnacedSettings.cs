/*
 * Carries the attachment and video display options of a question that has no answer-specific
 * settings, and copies nine boolean flags between a question and this object. LoadFromQuestion
 * reads every flag from the question and then lets the base class load the shared settings.
 * SetToQuestion writes all nine back before the base save, so loading from a question and saving
 * into it leaves these flags unchanged unless a property was edited in between. The properties
 * only store and return their fields, and the attributes place them all in the display category
 * with false as the default.
 */
namespace SurveyToGo.Builder
{
    public class EmptyQuestionAdvnacedSettings : BasicQuestionAdvnacedSettings
    {
        #region Private

        //----------------------------------------------------

        private bool mDisplayAttachmensInBody;
        /// <summary>
        /// Like the other flag fields, this one is false until LoadFromQuestion runs, which matches
        /// the DefaultValue of false declared on its property.
        /// </summary>
        private bool mDoNotShowAttachToolBarInBody;
        private bool mDoNotAutoFitAttachments;
        private bool mDoNotAutoStartAttachment;
        private bool mFullScreenVideo;
        private bool mFullVolumeVideo;
        private bool mVideosInSequence;
        private bool mMustWatchFullVideo;
        private bool mDoNotShowVideoControls;
    
        #endregion

        #region Properties

        //----------------------------------------------------
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("4. Display")]
        public bool MustWatchFullVideo
        {
            get { return mMustWatchFullVideo; }
            set { mMustWatchFullVideo = value; }
        }
        //----------------------------------------------------
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("4. Display")]
        public bool DoNotShowVideoControls
        {
            get { return mDoNotShowVideoControls; }
            set { mDoNotShowVideoControls = value; }
        }
        //----------------------------------------------------
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("4. Display")]
        [System.ComponentModel.Description("Videos start in full scren")]
        public bool FullScreenVideo
        {
            get { return mFullScreenVideo; }
            set {mFullScreenVideo = value; }
        }
        //----------------------------------------------------
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("4. Display")]
        [System.ComponentModel.Description("Videos show in sequence")]
        public bool VideosInSequence
        {
            get { return mVideosInSequence; }
            set { mVideosInSequence = value; }
        }
        //----------------------------------------------------
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("4. Display")]
        [System.ComponentModel.Description("Videos start in full scren")]
        public bool FullVolumeVideo
        {
            get { return mFullVolumeVideo; }
            set { mFullVolumeVideo = value; }
        }

        //----------------------------------------------------
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("4. Display")]
        [System.ComponentModel.Description("Attchments in body")]
        public bool DisplayAttachmensInBody
        {
            get { return mDisplayAttachmensInBody; }
            set { mDisplayAttachmensInBody = value; }
        }
        //----------------------------------------------------
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("4. Display")]
        [System.ComponentModel.Description("Do Not Show Attachemts Toolbar")]
        public bool DoNotShowAttachToolBarInBody
        {
            get { return mDoNotShowAttachToolBarInBody; }
            set { mDoNotShowAttachToolBarInBody = value; }
        }

        //----------------------------------------------------
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("4. Display")]
        [System.ComponentModel.Description("Do not auto fit attachment")]
        public bool DoNotAutoFitAttachments
        {
            get { return mDoNotAutoFitAttachments; }
            set { mDoNotAutoFitAttachments = value; }
        }

        //----------------------------------------------------
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("4. Display")]
        [System.ComponentModel.Description("Do not AutoStart Audio/Video attachments")]
        public bool DoNotAutoStartAttachment
        {
            get { return mDoNotAutoStartAttachment; }
            set { mDoNotAutoStartAttachment = value; }
        }

        #endregion

        #region Methods

        //----------------------------------------------------
        public override void LoadFromQuestion(SurveyToGo.Logic.Question inQuestion)
        {
            // Flags are copied one to one by matching name, with no checks or coupling between
            // them. For example, MustWatchFullVideo true with DoNotShowVideoControls false is kept
            // as it is.
            mDisplayAttachmensInBody = inQuestion.DisplayAttachmensInBody;
            mDoNotShowAttachToolBarInBody = inQuestion.DoNotShowAttachToolBarInBody;
            mDoNotAutoFitAttachments = inQuestion.DoNotAutoFitAttachments;
            mDoNotAutoStartAttachment = inQuestion.DoNotAutoStartAttachment;
            mFullScreenVideo = inQuestion.FullScreenVideo;
            mFullVolumeVideo = inQuestion.FullVolumeVideo;
            mVideosInSequence = inQuestion.VideosInSequence;
            mMustWatchFullVideo = inQuestion.MustWatchFullVideo;
            mDoNotShowVideoControls = inQuestion.DoNotShowVideoControls;

            // The base load runs only after all nine local fields are set.
            base.LoadFromQuestion(inQuestion);
        }
        //----------------------------------------------------
        public override void SetToQuestion(SurveyToGo.Logic.Question ioQuestion)
        {
            // The same nine flags read in LoadFromQuestion are written here in the same order, so
            // none is dropped on a round trip.
            ioQuestion.DisplayAttachmensInBody = mDisplayAttachmensInBody;
            ioQuestion.DoNotShowAttachToolBarInBody = mDoNotShowAttachToolBarInBody;
            ioQuestion.DoNotAutoFitAttachments = mDoNotAutoFitAttachments;
            ioQuestion.DoNotAutoStartAttachment = mDoNotAutoStartAttachment;
            ioQuestion.FullScreenVideo = mFullScreenVideo;
            ioQuestion.FullVolumeVideo = mFullVolumeVideo;
            ioQuestion.VideosInSequence = mVideosInSequence;

            // These two flags are written like the others, but unlike the other seven properties
            // they carry no Description attribute.
            ioQuestion.MustWatchFullVideo = mMustWatchFullVideo;
            ioQuestion.DoNotShowVideoControls = mDoNotShowVideoControls;
            // The base save comes last, after every local flag is already on the question.
            base.SetToQuestion(ioQuestion);
        }
        #endregion
    }
}
