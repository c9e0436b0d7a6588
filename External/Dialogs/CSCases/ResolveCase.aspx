<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.ResolveCase" %>
<html>
<head><title>ResolveCase</title>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
// Hours (a number or h:mm) times the rate give the fee.
function calculateCaseFee(time, rate, fee) {
  var t = time.value.split(":"), hours = parseFloat(t[0]) || 0;
  if (t.length > 1) hours += (parseFloat(t[1]) || 0) / 60;
  var r = parseFloat(rate.value);
  if (!isNaN(r)) fee.value = (hours * r).toFixed(2);
}
// Opens a dialog page (the url, its opener, the dialog's features).
function openModalWindow_Gen(url, opener, features) {
  var w = /dialogWidth:(\d+)/.exec(features), h = /dialogHeight:(\d+)/.exec(features);
  return window.open(url, "_blank", "width=" + (w ? w[1] : 600) + ",height=" + (h ? h[1] : 500) + ",resizable=yes,scrollbars=yes");
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:Label id="caseNumber" runat="server" />
<asp:Label id="clientName" runat="server" />
<asp:Button id="OkButton" runat="server" />
<asp:Button id="CancelButton" runat="server" />
<asp:Label id="assignedTo" runat="server" />
<asp:Label id="resolvedBy" runat="server" />
<asp:Label id="resolutionDate" runat="server" />
<asp:DropDownList id="statusList" runat="server" />
<asp:DropDownList id="billingType" runat="server" />
<asp:TextBox id="billableTime" runat="server" />
<asp:TextBox id="billingRate" runat="server" />
<asp:TextBox id="caseFee" runat="server" />
<asp:TextBox id="resolutionDetails" runat="server" />
<asp:CheckBox id="createDraftArticle" runat="server" />
<asp:CheckBox id="useArticle" runat="server" />
<asp:Label id="Label1" runat="server" />
<asp:TextBox id="articleNumber" runat="server" />
<asp:Label id="Label2" runat="server" />
<asp:TextBox id="articleTitle" runat="server" />
<asp:Button id="BrowseButton" runat="server" />
<asp:Button id="DetailsButton" runat="server" />
<asp:CheckBoxList id="actionsList" runat="server"><asp:ListItem Value="0">Send the assignee an e-mail</asp:ListItem><asp:ListItem Value="1">Send the case owner an e-mail</asp:ListItem><asp:ListItem Value="2">Send the client an e-mail</asp:ListItem></asp:CheckBoxList>
<asp:CheckBoxList id="attachmentsList" runat="server"><asp:ListItem Value="0">Attach the article</asp:ListItem><asp:ListItem Value="1">Attach the article</asp:ListItem><asp:ListItem Value="2">Attach the article</asp:ListItem></asp:CheckBoxList>
</form>
</body>
</html>
