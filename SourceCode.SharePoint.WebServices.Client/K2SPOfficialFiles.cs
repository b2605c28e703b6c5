namespace SourceCode.SharePoint.WebServices {
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPOfficialFilesSoap", Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPOfficialFiles : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private K2SPSoapHeader k2SPSoapHeaderValueField;

        private System.Threading.SendOrPostCallback DeleteRecordOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitOfficialFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateHoldsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReleaseHoldsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteHoldsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDefaultRecordsCenterOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsRecordsCenterOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRecordHoldsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRecordRoutingOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActionHoldOperationCompleted;

        private System.Threading.SendOrPostCallback GetHoldsListOperationCompleted;

        public K2SPOfficialFiles() {
        }

        public K2SPSoapHeader K2SPSoapHeaderValue {
            get {
                return this.k2SPSoapHeaderValueField;
            }
            set {
                this.k2SPSoapHeaderValueField = value;
            }
        }
        
        public event DeleteRecordCompletedEventHandler DeleteRecordCompleted;
        
        public event SubmitOfficialFileCompletedEventHandler SubmitOfficialFileCompleted;
        
        public event CreateHoldsCompletedEventHandler CreateHoldsCompleted;
        
        public event ReleaseHoldsCompletedEventHandler ReleaseHoldsCompleted;
        
        public event DeleteHoldsCompletedEventHandler DeleteHoldsCompleted;
        
        public event GetDefaultRecordsCenterCompletedEventHandler GetDefaultRecordsCenterCompleted;
        
        public event IsRecordsCenterCompletedEventHandler IsRecordsCenterCompleted;
        
        public event GetRecordHoldsCompletedEventHandler GetRecordHoldsCompleted;
        
        public event GetRecordRoutingCompletedEventHandler GetRecordRoutingCompleted;
        
        public event ActionHoldCompletedEventHandler ActionHoldCompleted;

        public event GetHoldsListCompletedEventHandler GetHoldsListCompleted;

        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteRecord", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteRecord(System.Xml.XmlNode SPOfficialFiles) {
            object[] results = this.Invoke("DeleteRecord", new object[] {
                        SPOfficialFiles});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteRecord(System.Xml.XmlNode SPOfficialFiles, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteRecord", new object[] {
                        SPOfficialFiles}, callback, asyncState);
        }
        
        public bool EndDeleteRecord(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void DeleteRecordAsync(System.Xml.XmlNode SPOfficialFiles) {
            this.DeleteRecordAsync(SPOfficialFiles, null);
        }
        
        public void DeleteRecordAsync(System.Xml.XmlNode SPOfficialFiles, object userState) {
            if ((this.DeleteRecordOperationCompleted == null)) {
                this.DeleteRecordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteRecordOperationCompleted);
            }
            this.InvokeAsync("DeleteRecord", new object[] {
                        SPOfficialFiles}, this.DeleteRecordOperationCompleted, userState);
        }
        
        private void OnDeleteRecordOperationCompleted(object arg) {
            if ((this.DeleteRecordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteRecordCompleted(this, new DeleteRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SubmitOfficialFile", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode SubmitOfficialFile(System.Xml.XmlNode SPOfficialFiles) {
            object[] results = this.Invoke("SubmitOfficialFile", new object[] {
                        SPOfficialFiles});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginSubmitOfficialFile(System.Xml.XmlNode SPOfficialFiles, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SubmitOfficialFile", new object[] {
                        SPOfficialFiles}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndSubmitOfficialFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void SubmitOfficialFileAsync(System.Xml.XmlNode SPOfficialFiles) {
            this.SubmitOfficialFileAsync(SPOfficialFiles, null);
        }
        
        public void SubmitOfficialFileAsync(System.Xml.XmlNode SPOfficialFiles, object userState) {
            if ((this.SubmitOfficialFileOperationCompleted == null)) {
                this.SubmitOfficialFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitOfficialFileOperationCompleted);
            }
            this.InvokeAsync("SubmitOfficialFile", new object[] {
                        SPOfficialFiles}, this.SubmitOfficialFileOperationCompleted, userState);
        }
        
        private void OnSubmitOfficialFileOperationCompleted(object arg) {
            if ((this.SubmitOfficialFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SubmitOfficialFileCompleted(this, new SubmitOfficialFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateHolds", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode CreateHolds(System.Xml.XmlNode SPOfficialFiles) {
            object[] results = this.Invoke("CreateHolds", new object[] {
                        SPOfficialFiles});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateHolds(System.Xml.XmlNode SPOfficialFiles, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateHolds", new object[] {
                        SPOfficialFiles}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndCreateHolds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void CreateHoldsAsync(System.Xml.XmlNode SPOfficialFiles) {
            this.CreateHoldsAsync(SPOfficialFiles, null);
        }
        
        public void CreateHoldsAsync(System.Xml.XmlNode SPOfficialFiles, object userState) {
            if ((this.CreateHoldsOperationCompleted == null)) {
                this.CreateHoldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateHoldsOperationCompleted);
            }
            this.InvokeAsync("CreateHolds", new object[] {
                        SPOfficialFiles}, this.CreateHoldsOperationCompleted, userState);
        }
        
        private void OnCreateHoldsOperationCompleted(object arg) {
            if ((this.CreateHoldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateHoldsCompleted(this, new CreateHoldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ReleaseHolds", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode ReleaseHolds(System.Xml.XmlNode SPOfficialFiles) {
            object[] results = this.Invoke("ReleaseHolds", new object[] {
                        SPOfficialFiles});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginReleaseHolds(System.Xml.XmlNode SPOfficialFiles, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReleaseHolds", new object[] {
                        SPOfficialFiles}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndReleaseHolds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void ReleaseHoldsAsync(System.Xml.XmlNode SPOfficialFiles) {
            this.ReleaseHoldsAsync(SPOfficialFiles, null);
        }
        
        public void ReleaseHoldsAsync(System.Xml.XmlNode SPOfficialFiles, object userState) {
            if ((this.ReleaseHoldsOperationCompleted == null)) {
                this.ReleaseHoldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReleaseHoldsOperationCompleted);
            }
            this.InvokeAsync("ReleaseHolds", new object[] {
                        SPOfficialFiles}, this.ReleaseHoldsOperationCompleted, userState);
        }
        
        private void OnReleaseHoldsOperationCompleted(object arg) {
            if ((this.ReleaseHoldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReleaseHoldsCompleted(this, new ReleaseHoldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteHolds", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DeleteHolds(System.Xml.XmlNode SPOfficialFiles) {
            object[] results = this.Invoke("DeleteHolds", new object[] {
                        SPOfficialFiles});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteHolds(System.Xml.XmlNode SPOfficialFiles, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteHolds", new object[] {
                        SPOfficialFiles}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndDeleteHolds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DeleteHoldsAsync(System.Xml.XmlNode SPOfficialFiles) {
            this.DeleteHoldsAsync(SPOfficialFiles, null);
        }
        
        public void DeleteHoldsAsync(System.Xml.XmlNode SPOfficialFiles, object userState) {
            if ((this.DeleteHoldsOperationCompleted == null)) {
                this.DeleteHoldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteHoldsOperationCompleted);
            }
            this.InvokeAsync("DeleteHolds", new object[] {
                        SPOfficialFiles}, this.DeleteHoldsOperationCompleted, userState);
        }
        
        private void OnDeleteHoldsOperationCompleted(object arg) {
            if ((this.DeleteHoldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteHoldsCompleted(this, new DeleteHoldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetDefaultRecordsCenter", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDefaultRecordsCenter() {
            object[] results = this.Invoke("GetDefaultRecordsCenter", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDefaultRecordsCenter(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDefaultRecordsCenter", new object[0], callback, asyncState);
        }
        
        public string EndGetDefaultRecordsCenter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetDefaultRecordsCenterAsync() {
            this.GetDefaultRecordsCenterAsync(null);
        }
        
        public void GetDefaultRecordsCenterAsync(object userState) {
            if ((this.GetDefaultRecordsCenterOperationCompleted == null)) {
                this.GetDefaultRecordsCenterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDefaultRecordsCenterOperationCompleted);
            }
            this.InvokeAsync("GetDefaultRecordsCenter", new object[0], this.GetDefaultRecordsCenterOperationCompleted, userState);
        }
        
        private void OnGetDefaultRecordsCenterOperationCompleted(object arg) {
            if ((this.GetDefaultRecordsCenterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDefaultRecordsCenterCompleted(this, new GetDefaultRecordsCenterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/IsRecordsCenter", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsRecordsCenter() {
            object[] results = this.Invoke("IsRecordsCenter", new object[0]);
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginIsRecordsCenter(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsRecordsCenter", new object[0], callback, asyncState);
        }
        
        public bool EndIsRecordsCenter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void IsRecordsCenterAsync() {
            this.IsRecordsCenterAsync(null);
        }
        
        public void IsRecordsCenterAsync(object userState) {
            if ((this.IsRecordsCenterOperationCompleted == null)) {
                this.IsRecordsCenterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsRecordsCenterOperationCompleted);
            }
            this.InvokeAsync("IsRecordsCenter", new object[0], this.IsRecordsCenterOperationCompleted, userState);
        }
        
        private void OnIsRecordsCenterOperationCompleted(object arg) {
            if ((this.IsRecordsCenterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsRecordsCenterCompleted(this, new IsRecordsCenterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetRecordHolds", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem[] GetRecordHolds(bool includeHoldsPendingRelease) {
            object[] results = this.Invoke("GetRecordHolds", new object[] {
                        includeHoldsPendingRelease});
            return ((K2SPListItem[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetRecordHolds(bool includeHoldsPendingRelease, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRecordHolds", new object[] {
                        includeHoldsPendingRelease}, callback, asyncState);
        }
        
        public K2SPListItem[] EndGetRecordHolds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPListItem[])(results[0]));
        }
        
        public void GetRecordHoldsAsync(bool includeHoldsPendingRelease) {
            this.GetRecordHoldsAsync(includeHoldsPendingRelease, null);
        }
        
        public void GetRecordHoldsAsync(bool includeHoldsPendingRelease, object userState) {
            if ((this.GetRecordHoldsOperationCompleted == null)) {
                this.GetRecordHoldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRecordHoldsOperationCompleted);
            }
            this.InvokeAsync("GetRecordHolds", new object[] {
                        includeHoldsPendingRelease}, this.GetRecordHoldsOperationCompleted, userState);
        }
        
        private void OnGetRecordHoldsOperationCompleted(object arg) {
            if ((this.GetRecordHoldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRecordHoldsCompleted(this, new GetRecordHoldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetRecordRouting", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem[] GetRecordRouting() {
            object[] results = this.Invoke("GetRecordRouting", new object[0]);
            return ((K2SPListItem[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetRecordRouting(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRecordRouting", new object[0], callback, asyncState);
        }
        
        public K2SPListItem[] EndGetRecordRouting(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPListItem[])(results[0]));
        }
        
        public void GetRecordRoutingAsync() {
            this.GetRecordRoutingAsync(null);
        }
        
        public void GetRecordRoutingAsync(object userState) {
            if ((this.GetRecordRoutingOperationCompleted == null)) {
                this.GetRecordRoutingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRecordRoutingOperationCompleted);
            }
            this.InvokeAsync("GetRecordRouting", new object[0], this.GetRecordRoutingOperationCompleted, userState);
        }
        
        private void OnGetRecordRoutingOperationCompleted(object arg) {
            if ((this.GetRecordRoutingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRecordRoutingCompleted(this, new GetRecordRoutingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ActionHold", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode ActionHold(System.Xml.XmlNode SPOfficialFiles, bool PlaceHold) {
            object[] results = this.Invoke("ActionHold", new object[] {
                        SPOfficialFiles,
                        PlaceHold});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginActionHold(System.Xml.XmlNode SPOfficialFiles, bool PlaceHold, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ActionHold", new object[] {
                        SPOfficialFiles,
                        PlaceHold}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndActionHold(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void ActionHoldAsync(System.Xml.XmlNode SPOfficialFiles, bool PlaceHold) {
            this.ActionHoldAsync(SPOfficialFiles, PlaceHold, null);
        }
        
        public void ActionHoldAsync(System.Xml.XmlNode SPOfficialFiles, bool PlaceHold, object userState) {
            if ((this.ActionHoldOperationCompleted == null)) {
                this.ActionHoldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActionHoldOperationCompleted);
            }
            this.InvokeAsync("ActionHold", new object[] {
                        SPOfficialFiles,
                        PlaceHold}, this.ActionHoldOperationCompleted, userState);
        }
        
        private void OnActionHoldOperationCompleted(object arg) {
            if ((this.ActionHoldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActionHoldCompleted(this, new ActionHoldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetHoldsList", RequestNamespace = "SourceCode.SharePoint.WebServices", ResponseNamespace = "SourceCode.SharePoint.WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPList GetHoldsList() {
            object[] results = this.Invoke("GetHoldsList", new object[0]);
            return ((K2SPList)(results[0]));
        }

        public System.IAsyncResult BeginGetHoldsList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetHoldsList", new object[0], callback, asyncState);
        }

        public K2SPList EndGetHoldsList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList)(results[0]));
        }

        public void GetHoldsListAsync() {
            this.GetHoldsListAsync(null);
        }

        public void GetHoldsListAsync(object userState) {
            if ((this.GetHoldsListOperationCompleted == null)) {
                this.GetHoldsListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHoldsListOperationCompleted);
            }
            this.InvokeAsync("GetHoldsList", new object[0], this.GetHoldsListOperationCompleted, userState);
        }

        private void OnGetHoldsListOperationCompleted(object arg) {
            if ((this.GetHoldsListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHoldsListCompleted(this, new GetHoldsListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.WebRequest request = null;
            request = base.GetWebRequest(uri);
            request.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");
            return request;
        }
    }
}
