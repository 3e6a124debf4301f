// Storefront jQuery plug-ins that the server code emits calls to:
//   messageBox, $.generateList (JSConstants.JQueryShowMessageTemplate, JQueryShowErrorMessageTemplate),
//   collapsableBlock (JQueryCollapsableBlockScriptTemplate), forgotPassword (JQueryForgotPasswordTemplate),
//   captcha (CaptchaInput), $.scrollTo (JSConstants.GoOnPageTopScript); and treeExpand (StaticTree).
(function ($) {
    // Content builder for messageBox: a list of the given messages.
    $.generateList = function (options) {
        var list = $('<ul class="MessageList"></ul>');
        $.each(options.list || [], function (i, text) {
            $('<li></li>').html(text).appendTo(list);
        });
        return list;
    };

    // $(container).messageBox(topElement, args, content[, contentOptions]): shows a message box at the
    // top of topElement (or of the container when there is no such element). content is HTML or a
    // function building it from contentOptions.
    $.fn.messageBox = function (topElement, args, content, contentOptions) {
        args = args || {};
        var box = $('<div class="MessageBox"></div>').addClass(args.className || 'Popup').addClass(args.messageType || 'Notification');
        if (args.showTitle !== false) {
            $('<h3 class="Title"></h3>').text(args.title || '').appendTo(box);
        }
        var body = $('<div class="Body"></div>').appendTo(box);
        body.append(typeof content === 'function' ? content(contentOptions || {}) : content);
        if (args.showCloseLink !== false) {
            $('<a href="javascript:void(0);" class="Close">Close</a>').click(function () { box.remove(); }).appendTo(box);
        }
        var target = topElement && topElement !== 'null' ? $(topElement) : $();
        if (target.length === 0) {
            target = this.first();
        }
        target.prepend(box);
        if (args.autoClose && args.messageType !== 'Error') {
            setTimeout(function () { box.fadeOut(function () { box.remove(); }); }, args.autoCloseInterval || 5000);
        }
        return this;
    };

    // $(block).collapsableBlock(area, controller, controllerText, stateField, options): a click on the
    // controller shows or hides the area (inside the block, or else the element right after it) and
    // keeps the state in the hidden field.
    $.fn.collapsableBlock = function (area, controller, controllerText, stateField, options) {
        return this.each(function () {
            var block = $(this);
            var content = block.find(area).first();
            if (content.length === 0) {
                content = block.next(area);
            }
            content.toggle($(stateField).val() === 'true');
            block.find(controller).first().css('cursor', 'pointer').click(function () {
                var expanded = $(stateField).val() !== 'true';
                content.toggle(expanded);
                block.toggleClass(options.expandedClass, expanded);
                $(controllerText).text(expanded ? options.expandedText : options.collapsedText);
                $(stateField).val(expanded ? 'true' : 'false');
                return false;
            });
        });
    };

    // $(link).forgotPassword({templateUrl, serviceUrl}): a click opens the form of the template; it
    // sends the login to the service, which mails a new password.
    $.fn.forgotPassword = function (options) {
        return this.each(function () {
            var link = $(this), panel = null;
            function send() {
                $.post(options.serviceUrl, { request: 'ForgotPassword', login: panel.find('.Login').val() }, function (result) {
                    panel.find('.Result').removeClass('Error Notification')
                        .addClass(result.IsSuccess ? 'Notification' : 'Error').html(result.Message);
                }, 'json');
            }
            link.click(function () {
                if (panel) {
                    panel.toggle();
                    return false;
                }
                $.ajax({ url: options.templateUrl, dataType: 'text', success: function (template) {
                    panel = $('<div class="ForgotPasswordPanel"></div>').html(template).insertAfter(link);
                    panel.find('.Send').click(function () { send(); return false; });
                    panel.find('.Login').keydown(function (event) {
                        if (event.keyCode == 13) { send(); return false; }
                    });
                } });
                return false;
            });
        });
    };

    // $(image).captcha({reloadButton, keyCodeInput, serviceUrl}): asks the service for a new image,
    // keeps its key in the hidden field and shows it; the reload button asks again.
    $.fn.captcha = function (options) {
        return this.each(function () {
            var image = $(this);
            function reload() {
                $.ajax({ url: options.serviceUrl, data: { request: 'GenerateImage' }, dataType: 'json', cache: false, success: function (key) {
                    $(options.keyCodeInput).val(key);
                    image.attr('src', options.serviceUrl + '?request=GetImage&key=' + encodeURIComponent(key));
                } });
            }
            $(options.reloadButton).click(function () { reload(); return false; });
            reload();
        });
    };

    if (!$.scrollTo) {
        $.scrollTo = function (target) {
            window.scrollTo(0, typeof target === 'number' ? target : 0);
        };
    }
})(jQuery);

// The expanders of norteNia.Controls.StaticTree (the site map): opens or closes the branch
// <prefix>r_<id>, keeps its state (1 open, 0 closed) in <prefix>OS<id> and swaps the plus and minus
// images of <prefix>a_<id>.
function treeExpand(prefix, id) {
    var state = $('#' + prefix + 'OS' + id), open = state.val() != '1';
    state.val(open ? '1' : '0');
    $('#' + prefix + 'r_' + id).css('display', open ? 'block' : 'none');
    var image = $('#' + prefix + 'a_' + id);
    image.attr('src', image.attr('src').replace(open ? /plus(\w*\.gif)$/ : /minus(\w*\.gif)$/, (open ? 'minus' : 'plus') + '$1'));
}
