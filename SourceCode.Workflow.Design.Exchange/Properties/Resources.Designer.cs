namespace SourceCode.Workflow.Design.Exchange.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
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
                    resourceMan = new global::System.Resources.ResourceManager("SourceCode.Workflow.Design.Exchange.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Could not connect to the SmartObject server..
        /// </summary>
        internal static string errorConnectionFailed {
            get {
                return ResourceManager.GetString("errorConnectionFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Exchange version could not be found..
        /// </summary>
        internal static string errorExchangeVersionNotFound {
            get {
                return ResourceManager.GetString("errorExchangeVersionNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Default Mailbox Database.
        /// </summary>
        internal static string lblEFDefaultMailboxDatabase {
            get {
                return ResourceManager.GetString("lblEFDefaultMailboxDatabase", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Default Storage Group.
        /// </summary>
        internal static string lblEFDefaultStorageGroup {
            get {
                return ResourceManager.GetString("lblEFDefaultStorageGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exchange Server.
        /// </summary>
        internal static string lblEFExchangeServer {
            get {
                return ResourceManager.GetString("lblEFExchangeServer", resourceCulture);
            }
        }
    }
}
