// Shared client functions of norteNia.Controls: the namespaces, the element helpers named by the
// server's script templates, and the check-box selection of grids.
var norteNia = window.norteNia || {};
norteNia.Core = norteNia.Core || {};
norteNia.Controls = norteNia.Controls || {};

norteNia.Core.hideElement = function (id) {
    $('#' + id).hide();
};

norteNia.Core.showElement = function (id) {
    $('#' + id).show();
};

norteNia.Core.move = function (id, left, top) {
    $('#' + id).css({ left: left + 'px', top: top + 'px' });
};

function setClass(element, cssClass) {
    element.className = cssClass;
}

// Check boxes of one grid: ids are the prefix followed by the item's numeric key.
norteNia.Core.checkBoxesByPrefix = function (prefix) {
    return $('input[type=checkbox][id^="' + prefix + '"]').filter(function () {
        return /^-?\d+$/.test(this.id.substr(prefix.length));
    });
};

// Titles of the checked items, joined by the delimiter, go into the items-to-delete field; the title
// field id is the given item's title id with its key replaced.
norteNia.Core.updateItemsToDelete = function (prefix, itemsToDeleteName, itemTitlePrefix, delimiter) {
    var titles = [];
    norteNia.Core.checkBoxesByPrefix(prefix).filter(':checked').each(function () {
        titles.push($('#' + itemTitlePrefix + this.id.substr(prefix.length)).val());
    });
    $('#' + itemsToDeleteName).val(titles.join(delimiter));
};

function checkByPrefix(prefix, checkAllName, itemsToDeleteName, checkBox, itemTitleName, delimiter) {
    var key = checkBox.id.substr(prefix.length);
    var titlePrefix = itemTitleName.substr(0, itemTitleName.length - key.length);
    var boxes = norteNia.Core.checkBoxesByPrefix(prefix);
    $('#' + checkAllName).prop('checked', boxes.length > 0 && boxes.filter(':checked').length == boxes.length);
    norteNia.Core.updateItemsToDelete(prefix, itemsToDeleteName, titlePrefix, delimiter);
}

function checkAllByPrefix(prefix, checked, itemsToDeleteName, itemTitlePrefix, delimiter) {
    norteNia.Core.checkBoxesByPrefix(prefix).not(':disabled').prop('checked', checked);
    norteNia.Core.updateItemsToDelete(prefix, itemsToDeleteName, itemTitlePrefix, delimiter);
}

// Asks before deleting the checked items; each item's title is the hidden field rendered before its
// check box.
function deleteConfirmation(prefix, entityTitle, itemsToDeleteName) {
    var checkedBoxes = norteNia.Core.checkBoxesByPrefix(prefix).filter(':checked');
    if (checkedBoxes.length == 0) {
        alert('Please select the ' + entityTitle + '(s) to delete.');
        return false;
    }
    var titles = [];
    checkedBoxes.each(function () {
        titles.push($(this).prevAll('input[type=hidden]').first().val());
    });
    return confirm('Are you sure you want to delete the selected ' + entityTitle + '(s)?\n\n' + titles.join('\n'));
}

if (typeof Sys !== 'undefined') { Sys.Application.notifyScriptLoaded(); }
