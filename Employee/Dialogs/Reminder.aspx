<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Dialogs_Reminder" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title><script type="text/javascript" src="Scripts/dialogs.js"></script></head>
<body>
  <form id="formMain" runat="server">
    <input type="hidden" id="hdfCommand" runat="server" />
    <input type="hidden" id="hdfCurrentUserKey" runat="server" />
    <input type="hidden" id="hdfCurrentAlarmKey" runat="server" />
    <input type="hidden" id="hdfSelectedAlarmKeys" runat="server" />
    <asp:LinkButton id="lnkPostBack" runat="server" />
    <asp:Label id="lblHintMsg" runat="server" />
    <asp:Label id="lblAlarmDetailsTitle" runat="server" />
    <asp:GridView id="gdvAlarms" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        OnRowDataBound="gdvAlarms_RowDataBound" OnSelectedIndexChanged="gdvAlarms_SelectedIndexChanged" OnPageIndexChanging="gdvAlarms_PageIndexChanging">
      <Columns>
        <asp:TemplateField><ItemTemplate>
          <asp:CheckBox id="chkItemSelected" runat="server" AutoPostBack="true" OnCheckedChanged="chkItemSelected_CheckedChanged" />
          <asp:HiddenField id="hdfItemKey" runat="server" Value='<%# Eval("Key") %>' />
          <asp:HiddenField id="hdfItemConcerning" runat="server" Value='<%# Eval("Concerning") %>' />
          <asp:HiddenField id="hdfItemScheduledTime" runat="server" Value='<%# Eval("ScheduledTime") %>' />
          <asp:HiddenField id="hdfItemFinishTime" runat="server" Value='<%# Eval("FinishTime") %>' />
          <asp:HiddenField id="hdfItemTooltip" runat="server" Value='<%# Eval("AlarmTooltip") %>' />
        </ItemTemplate></asp:TemplateField>
        <asp:TemplateField><ItemTemplate><asp:Image id="imgItemType" runat="server" ImageUrl='<%# Eval("AlarmTypeImage") %>' AlternateText='<%# Eval("AlarmTypeName") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField><ItemTemplate><asp:LinkButton id="lnbItemText" runat="server" Text='<%# Eval("AlarmText") %>' OnClick="lnbItemText_Click" /></ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
    <asp:Label id="lblConcerningTitle" runat="server" />
    <asp:TextBox id="lblConcerningText" runat="server" />
    <asp:Label id="lblScheduledFromTitle" runat="server" />
    <asp:Label id="lblScheduledOnTitle" runat="server" />
    <asp:TextBox id="lblScheduledFromText" runat="server" />
    <asp:TextBox id="lblScheduledOnText" runat="server" />
    <asp:Label id="lblAlarmOptionsTitle" runat="server" />
    <asp:RadioButton id="rdoApplySelected" runat="server" GroupName="ApplyTo" AutoPostBack="true" OnCheckedChanged="rdoApplyAllSelected_CheckedChanged" />
    <asp:Label id="lblRdoApplySelected" runat="server" />
    <asp:RadioButton id="rdoApplyAll" runat="server" GroupName="ApplyTo" AutoPostBack="true" OnCheckedChanged="rdoApplyAllSelected_CheckedChanged" />
    <asp:Label id="lblRdoApplyAll" runat="server" />
    <asp:DropDownList id="ddlSnoozePeriod" runat="server" />
    <asp:Button id="btnSnooze" runat="server" OnClick="btnSnooze_Click" />
    <asp:Button id="btnAlarmOff" runat="server" OnClick="btnAlarmOff_Click" />
    <asp:Button id="btnComplete" runat="server" OnClick="btnComplete_Click" />
    <asp:Button id="btnClose" runat="server" />
  </form>
</body>
</html>
