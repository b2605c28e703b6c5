namespace SourceCode.Workflow.ReferenceEvent.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("SourceCode.Workflow.ReferenceEvent.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to New {0}.
        /// </summary>
        internal static string ConstructorDesc {
            get {
                return ResourceManager.GetString("ConstructorDesc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} on {1}.
        /// </summary>
        internal static string InstanceDesc {
            get {
                return ResourceManager.GetString("InstanceDesc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0}.
        /// </summary>
        internal static string MethodDesc {
            get {
                return ResourceManager.GetString("MethodDesc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to (null).
        /// </summary>
        internal static string NullRef {
            get {
                return ResourceManager.GetString("NullRef", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Return.
        /// </summary>
        internal static string Return {
            get {
                return ResourceManager.GetString("Return", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The instance property {0} is used but the step names no instance..
        /// </summary>
        internal static string Validation_Step_NoInstanceWithPropertyCall {
            get {
                return ResourceManager.GetString("Validation_Step_NoInstanceWithPropertyCall", resourceCulture);
            }
        }
    }
}
