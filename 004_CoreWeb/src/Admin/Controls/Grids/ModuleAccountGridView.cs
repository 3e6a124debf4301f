/*
 * Admin grid of per-account module permissions that extends the base selected columns with
 * ModuleID and Account.AccountID. Each row then also carries its module id and its account's id.
 */
using System.Collections.Generic;
using Core.DBO.Entity.Security;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls.Grids
{
    public class ModuleAccountGridView : CoreGridView<ModuleAccountPermissions>
    {
        public override IList<IColumn> SelectColumns
        {
            get
            {
                return new List<IColumn>(base.SelectColumns)
                           {
                               new PropertyColumn("ModuleID"), 
                               new PropertyColumn("Account.AccountID")
                           };
            }
        }
    }
}
