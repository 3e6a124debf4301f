// Image pop-up of the media library tree (MediaLibraryBrowserConfig.ImageScript): inside each
// container, pointing at the trigger shows the image its link names beside the pointer.
(function ($) {
    $.fn.imageBubble = function (options) {
        var bubble = $('#image-bubble');
        if (bubble.length === 0) {
            bubble = $('<div id="image-bubble" style="position:absolute;display:none;z-index:1000"><img alt="" /></div>').appendTo(document.body);
        }
        return this.each(function () {
            var container = $(this);
            var href = container.find(options.link).hide().attr('href');
            container.find(options.trigger).hover(function (e) {
                bubble.find('img').attr('src', href);
                bubble.css({ left: e.pageX + 15, top: e.pageY + 15 }).show();
            }, function () {
                bubble.hide();
            });
        });
    };
})(jQuery);
