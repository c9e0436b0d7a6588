<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.EmailDialog.SendEmail" %>
<html>
<head><title>SendEmail</title></head>
<body>
<form id="SendEmailForm" runat="server">
<input type="hidden" id="hidSelectedValues" runat="server" />
<input type="hidden" id="hidCurrentKey" runat="server" />
<input type="hidden" id="fakePostback" runat="server" />
<asp:Label id="preselectedTo" runat="server" />
<asp:TextBox id="fieldTo" runat="server" />
<asp:TextBox id="fieldCc" runat="server" />
<asp:TextBox id="fieldBcc" runat="server" />
<asp:TextBox id="fieldSubject" runat="server" />
<asp:TextBox id="fieldBody" runat="server" />
<input type="file" id="fieldAttachment" runat="server" />
<input type="hidden" id="hidAttachment" runat="server" />
<input type="file" id="fieldAttachment2" runat="server" />
<input type="hidden" id="hidAttachment2" runat="server" />
<input type="file" id="fieldAttachment3" runat="server" />
<input type="hidden" id="hidAttachment3" runat="server" />
<input type="file" id="fieldAttachment4" runat="server" />
<input type="hidden" id="hidAttachment4" runat="server" />
<asp:TextBox id="fieldNote" runat="server" />
<asp:CheckBox id="cbIncludeBody" runat="server" />
<asp:CheckBox id="cbSaveInDocs" runat="server" />
<asp:Button id="btnSend" runat="server" OnClick="btnSend_Click" />
<asp:Button id="btnCancel" runat="server" OnClick="btnCancel_Click" />
</form>
</body>
</html>
