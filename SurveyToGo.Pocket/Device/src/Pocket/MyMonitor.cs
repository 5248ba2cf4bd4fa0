/*
 * A file system watcher that can carry one arbitrary caller-supplied object in Tag.
 */
using System.IO;


namespace SurveyToGo.Pocket
{
    public class MyMonitor : FileSystemWatcher
    {
        private object mTag;


        public object Tag
        {
            get { return mTag; }
            set { mTag = value; }
        }
    }

}
