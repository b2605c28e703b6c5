namespace SourceCode.SharePoint.WebServices {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetWebPartCatalogListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetWebPartCatalogListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public K2SPList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((K2SPList)(this.results[0]));
            }
        }
    }
}
