<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.ABProperties" %>
<html>
<head><title><%= interfaceStringDialogTitle %></title></head>
<body>
<form id="Form1" runat="server">
<p><%= interfaceStringBasic %></p>
<p><%= interfaceStringCreationDetails %></p>
<p><%= interfaceStringLastModify %></p>
<span id="pageTitle" runat="server"></span>
<asp:Label id="labelBasicTitle" runat="server" />
<asp:Label id="labelType" runat="server" />
<asp:TextBox id="fieldType" runat="server" />
<asp:Label id="labelIDentification" runat="server" />
<asp:TextBox id="fieldIDentification" runat="server" />
<asp:Label id="labelCreationTitle" runat="server" />
<asp:Label id="labelDateCreated" runat="server" />
<asp:TextBox id="fieldDateCreated" runat="server" />
<asp:Label id="labelTimeCreated" runat="server" />
<asp:TextBox id="fieldTimeCreated" runat="server" />
<asp:Label id="labelCreator" runat="server" />
<asp:TextBox id="fieldCreator" runat="server" />
<asp:Label id="labelLastModificationTitle" runat="server" />
<asp:Label id="labelDateModified" runat="server" />
<asp:TextBox id="fieldDateModified" runat="server" />
<asp:Label id="labelTimeModified" runat="server" />
<asp:TextBox id="fieldTimeModified" runat="server" />
<asp:Label id="labelModifiedBy" runat="server" />
<asp:TextBox id="fieldModifiedBy" runat="server" />
<asp:Button id="btnClose" runat="server" />
</form>
</body>
</html>
