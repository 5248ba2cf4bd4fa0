/*
 * Gives typed access to the bitmaps in the assembly's embedded STGBuilderResource resources. One
 * ResourceManager is created on first use and kept in a static field. Every image property looks
 * up its name through that manager with the Culture set here, so setting Culture changes the
 * lookup for all later reads.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SurveyToGo.Builder
{
    /// <summary>
    /// The designer's shared pictures (menu and preview images), read from STGBuilderResource.resx.
    /// </summary>
    internal class STGBuilderResource
    {
        private static ResourceManager resourceMan;
        /// <summary>
        /// Stays null until Culture is set; a null culture makes ResourceManager use the current UI
        /// culture.
        /// </summary>
        private static CultureInfo resourceCulture;

        internal STGBuilderResource()
        {
        }

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created lazily on the first read and reused afterwards.
                if (ReferenceEquals(resourceMan, null))
                    resourceMan = new ResourceManager("SurveyToGo.Builder.STGBuilderResource", typeof(STGBuilderResource).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap Computer
        {
            // Each property looks up its name on every read; the cast yields null when the
            // resources have no entry of that name.
            get { return (Bitmap)ResourceManager.GetObject("Computer", resourceCulture); }
        }

        internal static Bitmap Copy
        {
            get { return (Bitmap)ResourceManager.GetObject("Copy", resourceCulture); }
        }

        internal static Bitmap Cut
        {
            get { return (Bitmap)ResourceManager.GetObject("Cut", resourceCulture); }
        }

        internal static Bitmap NewQuestion
        {
            get { return (Bitmap)ResourceManager.GetObject("NewQuestion", resourceCulture); }
        }

        internal static Bitmap NewSurvey
        {
            get { return (Bitmap)ResourceManager.GetObject("NewSurvey", resourceCulture); }
        }

        internal static Bitmap Paste
        {
            get { return (Bitmap)ResourceManager.GetObject("Paste", resourceCulture); }
        }

        internal static Bitmap Pc
        {
            get { return (Bitmap)ResourceManager.GetObject("Pc", resourceCulture); }
        }

        internal static Bitmap pda_blue_32x321
        {
            get { return (Bitmap)ResourceManager.GetObject("pda_blue_32x321", resourceCulture); }
        }

        internal static Bitmap Print
        {
            get { return (Bitmap)ResourceManager.GetObject("Print", resourceCulture); }
        }

        internal static Bitmap RemoveQuestion
        {
            get { return (Bitmap)ResourceManager.GetObject("RemoveQuestion", resourceCulture); }
        }
    }
}
