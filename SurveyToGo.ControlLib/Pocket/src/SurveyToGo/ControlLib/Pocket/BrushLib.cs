using System.Collections;
using System.Drawing;

namespace SurveyToGo.ControlLib.Pocket
{
    /// <summary>
    /// Function manages the usage of special predefined brushes.
    /// </summary>
	public sealed class BrushLib
	{
        private Brush mBlackBrush;
        private Brush mWhiteBrush;
     
        /// <summary>
        /// Keyed by Color value, and Color equality also compares names, so a named color and the
        /// same ARGB built from numbers get separate brushes.
        /// </summary>
        private Hashtable mTable = new Hashtable();
        private static BrushLib sLib;

        // Just to prevent from creating a new instance since we use static members
        private BrushLib()
        { }

        /// <summary>
        /// Created on first access; every static member works through this one instance.
        /// </summary>
        private static BrushLib Lib
        {
            get
            {
                if (sLib == null)
                    sLib = new BrushLib();
                return sLib;
            }
        }

        /// <summary>
        /// Handles the Black brush
        /// </summary>
        public static Brush BlackBrush
        {
            get
            {
                if (Lib.mBlackBrush == null)
                {
                    // sLib is set here because Lib was read in the condition just above.
                    sLib.mBlackBrush = new SolidBrush(Color.Black);
                }
                return sLib.mBlackBrush;
            }
        }

        /// <summary>
        /// Handles the White brush
        /// </summary>
        public static Brush WhiteBrush
        {
            get
            {
                if (Lib.mWhiteBrush == null)
                {
                    sLib.mWhiteBrush = new SolidBrush(Color.White);
                }
                return sLib.mWhiteBrush;
            }
        }


        /// <summary>
        /// Creates new or returns existing brush
        /// </summary>
        /// <param name="inColor">Color</param>
        public static Brush ColorBrush(Color inColor)
        {
            Brush retVal = Lib.mTable[inColor] as Brush;
            if (retVal == null)
            {
                retVal = new SolidBrush(inColor);
                // Add runs only after the lookup missed, so the key is not yet present.
                sLib.mTable.Add(inColor, retVal);
            }
            return retVal;
        }

        /// <summary>
        /// The static sLib keeps the instance reachable, so this runs no earlier than application
        /// shutdown; callers must not dispose brushes they get from here, or later calls return
        /// disposed brushes.
        /// </summary>
        ~BrushLib()
        {
            if (mBlackBrush != null)
            {
                mBlackBrush.Dispose();
                mBlackBrush = null;
            }
            if (mWhiteBrush != null)
            {
                mWhiteBrush.Dispose();
                mWhiteBrush = null;
            }
            foreach (Brush item in mTable.Values)
            {
                item.Dispose();
            }
            mTable.Clear();
        }
			
	}
}
