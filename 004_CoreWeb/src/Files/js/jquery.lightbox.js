// Image viewer for file lists (JSConstants.LightBoxScriptFileName). FilesList emits:
// $.Lightbox.files.images.prev/next/blank/loading = '<image address>'; and then
// $('#block0 a,#block2 a').lightbox(); a click on one of those links shows its image (the link's
// address) over the page, with its title and, for a group of links, Previous and Next. A click on
// the dark area or the image closes it.
(function ($) {
    $.Lightbox = { files: { images: { prev: '', next: '', blank: '', loading: '' } } };

    $.fn.lightbox = function () {
        var links = this;
        var images = $.Lightbox.files.images;
        function show(index) {
            var link = links.eq(index);
            $('#lightbox-overlay').remove();
            var overlay = $('<div id="lightbox-overlay"><div class="lightbox-box"><img class="lightbox-image" alt="" />' +
                '<div class="lightbox-bar"><span class="lightbox-title"></span></div></div></div>').appendTo(document.body);
            overlay.css({ position: 'fixed', left: 0, top: 0, right: 0, bottom: 0, zIndex: 3000, background: 'rgba(0, 0, 0, 0.7)', textAlign: 'center', paddingTop: '40px' });
            overlay.find('.lightbox-box').css({ display: 'inline-block', background: '#fff', padding: '10px' });
            var image = overlay.find('.lightbox-image').attr('src', images.loading || images.blank);
            $('<img />').on('load', function () { image.attr('src', this.src); }).attr('src', link.attr('href'));
            overlay.find('.lightbox-title').text(link.attr('title') || '');
            var bar = overlay.find('.lightbox-bar');
            if (index > 0) {
                $('<a href="#" class="lightbox-prev"><img alt="" /> Previous</a>').prependTo(bar).click(function () { show(index - 1); return false; })
                    .find('img').attr('src', images.prev);
            }
            if (index < links.length - 1) {
                $('<a href="#" class="lightbox-next">Next <img alt="" /></a>').appendTo(bar).click(function () { show(index + 1); return false; })
                    .find('img').attr('src', images.next);
            }
            bar.children('a').css('margin', '0 12px');
            overlay.click(function (e) {
                if (e.target === this || e.target === image[0]) {
                    overlay.remove();
                }
            });
        }
        return links.each(function (index) {
            $(this).click(function () {
                show(index);
                return false;
            });
        });
    };
})(jQuery);
