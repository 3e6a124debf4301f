<div class="ForgotPassword">
    <label>Your login:</label>
    <input type="text" class="Login" />
    <a href="javascript:void(0);" class="Send InputButton InputButtonViewA"><span>Send new password</span></a>
    <p class="Result"></p>
</div>
