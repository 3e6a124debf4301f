/*
 * Admin grid of per-account-type module permissions that extends the base selected columns with
 * ModuleID and AccountType.AccountTypeID. Each row then also carries its module id and its account
 * type's id.
 */
using System.Collections.Generic;
using Core.DBO.Entity.Security;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls.Grids
{
    public class ModuleAccountTypeGridView : CoreGridView<ModuleAccountTypePermissions>
    {
        public override IList<IColumn> SelectColumns
        {
            get
            {
                return new List<IColumn>(base.SelectColumns)
                           {
                               new PropertyColumn("ModuleID"), 
                               new PropertyColumn("AccountType.AccountTypeID")
                           };
            }
        }
    }
}
