/*
 * Typed access to images in the assembly's embedded resources. One ResourceManager, built on first
 * use, serves every property. Each property looks up its own key under the culture held in Culture
 * and casts the result to Bitmap. The Scope form's Record button takes its image from RUN.
 */
namespace VFD_Soft.Properties {
    using System;
    
    
    /// <summary>
    /// The images the forms set in code. The art is not in the project: Resources.resx holds none of
    /// them, so each property gives null and the control shows no picture.
    /// </summary>
    internal class Resources {
        
        /// <summary>
        /// Stays null until the ResourceManager getter first runs, then is reused for every lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null unless Culture is set; a null culture makes GetObject use the current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must be the namespace plus class of the embedded .resources;
                    // if no such set exists, lookups throw MissingManifestResourceException rather
                    // than give null.
                    resourceMan = new global::System.Resources.ResourceManager("VFD_Soft.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // Shared by all properties, so a change here affects every later image lookup.
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap F1 {
            get {
                // An object of another type stored under this key would make the cast throw
                // InvalidCastException.
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("F1", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap F2 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("F2", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap F3 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("F3", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap F4 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("F4", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookup is case-sensitive, as ResourceManager.IgnoreCase is false unless set, so the key
        /// must be exactly local.
        /// </summary>
        internal static global::System.Drawing.Bitmap local {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("local", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap Off_Line {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Off_Line", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap On_Line {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("On_Line", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap Remote1 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Remote1", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap RUN {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RUN", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap Stop {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Stop", resourceCulture);
            }
        }
    }
}
