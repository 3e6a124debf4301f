// The customer editor's client part (JSConstants.CustomerEditorClientScriptFileName): the balance row
// shows only while the "has account" box is ticked.
var Core = window.Core || {};
Core.Web = Core.Web || {};

Core.Web.CustomerEditor = function (balanceRegionID, hasAccountID) {
    var row = document.getElementById(balanceRegionID);
    var hasAccount = document.getElementById(hasAccountID);
    if (!row || !hasAccount) {
        return;
    }
    var update = function () {
        row.style.display = hasAccount.checked ? '' : 'none';
    };
    hasAccount.onclick = update;
    update();
};
