// The functions the tabbed dialogs (Dialogs/TabbedDialogs: address book, case, opportunity) and their tabs call.
// Paths are relative to the dialog pages.

function GBI(id) { return document.getElementById(id); }

// A dialog loaded into the tabbed-dialog frame (TabDialogFrame.aspx) closes the frame's window.
if (window.parent && window.parent !== window && window.parent.document.getElementById("ifrm"))
  window.close = function () { window.parent.close(); };

// Opens a dialog page (url, width, height) and gives back what it returns; where the browser has no modal
// dialogs, the page opens in a window of its own and nothing is given back.
function openDialog(url, width, height) {
  if (window.showModalDialog)
    return window.showModalDialog(url, window, "help:no;resizable:yes;status:no;dialogWidth:" + width + "px;dialogHeight:" + height + "px");
  window.open(url, "_blank", "width=" + width + ",height=" + height + ",resizable=yes,scrollbars=yes");
  return "";
}

// The key of the current row of a grid (its hidden field <grid>$current; the page's first grid when no id is given).
var GridID = "";
function MG2_getCurrentKey(gridId) {
  var inputs = document.getElementsByTagName("input");
  for (var i = 0; i < inputs.length; i++)
    if (/\$current$/.test(inputs[i].name) && (!gridId || inputs[i].name.indexOf(gridId) >= 0)) return inputs[i].value;
  return "";
}
// The same key, written into an address.
function MG2_getCurrentxKey(gridId) { return encodeURIComponent(MG2_getCurrentKey(gridId)); }

// Pickers: the key of the entry chosen (empty when none is).
function pickEntry(query) { var key = openDialog("../EntryPicker.aspx?" + query, 520, 480); return key && key != "sessionexpired" ? key : ""; }
function openContactPicker(companyKey) { return pickEntry("type=contacts_only&key=" + companyKey); }
function openCompetitorPicker() { return pickEntry("type=all&partners=2"); }
function openPartnerPicker() { return pickEntry("type=all&partners=1"); }

// A UDF's value dialog for the record (objKey) and the UDF (udfKey); its field shows the value chosen.
function showUdfValue(page, objKey, udfKey, mode, fieldId) {
  var value = openDialog("../UDF/" + page + "?entrykey=" + objKey + "&defkey=" + udfKey + "&mode=" + mode, 420, 380);
  if (value && value != "sessionexpired" && GBI(fieldId)) GBI(fieldId).value = value;
  return false;
}
function ShowSimpleUDFValue(objKey, udfKey, mode, fieldId) { return showUdfValue("EditSimpleUDF.aspx", objKey, udfKey, mode, fieldId); }
function ShowTableUDFValue(objKey, udfKey, mode, fieldId) { return showUdfValue("EditTableUDF.aspx", objKey, udfKey, mode, fieldId); }

// The UDF fields of the tab: UDF key to the id of the field that shows it.
var udfFields = {};
function _auc(udfKey, fieldId) { udfFields[udfKey] = fieldId; }

// A key field: its button shows beside it (and the one shown before hides).
var prevUdfBtn = null;
function showUdfBtn(labelId, fieldId, btnId) {
  var btn = GBI(btnId);
  if (prevUdfBtn && prevUdfBtn != btn) prevUdfBtn.style.visibility = "hidden";
  if (btn) btn.style.visibility = "visible";
  prevUdfBtn = btn;
  return false;
}
function debug(text) { if (window.console) console.log(text); }

// The entry's mailing addresses and e-mail addresses.
function openMailingAddresses(entryKey) { openDialog("../ABook/MailingAddresses.aspx?entrykey=" + entryKey, 520, 420); return false; }
function openDefaultEmail(tabId, entryKey) { openDialog("../AddressBook/Emails/DefaultEmail.aspx?key=" + entryKey, 460, 360); return false; }

// The entry's read access follows its full access: a public entry is readable by all.
function controlReadAccess(tabId) {
  var full = GBI(tabId + "_fieldFullAccess"), read = GBI(tabId + "_fieldReadAccess");
  if (full && read && full.value == "Public") read.value = "Public";
}

// The opportunity's status: the reasons of the status chosen, and which status inputs may be used.
function statusInputs() { return document.getElementsByName("oppStatus"); }
function _fillReasonDropdown() {
  var list = GBI(fieldReason), reasons = window["reasonList_" + GBI(hidStatus).value];
  if (!list) return;
  list.options.length = 0;
  if (!reasons) return;
  for (var i = 0; i < reasons.length; i++) {
    list.options[i] = new Option(reasons[i][0], reasons[i][1]);
    if (window.currentReasonValue && reasons[i][1] == currentReasonValue) list.selectedIndex = i;
  }
}
// Editing: a closed status (won, lost, abandoned, suspended) takes a completion date, a reason and a comment.
function edit_mode() {
  var inputs = statusInputs();
  for (var i = 0; i < inputs.length; i++) inputs[i].onchange = edit_mode;
  var status = GBI(hidStatus).value, closed = status == "1" || status == "2" || status == "4" || status == "5";
  GBI(fieldCompletionDate).disabled = GBI(fieldReason).disabled = GBI(fieldComment).disabled = !closed;
  if (closed) _fillReasonDropdown();
}
// New and Updated are statuses the program sets, not the user.
function disable_new_and_update() {
  var inputs = statusInputs();
  for (var i = 0; i < inputs.length; i++) if (inputs[i].value == "0" || inputs[i].value == "6") inputs[i].disabled = true;
}
function disable_for_view_mode() {
  var inputs = statusInputs();
  for (var i = 0; i < inputs.length; i++) inputs[i].disabled = true;
}

// The sales-strategy choice: the option already chosen is not offered again.
function disableRbSelectorOn(index) {
  for (var i = 0, input; (input = GBI(rbSelector + "_" + i)) != null; i++) input.disabled = i == index;
}

// A date box filled by its calendar: Delete or Backspace empties it, Tab leaves it, other keys do nothing.
function allowDeleteOnly(box) {
  var key = window.event ? window.event.keyCode : 0;
  if (key == 9) return true;
  if (key == 8 || key == 46) box.value = "";
  return false;
}

// A search dialog's product or category (which: "Product" or "Category"): the value chosen goes into its box.
function showUDFItems(url, which, product, category) {
  var value = openDialog(url, 420, 380);
  if (value && value != "sessionexpired" && GBI("txt" + which)) GBI("txt" + which).value = value;
  return false;
}
// Opens a dialog page (its url, the opener, the features of a modal dialog).
function openModalWindow_Gen(url, opener, features) {
  var w = /dialogWidth:(\d+)/.exec(features), h = /dialogHeight:(\d+)/.exec(features);
  return openDialog(url, w ? w[1] : 600, h ? h[1] : 500);
}
// A case's status: a resolving one (of resolving) makes the resolution's article fields usable.
function OnStatusChange(list, resolving) {
  var resolved = false;
  for (var i = 0; i < resolving.length; i++) if (resolving[i] == list.value) resolved = true;
  var names = ["fieldEditArticleNumber", "btnBrowse"];
  for (var n = 0; n < names.length; n++) { var e = GBI(list.id.replace(/[^_]*$/, names[n])); if (e) e.disabled = !resolved; }
}
function setFocus(id) { var e = GBI(id); if (e && e.focus) e.focus(); }
