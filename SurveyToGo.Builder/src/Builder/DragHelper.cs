using System;
using System.Runtime.InteropServices;

namespace SurveyToGo.Builder
{
    /// <summary>
    /// The common controls' image-list drag calls, which draw the dragged tree node's picture under
    /// the mouse while it is dragged.
    /// </summary>
    public class DragHelper
    {
        [DllImport("comctl32.dll")]
        public static extern bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);

        [DllImport("comctl32.dll")]
        public static extern bool ImageList_DragMove(int x, int y);

        [DllImport("comctl32.dll")]
        public static extern void ImageList_EndDrag();

        [DllImport("comctl32.dll")]
        public static extern bool ImageList_DragEnter(IntPtr hwndLock, int x, int y);

        [DllImport("comctl32.dll")]
        public static extern bool ImageList_DragLeave(IntPtr hwndLock);
    }
}
