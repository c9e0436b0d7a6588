<%@ Page Language="C#" MasterPageFile="~/LeftPanelMenu.master" Inherits="System.Web.UI.Page" %>
<asp:Content ContentPlaceHolderID="MaxAdminContent" runat="server"></asp:Content>
