// The admin login form (Admin/Login.aspx), created by the page's start-up script
// (JSConstants.AdminLoginFormInitializationTemplate): Enter in a field follows the submit button,
// the reset button empties the fields and hides the errors.
var Core = Core || {};
Core.Web = Core.Web || {};
Core.Web.Admin = Core.Web.Admin || {};

Core.Web.Admin.LoginForm = function (loginID, passwordID, rememberMeID, errorsID, submitButtonID, resetButtonID) {
    var login = document.getElementById(loginID);
    var password = document.getElementById(passwordID);
    var rememberMe = document.getElementById(rememberMeID);
    var errors = document.getElementById(errorsID);
    var submitButton = document.getElementById(submitButtonID);
    var resetButton = document.getElementById(resetButtonID);

    var submitOnEnter = function (e) {
        if ((e || window.event).keyCode === 13 && submitButton) {
            window.location.href = submitButton.href;
            return false;
        }
        return true;
    };
    if (login) { login.onkeypress = submitOnEnter; login.focus(); }
    if (password) { password.onkeypress = submitOnEnter; }
    if (resetButton) {
        resetButton.onclick = function () {
            if (login) { login.value = ''; }
            if (password) { password.value = ''; }
            if (rememberMe) { rememberMe.checked = false; }
            if (errors) { errors.style.display = 'none'; }
            return false;
        };
    }
};
