<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.Calendar.EditAppointment" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<%@ Register TagPrefix="miv" Namespace="MiveNex" Assembly="Wireless" %>
<mobile:Form id="Form1" runat="server">
  <mobile:Panel id="detailsApptPanel" runat="server">
    <mobile:Label id="header" runat="server" />
    <mobile:Label id="errorMessage" runat="server" />
    <mobile:SelectionList id="dateMonth" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="dateDay" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="dateYear" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="fromHour" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="fromMinute" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="fromAmPm" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="untilHour" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="untilMinute" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="untilAmPm" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="location" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="resources" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="emailReminder" runat="server" SelectType="DropDown" />
    <mobile:TextBox id="emailReminderValue" runat="server" />
    <mobile:SelectionList id="emailReminderUnit" runat="server" SelectType="DropDown" />
    <miv:MultiLineInput id="activity" runat="server" />
    <miv:MultiLineInput id="note" runat="server" />
    <mobile:SelectionList id="priority" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="completion" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="private" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="parentLink" runat="server" SelectType="DropDown" />
    <mobile:List id="contacts" runat="server" />
    <mobile:Label id="oppContact" runat="server" Visible="false" />
    <mobile:Label id="oppLabel" runat="server" Visible="false" />
    <mobile:Label id="oppParent" runat="server" Visible="false" />
    <mobile:Label id="oppObjectiveLabel" runat="server" Visible="false" />
    <mobile:Label id="oppObjective" runat="server" Visible="false" />
    <mobile:Label id="csCaseContact" runat="server" Visible="false" />
    <mobile:Label id="csCaseLabel" runat="server" Visible="false" />
    <mobile:Label id="csCaseParent" runat="server" Visible="false" />
    <mobile:Label id="csCaseSubjectLabel" runat="server" Visible="false" />
    <mobile:Label id="csCaseSubject" runat="server" Visible="false" />
    <mobile:Label id="csCaseDeadlineLabel" runat="server" Visible="false" />
    <mobile:Label id="csCaseDeadline" runat="server" Visible="false" />
    <mobile:Label id="personal" runat="server" />
    <mobile:Label id="warningLabel" runat="server" />
    <mobile:Command id="okBtn" runat="server" Text='<%# interfaceStringOk %>' />
    <mobile:Command id="cancelBtn" runat="server" Text='<%# interfaceStringCancel %>' />
  </mobile:Panel>
</mobile:Form>
