<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Header" %>
<asp:PlaceHolder id="placeholder" runat="server" />
    <input type="hidden" id="pageHref" runat="server" />
    <input type="hidden" id="pageId" runat="server" />
    <input type="hidden" id="pageModuleId" runat="server" />
    <asp:ImageButton id="hiddenSubmit" runat="server" />
