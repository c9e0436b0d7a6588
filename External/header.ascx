<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Header" %>
<%-- The portal's header: its top line, menus and menu panel, which the code puts in the placeholder. --%>
<input type="hidden" id="pageHref" runat="server" />
<input type="hidden" id="pageId" runat="server" />
<input type="hidden" id="pageModuleId" runat="server" />
<asp:ImageButton id="hiddenSubmit" runat="server" ImageUrl="~/images/spacer.gif" AlternateText="" Style="display:none" />
<asp:PlaceHolder id="placeholder" runat="server" />
