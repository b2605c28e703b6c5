<%@ Control Language="C#" %>
<%@ Register TagPrefix="wf" Namespace="SourceCode.SharePoint.Workflow.WebControls" Assembly="SourceCode.SharePoint.Workflow.WebControls" %>
<script runat="server">
    // The task page leaves its load to its form: the panel loads the task and actions it with the Action given.
    void Page_Load(object sender, EventArgs e)
    {
        try
        {
            TaskPanel.OnLoad();
            if (!string.IsNullOrEmpty(Request.Params["Action"]))
                TaskPanel.ActionWorkListItem(Request.Params["Action"], true);
        }
        catch (Exception ex)
        {
            lblError.Text = ex.ToString();
        }
    }
</script>
<wf:K2TaskPanel ID="TaskPanel" runat="server" />
<asp:Label ID="lblError" runat="server" />
