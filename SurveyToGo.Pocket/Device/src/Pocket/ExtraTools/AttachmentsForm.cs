/*
 * Declares a void delegate type that takes one attachment Guid as its only argument.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;


using SurveyToGo.QuestionsGUI;

namespace SurveyToGo.Pocket.ExtraTools
{
    public delegate void AttachmentChangedHandler(Guid inAttachmentID);
    
}
