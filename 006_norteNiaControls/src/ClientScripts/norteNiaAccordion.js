// Accordion: at most one item is open; clicking a title opens it (or closes it when it is open) and
// the open item's index (-1 for none) goes into the hidden field that the control reads back.
var norteNia = window.norteNia || {};
norteNia.Controls = norteNia.Controls || {};

norteNia.Controls.AccordionItemDescription = function (titleID, contentID) {
    this.titleID = titleID;
    this.contentID = contentID;
};

norteNia.Controls.Accordion = function (items, expandedTitleCssClass, activeItemIndexHiddenFieldID) {
    this.items = items;
    this.expandedTitleCssClass = expandedTitleCssClass;
    this.indexField = $('#' + activeItemIndexHiddenFieldID);
    var self = this;
    $.each(items, function (index, item) {
        $('#' + item.titleID).css('cursor', 'pointer').on('click', function () { self.toggle(index); });
    });
    this.activate(parseInt(this.indexField.val(), 10));
};

norteNia.Controls.Accordion.prototype = {
    toggle: function (index) {
        this.activate(index == this.activeIndex ? -1 : index);
    },

    activate: function (index) {
        var self = this;
        this.activeIndex = (index >= 0 && index < this.items.length) ? index : -1;
        $.each(this.items, function (i, item) {
            var open = i == self.activeIndex;
            $('#' + item.titleID).toggleClass(self.expandedTitleCssClass, open);
            $('#' + item.contentID).toggle(open);
        });
        this.indexField.val(this.activeIndex);
    }
};

if (typeof Sys !== 'undefined') { Sys.Application.notifyScriptLoaded(); }
