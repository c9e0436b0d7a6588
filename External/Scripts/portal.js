// The functions the portal's header and content pages call (menus, shortcuts, help).

// Opens the drop-down menu list next to its head; a second click closes it.
function openddmenu(head, listId) {
  var list = document.getElementById(listId);
  if (!list) return false;
  var open = list.style.display == "block";
  var lists = document.getElementsByClassName ? document.getElementsByClassName("ddmenulist") : [];
  for (var i = 0; i < lists.length; i++) lists[i].style.display = "none";
  list.style.display = open ? "none" : "block";
  return false;
}
// Highlights a menu head under the mouse.
function ddmh(head, state) { head.className = state == "over" ? "ddmenuhead ddmenuhead_over" : "ddmenuhead"; }

// Help menu: h the help contents, a about, o log out to the address given.
function HM(what, url) {
  if (what == "o") { window.location = url; return false; }
  if (what == "h") { window.open("../Help/", "help"); return false; }
  if (what == "a") { window.open("../Dialogs/HelpAbout.aspx", "about", "width=460,height=420,resizable=yes"); return false; }
  return false;
}

// A menu block's title: its content shows or hides.
function sh(id, linkId) {
  var content = document.getElementById("menublockcontent" + id);
  if (content) content.style.display = content.style.display == "none" ? "" : "none";
}

// Shortcuts: the images swap with the mouse, a click goes to the shortcut's page.
function sh_show(id, which) {
  var names = ["", "_on", "_over"];
  for (var i = 0; i < names.length; i++) { var e = document.getElementById(id + names[i]); if (e) e.className = names[i] == which ? "visible" : "hidden"; }
}
function sh_setbg(div, id) { sh_show(id, "_over"); }
function sh_clearbg(div, id) { sh_show(id, ""); }
function sh_down(div) { }
function sh_up(div, id) { var url = typeof secswitcher == "function" ? secswitcher(id) : ""; if (url) window.location = url; }
function sh_upex(div, url) { window.open(url); }
function switchmodule(i) { }

// The menu panel's pin: full or compact.
var mp = {
  switchMode: function () {
    var full = document.getElementById("menupanelFull"), compact = document.getElementById("menupanelCompact");
    if (!full || !compact) return;
    var showFull = full.style.display == "none";
    full.style.display = showFull ? "" : "none";
    compact.style.display = showFull ? "none" : "block";   // the style sheet hides it at first
  }
};

// Menu commands. A command the page greys out does nothing.
function menuOn(div) { return !div.getAttribute("disabled"); }
// Opens a dialog page; once it is closed, then() runs.
function openDialogThen(url, width, height, then) {
  if (window.showModalDialog) {
    window.showModalDialog(url, window, "help:no;resizable:yes;dialogWidth:" + width + "px;dialogHeight:" + height + "px");
    if (then) then();
    return;
  }
  var win = window.open(url, "_blank", "width=" + width + ",height=" + height + ",resizable=yes,scrollbars=yes");
  if (then && win) var timer = setInterval(function () { if (win.closed) { clearInterval(timer); then(); } }, 500);
}
// A command whose dialog stores what the page shows next (a search, a new record): the page posts the command
// back once the dialog is closed.
function menuDialog(url, width, height, command) { openDialogThen(url, width, height, function () { maxMenuCommand(command); }); }
// The list's selection boxes: all, none or the others ("invert").
function gridSelect(how) {
  var inputs = document.getElementsByTagName("input");
  for (var i = 0; i < inputs.length; i++)
    if (inputs[i].type == "checkbox" && /\$sel$/.test(inputs[i].name))
      inputs[i].checked = how == "all" ? true : how == "none" ? false : !inputs[i].checked;
  return false;
}
// The key of the list's current row (its hidden field <grid>$current), written into an address.
function MG2_getCurrentxKey(gridId) {
  var inputs = document.getElementsByTagName("input");
  for (var i = 0; i < inputs.length; i++)
    if (/\$current$/.test(inputs[i].name) && (!gridId || inputs[i].name.indexOf(gridId) >= 0)) return encodeURIComponent(inputs[i].value);
  return "";
}
// A double click on a row of the address book, the opportunities or the cases opens that record's dialog (the
// tabbed-dialog frame with its key); the list is refreshed once the dialog is closed.
var recordDialogs = { addressbook: ["AddressBook", 740, 570], opportunities: ["Opportunity", 680, 570], cscases: ["CustomerCase", 680, 560] };
document.addEventListener("dblclick", function (ev) {
  var row = ev.target.closest ? ev.target.closest("table.maxgrid tr[onclick]") : null;
  var d = recordDialogs[location.pathname.replace(/^.*\/|\.aspx$/gi, "").toLowerCase()];
  if (!row || !d) return;
  row.onclick();
  menuDialog("../Dialogs/TabbedDialogs/TabDialogFrame.aspx?TabDialog=" + d[0] + "&key=" + MG2_getCurrentxKey(""), d[1], d[2], "REFRESH");
});
