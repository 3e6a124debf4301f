// The product image editor (Admin/Controls/Editor/ProductImageEditor), created by its start-up script
// (JSConstants.AddProductImageInitializeScript): the media category list is open only while
// "Save to media library" is ticked.
var Core = Core || {};
Core.Web = Core.Web || {};
Core.Web.Admin = Core.Web.Admin || {};

Core.Web.Admin.AddProductImage = function (saveToMediaLibraryID, categoryFieldID) {
    var saveToMediaLibrary = document.getElementById(saveToMediaLibraryID);
    var categoryField = document.getElementById(categoryFieldID);
    var update = function () {
        if (saveToMediaLibrary && categoryField) { categoryField.disabled = !saveToMediaLibrary.checked; }
    };
    if (saveToMediaLibrary) { saveToMediaLibrary.onclick = update; }
    update();
};
