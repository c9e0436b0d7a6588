<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_Preferences" %>
<!DOCTYPE html>
<html>
<head><title></title><script type="text/javascript" src="../Scripts/dialogs.js"></script></head>
<body>
  <form runat="server">
    <asp:Label id="MyWorkDayOptionsLabel" runat="server" />
    <asp:CheckBox id="ShowDashboards" runat="server" />
    <asp:CheckBox id="ShowActivities" runat="server" />
    <asp:CheckBoxList id="cblOptions" runat="server" />
    <asp:CheckBox id="ShowAnnouncements" runat="server" />
    <asp:TextBox id="txtWidth" runat="server" />
    <asp:CheckBox id="StartUpMyWorkPage" runat="server" />
    <asp:TextBox id="IMAPUserID" runat="server" />
    <asp:TextBox id="SMTPUserID" runat="server" />
    <span id="divSubTabCalendar" runat="server"></span>
    <span id="divSubTabLogging" runat="server"></span>
    <span id="divSubTabEmail" runat="server"></span>
    <span id="divSubTabOverview" runat="server"></span>
    <asp:Button id="btnSubTabCalendar" runat="server" OnClick="SwitchSubTab" />
    <asp:MultiView id="SubTabMultiView" runat="server" ActiveViewIndex="0"><asp:View runat="server" /><asp:View runat="server" /><asp:View runat="server" /><asp:View runat="server" /></asp:MultiView>
    <asp:Button id="btnSubTabLogging" runat="server" OnClick="SwitchSubTab" />
    <asp:Button id="btnSubTabEmail" runat="server" OnClick="SwitchSubTab" />
    <asp:Button id="btnSubTabOverview" runat="server" OnClick="SwitchSubTab" />
    <asp:Panel id="panelExpiredSession" runat="server" />
    <asp:TextBox id="IMAPPassword" runat="server" />
    <asp:TextBox id="SMTPPassword" runat="server" />
    <asp:Button id="btnChangeIMAPPassword" runat="server" />
    <asp:Button id="btnChangeSMTPPassword" runat="server" />
    <asp:DropDownList id="ddlWorkingHoursFrom" runat="server" />
    <asp:DropDownList id="ddlWorkingHoursTo" runat="server" />
    <asp:Button id="btnOk" runat="server" />
    <asp:Button id="btnCancel" runat="server" />
    <asp:DropDownList id="ddlCalFullAccess" runat="server" />
    <asp:DropDownList id="ddlHotlistFullAccess" runat="server" />
    <asp:RadioButtonList id="rblPhoneCall" runat="server" />
    <asp:CheckBox id="cbViewResultTbl" runat="server" />
    <asp:DropDownList id="ddlHotlistReadAccess" runat="server" />
    <asp:DropDownList id="ddlCalReadAccess" runat="server" />
    <asp:DropDownList id="ddlAlarmLeadTimeUnit" runat="server" />
    <asp:DropDownList id="ddlDefaultInterval" runat="server" />
    <asp:CheckBox id="cbSetAlarmOnWhenAddingAppt" runat="server" />
    <asp:DropDownList id="ddlDefaultView" runat="server" />
    <asp:DropDownList id="ddlFirstDayOfMonthlyView" runat="server" />
    <asp:Literal id="pageTitle" runat="server" />
    <asp:CheckBoxList id="cblCalOptions" runat="server" />
    <asp:Label id="pnlDefaultSettingTitle" runat="server" />
    <asp:Label id="pnlAccessCalTitle" runat="server" />
    <asp:Label id="pnlAccessHotlistTitle" runat="server" />
    <asp:Label id="pnlWorkDaysTitle" runat="server" />
    <asp:Label id="Label1" runat="server" />
    <asp:CheckBoxList id="cblWorkDays" runat="server" />
    <asp:Label id="Label2" runat="server" />
    <asp:Label id="Label3" runat="server" />
    <asp:Label id="Label4" runat="server" />
    <asp:Label id="Label5" runat="server" />
    <asp:Label id="Label6" runat="server" />
    <asp:Label id="Label7" runat="server" />
    <asp:Label id="Label8" runat="server" />
    <asp:RadioButtonList id="rblDoc" runat="server" />
    <asp:Label id="Label9" runat="server" />
    <asp:RadioButtonList id="rblOpp" runat="server" />
    <asp:Label id="Label10" runat="server" />
    <asp:RadioButtonList id="rblLabel" runat="server" />
    <asp:Label id="Label11" runat="server" />
    <asp:RadioButtonList id="rblEnvelope" runat="server" />
    <asp:RadioButtonList id="rblTimer" runat="server" />
    <asp:RadioButtonList id="rblScheTask" runat="server" />
    <asp:RadioButtonList id="rblCompTask" runat="server" />
    <asp:RadioButtonList id="rblCS" runat="server" />
    <asp:RadioButtonList id="rblCamp" runat="server" />
    <asp:RadioButtonList id="rblEmail" runat="server" />
    <asp:Button id="btnAutoSignature" runat="server" />
    <asp:Label id="lblOptionsHeader" runat="server" />
    <asp:Label id="lblMinutesIndicator" runat="server" />
    <asp:CheckBox id="cbAutoSaveTime" runat="server" />
    <asp:Label id="pnlOptionsTitle" runat="server" />
    <asp:TextBox id="txtAlarmLeadTimeField" runat="server" />
    <asp:Label id="lblEmailFolderHeader" runat="server" />
    <asp:Label id="lblWidth" runat="server" />
    <asp:Label id="lblUnit" runat="server" />
    <asp:Label id="IMAPHeader" runat="server" />
    <asp:Label id="IMAPUserIDLabel" runat="server" />
    <asp:Label id="IMAPPasswordLabel" runat="server" />
    <asp:Label id="SMTPHeader" runat="server" />
    <asp:Label id="SMTPUserIDLabel" runat="server" />
    <asp:Label id="SMTPPasswordLabel" runat="server" />
    <asp:Label id="StartUpHeaderLabel" runat="server" />
  </form>
</body>
</html>
