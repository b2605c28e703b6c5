namespace SourceCode.Workflow.Plugins.Exchange.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("SourceCode.Workflow.Plugins.Exchange.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Exchange Servers.
        /// </summary>
        internal static string PluginName_ExchangeServerBrowser {
            get {
                return ResourceManager.GetString("PluginName_ExchangeServerBrowser", resourceCulture);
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
        ///   Looks up a localized string similar to The Exchange version {0} is not supported..
        /// </summary>
        internal static string errorExchangeVersionNotSupported {
            get {
                return ResourceManager.GetString("errorExchangeVersionNotSupported", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No storage groups were found on the Exchange server {0}..
        /// </summary>
        internal static string errorNoStorageGroups {
            get {
                return ResourceManager.GetString("errorNoStorageGroups", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExchangeServers16_open {
            get {
                object obj = ResourceManager.GetObject("ExchangeServers16_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExchangeServers16_closed {
            get {
                object obj = ResourceManager.GetObject("ExchangeServers16_closed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExchangeServer16_open {
            get {
                object obj = ResourceManager.GetObject("ExchangeServer16_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StorageGroup16 {
            get {
                object obj = ResourceManager.GetObject("StorageGroup16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Mailboxdatabase16 {
            get {
                object obj = ResourceManager.GetObject("Mailboxdatabase16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
