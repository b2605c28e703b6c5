namespace SourceCode.Workflow.Plugins.Crm.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SourceCode.Workflow.Plugins.Crm.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string MessageBoxTitle_Error {
            get {
                return ResourceManager.GetString("MessageBoxTitle_Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No organizations were found on the CRM server {0} for the user {1}..
        /// </summary>
        internal static string errorNoOrganizations {
            get {
                return ResourceManager.GetString("errorNoOrganizations", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CRM Servers.
        /// </summary>
        internal static string CrmServers {
            get {
                return ResourceManager.GetString("CrmServers", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Default Organization.
        /// </summary>
        internal static string lblDefaultOrganization {
            get {
                return ResourceManager.GetString("lblDefaultOrganization", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CRM Server URL.
        /// </summary>
        internal static string lblCrmServerUrl {
            get {
                return ResourceManager.GetString("lblCrmServerUrl", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CrmServersOpen {
            get {
                object obj = ResourceManager.GetObject("CrmServersOpen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CrmServer {
            get {
                object obj = ResourceManager.GetObject("CrmServer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Organization {
            get {
                object obj = ResourceManager.GetObject("Organization", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CrmServersClosed {
            get {
                object obj = ResourceManager.GetObject("CrmServersClosed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
