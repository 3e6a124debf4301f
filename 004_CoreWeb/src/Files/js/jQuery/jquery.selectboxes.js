// Select-box helpers (JSConstants.JQuerySelectBoxesScriptPath), loaded before the cascade plug-in
// (jquery.cascadeSelects.js) that fills a filter list with them.
(function ($) {
    // Appends an option with the given value and text to each select.
    $.fn.addOption = function (value, text) {
        return this.each(function () {
            $('<option></option>').val(value).text(text).appendTo(this);
        });
    };

    // Removes the options whose value matches the pattern.
    $.fn.removeOption = function (pattern) {
        return this.each(function () {
            $(this).find('option').filter(function () { return pattern.test(this.value); }).remove();
        });
    };
})(jQuery);
