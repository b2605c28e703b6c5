<%@ Page Language="C#" Inherits="SourceCode.SharePoint.Workflow.WebControls.K2TaskWebPage" %>
<%@ Register TagPrefix="wf" TagName="TaskForm" Src="TaskForm.ascx" %>
<html><body><form runat="server"><wf:TaskForm ID="K2UserControl1" runat="server" /></form></body></html>
