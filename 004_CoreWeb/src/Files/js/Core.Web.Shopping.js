// Client functions the basket, checkout and account pages emit calls to:
//   $(table).treeTable()  (JSConstants.OrderItemsTable): rows of class "expand" show and hide the
//                          "subitem" rows below them (the items of a product kit);
//   norteNia.Core.hideElement, norteNia.Core.move (JSConstants.HideElementTemplate, MoveScriptTemplate):
//                          the postcode look-up's list of addresses.
(function ($) {
    $.fn.treeTable = function () {
        return this.each(function () {
            $(this).find('tr.expand').each(function () {
                var row = $(this);
                row.find('td.first span').css('cursor', 'pointer').click(function () {
                    var open = !row.hasClass('open');
                    row.toggleClass('open', open);
                    row.nextUntil(':not(.subitem)').toggleClass('hide', !open).toggle(open);
                });
                row.nextUntil(':not(.subitem)').filter('.hide').hide();
            });
        });
    };
})(jQuery);

var norteNia = window.norteNia || {};
norteNia.Core = norteNia.Core || {};
if (!norteNia.Core.hideElement) {
    norteNia.Core.hideElement = function (id) {
        var element = document.getElementById(id);
        if (element) {
            element.style.display = 'none';
        }
    };
}
if (!norteNia.Core.move) {
    // Places the element at the given offsets (pixels) from where it stands in the page.
    norteNia.Core.move = function (id, left, top) {
        var element = document.getElementById(id);
        if (element) {
            element.style.position = 'relative';
            element.style.left = left + 'px';
            element.style.top = top + 'px';
        }
    };
}
