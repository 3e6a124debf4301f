namespace norteNia.BLL.Security
{
    /// <summary>
    /// Represents result of account validation.
    /// </summary>
    public enum AccountValidateResult
    {
        /// <summary>
        /// Result returned by account validation.
        /// </summary>
        IncorrectLogin,
        IncorrectPassword,
        AccountLocked,
        Success,
    }

}
