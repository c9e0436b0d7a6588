// The Employee dialogs' browser functions: each dialog page that calls them includes this file
// (Dialogs/Scripts/dialogs.js). Keys the pages hand over are URL-encoded already.

function GBI(id) { return document.getElementById(id); }

// Puts the cursor into the field of that ID.
function setFocus(id) { var e = GBI(id); if (e && e.focus) e.focus(); }

// A dialog loaded into the tabbed-dialog frame (TabDialogFrame.aspx) closes the frame's window.
if (window.parent && window.parent !== window && window.parent.document.getElementById('ifrm'))
  window.close = function () { window.parent.close(); };

// The dialog's base folder (Dialogs/) from the including page, as the page names this file.
function dialogsRoot() {
  var scripts = document.getElementsByTagName('script');
  for (var i = 0; i < scripts.length; i++) {
    var src = scripts[i].getAttribute('src') || '';
    if (src.indexOf('Scripts/dialogs.js') >= 0) return src.substring(0, src.indexOf('Scripts/dialogs.js'));
  }
  return '';
}

// Opens a page (relative to the calling page) in a dialog window of that size.
function openDialog(url, width, height) {
  return window.open(url, '_blank', 'width=' + (width || 600) + ',height=' + (height || 480) + ',resizable=yes,scrollbars=yes,status=yes');
}

// Browsers without showModalDialog: the dialog opens in a window of its size, which gets the arguments
// (dialogArguments, again after each post-back). The call returns nothing at once, as a cancelled dialog does; when
// the window is closed with a value (returnValue), the handler that opened it runs again, and this time the call
// returns that value. A window closed with none leaves things as they were.
var modalAnswer = null;
if (!window.showModalDialog) window.showModalDialog = function (url, args, features) {
  if (modalAnswer && modalAnswer.url == url) { var value = modalAnswer.value; modalAnswer = null; return value; }
  var first = arguments.callee, ev = window.event, self = ev && ev.currentTarget ? ev.currentTarget : window;
  while (first.caller) first = first.caller;
  var again = first.arguments ? Array.prototype.slice.call(first.arguments) : [];
  var w = /dialogWidth:\s*(\d+)/.exec(features || ''), h = /dialogHeight:\s*(\d+)/.exec(features || '');
  var opened = openDialog(url, w ? w[1] : 600, h ? h[1] : 480);
  var t = setInterval(function () {
    if (opened && !opened.closed) { try { if (opened.dialogArguments === undefined) opened.dialogArguments = args; } catch (e) { } return; }
    clearInterval(t);
    var answer = opened ? opened.returnValue : undefined;
    if (answer === undefined || answer === null || first === window.showModalDialog) return;
    modalAnswer = { url: url, value: answer };
    try { first.apply(self, again); } finally { modalAnswer = null; }
  }, 200);
  if (opened) opened.dialogArguments = args;
};

// Opens a dialog and reloads this page once the dialog is closed, so it shows what the dialog changed (or runs done).
function openDialogAndReload(url, width, height, done) {
  var w = openDialog(url, width, height);
  var t = setInterval(function () { if (!w || w.closed) { clearInterval(t); if (done) done(); else window.location.reload(); } }, 500);
  return w;
}

// Hides a toolbar dropdown's list (the dropdown's ID).
function HideMenu(id) { var l = GBI(id + '_list'); if (l) l.style.display = 'none'; }

// Whether the open record was changed since it was shown (the notes tab's Close asks first when it was).
var bEdited = false;
// Notes tab: typing in the note marks it changed.
function noteTextOnKeyDown(box) { bEdited = true; }

// Closing a record that is not saved: asks first (the page's JSS_MsgCloseConfirm).
function ConfirmClose() { return confirm(JSS_MsgCloseConfirm); }

// Case and opportunity dialogs: a task, an appointment or an opportunity for the record, the case resolved.
function createTask(key) { openDialog(dialogsRoot() + 'Hotlist/HotlistTask.aspx?mode=new&key=' + key, 600, 520); return false; }
function createAppt(key, emailKey) { openDialog(dialogsRoot() + 'TabbedDialogs/TabDialogFrame.aspx?TabDialog=Appointment&linkKey=' + key, 740, 560); return false; }
function createOpp(key, contactKey) { openDialog(dialogsRoot() + 'TabbedDialogs/TabDialogFrame.aspx?TabDialog=Opportunity&masterKey=' + (contactKey || key), 682, 570); return false; }
function ResolveCaseDialog(key) { openDialogAndReload(dialogsRoot() + 'CSCases/Resolve.aspx?key=' + key, 500, 420); return false; }

// Phone calls from a record's dialog: the dialer for a call made, the timer for a call received, the task timer.
function openPhoneMakeCallFromDialog(key, gridId) { openDialog(dialogsRoot() + 'PhoneDailer/PhoneCallPrompt.aspx?gridID=' + gridId + '&selectedEntryKey=' + key, 420, 300); return false; }
function openPhoneTimerFromDialog(key, gridId) { openDialog(dialogsRoot() + 'PhoneDailer/PhoneTimer.aspx?mode=receive&fromDialog=true&gridID=' + gridId + '&selectedEntryKey=' + key, 520, 420); return false; }
function openTimerHelperDialog(gridId, key) { openDialog(dialogsRoot() + '../Content/Timer.aspx?gridID=' + gridId + '&selectedEntryKey=' + key, 420, 300); return true; }

// Grids: the key of the grid's current row (its hidden field <grid>$current); a click in a row makes that row current first.
function MG2_getCurrentKey(gridId) {
  var e = window.event, row = e && e.target && e.target.closest ? e.target.closest('tr[onclick]') : null;
  if (row) row.onclick();
  var f = document.getElementsByName(gridId + '$current');
  return f.length ? f[0].value : '';
}

// Activities: the features of the task and appointment dialogs; a group appointment asks whether to change it for
// all its attendees, a recurring one whether for the whole series (OK) or this occurrence only (Cancel): the page's
// JSS_ApptAskGroup and JSS_ApptAskSeries, {0} the verb.
var global_IE6 = false;
var taskDialogParams = 'edge:raised;help:no;resizable:yes;status:yes;scroll:no;dialogWidth:600px;dialogHeight:520px;';
var apptDialogParams = 'edge:raised;help:no;resizable:yes;status:yes;scroll:no;dialogWidth:740px;dialogHeight:560px;';
function apptListed(list, id) { for (var i = 0; list && i < list.length; i++) if (list[i] == id) return true; return false; }
function apptText(id) {
  for (var i = 0; window.ApptInfo && i < ApptInfo.length; i++) if (ApptInfo[i].split('|')[0] == id) return ApptInfo[i].substring(ApptInfo[i].indexOf('|') + 1);
  return '';
}
function askAboutGroup(id, verb) { return apptListed(window.GroupApps, id) && confirm(JSS_ApptAskGroup.replace('{0}', verb) + '\n' + apptText(id)); }
function askAboutReccurring(id, verb) { return apptListed(window.RecApps, id) && confirm(JSS_ApptAskSeries.replace('{0}', verb) + '\n' + apptText(id)); }

// Appointment dialog: Options shows or hides the appointment's options (alarm, its lead time, priority) on its basic info.
function showOptionsDlg() {
  var rows = document.getElementsByTagName('tr');
  for (var i = 0; i < rows.length; i++) if (/\brecord_options\b/.test(rows[i].className)) rows[i].style.display = rows[i].style.display == 'none' ? '' : 'none';
  return false;
}

// Reminder: opens the task or appointment of a due alarm (type 0 a task).
function ShowAlarmDialog(type, key, userKey) {
  if (type == '0') openDialog(dialogsRoot() + 'Hotlist/HotlistTask.aspx?key=' + encodeURIComponent(key), 600, 520);
  else openDialog(dialogsRoot() + 'TabbedDialogs/TabDialogFrame.aspx?TabDialog=Appointment&key=' + encodeURIComponent(key) + '&forUser=' + encodeURIComponent(userKey), 740, 560);
}

// Calendar: the go-to-date dialog hands the date (kept in the session) to its opener, which shows it.
function DoSubmit() {
  var d = GBI('gotodate');
  window.returnValue = d ? d.value : '';
  try { if (window.opener && !window.opener.closed) window.opener.location.reload(); } catch (e) { }
  window.close();
}

// Colour picker: a click on a colour chooses it (RRGGBB) and marks its cell.
function selectColor(color) {
  var h = GBI('ColorSelection');
  if (h && h.value && GBI('color' + h.value.replace('#', ''))) GBI('color' + h.value.replace('#', '')).style.outline = '';
  if (h) h.value = '#' + color;
  if (GBI('color' + color)) GBI('color' + color).style.outline = '2px solid black';
}

// Column setups: a column list is being read, merge fields are picked for a column, the view is previewed.
function ShowProgress(control) { document.body.style.cursor = 'wait'; return true; }
function callMergeFieldDlg(mode, key) {
  openDialog(dialogsRoot() + 'SelectMergeFieldsDlg.aspx?ownertype=' + mode + (key ? '&abentrykey=' + encodeURIComponent(key) : ''), 560, 480);
  return false;
}
function onPreview(msgSaveFirst, msgNeedOneColumn, readOnly) {
  var dirty = GBI('hidColListDirty');
  if (dirty && dirty.value == 'true' && !readOnly) { alert(msgSaveFirst); return false; }
  return true;
}
// Column setups' OK: the name without its leading and trailing blanks must not be empty, and the list must hold a
// column, else it says msg (the answer goes in the page's bOk too, as its other checks leave it).
function trim(s) { return String(s).replace(/^\s+|\s+$/g, ''); }
function checkForMinimumColumns(msg) {
  bOk = GBI('cbColumnList').options.length > 0;
  if (!bOk) alert(msg);
  return bOk;
}

// Favourite list properties: a message shows while OK posts (the wait cursor with it); unShowWaitMessage takes it away.
function showWaitMessage(msg) {
  var m = GBI('waitMessage') || document.body.appendChild(document.createElement('div'));
  m.id = 'waitMessage'; m.innerText = msg; m.style.display = ''; document.body.style.cursor = 'wait';
}
function unShowWaitMessage() { var m = GBI('waitMessage'); if (m) m.style.display = 'none'; document.body.style.cursor = ''; }

// Favourite lists and e-mail templates: Save and Delete ask first (the page's JSS_ strings).
function OnSaveButtonClick() { return typeof JSS_MsgSaveConfirm == 'undefined' || confirm(JSS_MsgSaveConfirm); }
function OnDeleteButtonClick() { return typeof JSS_MsgDelConfirm == 'undefined' || confirm(JSS_MsgDelConfirm); }

// UDF table items (CurrentUdfKey and CurrentItemKey name the page's hidden fields): an item is added or
// edited in the UDF dialog, which stores it; the list is read again when that dialog is closed.
function addUdfItem() { openDialogAndReload('UDFDialog.aspx?table=' + encodeURIComponent(GBI(CurrentUdfKey).value), 460, 420); return false; }
function editItem(udfKey, itemKey, index) { openDialogAndReload('UDFDialog.aspx?table=' + udfKey + '&item=' + itemKey, 460, 420); }
function selectRow(key) {
  GBI(CurrentItemKey).value = key;
  var rows = document.getElementsByTagName('tr');
  for (var i = 0; i < rows.length; i++) rows[i].style.backgroundColor = (rows[i].getAttribute('onclick') || '').indexOf("'" + key + "'") >= 0 ? '#dde8f5' : '';
}
function confirmDelete() { return GBI(CurrentItemKey).value != '' && confirm(GBI('DeleteMessage').value); }

// Phone dialer: Answered opens the phone timer for the entry called and the number chosen, in place of the dialer.
function onAnswered() {
  var phone = GBI('ddlPhone');
  openDialog('PhoneTimer.aspx?gridID=' + encodeURIComponent(GBI('hidGridID').value) + '&selectedEntryKey=' + encodeURIComponent(GBI('hidSelectedKey').value)
    + '&selectedPhoneNumber=' + encodeURIComponent(phone && phone.selectedIndex >= 0 ? phone.value : '')
    + (GBI('hidDonotSolicit').value ? '&donotSolicit=' + encodeURIComponent(GBI('hidDonotSolicit').value) : ''), 520, 420);
  window.close();
  return false;
}

// Phone timer: the call's clock (hidTimer, the window's title) runs from the page's opening until the hang-up;
// Pause stops and resumes it, Reset starts it again, Transfer saves the note of a call passed on.
var phoneSeconds = 0, phonePaused = false, phoneClock = null;
function phoneTimerTick() {
  if (phonePaused) return;
  phoneSeconds++;
  var h = Math.floor(phoneSeconds / 3600), m = Math.floor(phoneSeconds / 60) % 60, s = phoneSeconds % 60;
  var text = (h < 10 ? '0' : '') + h + ':' + (m < 10 ? '0' : '') + m + ':' + (s < 10 ? '0' : '') + s;
  if (GBI('hidTimer')) GBI('hidTimer').value = text;
  document.title = text;
}
function startPhoneTimer() {
  var t = GBI('hidTimer');
  if (!t || phoneClock || !GBI('btnReset')) return;
  var p = (t.value || '').split(':');
  if (p.length == 3) phoneSeconds = (+p[0]) * 3600 + (+p[1]) * 60 + (+p[2]);
  phoneClock = setInterval(phoneTimerTick, 1000);
}
function pauseTimer() {
  phonePaused = !phonePaused;
  var b = GBI('btnPause');
  if (b && typeof JSS_BtnTextResume != 'undefined') b.value = phonePaused ? JSS_BtnTextResume : JSS_BtnTextPause;
  return false;
}
function resetTimer() { phoneSeconds = -1; phonePaused = false; phoneTimerTick(); return false; }
function transferCall() {
  GBI('txtNote').value = JSS_CallTransferFrom + ' '
    + GBI('hidCurrentUserName').value + '\r\n' + GBI('txtNote').value;
  GBI('hidSaveResponse').value = '__discardAfterTransfer';
  document.forms[0].submit();
  return false;
}
if (window.addEventListener) window.addEventListener('load', startPhoneTimer);
function onHangup() { if (phoneClock) { clearInterval(phoneClock); phoneClock = null; } }
// Logs the call (PhoneLog.aspx: a phone-call note on the record, switched: the record switched to during the call),
// then shows the result choices when the user has them shown on hang-up, and closes the timer.
function onSave(switched, showResult) {
  onHangup();
  var x = new XMLHttpRequest();
  x.open('POST', 'PhoneLog.aspx', false);
  x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
  x.send('switched=' + encodeURIComponent(switched) + '&key=' + encodeURIComponent(GBI('hidCurrentEntryKey').value)
    + '&duration=' + encodeURIComponent(GBI('hidTimer').value) + '&note=' + encodeURIComponent(GBI('txtNote').value));
  if (x.status != 200 || x.responseText != 'OK') { alert(JSS_NoteNotSaved); return; }
  if (String(showResult).toLowerCase() == 'true') selectPhoneResultOnly();
  window.close();
}
// In the knowledge base the note goes back to the page that opened the timer.
function onSaveInKB() { window.returnValue = GBI('txtNote').value; if (window.opener && window.opener.phoneNote !== undefined) window.opener.phoneNote = window.returnValue; window.close(); }
// The call's result (answered, busy, no answer, message) is chosen in the dialer's dialog, which logs it.
function selectPhoneResultOnly() {
  var q = window.location.search.match(/[?&]gridID=([^&]*)/);
  openDialog('PhoneCallPrompt.aspx?gridID=' + (q ? q[1] : 'ABGRID') + '&selectedEntryKey=' + encodeURIComponent(GBI('hidCurrentEntryKey').value), 420, 300);
}
// Cancel during the call or after it: closing drops the note, so it asks first.
function onCancel(state) {
  if (!confirm(JSS_CloseWithoutSave)) return;
  onHangup();
  GBI('hidSaveResponse').value = '__discard';
  var x = new XMLHttpRequest();
  x.open('POST', window.location.href, false);
  x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
  var f = document.forms[0], data = [];
  for (var i = 0; i < f.elements.length; i++) if (f.elements[i].name && f.elements[i].type == 'hidden') data.push(encodeURIComponent(f.elements[i].name) + '=' + encodeURIComponent(f.elements[i].value));
  x.send(data.join('&'));
  window.close();
}

// The value of a record's user-defined field (UDF/UdfValue.aspx): done runs once its window is closed.
function openUdfValue(objKey, udfKey, mode, done) {
  var w = openDialog(dialogsRoot() + 'UDF/UdfValue.aspx?entrykey=' + objKey + '&defkey=' + udfKey + '&mode=' + mode, 420, 360);
  var t = setInterval(function () { if (!w || w.closed) { clearInterval(t); done(); } }, 500);
}
// The UDFs tab shows the field's new value once it is chosen.
function ShowSimpleUDFValue(objKey, udfKey, mode, nodeId) { openUdfValue(objKey, udfKey, mode, function () { window.location.reload(); }); return false; }
function ShowTableUDFValue(objKey, udfKey, mode, nodeId) { return ShowSimpleUDFValue(objKey, udfKey, mode, nodeId); }
// The case tab's key-field script (showUdfBtn) writes the ids it is given to the console.
function debug(text) { if (window.console) console.log(text); }
// Global edit: once the value is chosen, the button that asked for it posts back, and the tab takes the value.
var udfValueChosen = false;
function openUdfValueThenPost(objKey, udfKey, mode) {
  if (udfValueChosen) { udfValueChosen = false; return true; }
  var button = window.event ? (window.event.target || window.event.srcElement) : null;
  openUdfValue(objKey, udfKey, mode, function () { udfValueChosen = true; if (button) button.click(); });
  return false;
}
function OpenTableUDFValueDlg(objKey, udfKey, mode, fieldId) { return openUdfValueThenPost(objKey, udfKey, mode); }
function OpenSimpleUDFValueDlg(objKey, udfKey, mode, fieldId) { return openUdfValueThenPost(objKey, udfKey, mode); }

// Preferences: a new e-mail (IMAP or SMTP) password is typed in its own dialog; the working hours keep the last
// choice that starts before they end.
function ChangePassword(protocol) { openDialog(dialogsRoot() + 'Preferences/EmailPassword.aspx?protocol=' + protocol, 360, 220); return false; }
function ValidateWorkingHourSelection() {
  var from = GBI('ddlWorkingHoursFrom'), to = GBI('ddlWorkingHoursTo');
  if (!from || !to) return true;
  if (from.selectedIndex >= to.selectedIndex) {
    from.selectedIndex = lastGoodSelectionWorkHourFrom; to.selectedIndex = lastGoodSelectionWorkHourTo;
    return false;
  }
  lastGoodSelectionWorkHourFrom = from.selectedIndex; lastGoodSelectionWorkHourTo = to.selectedIndex;
  return true;
}

// Case basic info: the contact box takes no typing (Delete or Backspace clears it); a typed article number drops
// the article's title; the fee is time by rate; a status among the resolving ones marks the case resolved (NewStatus).
function allowDeleteOnly(box) {
  var k = window.event ? window.event.keyCode : 0;
  if (k == 8 || k == 46) { box.value = ''; return false; }
  return k == 9;
}
function clearArticleData() { if (typeof fieldEditArticleTitle != 'undefined' && GBI(fieldEditArticleTitle)) GBI(fieldEditArticleTitle).value = ''; return true; }
function calculateCaseFee(time, rate, fee) {
  var t = parseFloat(time.value), r = parseFloat(rate.value);
  if (!isNaN(t) && !isNaN(r)) fee.value = Math.round(t * r * 100) / 100;
}
function OnStatusChange(select, statuses) {
  var resolved = false;
  for (var i = 0; i < statuses.length; i++) if (statuses[i] == select.value) resolved = true;
  if (typeof NewStatus != 'undefined' && GBI(NewStatus)) GBI(NewStatus).value = resolved ? '1' : '0';
  return true;
}

// Column setups: a setup the user may only read keeps its inputs read-only.
function controlReadAccess(readOnly) {
  if (String(readOnly).toLowerCase() != 'true') return true;
  var f = document.forms[0];
  for (var i = 0; i < f.elements.length; i++) if (f.elements[i].type == 'text' || f.elements[i].tagName == 'SELECT') f.elements[i].disabled = true;
  return true;
}

// UDF dialog: with the full-access list on its first choice (public), the read-access list is set to its first
// choice and locked.
function controlUdfReadAccess(ownerId, readAccessId) {
  var owner = GBI(ownerId), readAccess = GBI(readAccessId);
  if (!owner || !readAccess) return true;
  if (owner.selectedIndex == 0) readAccess.selectedIndex = 0;
  readAccess.disabled = owner.selectedIndex == 0;
  return true;
}

// The pages' allowPostback(v) cancels the post only where document.all is truthy (Internet Explorer): in other
// browsers a false answer stops the post as well.
if (window.addEventListener) window.addEventListener('load', function () {
  var allow = window.allowPostback;
  if (allow) window.allowPostback = function (v) { if (!v && window.event) window.event.preventDefault(); return allow(v); };
});
