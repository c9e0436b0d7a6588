<%@ Page Language="C#" AutoEventWireup="true" Inherits="RenvaZa.DBMgrEx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="mtvDBMgr" runat="server" ActiveViewIndex="0">
<asp:View ID="vueNewAB" runat="server">
<asp:Image ID="logoImage" runat="server" ImageUrl="~/images/blank.gif" />
<asp:Label ID="Label2" runat="server" />
<max:ImageLinkButton ID="btnDBMNewSave" runat="server" OnClick="btnDBMNewSave_Click" />
<max:ImageLinkButton ID="btnDBMNewCancel" runat="server" OnClick="btnDBMNewCancel_Click" CausesValidation="false" />
<asp:Label ID="lblDBNewHeading" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:TextBox ID="txtDBMNewName" runat="server" />
<asp:RequiredFieldValidator ID="vrfDBMNewABName" runat="server" ControlToValidate="txtDBMNewName" Display="Dynamic" Text="*" />
<asp:Label ID="Label11" runat="server" />
<asp:TextBox ID="txtDBMNewDbName" runat="server" />
<asp:DropDownList ID="ddlDBMNewAddrBook" runat="server" OnSelectedIndexChanged="ddlDBMNewAddrBook_SelectedIndexChanged" AutoPostBack="true" />
<asp:RequiredFieldValidator ID="vrfDBMNewDbName" runat="server" ControlToValidate="txtDBMNewDbName" Display="Dynamic" Text="*" />
<asp:RegularExpressionValidator ID="revDBMNewDbName" runat="server" ControlToValidate="txtDBMNewDbName" Display="Dynamic" Text="*" />
<asp:Label ID="Label12" runat="server" />
<asp:DropDownList ID="ddlDBMNewDbCollations" runat="server" />
<asp:RequiredFieldValidator ID="vrfDBMNewCol" runat="server" ControlToValidate="ddlDBMNewDbCollations" Display="Dynamic" Text="*" />
<asp:RadioButton ID="rdDBMNewCreate" runat="server" GroupName="NewMode" AutoPostBack="true" OnCheckedChanged="rdDBMNewCreateEmploy_CheckedChanged" />
<asp:RadioButton ID="rdDBMNewEmploy" runat="server" GroupName="NewMode" AutoPostBack="true" OnCheckedChanged="rdDBMNewCreateEmploy_CheckedChanged" />
<asp:ValidationSummary ID="vsmDBMNew" runat="server" />
<asp:CustomValidator ID="vcmDBMNewExtra" runat="server" />
</asp:View>
<asp:View ID="vueLoginAB" runat="server">
<asp:Label ID="Label3" runat="server" />
<max:ImageLinkButton ID="btnDBMLoginABOK" runat="server" OnClick="btnDBMLoginABOK_Click" />
<max:ImageLinkButton ID="btnDBMLoginABCancel" runat="server" OnClick="btnDBMLoginABCancel_Click" CausesValidation="false" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label13" runat="server" />
<asp:TextBox ID="txtDBMLoginABName" runat="server" />
<asp:Label ID="Label14" runat="server" />
<asp:TextBox ID="txtDBMLoginABUserID" runat="server" />
<asp:RequiredFieldValidator ID="vrfLoginABId" runat="server" ControlToValidate="txtDBMLoginABUserID" Display="Dynamic" Text="*" />
<asp:Label ID="Label15" runat="server" />
<asp:TextBox ID="txtDBMLoginABPwd" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="vrfLoginABPwd" runat="server" ControlToValidate="txtDBMLoginABPwd" Display="Dynamic" Text="*" />
<asp:ValidationSummary ID="vsmLoginAB" runat="server" />
<asp:CustomValidator ID="vcmDBMLoginABExtra" runat="server" />
</asp:View>
<asp:View ID="vueMessage" runat="server">
<asp:Label ID="Label5" runat="server" />
<max:ImageLinkButton ID="btnDBMMsgOK" runat="server" OnClick="btnDBMMsgOK_Click" />
<max:ImageLinkButton ID="btnDBMMsgCancel" runat="server" OnClick="btnDBMMsgCancel_Click" CausesValidation="false" />
<asp:Label ID="lblDBMMsg" runat="server" />
<asp:HiddenField ID="hdfDBMMsgType" runat="server" />
<asp:HiddenField ID="hdfDBMMsgCallerID" runat="server" />
<asp:HiddenField ID="hdfDBMMsgTaskID" runat="server" />
<asp:HiddenField ID="hdfCmdArg01" runat="server" />
<asp:HiddenField ID="hdfCmdArg02" runat="server" />
<asp:HiddenField ID="hdfCmdArg03" runat="server" />
<asp:HiddenField ID="hdfCmdArg04" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
