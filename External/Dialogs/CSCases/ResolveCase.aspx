<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.ResolveCase" %>
<html>
<head><title>ResolveCase</title></head>
<body>
<form id="Form1" runat="server">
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
<asp:Label id="Label1" runat="server" />
<asp:TextBox id="articleNumber" runat="server" />
<asp:Label id="Label2" runat="server" />
<asp:TextBox id="articleTitle" runat="server" />
<asp:Button id="BrowseButton" runat="server" />
<asp:Button id="DetailsButton" runat="server" />
<asp:CheckBoxList id="actionsList" runat="server"><asp:ListItem Value="0">actionsList 0</asp:ListItem><asp:ListItem Value="1">actionsList 1</asp:ListItem><asp:ListItem Value="2">actionsList 2</asp:ListItem></asp:CheckBoxList>
<asp:CheckBoxList id="attachmentsList" runat="server" />
</form>
</body>
</html>
