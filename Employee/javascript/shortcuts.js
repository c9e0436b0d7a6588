// The header's shortcuts (Header.ascx.cs writes their calls): each shows its mouse-over, pressed and
// normal image (ids {id}_over, {id}_on, {id}), and a click goes to its section: the page
// secswitcher(id) names (sections.xml, under the application), or an external shortcut's address.
function sh_show(id, which) {
    var imgs = [id, id + '_on', id + '_over'];
    for (var i = 0; i < imgs.length; i++) {
        var img = document.getElementById(imgs[i]);
        if (img) img.className = imgs[i] == which ? 'visible' : 'hidden';
    }
}
function sh_setbg(div, id) { div.className = div.className.replace(/ shortcut_over/g, '') + ' shortcut_over'; sh_show(id, id + '_over'); }
function sh_clearbg(div, id) { div.className = div.className.replace(/ shortcut_over/g, ''); sh_show(id, id); }
function sh_down(div) { var img = div.querySelector('img'); if (img) sh_show(img.id, img.id + '_on'); }
function sh_up(div, id) {
    var url = typeof secswitcher == 'function' ? secswitcher(id) : '';
    if (url) location.href = (typeof portalRoot == 'string' ? portalRoot : '') + url;
}
function sh_upex(div, url) { window.open(url, '_blank'); }
