// jQuery plug-in called by CollapsableBox's start-up script: clicking the header shows or hides the
// resizable panel; the header carries the expanded class, where one is given, while the panel is shown.
(function ($) {
    $.fn.makeCollapsable = function (panelOptions, linkOptions) {
        return this.each(function () {
            var header = $(this), panel = $(panelOptions.resizablePanel);
            var expanded = linkOptions.isExpanded;
            var show = function () {
                panel.toggle(expanded);
                if (linkOptions.expandedLinkClass) {
                    header.toggleClass(linkOptions.expandedLinkClass, expanded);
                }
            };
            header.css('cursor', 'pointer').on('click', function () {
                expanded = !expanded;
                show();
            });
            show();
        });
    };
})(jQuery);

if (typeof Sys !== 'undefined') { Sys.Application.notifyScriptLoaded(); }
