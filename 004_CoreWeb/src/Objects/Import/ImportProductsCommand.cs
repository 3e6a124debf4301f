/*
 * Imports Product entities through the generic import command, using the configured product label
 * as the item title in result messages and its own configured command description.
 */
using norteNia.Core.Config.Constants;

using Core.DBO.Entity.Products;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Import
{
	public class ImportProductsCommand : ImportCommand<Product>
	{
		protected override string ItemTitle
		{
			get { return norteNia.Core.Config.Constants.Config<Core.Web.Constants.UI.UI>.Current.Product; }
		}

		public override string CommandDescription
		{
			get { return norteNia.Core.Config.Constants.Config<Core.Web.Constants.UI.UI>.Current.ImportProductCommandDescription; }
		}
	}
}
