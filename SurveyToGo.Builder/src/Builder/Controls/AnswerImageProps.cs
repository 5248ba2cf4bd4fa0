/*
 * Edits how an answer's or question's image and text are laid out. It uses a PropertyGrid bound to
 * small private property objects, with a sample radio button as a live preview. Init stores an
 * answer or a question and builds the grid objects; for an answer, the inherit checkbox chooses
 * between an image-only object and one that also carries alignment. Grid edits pass through
 * PropertyValueChanged into the preview and into both answer objects, so they always hold the same
 * image. SaveChanges copies the object shown in the grid back onto the model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Builder.Attachments;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.Controls
{
    /// <summary>
    /// This control sets the image and text properties of individual answers.
    /// </summary>
    public partial class AnswerImageProps : UserControl
    {
        // Interface to be used by device specific attachment array converters to be able to
        // retrieve an image list that will have restriction settings configured properly for the device being used
        private interface IImageListProv
        {
            /// <summary>
            /// Read by AttachmentArrayConverter through context.Instance, so whichever object the
            /// grid edits supplies the images for the drop-down and for name lookup.
            /// </summary>
            AttachmentImageInfoList ImageList { get; }
        }

        #region Classes

        /// <summary>
        /// Answer image properties object
        /// </summary>
        private class AnswerImagePropsObject : QuestionImagePropsObject, IImageListProv
        {
            #region Properties
            /// <summary>
            /// Survey image list handed out through IImageListProv for the converter's drop-down
            /// and lookups.
            /// </summary>
            private AttachmentImageInfoList mList;
            /// <summary>
            /// Image the preview button had before any attachment was chosen; it is put back when
            /// Image is set to null.
            /// </summary>
            private Image mOrigImage;
            /// <summary>
            /// Preview button whose Image this object changes directly on every set.
            /// </summary>
            private RadioButton mBtn;
            private AttachmentImageInfo mImage;

            [Category("Appearance")]
            [Description("The image to display on the answer.")]
            [TypeConverter(typeof(AnswerImageProps.AttachmentArrayConverter))]
            [Editor(typeof(AnswerImageProps.AttachmentArrayEditor), typeof(System.Drawing.Design.UITypeEditor))]
            public AttachmentImageInfo Image
            {
                get
                {
                    return mImage;
                }

                set
                {
                    mImage = value;
                    // A null value restores the original preview image instead of leaving the
                    // button blank; otherwise the attachment's image shows at once, so the preview
                    // follows the grid without a separate refresh.
                    if (value == null)
                    {
                        mBtn.Image = mOrigImage;
                    }
                    else
                    {
                        mBtn.Image = value.Image;
                    }
                }
            }

            AttachmentImageInfoList IImageListProv.ImageList
            {
                get { return mList; }
            }
            #endregion Properties

            #region Methods
            /// <summary>
            /// The default image must be captured before the first Image set, because every set
            /// overwrites inBtn.Image.
            /// </summary>
            public AnswerImagePropsObject(AttachmentImageInfoList inList, RadioButton inBtn, Image inDefaultImage)
            {
                mList = inList;
                mOrigImage = inDefaultImage;
                mBtn = inBtn;
            }
            #endregion Methods
        }

        /// <summary>
        /// Answer index properties object 
        /// </summary>
        private class AnswerImageIndexObject : IImageListProv
        {
            #region Properties
            private AttachmentImageInfoList mList;
            private Image mOrigImage;
            private RadioButton mBtn;
            private AttachmentImageInfo mImage;

            /// <summary>
            /// Same behaviour as AnswerImagePropsObject.Image, but this object has no alignment
            /// properties; SetAnswerSelectObject shows it only while the answer inherits layout
            /// from its question.
            /// </summary>
            [Category("Appearance")]
            [Description("The image to display on the answer.")]
            [TypeConverter(typeof(AttachmentArrayConverter))]
            [Editor(typeof(AttachmentArrayEditor), typeof(System.Drawing.Design.UITypeEditor))]
            public AttachmentImageInfo Image
            {
                get
                {
                    return mImage;
                }

                set
                {
                    mImage = value;
                    if (value == null)
                    {
                        mBtn.Image = mOrigImage;
                    }
                    else
                    {
                        mBtn.Image = value.Image;
                    }
                }
            }

            AttachmentImageInfoList IImageListProv.ImageList
            {
                get { return mList; }
            }
            #endregion Properties

            #region Methods
            public AnswerImageIndexObject(AttachmentImageInfoList inList, RadioButton inBtn, Image inDefaultImage)
            {
                mList = inList;
                mOrigImage = inDefaultImage;
                mBtn = inBtn;
            }
            #endregion Methods
        }

        /// <summary>
        /// Question image properties object
        /// </summary>
        private class QuestionImagePropsObject
        {
            #region Properties
            /// <summary>
            /// Plain storage; InitPropertyGrid and SaveChanges cast these to and from the model's
            /// int fields.
            /// </summary>
            private ContentAlignment mImageAlign;
            private ContentAlignment mTextAlign;
            private TextImageRelation mTextImageRelation;

            /// <summary>
            /// DefaultValue does not initialize the field; it only tells the grid which value
            /// counts as default, and InitPropertyGrid loads the real value from the model.
            /// </summary>
            [Category("Appearance"),
              DefaultValue(TextImageRelation.Overlay),
              Description("Specifies the relative location of the image to the text on the answer.")]
            public TextImageRelation TextImageRelation
            {
                get
                {
                    return mTextImageRelation;
                }

                set
                {
                    mTextImageRelation = value;
                }
            }

            /// <summary>
            /// The editor is named by its assembly-qualified type so the grid uses the alignment
            /// picker from System.Design.
            /// </summary>
            [DefaultValue(ContentAlignment.MiddleLeft)]
            [Category("Appearance")]
            [Description("The alignment of the text that will be displayed on the answer.")]
            [Editor("System.Drawing.Design.ContentAlignmentEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
            public ContentAlignment TextAlign
            {
                get
                {
                    return mTextAlign;
                }

                set
                {
                    mTextAlign = value;
                }
            }

            [DefaultValue(ContentAlignment.MiddleRight)]
            [Category("Appearance")]
            [Description("The alignment of the image that will be displayed on the answer.")]
            [Editor("System.Drawing.Design.ContentAlignmentEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
            public ContentAlignment ImageAlign
            {
                get
                {
                    return mImageAlign;
                }

                set
                {
                    mImageAlign = value;
                }
            }

            #endregion Properties
        }

        /// <summary>
        /// Attachment array converter for answers
        /// </summary>
        private class AttachmentArrayConverter : TypeConverter
        {
            #region Methods

            /// <summary>
            /// Check convertion destination conditions
            /// </summary>
            /// <param name="context"></param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                bool lResult = false;
                // Only AttachmentImageInfo is reported as a conversion target.
                if (destinationType == typeof(AttachmentImageInfo))
                {
                    lResult = true;
                }
                else
                {
                    lResult = false;
                }

                return lResult;
            }

            /// <summary>
            /// Check convertion from conditions
            /// </summary>
            /// <param name="context"></param>
            /// <param name="sourceType"></param>
            /// <returns></returns>
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                bool lResult = false;
                // Strings are accepted so a name picked or typed in the grid can be turned back
                // into an attachment in ConvertFrom.
                if (sourceType == typeof(string))
                {
                    lResult = true;
                }
                else
                {
                    lResult = false;
                }

                return lResult;
            }

            /// <summary>
            /// Convert Attachment id to attachment name
            /// </summary>
            /// <param name="context"></param>
            /// <param name="culture"></param>
            /// <param name="value"></param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                object lResult = null;
                // The grid shows the attachment's ToString text; a null value, a missing context
                // or a non-string target gives "(none)", which is what an answer with no image
                // displays.
                if (destinationType == typeof(string) && value != null && context != null)
                {
                    lResult = value.ToString();
                }
                else
                {
                    lResult = "(none)";
                }

                return lResult;
            }

            /// <summary>
            /// Convert attachment name to attachment id
            /// </summary>
            /// <param name="context"></param>
            /// <param name="culture"></param>
            /// <param name="value"></param>
            /// <returns></returns>
            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                object lResult = null;
                if (value is string)
                {
                    // The list comes from the edited object rather than the converter, so one
                    // converter serves both answer objects; a non-string value or an instance
                    // without IImageListProv yields null, which clears the image.
                    IImageListProv lProv = context.Instance as IImageListProv;
                    if (lProv != null)
                    {
                        lResult = lProv.ImageList.GetByName(value as string);
                    }
                }

                return lResult;
            }

            /// <summary>
            /// Check support for list support. Needs to not be null so that it can get the attachments list
            /// </summary>
            /// <param name="context"></param>
            /// <returns></returns>
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                // Standard values need an instance because GetStandardValues reads the image list
                // from it.
                return context != null && context.Instance != null;
            }

            /// <summary>
            /// Get the list of standarr values
            /// </summary>
            /// <param name="context"></param>
            /// <returns></returns>
            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                IImageListProv lListProv = context.Instance as IImageListProv;
                // Every image in the survey list becomes a drop-down entry, each shown through
                // ConvertTo.
                return new StandardValuesCollection(lListProv.ImageList.GetList());
            }
            #endregion Methods
        }

        /// <summary>
        /// Attachment array editor for answers
        /// </summary>
        private class AttachmentArrayEditor : System.Drawing.Design.UITypeEditor
        {
            #region Methods
            /// <summary>
            /// States that the property can be painted outside the grid
            /// </summary>
            /// <param name="context"></param>
            /// <returns></returns>
            public override bool GetPaintValueSupported(ITypeDescriptorContext context)
            {
                // Makes the grid reserve a small box beside the value for PaintValue.
                return true;
            }

            /// <summary>
            /// Method that paints the specific image of the answer outside the grid
            /// </summary>
            /// <param name="e"></param>
            public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
            {
                // Draws the attachment image scaled into the grid's value box; nothing is drawn
                // for null or for values that are not AttachmentImageInfo.
                if (e.Value != null)
                {
                    AttachmentImageInfo lInfo = e.Value as AttachmentImageInfo;
                    if (lInfo != null)
                    {
                        e.Graphics.DrawImage(lInfo.Image, e.Bounds);
                    }
                }
            }
            #endregion Methods
        }
        #endregion Classes

        #region Properties

        /// <summary>
        /// Only one of these is meant to be set; if both are, InitPropertyGrid and SaveChanges take
        /// the answer path because they test mAnswer first.
        /// </summary>
        private SurveyToGo.Logic.Answer mAnswer;
        private SurveyToGo.Logic.Question mQuestion;
        /// <summary>
        /// Holds a QuestionImagePropsObject for questions and an AnswerImagePropsObject for
        /// answers, which is why the answer code casts it.
        /// </summary>
        private QuestionImagePropsObject mImagePropsObject;
        /// <summary>
        /// Image-only object shown while inheriting; it is kept in step with mImagePropsObject so
        /// toggling the checkbox keeps the chosen image.
        /// </summary>
        private AnswerImageIndexObject mImageIndexPropsObject;
        private SurveyEngine mSurveyEngine;
        /// <summary>
        /// Cleared during InitPropertyGrid so setting the checkbox from the model does not run its
        /// handler; InitPropertyGrid calls SetAnswerSelectObject itself afterwards.
        /// </summary>
        private bool mHandleEvents = true;
        /// <summary>
        /// Created once in the constructor and handed to the add-image dialog in
        /// btnAddAttach_Click.
        /// </summary>
        SrvAttachMgr mAttachMgr;
        #endregion Properties

        #region Methods

        public AnswerImageProps()
        {
            InitializeComponent();
            mAttachMgr = Attachments.SrvAttachMgr.CreateNewMgr();
        }

        /// <summary>
        /// Initialize the control
        /// </summary>
        /// <param name="inSurveyEngine">Associated survey engine</param>
        /// <param name="inAnswer">Answer to edit</param>
        public void Init(SurveyEngine inSurveyEngine, SurveyToGo.Logic.Answer inAnswer)
        {
            mAnswer = inAnswer;
            mSurveyEngine = inSurveyEngine;
            // The question overload leaves mAnswer untouched, so calling both overloads on one
            // control keeps the answer path.
            InitPropertyGrid();
        }

        /// <summary>
        /// Initialize this control
        /// </summary>
        /// <param name="inSurveyEngine">Associated survey engine</param>
        /// <param name="inQuestion">Question to edit</param>
        public void Init(SurveyEngine inSurveyEngine, SurveyToGo.Logic.Question inQuestion)
        {
            mQuestion = inQuestion;
            mSurveyEngine = inSurveyEngine;
            InitPropertyGrid();
        }

        /// <summary>
        /// Initialize property grid
        /// </summary>
        private void InitPropertyGrid()
        {
            // The checkbox starts hidden because only the answer path shows it.
            mHandleEvents = false;
            chkInheritProperties.Visible = false;

            // Handle selected object type
            if (mAnswer != null)
            {
                // Captured before either Image setter runs, since each set replaces the button's
                // image; it becomes the fallback shown when no attachment is chosen.
                Image lOrigImage = rbSampleRadioButton.Image;
                // Initialize image index object
                mImageIndexPropsObject = new AnswerImageIndexObject(mSurveyEngine.SurveyAttachedImages, rbSampleRadioButton, lOrigImage);
                // Both objects get the same attachment, looked up by the answer's ImageId, so
                // either can be shown.
                mImageIndexPropsObject.Image = mSurveyEngine.SurveyAttachedImages.GetByID(mAnswer.ImageId);

                mImagePropsObject = new AnswerImagePropsObject(mSurveyEngine.SurveyAttachedImages, rbSampleRadioButton, lOrigImage);
                ((AnswerImagePropsObject)mImagePropsObject).Image = mSurveyEngine.SurveyAttachedImages.GetByID(mAnswer.ImageId);
                // The model stores these as ints written by SaveChanges from the same enums, so
                // they are cast straight back.
                mImagePropsObject.ImageAlign = (ContentAlignment)mAnswer.ImageAlign;
                mImagePropsObject.TextAlign = (ContentAlignment)mAnswer.TextAlign;
                mImagePropsObject.TextImageRelation = (TextImageRelation)mAnswer.TextImageRelation;

                chkInheritProperties.Visible = true;
                // With events muted this does not fire the handler; the next call picks the grid
                // object from the new checkbox state.
                chkInheritProperties.Checked = mAnswer.AnswerImageInheritProps;
                SetAnswerSelectObject();
            }
            else if (mQuestion != null)
            {
                // Questions edit only layout here, so the base object without an Image property is
                // used and the add-image button is hidden.
                mImagePropsObject = new QuestionImagePropsObject();

                mImagePropsObject.ImageAlign = (ContentAlignment)mQuestion.ImageAlign;
                mImagePropsObject.TextAlign = (ContentAlignment)mQuestion.TextAlign;
                mImagePropsObject.TextImageRelation = (TextImageRelation)mQuestion.TextImageRelation;
                propertyGridAnswerImage.SelectedObject = mImagePropsObject;
                btnAddAttach.Visible = false;
            }

            // Applies the loaded alignment to the preview before events are turned back on.
            UpdatePreview();
            mHandleEvents = true;
        }

        /// <summary>
        /// Set the type of seleced object for the property grid
        /// </summary>
        private void SetAnswerSelectObject()
        {
            if (mAnswer != null)
            {
                // Checked means the answer inherits layout, so only the image is editable;
                // unchecked also exposes alignment. The image carries across the switch because
                // both objects are kept in sync.
                if (chkInheritProperties.Checked)
                { 
                    propertyGridAnswerImage.SelectedObject = mImageIndexPropsObject;
                }
                else
                {
                    propertyGridAnswerImage.SelectedObject = mImagePropsObject;
                }
            }
        }

        /// <summary>
        /// Update the preview once there is a change within the property grid
        /// </summary>
        private void UpdatePreview()
        {
            // When the image-only object is selected, the cast gives null and the preview keeps
            // its last alignment; image changes reach the preview through the Image setters
            // instead.
            QuestionImagePropsObject lObject = propertyGridAnswerImage.SelectedObject as QuestionImagePropsObject;

            if (lObject != null)
            {
                rbSampleRadioButton.ImageAlign = lObject.ImageAlign;
                rbSampleRadioButton.TextAlign = lObject.TextAlign;
                rbSampleRadioButton.TextImageRelation = lObject.TextImageRelation;
            }
        }

        /// <summary>
        /// Update the answer objects once there is another change within the property grid
        /// </summary>
        private void UpdateAnswerObjects() 
        {
            if (mAnswer != null)
            {
                // Whichever object was edited, its image is copied into both. Example: pick image
                // A while inheriting, then uncheck, and the full object already holds A.
                if (propertyGridAnswerImage.SelectedObject is AnswerImagePropsObject)
                {
                    AnswerImagePropsObject lAnswerImageObj = propertyGridAnswerImage.SelectedObject as AnswerImagePropsObject;
                    mImageIndexPropsObject.Image = lAnswerImageObj.Image;

                    ((AnswerImagePropsObject)mImagePropsObject).Image = lAnswerImageObj.Image;
                }
                else if (propertyGridAnswerImage.SelectedObject is AnswerImageIndexObject)
                {
                    AnswerImageIndexObject lAnswerIndexObj = propertyGridAnswerImage.SelectedObject as AnswerImageIndexObject;
                    mImageIndexPropsObject.Image = lAnswerIndexObj.Image;

                    ((AnswerImagePropsObject)mImagePropsObject).Image = lAnswerIndexObj.Image;
                }
                
                // Forces the preview button to repaint with the new image.
                rbSampleRadioButton.Invalidate();
            }
        }
        #endregion Methods

        #region Event Handlers

        /// <summary>
        /// Save the answer or question properties
        /// </summary>
        /// <returns>True if save is successful. False otherwise</returns>
        public bool SaveChanges()
        {
            bool lResult = false;

            try
            {
                if (mAnswer != null)
                {
                    // Only the object currently in the grid is read. When inheriting, only the
                    // image and the flag are saved, and the answer's own alignment fields keep
                    // their earlier values.
                    if (chkInheritProperties.Checked)
                    {
                        AnswerImageIndexObject lImageIndexObj = propertyGridAnswerImage.SelectedObject as AnswerImageIndexObject;
                        // No image is stored as an empty ImageId; otherwise the attachment ID as
                        // text is stored, which GetByID reads back in InitPropertyGrid.
                        mAnswer.ImageId = (lImageIndexObj.Image == null ? string.Empty : lImageIndexObj.Image.ID.ToString());
                        mAnswer.AnswerImageInheritProps = true;
                    }
                    else
                    {
                        AnswerImagePropsObject lImageObj = propertyGridAnswerImage.SelectedObject as AnswerImagePropsObject;
                        mAnswer.ImageId = (lImageObj.Image == null ? string.Empty : lImageObj.Image.ID.ToString());
                        mAnswer.ImageAlign = (int)(lImageObj.ImageAlign);
                        mAnswer.TextAlign = (int)(lImageObj.TextAlign);
                        mAnswer.TextImageRelation = (int)(lImageObj.TextImageRelation);
                        mAnswer.AnswerImageInheritProps = false;
                    }
                }
                else if (mQuestion != null)
                {
                    QuestionImagePropsObject lImageObj = propertyGridAnswerImage.SelectedObject as QuestionImagePropsObject;
                    mQuestion.ImageAlign = (int)(lImageObj.ImageAlign);
                    mQuestion.TextAlign = (int)(lImageObj.TextAlign);
                    mQuestion.TextImageRelation = (int)(lImageObj.TextImageRelation);
                }

                lResult = true;
            }
            catch (Exception lEx)
            {
                // Any failure is reported to the user and the method returns false.
                MessageBox.Show("Could not save image properties");
            }

            return lResult;
        }
        private void propertyGridAnswerImage_PropertyValueChanged(object s,
            System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // Alignment goes to the preview first, then the edited image is mirrored into both
            // answer objects.
            UpdatePreview();
            UpdateAnswerObjects();
        }

        private void chkInheritProperties_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while InitPropertyGrid loads values.
            if (mHandleEvents)
            {
                SetAnswerSelectObject();
            }
        }

        private void btnAddAttach_Click(object sender, EventArgs e)
        {
            Attachment lAttachment = null;
            string lPath;
            SrvAttachHeader lHeader;
            // The dialog reports whether a picture was chosen, along with its path and header; a
            // null header stops the attachment from being built.
            if (CreateAttachFromFile.Show(this.FindForm(), mAttachMgr, string.Empty, eSurveyAttachmentType.Picture, out lPath, out lHeader))
            {
                if (lHeader != null)
                {
                    lAttachment = new Attachment(mSurveyEngine.Survey, lHeader, lPath, string.Empty);
                    // The attachment is registered with the engine before ForceSelectImage looks
                    // up its image by ID in SurveyAttachedImages.
                    mSurveyEngine.AddAttachment(lAttachment);

                    // Force to select its attachment image
                    ForceSelectImage(lAttachment.AttachID);
                }
            }
        }
        #endregion Event Handlers

        #region Methods
        /// <summary>
        /// Forcefully select the image of the given attachment
        /// </summary>
        void ForceSelectImage(Guid inAttachID)
        {
            // If the image is not found, or the control edits a question, nothing changes.
            AttachmentImageInfo lImageInfo = mSurveyEngine.SurveyAttachedImages.GetByID(inAttachID);
            if (mAnswer != null && lImageInfo != null)
            {
                // Answers
                if (propertyGridAnswerImage.SelectedObject is AnswerImagePropsObject)
                {
                     AnswerImagePropsObject lAnswerImageObj = propertyGridAnswerImage.SelectedObject as AnswerImagePropsObject;
                     // Both objects get the new image whichever one is shown, as in
                     // UpdateAnswerObjects.
                     mImageIndexPropsObject.Image = lImageInfo;

                    ((AnswerImagePropsObject)mImagePropsObject).Image = lImageInfo;
                }
                else if (propertyGridAnswerImage.SelectedObject is AnswerImageIndexObject)
                {
                    AnswerImageIndexObject lAnswerIndexObj = propertyGridAnswerImage.SelectedObject as AnswerImageIndexObject;
                    mImageIndexPropsObject.Image = lImageInfo;

                    ((AnswerImagePropsObject)mImagePropsObject).Image = lImageInfo;
                }

                // Redraws the grid so it shows the new value, since setting the property in code
                // raises no PropertyValueChanged.
                propertyGridAnswerImage.Update();
                propertyGridAnswerImage.Refresh();
            }

        }   
        #endregion Methods
    }
}
