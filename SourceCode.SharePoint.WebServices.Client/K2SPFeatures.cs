namespace SourceCode.SharePoint.WebServices {
    using System.Diagnostics;
    using System.Web.Services;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPFeaturesSoap", Namespace="SourceCode.SharePoint.WebServices")]
    public partial class K2SPFeatures : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private K2SPSoapHeader k2SPSoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback AddWorkflowFeatureOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddWorkflowFeatureToFarmOperationCompleted;
        
        private System.Threading.SendOrPostCallback InstallWorkflowDefinitonFilesOnFarmServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateWorkflowFeatureOnFarmOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateWorkflowFeatureOperationCompleted;
        
        public K2SPFeatures() {
        }

        public K2SPSoapHeader K2SPSoapHeaderValue
        {
            get
            {
                return this.k2SPSoapHeaderValueField;
            }
            set
            {
                this.k2SPSoapHeaderValueField = value;
            }
        }

        public event AddWorkflowFeatureCompletedEventHandler AddWorkflowFeatureCompleted;
        
        public event AddWorkflowFeatureToFarmCompletedEventHandler AddWorkflowFeatureToFarmCompleted;
        
        public event InstallWorkflowDefinitonFilesOnFarmServerCompletedEventHandler InstallWorkflowDefinitonFilesOnFarmServerCompleted;
        
        public event UpdateWorkflowFeatureOnFarmCompletedEventHandler UpdateWorkflowFeatureOnFarmCompleted;
        
        public event UpdateWorkflowFeatureCompletedEventHandler UpdateWorkflowFeatureCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddWorkflowFeature", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid AddWorkflowFeature(string featureTitle, string description, bool isDefaultForms, K2SPStartForms startForms, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] K2SPTaskForm[] taskForms, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] K2SPModificationForm[] modForms, string SmartObjectServerConnectionString) {
            object[] results = this.Invoke("AddWorkflowFeature", new object[] {
                        featureTitle,
                        description,
                        isDefaultForms,
                        startForms,
                        taskForms,
                        modForms,
                        SmartObjectServerConnectionString});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginAddWorkflowFeature(string featureTitle, string description, bool isDefaultForms, K2SPStartForms startForms, K2SPTaskForm[] taskForms, K2SPModificationForm[] modForms, string SmartObjectServerConnectionString, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddWorkflowFeature", new object[] {
                        featureTitle,
                        description,
                        isDefaultForms,
                        startForms,
                        taskForms,
                        modForms,
                        SmartObjectServerConnectionString}, callback, asyncState);
        }
        
        public System.Guid EndAddWorkflowFeature(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void AddWorkflowFeatureAsync(string featureTitle, string description, bool isDefaultForms, K2SPStartForms startForms, K2SPTaskForm[] taskForms, K2SPModificationForm[] modForms, string SmartObjectServerConnectionString) {
            this.AddWorkflowFeatureAsync(featureTitle, description, isDefaultForms, startForms, taskForms, modForms, SmartObjectServerConnectionString, null);
        }
        
        public void AddWorkflowFeatureAsync(string featureTitle, string description, bool isDefaultForms, K2SPStartForms startForms, K2SPTaskForm[] taskForms, K2SPModificationForm[] modForms, string SmartObjectServerConnectionString, object userState) {
            if ((this.AddWorkflowFeatureOperationCompleted == null)) {
                this.AddWorkflowFeatureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddWorkflowFeatureOperationCompleted);
            }
            this.InvokeAsync("AddWorkflowFeature", new object[] {
                        featureTitle,
                        description,
                        isDefaultForms,
                        startForms,
                        taskForms,
                        modForms,
                        SmartObjectServerConnectionString}, this.AddWorkflowFeatureOperationCompleted, userState);
        }
        
        private void OnAddWorkflowFeatureOperationCompleted(object arg) {
            if ((this.AddWorkflowFeatureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddWorkflowFeatureCompleted(this, new AddWorkflowFeatureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddWorkflowFeatureToFarm", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public System.Guid AddWorkflowFeatureToFarm(K2SPWorkflowManifest WorkflowManifest, string featureTitle, string description, bool isDefaultForms, K2SPStartForms startForms, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] K2SPTaskForm[] taskForms, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] K2SPModificationForm[] modForms, string SmartObjectServerConnectionString) {
            object[] results = this.Invoke("AddWorkflowFeatureToFarm", new object[] {
                        WorkflowManifest,
                        featureTitle,
                        description,
                        isDefaultForms,
                        startForms,
                        taskForms,
                        modForms,
                        SmartObjectServerConnectionString});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginAddWorkflowFeatureToFarm(K2SPWorkflowManifest WorkflowManifest, string featureTitle, string description, bool isDefaultForms, K2SPStartForms startForms, K2SPTaskForm[] taskForms, K2SPModificationForm[] modForms, string SmartObjectServerConnectionString, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddWorkflowFeatureToFarm", new object[] {
                        WorkflowManifest,
                        featureTitle,
                        description,
                        isDefaultForms,
                        startForms,
                        taskForms,
                        modForms,
                        SmartObjectServerConnectionString}, callback, asyncState);
        }
        
        public System.Guid EndAddWorkflowFeatureToFarm(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void AddWorkflowFeatureToFarmAsync(K2SPWorkflowManifest WorkflowManifest, string featureTitle, string description, bool isDefaultForms, K2SPStartForms startForms, K2SPTaskForm[] taskForms, K2SPModificationForm[] modForms, string SmartObjectServerConnectionString) {
            this.AddWorkflowFeatureToFarmAsync(WorkflowManifest, featureTitle, description, isDefaultForms, startForms, taskForms, modForms, SmartObjectServerConnectionString, null);
        }
        
        public void AddWorkflowFeatureToFarmAsync(K2SPWorkflowManifest WorkflowManifest, string featureTitle, string description, bool isDefaultForms, K2SPStartForms startForms, K2SPTaskForm[] taskForms, K2SPModificationForm[] modForms, string SmartObjectServerConnectionString, object userState) {
            if ((this.AddWorkflowFeatureToFarmOperationCompleted == null)) {
                this.AddWorkflowFeatureToFarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddWorkflowFeatureToFarmOperationCompleted);
            }
            this.InvokeAsync("AddWorkflowFeatureToFarm", new object[] {
                        WorkflowManifest,
                        featureTitle,
                        description,
                        isDefaultForms,
                        startForms,
                        taskForms,
                        modForms,
                        SmartObjectServerConnectionString}, this.AddWorkflowFeatureToFarmOperationCompleted, userState);
        }
        
        private void OnAddWorkflowFeatureToFarmOperationCompleted(object arg) {
            if ((this.AddWorkflowFeatureToFarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddWorkflowFeatureToFarmCompleted(this, new AddWorkflowFeatureToFarmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/InstallWorkflowDefinitonFilesOnFarmServer", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public bool InstallWorkflowDefinitonFilesOnFarmServer(string featureFolder, string featureXml, string manifestXml, string manifestName) {
            object[] results = this.Invoke("InstallWorkflowDefinitonFilesOnFarmServer", new object[] {
                        featureFolder,
                        featureXml,
                        manifestXml,
                        manifestName});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginInstallWorkflowDefinitonFilesOnFarmServer(string featureFolder, string featureXml, string manifestXml, string manifestName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InstallWorkflowDefinitonFilesOnFarmServer", new object[] {
                        featureFolder,
                        featureXml,
                        manifestXml,
                        manifestName}, callback, asyncState);
        }
        
        public bool EndInstallWorkflowDefinitonFilesOnFarmServer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void InstallWorkflowDefinitonFilesOnFarmServerAsync(string featureFolder, string featureXml, string manifestXml, string manifestName) {
            this.InstallWorkflowDefinitonFilesOnFarmServerAsync(featureFolder, featureXml, manifestXml, manifestName, null);
        }
        
        public void InstallWorkflowDefinitonFilesOnFarmServerAsync(string featureFolder, string featureXml, string manifestXml, string manifestName, object userState) {
            if ((this.InstallWorkflowDefinitonFilesOnFarmServerOperationCompleted == null)) {
                this.InstallWorkflowDefinitonFilesOnFarmServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstallWorkflowDefinitonFilesOnFarmServerOperationCompleted);
            }
            this.InvokeAsync("InstallWorkflowDefinitonFilesOnFarmServer", new object[] {
                        featureFolder,
                        featureXml,
                        manifestXml,
                        manifestName}, this.InstallWorkflowDefinitonFilesOnFarmServerOperationCompleted, userState);
        }
        
        private void OnInstallWorkflowDefinitonFilesOnFarmServerOperationCompleted(object arg) {
            if ((this.InstallWorkflowDefinitonFilesOnFarmServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InstallWorkflowDefinitonFilesOnFarmServerCompleted(this, new InstallWorkflowDefinitonFilesOnFarmServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateWorkflowFeatureOnFarm", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateWorkflowFeatureOnFarm(string featureTitle, System.Guid featureId) {
            this.Invoke("UpdateWorkflowFeatureOnFarm", new object[] {
                        featureTitle,
                        featureId});
        }
        
        public System.IAsyncResult BeginUpdateWorkflowFeatureOnFarm(string featureTitle, System.Guid featureId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateWorkflowFeatureOnFarm", new object[] {
                        featureTitle,
                        featureId}, callback, asyncState);
        }
        
        public void EndUpdateWorkflowFeatureOnFarm(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateWorkflowFeatureOnFarmAsync(string featureTitle, System.Guid featureId) {
            this.UpdateWorkflowFeatureOnFarmAsync(featureTitle, featureId, null);
        }
        
        public void UpdateWorkflowFeatureOnFarmAsync(string featureTitle, System.Guid featureId, object userState) {
            if ((this.UpdateWorkflowFeatureOnFarmOperationCompleted == null)) {
                this.UpdateWorkflowFeatureOnFarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateWorkflowFeatureOnFarmOperationCompleted);
            }
            this.InvokeAsync("UpdateWorkflowFeatureOnFarm", new object[] {
                        featureTitle,
                        featureId}, this.UpdateWorkflowFeatureOnFarmOperationCompleted, userState);
        }
        
        private void OnUpdateWorkflowFeatureOnFarmOperationCompleted(object arg) {
            if ((this.UpdateWorkflowFeatureOnFarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateWorkflowFeatureOnFarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateWorkflowFeature", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void UpdateWorkflowFeature(System.Guid featureId, bool isDefaultForms, K2SPStartForms StartForms, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] K2SPTaskForm[] TaskForms, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] K2SPModificationForm[] ModForms) {
            this.Invoke("UpdateWorkflowFeature", new object[] {
                        featureId,
                        isDefaultForms,
                        StartForms,
                        TaskForms,
                        ModForms});
        }
        
        public System.IAsyncResult BeginUpdateWorkflowFeature(System.Guid featureId, bool isDefaultForms, K2SPStartForms StartForms, K2SPTaskForm[] TaskForms, K2SPModificationForm[] ModForms, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateWorkflowFeature", new object[] {
                        featureId,
                        isDefaultForms,
                        StartForms,
                        TaskForms,
                        ModForms}, callback, asyncState);
        }
        
        public void EndUpdateWorkflowFeature(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateWorkflowFeatureAsync(System.Guid featureId, bool isDefaultForms, K2SPStartForms StartForms, K2SPTaskForm[] TaskForms, K2SPModificationForm[] ModForms) {
            this.UpdateWorkflowFeatureAsync(featureId, isDefaultForms, StartForms, TaskForms, ModForms, null);
        }
        
        public void UpdateWorkflowFeatureAsync(System.Guid featureId, bool isDefaultForms, K2SPStartForms StartForms, K2SPTaskForm[] TaskForms, K2SPModificationForm[] ModForms, object userState) {
            if ((this.UpdateWorkflowFeatureOperationCompleted == null)) {
                this.UpdateWorkflowFeatureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateWorkflowFeatureOperationCompleted);
            }
            this.InvokeAsync("UpdateWorkflowFeature", new object[] {
                        featureId,
                        isDefaultForms,
                        StartForms,
                        TaskForms,
                        ModForms}, this.UpdateWorkflowFeatureOperationCompleted, userState);
        }
        
        private void OnUpdateWorkflowFeatureOperationCompleted(object arg) {
            if ((this.UpdateWorkflowFeatureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateWorkflowFeatureCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            var req = default(System.Net.WebRequest);
            req = base.GetWebRequest(uri);
            req.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");

            return req;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class K2SPStartForms {
        
        private SPFormTypes formsTypeField;
        
        private string associationFormNameField;
        
        private string associationFormURNField;
        
        private string associationFormPathField;
        
        private string associationFormASCXPageField;
        
        private string associationFormASPXPageField;
        
        private string associationFormAssemblyField;
        
        private PageTypes associationFormPageTypeField;
        
        private int associationFormDefaultPageField;
        
        private string instantiationFormNameField;
        
        private string instantiationFormURNField;
        
        private string instantiationFormPathField;
        
        private string instantiationFormASCXPageField;
        
        private string instantiationFormASPXPageField;
        
        private string instantiationFormAssemblyField;
        
        private PageTypes instantiationFormPageTypeField;
        
        private int instantiationFormDefaultPageField;
        
        public SPFormTypes FormsType {
            get {
                return this.formsTypeField;
            }
            set {
                this.formsTypeField = value;
            }
        }
        
        public string AssociationFormName {
            get {
                return this.associationFormNameField;
            }
            set {
                this.associationFormNameField = value;
            }
        }
        
        public string AssociationFormURN {
            get {
                return this.associationFormURNField;
            }
            set {
                this.associationFormURNField = value;
            }
        }
        
        public string AssociationFormPath {
            get {
                return this.associationFormPathField;
            }
            set {
                this.associationFormPathField = value;
            }
        }
        
        public string AssociationFormASCXPage {
            get {
                return this.associationFormASCXPageField;
            }
            set {
                this.associationFormASCXPageField = value;
            }
        }
        
        public string AssociationFormASPXPage {
            get {
                return this.associationFormASPXPageField;
            }
            set {
                this.associationFormASPXPageField = value;
            }
        }
        
        public string AssociationFormAssembly {
            get {
                return this.associationFormAssemblyField;
            }
            set {
                this.associationFormAssemblyField = value;
            }
        }
        
        public PageTypes AssociationFormPageType {
            get {
                return this.associationFormPageTypeField;
            }
            set {
                this.associationFormPageTypeField = value;
            }
        }
        
        public int AssociationFormDefaultPage {
            get {
                return this.associationFormDefaultPageField;
            }
            set {
                this.associationFormDefaultPageField = value;
            }
        }
        
        public string InstantiationFormName {
            get {
                return this.instantiationFormNameField;
            }
            set {
                this.instantiationFormNameField = value;
            }
        }
        
        public string InstantiationFormURN {
            get {
                return this.instantiationFormURNField;
            }
            set {
                this.instantiationFormURNField = value;
            }
        }
        
        public string InstantiationFormPath {
            get {
                return this.instantiationFormPathField;
            }
            set {
                this.instantiationFormPathField = value;
            }
        }
        
        public string InstantiationFormASCXPage {
            get {
                return this.instantiationFormASCXPageField;
            }
            set {
                this.instantiationFormASCXPageField = value;
            }
        }
        
        public string InstantiationFormASPXPage {
            get {
                return this.instantiationFormASPXPageField;
            }
            set {
                this.instantiationFormASPXPageField = value;
            }
        }
        
        public string InstantiationFormAssembly {
            get {
                return this.instantiationFormAssemblyField;
            }
            set {
                this.instantiationFormAssemblyField = value;
            }
        }
        
        public PageTypes InstantiationFormPageType {
            get {
                return this.instantiationFormPageTypeField;
            }
            set {
                this.instantiationFormPageTypeField = value;
            }
        }
        
        public int InstantiationFormDefaultPage {
            get {
                return this.instantiationFormDefaultPageField;
            }
            set {
                this.instantiationFormDefaultPageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class K2SPWorkflowManifest {
        
        private System.Guid featureIDField;
        
        private string featureXmlField;
        
        private string workflowXmlField;
        
        public System.Guid FeatureID {
            get {
                return this.featureIDField;
            }
            set {
                this.featureIDField = value;
            }
        }
        
        public string FeatureXml {
            get {
                return this.featureXmlField;
            }
            set {
                this.featureXmlField = value;
            }
        }
        
        public string WorkflowXml {
            get {
                return this.workflowXmlField;
            }
            set {
                this.workflowXmlField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddWorkflowFeatureCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddWorkflowFeatureCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Guid Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Guid)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AddWorkflowFeatureToFarmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddWorkflowFeatureToFarmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Guid Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Guid)(this.results[0]));
            }
        }
    }
}
