<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.LoginForm" %>
<!DOCTYPE html>
<html>
<head>
  <title><%# interfaceStringTitle %></title>
</head>
<body>
  <form id="MxLogin" runat="server">
    <asp:Image id="logoImage" runat="server" ImageUrl="images/login_logo.gif" AlternateText="" />
    <h2><%# interfaceStringTitle %></h2>
    <asp:Panel id="panelMain" runat="server">
      <table>
        <tr><td><%# interfaceStringLogIn %></td>
            <td><asp:DropDownList id="cmbAbList" runat="server" /><asp:Label id="txtAbHardcode" runat="server" Visible="false" /><asp:Label id="ntAbHardCode" runat="server" Visible="false" /></td></tr>
        <tr><td><%# interfaceStringUserID %></td><td><asp:TextBox id="LoginName" runat="server" /></td></tr>
        <tr><td><%# interfaceStringPswd %></td><td><asp:TextBox id="LoginPassword" runat="server" TextMode="Password" /></td></tr>
        <tr><td></td><td><asp:CheckBox id="cbRememberMe" runat="server" /> <%# interfaceStringRememberMe %></td></tr>
        <tr><td></td><td><asp:DropDownList id="GoToPage" runat="server" /></td></tr>
        <tr><td></td><td><asp:ImageButton id="ImageButton1" runat="server" ImageUrl="images/btn_login.gif" AlternateText="Log in" /></td></tr>
      </table>
      <asp:Label id="ErrorLabel" runat="server" CssClass="error" />
    </asp:Panel>
    <asp:Panel id="panelPW" runat="server" Visible="false">
      <p><%# interfaceStringPswdExpired %> <%# interfaceStringCreateNewPswd %></p>
      <table>
        <tr><td><%# interfaceStringNewPswd %></td><td><asp:TextBox id="txtPW1" runat="server" TextMode="Password" /></td></tr>
        <tr><td><%# interfaceStringConfirmPswd %></td><td><asp:TextBox id="txtPW2" runat="server" TextMode="Password" /></td></tr>
        <tr><td></td><td><asp:ImageButton id="btnChangePW" runat="server" ImageUrl="images/btn_ok.gif" AlternateText="OK" />
            <asp:ImageButton id="btnCancel" runat="server" ImageUrl="images/btn_cancel.gif" AlternateText="Cancel" /></td></tr>
      </table>
      <asp:Label id="ErrorLabelPW" runat="server" CssClass="error" />
    </asp:Panel>
    <asp:Panel id="panelNT" runat="server" Visible="false">
      <asp:Label id="NtLoginLabel" runat="server" />
      <table>
        <tr><td><%# interfaceStringUserID %></td><td><asp:TextBox id="LoginUserNt" runat="server" /></td></tr>
        <tr><td><%# interfaceStringPswd %></td><td><asp:TextBox id="LoginPasswordNt" runat="server" TextMode="Password" /></td></tr>
        <tr><td></td><td><asp:ImageButton id="BtnLoginNt" runat="server" ImageUrl="images/btn_login.gif" AlternateText="Log in" />
            <asp:ImageButton id="btnCancelNt" runat="server" ImageUrl="images/btn_cancel.gif" AlternateText="Cancel" /></td></tr>
      </table>
      <asp:Label id="ErrorLabelNTLogin" runat="server" CssClass="error" />
    </asp:Panel>
  </form>
</body>
</html>
