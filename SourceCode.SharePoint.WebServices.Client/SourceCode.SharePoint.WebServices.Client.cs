using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace SourceCode.SharePoint.WebServices {

[System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="K2SPDocumentLibrariesSoap", Namespace="SourceCode.SharePoint.WebServices")]
public class K2SPDocumentLibraries : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private K2SPSoapHeader k2SPSoapHeaderValueField;
    
    private System.Threading.SendOrPostCallback GetSettingsOperationCompleted;
    
    private System.Threading.SendOrPostCallback SetContentTypesEnabledOperationCompleted;
    
    private System.Threading.SendOrPostCallback SetBrowserEnabledDocumentsOperationCompleted;
    
    private System.Threading.SendOrPostCallback AddContentTypeFromWebOperationCompleted;
    
    private System.Threading.SendOrPostCallback AddContentTypeFromSiteOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetDocumentLibraryDetailsOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetDocumentLibraryOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetDocumentLibrariesOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetDocumentLibraries2OperationCompleted;
    
    private System.Threading.SendOrPostCallback GetDocumentLibrariesExcludeTemplateTypesOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetFoldersOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetFolderPropertyOperationCompleted;
    
    private System.Threading.SendOrPostCallback DeleteFolderOperationCompleted;
    
    private System.Threading.SendOrPostCallback CreateFolderOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetFolderMetaDataOperationCompleted;
    
    private System.Threading.SendOrPostCallback SetDocumentSetMetaDataUsingInternalNamesOperationCompleted;
    
    private System.Threading.SendOrPostCallback CreateDocumentSetUseContentTypeNameOperationCompleted;
    
    private System.Threading.SendOrPostCallback CreateDocumentSetOperationCompleted;
    
    private System.Threading.SendOrPostCallback CreateDocumentSetUsingK2SPFieldsOperationCompleted;
    
    private System.Threading.SendOrPostCallback FolderExistOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetDocTemplatesOperationCompleted;
    
    private System.Threading.SendOrPostCallback AddFormTemplateToFormLibraryOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetFormLibraryUrlOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetFormLibraryTemplateFileUrlOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetFormLibraryTemplateFileUrl2OperationCompleted;
    
    private System.Threading.SendOrPostCallback AddIPFormTemplatesLibraryOperationCompleted;
    
    private System.Threading.SendOrPostCallback DoesUserHavePermissionsOperationCompleted;
    
    public K2SPDocumentLibraries() {
    }
    
    public K2SPSoapHeader K2SPSoapHeaderValue {
        get {
            return this.k2SPSoapHeaderValueField;
        }
        set {
            this.k2SPSoapHeaderValueField = value;
        }
    }
    
    public event GetSettingsCompletedEventHandler GetSettingsCompleted;
    
    public event SetContentTypesEnabledCompletedEventHandler SetContentTypesEnabledCompleted;
    
    public event SetBrowserEnabledDocumentsCompletedEventHandler SetBrowserEnabledDocumentsCompleted;
    
    public event AddContentTypeFromWebCompletedEventHandler AddContentTypeFromWebCompleted;
    
    public event AddContentTypeFromSiteCompletedEventHandler AddContentTypeFromSiteCompleted;
    
    public event GetDocumentLibraryDetailsCompletedEventHandler GetDocumentLibraryDetailsCompleted;
    
    public event GetDocumentLibraryCompletedEventHandler GetDocumentLibraryCompleted;
    
    public event GetDocumentLibrariesCompletedEventHandler GetDocumentLibrariesCompleted;
    
    public event GetDocumentLibraries2CompletedEventHandler GetDocumentLibraries2Completed;
    
    public event GetDocumentLibrariesExcludeTemplateTypesCompletedEventHandler GetDocumentLibrariesExcludeTemplateTypesCompleted;
    
    public event GetFoldersCompletedEventHandler GetFoldersCompleted;
    
    public event GetFolderPropertyCompletedEventHandler GetFolderPropertyCompleted;
    
    public event DeleteFolderCompletedEventHandler DeleteFolderCompleted;
    
    public event CreateFolderCompletedEventHandler CreateFolderCompleted;
    
    public event GetFolderMetaDataCompletedEventHandler GetFolderMetaDataCompleted;
    
    public event SetDocumentSetMetaDataUsingInternalNamesCompletedEventHandler SetDocumentSetMetaDataUsingInternalNamesCompleted;
    
    public event CreateDocumentSetUseContentTypeNameCompletedEventHandler CreateDocumentSetUseContentTypeNameCompleted;
    
    public event CreateDocumentSetCompletedEventHandler CreateDocumentSetCompleted;
    
    public event CreateDocumentSetUsingK2SPFieldsCompletedEventHandler CreateDocumentSetUsingK2SPFieldsCompleted;
    
    public event FolderExistCompletedEventHandler FolderExistCompleted;
    
    public event GetDocTemplatesCompletedEventHandler GetDocTemplatesCompleted;
    
    public event AddFormTemplateToFormLibraryCompletedEventHandler AddFormTemplateToFormLibraryCompleted;
    
    public event GetFormLibraryUrlCompletedEventHandler GetFormLibraryUrlCompleted;
    
    public event GetFormLibraryTemplateFileUrlCompletedEventHandler GetFormLibraryTemplateFileUrlCompleted;
    
    public event GetFormLibraryTemplateFileUrl2CompletedEventHandler GetFormLibraryTemplateFileUrl2Completed;
    
    public event AddIPFormTemplatesLibraryCompletedEventHandler AddIPFormTemplatesLibraryCompleted;
    
    public event DoesUserHavePermissionsCompletedEventHandler DoesUserHavePermissionsCompleted;
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSettings", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public K2SPDocumentLibrary GetSettings(string documentLibraryName) {
        object[] results = this.Invoke("GetSettings", new object[] {
                    documentLibraryName});
        return ((K2SPDocumentLibrary)(results[0]));
    }
    
    public System.IAsyncResult BeginGetSettings(string documentLibraryName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetSettings", new object[] {
                    documentLibraryName}, callback, asyncState);
    }
    
    public K2SPDocumentLibrary EndGetSettings(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((K2SPDocumentLibrary)(results[0]));
    }
    
    public void GetSettingsAsync(string documentLibraryName) {
        this.GetSettingsAsync(documentLibraryName, null);
    }
    
    public void GetSettingsAsync(string documentLibraryName, object userState) {
        if ((this.GetSettingsOperationCompleted == null)) {
            this.GetSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSettingsOperationCompleted);
        }
        this.InvokeAsync("GetSettings", new object[] {
                    documentLibraryName}, this.GetSettingsOperationCompleted, userState);
    }
    
    private void OnGetSettingsOperationCompleted(object arg) {
        if ((this.GetSettingsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetSettingsCompleted(this, new GetSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SetContentTypesEnabled", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SetContentTypesEnabled(string documentLibraryName, bool ContentTypesEnabled) {
        this.Invoke("SetContentTypesEnabled", new object[] {
                    documentLibraryName,
                    ContentTypesEnabled});
    }
    
    public System.IAsyncResult BeginSetContentTypesEnabled(string documentLibraryName, bool ContentTypesEnabled, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SetContentTypesEnabled", new object[] {
                    documentLibraryName,
                    ContentTypesEnabled}, callback, asyncState);
    }
    
    public void EndSetContentTypesEnabled(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void SetContentTypesEnabledAsync(string documentLibraryName, bool ContentTypesEnabled) {
        this.SetContentTypesEnabledAsync(documentLibraryName, ContentTypesEnabled, null);
    }
    
    public void SetContentTypesEnabledAsync(string documentLibraryName, bool ContentTypesEnabled, object userState) {
        if ((this.SetContentTypesEnabledOperationCompleted == null)) {
            this.SetContentTypesEnabledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetContentTypesEnabledOperationCompleted);
        }
        this.InvokeAsync("SetContentTypesEnabled", new object[] {
                    documentLibraryName,
                    ContentTypesEnabled}, this.SetContentTypesEnabledOperationCompleted, userState);
    }
    
    private void OnSetContentTypesEnabledOperationCompleted(object arg) {
        if ((this.SetContentTypesEnabledCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SetContentTypesEnabledCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SetBrowserEnabledDocuments", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SetBrowserEnabledDocuments(string documentLibraryName, ItemOpen itemOpen) {
        this.Invoke("SetBrowserEnabledDocuments", new object[] {
                    documentLibraryName,
                    itemOpen});
    }
    
    public System.IAsyncResult BeginSetBrowserEnabledDocuments(string documentLibraryName, ItemOpen itemOpen, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SetBrowserEnabledDocuments", new object[] {
                    documentLibraryName,
                    itemOpen}, callback, asyncState);
    }
    
    public void EndSetBrowserEnabledDocuments(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void SetBrowserEnabledDocumentsAsync(string documentLibraryName, ItemOpen itemOpen) {
        this.SetBrowserEnabledDocumentsAsync(documentLibraryName, itemOpen, null);
    }
    
    public void SetBrowserEnabledDocumentsAsync(string documentLibraryName, ItemOpen itemOpen, object userState) {
        if ((this.SetBrowserEnabledDocumentsOperationCompleted == null)) {
            this.SetBrowserEnabledDocumentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetBrowserEnabledDocumentsOperationCompleted);
        }
        this.InvokeAsync("SetBrowserEnabledDocuments", new object[] {
                    documentLibraryName,
                    itemOpen}, this.SetBrowserEnabledDocumentsOperationCompleted, userState);
    }
    
    private void OnSetBrowserEnabledDocumentsOperationCompleted(object arg) {
        if ((this.SetBrowserEnabledDocumentsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SetBrowserEnabledDocumentsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddContentTypeFromWeb", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void AddContentTypeFromWeb(string documentLibraryName, string contentTypeName) {
        this.Invoke("AddContentTypeFromWeb", new object[] {
                    documentLibraryName,
                    contentTypeName});
    }
    
    public System.IAsyncResult BeginAddContentTypeFromWeb(string documentLibraryName, string contentTypeName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("AddContentTypeFromWeb", new object[] {
                    documentLibraryName,
                    contentTypeName}, callback, asyncState);
    }
    
    public void EndAddContentTypeFromWeb(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void AddContentTypeFromWebAsync(string documentLibraryName, string contentTypeName) {
        this.AddContentTypeFromWebAsync(documentLibraryName, contentTypeName, null);
    }
    
    public void AddContentTypeFromWebAsync(string documentLibraryName, string contentTypeName, object userState) {
        if ((this.AddContentTypeFromWebOperationCompleted == null)) {
            this.AddContentTypeFromWebOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddContentTypeFromWebOperationCompleted);
        }
        this.InvokeAsync("AddContentTypeFromWeb", new object[] {
                    documentLibraryName,
                    contentTypeName}, this.AddContentTypeFromWebOperationCompleted, userState);
    }
    
    private void OnAddContentTypeFromWebOperationCompleted(object arg) {
        if ((this.AddContentTypeFromWebCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AddContentTypeFromWebCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddContentTypeFromSite", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void AddContentTypeFromSite(string documentLibraryName, string contentTypeName) {
        this.Invoke("AddContentTypeFromSite", new object[] {
                    documentLibraryName,
                    contentTypeName});
    }
    
    public System.IAsyncResult BeginAddContentTypeFromSite(string documentLibraryName, string contentTypeName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("AddContentTypeFromSite", new object[] {
                    documentLibraryName,
                    contentTypeName}, callback, asyncState);
    }
    
    public void EndAddContentTypeFromSite(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void AddContentTypeFromSiteAsync(string documentLibraryName, string contentTypeName) {
        this.AddContentTypeFromSiteAsync(documentLibraryName, contentTypeName, null);
    }
    
    public void AddContentTypeFromSiteAsync(string documentLibraryName, string contentTypeName, object userState) {
        if ((this.AddContentTypeFromSiteOperationCompleted == null)) {
            this.AddContentTypeFromSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddContentTypeFromSiteOperationCompleted);
        }
        this.InvokeAsync("AddContentTypeFromSite", new object[] {
                    documentLibraryName,
                    contentTypeName}, this.AddContentTypeFromSiteOperationCompleted, userState);
    }
    
    private void OnAddContentTypeFromSiteOperationCompleted(object arg) {
        if ((this.AddContentTypeFromSiteCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AddContentTypeFromSiteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetDocumentLibraryDetails", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public K2SPField[] GetDocumentLibraryDetails(string documentLibraryUrl, bool includeReadOnly) {
        object[] results = this.Invoke("GetDocumentLibraryDetails", new object[] {
                    documentLibraryUrl,
                    includeReadOnly});
        return ((K2SPField[])(results[0]));
    }
    
    public System.IAsyncResult BeginGetDocumentLibraryDetails(string documentLibraryUrl, bool includeReadOnly, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetDocumentLibraryDetails", new object[] {
                    documentLibraryUrl,
                    includeReadOnly}, callback, asyncState);
    }
    
    public K2SPField[] EndGetDocumentLibraryDetails(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((K2SPField[])(results[0]));
    }
    
    public void GetDocumentLibraryDetailsAsync(string documentLibraryUrl, bool includeReadOnly) {
        this.GetDocumentLibraryDetailsAsync(documentLibraryUrl, includeReadOnly, null);
    }
    
    public void GetDocumentLibraryDetailsAsync(string documentLibraryUrl, bool includeReadOnly, object userState) {
        if ((this.GetDocumentLibraryDetailsOperationCompleted == null)) {
            this.GetDocumentLibraryDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDocumentLibraryDetailsOperationCompleted);
        }
        this.InvokeAsync("GetDocumentLibraryDetails", new object[] {
                    documentLibraryUrl,
                    includeReadOnly}, this.GetDocumentLibraryDetailsOperationCompleted, userState);
    }
    
    private void OnGetDocumentLibraryDetailsOperationCompleted(object arg) {
        if ((this.GetDocumentLibraryDetailsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetDocumentLibraryDetailsCompleted(this, new GetDocumentLibraryDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetDocumentLibrary", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public K2SPDocumentLibrary GetDocumentLibrary(string documentLibraryUrl, bool includeObjects, bool includeCollections) {
        object[] results = this.Invoke("GetDocumentLibrary", new object[] {
                    documentLibraryUrl,
                    includeObjects,
                    includeCollections});
        return ((K2SPDocumentLibrary)(results[0]));
    }
    
    public System.IAsyncResult BeginGetDocumentLibrary(string documentLibraryUrl, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetDocumentLibrary", new object[] {
                    documentLibraryUrl,
                    includeObjects,
                    includeCollections}, callback, asyncState);
    }
    
    public K2SPDocumentLibrary EndGetDocumentLibrary(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((K2SPDocumentLibrary)(results[0]));
    }
    
    public void GetDocumentLibraryAsync(string documentLibraryUrl, bool includeObjects, bool includeCollections) {
        this.GetDocumentLibraryAsync(documentLibraryUrl, includeObjects, includeCollections, null);
    }
    
    public void GetDocumentLibraryAsync(string documentLibraryUrl, bool includeObjects, bool includeCollections, object userState) {
        if ((this.GetDocumentLibraryOperationCompleted == null)) {
            this.GetDocumentLibraryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDocumentLibraryOperationCompleted);
        }
        this.InvokeAsync("GetDocumentLibrary", new object[] {
                    documentLibraryUrl,
                    includeObjects,
                    includeCollections}, this.GetDocumentLibraryOperationCompleted, userState);
    }
    
    private void OnGetDocumentLibraryOperationCompleted(object arg) {
        if ((this.GetDocumentLibraryCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetDocumentLibraryCompleted(this, new GetDocumentLibraryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetDocumentLibraries", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public K2SPDocumentLibrary[] GetDocumentLibraries(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templates) {
        object[] results = this.Invoke("GetDocumentLibraries", new object[] {
                    includeHidden,
                    includeObjects,
                    includeCollections,
                    templates});
        return ((K2SPDocumentLibrary[])(results[0]));
    }
    
    public System.IAsyncResult BeginGetDocumentLibraries(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templates, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetDocumentLibraries", new object[] {
                    includeHidden,
                    includeObjects,
                    includeCollections,
                    templates}, callback, asyncState);
    }
    
    public K2SPDocumentLibrary[] EndGetDocumentLibraries(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((K2SPDocumentLibrary[])(results[0]));
    }
    
    public void GetDocumentLibrariesAsync(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templates) {
        this.GetDocumentLibrariesAsync(includeHidden, includeObjects, includeCollections, templates, null);
    }
    
    public void GetDocumentLibrariesAsync(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templates, object userState) {
        if ((this.GetDocumentLibrariesOperationCompleted == null)) {
            this.GetDocumentLibrariesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDocumentLibrariesOperationCompleted);
        }
        this.InvokeAsync("GetDocumentLibraries", new object[] {
                    includeHidden,
                    includeObjects,
                    includeCollections,
                    templates}, this.GetDocumentLibrariesOperationCompleted, userState);
    }
    
    private void OnGetDocumentLibrariesOperationCompleted(object arg) {
        if ((this.GetDocumentLibrariesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetDocumentLibrariesCompleted(this, new GetDocumentLibrariesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetDocumentLibraries2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public K2SPDocumentLibrary[] GetDocumentLibraries2(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templates) {
        object[] results = this.Invoke("GetDocumentLibraries2", new object[] {
                    includeHidden,
                    includeObjects,
                    includeCollections,
                    includeLongOperations,
                    templates});
        return ((K2SPDocumentLibrary[])(results[0]));
    }
    
    public System.IAsyncResult BeginGetDocumentLibraries2(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templates, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetDocumentLibraries2", new object[] {
                    includeHidden,
                    includeObjects,
                    includeCollections,
                    includeLongOperations,
                    templates}, callback, asyncState);
    }
    
    public K2SPDocumentLibrary[] EndGetDocumentLibraries2(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((K2SPDocumentLibrary[])(results[0]));
    }
    
    public void GetDocumentLibraries2Async(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templates) {
        this.GetDocumentLibraries2Async(includeHidden, includeObjects, includeCollections, includeLongOperations, templates, null);
    }
    
    public void GetDocumentLibraries2Async(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templates, object userState) {
        if ((this.GetDocumentLibraries2OperationCompleted == null)) {
            this.GetDocumentLibraries2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDocumentLibraries2OperationCompleted);
        }
        this.InvokeAsync("GetDocumentLibraries2", new object[] {
                    includeHidden,
                    includeObjects,
                    includeCollections,
                    includeLongOperations,
                    templates}, this.GetDocumentLibraries2OperationCompleted, userState);
    }
    
    private void OnGetDocumentLibraries2OperationCompleted(object arg) {
        if ((this.GetDocumentLibraries2Completed != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetDocumentLibraries2Completed(this, new GetDocumentLibraries2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetDocumentLibrariesExcludeTemplateTypes", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public K2SPDocumentLibrary[] GetDocumentLibrariesExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templates) {
        object[] results = this.Invoke("GetDocumentLibrariesExcludeTemplateTypes", new object[] {
                    includeHidden,
                    includeObjects,
                    includeCollections,
                    templates});
        return ((K2SPDocumentLibrary[])(results[0]));
    }
    
    public System.IAsyncResult BeginGetDocumentLibrariesExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templates, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetDocumentLibrariesExcludeTemplateTypes", new object[] {
                    includeHidden,
                    includeObjects,
                    includeCollections,
                    templates}, callback, asyncState);
    }
    
    public K2SPDocumentLibrary[] EndGetDocumentLibrariesExcludeTemplateTypes(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((K2SPDocumentLibrary[])(results[0]));
    }
    
    public void GetDocumentLibrariesExcludeTemplateTypesAsync(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templates) {
        this.GetDocumentLibrariesExcludeTemplateTypesAsync(includeHidden, includeObjects, includeCollections, templates, null);
    }
    
    public void GetDocumentLibrariesExcludeTemplateTypesAsync(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templates, object userState) {
        if ((this.GetDocumentLibrariesExcludeTemplateTypesOperationCompleted == null)) {
            this.GetDocumentLibrariesExcludeTemplateTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDocumentLibrariesExcludeTemplateTypesOperationCompleted);
        }
        this.InvokeAsync("GetDocumentLibrariesExcludeTemplateTypes", new object[] {
                    includeHidden,
                    includeObjects,
                    includeCollections,
                    templates}, this.GetDocumentLibrariesExcludeTemplateTypesOperationCompleted, userState);
    }
    
    private void OnGetDocumentLibrariesExcludeTemplateTypesOperationCompleted(object arg) {
        if ((this.GetDocumentLibrariesExcludeTemplateTypesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetDocumentLibrariesExcludeTemplateTypesCompleted(this, new GetDocumentLibrariesExcludeTemplateTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetFolders", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public K2SPFolder[] GetFolders(string folderUrl) {
        object[] results = this.Invoke("GetFolders", new object[] {
                    folderUrl});
        return ((K2SPFolder[])(results[0]));
    }
    
    public System.IAsyncResult BeginGetFolders(string folderUrl, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetFolders", new object[] {
                    folderUrl}, callback, asyncState);
    }
    
    public K2SPFolder[] EndGetFolders(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((K2SPFolder[])(results[0]));
    }
    
    public void GetFoldersAsync(string folderUrl) {
        this.GetFoldersAsync(folderUrl, null);
    }
    
    public void GetFoldersAsync(string folderUrl, object userState) {
        if ((this.GetFoldersOperationCompleted == null)) {
            this.GetFoldersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFoldersOperationCompleted);
        }
        this.InvokeAsync("GetFolders", new object[] {
                    folderUrl}, this.GetFoldersOperationCompleted, userState);
    }
    
    private void OnGetFoldersOperationCompleted(object arg) {
        if ((this.GetFoldersCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetFoldersCompleted(this, new GetFoldersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetFolderProperty", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string GetFolderProperty(string folderUrl, string propertyName) {
        object[] results = this.Invoke("GetFolderProperty", new object[] {
                    folderUrl,
                    propertyName});
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginGetFolderProperty(string folderUrl, string propertyName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetFolderProperty", new object[] {
                    folderUrl,
                    propertyName}, callback, asyncState);
    }
    
    public string EndGetFolderProperty(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void GetFolderPropertyAsync(string folderUrl, string propertyName) {
        this.GetFolderPropertyAsync(folderUrl, propertyName, null);
    }
    
    public void GetFolderPropertyAsync(string folderUrl, string propertyName, object userState) {
        if ((this.GetFolderPropertyOperationCompleted == null)) {
            this.GetFolderPropertyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderPropertyOperationCompleted);
        }
        this.InvokeAsync("GetFolderProperty", new object[] {
                    folderUrl,
                    propertyName}, this.GetFolderPropertyOperationCompleted, userState);
    }
    
    private void OnGetFolderPropertyOperationCompleted(object arg) {
        if ((this.GetFolderPropertyCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetFolderPropertyCompleted(this, new GetFolderPropertyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteFolder", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DeleteFolder(string folderUrl) {
        this.Invoke("DeleteFolder", new object[] {
                    folderUrl});
    }
    
    public System.IAsyncResult BeginDeleteFolder(string folderUrl, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("DeleteFolder", new object[] {
                    folderUrl}, callback, asyncState);
    }
    
    public void EndDeleteFolder(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void DeleteFolderAsync(string folderUrl) {
        this.DeleteFolderAsync(folderUrl, null);
    }
    
    public void DeleteFolderAsync(string folderUrl, object userState) {
        if ((this.DeleteFolderOperationCompleted == null)) {
            this.DeleteFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFolderOperationCompleted);
        }
        this.InvokeAsync("DeleteFolder", new object[] {
                    folderUrl}, this.DeleteFolderOperationCompleted, userState);
    }
    
    private void OnDeleteFolderOperationCompleted(object arg) {
        if ((this.DeleteFolderCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.DeleteFolderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateFolder", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void CreateFolder(string documentLibraryName, string folderUrl) {
        this.Invoke("CreateFolder", new object[] {
                    documentLibraryName,
                    folderUrl});
    }
    
    public System.IAsyncResult BeginCreateFolder(string documentLibraryName, string folderUrl, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CreateFolder", new object[] {
                    documentLibraryName,
                    folderUrl}, callback, asyncState);
    }
    
    public void EndCreateFolder(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void CreateFolderAsync(string documentLibraryName, string folderUrl) {
        this.CreateFolderAsync(documentLibraryName, folderUrl, null);
    }
    
    public void CreateFolderAsync(string documentLibraryName, string folderUrl, object userState) {
        if ((this.CreateFolderOperationCompleted == null)) {
            this.CreateFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateFolderOperationCompleted);
        }
        this.InvokeAsync("CreateFolder", new object[] {
                    documentLibraryName,
                    folderUrl}, this.CreateFolderOperationCompleted, userState);
    }
    
    private void OnCreateFolderOperationCompleted(object arg) {
        if ((this.CreateFolderCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CreateFolderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetFolderMetaData", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public K2SPField[] GetFolderMetaData(string listNameOrTitle, string folderURL, bool includeReadOnly) {
        object[] results = this.Invoke("GetFolderMetaData", new object[] {
                    listNameOrTitle,
                    folderURL,
                    includeReadOnly});
        return ((K2SPField[])(results[0]));
    }
    
    public System.IAsyncResult BeginGetFolderMetaData(string listNameOrTitle, string folderURL, bool includeReadOnly, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetFolderMetaData", new object[] {
                    listNameOrTitle,
                    folderURL,
                    includeReadOnly}, callback, asyncState);
    }
    
    public K2SPField[] EndGetFolderMetaData(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((K2SPField[])(results[0]));
    }
    
    public void GetFolderMetaDataAsync(string listNameOrTitle, string folderURL, bool includeReadOnly) {
        this.GetFolderMetaDataAsync(listNameOrTitle, folderURL, includeReadOnly, null);
    }
    
    public void GetFolderMetaDataAsync(string listNameOrTitle, string folderURL, bool includeReadOnly, object userState) {
        if ((this.GetFolderMetaDataOperationCompleted == null)) {
            this.GetFolderMetaDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderMetaDataOperationCompleted);
        }
        this.InvokeAsync("GetFolderMetaData", new object[] {
                    listNameOrTitle,
                    folderURL,
                    includeReadOnly}, this.GetFolderMetaDataOperationCompleted, userState);
    }
    
    private void OnGetFolderMetaDataOperationCompleted(object arg) {
        if ((this.GetFolderMetaDataCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetFolderMetaDataCompleted(this, new GetFolderMetaDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SetDocumentSetMetaDataUsingInternalNames", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SetDocumentSetMetaDataUsingInternalNames(string listNameOrTitle, string folderUrl, K2SPField[] metaData) {
        this.Invoke("SetDocumentSetMetaDataUsingInternalNames", new object[] {
                    listNameOrTitle,
                    folderUrl,
                    metaData});
    }
    
    public System.IAsyncResult BeginSetDocumentSetMetaDataUsingInternalNames(string listNameOrTitle, string folderUrl, K2SPField[] metaData, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SetDocumentSetMetaDataUsingInternalNames", new object[] {
                    listNameOrTitle,
                    folderUrl,
                    metaData}, callback, asyncState);
    }
    
    public void EndSetDocumentSetMetaDataUsingInternalNames(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void SetDocumentSetMetaDataUsingInternalNamesAsync(string listNameOrTitle, string folderUrl, K2SPField[] metaData) {
        this.SetDocumentSetMetaDataUsingInternalNamesAsync(listNameOrTitle, folderUrl, metaData, null);
    }
    
    public void SetDocumentSetMetaDataUsingInternalNamesAsync(string listNameOrTitle, string folderUrl, K2SPField[] metaData, object userState) {
        if ((this.SetDocumentSetMetaDataUsingInternalNamesOperationCompleted == null)) {
            this.SetDocumentSetMetaDataUsingInternalNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetDocumentSetMetaDataUsingInternalNamesOperationCompleted);
        }
        this.InvokeAsync("SetDocumentSetMetaDataUsingInternalNames", new object[] {
                    listNameOrTitle,
                    folderUrl,
                    metaData}, this.SetDocumentSetMetaDataUsingInternalNamesOperationCompleted, userState);
    }
    
    private void OnSetDocumentSetMetaDataUsingInternalNamesOperationCompleted(object arg) {
        if ((this.SetDocumentSetMetaDataUsingInternalNamesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SetDocumentSetMetaDataUsingInternalNamesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateDocumentSetUseContentTypeName", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void CreateDocumentSetUseContentTypeName(string documentLibraryName, string folderUrl, string documentSetContentTypeId, string documentSetContentTypeName, string documentSetName, string description, string metadataXml) {
        this.Invoke("CreateDocumentSetUseContentTypeName", new object[] {
                    documentLibraryName,
                    folderUrl,
                    documentSetContentTypeId,
                    documentSetContentTypeName,
                    documentSetName,
                    description,
                    metadataXml});
    }
    
    public System.IAsyncResult BeginCreateDocumentSetUseContentTypeName(string documentLibraryName, string folderUrl, string documentSetContentTypeId, string documentSetContentTypeName, string documentSetName, string description, string metadataXml, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CreateDocumentSetUseContentTypeName", new object[] {
                    documentLibraryName,
                    folderUrl,
                    documentSetContentTypeId,
                    documentSetContentTypeName,
                    documentSetName,
                    description,
                    metadataXml}, callback, asyncState);
    }
    
    public void EndCreateDocumentSetUseContentTypeName(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void CreateDocumentSetUseContentTypeNameAsync(string documentLibraryName, string folderUrl, string documentSetContentTypeId, string documentSetContentTypeName, string documentSetName, string description, string metadataXml) {
        this.CreateDocumentSetUseContentTypeNameAsync(documentLibraryName, folderUrl, documentSetContentTypeId, documentSetContentTypeName, documentSetName, description, metadataXml, null);
    }
    
    public void CreateDocumentSetUseContentTypeNameAsync(string documentLibraryName, string folderUrl, string documentSetContentTypeId, string documentSetContentTypeName, string documentSetName, string description, string metadataXml, object userState) {
        if ((this.CreateDocumentSetUseContentTypeNameOperationCompleted == null)) {
            this.CreateDocumentSetUseContentTypeNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDocumentSetUseContentTypeNameOperationCompleted);
        }
        this.InvokeAsync("CreateDocumentSetUseContentTypeName", new object[] {
                    documentLibraryName,
                    folderUrl,
                    documentSetContentTypeId,
                    documentSetContentTypeName,
                    documentSetName,
                    description,
                    metadataXml}, this.CreateDocumentSetUseContentTypeNameOperationCompleted, userState);
    }
    
    private void OnCreateDocumentSetUseContentTypeNameOperationCompleted(object arg) {
        if ((this.CreateDocumentSetUseContentTypeNameCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CreateDocumentSetUseContentTypeNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateDocumentSet", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void CreateDocumentSet(string documentLibraryName, string folderUrl, string documentSetContentTypeId, string documentSetName, string description, string metadataXml) {
        this.Invoke("CreateDocumentSet", new object[] {
                    documentLibraryName,
                    folderUrl,
                    documentSetContentTypeId,
                    documentSetName,
                    description,
                    metadataXml});
    }
    
    public System.IAsyncResult BeginCreateDocumentSet(string documentLibraryName, string folderUrl, string documentSetContentTypeId, string documentSetName, string description, string metadataXml, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CreateDocumentSet", new object[] {
                    documentLibraryName,
                    folderUrl,
                    documentSetContentTypeId,
                    documentSetName,
                    description,
                    metadataXml}, callback, asyncState);
    }
    
    public void EndCreateDocumentSet(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void CreateDocumentSetAsync(string documentLibraryName, string folderUrl, string documentSetContentTypeId, string documentSetName, string description, string metadataXml) {
        this.CreateDocumentSetAsync(documentLibraryName, folderUrl, documentSetContentTypeId, documentSetName, description, metadataXml, null);
    }
    
    public void CreateDocumentSetAsync(string documentLibraryName, string folderUrl, string documentSetContentTypeId, string documentSetName, string description, string metadataXml, object userState) {
        if ((this.CreateDocumentSetOperationCompleted == null)) {
            this.CreateDocumentSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDocumentSetOperationCompleted);
        }
        this.InvokeAsync("CreateDocumentSet", new object[] {
                    documentLibraryName,
                    folderUrl,
                    documentSetContentTypeId,
                    documentSetName,
                    description,
                    metadataXml}, this.CreateDocumentSetOperationCompleted, userState);
    }
    
    private void OnCreateDocumentSetOperationCompleted(object arg) {
        if ((this.CreateDocumentSetCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CreateDocumentSetCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateDocumentSetUsingK2SPFields", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void CreateDocumentSetUsingK2SPFields(string documentLibraryName, string folderUrl, string documentSetContentTypeId, string documentSetName, K2SPField[] metadataFields) {
        this.Invoke("CreateDocumentSetUsingK2SPFields", new object[] {
                    documentLibraryName,
                    folderUrl,
                    documentSetContentTypeId,
                    documentSetName,
                    metadataFields});
    }
    
    public System.IAsyncResult BeginCreateDocumentSetUsingK2SPFields(string documentLibraryName, string folderUrl, string documentSetContentTypeId, string documentSetName, K2SPField[] metadataFields, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CreateDocumentSetUsingK2SPFields", new object[] {
                    documentLibraryName,
                    folderUrl,
                    documentSetContentTypeId,
                    documentSetName,
                    metadataFields}, callback, asyncState);
    }
    
    public void EndCreateDocumentSetUsingK2SPFields(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void CreateDocumentSetUsingK2SPFieldsAsync(string documentLibraryName, string folderUrl, string documentSetContentTypeId, string documentSetName, K2SPField[] metadataFields) {
        this.CreateDocumentSetUsingK2SPFieldsAsync(documentLibraryName, folderUrl, documentSetContentTypeId, documentSetName, metadataFields, null);
    }
    
    public void CreateDocumentSetUsingK2SPFieldsAsync(string documentLibraryName, string folderUrl, string documentSetContentTypeId, string documentSetName, K2SPField[] metadataFields, object userState) {
        if ((this.CreateDocumentSetUsingK2SPFieldsOperationCompleted == null)) {
            this.CreateDocumentSetUsingK2SPFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDocumentSetUsingK2SPFieldsOperationCompleted);
        }
        this.InvokeAsync("CreateDocumentSetUsingK2SPFields", new object[] {
                    documentLibraryName,
                    folderUrl,
                    documentSetContentTypeId,
                    documentSetName,
                    metadataFields}, this.CreateDocumentSetUsingK2SPFieldsOperationCompleted, userState);
    }
    
    private void OnCreateDocumentSetUsingK2SPFieldsOperationCompleted(object arg) {
        if ((this.CreateDocumentSetUsingK2SPFieldsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CreateDocumentSetUsingK2SPFieldsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/FolderExist", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public bool FolderExist(string folderUrl) {
        object[] results = this.Invoke("FolderExist", new object[] {
                    folderUrl});
        return ((bool)(results[0]));
    }
    
    public System.IAsyncResult BeginFolderExist(string folderUrl, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("FolderExist", new object[] {
                    folderUrl}, callback, asyncState);
    }
    
    public bool EndFolderExist(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((bool)(results[0]));
    }
    
    public void FolderExistAsync(string folderUrl) {
        this.FolderExistAsync(folderUrl, null);
    }
    
    public void FolderExistAsync(string folderUrl, object userState) {
        if ((this.FolderExistOperationCompleted == null)) {
            this.FolderExistOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFolderExistOperationCompleted);
        }
        this.InvokeAsync("FolderExist", new object[] {
                    folderUrl}, this.FolderExistOperationCompleted, userState);
    }
    
    private void OnFolderExistOperationCompleted(object arg) {
        if ((this.FolderExistCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.FolderExistCompleted(this, new FolderExistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetDocTemplates", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public K2SPDocTemplate[] GetDocTemplates() {
        object[] results = this.Invoke("GetDocTemplates", new object[0]);
        return ((K2SPDocTemplate[])(results[0]));
    }
    
    public System.IAsyncResult BeginGetDocTemplates(System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetDocTemplates", new object[0], callback, asyncState);
    }
    
    public K2SPDocTemplate[] EndGetDocTemplates(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((K2SPDocTemplate[])(results[0]));
    }
    
    public void GetDocTemplatesAsync() {
        this.GetDocTemplatesAsync(null);
    }
    
    public void GetDocTemplatesAsync(object userState) {
        if ((this.GetDocTemplatesOperationCompleted == null)) {
            this.GetDocTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDocTemplatesOperationCompleted);
        }
        this.InvokeAsync("GetDocTemplates", new object[0], this.GetDocTemplatesOperationCompleted, userState);
    }
    
    private void OnGetDocTemplatesOperationCompleted(object arg) {
        if ((this.GetDocTemplatesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetDocTemplatesCompleted(this, new GetDocTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddFormTemplateToFormLibrary", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void AddFormTemplateToFormLibrary(string formLibraryTitle, string contentTypeName, string formTemplateFileURL, bool openInWeb, bool setLibrarySettings) {
        this.Invoke("AddFormTemplateToFormLibrary", new object[] {
                    formLibraryTitle,
                    contentTypeName,
                    formTemplateFileURL,
                    openInWeb,
                    setLibrarySettings});
    }
    
    public System.IAsyncResult BeginAddFormTemplateToFormLibrary(string formLibraryTitle, string contentTypeName, string formTemplateFileURL, bool openInWeb, bool setLibrarySettings, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("AddFormTemplateToFormLibrary", new object[] {
                    formLibraryTitle,
                    contentTypeName,
                    formTemplateFileURL,
                    openInWeb,
                    setLibrarySettings}, callback, asyncState);
    }
    
    public void EndAddFormTemplateToFormLibrary(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void AddFormTemplateToFormLibraryAsync(string formLibraryTitle, string contentTypeName, string formTemplateFileURL, bool openInWeb, bool setLibrarySettings) {
        this.AddFormTemplateToFormLibraryAsync(formLibraryTitle, contentTypeName, formTemplateFileURL, openInWeb, setLibrarySettings, null);
    }
    
    public void AddFormTemplateToFormLibraryAsync(string formLibraryTitle, string contentTypeName, string formTemplateFileURL, bool openInWeb, bool setLibrarySettings, object userState) {
        if ((this.AddFormTemplateToFormLibraryOperationCompleted == null)) {
            this.AddFormTemplateToFormLibraryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddFormTemplateToFormLibraryOperationCompleted);
        }
        this.InvokeAsync("AddFormTemplateToFormLibrary", new object[] {
                    formLibraryTitle,
                    contentTypeName,
                    formTemplateFileURL,
                    openInWeb,
                    setLibrarySettings}, this.AddFormTemplateToFormLibraryOperationCompleted, userState);
    }
    
    private void OnAddFormTemplateToFormLibraryOperationCompleted(object arg) {
        if ((this.AddFormTemplateToFormLibraryCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AddFormTemplateToFormLibraryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetFormLibraryUrl", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string GetFormLibraryUrl(string title) {
        object[] results = this.Invoke("GetFormLibraryUrl", new object[] {
                    title});
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginGetFormLibraryUrl(string title, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetFormLibraryUrl", new object[] {
                    title}, callback, asyncState);
    }
    
    public string EndGetFormLibraryUrl(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void GetFormLibraryUrlAsync(string title) {
        this.GetFormLibraryUrlAsync(title, null);
    }
    
    public void GetFormLibraryUrlAsync(string title, object userState) {
        if ((this.GetFormLibraryUrlOperationCompleted == null)) {
            this.GetFormLibraryUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormLibraryUrlOperationCompleted);
        }
        this.InvokeAsync("GetFormLibraryUrl", new object[] {
                    title}, this.GetFormLibraryUrlOperationCompleted, userState);
    }
    
    private void OnGetFormLibraryUrlOperationCompleted(object arg) {
        if ((this.GetFormLibraryUrlCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetFormLibraryUrlCompleted(this, new GetFormLibraryUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetFormLibraryTemplateFileUrl", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string GetFormLibraryTemplateFileUrl(string formLibraryTitle, string contentTypeName) {
        object[] results = this.Invoke("GetFormLibraryTemplateFileUrl", new object[] {
                    formLibraryTitle,
                    contentTypeName});
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginGetFormLibraryTemplateFileUrl(string formLibraryTitle, string contentTypeName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetFormLibraryTemplateFileUrl", new object[] {
                    formLibraryTitle,
                    contentTypeName}, callback, asyncState);
    }
    
    public string EndGetFormLibraryTemplateFileUrl(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void GetFormLibraryTemplateFileUrlAsync(string formLibraryTitle, string contentTypeName) {
        this.GetFormLibraryTemplateFileUrlAsync(formLibraryTitle, contentTypeName, null);
    }
    
    public void GetFormLibraryTemplateFileUrlAsync(string formLibraryTitle, string contentTypeName, object userState) {
        if ((this.GetFormLibraryTemplateFileUrlOperationCompleted == null)) {
            this.GetFormLibraryTemplateFileUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormLibraryTemplateFileUrlOperationCompleted);
        }
        this.InvokeAsync("GetFormLibraryTemplateFileUrl", new object[] {
                    formLibraryTitle,
                    contentTypeName}, this.GetFormLibraryTemplateFileUrlOperationCompleted, userState);
    }
    
    private void OnGetFormLibraryTemplateFileUrlOperationCompleted(object arg) {
        if ((this.GetFormLibraryTemplateFileUrlCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetFormLibraryTemplateFileUrlCompleted(this, new GetFormLibraryTemplateFileUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetFormLibraryTemplateFileUrl2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string GetFormLibraryTemplateFileUrl2(string formLibraryTitle, string contentTypeName, string contentTypeID) {
        object[] results = this.Invoke("GetFormLibraryTemplateFileUrl2", new object[] {
                    formLibraryTitle,
                    contentTypeName,
                    contentTypeID});
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginGetFormLibraryTemplateFileUrl2(string formLibraryTitle, string contentTypeName, string contentTypeID, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetFormLibraryTemplateFileUrl2", new object[] {
                    formLibraryTitle,
                    contentTypeName,
                    contentTypeID}, callback, asyncState);
    }
    
    public string EndGetFormLibraryTemplateFileUrl2(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void GetFormLibraryTemplateFileUrl2Async(string formLibraryTitle, string contentTypeName, string contentTypeID) {
        this.GetFormLibraryTemplateFileUrl2Async(formLibraryTitle, contentTypeName, contentTypeID, null);
    }
    
    public void GetFormLibraryTemplateFileUrl2Async(string formLibraryTitle, string contentTypeName, string contentTypeID, object userState) {
        if ((this.GetFormLibraryTemplateFileUrl2OperationCompleted == null)) {
            this.GetFormLibraryTemplateFileUrl2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormLibraryTemplateFileUrl2OperationCompleted);
        }
        this.InvokeAsync("GetFormLibraryTemplateFileUrl2", new object[] {
                    formLibraryTitle,
                    contentTypeName,
                    contentTypeID}, this.GetFormLibraryTemplateFileUrl2OperationCompleted, userState);
    }
    
    private void OnGetFormLibraryTemplateFileUrl2OperationCompleted(object arg) {
        if ((this.GetFormLibraryTemplateFileUrl2Completed != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetFormLibraryTemplateFileUrl2Completed(this, new GetFormLibraryTemplateFileUrl2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddIPFormTemplatesLibrary", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string AddIPFormTemplatesLibrary(string title, string description) {
        object[] results = this.Invoke("AddIPFormTemplatesLibrary", new object[] {
                    title,
                    description});
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginAddIPFormTemplatesLibrary(string title, string description, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("AddIPFormTemplatesLibrary", new object[] {
                    title,
                    description}, callback, asyncState);
    }
    
    public string EndAddIPFormTemplatesLibrary(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void AddIPFormTemplatesLibraryAsync(string title, string description) {
        this.AddIPFormTemplatesLibraryAsync(title, description, null);
    }
    
    public void AddIPFormTemplatesLibraryAsync(string title, string description, object userState) {
        if ((this.AddIPFormTemplatesLibraryOperationCompleted == null)) {
            this.AddIPFormTemplatesLibraryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddIPFormTemplatesLibraryOperationCompleted);
        }
        this.InvokeAsync("AddIPFormTemplatesLibrary", new object[] {
                    title,
                    description}, this.AddIPFormTemplatesLibraryOperationCompleted, userState);
    }
    
    private void OnAddIPFormTemplatesLibraryOperationCompleted(object arg) {
        if ((this.AddIPFormTemplatesLibraryCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AddIPFormTemplatesLibraryCompleted(this, new AddIPFormTemplatesLibraryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DoesUserHavePermissions", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public bool DoesUserHavePermissions(string title, SPBasePermissions permissions) {
        object[] results = this.Invoke("DoesUserHavePermissions", new object[] {
                    title,
                    permissions});
        return ((bool)(results[0]));
    }
    
    public System.IAsyncResult BeginDoesUserHavePermissions(string title, SPBasePermissions permissions, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("DoesUserHavePermissions", new object[] {
                    title,
                    permissions}, callback, asyncState);
    }
    
    public bool EndDoesUserHavePermissions(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((bool)(results[0]));
    }
    
    public void DoesUserHavePermissionsAsync(string title, SPBasePermissions permissions) {
        this.DoesUserHavePermissionsAsync(title, permissions, null);
    }
    
    public void DoesUserHavePermissionsAsync(string title, SPBasePermissions permissions, object userState) {
        if ((this.DoesUserHavePermissionsOperationCompleted == null)) {
            this.DoesUserHavePermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoesUserHavePermissionsOperationCompleted);
        }
        this.InvokeAsync("DoesUserHavePermissions", new object[] {
                    title,
                    permissions}, this.DoesUserHavePermissionsOperationCompleted, userState);
    }
    
    private void OnDoesUserHavePermissionsOperationCompleted(object arg) {
        if ((this.DoesUserHavePermissionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.DoesUserHavePermissionsCompleted(this, new DoesUserHavePermissionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    new public void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
    
    protected override System.Net.WebRequest GetWebRequest(System.Uri uri)
    {
        System.Net.WebRequest webRequest = null;
        webRequest = base.GetWebRequest(uri);
        webRequest.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");
        return webRequest;
    }
}

}
