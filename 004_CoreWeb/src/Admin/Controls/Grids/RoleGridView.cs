/*
 * Admin grid of account types that adds IsEditable and the authority level id to the selected
 * columns. Each new item passed to SetExtendedValues gets IsEditable true and the Administrator
 * authority level from AuthorityLevelsCollection.
 */
using System.Collections.Generic;
using Core.DBO.Entity.Security;
using norteNia.Core.Config;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Static;
using norteNia.DAL.Common;

namespace Core.Web.Admin.Controls.Grids
{
    public class RoleGridView : CoreGridView<AccountType>
    {
        public override IList<IColumn> SelectColumns
        {
            get
            {
                // The two columns are added to the list returned by the base property.
                var columns = base.SelectColumns;
                columns.Add(new PropertyColumn("IsEditable"));
                // The authority level's key too, so that a role renamed in the row keeps its level.
                columns.Add(new PropertyColumn(AccountType.PAuthorityLevelID));
                return columns;
            }
        }

        public override void SetExtendedValues(AccountType item)
        {
            base.SetExtendedValues(item);
            // Existing account types keep their stored values; only a non-null new item gets these
            // defaults.
            if (item != null && item.IsNew)
            {
                item.IsEditable = true;
                item.AuthorityLevel = AuthorityLevelsCollection.Instance[(int)norteNia.BLL.Security.Static.AuthorityLevels.Administrator];
            }
        }
    }
}
