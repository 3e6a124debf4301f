// Keyword auto-completion for text boxes (AutoCompleteConfig.AutoCompleteScriptFileName). The server
// code emits: $('#id').autocomplete(url, {delay, minChars, maxItemsToShow, selectFirst, onItemSelect,
// onFindValue, formatItem, ...}); it asks url?q=<typed text> and reads one item a line, the fields of
// an item separated by "|". Also the callbacks that script names (selectItem, findValue, htmlEncode)
// and the flag the search box's Enter handler reads (isShowAutoCompleteItems).
var isShowAutoCompleteItems = false;

function htmlEncode(text) {
    return String(text).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/"/g, '&quot;');
}

// The chosen item: its first field is the value, the others (if any) its extra data.
function findValue(li) {
    if (li == null) {
        return null;
    }
    return li.extra && li.extra.length ? li.extra[0] : li.selectValue;
}

// A chosen keyword is searched for at once: the box's own Enter handler runs, if it has one.
function selectItem(li) {
    findValue(li);
    if (this.onkeydown) {
        this.onkeydown({ keyCode: 13 });
    }
}

(function ($) {
    $.fn.autocomplete = function (url, options) {
        options = $.extend({ delay: 400, minChars: 1, maxItemsToShow: 10, selectFirst: false }, options);
        return this.each(function () {
            var input = $(this).attr('autocomplete', 'off');
            var list = $('<ul class="ac_results"></ul>').css({ position: 'absolute', display: 'none', listStyle: 'none', margin: 0, padding: 0, background: '#fff', border: '1px solid #999', zIndex: 1000 }).appendTo(document.body);
            var timer = null, active = -1, cache = {};

            function hide() {
                list.hide();
                active = -1;
                isShowAutoCompleteItems = false;
            }
            function choose(li) {
                input.val(li.selectValue);
                hide();
                if (options.onItemSelect) { options.onItemSelect.call(input[0], li); }
                if (options.onFindValue) { options.onFindValue(li); }
            }
            function mark(index) {
                var items = list.children('li');
                items.removeClass('ac_over');
                if (items.length) {
                    active = (index + items.length) % items.length;
                    items.eq(active).addClass('ac_over');
                }
            }
            function show(rows) {
                list.empty();
                $.each(rows.slice(0, options.maxItemsToShow), function (i, row) {
                    var li = $('<li></li>').css('cursor', 'pointer').html(options.formatItem ? options.formatItem(row, i + 1, rows.length) : htmlEncode(row[0]));
                    li[0].selectValue = row[0];
                    li[0].extra = row.slice(1);
                    li.mousedown(function () { choose(this); return false; }).appendTo(list);
                });
                if (!rows.length) {
                    hide();
                    return;
                }
                var offset = input.offset();
                list.css({ top: offset.top + input.outerHeight(), left: offset.left, minWidth: input.outerWidth() }).show();
                isShowAutoCompleteItems = true;
                active = -1;
                if (options.selectFirst) { mark(0); }
            }
            function request() {
                var q = input.val();
                if (q.length < options.minChars) {
                    hide();
                    return;
                }
                if (cache[q]) {
                    show(cache[q]);
                    return;
                }
                $.ajax({ url: url, data: { q: q }, dataType: 'text', cache: false, success: function (data) {
                    var rows = [];
                    $.each(data.split('\n'), function (i, line) {
                        line = $.trim(line);
                        if (line) { rows.push(line.split('|')); }
                    });
                    cache[q] = rows;
                    if (input.val() === q) { show(rows); }
                } });
            }

            input.keydown(function (event) {
                if (list.is(':visible')) {
                    if (event.keyCode == 40) { mark(active + 1); return false; }
                    if (event.keyCode == 38) { mark(active - 1); return false; }
                    if (event.keyCode == 27) { hide(); return false; }
                    if (event.keyCode == 13 && active >= 0) { choose(list.children('li')[active]); return false; }
                }
            }).keyup(function (event) {
                if ($.inArray(event.keyCode, [13, 27, 38, 40]) >= 0) {
                    return;
                }
                clearTimeout(timer);
                timer = setTimeout(request, options.delay);
            }).blur(function () {
                setTimeout(hide, 200);
            });
        });
    };
})(jQuery);
