<%@ Control Language="C#" AutoEventWireup="true" Inherits="Controls_MaxGridViewPagger" %>
<asp:ImageButton ID="imbFirst" runat="server" CommandName="Page" CommandArgument="First" OnCommand="PageNavigation_Command" CausesValidation="false" ImageUrl="~/images/blank.gif" />
<asp:LinkButton ID="lnbFirst" runat="server" CommandName="Page" CommandArgument="First" OnCommand="PageNavigation_Command" CausesValidation="false" />
<asp:ImageButton ID="imbPrev" runat="server" CommandName="Page" CommandArgument="Prev" OnCommand="PageNavigation_Command" CausesValidation="false" ImageUrl="~/images/blank.gif" />
<asp:LinkButton ID="lnbPrev" runat="server" CommandName="Page" CommandArgument="Prev" OnCommand="PageNavigation_Command" CausesValidation="false" />
<asp:LinkButton ID="lnbPrevHiddenPage" runat="server" Text="..." CommandName="Page" OnCommand="PageNavigation_Command" CausesValidation="false" />
<asp:PlaceHolder ID="phdNumBtns" runat="server"></asp:PlaceHolder>
<asp:LinkButton ID="lnbNextHiddenPage" runat="server" Text="..." CommandName="Page" OnCommand="PageNavigation_Command" CausesValidation="false" />
<asp:ImageButton ID="imbNext" runat="server" CommandName="Page" CommandArgument="Next" OnCommand="PageNavigation_Command" CausesValidation="false" ImageUrl="~/images/blank.gif" />
<asp:LinkButton ID="lnbNext" runat="server" CommandName="Page" CommandArgument="Next" OnCommand="PageNavigation_Command" CausesValidation="false" />
<asp:ImageButton ID="imbLast" runat="server" CommandName="Page" CommandArgument="Last" OnCommand="PageNavigation_Command" CausesValidation="false" ImageUrl="~/images/blank.gif" />
<asp:LinkButton ID="lnbLast" runat="server" CommandName="Page" CommandArgument="Last" OnCommand="PageNavigation_Command" CausesValidation="false" />
<asp:Label ID="lblRecPerPage" runat="server" />
<asp:DropDownList ID="ddlRecPerPage" runat="server" OnSelectedIndexChanged="ddlRecPerPage_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem>5</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>100</asp:ListItem></asp:DropDownList>
<asp:HiddenField ID="hdfCommand" runat="server" />
