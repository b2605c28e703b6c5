<%@ Page Language="C#" Inherits="SourceCode.SharePoint.Workflow.WebControls.K2TaskCommentsHistoryWebPage" ValidateRequest="false" %>
<html><body><div ID="div1" runat="server" /><asp:Label ID="lblErrorDisplay" runat="server" /></body></html>
