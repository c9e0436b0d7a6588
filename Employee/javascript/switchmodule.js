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
