namespace SourceCode.Expressions.Sceil {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ExecutionErrors {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ExecutionErrors() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SourceCode.Expressions.Sceil.ExecutionErrors", typeof(ExecutionErrors).Assembly);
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
        ///   Looks up a localized string similar to The value '{0}' cannot be converted to a yes/no value.
        /// </summary>
        internal static string ErrorConvertBool {
            get {
                return ResourceManager.GetString("ErrorConvertBool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The value '{0}' cannot be converted to a number.
        /// </summary>
        internal static string ErrorConvertNum {
            get {
                return ResourceManager.GetString("ErrorConvertNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A field value is a list that does not hold exactly one item.
        /// </summary>
        internal static string ErrorDelist {
            get {
                return ResourceManager.GetString("ErrorDelist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The expression uses a field, but no handler supplies field values.
        /// </summary>
        internal static string ErrorNoPlaceholder {
            get {
                return ResourceManager.GetString("ErrorNoPlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No value was supplied for a field of the expression.
        /// </summary>
        internal static string ErrorNullValue {
            get {
                return ResourceManager.GetString("ErrorNullValue", resourceCulture);
            }
        }
    }
}
