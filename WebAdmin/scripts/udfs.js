// Client functions the UDF setup page's controls call.
function openddmenu(anchor, menuId) {
    var menu = document.getElementById(menuId);
    if (menu) menu.style.display = (menu.style.display == 'none') ? 'block' : 'none';
}
// Shows (or with no text clears) the message of an error label.
function udfShowError(errorId, text) {
    var error = document.getElementById(errorId);
    if (error) { error.innerHTML = text; error.style.display = text ? '' : 'none'; }
}
// Add Folder: a folder goes at most three levels deep (the depth the Move To check allows), so a
// folder can't be added inside a folder that is already on the third level.
function check3Deep() {
    var hidden = (typeof CurrentSelectedTreeNodeValuePath != 'undefined') ? document.getElementById(CurrentSelectedTreeNodeValuePath) : null;
    var table = hidden && hidden.value.indexOf('FO@') == 0 ? udfTreeTable(hidden.value) : null;
    var depth = 0;
    for (var node = table; node; node = node.parentNode)
        if ((node.tagName == 'DIV' || node.tagName == 'SPAN') && /(_\d+|Nodes)$/.test(node.id || '')) depth++;    // a node's children
    if (depth < 3) return true;
    alert('A folder can be at most three levels deep.');
    var e = window.event;
    if (e) { if (e.preventDefault) e.preventDefault(); e.returnValue = false; }
    return false;
}
// Owner list changed: with no owner (its first entry) read access is its first entry and locked.
function controlUdfReadAccess(ownerId, readAccessId) {
    var owner = document.getElementById(ownerId), readAccess = document.getElementById(readAccessId);
    if (!owner || !readAccess) return true;
    if (owner.selectedIndex == 0) readAccess.selectedIndex = 0;
    readAccess.disabled = owner.selectedIndex == 0;
    return true;
}
// Annual clicked: a date that is not annual keeps its year, so Retain Year is checked and locked.
function controlRetainYear(annualId, retainId) {
    var annual = document.getElementById(annualId), retain = document.getElementById(retainId);
    if (!annual || !retain) return true;
    if (!annual.checked) retain.checked = true;
    retain.disabled = !annual.checked;
    return true;
}
// Inactive clicked: a mandatory field can't be made inactive.
function MandatoryCheck(mandatoryId, inactiveId, errorId) {
    var mandatory = document.getElementById(mandatoryId), inactive = document.getElementById(inactiveId);
    if (mandatory && inactive && inactive.checked && mandatory.checked) {
        inactive.checked = false;
        udfShowError(errorId, 'A mandatory field can\'t be inactive.');
        return false;
    }
    udfShowError(errorId, '');
    return true;
}
// Mandatory clicked: an inactive field, or one in an inactive folder, can't be made mandatory.
function InactiveCheck(mandatoryId, inactiveId, errorId, parentInactive) {
    var mandatory = document.getElementById(mandatoryId), inactive = document.getElementById(inactiveId);
    if (mandatory && mandatory.checked && ((inactive && inactive.checked) || parentInactive == 1)) {
        mandatory.checked = false;
        udfShowError(errorId, 'An inactive field, or one in an inactive folder, can\'t be mandatory.');
        return false;
    }
    udfShowError(errorId, '');
    return true;
}
// A folder's Inactive clicked: a folder holding mandatory fields (flag "1") can't be made inactive.
function FolderCheckMandatoryContents(inactiveId, errorId, flagId) {
    var inactive = document.getElementById(inactiveId), flag = document.getElementById(flagId);
    if (inactive && inactive.checked && flag && flag.value == '1') {
        inactive.checked = false;
        udfShowError(errorId, 'A folder that holds mandatory fields can\'t be inactive.');
        return false;
    }
    udfShowError(errorId, '');
    return true;
}
// The tree's table of a node value ("<type>@<key>").
function udfTreeTable(value) {
    var tables = document.getElementsByTagName('table');
    for (var i = 0; i < tables.length; i++)
        if (tables[i].getAttribute('key') == value) return tables[i];
    return null;
}
// A node of the tree clicked: it becomes the selection the page's buttons act on, and is marked.
function selectTreeViewTableNode(table, value) {
    if (typeof CurrentSelectedTreeNodeValuePath != 'undefined') {
        var hidden = document.getElementById(CurrentSelectedTreeNodeValuePath);
        if (hidden) hidden.value = value;
    }
    if (window.udfSelectedTable) window.udfSelectedTable.style.backgroundColor = '';
    table.style.backgroundColor = '#dde8f6';
    window.udfSelectedTable = table;
    return true;
}
function enableImageLinkButton(id, enable) {
    var link = document.getElementById(id);
    if (link) link.disabled = !enable;
}
