// Client side of the admin popup (Admin/Controls/Popup/CustomPopup.ascx): the control's start-up
// script creates "<ClientID>PopupWindow = new PopupWindow(popupID, parentFieldID, contentID, width,
// height)"; ShowHideReference calls showHide(), which opens the window in the middle of the page
// or closes it. Whether a window is open is kept per popup, so a partial update that renders the
// popup again (hidden) keeps it as the user left it.
function PopupWindow(popupID, parentFieldID, contentID, width, height) {
    this.popupID = popupID;
    this.parentFieldID = parentFieldID;
    this.contentID = contentID;
    this.width = width;
    this.height = height;
    this.apply();
}

PopupWindow.openWindows = {};

PopupWindow.prototype.showHide = function () {
    PopupWindow.openWindows[this.popupID] = !PopupWindow.openWindows[this.popupID];
    this.apply();
};

PopupWindow.prototype.apply = function () {
    var popup = document.getElementById(this.popupID);
    if (!popup) {
        return;
    }
    if (!PopupWindow.openWindows[this.popupID]) {
        popup.style.display = 'none';
        return;
    }
    var content = document.getElementById(this.contentID);
    if (content) {
        content.style.height = this.height + 'px';
        content.style.overflow = 'auto';
    }
    popup.style.position = 'fixed';
    popup.style.zIndex = 1000;
    popup.style.width = this.width + 'px';
    popup.style.left = Math.max(0, ((window.innerWidth || document.documentElement.clientWidth) - this.width) / 2) + 'px';
    popup.style.top = '40px';
    popup.style.display = 'block';
};
