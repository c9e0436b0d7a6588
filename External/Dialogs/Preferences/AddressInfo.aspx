<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.Preferences.AddressInfo" %>
<html>
<head><title>AddressInfo</title></head>
<body>
<form id="Form1" runat="server">
<p><%= PageCaption %></p>
<p><%= ErrorLine %></p>
<p><%= interfaceStringIntruction %></p>
<p><%= interfaceStringHeader %></p>
<span id="pageTitle" runat="server"></span>
<asp:Table id="Table2" runat="server" />
<asp:TextBox id="txtCompContMrMs" runat="server" />
<asp:TextBox id="txtCompContFirstName" runat="server" />
<asp:TextBox id="txtCompContMiddleName" runat="server" />
<asp:TextBox id="txtCompContLastName" runat="server" />
<asp:TextBox id="txtCompContPosition" runat="server" />
<asp:TextBox id="txtCompContDepartment" runat="server" />
<asp:TextBox id="txtCompContDivision" runat="server" />
<asp:TextBox id="txtCompContCompanyName" runat="server" />
<asp:TextBox id="txtCompContAddressLine1" runat="server" />
<asp:TextBox id="txtCompContAddressLine2" runat="server" />
<asp:TextBox id="txtCompContCity" runat="server" />
<asp:TextBox id="txtCompContStateProvince" runat="server" />
<asp:TextBox id="txtCompContZipCode" runat="server" />
<asp:TextBox id="txtCompContCountry" runat="server" />
<asp:TextBox id="txtCompContPhone1Description" runat="server" />
<asp:TextBox id="txtCompContPhone1" runat="server" />
<asp:TextBox id="txtCompContPhone1Extension" runat="server" />
<asp:TextBox id="txtCompContPhone2Description" runat="server" />
<asp:TextBox id="txtCompContPhone2" runat="server" />
<asp:TextBox id="txtCompContPhone2Extension" runat="server" />
<asp:TextBox id="txtCompContPhone3Description" runat="server" />
<asp:TextBox id="txtCompContPhone3" runat="server" />
<asp:TextBox id="txtCompContPhone3Extension" runat="server" />
<asp:TextBox id="txtCompContPhone4Description" runat="server" />
<asp:TextBox id="txtCompContPhone4" runat="server" />
<asp:TextBox id="txtCompContPhone4Extension" runat="server" />
<asp:TextBox id="txtCompContEmailAddress1Description" runat="server" />
<asp:TextBox id="txtCompContEmailAddress1" runat="server" />
<asp:TextBox id="txtCompContEmailAddress2Description" runat="server" />
<asp:TextBox id="txtCompContEmailAddress2" runat="server" />
<asp:TextBox id="txtCompContEmailAddress3Description" runat="server" />
<asp:TextBox id="txtCompContEmailAddress3" runat="server" />
<asp:Table id="Table323" runat="server" />
<asp:Table id="Table4" runat="server" />
<asp:Button id="btnCompContOK" runat="server" />
<asp:Button id="btnCompContCancel" runat="server" />
<asp:Table id="Table1234" runat="server" />
<asp:Panel id="panelContact" runat="server" />
<asp:Table id="Table116" runat="server" />
<asp:TextBox id="txtIndivMrMs" runat="server" />
<asp:TextBox id="txtIndivFirstName" runat="server" />
<asp:TextBox id="txtIndivMiddleName" runat="server" />
<asp:TextBox id="txtIndivLastName" runat="server" />
<asp:TextBox id="txtIndivPosition" runat="server" />
<asp:TextBox id="txtIndivDepartment" runat="server" />
<asp:TextBox id="txtIndivDivision" runat="server" />
<asp:TextBox id="txtIndivCompanyName" runat="server" />
<asp:TextBox id="txtIndivAddressLine1" runat="server" />
<asp:TextBox id="txtIndivAddressLine2" runat="server" />
<asp:TextBox id="txtIndivCity" runat="server" />
<asp:TextBox id="txtIndivStateProvince" runat="server" />
<asp:TextBox id="txtIndivZipCode" runat="server" />
<asp:TextBox id="txtIndivCountry" runat="server" />
<asp:TextBox id="txtIndivPhone1Description" runat="server" />
<asp:TextBox id="txtIndivPhone1" runat="server" />
<asp:TextBox id="txtIndivPhone1Extension" runat="server" />
<asp:TextBox id="txtIndivPhone2Description" runat="server" />
<asp:TextBox id="txtIndivPhone2" runat="server" />
<asp:TextBox id="txtIndivPhone2Extension" runat="server" />
<asp:TextBox id="txtIndivPhone3Description" runat="server" />
<asp:TextBox id="txtIndivPhone3" runat="server" />
<asp:TextBox id="txtIndivPhone3Extension" runat="server" />
<asp:TextBox id="txtIndivPhone4Description" runat="server" />
<asp:TextBox id="txtIndivPhone4" runat="server" />
<asp:TextBox id="txtIndivPhone4Extension" runat="server" />
<asp:TextBox id="txtIndivEmailAddress1Description" runat="server" />
<asp:TextBox id="txtIndivEmailAddress1" runat="server" />
<asp:TextBox id="txtIndivEmailAddress2Description" runat="server" />
<asp:TextBox id="txtIndivEmailAddress2" runat="server" />
<asp:TextBox id="txtIndivEmailAddress3Description" runat="server" />
<asp:TextBox id="txtIndivEmailAddress3" runat="server" />
<asp:Table id="Table3" runat="server" />
<asp:Table id="Table2324" runat="server" />
<asp:Button id="btnIndivOK" runat="server" />
<asp:Button id="btnIndivCancel" runat="server" />
<asp:Table id="Table1" runat="server" />
<asp:Panel id="panelIndividual" runat="server" />
<asp:Table id="Table117" runat="server" />
<asp:TextBox id="txtCompCompanyName" runat="server" />
<asp:TextBox id="txtCompAddressLine1" runat="server" />
<asp:TextBox id="txtCompAddressLine2" runat="server" />
<asp:TextBox id="txtCompCity" runat="server" />
<asp:TextBox id="txtCompStateProvince" runat="server" />
<asp:TextBox id="txtCompZipCode" runat="server" />
<asp:TextBox id="txtCompCountry" runat="server" />
<asp:TextBox id="txtCompPhone1Description" runat="server" />
<asp:TextBox id="txtCompPhone1" runat="server" />
<asp:TextBox id="txtCompPhone1Extension" runat="server" />
<asp:TextBox id="txtCompPhone2Description" runat="server" />
<asp:TextBox id="txtCompPhone2" runat="server" />
<asp:TextBox id="txtCompPhone2Extension" runat="server" />
<asp:TextBox id="txtCompPhone3Description" runat="server" />
<asp:TextBox id="txtCompPhone3" runat="server" />
<asp:TextBox id="txtCompPhone3Extension" runat="server" />
<asp:TextBox id="txtCompPhone4Description" runat="server" />
<asp:TextBox id="txtCompPhone4" runat="server" />
<asp:TextBox id="txtCompPhone4Extension" runat="server" />
<asp:TextBox id="txtCompEmailAddress1Description" runat="server" />
<asp:TextBox id="txtCompEmailAddress1" runat="server" />
<asp:TextBox id="txtCompEmailAddress2Description" runat="server" />
<asp:TextBox id="txtCompEmailAddress2" runat="server" />
<asp:TextBox id="txtCompEmailAddress3Description" runat="server" />
<asp:TextBox id="txtCompEmailAddress3" runat="server" />
<asp:Table id="Table33" runat="server" />
<asp:Table id="Table234" runat="server" />
<asp:Button id="btnCompOK" runat="server" />
<asp:Button id="btnCompCancel" runat="server" />
<asp:Table id="Table321" runat="server" />
<asp:Panel id="panelCompany" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="lbCompContMrMs" runat="server" /><asp:TableCell id="lbCompContFirstName" runat="server" /><asp:TableCell id="lbCompContMiddleName" runat="server" /><asp:TableCell id="lbCompContLastName" runat="server" /><asp:TableCell id="lbCompContPosition" runat="server" /><asp:TableCell id="lbCompContDepartment" runat="server" /><asp:TableCell id="lbCompContDivision" runat="server" /><asp:TableCell id="lbCompContCompanyName" runat="server" /><asp:TableCell id="lbCompContAddressLine1" runat="server" /><asp:TableCell id="lbCompContAddressLine2" runat="server" /><asp:TableCell id="lbCompContCity" runat="server" /><asp:TableCell id="lbCompContStateProvince" runat="server" /><asp:TableCell id="lbCompContZipCode" runat="server" /><asp:TableCell id="lbCompContCountry" runat="server" /><asp:TableCell id="lbCompContPhone1Description" runat="server" /><asp:TableCell id="lbCompContPhone1" runat="server" /><asp:TableCell id="lbCompContPhone1Extension" runat="server" /><asp:TableCell id="lbCompContPhone2Description" runat="server" /><asp:TableCell id="lbCompContPhone2" runat="server" /><asp:TableCell id="lbCompContPhone2Extension" runat="server" /><asp:TableCell id="lbCompContPhone3Description" runat="server" /><asp:TableCell id="lbCompContPhone3" runat="server" /><asp:TableCell id="lbCompContPhone3Extension" runat="server" /><asp:TableCell id="lbCompContPhone4Description" runat="server" /><asp:TableCell id="lbCompContPhone4" runat="server" /><asp:TableCell id="lbCompContPhone4Extension" runat="server" /><asp:TableCell id="lbCompContEmailAddress1Description" runat="server" /><asp:TableCell id="lbCompContEmailAddress1" runat="server" /><asp:TableCell id="lbCompContEmailAddress2Description" runat="server" /><asp:TableCell id="lbCompContEmailAddress2" runat="server" /><asp:TableCell id="lbCompContEmailAddress3Description" runat="server" /><asp:TableCell id="lbCompContEmailAddress3" runat="server" /><asp:TableCell id="lbIndivMrMs" runat="server" /><asp:TableCell id="lbIndivFirstName" runat="server" /><asp:TableCell id="lbIndivMiddleName" runat="server" /><asp:TableCell id="lbIndivLastName" runat="server" /><asp:TableCell id="lbIndivPosition" runat="server" /><asp:TableCell id="lbIndivDepartment" runat="server" /><asp:TableCell id="lbIndivDivision" runat="server" /><asp:TableCell id="lbIndivCompanyName" runat="server" /><asp:TableCell id="lbIndivAddressLine1" runat="server" /><asp:TableCell id="lbIndivAddressLine2" runat="server" /><asp:TableCell id="lbIndivCity" runat="server" /><asp:TableCell id="lbIndivStateProvince" runat="server" /><asp:TableCell id="lbIndivZipCode" runat="server" /><asp:TableCell id="lbIndivCountry" runat="server" /><asp:TableCell id="lbIndivPhone1Description" runat="server" /><asp:TableCell id="lbIndivPhone1" runat="server" /><asp:TableCell id="lbIndivPhone1Extension" runat="server" /><asp:TableCell id="lbIndivPhone2Description" runat="server" /><asp:TableCell id="lbIndivPhone2" runat="server" /><asp:TableCell id="lbIndivPhone2Extension" runat="server" /><asp:TableCell id="lbIndivPhone3Description" runat="server" /><asp:TableCell id="lbIndivPhone3" runat="server" /><asp:TableCell id="lbIndivPhone3Extension" runat="server" /><asp:TableCell id="lbIndivPhone4Description" runat="server" /><asp:TableCell id="lbIndivPhone4" runat="server" /><asp:TableCell id="lbIndivPhone4Extension" runat="server" /><asp:TableCell id="lbIndivEmailAddress1Description" runat="server" /><asp:TableCell id="lbIndivEmailAddress1" runat="server" /><asp:TableCell id="lbIndivEmailAddress2Description" runat="server" /><asp:TableCell id="lbIndivEmailAddress2" runat="server" /><asp:TableCell id="lbIndivEmailAddress3Description" runat="server" /><asp:TableCell id="lbIndivEmailAddress3" runat="server" /><asp:TableCell id="lbCompCompanyName" runat="server" /><asp:TableCell id="lbCompAddressLine1" runat="server" /><asp:TableCell id="lbCompAddressLine2" runat="server" /><asp:TableCell id="lbCompCity" runat="server" /><asp:TableCell id="lbCompStateProvince" runat="server" /><asp:TableCell id="lbCompZipCode" runat="server" /><asp:TableCell id="lbCompCountry" runat="server" /><asp:TableCell id="lbCompPhone1Description" runat="server" /><asp:TableCell id="lbCompPhone1" runat="server" /><asp:TableCell id="lbCompPhone1Extension" runat="server" /><asp:TableCell id="lbCompPhone2Description" runat="server" /><asp:TableCell id="lbCompPhone2" runat="server" /><asp:TableCell id="lbCompPhone2Extension" runat="server" /><asp:TableCell id="lbCompPhone3Description" runat="server" /><asp:TableCell id="lbCompPhone3" runat="server" /><asp:TableCell id="lbCompPhone3Extension" runat="server" /><asp:TableCell id="lbCompPhone4Description" runat="server" /><asp:TableCell id="lbCompPhone4" runat="server" /><asp:TableCell id="lbCompPhone4Extension" runat="server" /><asp:TableCell id="lbCompEmailAddress1Description" runat="server" /><asp:TableCell id="lbCompEmailAddress1" runat="server" /><asp:TableCell id="lbCompEmailAddress2Description" runat="server" /><asp:TableCell id="lbCompEmailAddress2" runat="server" /><asp:TableCell id="lbCompEmailAddress3Description" runat="server" /><asp:TableCell id="lbCompEmailAddress3" runat="server" /></asp:TableRow></asp:Table>
</form>
</body>
</html>
