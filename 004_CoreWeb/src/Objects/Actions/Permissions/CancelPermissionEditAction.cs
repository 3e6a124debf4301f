/*
 * Specializes the cancel action for permission editors: cancelling discards the edits and returns
 * to the client listing URL built for the Permissions entity.
 */
using Core.Web.Objects.Actions;
using Core.DBO.Entity.Security;
using norteNia.BLL.Controls;

namespace Core.Web.Objects.Actions.Permissions
{
	public class CancelPermissionEditAction<T> : SimpleCancelAction<T> where T:class, norteNia.DAL.BusinessObjects.IBusinessObject, new()
	{
		public CancelPermissionEditAction(IEditablePlaceHolder<T> editor)
			: base(editor)
		{
			string manageUrl = Global.AdminUrlFactory.CreateBuilder().GetClientListingUrl(typeof(Core.DBO.Entity.Security.Permissions), null);
			this.RedirectionUrl = manageUrl;
		}
	}
}
