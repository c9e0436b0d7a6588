// The Employee dialogs' browser functions (included by the dialog pages that call them).
