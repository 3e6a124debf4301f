// Client side of the admin popup (Admin/Controls/Popup/CustomPopup.ascx): the control's start-up
// script creates "<ClientID>PopupWindow = new PopupWindow(popupID, parentFieldID, contentID, width,
// height)"; ShowHideReference calls showHide(), which opens the window in the middle of the page
// or closes it.
function PopupWindow(popupID, parentFieldID, contentID, width, height) {
    this.popupID = popupID;
    this.parentFieldID = parentFieldID;
    this.contentID = contentID;
    this.width = width;
    this.height = height;
}

PopupWindow.prototype.showHide = function () {
    var popup = document.getElementById(this.popupID);
    if (!popup) {
        return;
    }
    if (popup.style.display !== 'none') {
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
