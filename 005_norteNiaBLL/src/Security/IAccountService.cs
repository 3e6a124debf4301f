/*
 * Looks up accounts by login or by credentials, checks a login and password to produce an
 * AccountValidateResult, and saves accounts.
 */
namespace norteNia.BLL.Security
{
    /// <summary>
    /// Defines account service.
    /// </summary>
    public interface IAccountService
    {
        ISystemUser GetAccountByLogin(string login);
        ISystemUser GetAccountByCredentials(string login, string userData);
        AccountValidateResult ValidateAccount(string login, string inputPassword);
        void Save(ISystemUser account);
    }
}
