namespace SourceCode.MelneLin.Resources {
    /// <summary>
    ///   Strings of the studio, shared by the studio and its plug-ins (Resource2.resx).
    /// </summary>
    public class Resource2 {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("SourceCode.MelneLin.Resources.Resource2", typeof(Resource2).Assembly);
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to The application has encountered a failure and must close.
        /// </summary>
        public static string String_Program_ApplicationFailure {
            get { return ResourceManager.GetString("String_Program_ApplicationFailure", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Copyright (c) the authors..
        /// </summary>
        public static string String_SplashCopyrightLine1 {
            get { return ResourceManager.GetString("String_SplashCopyrightLine1", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to All rights reserved..
        /// </summary>
        public static string String_SplashCopyrightLine2 {
            get { return ResourceManager.GetString("String_SplashCopyrightLine2", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to MelneLin.
        /// </summary>
        public static string String_AppMngr_MainFormText {
            get { return ResourceManager.GetString("String_AppMngr_MainFormText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to .k2proj.
        /// </summary>
        public static string String_Enviroment_K2PrjExt {
            get { return ResourceManager.GetString("String_Enviroment_K2PrjExt", resourceCulture); }
        }
    

        /// <summary>
        ///   Looks up a localized string similar to Microsoft Sans Serif.
        /// </summary>
        public static string String_Enviroment_FontType {
            get { return ResourceManager.GetString("String_Enviroment_FontType", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to CF_PERSISTABLEOBJECTFORMAT.
        /// </summary>
        public static string String_Enviroment_PresistableObjFormat {
            get { return ResourceManager.GetString("String_Enviroment_PresistableObjFormat", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string String_ProcessHelper_ContextRefresh {
            get { return ResourceManager.GetString("String_ProcessHelper_ContextRefresh", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string String_ProcessHelper_ContextEdit {
            get { return ResourceManager.GetString("String_ProcessHelper_ContextEdit", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_Destinations_16x16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_Destinations_16x16", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_Edit_16x16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_Edit_16x16", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_Refresh_16x16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_Refresh_16x16", resourceCulture); }
        }
    }
}
