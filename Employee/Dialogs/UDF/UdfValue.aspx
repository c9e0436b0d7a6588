<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.UDF.UdfValue" %>
<!DOCTYPE html>
<html>
<head><title>Field value</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:Label id="udfName" runat="server" />
    <asp:TextBox id="dlgValue" runat="server" />
    <asp:CheckBoxList id="dlgTableValue" runat="server" />
    <asp:Label id="lblError" runat="server" />
    <asp:Button id="OkButton" runat="server" Text="OK" OnClick="OkButton_Click" />
    <input type="button" value="Cancel" onclick="window.close();" />
  </form>
</body>
</html>
