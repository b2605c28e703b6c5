namespace SourceCode.Workflow.Wizards.ItemReference.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Constants {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Constants() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SourceCode.Workflow.Wizards.ItemReference.Resources.Constants", typeof(Constants).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10001.
        /// </summary>
        public static string WelcomePage_HelpIndex {
            get {
                return ResourceManager.GetString("WelcomePage_HelpIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10002.
        /// </summary>
        public static string ActionSelectionPage_HelpIndex {
            get {
                return ResourceManager.GetString("ActionSelectionPage_HelpIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10003.
        /// </summary>
        public static string SharePointListSettingsPage_HelpIndex {
            get {
                return ResourceManager.GetString("SharePointListSettingsPage_HelpIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10004.
        /// </summary>
        public static string SharePointDocLibSettingsPage_HelpIndex {
            get {
                return ResourceManager.GetString("SharePointDocLibSettingsPage_HelpIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10005.
        /// </summary>
        public static string SharePointFilterPage_HelpIndex {
            get {
                return ResourceManager.GetString("SharePointFilterPage_HelpIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10006.
        /// </summary>
        public static string CrmSettingsPage_HelpIndex {
            get {
                return ResourceManager.GetString("CrmSettingsPage_HelpIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10007.
        /// </summary>
        public static string CrmAttributesPage_HelpIndex {
            get {
                return ResourceManager.GetString("CrmAttributesPage_HelpIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10008.
        /// </summary>
        public static string FinishPage_HelpIndex {
            get {
                return ResourceManager.GetString("FinishPage_HelpIndex", resourceCulture);
            }
        }
    }
}
