// Functions the server code emits calls to (JSConstants.AddClearHandlerOnFocusTemplate,
// JSConstants.AddFillHandlerOnLoadTemplate).
var Core = window.Core || {};
Core.Web = Core.Web || {};

// Empties the field the first time it gets the focus, so a masked password is typed anew.
Core.Web.addClearOnFocus = function (id) {
    var field = document.getElementById(id);
    if (field) {
        field.onfocus = function () {
            this.value = '';
            this.onfocus = null;
        };
    }
};

// Puts a value into a field (password fields are rendered without their value).
Core.Web.setFieldValue = function (id, value) {
    var field = document.getElementById(id);
    if (field) {
        field.value = value;
    }
};
