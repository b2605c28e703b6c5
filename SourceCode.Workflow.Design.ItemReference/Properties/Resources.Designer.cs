namespace SourceCode.Workflow.Design.ItemReference.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("SourceCode.Workflow.Design.ItemReference.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Item references of the process's CRM entities.
        /// </summary>
        internal static string CrmReferenceFieldDescription {
            get {
                return ResourceManager.GetString("CrmReferenceFieldDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CRM Entity.
        /// </summary>
        internal static string ReferenceItemEventAction_CRMEntity {
            get {
                return ResourceManager.GetString("ReferenceItemEventAction_CRMEntity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SharePoint Document.
        /// </summary>
        internal static string ReferenceItemEventAction_SharePointDocument {
            get {
                return ResourceManager.GetString("ReferenceItemEventAction_SharePointDocument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SharePoint List Item.
        /// </summary>
        internal static string ReferenceItemEventAction_SharePointListItem {
            get {
                return ResourceManager.GetString("ReferenceItemEventAction_SharePointListItem", resourceCulture);
            }
        }
    }
}
