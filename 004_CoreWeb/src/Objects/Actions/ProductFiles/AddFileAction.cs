/*
 * Defines the action that adds a file to a product from its details page, shown only when the
 * current product is digital.
 */
using norteNia.Core.Config.Constants;
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using Core.DBO.Entity.Products;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.ProductFiles
{
	public class AddFileAction : AddChildOnParentDetailsAction<Product, ProductFile>
	{
		public AddFileAction(IManagementController controller)
			: base(controller)
		{
			this.ActionDescription = new ActionDescription(Config<ActionsUI>.Current.AddFileActionTitle, Config<ActionsUI>.Current.AddFileActionDescription, ImageCollection.AddFile);
		}

		public override bool Visible
		{
			get
			{
				if (!base.Visible)
				{
					return false;
				}

				Product parent = Global.EntityStorage.GetBean<Product>().CurrentItem;
				// A missing current product hides the action instead of throwing.
				return ((parent != null) && parent.IsDigital);
			}
		}
	}
}
