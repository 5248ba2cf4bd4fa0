namespace CommonControls.Properties {
    
    /// <summary>
    /// The console's shared pictures (Resources.resx; the pictures themselves are not in the tree, so they are blank placeholders).
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CommonControls.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        internal static System.Drawing.Bitmap AssignedToSubject {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AssignedToSubject", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap AssignedToSurveyor {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AssignedToSurveyor", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Envelope_161 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Envelope_161", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap NotAssigned {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NotAssigned", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _new {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("new", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap down_arrow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("down_arrow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap empty {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("empty", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap refresh {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("refresh", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap up_arrow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("up_arrow", resourceCulture)));
            }
        }
    }
}
