namespace SourceCode.Workflow.Wizards.ItemReference.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Images {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Images() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SourceCode.Workflow.Wizards.ItemReference.Resources.Images", typeof(Images).Assembly);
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
        
        public static global::System.Drawing.Bitmap Add {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Add", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Clear {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Clear", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap ClearAll {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ClearAll", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap ItemReferenceEvent106x106 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ItemReferenceEvent106x106", resourceCulture)));
            }
        }
    }
}
