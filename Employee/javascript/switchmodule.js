// The header's module tabs (sales 0, marketing 1, service 2): switchmodule(i) shows that module's
// shortcuts (shortcuts{i} and the compact panel's shortcutsCM{i}) and hides the others' shortcuts.
function switchmodule(module) {
    for (var i = 0; i < 3; i++) {
        var ids = ['shortcuts' + i, 'shortcutsCM' + i, 'shortcutTriTab' + i, 'shortcutTriTabCompact' + i];
        for (var j = 0; j < ids.length; j++) {
            var e = document.getElementById(ids[j]);
            if (!e) continue;
            if (j < 2) e.style.display = i == module ? '' : 'none';
            else e.className = i == module ? 'moduletab_on' : 'moduletab';
        }
    }
    return false;
}
// The first module the user may use shows when the page opens (FIRSTENABLEDMODULE, written by the header).
document.addEventListener('DOMContentLoaded', function () {
    if (document.getElementById('shortcuts0')) switchmodule(typeof FIRSTENABLEDMODULE == 'number' ? FIRSTENABLEDMODULE : 0);
});
// The module tabs are <button>s, which would submit the page's form: a click only shows the module (the compact
// panel's buttons, which have no handler of their own, too).
document.addEventListener('click', function (ev) {
    var button = ev.target.closest ? ev.target.closest('button[id^="shortcutTriTab"]') : null;
    if (!button) return;
    ev.preventDefault();
    if (button.id.indexOf('shortcutTriTabCompact') == 0) switchmodule(parseInt(button.id.substring(21), 10));
});
