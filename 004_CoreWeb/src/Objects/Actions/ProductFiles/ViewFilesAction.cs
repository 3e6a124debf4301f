/*
 * Defines the action that lists a product's files, visible only when the current product is
 * digital.
 */
using norteNia.Core.Config.Constants;
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using Core.DBO.Entity.Products;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.ProductFiles
{
	public class ViewFilesAction : ViewChildrenAction<Product, ProductFile>
	{
		public ViewFilesAction(IManagementController controller)
			: base(controller)
		{
			this.ActionDescription = new ActionDescription(Config<ActionsUI>.Current.ViewFilesActionTitle, Config<ActionsUI>.Current.ViewFilesActionDescription, ImageCollection.ViewFiles);
		}

		public override bool Visible
		{
			get
			{
				if (!base.Visible)
				{
					return false;
				}

				// The product is read from the entity storage on every Visible call; a null
				// current item hides the action.
				Product parent = Global.EntityStorage.GetBean<Product>().CurrentItem;
				return ((parent != null) && parent.IsDigital);
			}
		}
	}
}
