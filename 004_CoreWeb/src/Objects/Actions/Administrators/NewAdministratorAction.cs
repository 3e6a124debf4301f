/*
 * Action for creating an administrator. It is enabled only while the number of administrators
 * whose account authority level ID is 2 is below a limit stored encrypted in config.
 */
using Core.DBO.Entity;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Security.Config;
using Core.DBO.Service;
using Core.Web.Constants.UI;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.DAL.Queries;
using Core.Web.Constants;
using Core.DBO.Service.Security;
using norteNia.DAL.Constants;

namespace Core.Web.Objects.Actions.Administrators
{
    public class NewAdministratorAction : NewAction<Administrator>
    {
        public NewAdministratorAction(IManagementController controller) : base(controller, Factory<Administrator>.Current.PropertyMapping.EntityTitle)
        {
        }

        public override bool Enabled
        {
            get
            {
                string secretDecrypted = EncryptionUtility.Current.Decrypt(Config<Constants.Constants>.Current.AdministratorSecret);
                
                int securedAdminsNumber;
                // If the decrypted text is not a number, TryParse leaves 0, so the count can never
                // be below it and the action stays disabled. Example: with a limit of 3, two such
                // administrators keep the action enabled and a third disables it.
                int.TryParse(secretDecrypted, out securedAdminsNumber);

                int adminsNumber = Factory<Administrator>.Current.GetCount(Expression.Equal("Account.AccountType.AuthorityLevel.AuthorityLevelID", 2)); 

                return base.Enabled && (adminsNumber < securedAdminsNumber);
            }
        }
    }
}
