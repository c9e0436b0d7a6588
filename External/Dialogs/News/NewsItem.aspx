<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.News.NewsItem" %>
<html>
<head><title>NewsItem</title></head>
<body>
<form id="Form1" runat="server">
<p><%= PageCaption %></p>
<asp:Label id="lblDate" runat="server" />
<asp:HyperLink id="hlnkAttachment" runat="server" />
<asp:TextBox id="txtStory" runat="server" />
<asp:ImageButton id="btnClose" runat="server" />
<asp:Panel id="Panel1" runat="server" />
</form>
</body>
</html>
