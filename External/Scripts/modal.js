// Pages whose own script opens a dialog with showModalDialog and then submits the form (the administration's
// configuration manager): where the browser has no modal dialogs, the dialog opens in a window of its size that
// gets the argument (dialogArguments), and the form is submitted once that window is closed.
if (!window.showModalDialog) window.showModalDialog = function (url, args, features) {
  var w = /dialogWidth:\s*(\d+)/.exec(features || ""), h = /dialogHeight:\s*(\d+)/.exec(features || "");
  var win = window.open(url, "_blank", "width=" + (w ? w[1] : 600) + ",height=" + (h ? h[1] : 480) + ",resizable=yes,scrollbars=yes");
  if (!win) return undefined;
  win.dialogArguments = args;
  var form = document.forms[0];
  if (form) form.submit = function () {
    var timer = setInterval(function () { if (win.closed) { clearInterval(timer); HTMLFormElement.prototype.submit.call(form); } }, 300);
  };
  return undefined;
};
