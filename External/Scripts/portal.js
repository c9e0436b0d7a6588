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
    compact.style.display = showFull ? "none" : "";
  }
};
