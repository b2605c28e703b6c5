namespace SourceCode.Workflow.Common.Exchange.Properties {
    
    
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
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SourceCode.Workflow.Common.Exchange.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The connection string &apos;{0}&apos; is not valid: each entry must be written as key=value..
        /// </summary>
        internal static string errorValidConnectionString {
            get {
                return ResourceManager.GetString("errorValidConnectionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DefaultMailboxDatabase.
        /// </summary>
        internal static string KeyDefaultMailboxDatabase {
            get {
                return ResourceManager.GetString("KeyDefaultMailboxDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DefaultStorageGroup.
        /// </summary>
        internal static string KeyDefaultStorageGroup {
            get {
                return ResourceManager.GetString("KeyDefaultStorageGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ExchangeServer.
        /// </summary>
        internal static string KeyExchangeServer {
            get {
                return ResourceManager.GetString("KeyExchangeServer", resourceCulture);
            }
        }
    }
}
