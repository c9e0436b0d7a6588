// Client functions the UDF setup page's controls call.
function openddmenu(anchor, menuId) {
    var menu = document.getElementById(menuId);
    if (menu) menu.style.display = (menu.style.display == 'none') ? 'block' : 'none';
}
function check3Deep() { return true; }
function controlUdfReadAccess() { return true; }
function controlRetainYear() { return true; }
function MandatoryCheck() { return true; }
function InactiveCheck() { return true; }
function FolderCheckMandatoryContents() { return true; }
function selectTreeViewTableNode() { return true; }
function enableImageLinkButton(id, enable) {
    var link = document.getElementById(id);
    if (link) link.disabled = !enable;
}
