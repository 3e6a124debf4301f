// Scrolling strip of a TabContainer: the scroller buttons move the strip of tab items inside its
// visible area; the shift is kept in the hidden field that the control reads back on postback.
var norteNia = window.norteNia || {};
norteNia.Controls = norteNia.Controls || {};

norteNia.Controls.TabContainer = function (tabConstants, widthConstants) {
    this.constants = tabConstants;
    this.scrollableArea = $('#' + tabConstants.scrollableAreaID);
    this.unscrollableArea = $('#' + tabConstants.unscrollableAreaID);
    this.leftScroller = $('#' + tabConstants.leftScrollerID);
    this.rightScroller = $('#' + tabConstants.rightScrollerID);
    this.shiftField = $('#' + tabConstants.scrollableAreaShiftHiddenFieldID);
    this.timer = null;

    // The client's own measure replaces an estimated width, or an explicit one of lower priority.
    if (widthConstants.scrollableAreaWidthIsEstimated ||
        !widthConstants.explicitlyDefinedWidthPriorityIsHigherThanClientWidthPriority) {
        var width = 0;
        this.scrollableArea.children().each(function () { width += $(this).outerWidth(true); });
        this.scrollableArea.css('width', width + 'px');
    }

    var small = this.scrollableArea.outerWidth() <= this.unscrollableArea.innerWidth();
    if (small && tabConstants.hideScrollerButtonsIfScrollableAreaIsSmall) {
        this.leftScroller.parent().hide();
        this.rightScroller.parent().hide();
    }
    var self = this;
    $(document).on('mouseup', function () { self.stopScrolling(); });
    this.setShift(parseInt(this.shiftField.val(), 10) || 0);
};

norteNia.Controls.TabContainer.prototype = {
    // Shifts run from 0 (strip at its left edge) down to the visible width minus the strip's width.
    minimalShift: function () {
        return Math.min(0, this.unscrollableArea.innerWidth() - this.scrollableArea.outerWidth());
    },

    setShift: function (shift) {
        var minimal = this.minimalShift();
        shift = Math.max(minimal, Math.min(0, shift));
        this.scrollableArea.css('left', shift + 'px');
        this.shiftField.val(shift);
        var disabled = this.constants.disabledScrollerCssClass;
        this.leftScroller.toggleClass(disabled, shift >= 0);
        this.rightScroller.toggleClass(disabled, shift <= minimal);
        return shift;
    },

    scroll: function (direction) {
        this.stopScrolling();
        var self = this;
        var step = function () {
            var current = parseInt(self.shiftField.val(), 10) || 0;
            var shift = self.setShift(current + direction * self.constants.pixelsScrolledPerTimeInterval);
            if (shift == current) {
                self.stopScrolling();
            }
        };
        step();
        this.timer = window.setInterval(step, this.constants.timeIntervalForScrolling);
    },

    startScrollingToTheLeft: function () {
        this.scroll(1);
    },

    startScrollingToTheRight: function () {
        this.scroll(-1);
    },

    stopScrolling: function () {
        if (this.timer != null) {
            window.clearInterval(this.timer);
            this.timer = null;
        }
    }
};

if (typeof Sys !== 'undefined') { Sys.Application.notifyScriptLoaded(); }
