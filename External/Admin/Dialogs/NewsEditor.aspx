<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Admin.NewsEditor" %>
<html>
<head><title>News story</title></head>
<body>
<form id="Form1" runat="server">
<h1 id="pageTitle" runat="server"></h1>
<input type="hidden" id="currMode" runat="server" />
<asp:Panel id="Panel1" runat="server">
<asp:Table id="Table1" runat="server">
<asp:TableRow runat="server"><asp:TableCell runat="server">Headline</asp:TableCell><asp:TableCell runat="server">
<asp:TextBox id="txtHeadline" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtHeadline" ErrorMessage="*" />
</asp:TableCell></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell runat="server">Abstract</asp:TableCell><asp:TableCell runat="server">
<asp:TextBox id="txtAbstract" runat="server" TextMode="MultiLine" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtAbstract" ErrorMessage="*" />
<asp:CustomValidator id="AbstractValidator" runat="server" ControlToValidate="txtAbstract" ErrorMessage="*" />
</asp:TableCell></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell runat="server">Story</asp:TableCell><asp:TableCell runat="server">
<asp:RadioButtonList id="rblStoryType" runat="server" />
<asp:TextBox id="txtStory" runat="server" TextMode="MultiLine" /><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="txtStory" ErrorMessage="*" />
<asp:CustomValidator id="StoryValidator" runat="server" ControlToValidate="txtStory" ErrorMessage="*" />
</asp:TableCell></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell runat="server">Importance</asp:TableCell><asp:TableCell runat="server"><asp:DropDownList id="cmbImportance" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell runat="server">Topics</asp:TableCell><asp:TableCell runat="server"><asp:CheckBoxList id="ckblTopics" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell runat="server">Release date</asp:TableCell><asp:TableCell runat="server">
<asp:TextBox id="txtDate" runat="server" /><asp:Label id="lbReleaseDateError" runat="server" />
<asp:CustomValidator id="ReleaseDateValidator" runat="server" ControlToValidate="txtDate" ErrorMessage="*" />
</asp:TableCell></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell id="chkAlertsCell" runat="server" ColumnSpan="2"><asp:CheckBox id="chkAlerts" runat="server" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:ImageButton id="btnSave" runat="server" ImageUrl="~/images/buttons/btnSave.gif" AlternateText="Save" ToolTip="Save" />
<asp:ImageButton id="btnCancel" runat="server" ImageUrl="~/images/buttons/btnCancel.gif" AlternateText="Cancel" ToolTip="Cancel" OnClientClick="window.close(); return false;" />
</asp:Panel>
</form>
</body>
</html>
