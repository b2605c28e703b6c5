<%@ Page Language="C#" Inherits="SourceCode.SharePoint.Workflow.WebControls.K2AssociationWebPage" ValidateRequest="false" %>
<%@ Register TagPrefix="wf" TagName="AssociationForm" Src="AssociationForm.ascx" %>
<html><body><form runat="server"><wf:AssociationForm ID="K2UserControl1" runat="server" /></form></body></html>
