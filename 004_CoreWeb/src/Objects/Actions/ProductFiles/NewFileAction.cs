/*
 * Defines the new-file action on a product's file listing. It is titled from the product file
 * config and visible only when a current product exists and is digital.
 */
using norteNia.Core.Config.Constants;
using norteNia.BLL.Web;
using Core.DBO.Config.Products;
using Core.DBO.Entity.Products;

namespace Core.Web.Objects.Actions.ProductFiles
{
	public class NewFileAction : NewChildOnChildrenListingAction<Product, ProductFile>
	{
		public NewFileAction(IManagementController controller)
			: base(controller, Config<ProductFileConfig>.Current.EntityTitle){}

		public override bool Visible
		{
			get
			{
				if (!base.Visible)
				{
					return false;
				}

				Product parent = Global.EntityStorage.GetBean<Product>().CurrentItem;
				return ((parent != null) && parent.IsDigital);
			}
		}
	}
}
