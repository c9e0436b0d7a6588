<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.CSGlobalEditBasicInfo" %>
<%@ Register TagPrefix="max" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<asp:PlaceHolder id="phScript" runat="server" />
<input type="hidden" id="hidPostBackCmd" runat="server" />
<asp:Button id="btnSubTabBI" runat="server" CssClass="subTabSelected" OnClick="btnSubTabBI_Click" />
<asp:Button id="btnSubTabUDFs" runat="server" CssClass="subTab" OnClick="btnSubTabUDFs_Click" />
<asp:MultiView id="mtvCaseInfo" runat="server" ActiveViewIndex="0">
<asp:View id="vueBasicInfo" runat="server">
<div id="divCaseDesc" runat="server"><asp:Label id="lblCaseDesc" runat="server" />
<table>
<tr><td><asp:Label id="lblContactName" runat="server" /></td><td><input type="hidden" id="SelectedContactKey" runat="server" /><asp:DropDownList id="ddlContactName" runat="server" /> <asp:Button id="btnPickupContact" runat="server" Text="..." OnClick="btnPickupContact_Click" /></td></tr>
<tr><td><asp:Label id="lblProdSvs" runat="server" /></td><td><asp:TextBox id="txtProdSvs" runat="server" ReadOnly="true" /> <asp:Button id="btnPickupProdSvs" runat="server" Text="..." OnClick="btnPickupProdSvs_Click" /></td></tr>
<tr><td><asp:Label id="lblCategories" runat="server" /></td><td><asp:TextBox id="txtCategories" runat="server" ReadOnly="true" /> <asp:Button id="btnPickupCategory" runat="server" Text="..." OnClick="btnPickupCategory_Click" /></td></tr>
<tr><td><asp:Label id="lblSub" runat="server" /></td><td><max:MaxComboBox id="mcbSubject" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDesc" runat="server" /></td><td><asp:TextBox id="txtDesc" runat="server" TextMode="MultiLine" /></td></tr>
</table>
</div>
<div id="divCaseDetails" runat="server"><asp:Label id="lblCaseDetails" runat="server" />
<table>
<tr><td><asp:Label id="lblCaseQueue" runat="server" /></td><td><asp:DropDownList id="ddlQueue" runat="server" /></td></tr>
<tr><td><asp:Label id="lblCaseType" runat="server" /></td><td><asp:DropDownList id="ddlType" runat="server" /></td></tr>
<tr><td><asp:Label id="lblCaseReason" runat="server" /></td><td><asp:DropDownList id="ddlReason" runat="server" /></td></tr>
<tr><td><asp:Label id="lblCaseOrigin" runat="server" /></td><td><asp:DropDownList id="ddlOrigin" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDeadline" runat="server" /></td><td><input type="hidden" id="hidDeadLineValue" runat="server" /><asp:DropDownList id="ddlDeadline" runat="server" /></td></tr>
<tr><td><asp:Label id="lblStatus" runat="server" /></td><td><asp:DropDownList id="ddlStatus" runat="server" /></td></tr>
<tr><td><asp:Label id="lblOwner" runat="server" /></td><td><asp:DropDownList id="ddlOwner" runat="server" /></td></tr>
<tr><td><asp:Label id="lblAssignTo" runat="server" /></td><td><asp:DropDownList id="ddlAssignTo" runat="server" /></td></tr>
<tr><td><asp:Label id="lblPriority" runat="server" /></td><td><asp:DropDownList id="ddlPriority" runat="server" /></td></tr>
<tr><td><asp:Label id="lblSeverity" runat="server" /></td><td><asp:DropDownList id="ddlSeverity" runat="server" /></td></tr>
</table>
</div>
</asp:View>
<asp:View id="vueUdf" runat="server">
<asp:CheckBox id="chkShowHidden" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowHidden_CheckedChanged" />
<asp:Table id="tblUdfContent" runat="server"><asp:TableRow id="ContentRow" runat="server"><asp:TableCell id="cellUdf" runat="server">
<asp:Table id="tblUdfTreeView" runat="server"><asp:TableRow runat="server"><asp:TableCell id="cellTreeView" runat="server">
<asp:TreeView id="tvwUdfs" runat="server" />
</asp:TableCell></asp:TableRow></asp:Table>
</asp:TableCell></asp:TableRow></asp:Table>
</asp:View>
</asp:MultiView>
