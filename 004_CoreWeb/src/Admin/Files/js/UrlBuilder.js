// JSConstants.UrlAutoCompleteScriptTemplate: "new urlBuilder('#title', '#url')" fills a new item's url
// from its title while the url field has not been typed into.
function urlBuilder(sourceSelector, targetSelector) {
    var target = $(targetSelector);
    var typed = target.val() !== '';
    target.on('keyup change', function () {
        typed = target.val() !== '';
    });
    $(sourceSelector).on('keyup change', function () {
        if (!typed) {
            target.val(urlBuilder.toUrl($(this).val()));
        }
    });
}

// The same shape the server gives a subscription offer's url: " & " becomes "-and-", other runs of
// characters outside letters, digits, '-' and '_' become '_', all in lower case.
urlBuilder.toUrl = function (text) {
    return $.trim(text).replace(/ & /g, '-and-').replace(/[^\w\-]+/g, '_').toLowerCase();
};
