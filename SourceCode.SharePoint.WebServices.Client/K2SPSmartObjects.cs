namespace SourceCode.SharePoint.WebServices
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Net;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "K2SPSmartObjectsSoap", Namespace = "SourceCode.SharePoint.WebServices")]
    public class K2SPSmartObjects : System.Web.Services.Protocols.SoapHttpClientProtocol
    {

        private K2SPSoapHeader k2SPSoapHeaderValueField;

        private System.Threading.SendOrPostCallback GetListItemsFromListNameByQueryOperationCompleted;

        private System.Threading.SendOrPostCallback GetListItemsFromListNameByQueryWithFilterOperationCompleted;

        /// <remarks/>
        public K2SPSmartObjects()
        {
        }

        /// <remarks/>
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

        /// <remarks/>
        public event GetListItemsFromListNameByQueryCompletedEventHandler1 GetListItemsFromListNameByQueryCompleted;

        /// <remarks/>
        public event GetListItemsFromListNameByQueryWithFilterCompletedEventHandler GetListItemsFromListNameByQueryWithFilterCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItemsFromListNameByQuery", RequestNamespace = "SourceCode.SharePoint.WebServices", ResponseNamespace = "SourceCode.SharePoint.WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem[] GetListItemsFromListNameByQuery(string listName, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)] K2SPColumn[] fields)
        {
            object[] results = null;
            results = this.Invoke("GetListItemsFromListNameByQuery", new object[] {
                        listName,
                        fields});
            return ((K2SPListItem[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetListItemsFromListNameByQuery(string listName, K2SPColumn[] fields, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetListItemsFromListNameByQuery", new object[] {
                        listName,
                        fields}, callback, asyncState);
        }

        /// <remarks/>
        public K2SPListItem[] EndGetListItemsFromListNameByQuery(System.IAsyncResult asyncResult)
        {
            object[] results = null;
            results = this.EndInvoke(asyncResult);
            return ((K2SPListItem[])(results[0]));
        }

        /// <remarks/>
        public void GetListItemsFromListNameByQueryAsync(string listName, K2SPColumn[] fields)
        {
            this.GetListItemsFromListNameByQueryAsync(listName, fields, null);
        }

        /// <remarks/>
        public void GetListItemsFromListNameByQueryAsync(string listName, K2SPColumn[] fields, object userState)
        {
            if ((this.GetListItemsFromListNameByQueryOperationCompleted == null))
            {
                this.GetListItemsFromListNameByQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemsFromListNameByQueryOperationCompleted);
            }
            this.InvokeAsync("GetListItemsFromListNameByQuery", new object[] {
                        listName,
                        fields}, this.GetListItemsFromListNameByQueryOperationCompleted, userState);
        }

        private void OnGetListItemsFromListNameByQueryOperationCompleted(object arg)
        {
            if ((this.GetListItemsFromListNameByQueryCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemsFromListNameByQueryCompleted(this, new GetListItemsFromListNameByQueryCompletedEventArgs1(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItemsFromListNameByQueryWithFilter", RequestNamespace = "SourceCode.SharePoint.WebServices", ResponseNamespace = "SourceCode.SharePoint.WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem[] GetListItemsFromListNameByQueryWithFilter(string listName, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)] K2SPColumn[] fields, string filter)
        {
            object[] results = null;
            results = this.Invoke("GetListItemsFromListNameByQueryWithFilter", new object[] {
                        listName,
                        fields,
                        filter});
            return ((K2SPListItem[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetListItemsFromListNameByQueryWithFilter(string listName, K2SPColumn[] fields, string filter, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetListItemsFromListNameByQueryWithFilter", new object[] {
                        listName,
                        fields,
                        filter}, callback, asyncState);
        }

        /// <remarks/>
        public K2SPListItem[] EndGetListItemsFromListNameByQueryWithFilter(System.IAsyncResult asyncResult)
        {
            object[] results = null;
            results = this.EndInvoke(asyncResult);
            return ((K2SPListItem[])(results[0]));
        }

        /// <remarks/>
        public void GetListItemsFromListNameByQueryWithFilterAsync(string listName, K2SPColumn[] fields, string filter)
        {
            this.GetListItemsFromListNameByQueryWithFilterAsync(listName, fields, filter, null);
        }

        /// <remarks/>
        public void GetListItemsFromListNameByQueryWithFilterAsync(string listName, K2SPColumn[] fields, string filter, object userState)
        {
            if ((this.GetListItemsFromListNameByQueryWithFilterOperationCompleted == null))
            {
                this.GetListItemsFromListNameByQueryWithFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemsFromListNameByQueryWithFilterOperationCompleted);
            }
            this.InvokeAsync("GetListItemsFromListNameByQueryWithFilter", new object[] {
                        listName,
                        fields,
                        filter}, this.GetListItemsFromListNameByQueryWithFilterOperationCompleted, userState);
        }

        private void OnGetListItemsFromListNameByQueryWithFilterOperationCompleted(object arg)
        {
            if ((this.GetListItemsFromListNameByQueryWithFilterCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemsFromListNameByQueryWithFilterCompleted(this, new GetListItemsFromListNameByQueryWithFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest result = null;
            result = base.GetWebRequest(uri);
            result.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");
            return result;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetListItemsFromListNameByQueryCompletedEventArgs1 : System.ComponentModel.AsyncCompletedEventArgs
    {

        private object[] results;

        internal GetListItemsFromListNameByQueryCompletedEventArgs1(object[] results, System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public K2SPListItem[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((K2SPListItem[])(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetListItemsFromListNameByQueryWithFilterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {

        private object[] results;

        internal GetListItemsFromListNameByQueryWithFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public K2SPListItem[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((K2SPListItem[])(this.results[0]));
            }
        }
    }
}
