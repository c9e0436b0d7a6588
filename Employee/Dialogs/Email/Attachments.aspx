<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.Attachments" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title>
<script type="text/javascript">
// Opened in a window (no showModalDialog): the send e-mail dialog that opened it stands for its dialogArguments.
if (!window.dialogArguments) window.dialogArguments = window.opener;
</script></head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="hidMessageFolderPath" runat="server" />
    <asp:Label id="lblFileBrowseHeader" runat="server" />
    <asp:FileUpload id="fileAttachment" runat="server" />
    <asp:Label id="lblAddFileToList" runat="server" />
    <asp:Button id="attach_file_btn" runat="server" OnClick="btnAttachFile_Click" />
    <asp:Label id="lblCurrentAttachments" runat="server" />
    <asp:ListBox id="atach_file_list" runat="server" />
    <asp:Button id="remove_file_btn" runat="server" OnClick="btnRemoveFile_Click" />
    <asp:Button id="close_btn" runat="server" OnClick="btnClose_Click" />
    <asp:Label id="lblFileSize" runat="server" />
  </form>
</body>
</html>
