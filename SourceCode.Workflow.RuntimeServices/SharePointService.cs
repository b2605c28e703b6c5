using System.Xml.Serialization;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.ComponentModel;

namespace SourceCode.Workflow.RuntimeServices.Client {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SharePointServiceSoap", Namespace="SourceCode.Workflow.WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    public class SharePointService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback StartProcessOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActionWFIntegrationWorklistItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback FinishWFIntegrationWorklistItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActionWFIWorklistItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback StartSPEventProcessOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetK2ActionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetK2ProcessCommentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProcessDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetK2ProcessDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetK2ProcessDataForTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetK2ProcessOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWorkListSharedUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetK2WorkListItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetActivityDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProcessXmlFieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProcessDataFieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetUserPermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteProcessInstanceOperationCompleted;

        public SharePointService() {
        }

        public event StartProcessCompletedEventHandler StartProcessCompleted;
        
        public event ActionWFIntegrationWorklistItemCompletedEventHandler ActionWFIntegrationWorklistItemCompleted;
        
        public event FinishWFIntegrationWorklistItemCompletedEventHandler FinishWFIntegrationWorklistItemCompleted;
        
        public event ActionWFIWorklistItemCompletedEventHandler ActionWFIWorklistItemCompleted;
        
        public event StartSPEventProcessCompletedEventHandler StartSPEventProcessCompleted;
        
        public event GetK2ActionsCompletedEventHandler GetK2ActionsCompleted;
        
        public event GetK2ProcessCommentsCompletedEventHandler GetK2ProcessCommentsCompleted;
        
        public event GetProcessDataCompletedEventHandler GetProcessDataCompleted;
        
        public event GetK2ProcessDataCompletedEventHandler GetK2ProcessDataCompleted;
        
        public event GetK2ProcessDataForTaskCompletedEventHandler GetK2ProcessDataForTaskCompleted;
        
        public event GetK2ProcessCompletedEventHandler GetK2ProcessCompleted;
        
        public event GetWorkListSharedUsersCompletedEventHandler GetWorkListSharedUsersCompleted;
        
        public event GetK2WorkListItemCompletedEventHandler GetK2WorkListItemCompleted;
        
        public event GetActivityDataCompletedEventHandler GetActivityDataCompleted;
        
        public event GetProcessXmlFieldCompletedEventHandler GetProcessXmlFieldCompleted;
        
        public event GetProcessDataFieldCompletedEventHandler GetProcessDataFieldCompleted;
        
        public event SetUserPermissionsCompletedEventHandler SetUserPermissionsCompleted;
        
        public event DeleteProcessInstanceCompletedEventHandler DeleteProcessInstanceCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/StartProcess", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int StartProcess(string k2ServerName, string Folio, string MetaDataDetail, string processName, string k2IntegrationDataXml, string processObjectXml, string k2ProcessXML, string clientUserLogon) {
            object[] results = this.Invoke("StartProcess", new object[] {
                        k2ServerName,
                        Folio,
                        MetaDataDetail,
                        processName,
                        k2IntegrationDataXml,
                        processObjectXml,
                        k2ProcessXML,
                        clientUserLogon});
            return ((int)(results[0]));
        }

        public System.IAsyncResult BeginStartProcess(string k2ServerName, string Folio, string MetaDataDetail, string processName, string k2IntegrationDataXml, string processObjectXml, string k2ProcessXML, string clientUserLogon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StartProcess", new object[] {
                        k2ServerName,
                        Folio,
                        MetaDataDetail,
                        processName,
                        k2IntegrationDataXml,
                        processObjectXml,
                        k2ProcessXML,
                        clientUserLogon}, callback, asyncState);
        }

        public int EndStartProcess(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        public void StartProcessAsync(string k2ServerName, string Folio, string MetaDataDetail, string processName, string k2IntegrationDataXml, string processObjectXml, string k2ProcessXML, string clientUserLogon) {
            this.StartProcessAsync(k2ServerName, Folio, MetaDataDetail, processName, k2IntegrationDataXml, processObjectXml, k2ProcessXML, clientUserLogon, null);
        }

        public void StartProcessAsync(string k2ServerName, string Folio, string MetaDataDetail, string processName, string k2IntegrationDataXml, string processObjectXml, string k2ProcessXML, string clientUserLogon, object userState) {
            if ((this.StartProcessOperationCompleted == null)) {
                this.StartProcessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartProcessOperationCompleted);
            }
            this.InvokeAsync("StartProcess", new object[] {
                        k2ServerName,
                        Folio,
                        MetaDataDetail,
                        processName,
                        k2IntegrationDataXml,
                        processObjectXml,
                        k2ProcessXML,
                        clientUserLogon}, this.StartProcessOperationCompleted, userState);
        }

        private void OnStartProcessOperationCompleted(object arg) {
            if ((this.StartProcessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StartProcessCompleted(this, new StartProcessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/ActionWFIntegrationWorklistItem", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ActionWFIntegrationWorklistItem(string k2Server, string serialNr, string actionResult, string actionResponse, string k2IntegrationDataXml, bool finishItem, string instXML, string commentsXML, string clientUserLogon) {
            this.Invoke("ActionWFIntegrationWorklistItem", new object[] {
                        k2Server,
                        serialNr,
                        actionResult,
                        actionResponse,
                        k2IntegrationDataXml,
                        finishItem,
                        instXML,
                        commentsXML,
                        clientUserLogon});
        }

        public System.IAsyncResult BeginActionWFIntegrationWorklistItem(string k2Server, string serialNr, string actionResult, string actionResponse, string k2IntegrationDataXml, bool finishItem, string instXML, string commentsXML, string clientUserLogon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ActionWFIntegrationWorklistItem", new object[] {
                        k2Server,
                        serialNr,
                        actionResult,
                        actionResponse,
                        k2IntegrationDataXml,
                        finishItem,
                        instXML,
                        commentsXML,
                        clientUserLogon}, callback, asyncState);
        }

        public void EndActionWFIntegrationWorklistItem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void ActionWFIntegrationWorklistItemAsync(string k2Server, string serialNr, string actionResult, string actionResponse, string k2IntegrationDataXml, bool finishItem, string instXML, string commentsXML, string clientUserLogon) {
            this.ActionWFIntegrationWorklistItemAsync(k2Server, serialNr, actionResult, actionResponse, k2IntegrationDataXml, finishItem, instXML, commentsXML, clientUserLogon, null);
        }

        public void ActionWFIntegrationWorklistItemAsync(string k2Server, string serialNr, string actionResult, string actionResponse, string k2IntegrationDataXml, bool finishItem, string instXML, string commentsXML, string clientUserLogon, object userState) {
            if ((this.ActionWFIntegrationWorklistItemOperationCompleted == null)) {
                this.ActionWFIntegrationWorklistItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActionWFIntegrationWorklistItemOperationCompleted);
            }
            this.InvokeAsync("ActionWFIntegrationWorklistItem", new object[] {
                        k2Server,
                        serialNr,
                        actionResult,
                        actionResponse,
                        k2IntegrationDataXml,
                        finishItem,
                        instXML,
                        commentsXML,
                        clientUserLogon}, this.ActionWFIntegrationWorklistItemOperationCompleted, userState);
        }

        private void OnActionWFIntegrationWorklistItemOperationCompleted(object arg) {
            if ((this.ActionWFIntegrationWorklistItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActionWFIntegrationWorklistItemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/FinishWFIntegrationWorklistItem", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void FinishWFIntegrationWorklistItem(string k2Server, string serialNr, string PlatForm, string defaultAction, string clientUserLogon) {
            this.Invoke("FinishWFIntegrationWorklistItem", new object[] {
                        k2Server,
                        serialNr,
                        PlatForm,
                        defaultAction,
                        clientUserLogon});
        }

        public System.IAsyncResult BeginFinishWFIntegrationWorklistItem(string k2Server, string serialNr, string PlatForm, string defaultAction, string clientUserLogon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FinishWFIntegrationWorklistItem", new object[] {
                        k2Server,
                        serialNr,
                        PlatForm,
                        defaultAction,
                        clientUserLogon}, callback, asyncState);
        }

        public void EndFinishWFIntegrationWorklistItem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void FinishWFIntegrationWorklistItemAsync(string k2Server, string serialNr, string PlatForm, string defaultAction, string clientUserLogon) {
            this.FinishWFIntegrationWorklistItemAsync(k2Server, serialNr, PlatForm, defaultAction, clientUserLogon, null);
        }

        public void FinishWFIntegrationWorklistItemAsync(string k2Server, string serialNr, string PlatForm, string defaultAction, string clientUserLogon, object userState) {
            if ((this.FinishWFIntegrationWorklistItemOperationCompleted == null)) {
                this.FinishWFIntegrationWorklistItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFinishWFIntegrationWorklistItemOperationCompleted);
            }
            this.InvokeAsync("FinishWFIntegrationWorklistItem", new object[] {
                        k2Server,
                        serialNr,
                        PlatForm,
                        defaultAction,
                        clientUserLogon}, this.FinishWFIntegrationWorklistItemOperationCompleted, userState);
        }

        private void OnFinishWFIntegrationWorklistItemOperationCompleted(object arg) {
            if ((this.FinishWFIntegrationWorklistItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FinishWFIntegrationWorklistItemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/ActionWFIWorklistItem", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ActionWFIWorklistItem(string taskItemData) {
            this.Invoke("ActionWFIWorklistItem", new object[] {
                        taskItemData});
        }

        public System.IAsyncResult BeginActionWFIWorklistItem(string taskItemData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ActionWFIWorklistItem", new object[] {
                        taskItemData}, callback, asyncState);
        }

        public void EndActionWFIWorklistItem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void ActionWFIWorklistItemAsync(string taskItemData) {
            this.ActionWFIWorklistItemAsync(taskItemData, null);
        }

        public void ActionWFIWorklistItemAsync(string taskItemData, object userState) {
            if ((this.ActionWFIWorklistItemOperationCompleted == null)) {
                this.ActionWFIWorklistItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActionWFIWorklistItemOperationCompleted);
            }
            this.InvokeAsync("ActionWFIWorklistItem", new object[] {
                        taskItemData}, this.ActionWFIWorklistItemOperationCompleted, userState);
        }

        private void OnActionWFIWorklistItemOperationCompleted(object arg) {
            if ((this.ActionWFIWorklistItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActionWFIWorklistItemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/StartSPEventProcess", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StartSPEventProcess(string k2ServerName, string processName, string eventDetailXML, string folio, string metadatadetail, string sourceType) {
            this.Invoke("StartSPEventProcess", new object[] {
                        k2ServerName,
                        processName,
                        eventDetailXML,
                        folio,
                        metadatadetail,
                        sourceType});
        }

        public System.IAsyncResult BeginStartSPEventProcess(string k2ServerName, string processName, string eventDetailXML, string folio, string metadatadetail, string sourceType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StartSPEventProcess", new object[] {
                        k2ServerName,
                        processName,
                        eventDetailXML,
                        folio,
                        metadatadetail,
                        sourceType}, callback, asyncState);
        }

        public void EndStartSPEventProcess(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void StartSPEventProcessAsync(string k2ServerName, string processName, string eventDetailXML, string folio, string metadatadetail, string sourceType) {
            this.StartSPEventProcessAsync(k2ServerName, processName, eventDetailXML, folio, metadatadetail, sourceType, null);
        }

        public void StartSPEventProcessAsync(string k2ServerName, string processName, string eventDetailXML, string folio, string metadatadetail, string sourceType, object userState) {
            if ((this.StartSPEventProcessOperationCompleted == null)) {
                this.StartSPEventProcessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartSPEventProcessOperationCompleted);
            }
            this.InvokeAsync("StartSPEventProcess", new object[] {
                        k2ServerName,
                        processName,
                        eventDetailXML,
                        folio,
                        metadatadetail,
                        sourceType}, this.StartSPEventProcessOperationCompleted, userState);
        }

        private void OnStartSPEventProcessOperationCompleted(object arg) {
            if ((this.StartSPEventProcessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StartSPEventProcessCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/GetK2Actions", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetK2Actions(string K2ServerName, string SerialNr) {
            object[] results = this.Invoke("GetK2Actions", new object[] {
                        K2ServerName,
                        SerialNr});
            return ((System.Xml.XmlNode)(results[0]));
        }

        public System.IAsyncResult BeginGetK2Actions(string K2ServerName, string SerialNr, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetK2Actions", new object[] {
                        K2ServerName,
                        SerialNr}, callback, asyncState);
        }

        public System.Xml.XmlNode EndGetK2Actions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }

        public void GetK2ActionsAsync(string K2ServerName, string SerialNr) {
            this.GetK2ActionsAsync(K2ServerName, SerialNr, null);
        }

        public void GetK2ActionsAsync(string K2ServerName, string SerialNr, object userState) {
            if ((this.GetK2ActionsOperationCompleted == null)) {
                this.GetK2ActionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetK2ActionsOperationCompleted);
            }
            this.InvokeAsync("GetK2Actions", new object[] {
                        K2ServerName,
                        SerialNr}, this.GetK2ActionsOperationCompleted, userState);
        }

        private void OnGetK2ActionsOperationCompleted(object arg) {
            if ((this.GetK2ActionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetK2ActionsCompleted(this, new GetK2ActionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/GetK2ProcessComments", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetK2ProcessComments(string k2Server, string serial) {
            object[] results = this.Invoke("GetK2ProcessComments", new object[] {
                        k2Server,
                        serial});
            return ((System.Xml.XmlNode)(results[0]));
        }

        public System.IAsyncResult BeginGetK2ProcessComments(string k2Server, string serial, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetK2ProcessComments", new object[] {
                        k2Server,
                        serial}, callback, asyncState);
        }

        public System.Xml.XmlNode EndGetK2ProcessComments(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }

        public void GetK2ProcessCommentsAsync(string k2Server, string serial) {
            this.GetK2ProcessCommentsAsync(k2Server, serial, null);
        }

        public void GetK2ProcessCommentsAsync(string k2Server, string serial, object userState) {
            if ((this.GetK2ProcessCommentsOperationCompleted == null)) {
                this.GetK2ProcessCommentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetK2ProcessCommentsOperationCompleted);
            }
            this.InvokeAsync("GetK2ProcessComments", new object[] {
                        k2Server,
                        serial}, this.GetK2ProcessCommentsOperationCompleted, userState);
        }

        private void OnGetK2ProcessCommentsOperationCompleted(object arg) {
            if ((this.GetK2ProcessCommentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetK2ProcessCommentsCompleted(this, new GetK2ProcessCommentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/GetProcessData", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetProcessData(string K2ServerName, string ProcessName) {
            object[] results = this.Invoke("GetProcessData", new object[] {
                        K2ServerName,
                        ProcessName});
            return ((System.Xml.XmlNode)(results[0]));
        }

        public System.IAsyncResult BeginGetProcessData(string K2ServerName, string ProcessName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProcessData", new object[] {
                        K2ServerName,
                        ProcessName}, callback, asyncState);
        }

        public System.Xml.XmlNode EndGetProcessData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }

        public void GetProcessDataAsync(string K2ServerName, string ProcessName) {
            this.GetProcessDataAsync(K2ServerName, ProcessName, null);
        }

        public void GetProcessDataAsync(string K2ServerName, string ProcessName, object userState) {
            if ((this.GetProcessDataOperationCompleted == null)) {
                this.GetProcessDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProcessDataOperationCompleted);
            }
            this.InvokeAsync("GetProcessData", new object[] {
                        K2ServerName,
                        ProcessName}, this.GetProcessDataOperationCompleted, userState);
        }

        private void OnGetProcessDataOperationCompleted(object arg) {
            if ((this.GetProcessDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProcessDataCompleted(this, new GetProcessDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/GetK2ProcessData", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetK2ProcessData(string K2ServerName, string K2WorkflowName, string ClientUserLogon) {
            object[] results = this.Invoke("GetK2ProcessData", new object[] {
                        K2ServerName,
                        K2WorkflowName,
                        ClientUserLogon});
            return ((System.Xml.XmlNode)(results[0]));
        }

        public System.IAsyncResult BeginGetK2ProcessData(string K2ServerName, string K2WorkflowName, string ClientUserLogon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetK2ProcessData", new object[] {
                        K2ServerName,
                        K2WorkflowName,
                        ClientUserLogon}, callback, asyncState);
        }

        public System.Xml.XmlNode EndGetK2ProcessData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }

        public void GetK2ProcessDataAsync(string K2ServerName, string K2WorkflowName, string ClientUserLogon) {
            this.GetK2ProcessDataAsync(K2ServerName, K2WorkflowName, ClientUserLogon, null);
        }

        public void GetK2ProcessDataAsync(string K2ServerName, string K2WorkflowName, string ClientUserLogon, object userState) {
            if ((this.GetK2ProcessDataOperationCompleted == null)) {
                this.GetK2ProcessDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetK2ProcessDataOperationCompleted);
            }
            this.InvokeAsync("GetK2ProcessData", new object[] {
                        K2ServerName,
                        K2WorkflowName,
                        ClientUserLogon}, this.GetK2ProcessDataOperationCompleted, userState);
        }

        private void OnGetK2ProcessDataOperationCompleted(object arg) {
            if ((this.GetK2ProcessDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetK2ProcessDataCompleted(this, new GetK2ProcessDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/GetK2ProcessDataForTask", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetK2ProcessDataForTask(string K2ServerName, string K2WorkflowName, string SerialNr, string ClientUserLogon) {
            object[] results = this.Invoke("GetK2ProcessDataForTask", new object[] {
                        K2ServerName,
                        K2WorkflowName,
                        SerialNr,
                        ClientUserLogon});
            return ((System.Xml.XmlNode)(results[0]));
        }

        public System.IAsyncResult BeginGetK2ProcessDataForTask(string K2ServerName, string K2WorkflowName, string SerialNr, string ClientUserLogon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetK2ProcessDataForTask", new object[] {
                        K2ServerName,
                        K2WorkflowName,
                        SerialNr,
                        ClientUserLogon}, callback, asyncState);
        }

        public System.Xml.XmlNode EndGetK2ProcessDataForTask(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }

        public void GetK2ProcessDataForTaskAsync(string K2ServerName, string K2WorkflowName, string SerialNr, string ClientUserLogon) {
            this.GetK2ProcessDataForTaskAsync(K2ServerName, K2WorkflowName, SerialNr, ClientUserLogon, null);
        }

        public void GetK2ProcessDataForTaskAsync(string K2ServerName, string K2WorkflowName, string SerialNr, string ClientUserLogon, object userState) {
            if ((this.GetK2ProcessDataForTaskOperationCompleted == null)) {
                this.GetK2ProcessDataForTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetK2ProcessDataForTaskOperationCompleted);
            }
            this.InvokeAsync("GetK2ProcessDataForTask", new object[] {
                        K2ServerName,
                        K2WorkflowName,
                        SerialNr,
                        ClientUserLogon}, this.GetK2ProcessDataForTaskOperationCompleted, userState);
        }

        private void OnGetK2ProcessDataForTaskOperationCompleted(object arg) {
            if ((this.GetK2ProcessDataForTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetK2ProcessDataForTaskCompleted(this, new GetK2ProcessDataForTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/GetK2Process", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetK2Process(string K2Server, string UserName, string K2ProcessXml) {
            object[] results = this.Invoke("GetK2Process", new object[] {
                        K2Server,
                        UserName,
                        K2ProcessXml});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginGetK2Process(string K2Server, string UserName, string K2ProcessXml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetK2Process", new object[] {
                        K2Server,
                        UserName,
                        K2ProcessXml}, callback, asyncState);
        }

        public string EndGetK2Process(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public void GetK2ProcessAsync(string K2Server, string UserName, string K2ProcessXml) {
            this.GetK2ProcessAsync(K2Server, UserName, K2ProcessXml, null);
        }

        public void GetK2ProcessAsync(string K2Server, string UserName, string K2ProcessXml, object userState) {
            if ((this.GetK2ProcessOperationCompleted == null)) {
                this.GetK2ProcessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetK2ProcessOperationCompleted);
            }
            this.InvokeAsync("GetK2Process", new object[] {
                        K2Server,
                        UserName,
                        K2ProcessXml}, this.GetK2ProcessOperationCompleted, userState);
        }

        private void OnGetK2ProcessOperationCompleted(object arg) {
            if ((this.GetK2ProcessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetK2ProcessCompleted(this, new GetK2ProcessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/GetWorkListSharedUsers", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object[] GetWorkListSharedUsers(string K2Server, string LoggedInUser, string SharedUser, string Serial, string MetaData) {
            object[] results = this.Invoke("GetWorkListSharedUsers", new object[] {
                        K2Server,
                        LoggedInUser,
                        SharedUser,
                        Serial,
                        MetaData});
            return ((object[])(results[0]));
        }

        public System.IAsyncResult BeginGetWorkListSharedUsers(string K2Server, string LoggedInUser, string SharedUser, string Serial, string MetaData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetWorkListSharedUsers", new object[] {
                        K2Server,
                        LoggedInUser,
                        SharedUser,
                        Serial,
                        MetaData}, callback, asyncState);
        }

        public object[] EndGetWorkListSharedUsers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object[])(results[0]));
        }

        public void GetWorkListSharedUsersAsync(string K2Server, string LoggedInUser, string SharedUser, string Serial, string MetaData) {
            this.GetWorkListSharedUsersAsync(K2Server, LoggedInUser, SharedUser, Serial, MetaData, null);
        }

        public void GetWorkListSharedUsersAsync(string K2Server, string LoggedInUser, string SharedUser, string Serial, string MetaData, object userState) {
            if ((this.GetWorkListSharedUsersOperationCompleted == null)) {
                this.GetWorkListSharedUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWorkListSharedUsersOperationCompleted);
            }
            this.InvokeAsync("GetWorkListSharedUsers", new object[] {
                        K2Server,
                        LoggedInUser,
                        SharedUser,
                        Serial,
                        MetaData}, this.GetWorkListSharedUsersOperationCompleted, userState);
        }

        private void OnGetWorkListSharedUsersOperationCompleted(object arg) {
            if ((this.GetWorkListSharedUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWorkListSharedUsersCompleted(this, new GetWorkListSharedUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/GetK2WorkListItem", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetK2WorkListItem(string K2Server, string UserName, string WorklistXml) {
            object[] results = this.Invoke("GetK2WorkListItem", new object[] {
                        K2Server,
                        UserName,
                        WorklistXml});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginGetK2WorkListItem(string K2Server, string UserName, string WorklistXml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetK2WorkListItem", new object[] {
                        K2Server,
                        UserName,
                        WorklistXml}, callback, asyncState);
        }

        public string EndGetK2WorkListItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public void GetK2WorkListItemAsync(string K2Server, string UserName, string WorklistXml) {
            this.GetK2WorkListItemAsync(K2Server, UserName, WorklistXml, null);
        }

        public void GetK2WorkListItemAsync(string K2Server, string UserName, string WorklistXml, object userState) {
            if ((this.GetK2WorkListItemOperationCompleted == null)) {
                this.GetK2WorkListItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetK2WorkListItemOperationCompleted);
            }
            this.InvokeAsync("GetK2WorkListItem", new object[] {
                        K2Server,
                        UserName,
                        WorklistXml}, this.GetK2WorkListItemOperationCompleted, userState);
        }

        private void OnGetK2WorkListItemOperationCompleted(object arg) {
            if ((this.GetK2WorkListItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetK2WorkListItemCompleted(this, new GetK2WorkListItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/GetActivityData", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetActivityData(string K2ServerName, string SerialNr) {
            object[] results = this.Invoke("GetActivityData", new object[] {
                        K2ServerName,
                        SerialNr});
            return ((System.Xml.XmlNode)(results[0]));
        }

        public System.IAsyncResult BeginGetActivityData(string K2ServerName, string SerialNr, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetActivityData", new object[] {
                        K2ServerName,
                        SerialNr}, callback, asyncState);
        }

        public System.Xml.XmlNode EndGetActivityData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }

        public void GetActivityDataAsync(string K2ServerName, string SerialNr) {
            this.GetActivityDataAsync(K2ServerName, SerialNr, null);
        }

        public void GetActivityDataAsync(string K2ServerName, string SerialNr, object userState) {
            if ((this.GetActivityDataOperationCompleted == null)) {
                this.GetActivityDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetActivityDataOperationCompleted);
            }
            this.InvokeAsync("GetActivityData", new object[] {
                        K2ServerName,
                        SerialNr}, this.GetActivityDataOperationCompleted, userState);
        }

        private void OnGetActivityDataOperationCompleted(object arg) {
            if ((this.GetActivityDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetActivityDataCompleted(this, new GetActivityDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/GetProcessXmlField", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetProcessXmlField(string K2ServerName, string ProcessName, string SerialNo, string XmlFieldName, string ClientUserLogon) {
            object[] results = this.Invoke("GetProcessXmlField", new object[] {
                        K2ServerName,
                        ProcessName,
                        SerialNo,
                        XmlFieldName,
                        ClientUserLogon});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginGetProcessXmlField(string K2ServerName, string ProcessName, string SerialNo, string XmlFieldName, string ClientUserLogon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProcessXmlField", new object[] {
                        K2ServerName,
                        ProcessName,
                        SerialNo,
                        XmlFieldName,
                        ClientUserLogon}, callback, asyncState);
        }

        public string EndGetProcessXmlField(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public void GetProcessXmlFieldAsync(string K2ServerName, string ProcessName, string SerialNo, string XmlFieldName, string ClientUserLogon) {
            this.GetProcessXmlFieldAsync(K2ServerName, ProcessName, SerialNo, XmlFieldName, ClientUserLogon, null);
        }

        public void GetProcessXmlFieldAsync(string K2ServerName, string ProcessName, string SerialNo, string XmlFieldName, string ClientUserLogon, object userState) {
            if ((this.GetProcessXmlFieldOperationCompleted == null)) {
                this.GetProcessXmlFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProcessXmlFieldOperationCompleted);
            }
            this.InvokeAsync("GetProcessXmlField", new object[] {
                        K2ServerName,
                        ProcessName,
                        SerialNo,
                        XmlFieldName,
                        ClientUserLogon}, this.GetProcessXmlFieldOperationCompleted, userState);
        }

        private void OnGetProcessXmlFieldOperationCompleted(object arg) {
            if ((this.GetProcessXmlFieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProcessXmlFieldCompleted(this, new GetProcessXmlFieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/GetProcessDataField", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetProcessDataField(string K2ServerName, string ProcessName, string SerialNo, string DataFieldName, string ClientUserLogon) {
            object[] results = this.Invoke("GetProcessDataField", new object[] {
                        K2ServerName,
                        ProcessName,
                        SerialNo,
                        DataFieldName,
                        ClientUserLogon});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginGetProcessDataField(string K2ServerName, string ProcessName, string SerialNo, string DataFieldName, string ClientUserLogon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProcessDataField", new object[] {
                        K2ServerName,
                        ProcessName,
                        SerialNo,
                        DataFieldName,
                        ClientUserLogon}, callback, asyncState);
        }

        public string EndGetProcessDataField(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public void GetProcessDataFieldAsync(string K2ServerName, string ProcessName, string SerialNo, string DataFieldName, string ClientUserLogon) {
            this.GetProcessDataFieldAsync(K2ServerName, ProcessName, SerialNo, DataFieldName, ClientUserLogon, null);
        }

        public void GetProcessDataFieldAsync(string K2ServerName, string ProcessName, string SerialNo, string DataFieldName, string ClientUserLogon, object userState) {
            if ((this.GetProcessDataFieldOperationCompleted == null)) {
                this.GetProcessDataFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProcessDataFieldOperationCompleted);
            }
            this.InvokeAsync("GetProcessDataField", new object[] {
                        K2ServerName,
                        ProcessName,
                        SerialNo,
                        DataFieldName,
                        ClientUserLogon}, this.GetProcessDataFieldOperationCompleted, userState);
        }

        private void OnGetProcessDataFieldOperationCompleted(object arg) {
            if ((this.GetProcessDataFieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProcessDataFieldCompleted(this, new GetProcessDataFieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/SetUserPermissions", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetUserPermissions(string[] Users, string AdminRights, string StartRights, string ViewRights, string ViewPartRights, string ServerEventRights, string K2WorkflowFullName, string K2ServerString) {
            object[] results = this.Invoke("SetUserPermissions", new object[] {
                        Users,
                        AdminRights,
                        StartRights,
                        ViewRights,
                        ViewPartRights,
                        ServerEventRights,
                        K2WorkflowFullName,
                        K2ServerString});
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginSetUserPermissions(string[] Users, string AdminRights, string StartRights, string ViewRights, string ViewPartRights, string ServerEventRights, string K2WorkflowFullName, string K2ServerString, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetUserPermissions", new object[] {
                        Users,
                        AdminRights,
                        StartRights,
                        ViewRights,
                        ViewPartRights,
                        ServerEventRights,
                        K2WorkflowFullName,
                        K2ServerString}, callback, asyncState);
        }

        public bool EndSetUserPermissions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        public void SetUserPermissionsAsync(string[] Users, string AdminRights, string StartRights, string ViewRights, string ViewPartRights, string ServerEventRights, string K2WorkflowFullName, string K2ServerString) {
            this.SetUserPermissionsAsync(Users, AdminRights, StartRights, ViewRights, ViewPartRights, ServerEventRights, K2WorkflowFullName, K2ServerString, null);
        }

        public void SetUserPermissionsAsync(string[] Users, string AdminRights, string StartRights, string ViewRights, string ViewPartRights, string ServerEventRights, string K2WorkflowFullName, string K2ServerString, object userState) {
            if ((this.SetUserPermissionsOperationCompleted == null)) {
                this.SetUserPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetUserPermissionsOperationCompleted);
            }
            this.InvokeAsync("SetUserPermissions", new object[] {
                        Users,
                        AdminRights,
                        StartRights,
                        ViewRights,
                        ViewPartRights,
                        ServerEventRights,
                        K2WorkflowFullName,
                        K2ServerString}, this.SetUserPermissionsOperationCompleted, userState);
        }

        private void OnSetUserPermissionsOperationCompleted(object arg) {
            if ((this.SetUserPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetUserPermissionsCompleted(this, new SetUserPermissionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.Workflow.WebServices/DeleteProcessInstance", RequestNamespace="SourceCode.Workflow.WebServices", ResponseNamespace="SourceCode.Workflow.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteProcessInstance(string ProcessInstanceID, string K2ServerName, int K2ServerPort) {
            object[] results = this.Invoke("DeleteProcessInstance", new object[] {
                        ProcessInstanceID,
                        K2ServerName,
                        K2ServerPort});
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginDeleteProcessInstance(string ProcessInstanceID, string K2ServerName, int K2ServerPort, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteProcessInstance", new object[] {
                        ProcessInstanceID,
                        K2ServerName,
                        K2ServerPort}, callback, asyncState);
        }

        public bool EndDeleteProcessInstance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        public void DeleteProcessInstanceAsync(string ProcessInstanceID, string K2ServerName, int K2ServerPort) {
            this.DeleteProcessInstanceAsync(ProcessInstanceID, K2ServerName, K2ServerPort, null);
        }

        public void DeleteProcessInstanceAsync(string ProcessInstanceID, string K2ServerName, int K2ServerPort, object userState) {
            if ((this.DeleteProcessInstanceOperationCompleted == null)) {
                this.DeleteProcessInstanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteProcessInstanceOperationCompleted);
            }
            this.InvokeAsync("DeleteProcessInstance", new object[] {
                        ProcessInstanceID,
                        K2ServerName,
                        K2ServerPort}, this.DeleteProcessInstanceOperationCompleted, userState);
        }

        private void OnDeleteProcessInstanceOperationCompleted(object arg) {
            if ((this.DeleteProcessInstanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteProcessInstanceCompleted(this, new DeleteProcessInstanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
