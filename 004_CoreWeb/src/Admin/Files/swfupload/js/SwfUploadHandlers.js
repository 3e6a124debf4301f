// Client side of the admin FileUpload control (UploadConfig.SwfUploadHandlerScriptPath): the upload
// handler that FileUpload creates (singleUploadHandler) and the file blocks that FilesList wires up
// ($.fn.fileBlock), which delete or mark files through the FileCollectionService.
function singleUploadHandler(thumbnailsSelector, progressSelector, options, paths, settings) {
    this.thumbnails = thumbnailsSelector;
    this.progress = progressSelector;
    this.options = options || {};
    this.paths = paths || {};
    this.settings = settings || {};
    this.filesCount = this.options.filesCount || 0;
}

singleUploadHandler.prototype = {
    setUploader: function (uploader) {
        this.uploader = uploader;
        this.updateButton();
    },

    updateButton: function () {
        if (!this.uploader) {
            return;
        }
        var limit = parseInt(this.uploader.settings.file_upload_limit, 10) || 0;
        if (limit > 0) {
            this.uploader.setButtonDisabled(this.filesCount >= limit);
        }
    },

    showProgress: function (text) {
        $(this.progress).show().text(text);
    },

    fileQueueError: function (file, code, message) {
        this.showProgress(file.name + ': ' + message);
    },

    fileDialogComplete: function (selected, queued) {
        if (queued > 0) {
            this.uploader.startUpload();
        }
    },

    uploadProgress: function (file, loaded, total) {
        var percent = total > 0 ? Math.round(loaded * 100 / total) : 0;
        this.showProgress(file.name + ': ' + percent + '%');
    },

    uploadError: function (file, code, message) {
        this.showProgress(file.name + ': upload failed (' + message + ')');
    },

    uploadSuccess: function (file, serverData) {
        var uploaded = $.parseJSON(serverData);
        this.filesCount++;
        this.addFile(uploaded);
        $(this.progress).hide();
    },

    uploadComplete: function (file) {
        if (this.uploader.getStats().files_queued > 0) {
            this.uploader.startUpload();
        }
        this.updateButton();
    },

    fileRemoved: function () {
        this.filesCount = Math.max(0, this.filesCount - 1);
        this.updateButton();
    },

    addFile: function (uploaded) {
        var area = $(this.thumbnails);
        var list = area.find('.files-list');
        if (list.length === 0) {
            list = area;
        }
        var thumbnail = uploaded.Thumbnail && uploaded.Thumbnail.Url ? uploaded.Thumbnail.Url : uploaded.Url;
        var block = $('<div class="wrapper"><a><img alt="" /></a><div class="actions"><div class="delete" title="Delete file"></div></div><div class="title"></div></div>');
        block.find('a').attr('href', uploaded.Url);
        block.find('img').attr('src', thumbnail);
        block.find('.title').text(uploaded.Title || '');
        list.append(block);
        area.show();
        block.fileBlock({
            fileCollectionServiceUrl: this.options.fileCollectionServiceUrl,
            collectionKey: this.options.collectionKey,
            uniqueFileID: uploaded.UniqueID,
            title: uploaded.Title,
            uploadHandler: this,
            enableDelete: true,
            deleteDirectly: true,
            showDeleteConfirmation: false
        });
    }
};

(function ($) {
    function request(options, name, done) {
        $.post(options.fileCollectionServiceUrl,
            { request: name, collectionKey: options.collectionKey, uniqueFileID: options.uniqueFileID },
            done);
    }

    $.fn.fileBlock = function (options) {
        return this.each(function () {
            var block = $(this);
            block.find('.delete').css('cursor', 'pointer').click(function () {
                if (options.showDeleteConfirmation && !confirm('Delete ' + (options.title || 'this file') + '?')) {
                    return;
                }
                request(options, options.deleteDirectly ? 'Delete' : 'MarkAsDeleted', function () {
                    if (options.deleteDirectly) {
                        block.remove();
                    } else {
                        block.addClass('deleted').find('.delete').attr('class', 'delete-disabled');
                    }
                    if (options.uploadHandler && options.uploadHandler.fileRemoved) {
                        options.uploadHandler.fileRemoved();
                    }
                });
            });
            block.find('.set-main').css('cursor', 'pointer').click(function () {
                request(options, 'SetMain', function () {
                    block.siblings().removeClass('main');
                    block.addClass('main');
                });
            });
            block.find('.edit').css('cursor', 'pointer').click(function () {
                if (options.editUrl) {
                    window.location = options.editUrl;
                }
            });
        });
    };

    if (!$.fn.pngFixInner) {
        $.fn.pngFixInner = function () { return this; };
    }
})(jQuery);
