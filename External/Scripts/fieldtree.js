// The field trees (Dialogs/MergeFieldList.aspx, Dialogs/AdvSearch/ListOfFields.aspx): folders open and close, a field
// clicked goes to the page that shows the list (its addSelectedField) or, by its name, back to the window that opened it.

function byIdEnd(id) {
  var e = document.getElementById(id);
  if (e) return e;
  var all = document.getElementsByTagName("*");
  for (var i = 0; i < all.length; i++) if (all[i].id && all[i].id.length > id.length && all[i].id.substr(all[i].id.length - id.length - 1) == "_" + id) return all[i];
  return null;
}
function expand(code) {
  var folder = byIdEnd("fldr_" + code), icon = document.getElementById("icon_" + code);
  var open = !window["var_" + code];
  window["var_" + code] = open;
  if (folder) folder.style.display = open ? "" : "none";
  if (icon && window.colBtnUrl) icon.src = open ? colBtnUrl : expBtnUrl;
}
function __updateCaller(item, title, id) {
  if (window.parent != window && parent.addSelectedField) { parent.addSelectedField(title, id); return; }
  window.returnValue = title;
  window.close();
}
