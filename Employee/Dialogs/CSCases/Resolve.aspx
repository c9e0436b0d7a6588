<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.CSCases.ResolveCase" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="UserConfirmedToUseThisArticle" runat="server" />
    <asp:Label id="caseNumber" runat="server" />
    <asp:Label id="clientName" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CancelButton" runat="server" />
    <asp:Label id="assignedTo" runat="server" />
    <asp:Label id="resolvedBy" runat="server" />
    <asp:Label id="resolutionDate" runat="server" />
    <asp:DropDownList id="statusList" runat="server" />
    <asp:DropDownList id="billingType" runat="server" />
    <asp:TextBox id="billableTime" runat="server" />
    <asp:TextBox id="billingRate" runat="server" />
    <asp:TextBox id="caseFee" runat="server" />
    <asp:TextBox id="resolutionDetails" runat="server" />
    <asp:CheckBox id="createDraftArticle" runat="server" />
    <asp:CheckBox id="useArticle" runat="server" />
    <asp:Label id="lblArticleNumer" runat="server" />
    <asp:TextBox id="articleNumber" runat="server" />
    <asp:Label id="lblArticleTitle" runat="server" />
    <asp:TextBox id="articleTitle" runat="server" />
    <asp:Button id="BrowseButton" runat="server" />
    <asp:Button id="DetailsButton" runat="server" />
    <span id="KBRelatedFunctions" runat="server"></span>
    <asp:CheckBoxList id="caseUsersNotification" runat="server" />
    <asp:CheckBoxList id="abEntryNotification" runat="server" />
  </form>
</body>
</html>
