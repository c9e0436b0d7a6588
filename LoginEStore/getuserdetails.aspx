<%@ Page Language="C#" Inherits="LoginEStore.getuserdetails" %>
<!DOCTYPE html>
<html>
<head><title>Your Details</title></head>
<body>
  <form id="Form1" runat="server">
    <h2><asp:Label ID="lblTitle" runat="server" /></h2>
    <p><asp:Label ID="lblError" runat="server" ForeColor="Red" /></p>
    <p>First name: <asp:TextBox ID="txtFirstName" runat="server" /></p>
    <p>Last name: <asp:TextBox ID="txtLastName" runat="server" /></p>
    <p>Company: <asp:TextBox ID="txtCompany" runat="server" /></p>
    <p>Address: <asp:TextBox ID="txtAddress1" runat="server" /></p>
    <p>Address (line 2): <asp:TextBox ID="txtAddress2" runat="server" /></p>
    <p>City: <asp:TextBox ID="txtCity" runat="server" /></p>
    <p>State/Province: <asp:DropDownList ID="ddlState" runat="server" /></p>
    <p>Country: <asp:DropDownList ID="ddlCountry" runat="server" /></p>
    <p>Zip/Postal code: <asp:TextBox ID="txtZip" runat="server" /></p>
    <p>Phone: <asp:TextBox ID="txtPhone" runat="server" /></p>
    <p>Fax: <asp:TextBox ID="txtFax" runat="server" /></p>
    <p>E-mail: <asp:TextBox ID="txtEmail" runat="server" /></p>
    <p><asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" /></p>
  </form>
</body>
</html>
