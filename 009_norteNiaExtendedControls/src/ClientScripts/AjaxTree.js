// Tree whose levels come from the AJAX tree handler (AjaxTreeHandler: request=level gives a JSON
// array of {ID, ParentID, Title, HasChildren}; request=reorder takes the new order of one level).
// Expanded and checked node ids are kept in the hidden fields <key>ExpandedNodes / <key>CheckedNodes
// that the control posts back.
var norteNia = window.norteNia || {};
norteNia.ExtendedControls = norteNia.ExtendedControls || {};

norteNia.ExtendedControls.AjaxTree = function (id, options) {
    this.options = options;
    this.container = $('#' + id);
    this.expandedField = this.stateField('ExpandedNodes');
    this.checkedField = this.stateField('CheckedNodes');
    this.loadLevel(null, this.container);
};

norteNia.ExtendedControls.AjaxTree.prototype = {
    stateField: function (suffix) {
        var name = this.options.key + suffix;
        var field = $('input[name="' + name + '"]');
        if (field.length == 0) {
            field = $('<input type="hidden" />').attr({ name: name, id: name }).appendTo(this.container);
        }
        return field;
    },

    ids: function (field) {
        return field.val() ? field.val().split(',') : [];
    },

    setState: function (field, id, on) {
        var ids = $.grep(this.ids(field), function (value) { return value != id; });
        if (on) {
            ids.push(String(id));
        }
        field.val(ids.join(','));
    },

    post: function (data, callback) {
        data.serviceName = this.options.treeServiceName;
        $.post(this.options.treeServiceUrl, data, callback, 'json');
    },

    loadLevel: function (parentId, target) {
        var self = this, data = { request: 'level' };
        if (parentId != null) {
            data.id = parentId;
        }
        this.post(data, function (nodes) {
            var list = $('<ul></ul>').css('width', self.options.levelWidth + 'px');
            if (parentId != null) {
                list.css('margin-left', self.options.levelOffset + 'px');
            }
            $.each(nodes, function (i, node) { list.append(self.renderNode(node)); });
            target.append(list);
            if ($.fn.sortable) {
                list.sortable({ axis: 'y', update: function () { self.reorder(list); } });
            }
            list.children('li').each(function () {
                var nodeId = $(this).data('id');
                if ($.inArray(String(nodeId), self.ids(self.expandedField)) >= 0) {
                    self.toggle($(this));
                }
            });
        });
    },

    renderNode: function (node) {
        var self = this, item = $('<li></li>').data('id', node.ID);
        var expander = $('<img alt="" />').attr('src', this.options.imageDirectory + (node.HasChildren ? 'plus.gif' : 'empty.gif'));
        if (node.HasChildren) {
            expander.css('cursor', 'pointer').on('click', function () { self.toggle(item); });
        }
        var title = $('<span></span>').text(node.Title).css('cursor', 'pointer')
            .toggleClass('checked', $.inArray(String(node.ID), this.ids(this.checkedField)) >= 0)
            .on('click', function () {
                title.toggleClass('checked');
                self.setState(self.checkedField, node.ID, title.hasClass('checked'));
            });
        return item.append(expander, ' ', title);
    },

    // Loads a node's level on first expansion, then shows or hides it.
    toggle: function (item) {
        var children = item.children('ul'), open;
        if (children.length == 0) {
            this.loadLevel(item.data('id'), item);
            open = true;
        } else {
            children.toggle();
            open = children.is(':visible');
        }
        item.children('img').attr('src', this.options.imageDirectory + (open ? 'minus.gif' : 'plus.gif'));
        this.setState(this.expandedField, item.data('id'), open);
    },

    reorder: function (list) {
        var sequence = list.children('li').map(function () { return $(this).data('id'); }).get();
        this.post({ request: 'reorder', sequence: sequence.join(',') }, function (result) {
            if (result && !result.IsSuccess) {
                alert(result.Description || 'The new order could not be saved.');
            }
        });
    }
};

if (typeof Sys !== 'undefined') { Sys.Application.notifyScriptLoaded(); }
