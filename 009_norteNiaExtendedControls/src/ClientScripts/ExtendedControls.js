// Client side of FCKEditorTextArea: highlights the editor's wrapper while the editor has the focus,
// and updateEditorFormValue() copies each editor's content into its form field before a postback.
var norteNia = window.norteNia || {};
norteNia.ExtendedControls = norteNia.ExtendedControls || {};

norteNia.ExtendedControls.FCKEditor = function (id, wrapperID, highlightedCssClass) {
    this.id = id;
    norteNia.ExtendedControls.FCKEditor.instances.push(this);
    if (highlightedCssClass) {
        var wrapper = $('#' + wrapperID);
        $('#' + id)
            .on('focus', function () { wrapper.addClass(highlightedCssClass); })
            .on('blur', function () { wrapper.removeClass(highlightedCssClass); });
    }
};

norteNia.ExtendedControls.FCKEditor.instances = [];

norteNia.ExtendedControls.FCKEditor.prototype.updateFormValue = function () {
    var editor = typeof FCKeditorAPI !== 'undefined' ? FCKeditorAPI.GetInstance(this.id) : null;
    if (editor) {
        $('#' + this.id).val(editor.GetXHTML(true));
    }
};

norteNia.ExtendedControls.FCKEditor.updateEditorFormValue = function () {
    $.each(norteNia.ExtendedControls.FCKEditor.instances, function (i, editor) { editor.updateFormValue(); });
};

if (typeof Sys !== 'undefined') { Sys.Application.notifyScriptLoaded(); }
