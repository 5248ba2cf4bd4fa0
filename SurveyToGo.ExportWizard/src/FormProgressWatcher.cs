/*
 * Routes export progress and status text to an ExportProgressForm. ProgressMade and StatusChanged
 * go through the form's Invoke onto the thread that owns the form, where SetProgressValue and
 * SetStatusLine update it. Init resets progress to zero and posts a starting message, but only
 * when it is passed an ExportInfo. CancelClicked just reports the public mCancelClicked flag,
 * which nothing in this class sets.
 */
using System.Windows.Forms;
using SurveyToGo.Storing;
using SurveyToGo.Providers;
using Lorbenix.UILib.Wizard;

namespace SurveyToGo.ExportWizard
{
    public class FormProgressWatcher: IExportProgressViewer
    {
        /// <summary>
        /// Public so the owner of this watcher can raise it; CancelClicked returns its current
        /// value.
        /// </summary>
        public bool mCancelClicked;
        private ExportProgressForm frm;

        public FormProgressWatcher(ExportProgressForm inForm)
        {
            frm = inForm;
        }
        
        public void Init(object exportInfo)
        {
            if (exportInfo is ExportInfo)
            {
                ProgressMade(0);
                StatusChanged("Starting to export another survey.");
            }
        }

        public delegate void InvokeDelegate(int newPercentComplete);
        public delegate void InvokeDelegateStr(string newValue);

        public void ProgressMade(int newProgressPercent)
        {
                // Control.Invoke blocks the calling thread until the form's thread has run
                // SetProgressValue.
                frm.Invoke(new InvokeDelegate(this.SetProgressValue), new object[] {newProgressPercent});
        }

        public bool CancelClicked()
        {
            return mCancelClicked;
        }

        public void SetProgressValue(int newProgressPercent)
        {
            frm.SetProgressValue(newProgressPercent);
        }

        public void  StatusChanged(string newStatus)
        {
           frm.Invoke(new InvokeDelegateStr(this.SetStatusLine), new object[] { newStatus });
        }

        public void SetStatusLine(string newStatus)
        {
            frm.SetStatusLine(newStatus);
        }

        public void End()
        {
        }
    }
}
