// Stands in for SWFUpload (the Flash uploader the page names in UploadConfig.SwfUploadScriptPath):
// the same constructor settings and handler calls, done with a file input and XMLHttpRequest,
// posting the file as "Filedata" with the post_params to upload_url (the SwfUpload UploadHandler).
function SWFUpload(settings) {
    this.settings = settings;
    this.customSettings = settings.custom_settings || {};
    this.postParams = settings.post_params || {};
    this.queue = [];
    this.stats = { in_progress: 0, files_queued: 0, successful_uploads: 0, upload_errors: 0, upload_cancelled: 0, queue_errors: 0 };
    this.fileIndex = 0;
    this.createButton();
}

SWFUpload.QUEUE_ERROR = { QUEUE_LIMIT_EXCEEDED: -100, FILE_EXCEEDS_SIZE_LIMIT: -110, ZERO_BYTE_FILE: -120, INVALID_FILETYPE: -130 };
SWFUpload.UPLOAD_ERROR = { HTTP_ERROR: -200, MISSING_UPLOAD_URL: -210, IO_ERROR: -220, UPLOAD_FAILED: -250, FILE_CANCELLED: -280 };
SWFUpload.BUTTON_ACTION = { SELECT_FILE: -100, SELECT_FILES: -110, START_UPLOAD: -120 };

SWFUpload.prototype.createButton = function () {
    var self = this, s = this.settings;
    var holder = document.getElementById(s.button_placeholder_id);
    if (!holder) {
        return;
    }
    var button = document.createElement('label');
    button.className = 'upload-button';
    var text = document.createElement('span');
    text.innerHTML = s.button_text || '';
    text.innerHTML = text.textContent || text.innerText || 'Browse';
    var input = document.createElement('input');
    input.type = 'file';
    input.multiple = parseInt(s.button_action, 10) === SWFUpload.BUTTON_ACTION.SELECT_FILES;
    var accept = this.acceptedExtensions();
    if (accept.length > 0) {
        input.accept = accept.join(',');
    }
    input.onchange = function () {
        self.queueFiles(input.files);
        input.value = '';
    };
    button.appendChild(text);
    button.appendChild(input);
    holder.parentNode.replaceChild(button, holder);
    button.id = s.button_placeholder_id;
    this.input = input;
    this.setButtonDisabled(s.button_disabled);
};

SWFUpload.prototype.acceptedExtensions = function () {
    var result = [], types = (this.settings.file_types || '').split(';');
    for (var i = 0; i < types.length; i++) {
        var type = types[i].replace(/^\s+|\s+$/g, '');
        if (type.length > 0 && type !== '*.*') {
            result.push(type.replace(/^\*/, ''));
        }
    }
    return result;
};

SWFUpload.prototype.call = function (name, args) {
    var handler = this.settings[name];
    if (typeof handler === 'function') {
        return handler.apply(this, args);
    }
};

SWFUpload.prototype.queueFiles = function (files) {
    var s = this.settings, queued = 0;
    var limit = parseInt(s.file_upload_limit, 10) || 0;
    var sizeLimit = (parseFloat(s.file_size_limit) || 0) * 1024;
    var accept = this.acceptedExtensions();
    for (var i = 0; i < files.length; i++) {
        var raw = files[i];
        var file = { id: 'SWFUpload_' + (this.fileIndex++), index: this.fileIndex, name: raw.name, size: raw.size, raw: raw };
        var extension = raw.name.lastIndexOf('.') >= 0 ? raw.name.substring(raw.name.lastIndexOf('.')).toLowerCase() : '';
        if (limit > 0 && this.stats.successful_uploads + this.queue.length >= limit) {
            this.stats.queue_errors++;
            this.call('file_queue_error_handler', [file, SWFUpload.QUEUE_ERROR.QUEUE_LIMIT_EXCEEDED, String(limit)]);
        } else if (raw.size === 0) {
            this.stats.queue_errors++;
            this.call('file_queue_error_handler', [file, SWFUpload.QUEUE_ERROR.ZERO_BYTE_FILE, 'File is empty']);
        } else if (sizeLimit > 0 && raw.size > sizeLimit) {
            this.stats.queue_errors++;
            this.call('file_queue_error_handler', [file, SWFUpload.QUEUE_ERROR.FILE_EXCEEDS_SIZE_LIMIT, 'File is too big']);
        } else if (accept.length > 0 && accept.indexOf(extension) < 0) {
            this.stats.queue_errors++;
            this.call('file_queue_error_handler', [file, SWFUpload.QUEUE_ERROR.INVALID_FILETYPE, 'Invalid file type']);
        } else {
            this.queue.push(file);
            queued++;
        }
    }
    this.stats.files_queued = this.queue.length;
    this.call('file_dialog_complete_handler', [files.length, queued, this.queue.length]);
};

SWFUpload.prototype.startUpload = function () {
    var self = this, s = this.settings;
    var file = this.queue.shift();
    this.stats.files_queued = this.queue.length;
    if (!file) {
        return;
    }
    var data = new FormData();
    for (var key in this.postParams) {
        if (this.postParams.hasOwnProperty(key)) {
            data.append(key, this.postParams[key]);
        }
    }
    data.append('Filename', file.name);
    data.append('Filedata', file.raw, file.name);
    var request = new XMLHttpRequest();
    this.stats.in_progress = 1;
    this.call('upload_start_handler', [file]);
    request.upload.onprogress = function (e) {
        self.call('upload_progress_handler', [file, e.loaded, e.lengthComputable ? e.total : file.size]);
    };
    request.onload = function () {
        self.stats.in_progress = 0;
        if (request.status === 200) {
            self.stats.successful_uploads++;
            self.call('upload_success_handler', [file, request.responseText, true]);
        } else {
            self.stats.upload_errors++;
            self.call('upload_error_handler', [file, SWFUpload.UPLOAD_ERROR.HTTP_ERROR, String(request.status)]);
        }
        self.call('upload_complete_handler', [file]);
    };
    request.onerror = function () {
        self.stats.in_progress = 0;
        self.stats.upload_errors++;
        self.call('upload_error_handler', [file, SWFUpload.UPLOAD_ERROR.IO_ERROR, 'Upload failed']);
        self.call('upload_complete_handler', [file]);
    };
    request.open('POST', s.upload_url, true);
    request.send(data);
};

SWFUpload.prototype.cancelUpload = function () {
    this.queue = [];
    this.stats.files_queued = 0;
};

SWFUpload.prototype.getStats = function () {
    return this.stats;
};

SWFUpload.prototype.setStats = function (stats) {
    for (var key in stats) {
        if (stats.hasOwnProperty(key)) {
            this.stats[key] = stats[key];
        }
    }
};

SWFUpload.prototype.getFile = function () {
    return this.queue.length > 0 ? this.queue[0] : null;
};

SWFUpload.prototype.setButtonDisabled = function (disabled) {
    this.settings.button_disabled = !!disabled;
    if (this.input) {
        this.input.disabled = !!disabled;
        this.input.parentNode.className = disabled ? 'upload-button disabled' : 'upload-button';
    }
};

SWFUpload.prototype.setButtonText = function (text) {
    this.settings.button_text = text;
};

SWFUpload.prototype.setButtonTextStyle = function (style) {
    this.settings.button_text_style = style;
};

SWFUpload.prototype.setFileUploadLimit = function (limit) {
    this.settings.file_upload_limit = limit;
};

SWFUpload.prototype.setPostParams = function (params) {
    this.postParams = params || {};
};

SWFUpload.prototype.addPostParam = function (name, value) {
    this.postParams[name] = value;
};
