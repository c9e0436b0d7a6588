<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.MyWorkDay.mwdAppointments" %>
<script runat="server">
// The questions completeAppt (portal.js) asks of a group or recurring appointment, from the string table.
protected override void OnPreRender(EventArgs e)
{
    base.OnPreRender(e);
    ClientScript.RegisterClientScriptBlock(typeof(JSStringBuilder), "__JSSTRING_SCRIPT__", new JSStringBuilder(new string[,] {
        { "JSS_MsgApptAllUsers", "MSG_MWD_APPT_ALL_USERS" }, { "JSS_MsgApptAllOccurrences", "MSG_MWD_APPT_ALL_OCCURRENCES" } })
        .GetGeneratedString(Session["StringResourceManager"] as RenvaZa.StrResourceMgr, true));
}
</script>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
<link rel="stylesheet" type="text/css" href="../../styles/portal.css" />
<script type="text/javascript" src="../../javascript/portal.js"></script>
</head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="appToComplete" runat="server" />
    <input type="hidden" id="forAllUsers" runat="server" />
    <input type="hidden" id="forAllOccurences" runat="server" />
    <asp:Label id="Label1" runat="server" CssClass="mwd_title" />
    <asp:DataGrid id="apptsGrid" runat="server" AutoGenerateColumns="false" ShowHeader="false">
      <Columns>
        <asp:BoundColumn DataField="Icon" />
        <asp:BoundColumn DataField="Activity" />
        <asp:TemplateColumn><ItemTemplate><%# ((System.Data.DataRowView)Container.DataItem)[2] %></ItemTemplate></asp:TemplateColumn>
      </Columns>
    </asp:DataGrid>
  </form>
</body>
</html>
