// Companion of a DateTextBox's jQuery UI date picker: shows the hint while the box is empty (in the
// hint style, the entered date in the default style) and clears the date.
var norteNia = window.norteNia || {};
norteNia.Controls = norteNia.Controls || {};

norteNia.Controls.DatepickerAssistant = function (selector, hintText, defaultStyle, hintStyle) {
    this.input = $(selector);
    this.defaultStyle = defaultStyle;
    this.hintStyle = hintStyle;
    this.input.attr('placeholder', hintText);
    var self = this;
    this.input.on('change keyup', function () { self.refresh(); });
    this.refresh();
};

norteNia.Controls.DatepickerAssistant.prototype = {
    refresh: function () {
        this.input.css(this.input.val() ? this.defaultStyle : this.hintStyle);
    },

    onCloseHandler: function (dateText) {
        this.refresh();
    },

    clear: function () {
        this.input.val('').trigger('change');
    }
};

if (typeof Sys !== 'undefined') { Sys.Application.notifyScriptLoaded(); }
