// The Employee portal's browser functions: the header's menus and help, log out, the side panels,
// the grids' toolbar commands, the hotlist, e-mail, case and My Work Day commands, the recent
// entries and links panels. Header.ascx and the portal's frame pages include it; the shortcuts are
// in shortcuts.js and the module tabs in switchmodule.js, beside it.
var portalRoot = (document.currentScript ? document.currentScript.src : '').replace(/\/javascript\/[^\/]*$/, '')
    .replace(/^[a-z]+:\/\/[^\/]+/i, '');

function GBI(id) { return document.getElementById(id); }

// Opens a page of the portal (path from the application's root) in a dialog window; onClose runs when it closes.
function dialog(path, width, height, onClose) {
    return openWindow(path.charAt(0) == '/' ? path : portalRoot + '/' + path, width, height, onClose);
}
function openWindow(url, width, height, onClose) {
    var w = window.open(url, '_blank', 'width=' + (width || 640) + ',height=' + (height || 480) + ',resizable=yes,scrollbars=yes,status=yes');
    if (w && onClose) var t = setInterval(function () { if (w.closed) { clearInterval(t); onClose(); } }, 500);
    return w;
}

// A modal dialog in a window: each page the window loads gets the argument as dialogArguments; when it closes,
// onClose gets the value the dialog returned (window.returnValue), and then the menu commands asked for
// while it was open run.
var modalWindow = null, afterModal = [];
function modalDialog(url, args, width, height, onClose) {
    var w = openWindow(url, width, height, function () {
        var value = w.returnValue;
        modalWindow = null;
        if (onClose) onClose(value);
        while (afterModal.length > 0 && !modalWindow) afterModal.shift()();
    });
    if (!w) return null;
    modalWindow = w;
    var t = setInterval(function () {
        if (w.closed) clearInterval(t);
        else if (w.dialogArguments === undefined) w.dialogArguments = args;
    }, 50);
    w.dialogArguments = args;
    return w;
}
// Browsers without showModalDialog: the dialog opens as a modal dialog in a window (modalDialog).
if (!window.showModalDialog) window.showModalDialog = function (url, args, features) {
    var m = /dialogWidth:\s*(\d+)/.exec(features || ''), n = /dialogHeight:\s*(\d+)/.exec(features || '');
    modalDialog(url, args, m ? m[1] : 640, n ? n[1] : 480);
};

// Posts the page back with a menu command (MaxPage raises MenuPostBack), or reloads a page that has none.
function postCommand(id) {
    if (typeof maxMenuCommand == 'function') maxMenuCommand(id);
    else if (document.forms.length > 0) document.forms[0].submit();
    else location.reload();
}

// A filter's change posts it back (post, the page's own handler); "Custom" asks first in the dialog at path, which
// stores the choice and returns '1'; on anything else (Cancel '0', no dates '2') the filter shows its former choice.
function customFilter(filter, path, width, height, post) {
    if (filter.value != 'Custom') return post();
    modalDialog(portalRoot + '/' + path, window, width, height, function (value) {
        if (value == '1') post();
        else for (var i = 0; i < filter.options.length; i++) filter.options[i].selected = filter.options[i].defaultSelected;
    });
}
// A date-range filter (hotlist, cases): Custom asks for the range (the activities filter dialog).
function onCustomDateRange() { return customFilter(this, 'Dialogs/Hotlist/ActivitiesFilter.aspx', 280, 300, window.onDateRangeFilterChange); }

// The current row's key of the page's grid.
function currentKey() { var f = document.querySelector('input[name$="$current"]'); return f ? f.value : ''; }
// The keys of the rows ticked in the page's grid, separated by '|' (the favourite lists read them).
function GetSelectedKeys() {
    var boxes = document.querySelectorAll('input[name$="$sel"]:checked'), keys = [];
    for (var i = 0; i < boxes.length; i++) keys.push(boxes[i].value);
    return keys.join('|');
}

// ---- Menus: a head opens its list (ddmenulist…); a command of a list runs ddmenucmd(its id).
function closeddmenus() {
    var lists = document.querySelectorAll('.ddmenulist');
    for (var i = 0; i < lists.length; i++) lists[i].style.display = 'none';
}
function openddmenu(head, listId) {
    var list = GBI(listId);
    if (!list) return false;
    var open = list.style.display == 'block';
    closeddmenus();
    if (open) return false;
    var r = head.getBoundingClientRect();
    list.style.position = 'absolute';
    list.style.left = (r.left + window.pageXOffset) + 'px';
    list.style.top = (r.bottom + window.pageYOffset) + 'px';
    list.style.display = 'block';
    if (window.event) window.event.cancelBubble = true;
    return false;
}
function ddmh(head, state) {
    head.className = head.className.replace(/ ddmh_over/g, '') + (state == 'over' ? ' ddmh_over' : '');
}
function ddmenucheck(id, checked) {
    var e = GBI(id);
    if (e) e.className = e.className.replace(/ ddmenucmd_checked/g, '') + (checked ? ' ddmenucmd_checked' : '');
}
function enableMenuCommand(id, enabled) {
    var e = GBI(id);
    if (!e) return;
    if (enabled) { e.removeAttribute('disabled'); e.className = e.className.replace(/ ddmenucmd_disabled/g, ''); }
    else { e.setAttribute('disabled', 'disabled'); e.className += ' ddmenucmd_disabled'; }
}
function ddmenucmd(id) {
    var e = GBI(id);
    if (e && e.getAttribute('disabled')) return false;
    closeddmenus();
    // The module drop-down's items ddmenucmd_s001…003 show a module's shortcuts (switchmodule.js).
    if (id.indexOf('ddmenucmd_s00') == 0 && window.switchmodule) return window.switchmodule(parseInt(id.substring(13), 10) - 1);
    // The hotlist's carry-forward item turns the carrying forward on or off.
    if (id == 'ddCarryForward') id += / ddmenucmd_checked/.test(e.className) ? 'Off' : 'On';
    return menuAction(id);
}
document.addEventListener('click', function (ev) {
    for (var e = ev.target; e && e != document; e = e.parentNode) {
        if (/menuhead/.test(e.className || '')) return;
        if (e.id && e.parentNode && /(^| )ddmenulist/.test(e.parentNode.className || '')) {
            if (!e.onclick) ddmenucmd(e.id);
            break;
        }
    }
    closeddmenus();
});

// The portal's commands: those that open a dialog open it, and when it closes the page posts back its fourth
// item (REFRESHLIST when none; a command without a dialog posts that item instead of its id). In a path {key} is
// the grid's current row, {grid} the grid (as the phone dialer names it) and {setup} its column setup (ADD when it
// has none); "Page:ID" is page Page's only. A dialog opens as a modal dialog with this window as its argument.
var abEntryDialog = 'Dialogs/TabbedDialogs/TabDialogFrame.aspx?TabDialog=AddressBook&entryType=Valraria.Data.';
var menuDialogs = {
    EDIT_ADDCOMPANY: [abEntryDialog + 'Company', 680, 570],
    EDIT_ADDINDIVIDUAL: [abEntryDialog + 'Individual', 680, 570],
    EDIT_ADDCONTACT: [abEntryDialog + 'Contact&masterkey={key}', 680, 570],
    EDIT_ADDCOMPANYLEAD: [abEntryDialog + 'Company&isLead=1', 680, 570],
    EDIT_ADDINDIVIDUALLEAD: [abEntryDialog + 'Individual&isLead=1', 680, 570],
    EDIT_ADDCONTACTLEAD: [abEntryDialog + 'Contact&masterkey={key}&isLead=1', 680, 570],
    'AddressBook:EDIT__GLOBAL_EDIT': ['Dialogs/TabbedDialogs/TabDialogFrame.aspx?TabDialog=GlobalEdit/AddrBook/AbGlobalEdit&key={key}', 760, 560],
    'AddressBook:SEARCH_DOCUMENTS': ['Dialogs/AdvSearch/searchdocuments.aspx?ctx=0', 640, 480],
    'Opportunities:SEARCH_DOCUMENTS': ['Dialogs/AdvSearch/searchdocuments.aspx?ctx=1', 640, 480, 'SEARCH_DOCUMENTS'],
    ACTION_MAKECALL: ['Dialogs/PhoneDailer/PhoneCallPrompt.aspx?gridID={grid}&selectedEntryKey={key}', 420, 300],
    ACTION_RECVCALL: ['Dialogs/PhoneDailer/PhoneTimer.aspx?mode=receive&gridID={grid}&selectedEntryKey={key}', 520, 420],
    ddReassign: ['Dialogs/Hotlist/ReassignTask.aspx?key={key}', 420, 360, 'ddReassign'],
    ddCompLibSearchFilename: ['Dialogs/CompanyLibrary/SearchCompanyLibrary.aspx?fld=fn', 480, 320, 'search'],
    ddCompLibSearchAuthor: ['Dialogs/CompanyLibrary/SearchCompanyLibrary.aspx?fld=au', 480, 320, 'search'],
    ddCompLibSearchCreationDate: ['Dialogs/CompanyLibrary/SearchCompanyLibrary.aspx?fld=cd', 480, 320, 'search'],
    ddCompLibSearchLastModifiedDate: ['Dialogs/CompanyLibrary/SearchCompanyLibrary.aspx?fld=md', 480, 320, 'search'],
    ddCompLibClearSearch: [null, 0, 0, 'clearsearch'],
    PREFERENCES: ['Dialogs/Preferences/Preferences.aspx', 720, 560],
    SETUP: ['Dialogs/SetupUdf/SetupUDF.aspx', 760, 560],
    'AddressBook:VIEW_COLUMNSETUP': ['Dialogs/ColumnSetupsProperties.aspx?wm=1&{setup}', 540, 580, 'VIEW_COLUMNSETUP'],
    'Opportunities:VIEW_COLUMNSETUP': ['Dialogs/ColumnSetupsProperties.aspx?wm=2&{setup}', 540, 580, 'VIEW_COLUMNSETUP'],
    'CSCases:VIEW_COLUMNSETUP': ['Dialogs/ColumnSetupsProperties.aspx?wm=3&{setup}', 540, 580, 'VIEW_COLUMNSETUP'],
    'Hotlist:VIEW_COLUMNSETUP': ['Dialogs/ColumnSetupsProperties.aspx?wm=5&{setup}', 540, 580, 'VIEW_COLUMNSETUP'],
    VIEW_FAVLIST: ['Dialogs/FavoriteLists.aspx', 520, 420, 'VIEW_FAVLIST'],
    'CSCases:VIEW_FAVLIST': ['Dialogs/FavoriteLists.aspx?usgctx=1', 520, 420, 'VIEW_FAVLIST'],
    ACTION_CREATETASK: ['Dialogs/Hotlist/HotlistTask.aspx?mode=new&key={key}', 640, 520],
    ddAddTask: ['Dialogs/Hotlist/HotlistTask.aspx?mode=new&src=HOTLIST', 640, 520],
    EDIT_ADD_CASE: ['Dialogs/TabbedDialogs/CustomerCase.aspx', 760, 560],
    EDIT__ADDNEW: ['Dialogs/TabbedDialogs/Opportunity.aspx', 760, 560],
    EDIT_COMPOSE: ['Dialogs/EmailDialog/SendEmail.aspx', 760, 600],
    ACTION_CREATEAPPT: ['Dialogs/TabbedDialogs/Appointment.aspx', 760, 560],
    ACTION_CREATECASE: ['Dialogs/TabbedDialogs/CustomerCase.aspx?masterKey={key}', 760, 560],
    ACTION_CREATEOPP: ['Dialogs/TabbedDialogs/Opportunity.aspx?masterKey={key}', 760, 560],
    ACTION_WRITEEMAIL: ['Dialogs/EmailDialog/SendEmail.aspx', 760, 600]
};
// The delete commands ask first, in the texts the page declares (JSS_…): for the ticked rows, else the current one.
var deleteTexts = {
    EDIT__DELETE: ['JSS_MsgConfirmDelEntries', 'JSS_MsgConfirmDelEntry', 'JSS_MsgDelEntrySelNone'],
    'Opportunities:EDIT__DELETE': ['JSS_MsgConfirmDelOpps', 'JSS_MsgConfirmDelOpp', 'JSS_MsgDelOppNoneSel'],
    EDIT_DELETE_CASE: ['JSS_MsgConfimDelCases', 'JSS_MsgConfimDelCase', 'JSS_MsgDelCaseNoneSel'],
    ddDelete: ['JSS_MsgConfrimDelTasks', 'JSS_MsgConfrimDelTask', 'JSS_MsgDelTaskSelNone']
};
function deleteConfirmed(texts) {
    var ticked = document.querySelectorAll('input[name$="$sel"]:checked').length;
    if (ticked == 0 && !currentKey()) { alert(window[texts[2]]); return false; }
    return confirm(window[texts[ticked > 1 ? 0 : 1]]);
}
// The lists' Edit › Select all on this page, Deselect all and Invert selection on this page tick the grid's rows.
var selectionCommands = {
    'AddressBook:ddmenucmd008': 'all', 'AddressBook:ddmenucmd009': 'none', 'AddressBook:ddmenucmd010': 'invert',
    'Opportunities:ddmenucmd008': 'all', 'Opportunities:ddmenucmd009': 'none', 'Opportunities:ddmenucmd010': 'invert',
    'Hotlist:ddmenucmd005': 'all', 'Hotlist:ddmenucmd006': 'none', 'Hotlist:ddmenucmd007': 'invert',
    'CSCases:ddmenucmd005': 'all', 'CSCases:ddmenucmd006': 'none', 'CSCases:ddmenucmd007': 'invert',
    'KBase:ddmenucmd005': 'all', 'KBase:ddmenucmd006': 'none', 'KBase:ddmenucmd007': 'invert'
};
function changeSelection(how) {
    var boxes = document.querySelectorAll('input[name$="$sel"]');
    for (var i = 0; i < boxes.length; i++) boxes[i].checked = how == 'all' || (how == 'invert' && !boxes[i].checked);
    return false;
}
function menuAction(id) {
    // A modal dialog is open: the command runs once it is closed.
    if (modalWindow && !modalWindow.closed) { afterModal.push(function () { menuAction(id); }); return false; }
    var page = location.pathname.replace(/^.*\/|\.aspx$/gi, '') + ':';
    if (selectionCommands[page + id]) return changeSelection(selectionCommands[page + id]);
    var texts = deleteTexts[page + id] || deleteTexts[id];
    if (texts && !deleteConfirmed(texts)) return false;
    var grid = document.querySelector('table.maxgrid');
    // Time a task: the timer for the grid's current record (My Work Day's last entry elsewhere).
    if (id == 'ACTION_TIMETASK') {
        dialog('Content/Timer.aspx?startTimer=true&gridID=' + (grid ? grid.id : 'MYWORKDAY') + '&selectedEntryKey=' + encodeURIComponent(currentKey()), 460, 320);
        return false;
    }
    var d = menuDialogs[page + id] || menuDialogs[id];
    var setup = document.querySelector('select[name$="$columnsetup"]');
    if (d && d[0]) modalDialog(portalRoot + '/' + d[0].replace('{key}', encodeURIComponent(currentKey())).replace('{grid}', grid ? grid.id.toUpperCase() : '')
        .replace('{setup}', setup && setup.value ? 'mode=PROP&key=' + encodeURIComponent(setup.value) : 'mode=ADD'),
        window, d[1], d[2], function () { postCommand(d[3] || 'REFRESHLIST'); });
    else postCommand(d ? d[3] : id);
    return false;
}

// ---- Header: log out ('o', the page to go to) and about ('a'), and the side panel's full or compact mode.
function HM(what, url) {
    if (what == 'o') {
        // The login page logs the user out; '..' (the default) is the application's folder.
        var parts = (url || '..').split('?');
        location.href = (parts[0] == '..' ? portalRoot : parts[0].replace(/\/$/, '')) + '/LoginForm.aspx' + (parts.length > 1 ? '?' + parts[1] : '');
    }
    else if (what == 'a') dialog('TrialStatus.aspx', 480, 320);
    return false;
}
var mp = {
    switchMode: function () {
        var full = GBI('menupanelFull'), compact = GBI('menupanelCompact');
        if (!full || !compact) return;
        var toCompact = full.style.display != 'none';
        full.style.display = toCompact ? 'none' : '';
        compact.style.display = toCompact ? 'block' : 'none';
    }
};
// A block of the side panel opens or closes (its link ml{id}).
function sh(id, linkId) {
    var c = GBI('menublockcontent' + id);
    if (c) c.style.display = c.style.display == 'none' ? '' : 'none';
    return false;
}
function showProgressPanel() {
    var p = GBI('__pleasewait');
    if (!p) { p = document.createElement('div'); p.id = '__pleasewait'; p.className = 'progress'; p.appendChild(document.createTextNode(window.JSS_MsgPleaseWait || '')); document.body.appendChild(p); }
    p.style.display = 'block';
    return true;
}

// ---- Grids' toolbars.
// The grid as a spreadsheet file (name.xls): with its formatting, or its cells' text only.
function ExportToExcel(name, withFormat) {
    var t = document.querySelector('table.maxgrid');
    if (!t) return false;
    var html = t.outerHTML;
    if (String(withFormat) != 'true') {
        html = '<table>';
        for (var i = 0; i < t.rows.length; i++) {
            html += '<tr>';
            for (var j = 0; j < t.rows[i].cells.length; j++)
                html += '<td>' + t.rows[i].cells[j].textContent.replace(/&/g, '&amp;').replace(/</g, '&lt;') + '</td>';
            html += '</tr>';
        }
        html += '</table>';
    }
    var a = document.createElement('a');
    a.href = URL.createObjectURL(new Blob(['<html><head><meta charset="utf-8"></head><body>' + html + '</body></html>'], { type: 'application/vnd.ms-excel' }));
    a.download = name + '.xls';
    document.body.appendChild(a); a.click(); document.body.removeChild(a);
    return false;
}
// The merge fields for the word processor, of the current record (0 address book, 1 opportunity, 2 case).
function OpenWord() {
    var type = /opportunities/i.test(location.pathname) ? 1 : /cscases/i.test(location.pathname) ? 2 : 0;
    dialog('Dialogs/SelectMergeFieldsDlg.aspx?ownertype=' + type + '&abentrykey=' + encodeURIComponent(currentKey()), 520, 480);
    return false;
}
function columnSetupDlg() { return menuAction('VIEW_COLUMNSETUP'); }
function buildListDialogButton() { dialog('Dialogs/Hotlist/BuildHotlist.aspx', 640, 520, function () { postCommand('REFRESHLIST'); }); return false; }
function resolveCaseHandler() { dialog('Dialogs/CSCases/Resolve.aspx?key=' + encodeURIComponent(currentKey()), 560, 480, function () { postCommand('ResolveCase'); }); return false; }
function assignCaseHandler() { dialog('Dialogs/CSCases/AssignCase.aspx?key=' + encodeURIComponent(currentKey()), 560, 480, function () { postCommand('AssignCase'); }); return false; }
function escalateCaseHandler() { postCommand('EscalateCase'); return false; }
// E-mail: a new message (0); a reply (1), reply to all (2) or forward (3) of the current message opens the send
// dialog through Dialogs/EmailDialog/Reply.aspx, which gives it the message's recipients.
function composeDialog(mode) { return menuAction('EDIT_COMPOSE'); }
function composeDialogForCurrent(mode) {
    if (!currentKey()) return composeDialog(0);
    dialog('Dialogs/EmailDialog/Reply.aspx?mode=' + mode + '&key=' + encodeURIComponent(currentKey()), 760, 600, function () { postCommand('REFRESHLIST'); });
    return false;
}
// An e-mail dialog (a modal dialog) whose answer done gets when it closes with one.
function emailDialog(path, width, height, done) {
    modalDialog(portalRoot + '/' + path, window, width, height, function (v) {
        if (v !== undefined && v !== '' && v !== '0' && v != 'canceled' && v != 'sessionexpired') done(v);
    });
    return false;
}
// The e-mail page's Edit menu commands that open a dialog (the others post back).
function emailMenu(item) {
    if (item.getAttribute('disabled')) return false;
    closeddmenus();
    switch (item.id) {
        case 'EDIT_REPLY': return composeDialogForCurrent(1);
        case 'EDIT_REPLYALL': return composeDialogForCurrent(2);
        case 'EDIT_FORWARD': return composeDialogForCurrent(3);
        case 'EDIT_MOVETO': return emailDialog('Dialogs/Email/MoveTo.aspx', 420, 360, function () { postCommand('EDIT_MOVETO'); });
        case 'EDIT_OPENABENTRY': return emailDialog('Dialogs/Email/ViewEntry.aspx?key=' + encodeURIComponent(currentKey()), 420, 240, function (entry) { openAbEntry(encodeURIComponent(entry)); });
    }
    return menuAction(item.id);
}
// The e-mail page's subject filter: Custom asks for the subject (Dialogs/Email/CustomFilter.aspx).
function onCustomSubject() { return customFilter(this, 'Dialogs/Email/CustomFilter.aspx', 420, 200, window.onSubjectFilterChange); }
// The preview pane shows the grid's current message; a click on a row shows that one.
function loadPreview() { var f = GBI('previewPaneIFrame'); if (f) f.src = portalRoot + '/Dialogs/Email/PreviewPane.aspx?key=' + encodeURIComponent(currentKey()); }
document.addEventListener('click', function (ev) {
    if (GBI('previewPaneIFrame') && ev.target.closest && ev.target.closest('table.maxgrid tr[onclick]')) loadPreview();
});
// The header's status line shows the page's status text (its hidden StatusLineText).
document.addEventListener('DOMContentLoaded', function () {
    var text = document.getElementsByName('StatusLineText')[0], line = GBI('statusline');
    if (text && line) line.innerHTML = text.value;
});
function createAppt() { return menuAction('ACTION_CREATEAPPT'); }
function createTask() { return menuAction('ACTION_CREATETASK'); }
// The address book's hooks (appSettings HookAddressBookOpen/Add): the page opened for an entry.
var entryHooks = {};
function RegisterOpenEntryHook(path, width, height) { entryHooks.open = [path, width, height]; }
function RegisterAddEntryHook(path, width, height) { entryHooks.add = [path, width, height]; }
// An entry (its key URL-encoded) opens through the hook, else in the address book's list (as a recent entry picked).
function openAbEntry(key) {
    var h = entryHooks.open;
    if (h) dialog(h[0] + (h[0].indexOf('?') < 0 ? '?' : '&') + 'key=' + key, h[1], h[2]);
    else location.href = portalRoot + '/RecentEntriesList.aspx?selectedkey=' + key;
    return false;
}
// The company library's next (or previous) document that the search found.
var searchResultIndex = -1;
function MoveToNextSearchResult(forward) {
    var found = document.querySelectorAll('font[color="blue"] b');
    if (found.length == 0) return false;
    searchResultIndex = (searchResultIndex + (forward === false ? found.length - 1 : 1)) % found.length;
    found[searchResultIndex].scrollIntoView();
    return false;
}

// ---- My Work Day.
function deleteTab(i) {
    var tabs = GBI('mwdTabs');
    if (!tabs) return;
    var items = tabs.querySelectorAll('.mwdtab');
    if (i < items.length) {
        var pane = GBI(items[i].getAttribute('data-pane'));
        if (pane) pane.parentNode.removeChild(pane);
        items[i].parentNode.removeChild(items[i]);
    }
}
function openTask(key) { dialog('Dialogs/Hotlist/HotlistTask.aspx?Key=' + key, 640, 520, function () { location.reload(); }); return false; }
function openApp(key) { dialog('Dialogs/TabbedDialogs/Appointment.aspx?key=' + key, 760, 560, function () { location.reload(); }); return false; }
function completeTask(key) { GBI('taskToComplete').value = key; document.forms[0].submit(); return false; }
// A group or recurring appointment asks whether the change is for every user and every occurrence (the texts the
// page declares).
function completeAppt(key, id) {
    GBI('appToComplete').value = key;
    GBI('forAllUsers').value = (typeof GroupApps != 'undefined' && GroupApps.indexOf(id) >= 0) ? String(confirm(JSS_MsgApptAllUsers)) : 'false';
    GBI('forAllOccurences').value = (typeof RecApps != 'undefined' && RecApps.indexOf(id) >= 0) ? String(confirm(JSS_MsgApptAllOccurrences)) : 'false';
    document.forms[0].submit();
    return false;
}

// ---- The timer (Content/Timer.aspx): it started at tStart; a pause began at tPaused; totalPausedTime (ms)
// was paused so far. Its time (hh:mm:ss) is the page's title and the field hidTimer; the hidden fields
// keep the start, the pause and the mode (1 started, 3 stopped) for the page's post backs.
var tStart = null, tPaused = null, totalPausedTime = 0, timerStopped = false;
function Start() {
    tStart = new Date(); tPaused = null; totalPausedTime = 0; timerStopped = false;
    GBI('hidStartTime').value = tStart.getTime();
    GBI('hidTotalPausedTime').value = 0;
    GBI('hidDialogMode').value = 1;
    UpdateTimer();
    return true;
}
function onStart() { return Start(); }
function onStop() { UpdateTimer(); timerStopped = true; GBI('hidDialogMode').value = 3; return true; }
function UpdateTimer() {
    if (!tStart || timerStopped) return;
    var s = Math.floor(((tPaused || new Date()).getTime() - tStart.getTime() - totalPausedTime) / 1000);
    var text = [Math.floor(s / 3600), Math.floor(s / 60) % 60, s % 60].map(function (n) { return (n < 10 ? '0' : '') + n; }).join(':');
    GBI('hidTimer').value = text;
    document.title = text;
    if (!tPaused) setTimeout('UpdateTimer()', 1000);
}

// ---- Side panels' pages: a recent entry picked shows the address book's list; the links editor.
function retrieverecent() { window.top.location.href = portalRoot + '/Content/AddressBook.aspx'; }
function showLinksEditor() { return true; }

// ---- Text boxes that take only a deletion.
function allowDeleteOnly(box) { var k = window.event ? window.event.keyCode : 0; return k == 8 || k == 46; }
