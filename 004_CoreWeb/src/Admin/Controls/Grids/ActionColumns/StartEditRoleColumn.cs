/*
 * Edit action column for roles. A row can be edited only when it is an AccountType whose
 * IsEditable is set and true, and the base edit rule also allows it.
 */
using norteNia.Controls;
using norteNia.Controls.Collections.GridColumns;
using Core.DBO.Entity.Security;
using norteNia.DAL.BusinessObjects;
using Core.Web.Objects.Controls;
using Core.Web.Constants;

namespace Core.Web.Admin.Controls.Grids.ActionColumns
{
	public class StartEditRoleColumn : StartEditActionColumn
	{
		public override bool IsActive(IBusinessObject item)
		{
			bool returnValue = false;
			AccountType role = item as AccountType;
			if (role != null)
				returnValue = role.IsEditable.HasValue && role.IsEditable.Value;
			return returnValue && base.IsActive(item);
		}
	}

    
}
