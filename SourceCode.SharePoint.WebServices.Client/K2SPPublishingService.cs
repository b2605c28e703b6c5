namespace SourceCode.SharePoint.WebServices {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPPublishingServiceSoap", Namespace="SourceCode.SharePoint.WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(K2SPPageField[]))]
    public class K2SPPublishingService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private K2SPSoapHeader k2SPSoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback CreatePublishingPageOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePublishingPageOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckInPublishingPageOperationCompleted;
        
        private System.Threading.SendOrPostCallback SchedulePublishingPageOperationCompleted;
        
        private System.Threading.SendOrPostCallback FinalizePublishingPageOperationCompleted;
        
        private System.Threading.SendOrPostCallback CopyPublishingPageOperationCompleted;
        
        private System.Threading.SendOrPostCallback MovePublishingPageOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemovePublishingPageOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreatePublishingPageContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPublishingPageFieldContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPublishingPageFieldCollectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPublishingPageWebPartZoneCollectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPublishingPageWebPartCollectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWebPartOperationCompleted;
        
        private System.Threading.SendOrPostCallback StartModerationWorkflowOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetModerationListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetModerationList2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPageLayoutsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePageLayoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreatePageFromConverterOperationCompleted;
        
        private System.Threading.SendOrPostCallback QuickDeployPageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDocumentConvertersOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateReusableContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateReusableContentOperationCompleted;
        
        public K2SPPublishingService() {
        }
        
        public K2SPSoapHeader K2SPSoapHeaderValue {
            get {
                return this.k2SPSoapHeaderValueField;
            }
            set {
                this.k2SPSoapHeaderValueField = value;
            }
        }
        
        public event CreatePublishingPageCompletedEventHandler CreatePublishingPageCompleted;
        
        public event UpdatePublishingPageCompletedEventHandler UpdatePublishingPageCompleted;
        
        public event CheckInPublishingPageCompletedEventHandler CheckInPublishingPageCompleted;
        
        public event SchedulePublishingPageCompletedEventHandler SchedulePublishingPageCompleted;
        
        public event FinalizePublishingPageCompletedEventHandler FinalizePublishingPageCompleted;
        
        public event CopyPublishingPageCompletedEventHandler CopyPublishingPageCompleted;
        
        public event MovePublishingPageCompletedEventHandler MovePublishingPageCompleted;
        
        public event RemovePublishingPageCompletedEventHandler RemovePublishingPageCompleted;
        
        public event CreatePublishingPageContentCompletedEventHandler CreatePublishingPageContentCompleted;
        
        public event GetPublishingPageFieldContentCompletedEventHandler GetPublishingPageFieldContentCompleted;
        
        public event GetPublishingPageFieldCollectionCompletedEventHandler GetPublishingPageFieldCollectionCompleted;
        
        public event GetPublishingPageWebPartZoneCollectionCompletedEventHandler GetPublishingPageWebPartZoneCollectionCompleted;
        
        public event GetPublishingPageWebPartCollectionCompletedEventHandler GetPublishingPageWebPartCollectionCompleted;
        
        public event GetWebPartCompletedEventHandler GetWebPartCompleted;
        
        public event StartModerationWorkflowCompletedEventHandler StartModerationWorkflowCompleted;
        
        public event GetModerationListCompletedEventHandler GetModerationListCompleted;
        
        public event GetModerationList2CompletedEventHandler GetModerationList2Completed;
        
        public event GetPageLayoutsCompletedEventHandler GetPageLayoutsCompleted;
        
        public event DeletePageLayoutCompletedEventHandler DeletePageLayoutCompleted;
        
        public event CreatePageFromConverterCompletedEventHandler CreatePageFromConverterCompleted;
        
        public event QuickDeployPageCompletedEventHandler QuickDeployPageCompleted;

        public event GetDocumentConvertersCompletedEventHandler GetDocumentConvertersCompleted;
        
        public event CreateReusableContentCompletedEventHandler CreateReusableContentCompleted;
        
        public event UpdateReusableContentCompletedEventHandler UpdateReusableContentCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreatePublishingPage", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public System.Guid CreatePublishingPage(string pageLayoutName, string sharePointSite, string sharePointList, string sharePointFile) {
            object[] results = this.Invoke("CreatePublishingPage", new object[] {
                        pageLayoutName,
                        sharePointSite,
                        sharePointList,
                        sharePointFile});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginCreatePublishingPage(string pageLayoutName, string sharePointSite, string sharePointList, string sharePointFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreatePublishingPage", new object[] {
                        pageLayoutName,
                        sharePointSite,
                        sharePointList,
                        sharePointFile}, callback, asyncState);
        }
        
        public System.Guid EndCreatePublishingPage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void CreatePublishingPageAsync(string pageLayoutName, string sharePointSite, string sharePointList, string sharePointFile) {
            this.CreatePublishingPageAsync(pageLayoutName, sharePointSite, sharePointList, sharePointFile, null);
        }
        
        public void CreatePublishingPageAsync(string pageLayoutName, string sharePointSite, string sharePointList, string sharePointFile, object userState) {
            if ((this.CreatePublishingPageOperationCompleted == null)) {
                this.CreatePublishingPageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreatePublishingPageOperationCompleted);
            }
            this.InvokeAsync("CreatePublishingPage", new object[] {
                        pageLayoutName,
                        sharePointSite,
                        sharePointList,
                        sharePointFile}, this.CreatePublishingPageOperationCompleted, userState);
        }
        
        private void OnCreatePublishingPageOperationCompleted(object arg) {
            if ((this.CreatePublishingPageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreatePublishingPageCompleted(this, new CreatePublishingPageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdatePublishingPage", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void UpdatePublishingPage(string sharePointSite, string sharePointList, string sharePointFile, string xml) {
            this.Invoke("UpdatePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        xml});
        }
        
        public System.IAsyncResult BeginUpdatePublishingPage(string sharePointSite, string sharePointList, string sharePointFile, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdatePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        xml}, callback, asyncState);
        }
        
        public void EndUpdatePublishingPage(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdatePublishingPageAsync(string sharePointSite, string sharePointList, string sharePointFile, string xml) {
            this.UpdatePublishingPageAsync(sharePointSite, sharePointList, sharePointFile, xml, null);
        }
        
        public void UpdatePublishingPageAsync(string sharePointSite, string sharePointList, string sharePointFile, string xml, object userState) {
            if ((this.UpdatePublishingPageOperationCompleted == null)) {
                this.UpdatePublishingPageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePublishingPageOperationCompleted);
            }
            this.InvokeAsync("UpdatePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        xml}, this.UpdatePublishingPageOperationCompleted, userState);
        }
        
        private void OnUpdatePublishingPageOperationCompleted(object arg) {
            if ((this.UpdatePublishingPageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePublishingPageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CheckInPublishingPage", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void CheckInPublishingPage(string sharePointSite, string sharePointList, string sharePointFile, string checkInType, string checkInComment, bool keepCheckOutStatus, bool enableModeration) {
            this.Invoke("CheckInPublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        checkInType,
                        checkInComment,
                        keepCheckOutStatus,
                        enableModeration});
        }
        
        public System.IAsyncResult BeginCheckInPublishingPage(string sharePointSite, string sharePointList, string sharePointFile, string checkInType, string checkInComment, bool keepCheckOutStatus, bool enableModeration, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckInPublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        checkInType,
                        checkInComment,
                        keepCheckOutStatus,
                        enableModeration}, callback, asyncState);
        }
        
        public void EndCheckInPublishingPage(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void CheckInPublishingPageAsync(string sharePointSite, string sharePointList, string sharePointFile, string checkInType, string checkInComment, bool keepCheckOutStatus, bool enableModeration) {
            this.CheckInPublishingPageAsync(sharePointSite, sharePointList, sharePointFile, checkInType, checkInComment, keepCheckOutStatus, enableModeration, null);
        }
        
        public void CheckInPublishingPageAsync(string sharePointSite, string sharePointList, string sharePointFile, string checkInType, string checkInComment, bool keepCheckOutStatus, bool enableModeration, object userState) {
            if ((this.CheckInPublishingPageOperationCompleted == null)) {
                this.CheckInPublishingPageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckInPublishingPageOperationCompleted);
            }
            this.InvokeAsync("CheckInPublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        checkInType,
                        checkInComment,
                        keepCheckOutStatus,
                        enableModeration}, this.CheckInPublishingPageOperationCompleted, userState);
        }
        
        private void OnCheckInPublishingPageOperationCompleted(object arg) {
            if ((this.CheckInPublishingPageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckInPublishingPageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SchedulePublishingPage", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void SchedulePublishingPage(string sharePointSite, string sharePointList, string sharePointFile, string scheduleFrom, string scheduleTo) {
            this.Invoke("SchedulePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        scheduleFrom,
                        scheduleTo});
        }
        
        public System.IAsyncResult BeginSchedulePublishingPage(string sharePointSite, string sharePointList, string sharePointFile, string scheduleFrom, string scheduleTo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SchedulePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        scheduleFrom,
                        scheduleTo}, callback, asyncState);
        }
        
        public void EndSchedulePublishingPage(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SchedulePublishingPageAsync(string sharePointSite, string sharePointList, string sharePointFile, string scheduleFrom, string scheduleTo) {
            this.SchedulePublishingPageAsync(sharePointSite, sharePointList, sharePointFile, scheduleFrom, scheduleTo, null);
        }
        
        public void SchedulePublishingPageAsync(string sharePointSite, string sharePointList, string sharePointFile, string scheduleFrom, string scheduleTo, object userState) {
            if ((this.SchedulePublishingPageOperationCompleted == null)) {
                this.SchedulePublishingPageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSchedulePublishingPageOperationCompleted);
            }
            this.InvokeAsync("SchedulePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        scheduleFrom,
                        scheduleTo}, this.SchedulePublishingPageOperationCompleted, userState);
        }
        
        private void OnSchedulePublishingPageOperationCompleted(object arg) {
            if ((this.SchedulePublishingPageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SchedulePublishingPageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/FinalizePublishingPage", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void FinalizePublishingPage(string sharePointSite, string sharePointList, string sharePointFile, string moderation) {
            this.Invoke("FinalizePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        moderation});
        }
        
        public System.IAsyncResult BeginFinalizePublishingPage(string sharePointSite, string sharePointList, string sharePointFile, string moderation, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FinalizePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        moderation}, callback, asyncState);
        }
        
        public void EndFinalizePublishingPage(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void FinalizePublishingPageAsync(string sharePointSite, string sharePointList, string sharePointFile, string moderation) {
            this.FinalizePublishingPageAsync(sharePointSite, sharePointList, sharePointFile, moderation, null);
        }
        
        public void FinalizePublishingPageAsync(string sharePointSite, string sharePointList, string sharePointFile, string moderation, object userState) {
            if ((this.FinalizePublishingPageOperationCompleted == null)) {
                this.FinalizePublishingPageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFinalizePublishingPageOperationCompleted);
            }
            this.InvokeAsync("FinalizePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        moderation}, this.FinalizePublishingPageOperationCompleted, userState);
        }
        
        private void OnFinalizePublishingPageOperationCompleted(object arg) {
            if ((this.FinalizePublishingPageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FinalizePublishingPageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CopyPublishingPage", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void CopyPublishingPage(string sharePointSite, string sharePointList, string sharePointFile, string destinationSharePointSite, string destinationSharePointList, string destinationSharePointFile) {
            this.Invoke("CopyPublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        destinationSharePointSite,
                        destinationSharePointList,
                        destinationSharePointFile});
        }
        
        public System.IAsyncResult BeginCopyPublishingPage(string sharePointSite, string sharePointList, string sharePointFile, string destinationSharePointSite, string destinationSharePointList, string destinationSharePointFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CopyPublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        destinationSharePointSite,
                        destinationSharePointList,
                        destinationSharePointFile}, callback, asyncState);
        }
        
        public void EndCopyPublishingPage(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void CopyPublishingPageAsync(string sharePointSite, string sharePointList, string sharePointFile, string destinationSharePointSite, string destinationSharePointList, string destinationSharePointFile) {
            this.CopyPublishingPageAsync(sharePointSite, sharePointList, sharePointFile, destinationSharePointSite, destinationSharePointList, destinationSharePointFile, null);
        }
        
        public void CopyPublishingPageAsync(string sharePointSite, string sharePointList, string sharePointFile, string destinationSharePointSite, string destinationSharePointList, string destinationSharePointFile, object userState) {
            if ((this.CopyPublishingPageOperationCompleted == null)) {
                this.CopyPublishingPageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopyPublishingPageOperationCompleted);
            }
            this.InvokeAsync("CopyPublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        destinationSharePointSite,
                        destinationSharePointList,
                        destinationSharePointFile}, this.CopyPublishingPageOperationCompleted, userState);
        }
        
        private void OnCopyPublishingPageOperationCompleted(object arg) {
            if ((this.CopyPublishingPageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CopyPublishingPageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/MovePublishingPage", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void MovePublishingPage(string sharePointSite, string sharePointList, string sharePointFile, string destinationSharePointSite, string destinationSharePointList, string destinationSharePointFile) {
            this.Invoke("MovePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        destinationSharePointSite,
                        destinationSharePointList,
                        destinationSharePointFile});
        }
        
        public System.IAsyncResult BeginMovePublishingPage(string sharePointSite, string sharePointList, string sharePointFile, string destinationSharePointSite, string destinationSharePointList, string destinationSharePointFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MovePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        destinationSharePointSite,
                        destinationSharePointList,
                        destinationSharePointFile}, callback, asyncState);
        }
        
        public void EndMovePublishingPage(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void MovePublishingPageAsync(string sharePointSite, string sharePointList, string sharePointFile, string destinationSharePointSite, string destinationSharePointList, string destinationSharePointFile) {
            this.MovePublishingPageAsync(sharePointSite, sharePointList, sharePointFile, destinationSharePointSite, destinationSharePointList, destinationSharePointFile, null);
        }
        
        public void MovePublishingPageAsync(string sharePointSite, string sharePointList, string sharePointFile, string destinationSharePointSite, string destinationSharePointList, string destinationSharePointFile, object userState) {
            if ((this.MovePublishingPageOperationCompleted == null)) {
                this.MovePublishingPageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMovePublishingPageOperationCompleted);
            }
            this.InvokeAsync("MovePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        destinationSharePointSite,
                        destinationSharePointList,
                        destinationSharePointFile}, this.MovePublishingPageOperationCompleted, userState);
        }
        
        private void OnMovePublishingPageOperationCompleted(object arg) {
            if ((this.MovePublishingPageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MovePublishingPageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/RemovePublishingPage", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void RemovePublishingPage(string sharePointSite, string sharePointList, string sharePointFile) {
            this.Invoke("RemovePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile});
        }
        
        public System.IAsyncResult BeginRemovePublishingPage(string sharePointSite, string sharePointList, string sharePointFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemovePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile}, callback, asyncState);
        }
        
        public void EndRemovePublishingPage(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemovePublishingPageAsync(string sharePointSite, string sharePointList, string sharePointFile) {
            this.RemovePublishingPageAsync(sharePointSite, sharePointList, sharePointFile, null);
        }
        
        public void RemovePublishingPageAsync(string sharePointSite, string sharePointList, string sharePointFile, object userState) {
            if ((this.RemovePublishingPageOperationCompleted == null)) {
                this.RemovePublishingPageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemovePublishingPageOperationCompleted);
            }
            this.InvokeAsync("RemovePublishingPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile}, this.RemovePublishingPageOperationCompleted, userState);
        }
        
        private void OnRemovePublishingPageOperationCompleted(object arg) {
            if ((this.RemovePublishingPageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemovePublishingPageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreatePublishingPageContent", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void CreatePublishingPageContent(string sharePointSite, string sharePointList, string sharePointFile, string xml) {
            this.Invoke("CreatePublishingPageContent", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        xml});
        }
        
        public System.IAsyncResult BeginCreatePublishingPageContent(string sharePointSite, string sharePointList, string sharePointFile, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreatePublishingPageContent", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        xml}, callback, asyncState);
        }
        
        public void EndCreatePublishingPageContent(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void CreatePublishingPageContentAsync(string sharePointSite, string sharePointList, string sharePointFile, string xml) {
            this.CreatePublishingPageContentAsync(sharePointSite, sharePointList, sharePointFile, xml, null);
        }
        
        public void CreatePublishingPageContentAsync(string sharePointSite, string sharePointList, string sharePointFile, string xml, object userState) {
            if ((this.CreatePublishingPageContentOperationCompleted == null)) {
                this.CreatePublishingPageContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreatePublishingPageContentOperationCompleted);
            }
            this.InvokeAsync("CreatePublishingPageContent", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        xml}, this.CreatePublishingPageContentOperationCompleted, userState);
        }
        
        private void OnCreatePublishingPageContentOperationCompleted(object arg) {
            if ((this.CreatePublishingPageContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreatePublishingPageContentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetPublishingPageFieldContent", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public string GetPublishingPageFieldContent(string sharePointSite, string sharePointList, string sharePointFile, string publishingPageField, string pageFieldXml) {
            object[] results = this.Invoke("GetPublishingPageFieldContent", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        publishingPageField,
                        pageFieldXml});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetPublishingPageFieldContent(string sharePointSite, string sharePointList, string sharePointFile, string publishingPageField, string pageFieldXml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPublishingPageFieldContent", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        publishingPageField,
                        pageFieldXml}, callback, asyncState);
        }
        
        public string EndGetPublishingPageFieldContent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetPublishingPageFieldContentAsync(string sharePointSite, string sharePointList, string sharePointFile, string publishingPageField, string pageFieldXml) {
            this.GetPublishingPageFieldContentAsync(sharePointSite, sharePointList, sharePointFile, publishingPageField, pageFieldXml, null);
        }
        
        public void GetPublishingPageFieldContentAsync(string sharePointSite, string sharePointList, string sharePointFile, string publishingPageField, string pageFieldXml, object userState) {
            if ((this.GetPublishingPageFieldContentOperationCompleted == null)) {
                this.GetPublishingPageFieldContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPublishingPageFieldContentOperationCompleted);
            }
            this.InvokeAsync("GetPublishingPageFieldContent", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        publishingPageField,
                        pageFieldXml}, this.GetPublishingPageFieldContentOperationCompleted, userState);
        }
        
        private void OnGetPublishingPageFieldContentOperationCompleted(object arg) {
            if ((this.GetPublishingPageFieldContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPublishingPageFieldContentCompleted(this, new GetPublishingPageFieldContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetPublishingPageFieldCollection", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPPageField[] GetPublishingPageFieldCollection(string pageLayoutName, ChildObjectTypes objType) {
            object[] results = this.Invoke("GetPublishingPageFieldCollection", new object[] {
                        pageLayoutName,
                        objType});
            return ((K2SPPageField[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetPublishingPageFieldCollection(string pageLayoutName, ChildObjectTypes objType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPublishingPageFieldCollection", new object[] {
                        pageLayoutName,
                        objType}, callback, asyncState);
        }
        
        public K2SPPageField[] EndGetPublishingPageFieldCollection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPPageField[])(results[0]));
        }
        
        public void GetPublishingPageFieldCollectionAsync(string pageLayoutName, ChildObjectTypes objType) {
            this.GetPublishingPageFieldCollectionAsync(pageLayoutName, objType, null);
        }
        
        public void GetPublishingPageFieldCollectionAsync(string pageLayoutName, ChildObjectTypes objType, object userState) {
            if ((this.GetPublishingPageFieldCollectionOperationCompleted == null)) {
                this.GetPublishingPageFieldCollectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPublishingPageFieldCollectionOperationCompleted);
            }
            this.InvokeAsync("GetPublishingPageFieldCollection", new object[] {
                        pageLayoutName,
                        objType}, this.GetPublishingPageFieldCollectionOperationCompleted, userState);
        }
        
        private void OnGetPublishingPageFieldCollectionOperationCompleted(object arg) {
            if ((this.GetPublishingPageFieldCollectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPublishingPageFieldCollectionCompleted(this, new GetPublishingPageFieldCollectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetPublishingPageWebPartZoneCollection", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public string[] GetPublishingPageWebPartZoneCollection(string pageLayoutName, ChildObjectTypes objType) {
            object[] results = this.Invoke("GetPublishingPageWebPartZoneCollection", new object[] {
                        pageLayoutName,
                        objType});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetPublishingPageWebPartZoneCollection(string pageLayoutName, ChildObjectTypes objType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPublishingPageWebPartZoneCollection", new object[] {
                        pageLayoutName,
                        objType}, callback, asyncState);
        }
        
        public string[] EndGetPublishingPageWebPartZoneCollection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetPublishingPageWebPartZoneCollectionAsync(string pageLayoutName, ChildObjectTypes objType) {
            this.GetPublishingPageWebPartZoneCollectionAsync(pageLayoutName, objType, null);
        }
        
        public void GetPublishingPageWebPartZoneCollectionAsync(string pageLayoutName, ChildObjectTypes objType, object userState) {
            if ((this.GetPublishingPageWebPartZoneCollectionOperationCompleted == null)) {
                this.GetPublishingPageWebPartZoneCollectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPublishingPageWebPartZoneCollectionOperationCompleted);
            }
            this.InvokeAsync("GetPublishingPageWebPartZoneCollection", new object[] {
                        pageLayoutName,
                        objType}, this.GetPublishingPageWebPartZoneCollectionOperationCompleted, userState);
        }
        
        private void OnGetPublishingPageWebPartZoneCollectionOperationCompleted(object arg) {
            if ((this.GetPublishingPageWebPartZoneCollectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPublishingPageWebPartZoneCollectionCompleted(this, new GetPublishingPageWebPartZoneCollectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetPublishingPageWebPartCollection", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPWebPart[] GetPublishingPageWebPartCollection(string pageLayoutName, ChildObjectTypes objType) {
            object[] results = this.Invoke("GetPublishingPageWebPartCollection", new object[] {
                        pageLayoutName,
                        objType});
            return ((K2SPWebPart[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetPublishingPageWebPartCollection(string pageLayoutName, ChildObjectTypes objType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPublishingPageWebPartCollection", new object[] {
                        pageLayoutName,
                        objType}, callback, asyncState);
        }
        
        public K2SPWebPart[] EndGetPublishingPageWebPartCollection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPWebPart[])(results[0]));
        }
        
        public void GetPublishingPageWebPartCollectionAsync(string pageLayoutName, ChildObjectTypes objType) {
            this.GetPublishingPageWebPartCollectionAsync(pageLayoutName, objType, null);
        }
        
        public void GetPublishingPageWebPartCollectionAsync(string pageLayoutName, ChildObjectTypes objType, object userState) {
            if ((this.GetPublishingPageWebPartCollectionOperationCompleted == null)) {
                this.GetPublishingPageWebPartCollectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPublishingPageWebPartCollectionOperationCompleted);
            }
            this.InvokeAsync("GetPublishingPageWebPartCollection", new object[] {
                        pageLayoutName,
                        objType}, this.GetPublishingPageWebPartCollectionOperationCompleted, userState);
        }
        
        private void OnGetPublishingPageWebPartCollectionOperationCompleted(object arg) {
            if ((this.GetPublishingPageWebPartCollectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPublishingPageWebPartCollectionCompleted(this, new GetPublishingPageWebPartCollectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetWebPart", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPWebPart GetWebPart(System.Guid webPartUniqueID, string pageLayout, ChildObjectTypes objType) {
            object[] results = this.Invoke("GetWebPart", new object[] {
                        webPartUniqueID,
                        pageLayout,
                        objType});
            return ((K2SPWebPart)(results[0]));
        }
        
        public System.IAsyncResult BeginGetWebPart(System.Guid webPartUniqueID, string pageLayout, ChildObjectTypes objType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetWebPart", new object[] {
                        webPartUniqueID,
                        pageLayout,
                        objType}, callback, asyncState);
        }
        
        public K2SPWebPart EndGetWebPart(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPWebPart)(results[0]));
        }
        
        public void GetWebPartAsync(System.Guid webPartUniqueID, string pageLayout, ChildObjectTypes objType) {
            this.GetWebPartAsync(webPartUniqueID, pageLayout, objType, null);
        }
        
        public void GetWebPartAsync(System.Guid webPartUniqueID, string pageLayout, ChildObjectTypes objType, object userState) {
            if ((this.GetWebPartOperationCompleted == null)) {
                this.GetWebPartOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebPartOperationCompleted);
            }
            this.InvokeAsync("GetWebPart", new object[] {
                        webPartUniqueID,
                        pageLayout,
                        objType}, this.GetWebPartOperationCompleted, userState);
        }
        
        private void OnGetWebPartOperationCompleted(object arg) {
            if ((this.GetWebPartCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWebPartCompleted(this, new GetWebPartCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/StartModerationWorkflow", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public string StartModerationWorkflow(string sharePointSite, string sharePointList, string sharePointFile, string EventData) {
            object[] results = this.Invoke("StartModerationWorkflow", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        EventData});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginStartModerationWorkflow(string sharePointSite, string sharePointList, string sharePointFile, string EventData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StartModerationWorkflow", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        EventData}, callback, asyncState);
        }
        
        public string EndStartModerationWorkflow(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void StartModerationWorkflowAsync(string sharePointSite, string sharePointList, string sharePointFile, string EventData) {
            this.StartModerationWorkflowAsync(sharePointSite, sharePointList, sharePointFile, EventData, null);
        }
        
        public void StartModerationWorkflowAsync(string sharePointSite, string sharePointList, string sharePointFile, string EventData, object userState) {
            if ((this.StartModerationWorkflowOperationCompleted == null)) {
                this.StartModerationWorkflowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartModerationWorkflowOperationCompleted);
            }
            this.InvokeAsync("StartModerationWorkflow", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile,
                        EventData}, this.StartModerationWorkflowOperationCompleted, userState);
        }
        
        private void OnStartModerationWorkflowOperationCompleted(object arg) {
            if ((this.StartModerationWorkflowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StartModerationWorkflowCompleted(this, new StartModerationWorkflowCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetModerationList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList GetModerationList(string sharePointSite) {
            object[] results = this.Invoke("GetModerationList", new object[] {
                        sharePointSite});
            return ((K2SPList)(results[0]));
        }
        
        public System.IAsyncResult BeginGetModerationList(string sharePointSite, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetModerationList", new object[] {
                        sharePointSite}, callback, asyncState);
        }
        
        public K2SPList EndGetModerationList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList)(results[0]));
        }
        
        public void GetModerationListAsync(string sharePointSite) {
            this.GetModerationListAsync(sharePointSite, null);
        }
        
        public void GetModerationListAsync(string sharePointSite, object userState) {
            if ((this.GetModerationListOperationCompleted == null)) {
                this.GetModerationListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetModerationListOperationCompleted);
            }
            this.InvokeAsync("GetModerationList", new object[] {
                        sharePointSite}, this.GetModerationListOperationCompleted, userState);
        }
        
        private void OnGetModerationListOperationCompleted(object arg) {
            if ((this.GetModerationListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetModerationListCompleted(this, new GetModerationListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetModerationList2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList GetModerationList2(string sharePointSite, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            object[] results = this.Invoke("GetModerationList2", new object[] {
                        sharePointSite,
                        includeObjects,
                        includeCollections,
                        includeLongOperations});
            return ((K2SPList)(results[0]));
        }
        
        public System.IAsyncResult BeginGetModerationList2(string sharePointSite, bool includeObjects, bool includeCollections, bool includeLongOperations, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetModerationList2", new object[] {
                        sharePointSite,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, callback, asyncState);
        }
        
        public K2SPList EndGetModerationList2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList)(results[0]));
        }
        
        public void GetModerationList2Async(string sharePointSite, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            this.GetModerationList2Async(sharePointSite, includeObjects, includeCollections, includeLongOperations, null);
        }
        
        public void GetModerationList2Async(string sharePointSite, bool includeObjects, bool includeCollections, bool includeLongOperations, object userState) {
            if ((this.GetModerationList2OperationCompleted == null)) {
                this.GetModerationList2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetModerationList2OperationCompleted);
            }
            this.InvokeAsync("GetModerationList2", new object[] {
                        sharePointSite,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, this.GetModerationList2OperationCompleted, userState);
        }
        
        private void OnGetModerationList2OperationCompleted(object arg) {
            if ((this.GetModerationList2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetModerationList2Completed(this, new GetModerationList2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetPageLayouts", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPPageLayout[] GetPageLayouts() {
            object[] results = this.Invoke("GetPageLayouts", new object[0]);
            return ((K2SPPageLayout[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetPageLayouts(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPageLayouts", new object[0], callback, asyncState);
        }
        
        public K2SPPageLayout[] EndGetPageLayouts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPPageLayout[])(results[0]));
        }
        
        public void GetPageLayoutsAsync() {
            this.GetPageLayoutsAsync(null);
        }
        
        public void GetPageLayoutsAsync(object userState) {
            if ((this.GetPageLayoutsOperationCompleted == null)) {
                this.GetPageLayoutsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPageLayoutsOperationCompleted);
            }
            this.InvokeAsync("GetPageLayouts", new object[0], this.GetPageLayoutsOperationCompleted, userState);
        }
        
        private void OnGetPageLayoutsOperationCompleted(object arg) {
            if ((this.GetPageLayoutsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPageLayoutsCompleted(this, new GetPageLayoutsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeletePageLayout", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void DeletePageLayout(string pageLayoutName) {
            this.Invoke("DeletePageLayout", new object[] {
                        pageLayoutName});
        }
        
        public System.IAsyncResult BeginDeletePageLayout(string pageLayoutName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeletePageLayout", new object[] {
                        pageLayoutName}, callback, asyncState);
        }
        
        public void EndDeletePageLayout(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeletePageLayoutAsync(string pageLayoutName) {
            this.DeletePageLayoutAsync(pageLayoutName, null);
        }
        
        public void DeletePageLayoutAsync(string pageLayoutName, object userState) {
            if ((this.DeletePageLayoutOperationCompleted == null)) {
                this.DeletePageLayoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePageLayoutOperationCompleted);
            }
            this.InvokeAsync("DeletePageLayout", new object[] {
                        pageLayoutName}, this.DeletePageLayoutOperationCompleted, userState);
        }
        
        private void OnDeletePageLayoutOperationCompleted(object arg) {
            if ((this.DeletePageLayoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeletePageLayoutCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreatePageFromConverter", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public System.Guid CreatePageFromConverter(System.Guid converterGuid, string converterName, string sharePointSite, string sharePointList, string sharePointFolder, string sharePointFile, string name) {
            object[] results = this.Invoke("CreatePageFromConverter", new object[] {
                        converterGuid,
                        converterName,
                        sharePointSite,
                        sharePointList,
                        sharePointFolder,
                        sharePointFile,
                        name});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginCreatePageFromConverter(System.Guid converterGuid, string converterName, string sharePointSite, string sharePointList, string sharePointFolder, string sharePointFile, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreatePageFromConverter", new object[] {
                        converterGuid,
                        converterName,
                        sharePointSite,
                        sharePointList,
                        sharePointFolder,
                        sharePointFile,
                        name}, callback, asyncState);
        }
        
        public System.Guid EndCreatePageFromConverter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void CreatePageFromConverterAsync(System.Guid converterGuid, string converterName, string sharePointSite, string sharePointList, string sharePointFolder, string sharePointFile, string name) {
            this.CreatePageFromConverterAsync(converterGuid, converterName, sharePointSite, sharePointList, sharePointFolder, sharePointFile, name, null);
        }
        
        public void CreatePageFromConverterAsync(System.Guid converterGuid, string converterName, string sharePointSite, string sharePointList, string sharePointFolder, string sharePointFile, string name, object userState) {
            if ((this.CreatePageFromConverterOperationCompleted == null)) {
                this.CreatePageFromConverterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreatePageFromConverterOperationCompleted);
            }
            this.InvokeAsync("CreatePageFromConverter", new object[] {
                        converterGuid,
                        converterName,
                        sharePointSite,
                        sharePointList,
                        sharePointFolder,
                        sharePointFile,
                        name}, this.CreatePageFromConverterOperationCompleted, userState);
        }
        
        private void OnCreatePageFromConverterOperationCompleted(object arg) {
            if ((this.CreatePageFromConverterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreatePageFromConverterCompleted(this, new CreatePageFromConverterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/QuickDeployPage", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void QuickDeployPage(string sharePointSite, string sharePointList, string sharePointFile) {
            this.Invoke("QuickDeployPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile});
        }
        
        public System.IAsyncResult BeginQuickDeployPage(string sharePointSite, string sharePointList, string sharePointFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QuickDeployPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile}, callback, asyncState);
        }
        
        public void EndQuickDeployPage(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void QuickDeployPageAsync(string sharePointSite, string sharePointList, string sharePointFile) {
            this.QuickDeployPageAsync(sharePointSite, sharePointList, sharePointFile, null);
        }
        
        public void QuickDeployPageAsync(string sharePointSite, string sharePointList, string sharePointFile, object userState) {
            if ((this.QuickDeployPageOperationCompleted == null)) {
                this.QuickDeployPageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuickDeployPageOperationCompleted);
            }
            this.InvokeAsync("QuickDeployPage", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFile}, this.QuickDeployPageOperationCompleted, userState);
        }
        
        private void OnQuickDeployPageOperationCompleted(object arg) {
            if ((this.QuickDeployPageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QuickDeployPageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetDocumentConverters", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPDocumentConverter[] GetDocumentConverters() {
            object[] results = this.Invoke("GetDocumentConverters", new object[0]);
            return ((K2SPDocumentConverter[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetDocumentConverters(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDocumentConverters", new object[0], callback, asyncState);
        }
        
        public K2SPDocumentConverter[] EndGetDocumentConverters(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPDocumentConverter[])(results[0]));
        }
        
        public void GetDocumentConvertersAsync() {
            this.GetDocumentConvertersAsync(null);
        }
        
        public void GetDocumentConvertersAsync(object userState) {
            if ((this.GetDocumentConvertersOperationCompleted == null)) {
                this.GetDocumentConvertersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDocumentConvertersOperationCompleted);
            }
            this.InvokeAsync("GetDocumentConverters", new object[0], this.GetDocumentConvertersOperationCompleted, userState);
        }
        
        private void OnGetDocumentConvertersOperationCompleted(object arg) {
            if ((this.GetDocumentConvertersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDocumentConvertersCompleted(this, new GetDocumentConvertersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateReusableContent", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public int CreateReusableContent(string sharePointSite, string sharePointList, string sharePointFolder, string sharePointContentType, string xml) {
            object[] results = this.Invoke("CreateReusableContent", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFolder,
                        sharePointContentType,
                        xml});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateReusableContent(string sharePointSite, string sharePointList, string sharePointFolder, string sharePointContentType, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateReusableContent", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFolder,
                        sharePointContentType,
                        xml}, callback, asyncState);
        }
        
        public int EndCreateReusableContent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void CreateReusableContentAsync(string sharePointSite, string sharePointList, string sharePointFolder, string sharePointContentType, string xml) {
            this.CreateReusableContentAsync(sharePointSite, sharePointList, sharePointFolder, sharePointContentType, xml, null);
        }
        
        public void CreateReusableContentAsync(string sharePointSite, string sharePointList, string sharePointFolder, string sharePointContentType, string xml, object userState) {
            if ((this.CreateReusableContentOperationCompleted == null)) {
                this.CreateReusableContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateReusableContentOperationCompleted);
            }
            this.InvokeAsync("CreateReusableContent", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFolder,
                        sharePointContentType,
                        xml}, this.CreateReusableContentOperationCompleted, userState);
        }
        
        private void OnCreateReusableContentOperationCompleted(object arg) {
            if ((this.CreateReusableContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateReusableContentCompleted(this, new CreateReusableContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateReusableContent", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void UpdateReusableContent(string sharePointSite, string sharePointList, string sharePointFolder, string sharePointContentType, string xml) {
            this.Invoke("UpdateReusableContent", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFolder,
                        sharePointContentType,
                        xml});
        }
        
        public System.IAsyncResult BeginUpdateReusableContent(string sharePointSite, string sharePointList, string sharePointFolder, string sharePointContentType, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateReusableContent", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFolder,
                        sharePointContentType,
                        xml}, callback, asyncState);
        }
        
        public void EndUpdateReusableContent(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateReusableContentAsync(string sharePointSite, string sharePointList, string sharePointFolder, string sharePointContentType, string xml) {
            this.UpdateReusableContentAsync(sharePointSite, sharePointList, sharePointFolder, sharePointContentType, xml, null);
        }
        
        public void UpdateReusableContentAsync(string sharePointSite, string sharePointList, string sharePointFolder, string sharePointContentType, string xml, object userState) {
            if ((this.UpdateReusableContentOperationCompleted == null)) {
                this.UpdateReusableContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateReusableContentOperationCompleted);
            }
            this.InvokeAsync("UpdateReusableContent", new object[] {
                        sharePointSite,
                        sharePointList,
                        sharePointFolder,
                        sharePointContentType,
                        xml}, this.UpdateReusableContentOperationCompleted, userState);
        }
        
        private void OnUpdateReusableContentOperationCompleted(object arg) {
            if ((this.UpdateReusableContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateReusableContentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.WebRequest req = null;
            req = base.GetWebRequest(uri);

            req.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");
            return req;
        }
    }
}
