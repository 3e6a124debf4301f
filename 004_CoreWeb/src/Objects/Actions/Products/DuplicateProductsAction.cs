/*
 * Duplicates the products selected in a product listing through ProductService and reports the
 * outcome on the listing. DoAction copies the selection into a list and passes it, with the
 * product image descriptor, to the service. It then sets a success, warning or support-contact
 * message on the collection's ActionResult.
 */
using System.Collections.Generic;

using norteNia.BLL.Actions;
using norteNia.BLL.Controls;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;

using log4net.Core;

using Core.DBO.Entity.Products;
using Core.Web.Objects.Upload;
using Core.DBO.Service.Products;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.Products
{
	public class DuplicateProductsAction : CollectionAction<Product>
	{
		public DuplicateProductsAction(ICollectionEditorControl<Product> productListing)
			: base(productListing, new ActionDescription(Config<ActionsUI>.Current.DuplicateProductsActionTitle, Config<ActionsUI>.Current.DuplicateProductsActionDescription, ImageCollection.DuplicateProducts))
		{
		}

		public override void DoAction()
		{
			List<Product> itemsToDuplicate = GetItemsToDuplicate();

			if (itemsToDuplicate.Count > 0)
			{
				CommandResultInfo duplicateResult = ProductService.Instance.Duplicate(itemsToDuplicate, ProductImageDescriptor.Instance);

				if (duplicateResult.IsSuccess)
				{
					// Clearing the selection only on success means that after a failure the same
					// products stay selected for another try.
					Collection.SelectedItems.Clear();
					Collection.ActionResult = new ActionResultDescriptor(ActionResults.Success, Config<Messages>.Current.SuccessfulDuplicationMessage);
				}
				else
				{
					LogError(duplicateResult);
				}

				// The listing reloads after both success and failure, so it shows any new copies.
				Collection.RetrieveData();
			}
			else
			{
				// With nothing selected there is no service call and no reload, only a warning
				// asking for a selection.
				Collection.ActionResult = new ActionResultDescriptor(ActionResults.Warning, Config<norteNia.Core.Constants.Messages>.Current.RequiredCheckMessage);
			}
		}

		/// <summary>
		/// The error description goes to the log only while items are still selected. In both
		/// branches the user sees the same warning: SomeErrorMessageTemplate formatted with the
		/// configured support email.
		/// </summary>
		private void LogError(CommandResultInfo duplicateResult)
		{
			if (Collection.SelectedItems.Count > 0)
			{
				Logger.Log(Level.Error, duplicateResult.Description);
				Collection.ActionResult = new ActionResultDescriptor(ActionResults.Warning, string.Format(Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, norteNia.BLL.Web.BaseApplication.Config.Mail.SupportEmail));
			}
			else
			{
				Collection.ActionResult = new ActionResultDescriptor(ActionResults.Warning, string.Format(Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, norteNia.BLL.Web.BaseApplication.Config.Mail.SupportEmail));
			}
		}

		/// <summary>
		/// Copies the values of the int-keyed SelectedItems into a new list, in enumeration order;
		/// an empty selection gives an empty list.
		/// </summary>
		private List<Product> GetItemsToDuplicate()
		{
			List<Product> products = new List<Product>();

			foreach (KeyValuePair<int, Product> selectedItem in Collection.SelectedItems)
			{
				products.Add(selectedItem.Value);
			}

			return products;
		}
	}
}
