<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.AdminDialogs.QInfoDialog" %>
<html>
<head>
<title>Quick Info</title>
<script type="text/javascript">
// The quick-info groups the page declares (Groups[...] = new Group(id, name); AddLink(label, field)),
// and udfs[i] = [key, name], the user-defined fields an item may show.
var Groups = [], udfs = [];
function Group(id, name) { this.id = id; this.name = name; this.links = []; }
Group.prototype.AddLink = function (text, url) { this.links.push({ text: text, url: url }); };
// Fills the hidden fields the save reads: "id\tname\t" per group, "group\tlink\ttext\turl\t" per link.
function event_save() {
  var g = "", l = "", n = 0;
  for (var i = 0; i < Groups.length; i++) {
    g += Groups[i].id + "\t" + Groups[i].name + "\t";
    for (var j = 0; j < Groups[i].links.length; j++)
      l += Groups[i].id + "\t" + (++n) + "\t" + Groups[i].links[j].text + "\t" + Groups[i].links[j].url + "\t";
  }
  document.getElementById("hidGroups").value = g;
  document.getElementById("hidLinks").value = l;
  return true;
}
</script>
</head>
<body>
<form id="QInfoForm" runat="server">
<h1 id="pageTitle" runat="server"></h1>
<h2 id="innerTitle" runat="server"></h2>
<input type="hidden" id="hidGroups" runat="server" />
<input type="hidden" id="hidLinks" runat="server" />
<asp:PlaceHolder id="scriptPlaceHolder" runat="server" />
<asp:Button id="buttonOk" runat="server" Text="OK" />
<asp:Button id="buttonCancel" runat="server" Text="Cancel" />
</form>
</body>
</html>
