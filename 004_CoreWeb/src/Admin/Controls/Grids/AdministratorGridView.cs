/*
 * Admin grid of administrators that hooks a handler before base initialisation. On every data
 * fetch the handler rebuilds the filter to hide accounts whose authority level id is 1 and, when a
 * user is signed in, the current user's own account.
 */
using System;
using Core.DBO.Entity.Security;
using norteNia.DAL.Queries.Expressions;
using BLL = norteNia.BLL.Security;

namespace Core.Web.Admin.Controls.Grids
{
    public class AdministratorGridView : CoreGridView<Administrator>
    {
        protected override void OnInit(EventArgs e)
        {
            DataRetriving += GridDataRetrieving;
            base.OnInit(e);
        }

        public void GridDataRetrieving(object sender, EventArgs e)
        {
            DefaultCondition = Expression.NotEqual("Account.AccountType.AuthorityLevel.AuthorityLevelID", 1);
            if (Context.User != null)
                DefaultCondition = Expression.And(DefaultCondition, Expression.NotEqual("Account.AccountID", norteNia.BLL.Security.SecurityController.CurrentUser.AccountID));
        }
    }
}
