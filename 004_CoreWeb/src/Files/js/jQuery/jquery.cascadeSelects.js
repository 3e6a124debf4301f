// Cascading filter lists (JSConstants.JQueryCascadeSelectsScriptPath). AttributeValuesFilterList
// emits: $('#child').cascadeSelect({serviceUrl, parent: '#parent', postParams: {attributeID},
// defaultItemText, defaultItemValue}). When the parent list changes, the child's attribute values
// are asked from the service (request=GetItems, attributeID, parentValue; it answers [{Key, Value}])
// and put in place of the old ones; the default and "any" entries (values that are no ID) stay.
(function ($) {
    $.fn.cascadeSelect = function (options) {
        return this.each(function () {
            var select = $(this);
            $(options.parent).change(function () {
                select.removeOption(/^\d+$/);
                $.post(options.serviceUrl, $.extend({ request: 'GetItems', parentValue: $(this).val() }, options.postParams), function (items) {
                    $.each(items || [], function (i, item) {
                        select.addOption(item.Key, item.Value);
                    });
                    select.change();
                }, 'json');
            });
        });
    };
})(jQuery);
