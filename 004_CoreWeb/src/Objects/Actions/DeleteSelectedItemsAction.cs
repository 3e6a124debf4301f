/*
 * A write-level collection action that deletes the selected items of a collection editor, and it
 * always asks for confirmation first. Its description and confirmation message come from
 * configuration templates filled with the lower-cased entity title of T.
 */
using System;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions
{
	public class DeleteSelectedItemsAction<T> : CollectionAction<T> where T: class, IBusinessObject, new()
	{
		private readonly string entityTitle;

		public DeleteSelectedItemsAction(ICollectionEditorControl<T> collection):
			base(collection)
		{
			// For example, an entity title of "Customer" becomes "customer", and that value fills
			// both templates.
			entityTitle = Factory<T>.Current.PropertyMapping.EntityTitle.ToLower();
			string descriptionTemplate = string.Format(Config<ActionsUI>.Current.DeleteActionDescriptionTemplate, entityTitle);
			ActionDescription = new norteNia.BLL.Actions.ActionDescription(Config<ActionsUI>.Current.DeleteActionTitle, descriptionTemplate, 
				ImageCollection.Delete);
			ActionDescription.ConfirmationMessage = string.Format(Config<Messages>.Current.DeleteSelectedItemsConfirmationMessageTemplate, entityTitle);
			MinimalPermissionLevel = PermissionTypes.Write;
		}
		public override bool NeedConfirmation
		{
			get
			{
				return true;
			}
		}
		public override void DoAction()
		{
			// When the collection is null, the action does nothing.
			if (Collection != null)
			{
				Collection.DeleteSelectedItems();
			}
		}
	}
}
