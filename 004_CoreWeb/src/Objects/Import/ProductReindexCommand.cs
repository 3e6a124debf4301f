/*
 * Supplies the product texts and key property to the generic reindex run in ReindexCommand: a
 * configured start template and completion message, with "Reference" as the name property.
 */
using norteNia.Core.Commands.Progress;
using norteNia.DAL.BusinessObjects;

using Core.Web.Constants.UI;


namespace Core.Web.Objects.Import
{
	public class ProductReindexCommand : ReindexCommand<Core.DBO.Entity.Products.Product>
	{
		protected override string ReindexStartedTemplate
		{
			get { return norteNia.Core.Config.Constants.Config<Core.Web.Constants.UI.UI>.Current.ProductReindexingStartedTemplate; }
		}

		protected override string ReindexSucceededMessage
		{
			get { return norteNia.Core.Config.Constants.Config<Core.Web.Constants.UI.UI>.Current.ProductReindexingCompletedMessage; }
		}

		protected override string NameProperty
		{
			get { return "Reference"; }
		}
	}
}
