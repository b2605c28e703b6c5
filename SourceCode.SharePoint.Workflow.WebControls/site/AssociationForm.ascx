<%@ Control Language="C#" Inherits="SourceCode.SharePoint.Workflow.WebControls.K2AssociationWebUserControl" %>
<%@ Register TagPrefix="wf" Namespace="SourceCode.SharePoint.Workflow.WebControls" Assembly="SourceCode.SharePoint.Workflow.WebControls" %>
<wf:K2AssociationPanel ID="K2AssociationPanel" runat="server" />
<asp:Label ID="lblError" runat="server" />
<p>Workflow: <asp:TextBox ID="txtWorkflowName" runat="server" ReadOnly="true" /></p>
<div ID="divSolriVos" runat="server" />
<p>Comments: <asp:TextBox ID="txtComments" runat="server" TextMode="MultiLine" /></p>
<button type="submit" name="OkButton" value="ok">OK</button>
