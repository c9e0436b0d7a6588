<%@ Page Language="C#" Inherits="Valraria.Wireless.Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<%-- Tests only (copied into a test copy of the web root, never shipped): the login page (Default.aspx) fills its
     address-book list as it does for a new visitor, without its licence check, which always refuses. --%>
<script runat="server">
protected override void OnLoad(EventArgs e)
{
    Valraria.Data.AddressBookList books = new Valraria.Data.GlobalAccess().ReadAddressBookList();
    typeof(Valraria.Wireless.Default).GetMethod("ProcessAddressBookSelection", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
        .Invoke(this, new object[] { books });
}
</script>
<mobile:Form id="Form1" runat="server">
  <mobile:Panel id="Panel1" runat="server">
    <mobile:Label id="lbStatic" runat="server" />
    <mobile:SelectionList id="dbList" runat="server" SelectType="DropDown" />
    <mobile:Label id="lbUser" runat="server" />
    <mobile:TextBox id="userID" runat="server" />
    <mobile:Label id="lbPassword" runat="server" />
    <mobile:TextBox id="passwordID" runat="server" Password="true" />
  </mobile:Panel>
</mobile:Form>
