<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/LeftPanelMenu.master" Inherits="Content_UserPreferences" %>
<%@ Register TagPrefix="uc" TagName="PageTabs" Src="~/Controls/PageTabs.ascx" %>
<asp:Content ContentPlaceHolderID="MaxAdminContent" runat="server">
  <h2><asp:Label ID="SectionTitle" runat="server" /></h2>
  <h3><asp:Label ID="SectionSubTitle" runat="server" /></h3>
  <asp:Label ID="lblErrMsg" runat="server" />
  <asp:HiddenField ID="hdfUserKey" runat="server" />
  <uc:PageTabs ID="pgtTabs" runat="server" OnTabClickedHandler="pgtTabs_TabClicked" />
  <asp:MultiView ID="mtvPreferences" runat="server" ActiveViewIndex="0">
    <asp:View ID="vueLogging" runat="server">
      <asp:Label ID="lblLogDocuments" runat="server" /><br />
      <asp:Label ID="lblLogOpportunities" runat="server" /><br />
      <asp:Label ID="lblLogLabels" runat="server" /><br />
      <asp:Label ID="lblLogEnvelopes" runat="server" /><br />
      <asp:Label ID="lblLogTimers" runat="server" /><br />
      <asp:Label ID="lblLogSchTasks" runat="server" /><br />
      <asp:Label ID="lblLogComTasks" runat="server" /><br />
      <asp:Label ID="lblLogCSs" runat="server" /><br />
      <asp:Label ID="lblLogCampaigns" runat="server" /><br />
      <asp:Label ID="lblLogCalls" runat="server" /><br />
      <asp:Label ID="lblLogEmail" runat="server" /><br />
      <asp:RadioButtonList ID="rdlLogDocs" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList><br />
      <asp:RadioButtonList ID="rdlLogOpportunities" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList><br />
      <asp:RadioButtonList ID="rdlLogLabels" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList><br />
      <asp:RadioButtonList ID="rdlLogEnvelopes" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList><br />
      <asp:RadioButtonList ID="rdlLogTimers" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList><br />
      <asp:RadioButtonList ID="rdlLogSchTasks" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList><br />
      <asp:RadioButtonList ID="rdlLogComTasks" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList><br />
      <asp:RadioButtonList ID="rdlLogCS" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList><br />
      <asp:RadioButtonList ID="rdlLogCampaigns" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList><br />
      <asp:RadioButtonList ID="rdlLogPhoneCalls" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList><br />
      <asp:RadioButtonList ID="rdlLogEmail" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList><br />
      <asp:CheckBox ID="chkLogViewOnHangup" runat="server" /><br />
      <asp:Button ID="btnLogSave" runat="server" OnClick="btnSave_Click" /><br />
      <asp:Button ID="btnLogCancel" runat="server" OnClick="btnCancel_Click" CausesValidation="false" />
    </asp:View>
    <asp:View ID="vueFormat" runat="server">
      <asp:Label ID="lblFormatDate" runat="server" /><br />
      <asp:RadioButton ID="rdoFormatDateLong" runat="server" GroupName="DateFormat" /><br />
      <asp:RadioButton ID="rdoFormatDateShort" runat="server" GroupName="DateFormat" /><br />
      <asp:Label ID="lblFormatAddr" runat="server" /><br />
      <asp:TextBox ID="txtFormatAddr" runat="server" /><br />
      <asp:Button ID="btnFormatInsert" runat="server" /><br />
      <asp:Button ID="btnFormatSave" runat="server" OnClick="btnSave_Click" /><br />
      <asp:Button ID="btnFormatCancel" runat="server" OnClick="btnCancel_Click" CausesValidation="false" />
    </asp:View>
    <asp:View ID="vueCalendarHotlist" runat="server">
      <asp:Label ID="lblCHDefSettings" runat="server" /><br />
      <asp:Label ID="lblCHOptions" runat="server" /><br />
      <asp:Label ID="lblCHAlarmLead" runat="server" /><br />
      <asp:Label ID="lblCHDefInterval" runat="server" /><br />
      <asp:Label ID="lblCHDefIntervalUnit" runat="server" /><br />
      <asp:Label ID="lblCHDefView" runat="server" /><br />
      <asp:Label ID="lblCHFirstDay" runat="server" /><br />
      <asp:Label ID="lblCHWorkingFrom" runat="server" /><br />
      <asp:Label ID="lblCHWorkingTo" runat="server" /><br />
      <asp:Label ID="lblCHEmailAppNoti" runat="server" /><br />
      <asp:Label ID="lblCHAccessCalendar" runat="server" /><br />
      <asp:Label ID="lblCHFullCal" runat="server" /><br />
      <asp:Label ID="lblCHReadCal" runat="server" /><br />
      <asp:Label ID="lblCHWorkdays" runat="server" /><br />
      <asp:Label ID="lblCHAccessHotlist" runat="server" /><br />
      <asp:Label ID="lblCHFullHot" runat="server" /><br />
      <asp:Label ID="lblCHReadHot" runat="server" /><br />
      <asp:CheckBox ID="chkCHSetAlarm" runat="server" /><br />
      <asp:CheckBox ID="chkCHNoConflictChecking" runat="server" /><br />
      <asp:CheckBox ID="chkCHNoAlarms" runat="server" /><br />
      <asp:CheckBox ID="chkCHEditUserApp" runat="server" /><br />
      <asp:CheckBox ID="chkCHNoDispHolidays" runat="server" /><br />
      <asp:CheckBox ID="chkCHCarryOn" runat="server" /><br />
      <asp:CheckBox ID="chkCHShowNonWorkDays" runat="server" /><br />
      <asp:CheckBox ID="chkCHSuppressFollowUp" runat="server" /><br />
      <asp:CheckBox ID="chkCHSunday" runat="server" /><br />
      <asp:CheckBox ID="chkCHMonday" runat="server" /><br />
      <asp:CheckBox ID="chkCHTuesday" runat="server" /><br />
      <asp:CheckBox ID="chkCHWednesday" runat="server" /><br />
      <asp:CheckBox ID="chkCHThursday" runat="server" /><br />
      <asp:CheckBox ID="chkCHFriday" runat="server" /><br />
      <asp:CheckBox ID="chkCHSaturday" runat="server" /><br />
      <asp:DropDownList ID="ddlCHAleamLeadUnit" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:DropDownList><br />
      <asp:DropDownList ID="ddlCHDefView" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:DropDownList><br />
      <asp:DropDownList ID="ddlCHFirstDay" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem></asp:DropDownList><br />
      <asp:DropDownList ID="ddlCHWorkingFrom" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem><asp:ListItem Value="8">8</asp:ListItem><asp:ListItem Value="9">9</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem><asp:ListItem Value="11">11</asp:ListItem><asp:ListItem Value="12">12</asp:ListItem><asp:ListItem Value="13">13</asp:ListItem><asp:ListItem Value="14">14</asp:ListItem><asp:ListItem Value="15">15</asp:ListItem><asp:ListItem Value="16">16</asp:ListItem><asp:ListItem Value="17">17</asp:ListItem><asp:ListItem Value="18">18</asp:ListItem><asp:ListItem Value="19">19</asp:ListItem><asp:ListItem Value="20">20</asp:ListItem><asp:ListItem Value="21">21</asp:ListItem><asp:ListItem Value="22">22</asp:ListItem><asp:ListItem Value="23">23</asp:ListItem></asp:DropDownList><br />
      <asp:DropDownList ID="ddlCHWorkingTo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCHWorkingTo_SelectedIndexChanged"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem><asp:ListItem Value="8">8</asp:ListItem><asp:ListItem Value="9">9</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem><asp:ListItem Value="11">11</asp:ListItem><asp:ListItem Value="12">12</asp:ListItem><asp:ListItem Value="13">13</asp:ListItem><asp:ListItem Value="14">14</asp:ListItem><asp:ListItem Value="15">15</asp:ListItem><asp:ListItem Value="16">16</asp:ListItem><asp:ListItem Value="17">17</asp:ListItem><asp:ListItem Value="18">18</asp:ListItem><asp:ListItem Value="19">19</asp:ListItem><asp:ListItem Value="20">20</asp:ListItem><asp:ListItem Value="21">21</asp:ListItem><asp:ListItem Value="22">22</asp:ListItem><asp:ListItem Value="23">23</asp:ListItem></asp:DropDownList><br />
      <asp:DropDownList ID="ddlCHEmailNotification" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem></asp:DropDownList><br />
      <asp:DropDownList ID="ddlCHFullCal" runat="server"></asp:DropDownList><br />
      <asp:DropDownList ID="ddlCHReadCal" runat="server"></asp:DropDownList><br />
      <asp:DropDownList ID="ddlCHFullHot" runat="server"></asp:DropDownList><br />
      <asp:DropDownList ID="ddlCHReadHot" runat="server"></asp:DropDownList><br />
      <asp:TextBox ID="txtCHAlarmLead" runat="server" /><br />
      <asp:TextBox ID="ddlCHDefInterval" runat="server" /><br />
      <asp:HiddenField ID="hdfLastWorkingToIdx" runat="server" /><br />
      <asp:Button ID="btnCHSave" runat="server" OnClick="btnSave_Click" /><br />
      <asp:Button ID="btnCHCancel" runat="server" OnClick="btnCancel_Click" CausesValidation="false" />
    </asp:View>
    <asp:View ID="vueTransfer" runat="server">
      <asp:Button ID="btnTransSave" runat="server" OnClick="btnSave_Click" /><br />
      <asp:Button ID="btnTransCancel" runat="server" OnClick="btnCancel_Click" CausesValidation="false" />
    </asp:View>
    <asp:View ID="vueOverview" runat="server">
      <asp:Label ID="lblStarup" runat="server" /><br />
      <asp:CheckBox ID="chkGoToMWD" runat="server" /><br />
      <asp:CheckBox ID="chkShowAnnouncements" runat="server" /><br />
      <asp:CheckBox ID="chkShowDashboards" runat="server" /><br />
      <asp:CheckBox ID="chkShowTasksAndAppts" runat="server" /><br />
      <asp:Label ID="lblOptions" runat="server" /><br />
      <asp:Button ID="btnOverSave" runat="server" OnClick="btnSave_Click" /><br />
      <asp:Button ID="btnOverCancel" runat="server" OnClick="btnCancel_Click" CausesValidation="false" />
    </asp:View>
  </asp:MultiView>
</asp:Content>
