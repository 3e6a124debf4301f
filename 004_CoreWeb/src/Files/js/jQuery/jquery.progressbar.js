// Progress bar plug-in that the upload control (SwfFileUpload) loads (UploadConfig.JQueryProgressBarScriptPath).
// The server code emits no call into it: the upload handler (Admin/Files/swfupload/js/SwfUploadHandlers.js)
// writes an upload's progress as text into the control's progress-bar element.
