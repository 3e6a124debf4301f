// Tool tips of the admin's grid actions: the tool tip provider (Objects/Controls/PritenoTooltipProvider)
// writes onmouseover="Tip('text')" and onmouseout="UnTip()"; the tip shows by the pointer.
function Tip(text) {
    var e = window.event, tip = $('#ToolTip');
    if (tip.length == 0) {
        tip = $('<div id="ToolTip" class="tool-tip"></div>').appendTo(document.body);
    }
    tip.text(text).show();
    tip.css({ left: Math.min(e.clientX + 12, $(window).width() - tip.outerWidth() - 4), top: e.clientY + 12 });
}

function UnTip() {
    $('#ToolTip').hide();
}
