// Tree of table rows (TreeView renderers): expanding and collapsing nodes, whose open state goes into
// each node's state field, and checking nodes, whose titles go into the items-to-delete field.
var norteNia = window.norteNia || {};
norteNia.Controls = norteNia.Controls || {};

norteNia.Controls.Tree = function (treeConstants) {
    var c = this.constants = treeConstants;
    // Each child row carries a hidden field (parentControlSuffix) holding its parent's id.
    var children = this.children = {};
    var parentPrefix = c.namingPrefix + c.parentControlSuffix;
    $('input[id^="' + parentPrefix + '"]').each(function () {
        (children[this.value] = children[this.value] || []).push(this.id.substr(parentPrefix.length));
    });
};

norteNia.Controls.Tree.prototype = {
    element: function (prefix, id) {
        return $('#' + this.constants.namingPrefix + prefix + id);
    },

    checkBox: function (id) {
        return $('#' + this.constants.checkControlPrefix + id);
    },

    isOpen: function (id) {
        return this.element(this.constants.stateSuffix, id).val() == '1';
    },

    descendants: function (id) {
        var result = [], self = this;
        $.each(this.children[id] || [], function (i, child) {
            result.push(child);
            result = result.concat(self.descendants(child));
        });
        return result;
    },

    // Shows the children of an open node, and theirs where they are open too.
    showChildren: function (id) {
        var self = this;
        $.each(this.children[id] || [], function (i, child) {
            self.element(self.constants.rowSuffix, child).show();
            if (self.isOpen(child)) {
                self.showChildren(child);
            }
        });
    },

    toggleChildren: function (id) {
        var c = this.constants, open = !this.isOpen(id), self = this;
        this.element(c.stateSuffix, id).val(open ? '1' : '0');
        this.element(c.expanderSuffix, id).toggleClass(c.expanderClass, open);
        if (open) {
            this.showChildren(id);
        } else {
            $.each(this.descendants(id), function (i, child) { self.element(c.rowSuffix, child).hide(); });
        }
    },

    check: function (id) {
        var c = this.constants, checked = this.checkBox(id).prop('checked'), self = this;
        $.each(this.descendants(id), function (i, child) {
            var box = self.checkBox(child);
            if (c.selectChildCheckboxes) {
                box.prop('checked', checked);
            }
            if (c.disableChildCheckboxes) {
                box.prop('disabled', checked);
            }
        });
        this.updateItemsToDelete();
    },

    checkAll: function () {
        var c = this.constants, self = this;
        var checked = $('#' + c.checkAllName).prop('checked');
        this.allCheckBoxes().prop('checked', checked).prop('disabled', false);
        if (checked && c.disableChildCheckboxes) {
            $.each(this.children, function (parent, children) {
                $.each(children, function (i, child) { self.checkBox(child).prop('disabled', true); });
            });
        }
        this.updateItemsToDelete();
    },

    allCheckBoxes: function () {
        var prefix = this.constants.checkControlPrefix;
        return $('input[type=checkbox][id^="' + prefix + '"]').filter(function () {
            return /^-?\d+$/.test(this.id.substr(prefix.length));
        });
    },

    updateItemsToDelete: function () {
        var c = this.constants, titles = [];
        this.allCheckBoxes().filter(':checked').each(function () {
            titles.push($('#' + c.titlePrefix + this.id.substr(c.checkControlPrefix.length)).val());
        });
        $('#' + c.itemsToDeleteName).val(titles.join(c.itemsToDeleteDelimiter));
    }
};

if (typeof Sys !== 'undefined') { Sys.Application.notifyScriptLoaded(); }
