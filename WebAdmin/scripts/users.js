// Client functions the user details page's controls call.
// Last name left: a display name not yet given is prompted as the first and last name.
function OnBlur_LastName(firstNameId, lastNameId, displayNameId) {
    var first = document.getElementById(firstNameId), last = document.getElementById(lastNameId), display = document.getElementById(displayNameId);
    if (!first || !last || !display || display.value.replace(/\s+/g, '') != '') return;
    display.value = (first.value + ' ' + last.value).replace(/^\s+|\s+$/g, '');
}
