namespace SourceCode.SharePoint.WebServices {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetWebPartCatalogCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetWebPartCatalogCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public K2SPListItem[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((K2SPListItem[])(this.results[0]));
            }
        }
    }
}
