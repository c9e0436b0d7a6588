<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.AbGlobalEditBasicInfo" %>
<%@ Register TagPrefix="max" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<asp:Button id="btnSubTabBI" runat="server" Text="Basic info" CssClass="subTabSelected" OnClick="btnSubTabBI_Click" />
<asp:Button id="btnSubTabUDFs" runat="server" Text="User-defined fields" CssClass="subTab" OnClick="btnSubTabUDFs_Click" />
<asp:MultiView id="mtvInfo" runat="server" ActiveViewIndex="0">
<asp:View id="vueBasicInfo" runat="server">
<table>
<tr><td><asp:Label id="lblMrMs" runat="server" /></td><td><max:MaxComboBox id="mcbMrMs" runat="server" /></td></tr>
<tr><td><asp:Label id="lblFirstName" runat="server" /></td><td><max:MaxComboBox id="mcbFirstName" runat="server" /></td></tr>
<tr><td><asp:Label id="lblMiddleName" runat="server" /></td><td><max:MaxComboBox id="mcbMiddleName" runat="server" /></td></tr>
<tr><td><asp:Label id="lblLastName" runat="server" /></td><td><asp:TextBox id="txtLastName" runat="server" /></td></tr>
<tr><td><asp:Label id="lblPosition" runat="server" /></td><td><max:MaxComboBox id="mcbPosition" runat="server" /></td></tr>
<tr><td><asp:Label id="lblSalutation" runat="server" /></td><td><max:MaxComboBox id="mcbSalutation" runat="server" /></td></tr>
<tr><td><asp:Label id="lblCompany" runat="server" /></td><td><max:MaxComboBox id="mcbCompany" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDept" runat="server" /></td><td><max:MaxComboBox id="mcbDept" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDivision" runat="server" /></td><td><max:MaxComboBox id="mcbDiv" runat="server" /></td></tr>
<tr><td><asp:Label id="lblAddr1" runat="server" /></td><td><max:MaxComboBox id="mcbAddr1" runat="server" /></td></tr>
<tr><td><asp:Label id="lblAddr2" runat="server" /></td><td><max:MaxComboBox id="mcbAddr2" runat="server" /></td></tr>
<tr><td><asp:Label id="lblCity" runat="server" /></td><td><max:MaxComboBox id="mcbCity" runat="server" /></td></tr>
<tr><td><asp:Label id="lblState" runat="server" /></td><td><max:MaxComboBox id="mcbState" runat="server" /></td></tr>
<tr><td><asp:Label id="lblZip" runat="server" /></td><td><max:MaxComboBox id="mcbZip" runat="server" /></td></tr>
<tr><td><asp:Label id="lblCountry" runat="server" /></td><td><max:MaxComboBox id="mcbCountry" runat="server" /></td></tr>
<tr><td><max:MaxComboBox id="mcbPhoneName_1" runat="server" /></td><td><max:MaxComboBox id="mcbPhoneNo_1" runat="server" /> <max:MaxComboBox id="mcbPhoneExt_1" runat="server" /></td></tr>
<tr><td><max:MaxComboBox id="mcbPhoneName_2" runat="server" /></td><td><max:MaxComboBox id="mcbPhoneNo_2" runat="server" /> <max:MaxComboBox id="mcbPhoneExt_2" runat="server" /></td></tr>
<tr><td><max:MaxComboBox id="mcbPhoneName_3" runat="server" /></td><td><max:MaxComboBox id="mcbPhoneNo_3" runat="server" /> <max:MaxComboBox id="mcbPhoneExt_3" runat="server" /></td></tr>
<tr><td><max:MaxComboBox id="mcbPhoneName_4" runat="server" /></td><td><max:MaxComboBox id="mcbPhoneNo_4" runat="server" /> <max:MaxComboBox id="mcbPhoneExt_4" runat="server" /></td></tr>
<tr><td><max:MaxComboBox id="mcbEmailName_1" runat="server" /></td><td><max:MaxComboBox id="mcbEmail_1" runat="server" /></td></tr>
<tr><td><max:MaxComboBox id="mcbEmailName_2" runat="server" /></td><td><max:MaxComboBox id="mcbEmail_2" runat="server" /></td></tr>
<tr><td><max:MaxComboBox id="mcbEmailName_3" runat="server" /></td><td><max:MaxComboBox id="mcbEmail_3" runat="server" /></td></tr>
<tr><td><asp:Label id="lblWeb" runat="server" /></td><td><max:MaxComboBox id="mcbWebsite" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDoNot" runat="server" /></td><td><asp:TextBox id="txtDoNot" runat="server" ReadOnly="true" /> <asp:Button id="btnPickupDoNot" runat="server" Text="..." OnClick="btnPickupItem_Click" /></td></tr>
<tr><td><asp:Label id="lblCategory" runat="server" /></td><td><asp:TextBox id="txtCategory" runat="server" ReadOnly="true" /> <asp:Button id="btnPickupCategory" runat="server" Text="..." OnClick="btnPickupItem_Click" /></td></tr>
</table>
<asp:Panel id="panMxEx" runat="server"><asp:Label id="lblMxEx" runat="server" /> <asp:TextBox id="txtMxEx" runat="server" ReadOnly="true" /> <asp:Button id="btnPickupMxEx" runat="server" Text="..." OnClick="btnPickupItem_Click" /></asp:Panel>
<asp:Panel id="panTerritory" runat="server"><asp:Label id="lblTerritory" runat="server" /> <asp:DropDownList id="ddlTerritory" runat="server" /> <asp:Label id="lblStatus" runat="server" /> <asp:DropDownList id="ddlTerritoryStatus" runat="server" /></asp:Panel>
<table>
<tr><td><asp:Label id="lblAccountMgr" runat="server" /></td><td><asp:DropDownList id="ddlAccountMgr" runat="server" /></td></tr>
<tr><td><asp:Label id="lblReadAccess" runat="server" /></td><td><asp:DropDownList id="ddlReadAccess" runat="server" /></td></tr>
<tr><td><asp:Label id="lblFullAccess" runat="server" /></td><td><asp:DropDownList id="ddlFullAccess" runat="server" /></td></tr>
<tr><td><asp:Label id="lblPartner" runat="server" /></td><td><asp:DropDownList id="ddlPartner" runat="server" /> <asp:Button id="btnPickupPartner" runat="server" Text="..." OnClick="btnPickupItem_Click" /><asp:HiddenField id="SelectedPartnerKey" runat="server" /></td></tr>
<tr><td><asp:Label id="lblSalesLead" runat="server" /></td><td><asp:DropDownList id="ddlSalesLead" runat="server" /></td></tr>
<tr><td><asp:Label id="lblLeadStatus" runat="server" /></td><td><asp:DropDownList id="ddlLeadStatus" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlLeadStatus_SelectedIndexChanged" /></td></tr>
</table>
<asp:HiddenField id="hdfEmail1MandatoryFlag" runat="server" />
<asp:HiddenField id="hdfEmail2MandatoryFlag" runat="server" />
<asp:HiddenField id="hdfEmail3MandatoryFlag" runat="server" />
<asp:HiddenField id="hdfWebsiteMandatoryFlag" runat="server" />
</asp:View>
<asp:View id="vueUdf" runat="server">
<asp:CheckBox id="chkShowHidden" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowHidden_CheckedChanged" />
<asp:TreeView id="tvwUdfs" runat="server" />
</asp:View>
</asp:MultiView>
