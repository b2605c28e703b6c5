<%@ Control Language="C#" Inherits="SourceCode.SharePoint.Workflow.WebControls.K2InstantiationWebUserControl" %>
<%@ Register TagPrefix="wf" Namespace="SourceCode.SharePoint.Workflow.WebControls" Assembly="SourceCode.SharePoint.Workflow.WebControls" %>
<wf:K2InstantiationPanel ID="_k2InstantiationPanel" runat="server" />
<asp:Label ID="lblError" runat="server" />
<p>Workflow: <asp:TextBox ID="txtProcessName" runat="server" ReadOnly="true" /></p>
<div ID="divSolriVos" runat="server" />
<p>Comments: <asp:TextBox ID="txtComments" runat="server" TextMode="MultiLine" /></p>
<button type="submit" name="StartButton" value="Start">Start</button>
