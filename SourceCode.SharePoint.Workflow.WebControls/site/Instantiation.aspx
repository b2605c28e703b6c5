<%@ Page Language="C#" Inherits="SourceCode.SharePoint.Workflow.WebControls.K2InstantiationWebPage" ValidateRequest="false" %>
<%@ Register TagPrefix="wf" TagName="InstantiationForm" Src="InstantiationForm.ascx" %>
<html><body><form runat="server"><wf:InstantiationForm ID="K2UserControl1" runat="server" /></form></body></html>
